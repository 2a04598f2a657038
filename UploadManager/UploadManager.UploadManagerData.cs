using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZENVAREL;
using ZENVAREL.Programmers;
using ZENVAREL.Factory;
using ZENVAREL.Programmers.AVRDude;
using ZENVAREL.Programmers.Test;
using ZENVAREL.Visualizers;

namespace UploadManager
{ 
    /// <summary>
    /// This class is used to share data between the bundle, the visualizer and other installers.  See the programming guide for details.
    /// </summary>
    [VisualizerData("UploadManagerData")]
    public class UploadManagerData : VisualizerData
    {
        /// <summary>
        /// The Id of this shared data.
        /// </summary>
        public const string Id = "UploadManagerData";

        /// <summary>
        /// Items stay in insertion order here. ReorderProgrammers only renumbers SortOrder, and
        /// SaveState writes jobs in this list order.
        /// </summary>
        private readonly List<IProgrammingInfo> m_UploadItems = new List<IProgrammingInfo>();

        /// <summary>
        /// Counter behind NextDefaultName. It starts at 1 and is neither saved nor restored by
        /// SaveState or LoadState.
        /// </summary>
        private int m_nNextDefaultName = 1;
        /// <summary>
        /// Of the three defaults, only this one is written by SaveState. The relative-path and
        /// device-template defaults are not persisted here.
        /// </summary>
        private bool m_bVerifyDefault;
        private bool m_bRelativePathDefault = true;
        private string m_strDeviceTemplateIdDefault;

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        public UploadManagerData()
        {
            // Verify starts on. LoadState overwrites it from the saved "verify" element.
            m_bVerifyDefault = true;
        }

        /// <summary>
        /// Event that is fired any time the <see cref="Append(IProgrammingInfo)"/> 
        /// method has been called and a new programming data object has been successfully
        /// added.  The event handler is entitled to read and modify the new programming data object.
        /// </summary>
        public event EventHandler<UploadManagerDataEventArgs> AppendRecord;

        /// <summary>
        /// Event that is fired anytime the <see cref="Remove(IProgrammingInfo)"/> method has been called
        /// and a programming information record is successfully removed from being stored.  The event handler
        /// gets the complete programming data object essentially so it can do what it wants.
        /// </summary>
        public event EventHandler<UploadManagerDataEventArgs> RemovedRecord;

        /// <summary>
        /// Event that is fired when the sort order of the programming information records has changed.
        /// </summary>
        public event EventHandler SortOrderChanged;

        /// <summary>
        /// Appends an instance of the <see cref="IProgrammingInfo"/> class to the end of the list of information.  This
        /// method will always fired the <see cref="AppendRecord"/> event on success or will throw an exception on an invalid argument.
        /// </summary>
        /// <param name="cpd">An instance of a class that implements the <see cref="IProgrammingInfo"/> class.</param>
        /// <exception cref="ArgumentNullException">Exception thrown when an invlaid argument is passed for the <paramref name="cpd"/> argument.</exception>
        public void Append(IProgrammingInfo cpd)
        {
            if (cpd == null)
                throw new ArgumentNullException(nameof(cpd));

            // Duplicates are found by reference, because == on an interface type compares
            // references. Adding the same instance twice throws. Two distinct but identical
            // objects are both accepted.
            if (m_UploadItems.FirstOrDefault(x => x == cpd) != null)
                throw new ArgumentException("Already present", nameof(cpd));

            // The new item gets the next index: with three items present it gets 3. Remove does
            // not renumber, so after a remove and an append two items can share a SortOrder value.
            cpd.SortOrder = m_UploadItems.Count;

            m_UploadItems.Add(cpd);

            // Raised after Add, so handlers already see the new item in UploadData.
            EventHelper.Dispatch(AppendRecord, this,
                             () => new UploadManagerDataEventArgs(cpd));
        }

        /// <summary>
        /// Removes an instance of the <see cref="IProgrammingInfo"/> class from the list of information. 
        /// This method will fire the <see cref="RemovedRecord"/> event if the the instance is currently stored in the list and is
        /// successfully removed.
        /// </summary>
        /// <param name="cpd">The instance of the <see cref="IProgrammingInfo"/> class to remove.</param>
        public void Remove(IProgrammingInfo cpd)
        {
            // List.Remove returns false for an absent item or null, so nothing is raised and
            // nothing throws.
            if (m_UploadItems.Remove(cpd))
                EventHelper.Dispatch(RemovedRecord, this,
                                () => new UploadManagerDataEventArgs(cpd));
        }

        /// <summary>
        /// Gets an enumerable list of <see cref="IProgrammingInfo"/> objects. 
        /// </summary>
        public IEnumerable<IProgrammingInfo> UploadData
        {
            // This returns the live list. Enumerating it while Append or Remove changes it makes
            // List<T> throw InvalidOperationException.
            get { return m_UploadItems; }
        }

        /// <summary>
        /// Numbers the given items 0, 1, 2… in the order passed: [C, A, B] gives C=0, A=1, B=2.
        /// Items left out keep their old SortOrder, and m_UploadItems itself is not reordered.
        /// </summary>
        internal void ReorderProgrammers(List<IProgrammingInfo> SortOrder)
        {
            var i = 0;
            foreach (var r in SortOrder)
                r.SortOrder = i++;
            EventHelper.Dispatch(SortOrderChanged, this);
        }

        /// <summary>
        /// Gets/Sets the default value for the verify flag.
        /// </summary>
        public bool VerifyDefault
        {
            get { return m_bVerifyDefault; }
            set { m_bVerifyDefault = value; }
        }

        /// <summary>
        /// Gets/Sets whether the Relative path is enable or not by default
        /// </summary>
        public bool RelativePathDefault 
        {
            get { return m_bRelativePathDefault; }
            set { m_bRelativePathDefault = value; }
        }

        /// <summary>
        /// Gets the name that should be the default name when a new instance is
        /// created.  Calling this has side-effects, it increments the next default name,
        /// so only call it like the following pseudo-code:
        /// <code>
        /// if (programmer == null)
        ///   programmer = new Programmer(NextDefaultName);
        /// </code>
        /// </summary>
        public string NextDefaultName
        {
            // Every read uses up a number: the first read formats 1 and the next formats 2.
            // Reading it for display or in a debugger also advances it.
            get { return string.Format(ZENVAREL.Programmers.Properties.Resources.UL_DefaultUploadName, m_nNextDefaultName++); }
        }

        /// <summary>
        /// Gets/Sets the device template id used as the default.
        /// </summary>
        public string DeviceTemplateIdDefault
        {
            get { return m_strDeviceTemplateIdDefault; }
            set { m_strDeviceTemplateIdDefault = value; }
        }

        /// <inheritdoc />
        public override string DataId => Id;

        /// <summary>
        /// Implementation of <see cref="VisualizerData.SaveState"/>
        /// </summary>
        public override void SaveState(XmlWriter xmlContainer, bool bTemplate)
        {
            // LoadState requires this element. Without it, SelectSingleNode returns null and
            // loading fails.
            xmlContainer.WriteElementString("verify", XmlConvert.ToString(m_bVerifyDefault));
            xmlContainer.WriteStartElement("uploads");
            foreach (IProgrammingInfo cpd in m_UploadItems)
            {
                xmlContainer.WriteStartElement("upload");
                // The type attribute is the CreationId of the item's class. LoadState maps only
                // five such ids back to classes, so an item of any other type saves but cannot be
                // loaded again.
                xmlContainer.WriteAttributeString("type", cpd.GetType().FindFirstAttribute<CreationIdAttribute>(false).Id.Id);
                cpd.Save(xmlContainer);
                xmlContainer.WriteEndElement();
            }
            xmlContainer.WriteEndElement();
        }

        /// <summary>
        /// Implementation of <see cref="VisualizerData.LoadState"/>.
        /// </summary>
        public override void LoadState(XmlNode xnContainer)
        {
            // Loading appends to whatever is already in the list without clearing it. It does not
            // set SortOrder and does not raise AppendRecord.
            m_bVerifyDefault = XmlConvert.ToBoolean(xnContainer.SelectSingleNode("verify/text()").Value);
            // These ids come from the same attribute SaveState writes, so save and load stay
            // matched if a class's id changes.
            var strUploadDataId = typeof(ZENVAREL.Programmers.AVRDude.UploadData).FindFirstAttribute<CreationIdAttribute>(false).Id.Id;
            var strIdWriterId = typeof(IdWriterData).FindFirstAttribute<CreationIdAttribute>(false).Id.Id;
            var strDownloadId = typeof(DeviceDownloadData).FindFirstAttribute<CreationIdAttribute>(false).Id.Id;
            var strTestInformation = typeof(TestInformation).FindFirstAttribute<CreationIdAttribute>(false).Id.Id;
            var strExternalConfig =
                typeof(ExternalProgramConfiguration).FindFirstAttribute<CreationIdAttribute>(false).Id.Id;
            foreach (XmlNode xn in xnContainer.SelectNodes("uploads/upload"))
            {
                var typeAttribute = xn.Attributes["type"];
                // An entry without a type attribute loads as AVRDude UploadData. An unrecognised
                // type aborts the rest of the load with InvalidOperationException.
                if (typeAttribute == null ||
                    string.Equals(typeAttribute.Value, strUploadDataId))
                    m_UploadItems.Add(new ZENVAREL.Programmers.AVRDude.UploadData(xn));
                else if (string.Equals(typeAttribute.Value, strIdWriterId))
                    m_UploadItems.Add(new IdWriterData(xn));
                else if (string.Equals(typeAttribute.Value, strDownloadId))
                    m_UploadItems.Add(new DeviceDownloadData(xn));
                else if (string.Equals(typeAttribute.Value, strTestInformation))
                    m_UploadItems.Add(new TestInformation(xn));
                else if (string.Equals(typeAttribute.Value, strExternalConfig))
                    m_UploadItems.Add(new ExternalProgramConfiguration(xn));
                else throw new InvalidOperationException("Unknown type " + typeAttribute.Value);
            }
        }
    }

    /// <summary>
    /// Implementation of <see cref="System.EventArgs"/> to provide more information when handing
    /// the <see cref="UploadManagerData.AppendRecord"/> event.
    /// </summary>
    public class UploadManagerDataEventArgs : EventArgs
    {
        /// <summary>
        /// The programming information data object that was either appended to the list
        /// or removed from the list depending on what triggered the event.
        /// </summary>
        public IProgrammingInfo Data { get; }

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="cpd">The programming data object that has either been appended to the list
        /// or removed from the list depending on which event triggered the call to construct this class.</param>
        public UploadManagerDataEventArgs(IProgrammingInfo cpd)
        {
            // Both events promise a real record, so null is rejected here too.
            if (cpd == null)
                throw new ArgumentNullException(nameof(cpd));
            Data = cpd;
        }
    }
}
