/*
 * Provides the application's shared infrastructure: a process-wide service registry, plugin
 * discovery and activation, component naming, XML reading helpers, and contracts for persistence,
 * settings, error reporting and licensing. AppServices holds one static instance, and its static
 * service accessors all go through that instance's type-keyed dictionary, which a reader-writer
 * lock guards. PluginCatalog loads assemblies from files and scans their public classes for
 * PluginAttribute. It groups the resulting PluginItem objects into one PluginContainer per
 * assembly and creates each instance as soon as it is found. Enabled instances are then handed to
 * installers that register services or add components; disposing the catalog disposes the
 * containers, which dispose their plugin instances.
 */
using ZENVAREL.ErrorHandling;
using ZENVAREL.Plugins;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Factory;
using ZENVAREL.ServicesModel.Plugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// Contract for plugins that add components to a design container or take them out, using
	/// services the caller supplies; PluginCatalog.InstallComponents calls InstallComponent on each
	/// enabled one.
	/// </summary>
	public interface IComponentInstaller
	{
		void InstallComponent(IContainer Container, IServiceProvider Services);
		void RemoveComponent(IContainer Container, IServiceProvider Services);
	}
}
namespace ZENVAREL.ServicesModel.Persistence
{
	/// <summary>
	/// Carries both the version a load needed and the version it found, so a handler can report or
	/// compare them.
	/// </summary>
	public class IncompatibleVersionException : ApplicationException
	{
		public Version RequiredVersion { get; }
		public Version ActualVersion { get; }

		public IncompatibleVersionException(Version vRequired, Version vActual, string strMessage): base(strMessage)
		{
			RequiredVersion = vRequired;
			ActualVersion = vActual;
		}
	}
}
namespace ZENVAREL.ServicesModel.Persistence
{
	/// <summary>
	/// Wraps a certificate as an ISignature; the constructor rejects null, so Certificate is never
	/// null.
	/// </summary>
	public class SignatureContainer : ZENVAREL.Services.ISignature
	{
		private readonly System.Security.Cryptography.X509Certificates.X509Certificate m_Certificate;

		public System.Security.Cryptography.X509Certificates.X509Certificate Certificate
		{
			get
			{
				return m_Certificate;
			}
		}

		public SignatureContainer(System.Security.Cryptography.X509Certificates.X509Certificate Certificate)
		{
			if (Certificate == null)
			{
				throw new ArgumentNullException("Certificate");
			}
			m_Certificate = Certificate;
		}
	}
}
namespace ZENVAREL.ServicesModel.Persistence
{
	/// <summary>
	/// Reads typed values from XML with a fallback. strNodeName is an XPath expression passed to
	/// SelectSingleNode, so the first matching node is read; a null container or no match returns
	/// the default.
	/// </summary>
	public static class XmlNodeExtensions
	{
		public static bool ValueOrDefault(this System.Xml.XmlNode xnContainer, string strNodeName, bool bDefault)
		{
			System.Xml.XmlNode xnReader = null;
			if (xnContainer != null)
			{
				xnReader = xnContainer.SelectSingleNode(strNodeName);
			}
			if (xnReader != null)
			{
				// XmlConvert follows XML Schema rules: it accepts "true", "false", "1" and "0",
				// and any other text throws FormatException instead of falling back.
				return System.Xml.XmlConvert.ToBoolean(xnReader.InnerText);
			}
			return bDefault;
		}

		public static int ValueOrDefault(this System.Xml.XmlNode xnContainer, string strNodeName, int nDefault)
		{
			System.Xml.XmlNode xnReader = null;
			if (xnContainer != null)
			{
				xnReader = xnContainer.SelectSingleNode(strNodeName);
			}
			if (xnReader != null)
			{
				// Text that isn't an in-range integer, for example "12.5" or "3000000000", throws
				// instead of returning nDefault.
				return System.Xml.XmlConvert.ToInt32(xnReader.InnerText);
			}
			return nDefault;
		}

		public static T ValueOrDefault<T>(this System.Xml.XmlNode xnContainer, string strNodeName, T Default) where T : Enum
		{
			System.Xml.XmlNode xnReader = null;
			if (xnContainer != null)
			{
				xnReader = xnContainer.SelectSingleNode(strNodeName);
			}
			if (xnReader != null)
			{
				try
				{
					// Enum.Parse is case-sensitive and also accepts numbers and comma-separated
					// flag names. An unknown name or empty text raises ArgumentException, which is
					// caught below so the default is returned.
					return (T)Enum.Parse(typeof(T), xnReader.InnerText);
				}
				catch (ArgumentException)
				{
				}
			}
			return Default;
		}
	}
}
namespace ZENVAREL.ServicesModel.Factory
{
	/// <summary>
	/// Names components for the designer. New names are the type name plus a number, and a valid
	/// name must match the regex set at construction.
	/// </summary>
	public class NameCreationService : INameCreationService
	{
		private readonly Regex m_reNameValidator;

		/// <summary>
		/// Default rule is a letter first, then letters, digits or underscores, so "Label_2" passes
		/// while "2Label" and "" fail.
		/// </summary>
		public NameCreationService() : this("^[a-zA-Z][a-zA-Z0-9_]*$")
		{
		}

		public NameCreationService(string strRegularExpression)
		{
			m_reNameValidator = new Regex(strRegularExpression, RegexOptions.None);
		}

		/// <summary>
		/// Only names made of the base name followed by an integer count, so "Button" and "ButtonX"
		/// are ignored, and StartsWith compares with the current culture. With none found the
		/// result is base plus "1". Otherwise, a smallest suffix above 2 gives the number just
		/// below it, and any other gives one past the largest. For "Button3","Button5" the result
		/// is "Button2"; for "Button1","Button4" it is "Button5".
		/// </summary>
		public string CreateName(IEnumerable<string> ExistingNames, string strBaseName)
		{
			int rv = int.MaxValue;
			int max = int.MinValue;
			bool bFoundAny = false;
			foreach (string strExistingName in ExistingNames)
			{
				int suffix;
				if (strExistingName.StartsWith(strBaseName) && int.TryParse(strExistingName.Substring(strBaseName.Length), out suffix))
				{
					rv = Math.Min(rv, suffix);
					max = Math.Max(max, suffix);
					bFoundAny = true;
				}
			}
			if (!bFoundAny)
			{
				return strBaseName + "1";
			}
			else
			{
				int newName;
				// A smallest suffix of exactly 2 takes the else branch, so "Button2","Button3"
				// gives "Button4" rather than "Button1".
				if (rv > 2)
				{
					newName = rv - 1;
				}
				else
				{
					newName = max + 1;
				}
				return strBaseName + newName.ToString();
			}
		}

		/// <summary>
		/// Uses the type's short Name as the base, so among sited Labels named "Label1","Label2" a
		/// new Label gets "Label3".
		/// </summary>
		public string CreateName(IContainer Container, Type dataType)
		{
			return CreateName(ContainerNames(Container, dataType), dataType.Name);
		}

		/// <summary>
		/// Yields the site names of components whose runtime type is exactly dataType. Subclasses
		/// and unsited components are skipped, and a null container yields nothing.
		/// </summary>
		private IEnumerable<string> ContainerNames(IContainer Container, Type dataType)
		{
			if (Container != null)
			{
				foreach (Component component in Container.Components)
				{
					if (component.GetType() == dataType && component.Site != null)
					{
						yield return component.Site.Name;
					}
				}
			}
		}

		public bool IsValidName(string strName)
		{
			return m_reNameValidator.IsMatch(strName);
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for any name IsValidName rejects.
		/// </summary>
		public void ValidateName(string strName)
		{
			if (!IsValidName(strName))
			{
				throw new System.ArgumentOutOfRangeException("Invalid name");
			}
		}
	}
}
namespace ZENVAREL.Services
{
	/// <summary>
	/// Adds generic registration, keyed by the type argument, to the ServicesModel container
	/// contract.
	/// </summary>
	public interface IAppServiceContainer : ZENVAREL.ServicesModel.IAppServiceContainer
	{
		void RegisterService<T>(T instance);
	}
	/// <summary>
	/// Process-wide service registry. Registrations and lookups run through the single static
	/// instance. Even the instance method GetService reads that instance's dictionary and lock,
	/// whichever object it is called on.
	/// </summary>
	public class AppServices : IAppServiceContainer, System.IServiceProvider, System.IDisposable
	{
		/// <summary>
		/// Dictionary keyed by service type. Its comparer treats equivalent types, such as embedded
		/// interop types from different assemblies, as the same key.
		/// </summary>
		private sealed class ServiceCollection<T> : System.Collections.Generic.Dictionary<System.Type, T>
		{
			private sealed class EmbeddedTypeAwareTypeComparer : System.Collections.Generic.IEqualityComparer<System.Type>
			{
				public bool Equals(Type x, Type y)
				{
					return x.IsEquivalentTo(y);
				}

				/// <summary>
				/// Hash codes come from FullName, so two types only share a bucket when their full
				/// names match.
				/// </summary>
				public int GetHashCode(Type obj)
				{
					return obj.FullName.GetHashCode();
				}
			}

			private static readonly EmbeddedTypeAwareTypeComparer serviceTypeComparer = new EmbeddedTypeAwareTypeComparer();

			public ServiceCollection()
				: base(serviceTypeComparer)
			{
			}
		}

		private bool m_bDisposed = false;
		/// <summary>
		/// The lock refuses recursion: a thread that already holds it and enters again gets
		/// LockRecursionException. Code run under the lock, such as a service's Dispose, must
		/// therefore not call back into the registry.
		/// </summary>
		private readonly System.Threading.ReaderWriterLockSlim m_Lock = new System.Threading.ReaderWriterLockSlim(System.Threading.LockRecursionPolicy.NoRecursion);
		private readonly ServiceCollection<object> m_RegisteredServices = new ServiceCollection<object>();
		public static string Id
		{
			get;
			private set;
		}

		public static IServiceProvider Services
		{
			get
			{
				return m_Instance;
			}
		}

		public static IAppServiceContainer Container
		{
			get
			{
				return m_Instance;
			}
		}

		/// <summary>
		/// An Id that is null or empty counts as unset. Once it holds text, a second call throws
		/// unless bReplace is true.
		/// </summary>
		public static void SetId(string strAppId, bool bReplace = false)
		{
			if (!bReplace && !string.IsNullOrEmpty(Id))
			{
				throw new InvalidOperationException("Application already has an id");
			}
			Id = strAppId;
		}

		public static void Register<T>(T instance)
		{
			m_Instance.RegisterService(instance);
		}

		public static void Remove<T>()
		{
			m_Instance.RemoveService<T>();
		}

		/// <summary>
		/// The key is typeof(T), not the instance's runtime type. Register&lt;IFoo&gt;(foo) is
		/// found by GetService&lt;IFoo&gt;() but not by GetService(typeof(Foo)). Null is refused,
		/// and a second registration under the same key throws, so a service must be removed before
		/// it can be replaced.
		/// </summary>
		public void RegisterService<T>(T instance)
		{
			if (instance == null)
			{
				throw new System.ArgumentNullException("instance");
			}
			Type serviceType = typeof(T);
			try
			{
				m_Lock.EnterWriteLock();
				if (m_RegisteredServices.ContainsKey(serviceType))
				{
					throw new ArgumentException(serviceType.FullName + " is already present");
				}
				m_RegisteredServices[serviceType] = instance;
			}
			finally
			{
				m_Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Removing a type that was never registered does nothing.
		/// </summary>
		public void RemoveService<T>()
		{
			Type serviceType = typeof(T);
			try
			{
				m_Lock.EnterWriteLock();
				m_RegisteredServices.Remove(serviceType);
			}
			finally
			{
				m_Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// When nothing is registered this returns default(T), so a value-type T gives its zero
		/// value rather than an error.
		/// </summary>
		public static T GetService<T>()
		{
			Type serviceType = typeof(T);
			object rv = m_Instance.GetService(serviceType);
			if (rv == null)
			{
				return default(T);
			}
			return (T)rv;
		}

		/// <summary>
		/// Same lookup as GetService&lt;T&gt;, but a missing service throws, with the type's short
		/// name in the message.
		/// </summary>
		public static T GetRequiredService<T>() where T : class
		{
			T rv = GetService<T>();
			if (rv == null)
			{
				throw new InvalidOperationException("Unable to find required service " + typeof(T).Name);
			}
			return rv;
		}

		/// <summary>
		/// The read lock lets lookups run in parallel while registration and removal wait. An
		/// unknown type returns null, as IServiceProvider expects.
		/// </summary>
		public object GetService(System.Type serviceType)
		{
			try
			{
				m_Instance.m_Lock.EnterReadLock();
				if (m_Instance.m_RegisteredServices.TryGetValue(serviceType, out object value))
				{
					return value;
				}
				return null;
			}
			finally
			{
				m_Instance.m_Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Runs the action only when T is registered, and tells the caller whether it ran.
		/// </summary>
		public static bool Optionally<T>(System.Action<T> action)
		{
			object found = m_Instance.GetService(typeof(T));
			if (found != null)
			{
				action((T)found);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns fn applied to the service, or Default unchanged when T isn't registered.
		/// </summary>
		public static TResult Optionally<T, TResult>(TResult Default, System.Func<T, TResult> fn)
		{
			object found = m_Instance.GetService(typeof(T));
			if (found != null)
			{
				return fn((T)found);
			}
			return Default;
		}

		/// <summary>
		/// Like Optionally, but a missing service throws instead of skipping the action.
		/// </summary>
		public static void Require<IService>(Action<IService> action)
		{
			IService service = GetService<IService>();
			if (service == null)
			{
				throw new System.InvalidOperationException(string.Format("Failed to retrieve service {0}", typeof(IService)));
			}
			action(service);
		}

		/// <summary>
		/// Always runs the action. When T is missing the action receives default(T), usually null,
		/// and must cope with it.
		/// </summary>
		public static void Expect<IService>(Action<IService> action)
		{
			IService service = GetService<IService>();
			action(service);
		}

		/// <summary>
		/// Disposes each registered service that is IDisposable while holding the write lock. The
		/// flag makes every later call do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_bDisposed)
			{
				if (disposing)
				{
					try
					{
						m_Lock.EnterWriteLock();
						foreach (object obj in m_RegisteredServices.Values)
						{
							if (obj is IDisposable d)
							{
								d.Dispose();
							}
						}
					}
					finally
					{
						m_Lock.ExitWriteLock();
					}
				}
				m_bDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// The one registry behind every static member, created by the type's static
		/// initialization.
		/// </summary>
		private static readonly AppServices m_Instance = new AppServices();
	}
}
namespace ZENVAREL.Plugins
{
	/// <summary>
	/// Plugin contract for adding application-wide services;
	/// PluginCatalog.InstallApplicationServices calls it on each enabled plugin.
	/// </summary>
	public interface IAppServiceInstaller
	{
		void InstallApplicationService(ZENVAREL.Services.IAppServiceContainer Container);
	}
}
namespace ZENVAREL.ErrorHandling
{
	public interface IErrorReportingEngine
	{
		void Report(Exception ex, bool bForceReportToUser = false);
	}
}
namespace ZENVAREL.ServicesModel.ErrorHandling
{
	public class IncompatibleLicenseException : System.ApplicationException
	{
		public IncompatibleLicenseException(string strMessage) : base(strMessage)
		{
		}
	}
}
namespace ZENVAREL.ErrorHandling
{
	/// <summary>
	/// Adds a batch overload so that several errors can be reported in one call.
	/// </summary>
	public interface IUserErrorEngine : IErrorReportingEngine
	{
		void Report(IEnumerable<Exception> Errors);
	}
}
namespace ZENVAREL.ErrorHandling
{
	public class ErrorReportDetails
	{
		public DateTimeOffset Installed { get; set; }
		public long Token { get; set; }
		public string EmailAddress { get; set; }
		public string Comments { get; set; }
		public Exception Error { get; set; }
		public System.Collections.Specialized.StringCollection FilesToSend { get; }

		/// <summary>
		/// FilesToSend is never null. A collection passed in is stored as the same instance;
		/// otherwise an empty one is created, so callers can add paths either way.
		/// </summary>
		public ErrorReportDetails(System.Collections.Specialized.StringCollection Files = null)
		{
			FilesToSend = Files ?? new System.Collections.Specialized.StringCollection();
		}
	}
	/// <summary>
	/// Report-sending contract whose events reuse the System.Net upload progress and completion
	/// handler types.
	/// </summary>
	public interface IBugReportingEngine : IDisposable
	{
		void Begin(ErrorReportDetails Report);
		void Cancel();
		bool IsBusy { get; }
		event System.Net.UploadDataCompletedEventHandler UploadCompleted;
		event System.Net.UploadProgressChangedEventHandler ProgressChanged;
	}
}
namespace ZENVAREL.ErrorHandling
{
	public class UpgradeRequiredException : ApplicationException
	{
		public UpgradeRequiredException() : base("Incompatible version. Please update to the latest version")
		{
		}
	}
}
namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Lets persistors join and leave the set that receives the lifecycle calls of
	/// IApplicationComponentPersistor.
	/// </summary>
	public interface IApplicationProjectComponentsManager
	{
		void Register(IApplicationComponentPersistor acp);
		void Remove(IApplicationComponentPersistor acp);
	}
	/// <summary>
	/// Read side of a project store; named icons, images, audio and XML are looked up within a
	/// PersistentScopeSelection.
	/// </summary>
	public interface IStoreReader
	{
		string InstanceId { get; }
		bool DefaultXmlDocumentExists { get; }
		XDocument DefaultAsXDocument { get; }
		System.Xml.XmlDocument DefaultAsXmlDocument { get; }
		IItemSettingsReader ProjectSettings { get; }
		IItemSettingsReader UserSettings { get; }
		System.Drawing.Icon FindIcon(string strName, PersistentScopeSelection Scope);
		System.Drawing.Image FindImage(string strName, PersistentScopeSelection Scope);
		MemoryStream FindAudioWave(string strName, PersistentScopeSelection Scope);
		System.Xml.XmlDocument FindXmlDocument(string strName, PersistentScopeSelection Scope);
	}
}
namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Write side of a project store; named resources are replaced or removed within a scope, and
	/// two flags tell whether project and user settings are to be saved.
	/// </summary>
	public interface IStoreWriter
	{
		bool SavingTemplate { get; }
		System.Xml.XmlWriter Default { get; }
		System.Xml.XmlWriter CreateWriter(string strName, PersistentScopeSelection Scope);
		void Replace(string strName, System.Drawing.Icon ico, PersistentScopeSelection Scope);
		void Replace(string strName, System.Drawing.Image ico, PersistentScopeSelection Scope);
		void ReplaceWaveClip(string strName, Stream ms, PersistentScopeSelection Scope);
		void Replace(string strName, XDocument xd, PersistentScopeSelection Scope);
		void RemoveImage(string strName, PersistentScopeSelection Scope);
		IItemSettingsWriter ProjectSettings { get; }
		IItemSettingsWriter UserSettings { get; }
		bool SaveProjectConfiguration { get; }
		bool SaveUserConfiguration { get; }
	}
}
namespace ZENVAREL.Persistence
{
	public interface IApplicationComponentPersistor
	{
		bool QueryClose();
		void DoClose();
		void DoNew();
		void DoLoadStarted();
		void DoLoadComplete();
	}
}
namespace ZENVAREL.Persistence
{
	/// <summary>
	/// Bit flags, so scopes combine with |; ProjectAndUser is 0x3.
	/// </summary>
	[Flags()]
	public enum PersistentScope
	{
		Project = 0x1,
		User = 0x2,
		Template = 0x4,
		ProjectAndUser = Project | User,
		Workspace = 0x8,
		SingleDocument = 0x10,
		AllDocuments = 0x20,
		/// <summary>
		/// Shared is 0x41 and carries the Project bit, so a test for Project also matches Shared.
		/// Documentation below works out to 0x7B, which leaves out Template (0x4).
		/// </summary>
		Shared = Project | 0x40,
		// A whole project saved to its own file: every scope a persistor tests.
		Documentation = ProjectAndUser | Workspace | SingleDocument | AllDocuments | Shared
	}
	/// <summary>
	/// A plain enum, not flags: each lookup names one choice, and Any is its own value rather than
	/// a combination.
	/// </summary>
	public enum PersistentScopeSelection
	{
		Project,
		User,
		Master,
		Any
	}
}
namespace ZENVAREL.Persistence
{
	/// <summary>
	/// The TryGet overloads report success as a bool and pass the value through a ref or out
	/// parameter; the enum forms require a struct type argument.
	/// </summary>
	public interface IItemSettingsReader
	{
		bool TryGet(string strName, ref string strValue);
		bool TryGet(string strName, ref bool bValue);
		bool TryGet(string strName, ref int bValue);
		bool TryGet(string strName, ref ushort uValue);
		bool TryGet(string strName, ref long uValue);
		bool TryGet(string strName, ref TimeSpan tsValue);
		bool TryGet(string strName, out XElement xeValue);
		bool TryGet(string strName, ref List<string> Values);
		bool TryGet(string strName, ref List<int> Values);
		bool TryGet(string strName, ref Guid gId);
		bool TryGet(string strName, UriKind kind, ref Uri uri);
		bool TryGet<TEnum>(string strName, ref TEnum Default) where TEnum : struct;
		string GetOrDefault(string strName, string strDefault);
		bool GetOrDefault(string strName, bool bDefault);
		int GetOrDefault(string strName, int nDefault);
		ushort GetOrDefault(string strName, ushort nDefault);
		long GetOrDefault(string strName, long nDefault);
		TimeSpan GetOrDefault(string strName, TimeSpan tsDefault);
		string GetOrDefaultSecure(string strName, string strDefault, string strPassword);
		TEnum GetOrDefault<TEnum>(string strName, TEnum Default) where TEnum : struct;
	}
	public interface IItemSettingsWriter : IItemSettingsReader
	{
		void Set(string strName, string strValue);
		void Set(string strName, bool Value);
		void Set(string strName, int Value);
		void Set(string strName, long Value);
		void Set(string strName, Guid gId);
		void Set(string strName, Uri uri);
		void Set(string strName, XElement xeValue);
		void Set(string strName, IEnumerable<string> Values);
		void Set(string strName, IEnumerable<int> Values);
		void Set(string strName, TimeSpan Value);
		void SetSecure(string strName, string strValue, string strPassword);
		void Save();
	}
}
namespace ZENVAREL.Persistence
{
	/// <summary>
	/// SaveState streams forward into a writer, while LoadState receives a node it can query;
	/// bTemplate marks a template save.
	/// </summary>
	public interface IXmlDataSerializer
	{
		void SaveState(System.Xml.XmlWriter xmlContainer, bool bTemplate);
		void LoadState(System.Xml.XmlNode xnContainer);
	}
	public interface IXmlPersistence
	{
		void Save(System.Xml.XmlWriter xwDestination);
		void Load(System.Xml.XmlNode xrSource);
	}
}
namespace ZENVAREL.Services
{
	public interface ISignature
	{
		System.Security.Cryptography.X509Certificates.X509Certificate Certificate { get; }
	}
}
namespace ZENVAREL.Services
{
	/// <summary>
	/// Serialized by DataContract, so only the three DataMember properties travel; the constants
	/// cap their lengths.
	/// </summary>
	[DataContract]
	public class Subscriber
	{
		public const int MaximumNameLength = 100;
		public const int MaximumEmailLength = 100;

		[DataMember]
		public string EmailAddress { get; private set; }

		/// <summary>
		/// DataContractSerializer does not run initializers when it creates an object, so a
		/// deserialized subscriber can hold null names; Sanitize handles that.
		/// </summary>
		[DataMember]
		public string FirstName { get; private set; } = string.Empty;

		[DataMember]
		public string LastName { get; private set; } = string.Empty;

		private Subscriber() {}

		/// <summary>
		/// Validates rather than trims. A null address throws, a null name becomes empty, and any
		/// field over 100 characters throws ArgumentOutOfRangeException. Only MailAddress.Address
		/// is kept, so any display name is dropped.
		/// </summary>
		public Subscriber(MailAddress maEmail, string strFirstName, string strLastName)
		{
			if (maEmail == null)
			{
				throw new ArgumentNullException("maEmail");
			}
			EmailAddress = maEmail.Address;
			if (EmailAddress.Length > MaximumEmailLength)
			{
				throw new ArgumentOutOfRangeException("maEmail", "The e-mail address is too long");
			}
			FirstName = strFirstName ?? string.Empty;
			LastName = strLastName ?? string.Empty;
			if (FirstName.Length > MaximumNameLength)
			{
				throw new ArgumentOutOfRangeException("strFirstName", "The first name is too long");
			}
			if (LastName.Length > MaximumNameLength)
			{
				throw new ArgumentOutOfRangeException("strLastName", "The last name is too long");
			}
		}

		/// <summary>
		/// Corrects common errors in subscriber information
		/// </summary>
		/// <returns>True if the subscriber is valid, false if invalid</returns>
		public bool Sanitize()
		{
			// Unlike the constructor, this trims instead of throwing: a 120-character first name
			// keeps its first 100 characters. The result is false only when there is no e-mail
			// address.
			FirstName = FirstName ?? string.Empty;
			LastName = LastName ?? string.Empty;
			if (FirstName.Length > MaximumNameLength)
			{
				FirstName = FirstName.Substring(0, MaximumNameLength);
			}
			if (LastName.Length > MaximumNameLength)
			{
				LastName = LastName.Substring(0, MaximumNameLength);
			}
			if (EmailAddress != null && EmailAddress.Length > MaximumEmailLength)
			{
				EmailAddress = EmailAddress.Substring(0, MaximumEmailLength);
			}
			return !string.IsNullOrEmpty(EmailAddress);
		}
	}
}
namespace ZENVAREL.Services
{
	public enum TrialState
	{
		Invalid,
		TrialInactive,
		TrialActive,
		TrialExpired,
		Registered,
		InvalidRegistration
	}
}
namespace ZENVAREL.Services
{
	public interface ILogLevelManager
	{
		bool IsEnabled(string strScope = null);
	}

	public interface INewsletterSubscriptionEngine
	{
		bool Subscribe(Subscriber s, string strSource = null);
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	public interface IFeatureManager
	{
		bool Available(string strFeature);
	}
}
namespace ZENVAREL.ServicesModel.ErrorHandling
{
	/// <summary>
	/// NLog layout renderer registered as "InvariantCulture" that renders its wrapped layout with
	/// the thread's UI culture set to invariant. ThreadAgnostic tells NLog the output doesn't
	/// depend on the logging thread, so it may be rendered on another thread.
	/// </summary>
	[NLog.LayoutRenderers.LayoutRenderer("InvariantCulture"), NLog.Config.ThreadAgnostic()]
	public sealed class InvariantCultureLayoutRendererWrapper : NLog.LayoutRenderers.Wrappers.WrapperLayoutRendererBase
	{
		/// <summary>
		/// All the work happens in RenderInner, so the inner text passes through unchanged.
		/// </summary>
		protected override string Transform(string text)
		{
			return text;
		}

		protected override string RenderInner(NLog.LogEventInfo logEvent)
		{
			// The previous culture is saved and restored in finally, so an inner layout that
			// throws still leaves the thread's UI culture as it was.
			System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
				return base.RenderInner(logEvent);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
			}
		}
	}
}
namespace ZENVAREL.ServicesModel.ErrorHandling
{
	public class LicenseException : System.ApplicationException
	{
		public LicenseException(string strMessage) : base(strMessage)
		{
		}

		public LicenseException(string strMessage, Exception exInner) : base(strMessage, exInner)
		{
		}
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// Marks a plugin class or a whole assembly with a category string.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
	public class PluginCategoryAttribute : System.Attribute
	{
		public string Category
		{
			get;
			private set;
		}

		public PluginCategoryAttribute(string strCategory)
		{
			Category = strCategory;
		}
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// Holds the plugins discovered in one assembly. Only the catalog creates and fills it, and
	/// disposing it disposes each item and empties the list.
	/// </summary>
	public class PluginContainer : IDisposable
	{
		private bool m_bDisposed;
		private readonly Assembly m_Assembly;
		private readonly List<PluginItem> m_Plugins = new List<PluginItem>();

		internal PluginContainer(Assembly assembly)
		{
			m_Assembly = assembly ?? throw new ArgumentNullException("assembly");
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_bDisposed)
			{
				if (disposing)
				{
					m_Plugins.ForEach(x => x.Dispose());
					m_Plugins.Clear();
				}
				m_bDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public Assembly Assembly
		{
			get
			{
				return m_Assembly;
			}
		}

		/// <summary>
		/// Returns the live list, so callers see later additions and must not enumerate it while
		/// Add runs.
		/// </summary>
		public IEnumerable<PluginItem> Plugins
		{
			get
			{
				return m_Plugins;
			}
		}

		internal void Add(PluginItem New)
		{
			m_Plugins.Add(New);
		}

		internal bool IsEmpty
		{
			get
			{
				return m_Plugins.Count == 0;
			}
		}

		public override string ToString()
		{
			return string.Format("{0} plugins from {1}", m_Plugins.Count, m_Assembly);
		}
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// When PluginCatalog.RequireAssemblyAttribute is set, an assembly is scanned only if it
	/// carries this attribute with Enabled true.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public class PluginContainerAttribute : System.Attribute
	{
		public bool Enabled
		{
			get;
			set;
		}

		public PluginContainerAttribute(bool Enabled = true)
		{
			this.Enabled = Enabled;
		}
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	public interface IPluginCatalog
	{

		IEnumerable<TInterface> SelectEnabledPlugins<TInterface>()
			where TInterface: class;
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// The message joins the assembly name and the inner message, and the inner exception is kept;
	/// PluginCatalog.Search checks that inner exception.
	/// </summary>
	public class PluginDiscoveryException : Exception
	{
		public PluginDiscoveryException(string strAssemblyName, Exception ex) 
			: base("Error discovering plugins for " + strAssemblyName + ": " + ex.Message, ex)
		{
		}
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// One discovered plugin: its class, the attribute that marked it, and an instance that Create
	/// makes later.
	/// </summary>
	public class PluginItem : IDisposable
	{
		private bool m_bDisposed;
		public System.Type Implementation
		{
			get;
			private set;
		}

		public PluginAttribute Attribute
		{
			get;
			private set;
		}

		public object Instance
		{
			get;
			private set;
		}

		public PluginItem(System.Type tImplementation, PluginAttribute attrib)
		{
			Implementation = tImplementation ?? throw new ArgumentNullException("tImplementation");
			Attribute = attrib ?? throw new ArgumentNullException("attrib");
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_bDisposed)
			{
				if (disposing)
				{
					if (Instance is IDisposable d)
					{
						d.Dispose();
					}
				}
				m_bDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns null when no instance has been created yet or when it doesn't implement T; after
		/// disposal it throws.
		/// </summary>
		public T GetInstance<T>()
			where T: class
		{
			if (m_bDisposed)
			{
				throw new ObjectDisposedException("Instance");
			}

			return Instance as T;
		}

		/// <summary>
		/// Needs a public parameterless constructor, and repeated calls keep the first instance. A
		/// constructor that throws surfaces as TargetInvocationException.
		/// </summary>
		internal void Create()
		{
			if (Instance == null)
			{
				Instance = Activator.CreateInstance(Implementation);
			}
		}

		/// <summary>
		/// Unlike most ToString overrides, this throws after disposal.
		/// </summary>
		public override string ToString()
		{
			if (m_bDisposed)
			{
				throw new ObjectDisposedException("Instance");
			}

			return Implementation.ToString();
		}
	}
}
namespace ZENVAREL.ServicesModel.Plugins
{
	/// <summary>
	/// Finds plugins in assemblies and hands enabled instances to installers and callers; each
	/// assembly that yields plugins is recorded once and not scanned again.
	/// </summary>
	public class PluginCatalog : IPluginCatalog, IDisposable
	{
		private bool m_bDisposed = false;
		private readonly List<PluginContainer> m_PluginCollections = new List<PluginContainer>();

		/// <summary>
		/// Passed as the inherit flag to GetCustomAttributes, so when true a class also picks up
		/// PluginAttribute declared on its base classes, if that attribute type allows inheritance.
		/// </summary>
		public bool AllowInheritance { get; set; } = true;

		public PluginCatalog()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_bDisposed)
			{
				if (disposing)
				{
					foreach (PluginContainer pc in m_PluginCollections)
					{
						pc.Dispose();
					}
					m_PluginCollections.Clear();
				}
				m_bDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public bool RequireAssemblyAttribute { get; set; }

		/// <summary>
		/// Flattens all containers in discovery order. It is lazy, so it reflects the lists at
		/// enumeration time.
		/// </summary>
		public IEnumerable<PluginItem> Plugins
		{
			get
			{
				return m_PluginCollections.SelectMany(x => x.Plugins);
			}
		}

		/// <summary>
		/// The query is deferred, so each enumeration rereads Enabled and EnablePlugins changes
		/// later results. A disposed item makes the enumeration throw ObjectDisposedException.
		/// </summary>
		public IEnumerable<TInterface> SelectEnabledPlugins<TInterface>()
			where TInterface: class
		{
			return (from pi in Plugins
					where pi.GetInstance<TInterface>() != null && pi.Attribute.Enabled
					select pi.GetInstance<TInterface>());
		}

		/// <summary>
		/// Searches one directory, or its whole tree with AllDirectories, for files matching a
		/// pattern such as "*.dll", and loads each one.
		/// </summary>
		public void Search(string strBasePath, SearchOption Option = SearchOption.TopDirectoryOnly, string strExtension = "dll")
		{
			var sw = Stopwatch.StartNew();
			string strFilter = string.Format("*.{0}", strExtension);
			Search(Directory.GetFiles(strBasePath, strFilter, Option));
		}

		/// <summary>
		/// A file that fails is skipped so the rest still load; a native DLL's
		/// BadImageFormatException is one example. Only a failure whose inner exception is
		/// FileNotFoundException is rethrown and stops the search, for example a
		/// PluginDiscoveryException for an assembly missing a dependency.
		/// </summary>
		public void Search(IEnumerable<string> Files)
		{
			foreach (string strFile in Files)
			{
				try
				{
					Assembly tIf = Assembly.LoadFrom(strFile);
					Search(tIf);
				}
				catch (Exception ex)
				{
					if (ex.InnerException is FileNotFoundException)
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// With RequireAssemblyAttribute off, every assembly is scanned. With it on, an assembly
		/// that lacks the attribute or has Enabled false is skipped silently.
		/// </summary>
		public void Search(Assembly assembly)
		{
			bool bOk = false;

			if (RequireAssemblyAttribute)
			{
				var atts = assembly.GetCustomAttributes(typeof(PluginContainerAttribute), false);
				bOk = atts.Length > 0 ? ((PluginContainerAttribute)atts[0]).Enabled : false;
			}

			if (bOk || !RequireAssemblyAttribute)
			{
				FindPlugins(assembly);
			}
		}

		/// <summary>
		/// Returns true at once for an assembly already recorded. Each PluginAttribute on a public
		/// class adds one PluginItem, so a class with two gets two items and two instances. An
		/// assembly without plugins isn't recorded, so a later search scans it again.
		/// </summary>
		private bool FindPlugins(Assembly assembly)
		{
			bool bFound = false;

			var pci = m_PluginCollections.FirstOrDefault(x => x.Assembly == assembly);

			if (pci != null)
			{
				return true;
			}
			pci = new PluginContainer(assembly);

			try
			{
				foreach (var tType in assembly.GetExportedTypes())
				{
					if (tType.IsClass)
					{
						foreach (PluginAttribute pa in tType.GetCustomAttributes(typeof(PluginAttribute), AllowInheritance).Cast<PluginAttribute>())
						{
							pci.Add(new PluginItem(tType, pa));
							bFound = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Reflection failures, such as a type whose dependency can't load, are wrapped
				// together with the assembly name.
				throw new PluginDiscoveryException(assembly.FullName, ex);
			}
			if (bFound)
			{
				// The container is added before instances are created. A constructor that throws
				// leaves the container recorded with later items uncreated, and its exception
				// leaves FindPlugins without the PluginDiscoveryException wrapper.
				m_PluginCollections.Add(pci);

				foreach (PluginItem pi in pci.Plugins)
				{
					if (pi.Instance == null)
					{
						pi.Create();
					}
				}
			}
			return bFound;
		}

		/// <summary>
		/// Collects file paths from di and every subdirectory into AllPaths. A directory that
		/// denies listing its files is skipped along with its subtree; one that denies listing
		/// subdirectories still keeps its own files.
		/// </summary>
		private void GetAllFiles(System.IO.DirectoryInfo di, string strSearchPattern, System.IO.SearchOption Option, List<string> AllPaths)
		{
			bool bSearch = false;
			try
			{
				AllPaths.AddRange(from x in di.GetFiles(strSearchPattern)
								  select x.FullName);
				bSearch = true;
			}
			catch (UnauthorizedAccessException)
			{
			}

			if (bSearch)
			{
				try
				{
					foreach (System.IO.DirectoryInfo sub_di in di.GetDirectories())
					{
						GetAllFiles(sub_di, strSearchPattern, Option, AllPaths);
					}
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}

		public void InstallApplicationServices(ZENVAREL.Services.IAppServiceContainer sc)
		{
			// Each installer runs even if earlier ones fail, and their exceptions are thrown
			// together as one AggregateException at the end. Installers of the Plugins interface
			// run before those of the ServicesModel interface, so a plugin implementing both is
			// called twice.
			List<Exception> exceptions = new List<Exception>();
			// Both installer kinds run, against the one registry.
			var installers = SelectEnabledPlugins<ZENVAREL.Plugins.IAppServiceInstaller>().Select(x => (Action)(() => x.InstallApplicationService(sc)))
				.Concat(SelectEnabledPlugins<ZENVAREL.ServicesModel.IAppServiceInstaller>().Select(x => (Action)(() => x.InstallApplicationService(sc))));
			foreach (Action install in installers)
			{
				try
				{
					install();
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}
			}
			if (exceptions.Count > 0)
			{
				throw new AggregateException("Errors loading components", exceptions);
			}
		}

		/// <summary>
		/// Same collect-then-throw pattern for component installers, each given the same container
		/// and service provider.
		/// </summary>
		public void InstallComponents(IContainer Container, IServiceProvider OtherServices)
		{
			List<Exception> exceptions = new List<Exception>();
			foreach (IComponentInstaller ii in SelectEnabledPlugins<IComponentInstaller>())
			{
				try
				{
					ii.InstallComponent(Container, OtherServices);
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}
			}
			if (exceptions.Count > 0)
			{
				throw new AggregateException("Errors loading components", exceptions);
			}
		}

		/// <summary>
		/// An exception from the action stops the loop and reaches the caller, so later plugins are
		/// not visited.
		/// </summary>
		public void Exceute<IPluginInterface>(Action<IPluginInterface> action)
			where IPluginInterface: class
		{
			foreach (IPluginInterface i in SelectEnabledPlugins<IPluginInterface>())
			{
				action.Invoke(i);
			}
		}

		/// <summary>
		/// Matches the attribute Id ordinally, so case matters, and changes every item with that
		/// Id. Reflection builds new attribute instances on each GetCustomAttributes call, so the
		/// change lives on these items only.
		/// </summary>
		public void EnablePlugins(string strId, bool bEnable=true)
		{
			foreach (PluginItem ii in Plugins)
			{
				if (string.Equals(ii.Attribute.Id, strId, System.StringComparison.Ordinal))
				{
					ii.Attribute.Enabled = bEnable;
				}
			}
		}
	}
}
