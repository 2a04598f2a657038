using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

namespace ZENVAREL.ServicesModel
{
	/// <summary>
	/// Process-wide registry keyed by the static type argument used at registration, not by the
	/// runtime type of the instance.
	/// </summary>
	public class AppServices : IAppServiceContainer, IServiceProvider, IDisposable
	{

		private static readonly AppServices m_Instance = new AppServices();

		# region Container reference			
			public static IServiceProvider Services { get { return m_Instance; } }
			public static IAppServiceContainer Container { get { return m_Instance; }  }
		#endregion

			#region Default Service routines

			public static void Register<T>(T instance)
				{ m_Instance.RegisterService<T>(instance); }
			#endregion

		#region IAppService implementation

		private readonly ReaderWriterLockSlim m_Lock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
		private readonly ServiceCollection<object> m_RegisteredServices = new ServiceCollection<object>();

		public void RegisterService<T>(T instance)
		{
			if (instance == null) throw new ArgumentNullException("instance");

			var typeToRegister = typeof(T);
			try
			{
				m_Lock.EnterWriteLock();

				// Each type can be registered once; a second registration throws rather than
				// replacing the first.
				if (m_RegisteredServices.ContainsKey(typeToRegister))
					throw new ArgumentException(typeToRegister.FullName + " is already present");

				// Keyed by typeof(T), so registering a derived object as Register<IFoo>(x) is
				// found only by GetService<IFoo>(), never by its concrete type.
				m_RegisteredServices[typeToRegister] = instance;
			}
			finally
			{
				m_Lock.ExitWriteLock();
			}
		}

		#endregion

		#region Simplified Service routines

			/// <summary>
			/// An unregistered type gives default(T), which is null for reference types and zero or
			/// empty for value types.
			/// </summary>
			public static T GetService<T>()
			{
				var result = m_Instance.GetService(typeof(T));
				if (result == null)
					return default(T);
				return (T)result;
			}

		/// <summary>
		/// Get a service of type T
		/// </summary>
		/// <typeparam name="T">The type of the service to return</typeparam>
		/// <returns>An instance of the requested type</returns>
		/// <exception>Raises an InvalidOperationException in the absence of a matching service</exception>
			public static T GetRequiredService<T>()
			    where T : class
			{
				var result = GetService<T>();
				if (result == null)
					throw new InvalidOperationException("Unable to find required service " + typeof (T).Name);
				return result;
			}
		#endregion

		#region CLR IServiceProvider implementation

		/// <summary>
		/// Always reads the shared instance's map and lock, so calling this on any AppServices
		/// object gives the same result.
		/// </summary>
		public object GetService(Type serviceType)
		{
			try
			{
				m_Instance.m_Lock.EnterReadLock();

				object result;
				if (m_Instance.m_RegisteredServices.TryGetValue(serviceType, out result))
					return result;

				return null;
			}
			finally
			{
				m_Instance.m_Lock.ExitReadLock();
			}
		}

		#endregion

		#region Extension methods

		/// <summary>
		/// If the supplied service is present execute the supplied lambda function
		/// </summary>
		/// <typeparam name="T">The type of service</typeparam>
		/// <param name="action">The lambda to execute </param>
		/// <returns>This method returnns <c>true</c> if the lamba was actually executed</returns>
		public static bool Optionally<T>(Action<T> action)
		{
			// Uses a null check, so registered services are found whatever T is, but the action
			// never runs for an absent service.
			var service = m_Instance.GetService(typeof(T));
			if (service != null)
			{
				action((T)service);
				return true;
			}
			return false;
		}

		/// <summary>
		/// If the supplied service is present execute the supplied lambda function and return its result
		/// </summary>
		/// <typeparam name="T">The type of service</typeparam>
		/// <typeparam name="TResult">The type of result expected from the lambda</typeparam>
		/// <param name="fn">The lambda to execute</param>
		/// <returns>This method returnns the result of function <c>fn(T)</c>.</returns>
		public static TResult Optionally<T,TResult>(TResult Default, Func<T,TResult> fn)
		{
			var service = m_Instance.GetService(typeof(T));
			if (service != null)
				return fn((T)service);
			return Default;
		}

		/// <summary>
		/// Execute an action requiring a service instance
		/// </summary>
		/// <typeparam name="IService">The type of the required service</typeparam>
		/// <param name="action">The lambda action to perform</param>
		/// <exception cref="InvalidOperationException">Raised when the service is absent</exception>
		public static void Require<IService> (Action<IService> action)
		{
			// GetService<IService> returns default for a missing service, so for a value-type
			// IService the exception is never raised and the action gets the default value.
			var service = GetService<IService>() ;

			if (service == null)
				throw new InvalidOperationException(String.Format("Failed to retrieve service {0}", typeof(IService) )) ;

			action(service) ;
		}

		/// <summary>
		/// Execute an action where an optional service may have been registered
		/// </summary>
		/// <typeparam name="IService">The type of the potential service</typeparam>
		/// <param name="action">The lambda action to perform</param>
		public static void Expect<IService>(Action<IService> action)
		{
			// The action must handle a null (or default) argument itself.
			var service = GetService<IService>() ;

			// Execute action whether or not we have a service!
			action(service) ;		
		}
		#endregion
		#region IDisposable Implementation
		private bool m_bDisposed = false ;

		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls are ignored, so each service is disposed at most once.
			if (!m_bDisposed)
			{
				if (disposing)
				{
					try
					{
						m_Lock.EnterWriteLock();

						// Services stay in the map after disposal; later lookups return the
						// disposed objects.
						foreach (var item in m_RegisteredServices.Values)
						{
							var service = item as IDisposable;
							if (service != null)
								service.Dispose();
						}
					}
					finally
					{
						m_Lock.ExitWriteLock();
					}
				}

				m_bDisposed = true ;

			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
		private sealed class ServiceCollection<T> : Dictionary<Type, T>
		{
			private static readonly EmbeddedTypeAwareTypeComparer serviceTypeComparer = new EmbeddedTypeAwareTypeComparer();
			/// <summary>
			/// Uses IsEquivalentTo so embedded interop types from different assemblies match the
			/// same key.
			/// </summary>
			private sealed class EmbeddedTypeAwareTypeComparer : IEqualityComparer<Type>
			{
				public bool Equals(Type x, Type y)
				{
					return x.IsEquivalentTo(y);
				}

				public int GetHashCode(Type obj)
				{
					// Hashes by full name so that equivalent types from different assemblies land
					// in the same bucket; FullName must not be null.
					return obj.FullName.GetHashCode();
				}
			}

			public ServiceCollection()
				: base(serviceTypeComparer) { }

		}
	}

	public class UpgradeRequiredException : System.ApplicationException
	{
		public UpgradeRequiredException()
			: base("Incompatible version. Please update to the latest version") { }
	}

	#region Interfaces

	public interface IAppServiceContainer : System.IServiceProvider
	{
		void RegisterService<T>(T instance);
	}

	public interface ILogLevelManager
	{
		bool IsEnabled(string strScope = null);
	}
	#endregion
}
