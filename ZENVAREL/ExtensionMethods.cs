using ZENVAREL.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

public static class StringExtensions
{
    /// <summary>
    /// The class [^ -~] matches every character outside space through tilde, so tabs, newlines and
    /// all non-ASCII letters are removed, not only control characters.
    /// </summary>
    static readonly private Regex m_reRemoveNonAsciiCharacters = new Regex("[^ -~]+");

    /// <summary>
    /// Convert a base-64 encoded string to its form and then apply the parameters to it.
    /// </summary>
    /// <param name="strFormatString">Base64 representation of string</param>
    /// <param name="p">Parameters</param>
    /// <returns></returns>
    public static string Format64(this string strFormatString, params object[] p)
    {
        // Throws FormatException when the input is not valid base-64; the decoded bytes are read
        // as UTF-8 before formatting, so braces in the decoded text act as format placeholders.
        var buffer = Convert.FromBase64String(strFormatString);
        return string.Format(Encoding.UTF8.GetString(buffer), p);
    }

    /// <summary>
    /// Filter out all characters outside the printable ASCII range
    /// </summary>
    /// <param name="strOriginal"></param>
    /// <returns></returns>
    public static string RemoveNonPrintableCharacters(this string strOriginal)
    {
        // A null input throws from Regex.Replace; an all-printable string comes back with the same
        // content.
        return m_reRemoveNonAsciiCharacters.Replace(strOriginal, string.Empty);
    }
}

public static class AttributeExtensions
{
    #region Sorted Attributes
    /// <summary>
    /// Returns the first attribute in collection order that is a TAttribute or derives from it, so
    /// a subclass attribute can be returned ahead of an exact match.
    /// </summary>
    public static bool TryFindFirst<TAttribute>(this AttributeCollection ac, out TAttribute Found) where TAttribute : Attribute
    {
        foreach (var a in ac)
        {
            var p = a as TAttribute;

            if (p != null)
            {
                Found = p;
                return true;
            }
        }
        Found = null;
        return false;
    }

    public static TAttribute GetAttributeOrDefault<TAttribute>(this AttributeCollection ac) where TAttribute : Attribute
    {
        // The AttributeCollection indexer may supply the type's default instance when none is
        // present, so this can return a default rather than null; the cast throws if the stored
        // value is not a TAttribute.
        return (TAttribute)ac[typeof(TAttribute)];
    }
    #endregion

    #region Type queries
    public static TAttribute FindFirstAttribute<TAttribute>(this Type t, bool bInherit) where TAttribute : Attribute
    {
        // Finds derived attribute types too; which one comes first when several match is not
        // guaranteed by reflection.
        var rgItems = t.GetCustomAttributes(typeof(TAttribute), bInherit);

        if (rgItems.Length == 0)
            return null;

        return rgItems[0] as TAttribute;
    }

    public static IEnumerable<TAttribute> GetAttributes<TAttribute>(this Type t, bool bInherit) where TAttribute : Attribute
    {
        var rgItems = t.GetCustomAttributes(typeof(TAttribute), bInherit);

        if (rgItems.Length == 0)
            return Enumerable.Empty<TAttribute>();

        return rgItems.Cast<TAttribute>();
    }
    #endregion

    #region Flags enum extension methods
    /// <summary>
    /// Yields one entry per declared enum value, including combined and zero values of a flags
    /// enum, in the order Enum.GetValues returns them.
    /// </summary>
    public static IEnumerable<(string Description,TFlag Value)> GetDescriptors<TFlag>() where TFlag : Enum
    {
        foreach (var f in Enum.GetValues(typeof(TFlag)).Cast<TFlag>())
        {
            yield return (f.GetDisplayName(), f);
        }
    }

    /// <summary>
    /// Works only for values that match a declared member; a combined flags value such as "A, B"
    /// has no field of that name, GetField returns null and the next call throws
    /// NullReferenceException.
    /// </summary>
    public static string GetDisplayName<TFlag>(this TFlag v) where TFlag : Enum
    {
        var statusType = v.GetType();

        var attributes = statusType.GetField(v.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[];

        if ((attributes != null) && (attributes.Length > 0))
        {
            // GetName resolves a localized name when ResourceType is set and can return null,
            // which falls back to the member name.
            var strTextName = attributes[0].GetName();

            if (string.IsNullOrEmpty(strTextName))
                return v.ToString();

            return strTextName;
        }

        return v.ToString();
    }

    public static string GetDisplayName(object c, bool bDefaultToTypeName = true)
    {
        if (c == null)
            throw new ArgumentNullException(nameof(c));

        return GetDisplayName(c.GetType(), bDefaultToTypeName);
    }

    public static string GetDisplayName(Type t, bool bDefaultToTypeName = true)
    {
        var dna = t.GetCustomAttribute(typeof(DisplayNameAttribute), true) as DisplayNameAttribute;

        // The non-short-circuit & is harmless here because both operands are plain booleans. With
        // bDefaultToTypeName false and no attribute, the result is null.
        if ((dna == null) & bDefaultToTypeName)
            return t.Name;

        return dna?.DisplayName;
    }

    public static DisplayAttribute GetDisplayAttribute(object c, bool bDefaultToTypeName = true)
    {
        if (c == null)
            throw new ArgumentNullException(nameof(c));

        return GetDisplayAttribute(c.GetType(), bDefaultToTypeName);
    }

    public static DisplayAttribute GetDisplayAttribute(Type t, bool bDefaultToTypeName =true)
    {
        var dna = t.GetCustomAttribute(typeof(DisplayAttribute), true) as DisplayAttribute;

        // The synthesized attribute is never attached to the type; it is a fresh instance on every
        // call carrying only the short type name.
        if ((dna == null) && bDefaultToTypeName)
            dna = new DisplayAttribute() { Name = t.Name};

        return dna;
    }

#endregion
}

/// <summary>
/// Useful shortcuts to reduce tedium of getting a service in particular modes
/// </summary>
public static class ServiceExtensions
{
    #region Component-style extension methods

    /// <summary>
    /// Generate the service of type T from a component's site
    /// </summary>
    /// <typeparam name="T">Type of service to generate</typeparam>
    /// <param name="Component"></param>
    /// <returns></returns>
    public static T GetService<T>(this IComponent Component)
    {
        // Make sure the component has been sited
        if (Component.Site == null)
        {
            // A null Component throws NullReferenceException before this check. An unsited
            // component is reported as an argument error even though the argument itself is not
            // null.
            throw new ArgumentNullException(nameof(Component), "Component is not sited");
        }

        // And that it's sited in services
        return (T)Component.Site.GetService(typeof(T));
    }

    /// <summary>
    /// Generate the service of type T from a component's site. If the sited service of type T doesn't
    /// exist, an exception is thrown.
    /// </summary>
    /// <typeparam name="T">Type of service to generate</typeparam>
    /// <param name="Component"></param>
    /// <returns></returns>
    public static T GetRequiredService<T>(this IComponent Component)
    {
        // For value-type T a missing service makes the cast from null throw NullReferenceException
        // inside GetService, so the null check below is reachable only for reference types.
        var serv = Component.GetService<T>();

        if (serv == null)
           throw new InvalidOperationException("Missing service: " + typeof(T).Name);

        return serv;
    }
    #endregion

    #region Site extension methods

    /// <summary>
    /// Get a service from this site
    /// </summary>
    /// <typeparam name="T">Type of service to get</typeparam>
    /// <param name="Site"></param>
    /// <returns>Service instance or null</returns>
    public static T GetService<T>(this ISite Site)
    {
        if (Site == null)
            throw new ArgumentNullException(nameof(Site));

        return (T)Site.GetService(typeof(T));
    }

    /// <summary>
    /// Get a service from this ServiceContainer
    /// </summary>
    /// <typeparam name="T">Type of service to get</typeparam>
    /// <param name="Provider">Service Container/provider</param>
    /// <returns>Service object or null</returns>
    public static T GetService<T>(this IServiceProvider Provider)
    {
        if (Provider == null)
            throw new ArgumentNullException(nameof(Provider));

       // The hard cast throws InvalidCastException when a provider registers an object of the
       // wrong type under typeof(T).
       return (T)Provider.GetService(typeof(T));
    }

    /// <summary>
    /// Get a service from this service provider or thrown an exception
    /// if the service cannot be found
    /// </summary>
    /// <typeparam name="T">Type of service to get</typeparam>
    /// <param name="Component">Service provider</param>
    /// <returns>Service instance</returns>
    public static T GetRequiredService<T>(this IServiceProvider Component)
    {
        var servRequired = Component.GetService<T>();

        if (servRequired == null)
            throw new InvalidOperationException("Missing service: " + typeof(T).Name);

        return servRequired;
    }
    #endregion

    #region IServiceContainer extensions
    public static void AddService<T>(this IServiceContainer Container , T ServiceInstance)
    {
        if (Container == null)
            throw new ArgumentNullException(nameof(Container));

        // Registers under the static type T, not the runtime type of the instance, so a caller
        // asking for the concrete class will not find it.
        Container.AddService(typeof(T), ServiceInstance);
    }

    public static void RemoveService<T>(this IServiceContainer Container)
    {
        if (Container == null)
            throw new ArgumentNullException(nameof(Container));

        Container.RemoveService(typeof(T));
    }
    #endregion

    #region ISite Software Pattern Extensions
    /// <summary>
    /// Performs the action on the site if it is not null, does nothing otherwise
    /// </summary>
    /// <param name="Site">Site to test</param>
    /// <param name="action"></param>
    public static void Optionally(this ISite Site, Action<ISite> action)
    {
        if (Site != null)
        {
            action(Site);
        }
    }

    /// <summary>
    /// Performs the action on the site if it is not null and yields the specified service type on the site,
    /// does nothing otherwise
    /// </summary>
    /// <typeparam name="IService">Type of service to request from site</typeparam>
    /// <param name="Site">Site to test</param>
    /// <param name="action"></param>
    public static bool Optionally<IService>(this ISite Site, Action<IService> action)
    {
        if (Site != null)
        {
            var serv = Site.GetService<IService>();

            if (serv != null)
            {
                action(serv);
                // The return value lets callers tell a missing site apart from a site that ran the
                // action.
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Performs the action on the site (which is expected to not be null)
    /// </summary>
    /// <param name="Site">Site to test</param>
    /// <param name="action"></param>
    public static void Expect(this ISite Site, Action<ISite> action)
    {
        // Behaves exactly like Optionally: a null site is skipped silently, not reported.
        if (Site != null)
        {
            action(Site);
        }
    }

    /// <summary>
    /// Performs the action on the site if it not null and yields the implementation of the
    /// specified service.
    /// </summary>
    /// <typeparam name="IService">Service to require</typeparam>
    /// <param name="Site">Site to test, expected to be valid</param>
    /// <param name="action"></param>
    public static void Expect<IService>(this ISite Site, Action<IService> action) where IService : class
    {
        if (Site != null)
        {
            var serv = Site.GetService<IService>();

            // A missing service is skipped silently, just as a null site is.
            if (serv != null)
            {
                action(serv);
            }
        }
    }

    /// <summary>
    /// Performs the action on the site (which is required to not be null)
    /// </summary>
    /// <param name="Site">Site to test</param>
    /// <param name="action"></param>
    public static void Require(this ISite Site, Action<ISite> action)
    {
        if (Site == null)
            throw new ArgumentNullException(nameof(Site));

        action(Site);
    }

    /// <summary>
    /// Performs the action on the site (which is required to not be null) and yields the 
    /// specified service type on the site.
    /// </summary>
    /// <typeparam name="IService">Service type required from the site</typeparam>
    /// <param name="Site">Site must not be null</param>
    /// <param name="action"></param>
    public static void Require<IService>(this ISite Site, Action<IService> action)
    {
        if (Site == null)
            throw new ArgumentNullException(nameof(Site));

        var serv = Site.GetService<IService>();

        // Unlike Expect, a missing service is an error here, and the message names both the
        // service type and the site.
        if (serv == null)
            throw new InvalidOperationException($"Failed to retrieve service {typeof(IService)} from site {Site.Name}");

        action(serv);
    }
    #endregion
}
