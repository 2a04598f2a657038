/*
 * Finds classes in assemblies that implement a required interface and carry a given attribute,
 * then creates instances of them. The search engine lists matching files in a directory, loads
 * each as an assembly and scans its exported types. Each match becomes an Implementation that
 * pairs the type with its first matching attribute. CreateInstance then builds objects through
 * Activator, with or without constructor arguments. The engine's two flags are read on every
 * assembly scan, so changing them affects later searches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ZENVAREL.Factory
{
    public class Implementation<TInterface, TAttribute>
        where TInterface : class
        where TAttribute : class
    {
        public Type Implementer { get; private set; }
        public TAttribute Attributes { get; private set; }

        public Implementation(Type type, TAttribute attr)
        {
            // Both the type and its attribute are required; null for either throws at
            // construction.
            Implementer = type ?? throw new ArgumentNullException(nameof(type));
            Attributes = attr ?? throw new ArgumentNullException(nameof(attr));
        }

        /// <summary>
        /// Create a new instance of the specified implementation
        /// </summary>
        /// <returns></returns>
        public TInterface CreateInstance()
        {
            // Uses the public parameterless constructor, and Activator throws if there is none;
            // the as-cast gives null when the type does not implement TInterface, which becomes
            // InvalidOperationException.
            var oInstance = Activator.CreateInstance(Implementer) as TInterface;

            if (oInstance == null)
                throw new InvalidOperationException($"Creating a {typeof(TInterface).Name} from {Implementer.Name} failed");

            return oInstance;
        }

        /// <summary>
        /// Create an instance from the specified implementation using the specified parameters
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public TInterface CreateInstance(params object[] Parameters)
        {
            // Activator picks the constructor matching the argument types and throws
            // MissingMethodException when none fits; a call with no arguments binds to the
            // parameterless overload above instead.
            var oInstance = Activator.CreateInstance(Implementer, Parameters) as TInterface;

            if (oInstance != null)
                return oInstance;

            throw new InvalidOperationException($"Creating a {typeof(TInterface).Name} from {Implementer.Name} failed");
        }
    }

    public class ImplementationSearchEngine<TRequiredInterface, TAttribute>
        where TRequiredInterface : class
        where TAttribute : Attribute
    {
        private bool m_bAllowInheritance;
        private bool m_bRequireDefaultConstructor;

        public bool RequireDefaultConstructor
        {
            get => m_bRequireDefaultConstructor;
            set => m_bRequireDefaultConstructor = value;
        }

        public bool BAllowInheritance
        {
            get => m_bAllowInheritance;
            set => m_bAllowInheritance = value;
        }

        /// <summary>
        /// By default, attributes declared on base classes count and no parameterless constructor
        /// is demanded.
        /// </summary>
        public ImplementationSearchEngine(bool bAllowInheritance = true, bool bRequireDefaultConstructor = false)
        {
            m_bAllowInheritance = bAllowInheritance;
            m_bRequireDefaultConstructor = bRequireDefaultConstructor;
        }


        public const string DefaultLibraryExtension = "dll";

        public List<Implementation<TRequiredInterface, TAttribute>> Search(string strBasePath, SearchOption Option)
        {
            // Keeps the default extension while letting callers pass only a SearchOption.
            return Search(strBasePath, DefaultLibraryExtension, Option);
        }

        /// <summary>
        /// Search the specified files for assemblies that have types with the specified search option
        /// </summary>
        /// <param name="strBasePath"></param>
        /// <param name="Option"></param>
        /// <returns></returns>
        public List<Implementation<TRequiredInterface, TAttribute>> Search(string strBasePath, string strExtension = DefaultLibraryExtension, SearchOption Option = SearchOption.TopDirectoryOnly)
        {
            // Example: extension "dll" gives pattern "*.dll"; a missing folder makes
            // Directory.GetFiles throw, and that is not caught here.
            var strSearchPattern = $"*.{strExtension}";

            return Search(Directory.GetFiles(strBasePath, strSearchPattern, Option));
        }

        /// <summary>
        /// Search the specified set of assemblies for types that fulfill the type and attribute criteria
        /// in the search engine.
        /// </summary>
        /// <param name="astrFiles"></param>
        /// <returns></returns>
        public List<Implementation<TRequiredInterface, TAttribute>> Search(string[] astrFiles)
        {
            var rgOutput = new List<Implementation<TRequiredInterface, TAttribute>>();

            foreach (var strFile in astrFiles)
            {
                try
                {
                    // Files that are not loadable assemblies, or whose types cannot be listed, are
                    // traced as warnings and skipped, so one bad file does not end the scan.
                    var assembly = Assembly.LoadFrom(strFile);

                    rgOutput.AddRange(Search(assembly));
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Failed to load from " + strFile + ": " + ex.Message);
                }
            }

            return rgOutput;
        }

        /// <summary>
        /// Search the specified assembly for types that fulfill the requirements of the search engine.
        /// </summary>
        /// <param name="assembly">Assembly to search</param>
        /// <returns></returns>
        public List<Implementation<TRequiredInterface, TAttribute>> Search(Assembly assembly)
        {
            List<Implementation<TRequiredInterface, TAttribute>> rgOutput = new List<Implementation<TRequiredInterface, TAttribute>>();

            // Only public, externally visible types are considered.
            var rgExports = assembly.GetExportedTypes();

            foreach (var searchType in rgExports)
            {
                // Abstract classes are skipped here, since CreateInstance cannot
                // create them.
                if (searchType.IsClass && !searchType.IsAbstract && typeof(TRequiredInterface).IsAssignableFrom(searchType))
                {
                    // m_bAllowInheritance decides whether base-class attributes are seen; the
                    // attribute's own AttributeUsage still limits inheritance.
                    var attrs = searchType.GetCustomAttributes(typeof(TAttribute), m_bAllowInheritance);

                    if (attrs.Length > 0)
                    {
                        if (RequireDefaultConstructor)
                        {
                            // Dropping types without a public parameterless constructor keeps the
                            // argument-free CreateInstance from failing on them later.
                            if (searchType.GetConstructor(Type.EmptyTypes) == null)
                                continue;
                        }

                        // Only the first attribute is kept, even if the type carries several.
                        rgOutput.Add(new Implementation<TRequiredInterface, TAttribute>(searchType, (TAttribute)attrs[0]));
                    }
                }
            }

            return rgOutput;
        }
    }

    public class MissingCreationIdException : Exception
    {
        public Type Type { get; }
    }

    public class UnknownImplementationException<TInterface> : Exception
    {
        public CreationId Id { get; }

        /// <summary>
        /// The message contains the interface's type name and the id's string form.
        /// </summary>
        public UnknownImplementationException(CreationId Id) : base($"No implementation to create a {typeof(TInterface)} from {Id}")
        {
            this.Id = Id;
        }
    }
}
