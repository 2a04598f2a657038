/*
 * Pairs a designer host with a table of controls, rejecting null for either in the constructor;
 * only the host is exposed.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;

namespace InterfaceDesigner.Persistence
{
    class StorageContext
    {
        public IDesignerHost HostDesigner { get; }

        Hashtable KnownControls { get; }

        public StorageContext(IDesignerHost Host, Hashtable Controls)
        {
            HostDesigner = Host ?? throw new ArgumentNullException("Host");
            KnownControls = Controls ?? throw new ArgumentNullException("Controls");
        }
    }
}
