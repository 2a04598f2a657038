// A stand-in for the GoogleMeasurementProtocol library (not served for net48): the hit parameters,
// each a Measurement Protocol field name and its value.
using System;
using System.Globalization;

namespace GoogleMeasurementProtocol.Parameters
{
    public abstract class Parameter
    {
        protected Parameter(string strName, string strValue)
        {
            Name = strName;
            Value = strValue;
        }

        public string Name { get; }
        public string Value { get; }
    }
}

namespace GoogleMeasurementProtocol.Parameters.User
{
    public class ClientId : Parameter
    {
        public ClientId(Guid gId) : base("cid", gId.ToString()) { }
    }

    public class UserId : Parameter
    {
        public UserId(string strId) : base("uid", strId) { }
    }
}

namespace GoogleMeasurementProtocol.Parameters.ContentInformation
{
    public class DocumentHostName : Parameter
    {
        public DocumentHostName(string strValue) : base("dh", strValue) { }
    }

    public class DocumentPath : Parameter
    {
        public DocumentPath(string strValue) : base("dp", strValue) { }
    }

    public class DocumentTitle : Parameter
    {
        public DocumentTitle(string strValue) : base("dt", strValue) { }
    }
}

namespace GoogleMeasurementProtocol.Parameters.AppTracking
{
    public class ApplicationName : Parameter
    {
        public ApplicationName(string strValue) : base("an", strValue) { }
    }

    public class ApplicationVersion : Parameter
    {
        public ApplicationVersion(string strValue) : base("av", strValue) { }
    }
}

namespace GoogleMeasurementProtocol.Parameters.CustomDimensions
{
    public class CustomDimension : Parameter
    {
        public CustomDimension(string strValue, int nIndex) : base("cd" + nIndex.ToString(CultureInfo.InvariantCulture), strValue) { }
    }
}

namespace GoogleMeasurementProtocol.Parameters.EventTracking
{
    public class EventCategory : Parameter
    {
        public EventCategory(string strValue) : base("ec", strValue) { }
    }

    public class EventAction : Parameter
    {
        public EventAction(string strValue) : base("ea", strValue) { }
    }

    public class EventLabel : Parameter
    {
        public EventLabel(string strValue) : base("el", strValue) { }
    }

    public class EventValue : Parameter
    {
        public EventValue(int nValue) : base("ev", nValue.ToString(CultureInfo.InvariantCulture)) { }
    }
}
