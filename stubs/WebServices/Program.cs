// A stand-in for the maker's web services ("Ferret", the Ferret.Services Api) that the program reaches
// through App.config. It listens on http://127.0.0.1:<port>/ and answers each call in the
// DataContractSerializer XML the client reads. Every request body is recorded as a file in the folder
// given on the command line. Newsletter subscriptions succeed, trial status is accepted, bug reports
// are taken, and a trial extension is always refused: it stands for a licence server, and this build
// knows no extension. It also stands for the update service (005), the usage upload (023
// ApplicationMonitor) and the measurement collector (021, form-urlencoded hits), whose bodies are
// recorded the same way. The update check offers the version given on the command line with the
// update file given, served at /download/<file name>; without them it offers the installed version
// the request names (up to date).
// It also answers Pushover's messages API (/1/messages.json, which the PushoverClient stand-in
// reaches through App.config): a form with a token, a user and a message is taken, as JSON. Forms are
// recorded as an element of their fields.
//
//   WebServices.exe <port> <folder> [<version to offer> <update file>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WebServices
{
	static class Program
	{
		const string DataContractNamespace = "http://schemas.datacontract.org/2004/07/";

		static int s_nRequest;
		static int s_nPort;
		static string s_strOfferedVersion;
		static string s_strUpdateFile;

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
			["/api/Update/IsUpdateAvailableEx"] = ("UpdateCheck", OfferUpdate),
			["/Services/Usage/"] = ("Usage", null),
			["/collect"] = ("Hit", null),
			["/1/messages.json"] = ("Pushover", rq => PushoverReply(rq)),
		};

		static int Main(string[] args)
		{
			if ((args.Length != 2 && args.Length != 4) || !int.TryParse(args[0], out int nPort)
				|| (args.Length == 4 && (!Version.TryParse(args[2], out _) || !File.Exists(args[3]))))
			{
				Console.Error.WriteLine("usage: WebServices.exe <port> <folder> [<version to offer> <update file>]");
				return 2;
			}
			string strFolder = Path.GetFullPath(args[1]);
			Directory.CreateDirectory(strFolder);
			s_nPort = nPort;
			if (args.Length == 4)
			{
				s_strOfferedVersion = args[2];
				s_strUpdateFile = Path.GetFullPath(args[3]);
			}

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
			if (Request.HttpMethod == "GET" && s_strUpdateFile != null
				&& Request.Url.AbsolutePath == "/download/" + Uri.EscapeDataString(Path.GetFileName(s_strUpdateFile)))
			{
				byte[] abyFile = File.ReadAllBytes(s_strUpdateFile);
				Console.WriteLine($"GET {Request.Url.AbsolutePath}: {abyFile.Length} bytes");
				Context.Response.ContentType = "application/octet-stream";
				Context.Response.ContentLength64 = abyFile.Length;
				Context.Response.OutputStream.Write(abyFile, 0, abyFile.Length);
				return;
			}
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
			// A form (Pushover's API) is read, and recorded, as an element of its fields.
			bool bForm = Request.ContentType?.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase) == true;
			XElement xeRequest = bForm ? FormFields(Encoding.UTF8.GetString(abyBody)) : XElement.Load(new MemoryStream(abyBody));

			string strFile = Path.Combine(strFolder, $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Interlocked.Increment(ref s_nRequest):D4}-{Route.Name}.xml");
			if (bForm)
				xeRequest.Save(strFile);
			else
				File.WriteAllBytes(strFile, abyBody);
			Console.WriteLine($"POST {Request.Url.AbsolutePath}: recorded {Path.GetFileName(strFile)}");

			XElement xeAnswer = Route.Answer?.Invoke(xeRequest);
			if (xeAnswer?.Name == "root")
			{
				// JSON, given in the XML form of JsonReaderWriterFactory; a status of 0 is a 400, as
				// Pushover answers a message it refuses.
				var ms = new MemoryStream();
				using (var Writer = JsonReaderWriterFactory.CreateJsonWriter(ms, Encoding.UTF8, false))
					xeAnswer.WriteTo(Writer);
				Context.Response.StatusCode = (string)xeAnswer.Element("status") == "1" ? 200 : 400;
				Context.Response.ContentType = "application/json; charset=utf-8";
				Context.Response.ContentLength64 = ms.Length;
				Context.Response.OutputStream.Write(ms.ToArray(), 0, (int)ms.Length);
			}
			else if (xeAnswer != null)
			{
				byte[] abyAnswer = Encoding.UTF8.GetBytes(xeAnswer.ToString(SaveOptions.DisableFormatting));
				Context.Response.ContentType = "application/xml; charset=utf-8";
				Context.Response.ContentLength64 = abyAnswer.Length;
				Context.Response.OutputStream.Write(abyAnswer, 0, abyAnswer.Length);
			}
		}

		/// <summary>
		/// The update check's answer (005 UpdateRequestResponseEx): the version given on the command line
		/// with its file as the download source, else the installed version of the request with this
		/// server's download folder as the source, so that the check finds no update.
		/// </summary>
		static XElement OfferUpdate(XElement xeRequest)
		{
			XNamespace ns = DataContractNamespace + "ZENVAREL.Update";
			XNamespace nsSystem = DataContractNamespace + "System";
			XNamespace nsArrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

			Version vOffered = s_strOfferedVersion != null ? Version.Parse(s_strOfferedVersion)
				: ReadVersion(xeRequest.Elements().First(x => x.Name.LocalName == "InstalledVersion"));
			string strName = s_strUpdateFile != null ? Path.GetFileName(s_strUpdateFile) : string.Empty;
			string strSource = $"http://127.0.0.1:{s_nPort}/download/{Uri.EscapeDataString(strName)}";

			var xeAnswer = new XElement(ns + "UpdateRequestResponseEx",
				new XAttribute(XNamespace.Xmlns + "s", nsSystem),
				new XAttribute(XNamespace.Xmlns + "a", nsArrays),
				WriteVersion(ns + "AvailableVersion", vOffered, nsSystem),
				new XElement(ns + "DefaultDownloadSource", strSource),
				new XElement(ns + "Sources", new XElement(nsArrays + "anyURI", strSource)));
			if (s_strUpdateFile != null)
			{
				using (var Sha = SHA256.Create())
					xeAnswer.Add(new XElement(ns + "UpdateFileHash", Convert.ToBase64String(Sha.ComputeHash(File.ReadAllBytes(s_strUpdateFile)))));
				xeAnswer.Add(new XElement(ns + "UpdateFilename", strName));
			}
			xeAnswer.Add(WriteVersion(ns + "LatestVersion", vOffered, nsSystem));
			return xeAnswer;
		}

		/// <summary>
		/// A System.Version as the data contract serializer writes it: its fields in alphabetical order.
		/// </summary>
		static XElement WriteVersion(XName Name, Version v, XNamespace nsSystem)
		{
			return new XElement(Name,
				new XElement(nsSystem + "_Build", v.Build), new XElement(nsSystem + "_Major", v.Major),
				new XElement(nsSystem + "_Minor", v.Minor), new XElement(nsSystem + "_Revision", v.Revision));
		}

		static Version ReadVersion(XElement xeVersion)
		{
			int Field(string strName) => int.Parse(xeVersion.Elements().First(x => x.Name.LocalName == strName).Value);
			int nBuild = Field("_Build"), nRevision = Field("_Revision");
			return nBuild < 0 ? new Version(Field("_Major"), Field("_Minor"))
				: nRevision < 0 ? new Version(Field("_Major"), Field("_Minor"), nBuild)
				: new Version(Field("_Major"), Field("_Minor"), nBuild, nRevision);
		}
		/// Pushover takes a message that has an application token, a user key and text, else names
		/// each field it refuses and lists the errors.
		/// </summary>
		static XElement PushoverReply(XElement xeForm)
		{
			var Refused = new List<(string Field, string Value, string Error)>();
			if (string.IsNullOrEmpty(Member(xeForm, "token")))
				Refused.Add(("token", "invalid", "application token is invalid"));
			if (string.IsNullOrEmpty(Member(xeForm, "user")))
				Refused.Add(("user", "invalid", "user identifier is invalid"));
			if (string.IsNullOrEmpty(Member(xeForm, "message")))
				Refused.Add(("message", "cannot be blank", "message cannot be blank"));

			return new XElement("root", new XAttribute("type", "object"),
				Refused.Select(r => new XElement(r.Field, new XAttribute("type", "string"), r.Value)),
				Refused.Count == 0 ? null : new XElement("errors", new XAttribute("type", "array"),
					Refused.Select(r => new XElement("item", new XAttribute("type", "string"), r.Error))),
				new XElement("status", new XAttribute("type", "number"), Refused.Count == 0 ? 1 : 0),
				new XElement("request", new XAttribute("type", "string"), Guid.NewGuid().ToString()));
		}

		static XElement FormFields(string strForm)
		{
			return new XElement("form", strForm.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(f => f.Split(new[] { '=' }, 2))
				.Select(f => new XElement(Unescape(f[0]), f.Length > 1 ? Unescape(f[1]) : string.Empty)));
		}

		static string Unescape(string strField) => Uri.UnescapeDataString(strField.Replace('+', ' '));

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
