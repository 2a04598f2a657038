/*
 * Attribute that carries a tag string and an extraction mode (fields, public properties or
 * enumeration), with the mode defaulting to fields.
 */
using System;

namespace ZENVAREL.StructuredData
{
    public class DataTypeAttribute : Attribute
    {
        public string Tag { get; private set; }
        public EExtractionType Extract { get; private set; }
        
        public DataTypeAttribute(string strTag, EExtractionType ExtractionType = EExtractionType.Fields)
        {
            Tag = strTag;
            Extract = ExtractionType;
        }

        /// <summary>
        /// Copies both values from another attribute; Source is passed by ref but only read, so it
        /// stays unchanged.
        /// </summary>
        public DataTypeAttribute(ref DataTypeAttribute Source)
        {
            Tag = Source.Tag;
            Extract = Source.Extract;
        }

        public enum EExtractionType
        {
            Fields,
            PublicProperties,
            Enumeration
        }
    }
}
