/*
 * Stored content of a missive: the raw text plus lists of line indices marked as stops and as
 * comments, converted to and from an XElement.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Storage
{
	public class MonkeyMissive
	{
		public string Content { get; set; }

		public List<int> StopLines { get; } = new List<int>();

		public List<int> CommentLines { get; } = new List<int>();

		public MonkeyMissive()
		{
		}

		public MonkeyMissive(XElement xeMissive)
		{
			var xeContent = xeMissive.Element("content");
			Content = xeContent.Value;

			var xeStopLines = xeMissive.Element("stop-lines");
			// Every descendant element counts as one number, whatever its name, so the stop
			// elements written by Save read back in order.
			foreach (var xeStopLine in xeStopLines.Descendants())
			{
				var nStopLine = XmlConvert.ToInt32(xeStopLine.Value);
				StopLines.Add(nStopLine);
			}

			var xeCommentLines = xeMissive.Element("comment-lines");
			foreach (var xeCommentLine in xeCommentLines.Descendants())
			{
				var nCommentLine = XmlConvert.ToInt32(xeCommentLine.Value);
				CommentLines.Add(nCommentLine);
			}
		}

		public void Save(XElement xeRoot)
		{
			// Content is written as CDATA so markup characters survive unescaped, and null content
			// is saved as empty.
			xeRoot.Add(new XElement("content", new XCData(Content ?? string.Empty)));

			var xeStopLines = new XElement("stop-lines");
			foreach (var nStopLine in StopLines)
			{
				xeStopLines.Add(new XElement("stop", XmlConvert.ToString(nStopLine)));
			}
			xeRoot.Add(xeStopLines);

			var xeCommentLines = new XElement("comment-lines");
			foreach (var nCommentLine in CommentLines)
			{
				xeCommentLines.Add(new XElement("comment", XmlConvert.ToString(nCommentLine)));
			}
			xeRoot.Add(xeCommentLines);
		}
	}
}
