using DynamicExpresso;
using DynamicExpresso.Exceptions;
using IPControlLibrary.Components.MessageLibrary;
using IPControlLibrary.Controls;
using IPControlLibrary.Protocols;
using ZENVAREL;
using ZENVAREL.Controls;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace IPControlLibrary
{
	/// <summary>
	/// Helper functions to make it easier to send messages from the user interface
	/// </summary>
	public class SendHelper
	{
		/// <summary>
		/// Determine whether this site can send messages at the moment
		/// </summary>
		/// <param name="Site">the site of a control or something with a param called Text</param>
		/// <returns>true if a message can be sent</returns>
		public static bool IsConnected(ISite Site)
		{
			// The lookup returns null when the site offers no sender, and a missing sender counts
			// as not connected rather than as an error. Site itself must not be null.
			IMessageSender ms = (IMessageSender)Site.GetService(typeof(IMessageSender));
			return ms != null && ms.Connected;
		}

		/// <summary>
		/// Send a message based on a command
		/// </summary>
		/// <param name="strCommandParameter">The command to send</param>
		/// <param name="CommandManager">Where to send it</param>
		/// <param name="Site">the site of a control or something with a param called Text</param>
		/// <param name="AdditionalParameters">Additional parameters to use in macro replacements</param>
		public static void Send(string strCommandParameter, ICommandProtocol CommandManager, ISite Site, IEnumerable<INamedValues> AdditionalParameters = null)
		{
			// An empty command or a missing site sends nothing and reports nothing, because errors
			// can only be reported through the site.
			if (String.IsNullOrEmpty(strCommandParameter) || Site == null)
				return;
			// A command manager from the caller takes priority over the site's sender.
			// AdditionalParameters are passed on only when the site's sender is used, never to the
			// command manager.
			if (CommandManager != null)
			{
				CommandManager.Send(strCommandParameter);
			}
			else
			{
				IMessageSender ff = (IMessageSender)Site.GetService(typeof(IMessageSender));
                if (ff != null)
                {
                    ff.Send(null, strCommandParameter, AdditionalParameters);
                }
				else
				{
					ShowError(Site, String.Format("Error sending: no sender for {0}", Site.Name));
				}
			}
		}

		/// <summary>
		/// Send a message from the library
		/// </summary>
		/// <param name="strMessageName">Name of a message</param>
		/// <param name="Library">In which Library should N look for said message</param>
		/// <param name="Site">the site of a control or something with a param called Text</param>
		public static void Send(string strMessageName, IMessageLibrary Library, ISite Site)
		{
			// Only value and parse errors raised while building or sending the messages are caught
			// and shown. Any other exception reaches the caller.
			try
			{
				if (!String.IsNullOrEmpty(strMessageName))
				{
					if (Library != null)
					{
						IMessageSender ms = (IMessageSender)Site.GetService(typeof(IMessageSender));
						if (ms != null)
						{
							// One name can yield several messages, and all of them go out in a
							// single Send call.
							IReadOnlyCollection<IMessage> Messages = Library.GetMessage(strMessageName);
							ms.Send(Messages);
						}
						else
						{
							ShowError(Site, String.Format("Error sending library message: no sender for {0}", Site.Name));
						}
					}
					else
					{
						string strError = "Error sending: no library for " + Site.Name + ".";
						ShowError(Site, strError);
					}
				}
				else
				{
					ShowError(Site, String.Format("Error sending: no command for {0}", Site.Name));
				}
			}
			catch (ValueException e)
			{
				ShowError(Site, String.Format("Error sending: {0}", e.Message));
			}
			catch (ParseException e)
			{
				ShowError(Site, String.Format("Error parsing command '{0}': {1}", strMessageName, e.Message));
			}
		}

		/// <summary>
		/// Start an application
		/// </summary>
		/// <param name="strRelativeProgramPath">The path to the program to start. Must be relative to the project folder</param>
		/// <param name="Site">Site for reporting errors</param>
		/// <param name="strArguments">Parameters for the program</param>
		/// <param name="bCreateNoWindow">Whether to show a window</param>
		/// <param name="strPropertyName">Name of the property to display if there is an error when running the program</param>
		/// <param name="fnExited">Function to attach to the Exited event handler of this process</param>
		public static void StartProcess(string strRelativeProgramPath, ISite Site, string strArguments, bool bCreateNoWindow, string strPropertyName, EventHandler fnExited = null)
		{
			// Each failed check reports through the site and returns without starting anything.
			// Only a missing service throws.
			if (string.IsNullOrEmpty(strRelativeProgramPath))
			{
				ShowError(Site, "Error. Set " + strPropertyName + " to the name of the program that should be started");
				return;
			}
			IProjectFile pf = Site.GetService<IProjectFile>() ?? throw new InvalidOperationException("Unable to get IProjectFile");
            if (!pf.HasBeenSaved)
			{
				ShowError(Site, "Error starting " + strRelativeProgramPath + ". Save project first");
				return;
			}
			// The program is located relative to the project folder, which is why the project must
			// be saved first. Path.Combine returns strRelativeProgramPath unchanged when it is
			// rooted.
			string strFileName = Path.Combine(pf.ProjectFolder, strRelativeProgramPath);
			if (!File.Exists(strFileName))
			{
				ShowError(Site, "Error. " + strRelativeProgramPath + " was not found in the project folder " + pf.ProjectFolder + ".");
				return;
			}
			ProcessStartInfo psi = new ProcessStartInfo(strFileName);
			psi.CreateNoWindow = bCreateNoWindow;
			psi.UseShellExecute = true;
			// Expressions in the arguments are replaced with the control values current at this
			// moment. Both services are required only when there are arguments.
			if (!string.IsNullOrEmpty(strArguments))
			{
				ControlValueService cvs = Site.GetService<ControlValueService>();
				if (cvs == null)
				{
					throw new InvalidOperationException("ControlValueService not available");
				}
				IExpressionEvaluator Evaluator = Site.GetService<IExpressionEvaluator>() ?? throw new InvalidOperationException("IExpressionEvaluator not available");
				IEnumerable<INamedValues> NamedValues = cvs.NamedValues;
				psi.Arguments = Evaluator.ReplaceExpressions(strArguments, NamedValues);
			}
			Process p = new Process();
			p.StartInfo = psi;
			// The handler and EnableRaisingEvents are both set before Start, so a process that
			// exits at once still raises Exited.
			if (fnExited != null)
			{
				p.Exited += fnExited;
			}
			p.EnableRaisingEvents = true;
			// A failure to launch throws from Start and is not routed to ShowError.
			p.Start();
		}

		/// <summary>
		/// Report an error to the user
		/// </summary>
		/// <param name="Site">the site of a control or something with a param called Text</param>
		/// <param name="strMessage">The error message</param>
		public static void ShowError(ISite Site, string strMessage)
		{
			// When the site has no error reporter, the message is dropped without notice.
			IErrorReporter er = (IErrorReporter)Site.GetService(typeof(IErrorReporter));
			if (er != null)
			{
				er.ShowError(strMessage);
			}
		}
	}
}
