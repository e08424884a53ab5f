/*
 * A serializable license record: owner company, expiry, serial number, the system it licenses, and
 * a collection of typed parameters. It can be written to XML with ToXML and rebuilt with FromXML.
 * The XML element and attribute names come from the names of the private Element and Attribute
 * enums. The system ID, name and version can only be read through properties; they are set by the
 * constructors, or written straight into the fields by FromXML, which uses the private
 * constructor.
 */
using System;
using System.Xml;
using System.Text;

namespace QuaneRen.Globals.License
{
	/// <summary>
	/// Summary description for LicProviderEntry.
	/// </summary>
	[Serializable]
	public class LicProviderEntry: ILicProvider
	{
		private string company = "";
		/// <summary>
		/// Defaults to the moment the entry is created unless it is set or loaded.
		/// </summary>
		private DateTime expirationDate = DateTime.Now;
		/// <summary>
		/// Each instance gets a new value; FromXML replaces it with the stored one, so the ID
		/// survives a round trip.
		/// </summary>
		private Guid entryID = System.Guid.NewGuid(); 			/// идентификатор записи
		private string serialNumber = "";
		private Version licVersion;
		private Guid systemID;
		private string systemName;
		private bool isDateUnlimited;

		private ParameterCollection parameters = new ParameterCollection();

		/// <summary>
		/// Used only by FromXML; fields keep their initializer values until the parser fills them.
		/// </summary>
		private LicProviderEntry()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneRen.Globals.License.LicProviderEntry" /> class.
		/// </summary>
		/// <param name="licProvider">The lic provider.</param>
		public LicProviderEntry(ILicProvider licProvider)
		{
			systemID = licProvider.SystemID;
			systemName = licProvider.SystemName;
			parameters = licProvider.Parameters;
			licVersion = licProvider.LicVersion;
		}

		public LicProviderEntry(Guid systemID, string systemName, Version licVersion)
		{
			this.systemID = systemID;
			this.systemName = systemName;
			this.licVersion = licVersion;
			parameters = new ParameterCollection();
		}

		public LicProviderEntry(Guid systemID, string systemName, Version licVersion, ParameterCollection parameters)
		{
			this.systemID = systemID;
			this.systemName = systemName;
			this.licVersion = licVersion;
			this.parameters = parameters;
		}

		public string Company
		{
			get{return company;}
			set{company = value;}
		}

		public DateTime ExpirationDate
		{
			get{return expirationDate;}
			set{expirationDate = value;}
		}

		public bool IsDateUnlimited
		{
			get{return isDateUnlimited;}
			set{isDateUnlimited = value;}
		}

		public Guid EntryID
		{
			get{return entryID;}
			set{entryID = value;}
		}

		public string SerialNumber
		{
			get{return serialNumber;}
			set{serialNumber = value;}
		}

		public ParameterCollection Parameters
		{
			get{return parameters;}
			set{parameters = value;}
		}

		public string SystemName
		{
			get{return systemName;}
		}

		public Guid SystemID
		{
			get{return systemID;}
		}

		public Version LicVersion
		{
			get{return licVersion;}
		}

		/// <summary>
		/// Writes one root element whose attributes hold the entry fields, with a nested Parameters
		/// element that holds one Parameter element per parameter. Dates go through
		/// DateTimeHelper.ToLogDate, and FromXML reads them back with LogToDate.
		/// </summary>
		public string ToXML()
		{
			StringBuilder sb = new StringBuilder();
			XmlWriter writer = XmlWriter.Create(sb);
			writer.WriteStartDocument();
			writer.WriteStartElement(Element.LicProviderEntry.ToString());
			writer.WriteAttributeString(Attribute.Company.ToString(), Company);
			writer.WriteAttributeString(Attribute.EntryID.ToString(), EntryID.ToString());
			writer.WriteAttributeString(Attribute.ExpirationDate.ToString(), DateTimeHelper.ToLogDate(ExpirationDate));
			writer.WriteAttributeString(Attribute.IsDateUnlimited.ToString(), IsDateUnlimited.ToString());
			writer.WriteAttributeString(Attribute.SerialNumber.ToString(), SerialNumber);
			writer.WriteAttributeString(Attribute.SystemID.ToString(), SystemID.ToString());
			writer.WriteAttributeString(Attribute.SystemName.ToString(), SystemName);
			// Throws if licVersion is null, for example on an entry built with a null version.
			writer.WriteAttributeString(Attribute.LicVertion.ToString(), LicVersion.ToString());
			
			writer.WriteStartElement(Element.Parameters.ToString());
			foreach (Parameter param in Parameters)
			{
				writer.WriteStartElement(Element.Parameter.ToString());
				writer.WriteAttributeString(Attribute.ParamKey.ToString(), param.Key.ToString());
				writer.WriteAttributeString(Attribute.ParamType.ToString(), param.Type.ToString());
				writer.WriteAttributeString(Attribute.ParamDescription.ToString(), param.Description);
				// The value is written with param.ToString(), and FromXML parses that text back
				// according to ParamType.
				writer.WriteAttributeString(Attribute.ParamValue.ToString(), param.ToString());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			
			writer.WriteEndDocument();
			// Flush pushes buffered output into the StringBuilder; without it, the returned string
			// could be cut short.
			writer.Flush();
			return sb.ToString();
		}

		public static LicProviderEntry FromXML(string xmlString)
		{
			LicProviderEntry providerEntry = new LicProviderEntry();
			XmlDocument document = new XmlDocument();
			document.LoadXml(xmlString);
			// Exactly one root entry element is required; zero or several raise a FormatException.
			XmlNodeList nodeList = document.GetElementsByTagName(Element.LicProviderEntry.ToString());
			if (nodeList.Count != 1)
			{
				throw new FormatException(CultureStrings.LicProviderXMLInvalid);
			}

			providerEntry.company = GetValue(nodeList[0], Attribute.Company); 
			// The Guid, date, Boolean and Version conversions below throw on malformed text, so a
			// bad attribute rejects the whole string.
			providerEntry.entryID = new Guid(GetValue(nodeList[0], Attribute.EntryID));
			providerEntry.expirationDate = DateTimeHelper.LogToDate(GetValue(nodeList[0], Attribute.ExpirationDate));
			providerEntry.isDateUnlimited = Convert.ToBoolean(GetValue(nodeList[0], Attribute.IsDateUnlimited));
			providerEntry.serialNumber = GetValue(nodeList[0], Attribute.SerialNumber);
			providerEntry.systemID = new Guid(GetValue(nodeList[0], Attribute.SystemID));
			providerEntry.systemName = GetValue(nodeList[0], Attribute.SystemName);
			providerEntry.licVersion = new Version(GetValue(nodeList[0], Attribute.LicVertion));

			// The search covers the whole document, so Parameter elements are read wherever they
			// appear, not only under Parameters.
			nodeList = document.GetElementsByTagName(Element.Parameter.ToString());
			foreach (XmlNode node in nodeList)
			{
				Parameter param = null;
				int paramID = Convert.ToInt32(GetValue(node, Attribute.ParamKey));
				string paramValue = GetValue(node, Attribute.ParamValue);
				string paramDescription = GetValue(node, Attribute.ParamDescription);
				// Enum.Parse throws an ArgumentException when the name matches no ParametrType
				// member.
				Parameter.ParametrType paramType = (Parameter.ParametrType) Enum.Parse(typeof(Parameter.ParametrType), GetValue(node, Attribute.ParamType));
				switch(paramType)
				{ 
					case Parameter.ParametrType.Int:
					case Parameter.ParametrType.IntEnum:
						int intValue = Convert.ToInt32(paramValue);
						// The parsed number is passed for all three numeric arguments; "5" gives
						// Parameter(key, 5, 5, 5, description).
						param = new Parameter(paramID, intValue, intValue, intValue, paramDescription);
						break;
					case Parameter.ParametrType.String:
					case Parameter.ParametrType.StringEnum:
						// The string's length is passed twice; "abc" gives 3 and 3.
						param = new Parameter(paramID, paramValue, paramValue.Length, paramValue.Length, paramDescription);
						break;
					case Parameter.ParametrType.Boolean:
						param = new Parameter(paramID, Convert.ToBoolean(paramValue));
						break;
					default:
					// Reached for any ParametrType member not listed above.
					throw new FormatException(string.Format(CultureStrings.LicProviderParamTypeInvalid, paramType.ToString()));
				}
				// This collection comes from the field initializer, because the private
				// constructor does not replace it.
				providerEntry.parameters.Add(param);
			}
			return providerEntry;
		}
		#region xml processing
		/// <summary>
		/// The member names, not their numbers, are the XML attribute names, so renaming a member
		/// (including LicVertion) changes the format.
		/// </summary>
		private enum Attribute
		{
			SystemID = 1,
			SystemName = 2,
			Company = 3,
			ExpirationDate = 4,
			IsDateUnlimited = 5,
			EntryID = 6,
			SerialNumber = 7,
			ParamType = 8,
			ParamValue = 9,
			ParamDescription = 10,
			LicVertion = 11,
			ParamKey = 12,
		}
		private enum Element
		{
			LicProviderEntry = 1,
			Parameters =2,
			Parameter = 3,
		}

		/// <summary>
		/// Looks up the attribute by the enum member's name and throws a FormatException naming it
		/// when the attribute is absent; an empty value is returned as it is.
		/// </summary>
		private static string GetValue(XmlNode node, Attribute attr)
		{
			XmlAttribute attrNode  = node.Attributes[attr.ToString()];
			if (attrNode == null)
			{
				throw new FormatException(string.Format(CultureStrings.LicProviderAttrAbsend, attr));
			}
			return attrNode.Value;
		}
		#endregion

	}
}
