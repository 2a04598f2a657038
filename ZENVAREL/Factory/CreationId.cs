/*
 * Gives factory-creatable classes a non-empty string identifier through an attribute, and lets
 * callers read and compare it. CreationIdAttribute wraps the string in a CreationId.
 * CreationId.From and CreationIdAttribute.Find read the id back from an instance or a type, and
 * CreationIdEventArgs carries an id in events.
 */
using System;
using System.Linq;

namespace ZENVAREL.Factory
{
    public class CreationId
    {
        private readonly string m_strId;

        public string Id => m_strId;

        public CreationId(string strId)
        {
            // Empty strings are rejected as well as null, so every CreationId holds a non-empty
            // id.
            if (string.IsNullOrEmpty(strId))
                throw new ArgumentNullException(nameof(strId));

            m_strId = strId;
        }

        static public implicit operator string(CreationId id)
        {
            // A null id converts to an empty string rather than null.
            return id?.Id ?? string.Empty;
        }

        public bool Equals(CreationId TestId)
        {
            return ((TestId != null) && string.Equals(m_strId, TestId.m_strId));
        }

        public bool Equals(string strTestId)
        {
            // A null or empty string is never equal, matching that no instance can hold one.
            return !string.IsNullOrEmpty(strTestId) && string.Equals(m_strId, strTestId);
        }

        public override string ToString()
        {
            return Id;
        }

        static public CreationId From(object oCreateableObject)
        {
            // Reads the attribute from the runtime type; First throws when the type has no
            // CreationIdAttribute.
            return oCreateableObject.GetType().GetAttributes<CreationIdAttribute>(true).First().Id;
        }

        public static bool Equals(CreationId A, CreationId B)
        {
            return ReferenceEquals(A,B) || ((A != null) && A.Equals(B));
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class CreationIdAttribute : Attribute
    {
        readonly CreationId m_Id;

        public CreationId Id => m_Id;

        public CreationIdAttribute(string strId)
        {
            m_Id = new CreationId(strId);
        }

        static public CreationId Find<T>()
        {
            return Find(typeof(T));
        }

        static public CreationId Find(Type t)
        {
            // Looks at the type itself only and returns null instead of throwing when the
            // attribute is absent.
            var attrs = t.GetCustomAttributes(typeof(CreationIdAttribute), false);
            if (attrs.Length == 0)
                return null;

            return ((CreationIdAttribute)attrs[0]).Id;
        }
    }

    public class CreationIdEventArgs : EventArgs
    {
        public CreationId Id { get; }

        public CreationIdEventArgs(CreationId NewId)
        {
            Id = NewId ?? throw new ArgumentNullException(nameof(NewId));
        }
    }
}
