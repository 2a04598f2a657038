/*
 * Marker attribute for properties: no data, one per property, inherited.
 */
using System;

namespace IPControlLibrary.Design
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class MessageSourceAttribute : Attribute
    {
    }
}
