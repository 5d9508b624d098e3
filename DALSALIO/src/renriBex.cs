/*
 * Reads and writes the XML records of a zipped BCF archive and holds them as objects that can be
 * tied to Rhino geometry. OpenBcfArchive takes a path or asks the user for one, scans the zip
 * entries, and parses the entry whose name matches the project lookup into a ProjectInfo wrapped
 * in a new Markup. Every record type derives from SelectableItem, which carries Rhino object ids
 * and a display name. ProjectInfo, ExtensionList, Comment, Topic, ViewpointReference and
 * CameraView each pair a static Parse(XmlNode) with a writer, and the two stay compatible only
 * while they share the same ResourceStrings keys. The document-level writers build the declaration
 * and root, then pass the root's namespace URI down to the child writers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using DALSALIO.BCF;
using Rhino;
using Rhino.Geometry;

internal class BcfArchiveLoader
{
	internal Markup LoadedMarkup;

	/// <summary>
	/// Returns null when the user cancels the dialog, so callers must handle null. A missing or
	/// unreadable archive surfaces as the exception thrown by ZipFile.OpenRead.
	/// </summary>
	internal static Markup OpenBcfArchive(string fileName)
	{
		string path = fileName;
		// A null or empty fileName switches to interactive mode. CheckFileExists makes the dialog
		// reject names of files that do not exist, so path is an existing file once OK is
		// returned.
		if (string.IsNullOrEmpty(path))
		{
			string filter = ResourceStrings.LookupString(6415);
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.Filter = filter;
			DialogResult dialogResult = openFileDialog.ShowDialog();
			if (dialogResult != DialogResult.OK)
			{
				return null;
			}
			path = openFileDialog.FileName;
		}
		// The using block disposes the archive even on the early return inside it. The entries are
		// read only here, while the archive is still open.
		using (ZipArchive zipArchive = ZipFile.OpenRead(path))
		{
		Markup markup = new Markup();
		List<string> list = new List<string>();
		for (int i = 0; i < zipArchive.Entries.Count; i++)
		{
			string name = zipArchive.Entries[i].Name;
			// Matching is on Name, the file name without its folder, and ignores case. An entry
			// with that name in any folder matches, and if several do, the last one parsed
			// overwrites projectInfo.
			if (string.Compare(ResourceStrings.LookupString(6446), name, true) == 0)
			{
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, Load does not fetch external DTDs or entities that the entry
				// refers to.
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(zipArchive.Entries[i].Open());
				// Only the first child of the root is parsed. ProjectInfo.Parse then reads that
				// node's attribute and children.
				markup.projectInfo = ProjectInfo.Parse(xmlDocument.DocumentElement.FirstChild);
			}
			else if (zipArchive.Entries[i].FullName.EndsWith(ResourceStrings.LookupString(6621)))
			{
				list.Add(zipArchive.Entries[i].FullName);
			}
		}
		// Entries whose full path ends with the other lookup are only collected here. Their count
		// is printed, and nothing else from them is kept.
		int count = list.Count;
		DALSALIO.ggBasic.printMessage(count.ToString());
		// If no entry matched, the Markup still holds the empty ProjectInfo created by its field
		// initialiser, never null.
		return markup;
		}
	}
}
/// <summary>
/// Base for every record. It holds the Rhino object ids linked to the record, an enabled flag, and
/// a display keyword used by ToString.
/// </summary>
internal abstract class SelectableItem
{
	/// <summary>
	/// Ids of Rhino objects in the active document that this record refers to. They are used by
	/// CountSelectedObjects.
	/// </summary>
	internal List<Guid> objectIds = new List<Guid>();

	protected bool enabledFlag = true;

	internal static string EmptyValue = "";

	public virtual bool IsEnabled
	{
		get
		{
			return this.enabledFlag;
		}
		set
		{
			this.enabledFlag = value;
		}
	}

	/// <summary>
	/// Subclasses return their XML element name here. Because ToString returns this value, lists
	/// and combo boxes show each item by its element name, and the base shows an empty string.
	/// </summary>
	public virtual string getKW
	{
		get
		{
			return "";
		}
	}

	public override string ToString()
	{
		return this.getKW;
	}

	/// <summary>
	/// Each call to Select both selects the object in the active Rhino document and reports
	/// success, so this method changes the selection as it counts. Ids that are not found or cannot
	/// be selected are not counted. For example, with three ids where one object was deleted, the
	/// result is 2.
	/// </summary>
	internal virtual int CountSelectedObjects()
	{
		int num = 0;
		foreach (Guid id in this.objectIds)
		{
			if (RhinoDoc.ActiveDoc.Objects.Select(id))
			{
				num++;
			}
		}
		return num;
	}
}
/// <summary>
/// Root of a markup document; it owns one ProjectInfo.
/// </summary>
internal class Markup : SelectableItem
{
	internal ProjectInfo projectInfo = new ProjectInfo();

	internal Markup()
	{
	}

	internal Markup(ProjectInfo info)
	{
		this.projectInfo = info;
	}

	/// <summary>
	/// The target doc must be empty. The method appends a declaration and a root element, and
	/// XmlDocument refuses a second root or a declaration that is not first.
	/// </summary>
	internal XmlElement ToMarkupXml(XmlDocument doc)
	{
		XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration(ResourceStrings.LookupString(6623), ResourceStrings.LookupString(6595), ResourceStrings.LookupString(6601));
		doc.AppendChild(xmlDeclaration);
		string namespaceUri = ResourceStrings.LookupString(6605);
		XmlElement xmlElement = doc.CreateElement(ResourceStrings.LookupString(6551), namespaceUri);
		doc.AppendChild(xmlElement);
		// The attribute is created with a prefix, a local name and a namespace. Its value is set
		// to the same looked-up string as that namespace.
		XmlAttribute xmlAttribute = doc.CreateAttribute(ResourceStrings.LookupString(6534), ResourceStrings.LookupString(6538), ResourceStrings.LookupString(6564));
		xmlAttribute.Value = ResourceStrings.LookupString(6564);
		xmlElement.SetAttributeNode(xmlAttribute);
		// The root's namespace URI is passed down so the project element is created in the same
		// namespace and needs no xmlns of its own.
		xmlElement.AppendChild(this.projectInfo.ToProjectXml(doc, namespaceUri));
		return xmlElement;
	}
}
/// <summary>
/// Project record with an id attribute and a name child element.
/// </summary>
internal class ProjectInfo : SelectableItem
{
	internal static string ProjectElementName = ResourceStrings.LookupString(6209);

	internal string projectId = "";

	internal string projectName = "";

	public override string getKW
	{
		get
		{
			return ProjectInfo.ProjectElementName;
		}
	}

	internal ProjectInfo()
	{
	}

	internal ProjectInfo(string id, string name)
	{
		this.projectId = id;
		this.projectName = name;
	}

	/// <summary>
	/// A missing id attribute leaves projectId as "". Child names are compared ignoring case, and
	/// if several name children exist, the last one wins. Other children are ignored.
	/// </summary>
	internal static ProjectInfo Parse(XmlNode node)
	{
		ProjectInfo result = new ProjectInfo();
		if (node.Attributes[ResourceStrings.LookupString(6224)] != null)
		{
			result.projectId = node.Attributes[ResourceStrings.LookupString(6224)].Value;
		}
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			XmlNode child = node.ChildNodes[i];
			if (string.Compare(child.Name, ResourceStrings.LookupString(6234), true) == 0)
			{
				result.projectName = child.InnerText;
			}
		}
		return result;
	}

	/// <summary>
	/// Writes the id attribute even when it is "", so reading it back with Parse gives the same
	/// empty id.
	/// </summary>
	internal XmlElement ToProjectXml(XmlDocument doc, string namespaceUri)
	{
		XmlElement xmlElement = doc.CreateElement(ProjectInfo.ProjectElementName, namespaceUri);
		xmlElement.SetAttribute(ResourceStrings.LookupString(6224), this.projectId);
		XmlElement nameElement = doc.CreateElement(ResourceStrings.LookupString(6234), namespaceUri);
		nameElement.InnerText = this.projectName;
		xmlElement.AppendChild(nameElement);
		return xmlElement;
	}
}
/// <summary>
/// Document wrapper for an ExtensionList. Its writer follows the same declaration, root and
/// namespace steps as Markup.ToMarkupXml, with a different root name and attribute value.
/// </summary>
internal class ExtensionsDocument : SelectableItem
{
	internal ExtensionList extensionList = new ExtensionList();

	internal ExtensionsDocument()
	{
	}

	internal ExtensionsDocument(ExtensionList list)
	{
		this.extensionList = list;
	}

	/// <summary>
	/// The target doc must be empty, for the same reason as in Markup.ToMarkupXml.
	/// </summary>
	internal XmlElement ToExtensionsDocXml(XmlDocument doc)
	{
		XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration(ResourceStrings.LookupString(6623), ResourceStrings.LookupString(6595), ResourceStrings.LookupString(6601));
		doc.AppendChild(xmlDeclaration);
		string namespaceUri = ResourceStrings.LookupString(6605);
		XmlElement xmlElement = doc.CreateElement(ResourceStrings.LookupString(6217), namespaceUri);
		doc.AppendChild(xmlElement);
		XmlAttribute xmlAttribute = doc.CreateAttribute(ResourceStrings.LookupString(6534), ResourceStrings.LookupString(6538), ResourceStrings.LookupString(6222));
		xmlAttribute.Value = ResourceStrings.LookupString(6222);
		xmlElement.SetAttributeNode(xmlAttribute);
		xmlElement.AppendChild(this.extensionList.ToExtensionXml(doc, namespaceUri));
		return xmlElement;
	}
}
/// <summary>
/// Record with an id attribute and a name child, read and written with the same keys as
/// ProjectInfo. The extensions list is neither parsed nor written by the methods shown.
/// </summary>
internal class ExtensionList : SelectableItem
{
	internal static string ExtensionElementName = ResourceStrings.LookupString(6267);

	internal string extensionId = "";

	internal string extensionName = "";

	internal List<Comment> extensions = new List<Comment>();

	public override string getKW
	{
		get
		{
			return ExtensionList.ExtensionElementName;
		}
	}

	internal ExtensionList()
	{
	}

	internal ExtensionList(string id, string name)
	{
		this.extensionId = id;
		this.extensionName = name;
	}

	/// <summary>
	/// Follows the same rules as ProjectInfo.Parse: the id is optional, name matching ignores case,
	/// and the last name child wins.
	/// </summary>
	internal static ExtensionList Parse(XmlNode node)
	{
		ExtensionList result = new ExtensionList();
		if (node.Attributes[ResourceStrings.LookupString(6224)] != null)
		{
			result.extensionId = node.Attributes[ResourceStrings.LookupString(6224)].Value;
		}
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			XmlNode child = node.ChildNodes[i];
			if (string.Compare(child.Name, ResourceStrings.LookupString(6234), true) == 0)
			{
				result.extensionName = child.InnerText;
			}
		}
		return result;
	}

	internal XmlElement ToExtensionXml(XmlDocument doc, string namespaceUri)
	{
		XmlElement xmlElement = doc.CreateElement(ExtensionList.ExtensionElementName, namespaceUri);
		xmlElement.SetAttribute(ResourceStrings.LookupString(6224), this.extensionId);
		XmlElement nameElement = doc.CreateElement(ResourceStrings.LookupString(6234), namespaceUri);
		nameElement.InnerText = this.extensionName;
		xmlElement.AppendChild(nameElement);
		return xmlElement;
	}
}
/// <summary>
/// A single comment entry: an id attribute, optional viewpoint reference and visibility attributes,
/// and author, date and text children.
/// </summary>
internal class Comment : SelectableItem
{
	internal static string CommentElementName = ResourceStrings.LookupString(6353);

	internal string commentId = "";

	internal string viewpointReference = "";

	internal string author = "";

	internal string commentText = "";

	internal bool isVisible = true;

	/// <summary>
	/// DateTime.MinValue marks "no date". ToCommentXml writes no date element for it, and Parse
	/// replaces it only when a date child is present.
	/// </summary>
	private DateTime commentDate = DateTime.MinValue;

	public override string getKW
	{
		get
		{
			return Comment.CommentElementName;
		}
	}

	internal Comment()
	{
	}

	internal Comment(string id, string authorName, DateTime date)
	{
		this.commentId = id;
		this.author = authorName;
		this.commentDate = date;
	}

	/// <summary>
	/// Reads the id attribute and the author, date and text children. viewpointReference and
	/// isVisible keep their defaults here. The separate if checks let one child match more than one
	/// name test only if two lookups return the same string.
	/// </summary>
	internal static Comment Parse(XmlNode node)
	{
		Comment result = new Comment();
		if (node.Attributes[ResourceStrings.LookupString(6240)] != null)
		{
			result.commentId = node.Attributes[ResourceStrings.LookupString(6240)].Value;
		}
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			XmlNode child = node.ChildNodes[i];
			if (string.Compare(child.Name, ResourceStrings.LookupString(6253), true) == 0)
			{
				result.author = child.InnerText;
			}
			if (string.Compare(child.Name, ResourceStrings.LookupString(6164), true) == 0)
			{
				// DateTime.Parse uses the current culture and throws on text it cannot read.
				// ToCommentXml below writes an ISO 8601 form, which DateTime.Parse reads in any
				// culture.
				result.commentDate = DateTime.Parse(child.InnerText);
			}
			if (string.Compare(child.Name, ResourceStrings.LookupString(6171), true) == 0)
			{
				result.commentText = child.InnerText;
			}
		}
		return result;
	}

	/// <summary>
	/// Each optional part is written only when set: non-empty strings, a non-MinValue date, and a
	/// visibility attribute only when isVisible is false. Parse reads the result back with the same
	/// defaults.
	/// </summary>
	internal XmlElement ToCommentXml(XmlDocument doc, string namespaceUri)
	{
		XmlElement xmlElement = doc.CreateElement(Comment.CommentElementName, namespaceUri);
		if (!string.IsNullOrEmpty(this.commentId))
		{
			xmlElement.SetAttribute(ResourceStrings.LookupString(6240), this.commentId);
		}
		if (!string.IsNullOrEmpty(this.viewpointReference))
		{
			xmlElement.SetAttribute(ResourceStrings.LookupString(6149), this.viewpointReference);
		}
		if (!this.isVisible)
		{
			xmlElement.SetAttribute(ResourceStrings.LookupString(6206), ResourceStrings.LookupString(6187));
		}
		if (!string.IsNullOrEmpty(this.author))
		{
			XmlElement authorElement = doc.CreateElement(ResourceStrings.LookupString(6253), namespaceUri);
			authorElement.InnerText = this.author;
			xmlElement.AppendChild(authorElement);
		}
		if (this.commentDate != DateTime.MinValue)
		{
			XmlElement dateElement = doc.CreateElement(ResourceStrings.LookupString(6164), namespaceUri);
			// RoundtripKind keeps the DateTime kind. A UTC date ends in Z, a local date carries
			// its offset such as +02:00, and an Unspecified date has neither.
			dateElement.InnerText = XmlConvert.ToString(this.commentDate, XmlDateTimeSerializationMode.RoundtripKind);
			xmlElement.AppendChild(dateElement);
		}
		if (!string.IsNullOrEmpty(this.commentText))
		{
			XmlElement textElement = doc.CreateElement(ResourceStrings.LookupString(6171), namespaceUri);
			textElement.InnerText = this.commentText;
			xmlElement.AppendChild(textElement);
		}
		return xmlElement;
	}
}
/// <summary>
/// Issue record. Its scalar fields default to NotDefined enums, priority 1, index 0 and empty
/// strings, and the creation date defaults to the moment of construction.
/// </summary>
internal class Topic : SelectableItem
{
	internal static string TopicElementName = ResourceStrings.LookupString(6989);

	internal Guid topicGuid = Guid.Empty;

	internal BcfTopicType topicType = BcfTopicType.NotDefined;

	internal BcfTopicStatus topicStatus = BcfTopicStatus.NotDefined;

	internal int priority = 1;

	internal int index;

	internal string title = "";

	internal string description = "";

	internal string assignedTo = "";

	internal string creationAuthor = "";

	internal string referenceLink = "";

	internal string stage = "";

	internal List<string> labels = new List<string>();

	internal bool isIncluded = true;

	/// <summary>
	/// Set to DateTime.Now when the object is built, so a Topic parsed without a creation-date
	/// child reports when it was loaded.
	/// </summary>
	private DateTime creationDate = DateTime.Now;

	private DateTime modifiedDate = DateTime.MinValue;

	public override string getKW
	{
		get
		{
			return Topic.TopicElementName;
		}
	}

	internal Topic()
	{
	}

	internal Topic(Guid guid)
	{
		this.topicGuid = guid;
	}

	/// <summary>
	/// Every parse here throws on bad input. Guid.Parse rejects malformed ids, Enum.Parse rejects
	/// names not in the enum and is case-sensitive, and int.Parse and DateTime.Parse reject
	/// unreadable text.
	/// </summary>
	internal static Topic Parse(XmlNode node)
	{
		Topic result = new Topic();
		if (node.Attributes[ResourceStrings.LookupString(6356)] != null)
		{
			result.topicGuid = Guid.Parse(node.Attributes[ResourceStrings.LookupString(6356)].Value);
		}
		if (node.Attributes[ResourceStrings.LookupString(6363)] != null)
		{
			result.topicType = (BcfTopicType)Enum.Parse(typeof(BcfTopicType), node.Attributes[ResourceStrings.LookupString(6363)].Value);
		}
		if (node.Attributes[ResourceStrings.LookupString(6341)] != null)
		{
			// Text matching the looked-up substring is removed from the status value before it is
			// parsed, so that part of the value never has to exist in BcfTopicStatus.
			result.topicStatus = (BcfTopicStatus)Enum.Parse(typeof(BcfTopicStatus), node.Attributes[ResourceStrings.LookupString(6341)].Value.Replace(ResourceStrings.LookupString(6385), ""));
		}
		// The else-if chain assigns each child to at most one field. For scalar fields, a repeated
		// child overwrites the earlier value.
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			XmlNode xmlNode = node.ChildNodes[i];
			if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6387), true) == 0)
			{
				result.title = xmlNode.InnerText;
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6369), true) == 0)
			{
				result.description = xmlNode.InnerText;
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6375), true) == 0)
			{
				result.priority = int.Parse(xmlNode.InnerText);
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6382), true) == 0)
			{
				result.index = int.Parse(xmlNode.InnerText);
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6292), true) == 0)
			{
				// Labels are the only repeating field: each matching child adds one entry, so
				// three label elements give a list of three.
				result.labels.Add(xmlNode.InnerText);
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6298), true) == 0)
			{
				result.creationDate = DateTime.Parse(xmlNode.InnerText);
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6281), true) == 0)
			{
				result.assignedTo = xmlNode.InnerText;
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6326), true) == 0)
			{
				result.modifiedDate = DateTime.Parse(xmlNode.InnerText);
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6309), true) == 0)
			{
				result.creationAuthor = xmlNode.InnerText;
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6994), true) == 0)
			{
				result.referenceLink = xmlNode.InnerText;
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(7007), true) == 0)
			{
				result.stage = xmlNode.InnerText;
			}
		}
		return result;
	}

	/// <summary>
	/// Only the guid attribute is written, formatted with the looked-up specifier. Guid.Parse in
	/// Parse accepts each standard Guid format.
	/// </summary>
	internal XmlElement ToTopicXml(XmlDocument doc, string namespaceUri)
	{
		XmlElement xmlElement = doc.CreateElement(Topic.TopicElementName, namespaceUri);
		xmlElement.SetAttribute(ResourceStrings.LookupString(6356), this.topicGuid.ToString(ResourceStrings.LookupString(6987)));
		return xmlElement;
	}
}
/// <summary>
/// Holds viewpoint references for a viewpoints document.
/// </summary>
internal class ViewpointList : SelectableItem
{
	internal List<ViewpointReference> viewpoints = new List<ViewpointReference>();

	internal ViewpointList()
	{
	}

	internal ViewpointList(List<ViewpointReference> items)
	{
		this.viewpoints.AddRange(items);
	}

	/// <summary>
	/// Uses the same declaration, root name and attribute keys as Markup.ToMarkupXml, so the output
	/// root is identical to a markup root. The doc must be empty.
	/// </summary>
	internal XmlElement ToViewpointsXml(XmlDocument doc)
	{
		XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration(ResourceStrings.LookupString(6623), ResourceStrings.LookupString(6595), ResourceStrings.LookupString(6601));
		doc.AppendChild(xmlDeclaration);
		string namespaceUri = ResourceStrings.LookupString(6605);
		XmlElement xmlElement = doc.CreateElement(ResourceStrings.LookupString(6551), namespaceUri);
		doc.AppendChild(xmlElement);
		XmlAttribute xmlAttribute = doc.CreateAttribute(ResourceStrings.LookupString(6534), ResourceStrings.LookupString(6538), ResourceStrings.LookupString(6564));
		xmlAttribute.Value = ResourceStrings.LookupString(6564);
		xmlElement.SetAttributeNode(xmlAttribute);
		return xmlElement;
	}
}
/// <summary>
/// Reference to a viewpoint file with optional snapshot and comment children and two boolean flags.
/// viewColor is not read or written by the methods shown.
/// </summary>
internal class ViewpointReference : SelectableItem
{
	internal static string ViewpointElementName = ResourceStrings.LookupString(6209);

	internal string viewpointFile = "";

	internal string snapshotFile = "";

	internal string comment = "";

	internal bool isDefaultView;

	private Color viewColor = Color.Empty;

	internal bool isCurrentView;

	public override string getKW
	{
		get
		{
			return ViewpointReference.ViewpointElementName;
		}
	}

	internal ViewpointReference()
	{
	}

	internal ViewpointReference(string file)
	{
		this.viewpointFile = file;
	}

	/// <summary>
	/// bool.Parse accepts "True" or "False" in any letter case, with surrounding spaces, and throws
	/// on anything else, for example "1". Missing attributes leave both flags false.
	/// </summary>
	internal static ViewpointReference Parse(XmlNode node)
	{
		ViewpointReference result = new ViewpointReference();
		if (node.Attributes[ResourceStrings.LookupString(7027)] != null)
		{
			result.viewpointFile = node.Attributes[ResourceStrings.LookupString(7027)].Value;
		}
		if (node.Attributes[ResourceStrings.LookupString(7035)] != null)
		{
			result.isDefaultView = bool.Parse(node.Attributes[ResourceStrings.LookupString(7035)].Value);
		}
		if (node.Attributes[ResourceStrings.LookupString(7010)] != null)
		{
			result.isCurrentView = bool.Parse(node.Attributes[ResourceStrings.LookupString(7010)].Value);
		}
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			XmlNode xmlNode = node.ChildNodes[i];
			if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(7018), true) == 0)
			{
				result.snapshotFile = xmlNode.InnerText;
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6940), true) == 0)
			{
				result.comment = xmlNode.InnerText;
			}
		}
		return result;
	}

	/// <summary>
	/// Writes only the viewpoint-file attribute. A Parse of this output returns empty snapshot and
	/// comment strings and false flags.
	/// </summary>
	internal XmlElement ToViewpointXml(XmlDocument doc, string namespaceUri)
	{
		XmlElement xmlElement = doc.CreateElement(ViewpointReference.ViewpointElementName, namespaceUri);
		xmlElement.SetAttribute(ResourceStrings.LookupString(7027), this.viewpointFile);
		return xmlElement;
	}
}
/// <summary>
/// Camera record: a location point, direction and up vectors, each stored as three coordinate
/// children, plus a scalar distance.
/// </summary>
internal class CameraView : SelectableItem
{
	internal static string CameraElementName = ResourceStrings.LookupString(7119);

	internal Point3d cameraLocation = new Point3d(0.0, 0.0, 0.0);

	/// <summary>
	/// Built from the default Point3d, so both vectors start as the zero vector (0, 0, 0).
	/// </summary>
	internal Vector3d viewDirection = new Vector3d(default(Point3d));

	internal Vector3d upDirection = new Vector3d(default(Point3d));

	internal double distance;

	public override string getKW
	{
		get
		{
			return CameraView.CameraElementName;
		}
	}

	internal CameraView()
	{
	}

	internal CameraView(Point3d location, Vector3d direction, Vector3d up, double viewDistance)
	{
		this.cameraLocation = location;
		this.viewDirection = direction;
		this.upDirection = up;
		this.distance = viewDistance;
	}

	/// <summary>
	/// Each of the three groups is scanned for the same three coordinate names. A coordinate or
	/// distance that is missing stays 0. Numbers are parsed with the same format provider that
	/// ToCameraXml writes with, so written values read back unchanged.
	/// </summary>
	internal static CameraView Parse(XmlNode node)
	{
		CameraView result = new CameraView();
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			XmlNode xmlNode = node.ChildNodes[i];
			if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6924), true) == 0)
			{
				for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
				{
					XmlNode coordinate = xmlNode.ChildNodes[j];
					if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6972), true) == 0)
					{
						// Point3d and Vector3d are structs held in fields, so setting X here
						// changes the stored value in place, with no copy to write back.
						result.cameraLocation.X = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
					else if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6974), true) == 0)
					{
						result.cameraLocation.Y = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
					else if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6944), true) == 0)
					{
						result.cameraLocation.Z = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
				}
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(6946), true) == 0)
			{
				for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
				{
					XmlNode coordinate = xmlNode.ChildNodes[j];
					if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6972), true) == 0)
					{
						result.viewDirection.X = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
					else if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6974), true) == 0)
					{
						result.viewDirection.Y = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
					else if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6944), true) == 0)
					{
						result.viewDirection.Z = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
				}
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(7122), true) == 0)
			{
				for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
				{
					XmlNode coordinate = xmlNode.ChildNodes[j];
					if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6972), true) == 0)
					{
						result.upDirection.X = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
					else if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6974), true) == 0)
					{
						result.upDirection.Y = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
					else if (string.Compare(coordinate.Name, ResourceStrings.LookupString(6944), true) == 0)
					{
						result.upDirection.Z = double.Parse(coordinate.InnerText, DALSALIO.ggBasic.niDOT);
					}
				}
			}
			else if (string.Compare(xmlNode.Name, ResourceStrings.LookupString(7107), true) == 0)
			{
				result.distance = double.Parse(xmlNode.InnerText, DALSALIO.ggBasic.niDOT);
			}
		}
		return result;
	}

	/// <summary>
	/// Always writes the three groups with three coordinates each plus the distance, ten value
	/// elements in all, even for zero values. For example, a location of (1.5, 0, 2) becomes three
	/// children whose text is each number formatted with the same provider Parse uses.
	/// </summary>
	internal XmlElement ToCameraXml(XmlDocument doc, string namespaceUri)
	{
		XmlElement xmlElement = doc.CreateElement(CameraView.CameraElementName, namespaceUri);
		XmlElement locationElement = doc.CreateElement(ResourceStrings.LookupString(6924), namespaceUri);
		xmlElement.AppendChild(locationElement);
		XmlElement coordinate = doc.CreateElement(ResourceStrings.LookupString(6972), namespaceUri);
		locationElement.AppendChild(coordinate);
		coordinate.InnerText = this.cameraLocation.X.ToString(DALSALIO.ggBasic.niDOT);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6974), namespaceUri);
		locationElement.AppendChild(coordinate);
		coordinate.InnerText = this.cameraLocation.Y.ToString(DALSALIO.ggBasic.niDOT);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6944), namespaceUri);
		locationElement.AppendChild(coordinate);
		coordinate.InnerText = this.cameraLocation.Z.ToString(DALSALIO.ggBasic.niDOT);
		XmlElement directionElement = doc.CreateElement(ResourceStrings.LookupString(6946), namespaceUri);
		xmlElement.AppendChild(directionElement);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6972), namespaceUri);
		directionElement.AppendChild(coordinate);
		coordinate.InnerText = this.viewDirection.X.ToString(DALSALIO.ggBasic.niDOT);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6974), namespaceUri);
		directionElement.AppendChild(coordinate);
		coordinate.InnerText = this.viewDirection.Y.ToString(DALSALIO.ggBasic.niDOT);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6944), namespaceUri);
		directionElement.AppendChild(coordinate);
		coordinate.InnerText = this.viewDirection.Z.ToString(DALSALIO.ggBasic.niDOT);
		XmlElement upElement = doc.CreateElement(ResourceStrings.LookupString(7122), namespaceUri);
		xmlElement.AppendChild(upElement);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6972), namespaceUri);
		upElement.AppendChild(coordinate);
		coordinate.InnerText = this.upDirection.X.ToString(DALSALIO.ggBasic.niDOT);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6974), namespaceUri);
		upElement.AppendChild(coordinate);
		coordinate.InnerText = this.upDirection.Y.ToString(DALSALIO.ggBasic.niDOT);
		coordinate = doc.CreateElement(ResourceStrings.LookupString(6944), namespaceUri);
		upElement.AppendChild(coordinate);
		coordinate.InnerText = this.upDirection.Z.ToString(DALSALIO.ggBasic.niDOT);
		XmlElement distanceElement = doc.CreateElement(ResourceStrings.LookupString(7107), namespaceUri);
		xmlElement.AppendChild(distanceElement);
		distanceElement.InnerText = this.distance.ToString(DALSALIO.ggBasic.niDOT);
		return xmlElement;
	}
}
