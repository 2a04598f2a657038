// A stand-in for the maker's web services ("Ferret", 006_FerretServices Api) that the program reaches
// through App.config. It listens on http://127.0.0.1:<port>/ and answers each call in the
// DataContractSerializer XML the client reads. Every request body is recorded as a file in the folder
// given on the command line. Newsletter subscriptions succeed, trial status is accepted, bug reports
// are taken, and a trial extension is always refused: it stands for a licence server, and this build
// knows no extension.
//
//   WebServices.exe <port> <folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WebServices
{
	static class Program
	{
		const string DataContractNamespace = "http://schemas.datacontract.org/2004/07/";

		static int s_nRequest;

		/// <summary>
		/// Each path's record name and answer (from the request's XML); null answers 200 with no body.
		/// </summary>
		static readonly Dictionary<string, (string Name, Func<XElement, XElement> Answer)> s_Routes =
			new Dictionary<string, (string, Func<XElement, XElement>)>(StringComparer.OrdinalIgnoreCase)
		{
			["/api/Newsletter/Subscribe/"] = ("Subscribe", rq => Reply("Ferret.Services.Newsletter", "SubscriptionResponse",
				("Succeeded", "true"))),
			["/api/License/RequestTrialExtension/"] = ("RequestTrialExtension", rq => RefuseExtension()),
			["/api/License/ExtendTrial/"] = ("ExtendTrial", rq => RefuseExtension()),
			["/api/License/Status/"] = ("TrialStatus", null),
			["/api/ServicesApi/NotifyError2/"] = ("BugReport", rq => Reply("Ferret.Services.ErrorReporting", "ErrorReportResponse2",
				("LatestVersion", Member(rq, "Version")))),
		};

		static int Main(string[] args)
		{
			if (args.Length != 2 || !int.TryParse(args[0], out int nPort))
			{
				Console.Error.WriteLine("usage: WebServices.exe <port> <folder>");
				return 2;
			}
			string strFolder = Path.GetFullPath(args[1]);
			Directory.CreateDirectory(strFolder);

			using (var Listener = new HttpListener())
			{
				Listener.Prefixes.Add($"http://127.0.0.1:{nPort}/");
				Listener.Start();
				Console.WriteLine($"Listening on http://127.0.0.1:{nPort}/, recording to {strFolder}");
				while (true)
				{
					HttpListenerContext Context = Listener.GetContext();
					try
					{
						Answer(Context, strFolder);
					}
					catch (Exception ex)
					{
						Console.Error.WriteLine($"{Context.Request.Url.AbsolutePath}: {ex.Message}");
						Context.Response.StatusCode = 400;
					}
					Context.Response.Close();
				}
			}
		}

		static void Answer(HttpListenerContext Context, string strFolder)
		{
			HttpListenerRequest Request = Context.Request;
			if (!s_Routes.TryGetValue(Request.Url.AbsolutePath, out var Route) || Request.HttpMethod != "POST")
			{
				Console.WriteLine($"{Request.HttpMethod} {Request.Url.AbsolutePath}: not found");
				Context.Response.StatusCode = 404;
				return;
			}

			byte[] abyBody;
			using (var ms = new MemoryStream())
			{
				Request.InputStream.CopyTo(ms);
				abyBody = ms.ToArray();
			}
			XElement xeRequest = XElement.Load(new MemoryStream(abyBody));

			string strFile = Path.Combine(strFolder, $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Interlocked.Increment(ref s_nRequest):D4}-{Route.Name}.xml");
			File.WriteAllBytes(strFile, abyBody);
			Console.WriteLine($"POST {Request.Url.AbsolutePath}: recorded {Path.GetFileName(strFile)}");

			XElement xeAnswer = Route.Answer?.Invoke(xeRequest);
			if (xeAnswer != null)
			{
				byte[] abyAnswer = Encoding.UTF8.GetBytes(xeAnswer.ToString(SaveOptions.DisableFormatting));
				Context.Response.ContentType = "application/xml; charset=utf-8";
				Context.Response.ContentLength64 = abyAnswer.Length;
				Context.Response.OutputStream.Write(abyAnswer, 0, abyAnswer.Length);
			}
		}

		static XElement RefuseExtension()
		{
			return Reply("Ferret.Services.Extension", "ExtensionResponse",
				("Message", "No trial extension is available for this installation."),
				("Result", "Exhausted"));
		}

		/// <summary>
		/// A data contract root of the CLR namespace given, members in the order given (data contract
		/// members are read in alphabetical order).
		/// </summary>
		static XElement Reply(string strClrNamespace, string strName, params (string Name, string Value)[] Members)
		{
			XNamespace ns = DataContractNamespace + strClrNamespace;
			return new XElement(ns + strName, Members.Select(m => new XElement(ns + m.Name, m.Value)));
		}

		static string Member(XElement xeRequest, string strName)
		{
			return xeRequest.Elements().FirstOrDefault(x => x.Name.LocalName == strName)?.Value ?? string.Empty;
		}
	}
}
