/*
 * A Component holding a private list of service records, each pairing a key and registered type
 * with a service object and a promote flag. AddService takes those same four values.
 */
using ZENVAREL.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZENVAREL.Project
{
    public class ServicesManager : Component
    {
        private readonly List<Item> m_ManagedServices = new List<Item>();
        public ServicesManager()
        {
        }


        public void AddService(string strKey, Type RegisteredType, object oService, bool bPromote)
        { }

        class Item
        {
            public object Service { get; set; }
            public Type RegisteredType { get; set; }
            public string Key { get; set; }
            public bool Promote { get; set; }
        }
    }
}
