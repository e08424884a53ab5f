/*
 * Holds the version and hot-fix strings kept in an XmlIniFile section named RootName + "HotFix".
 * Both setters reject null and ignore unchanged values. Load throws VersionCheckerException when
 * the HotFix section is missing under the root, then reads both keys with fallback defaults. The
 * RootSection of the ini file must be set before each read or write, so Save and Load change it.
 */
using System;

namespace QuaneRen.Globals.VersionChecker
{
	public sealed class HotFixInfo
	{
		private string versionData;
		private string hotfixData;

		private const string VersionDataKey		= "VersionData";
		private const string HotFixDataKey		= "HotFixData";
		private const string HotFixSectionName	= "HotFix";

		public HotFixInfo()
		{
			hotfixData = " " + CultureStrings.UnknownBuildFound;
			versionData = String.Empty;
		}

		public string HotFixData 
		{
			get	{ return hotfixData; }
			set 
			{
				if(value == null) throw new ArgumentNullException("value");
				if(hotfixData == value) return;

				hotfixData = value;
			}
		}

		public string VersionData
		{
			get { return versionData;}
			set
			{
				if(value == null) throw new ArgumentNullException("value");
				if(versionData == value) return;

				versionData = value;
			}
		}

		internal void Save(XmlIniFile iniFile)
		{
			if(iniFile == null) throw new ArgumentNullException("iniFile");

			iniFile.RootSection = XmlIniFile.RootName + HotFixSectionName;
			iniFile.WriteString(VersionDataKey, versionData);
			iniFile.WriteString(HotFixDataKey, hotfixData);
		}

		internal void Load(XmlIniFile iniFile)
		{
			if(iniFile == null) throw new ArgumentNullException("iniFile");

			iniFile.RootSection = XmlIniFile.RootName;
			if(!iniFile.ElementExists(HotFixSectionName))	throw new VersionCheckerException(CultureStrings.VersionFileMalformed);

			iniFile.RootSection = XmlIniFile.RootName + HotFixSectionName;
			versionData = iniFile.ReadString(VersionDataKey, String.Empty);

			// When the HotFixData element is absent, UnknownBuildFound is passed as the default;
			// otherwise an empty string is passed.
			if(!iniFile.ElementExists(HotFixDataKey))
				hotfixData = iniFile.ReadString(HotFixDataKey, CultureStrings.UnknownBuildFound);
			else
				hotfixData = iniFile.ReadString(HotFixDataKey, "");
		}
	}
}
