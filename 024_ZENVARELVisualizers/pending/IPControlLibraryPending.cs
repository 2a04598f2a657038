// TEMPORARY, until issue 9 brings 020_IPControlLibrary (and its InterfaceControlAttribute) into the build:
// the 020/019 names that 024's plots use, declared as 020 declares them, so that 024 builds on its own.
// Delete this file and its <Compile Include> line in EvbeRex.csproj when 020 joins the build.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary
{
	public interface ICommandProtocol
	{
		void Send(string strCommand);
	}

	public class SendHelper
	{
		// As 020's SendHelper.Send: the command manager first, else the site's message sender.
		public static void Send(string strCommandParameter, ICommandProtocol CommandManager, ISite Site, System.Collections.Generic.IEnumerable<INamedValues> AdditionalParameters = null)
		{
			if (String.IsNullOrEmpty(strCommandParameter) || Site == null)
				return;
			if (CommandManager != null)
				CommandManager.Send(strCommandParameter);
			else
				((IMessageSender)Site.GetService(typeof(IMessageSender)))?.Send(null, strCommandParameter, AdditionalParameters);
		}
	}
}

namespace IPControlLibrary.Protocols { }

namespace IPControlLibrary.Design
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class MessageSourceAttribute : Attribute { }
}

namespace IPControlLibrary.Controls.Design
{
	public class CommandChooser : UITypeEditor { }

	public class CommandNameAttribute : Attribute
	{
		public string Label { get; private set; }
		public CommandNameAttribute(string strLabel) { Label = strLabel; }
	}
}

namespace IPControlLibrary.Controls
{
	public interface IComponentWithValue
	{
		string Identity { get; }
		INamedValues Value { get; }
		Type GetComponentType();
	}

	public class BasicControlValue : IComponentWithValue, INamedValues
	{
		protected readonly Control m_Subject;
		protected readonly Type m_ControlValueType;

		public BasicControlValue(Control c, Type tControlValue)
		{
			m_Subject = c;
			m_ControlValueType = tControlValue;
		}

		public virtual string Name { get { return m_Subject.Site.Name; } }
		string IComponentWithValue.Identity { get { return Name; } }
		INamedValues IComponentWithValue.Value { get { return this; } }
		public virtual Type GetValueType() { return m_ControlValueType; }
		public virtual Type GetComponentType() { return m_Subject.GetType(); }
		public virtual System.Collections.Generic.IEnumerable<ValueExample> GetExamples() { yield break; }
	}
}

namespace InterfaceDesigner
{
	[AttributeUsage(AttributeTargets.Class)]
	public class InterfaceControlAttribute : Attribute
	{
		public InterfaceControlAttribute(string strNameResourceTag, string strName, Type tResources) { }
	}
}
