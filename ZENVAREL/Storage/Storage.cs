/*
 * Upload manager visualizer state: an ordered list of programming configurations with change
 * events, default settings for new entries, and XML save and load. On load, each upload element's
 * type attribute selects which configuration class to build. The attribute is matched against the
 * creation Id attribute of each known class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZENVAREL.Programmers;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	public class UploadManagerDataEventArgs : EventArgs
	{
		public IProgrammingInfo Data { get; }

		public UploadManagerDataEventArgs(IProgrammingInfo cpd)
		{
			this.Data = cpd ?? throw new ArgumentNullException("cpd");
		}
	}

	[VisualizerData("UploadManagerData")]
	public class UploadManagerData : VisualizerData
	{
		public const string Id = "UploadManagerData";

		private bool m_bVerifyDefault;
		private string m_strDeviceTemplateIdDefault;
		/// <summary>
		/// The counter starts at 1 and is not saved, so numbering restarts with each new instance.
		/// </summary>
		private int m_nNextDefaultName = 1;
		private bool m_bRelativePathDefault = true;
		private readonly List<IProgrammingInfo> m_UploadItems = new List<IProgrammingInfo>();

		public UploadManagerData()
		{
			m_bVerifyDefault = true;
		}

		public event EventHandler<UploadManagerDataEventArgs> AppendRecord;
		public event EventHandler<UploadManagerDataEventArgs> RemovedRecord;
		public event EventHandler SortOrderChanged;

		public void Append(IProgrammingInfo cpd)
		{
			if (cpd == null)
			{
				throw new System.ArgumentNullException(nameof(cpd));
			}

			// Duplicates are detected by reference, so an equal but separate object is still
			// accepted.
			var xx = m_UploadItems.FirstOrDefault(x => x == cpd);
			if (xx != null)
			{
				throw new System.ArgumentException("Already present", nameof(cpd));
			}

			// New entries go last: with three items present, the new one gets SortOrder 3.
			// Removing an item does not renumber the rest.
			cpd.SortOrder = m_UploadItems.Count;
			m_UploadItems.Add(cpd);

			EventHelper.Dispatch(AppendRecord, this, () => new UploadManagerDataEventArgs(cpd));
		}

		public void Remove(IProgrammingInfo cpd)
		{
			if (m_UploadItems.Remove(cpd))
			{
				EventHelper.Dispatch(RemovedRecord, this, () => new UploadManagerDataEventArgs(cpd));
			}
		}

		public IEnumerable<IProgrammingInfo> UploadData => m_UploadItems;

		internal void ReorderProgrammers(List<IProgrammingInfo> SortOrder)
		{
			// Numbers run from 0 in the order of the given list. The stored list itself is not
			// reordered, and items missing from the argument keep their old numbers.
			var nSortNumber = 0;
			foreach (var cpd in SortOrder)
			{
				cpd.SortOrder = nSortNumber++;
			}

			EventHelper.Dispatch(SortOrderChanged, this);
		}

		public bool VerifyDefault
		{
			get { return m_bVerifyDefault; }
			set { m_bVerifyDefault = value; }
		}

		public bool RelativePathDefault
		{
			get { return m_bRelativePathDefault; }
			set { m_bRelativePathDefault = value; }
		}

		/// <summary>
		/// Every read advances the counter, so the first read formats 1 and the next formats 2;
		/// merely inspecting the property changes the next name.
		/// </summary>
		public string NextDefaultName => string.Format(Programmers.Properties.Resources.UL_DefaultUploadName, m_nNextDefaultName++);

		public string DeviceTemplateIdDefault
		{
			get { return m_strDeviceTemplateIdDefault; }
			set { m_strDeviceTemplateIdDefault = value; }
		}

		public override string DataId => Id;

		/// <summary>
		/// Only the verify flag and the upload list are written. Each upload element is tagged with
		/// its class's creation Id so LoadState can rebuild the right type.
		/// </summary>
		public override void SaveState(XmlWriter xmlContainer, bool bTemplate)
		{
			xmlContainer.WriteElementString("verify", XmlConvert.ToString(m_bVerifyDefault));

			xmlContainer.WriteStartElement("uploads");
			foreach (var Info in m_UploadItems)
			{
				xmlContainer.WriteStartElement("upload");
				xmlContainer.WriteAttributeString("type", Info.GetType().FindFirstAttribute<Factory.CreationIdAttribute>(false).Id.Id);
				Info.Save(xmlContainer);
				xmlContainer.WriteEndElement();
			}
			xmlContainer.WriteEndElement();
		}

		public override void LoadState(XmlNode xnContainer)
		{
			m_bVerifyDefault = XmlConvert.ToBoolean(xnContainer.SelectSingleNode("verify/text()").Value);

			var UploadTypeId = typeof(Programmers.AVRDude.UploadData).FindFirstAttribute<Factory.CreationIdAttribute>(false).Id.Id;
			var IdTypeId = typeof(Programmers.AVRDude.IdWriterData).FindFirstAttribute<Factory.CreationIdAttribute>(false).Id.Id;
			var DeviceTypeId = typeof(Programmers.AVRDude.DeviceDownloadData).FindFirstAttribute<Factory.CreationIdAttribute>(false).Id.Id;
			var TestTypeId = typeof(Programmers.Test.TestInformation).FindFirstAttribute<Factory.CreationIdAttribute>(false).Id.Id;
			var ExternalTypeId = typeof(Programmers.ExternalProgramConfiguration).FindFirstAttribute<Factory.CreationIdAttribute>(false).Id.Id;

			foreach (XmlNode xn in xnContainer.SelectNodes("uploads/upload"))
			{
				var xa = xn.Attributes["type"];
				// An upload element with no type attribute is treated as AVRDude upload data.
				if (xa == null || string.Equals(xa.Value, UploadTypeId))
				{
					m_UploadItems.Add(new Programmers.AVRDude.UploadData(xn));
				}
				else if (string.Equals(xa.Value, IdTypeId))
				{
					m_UploadItems.Add(new Programmers.AVRDude.IdWriterData(xn));
				}
				else if (string.Equals(xa.Value, DeviceTypeId))
				{
					m_UploadItems.Add(new Programmers.AVRDude.DeviceDownloadData(xn));
				}
				else if (string.Equals(xa.Value, TestTypeId))
				{
					m_UploadItems.Add(new Programmers.Test.TestInformation(xn));
				}
				else if (string.Equals(xa.Value, ExternalTypeId))
				{
					m_UploadItems.Add(new Programmers.ExternalProgramConfiguration(xn));
				}
				else
				{
					// An unknown type aborts loading and leaves the entries read so far in the
					// list.
					throw new System.InvalidOperationException("Unknown type " + xa.Value);
				}
			}
		}
	}
}
