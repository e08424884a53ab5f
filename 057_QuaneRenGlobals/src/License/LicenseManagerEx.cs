using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Management;

namespace QuaneRen.Globals.License
{
	/// <summary>
	/// Summary description for MPLicenseEx.
	/// </summary>
	public class MPLicenseEx
	{
		public struct ProviderCaption
		{
			public Guid systemID;
			public string systemName;

			public ProviderCaption(Guid systemID, string systemName)
			{
				this.systemID = systemID;
				this.systemName = systemName;
			}

			public override string ToString()
			{
				return systemName;
			}
		}
		/// <summary>
		/// Row r lists the four characters allowed at positions r, r+4, r+8 and so on of a serial
		/// number. AddressToSerial and IsFormatValid must both use this same table.
		/// </summary>
		private static readonly char[,] parseArray = {{'F', '7', 'K', 'Z'}, {'0', '5', '1', 'X'}, {'8', 'A', '3', 'Q'}, {'P', '2', '4', 'D'}};
		/// <summary>
		/// A parameter value of -1 means no limit; ParamValue returns it at once instead of adding
		/// it to the sum.
		/// </summary>
		public static readonly int UnlimitedWorkPlaces = -1;

		#region ctor
		/// <summary>
		/// Devices are loaded before licences, so serialList is filled before any validity check
		/// runs.
		/// </summary>
		public MPLicenseEx()
		{
			LoadDevices();
			LoadLicense();
		}
		#endregion

		#region public
		/// <summary>
		/// Rebuilds both lists from the .lic files directly in LicenseDir. Subfolders are ignored.
		/// A file that fails to decrypt, parse or pass the format check goes to corruptedLic by
		/// file name and is never loaded.
		/// </summary>
		public void LoadLicense()
		{
			if (!Directory.Exists(LicenseDir))
			{
				Directory.CreateDirectory(LicenseDir);
			}
			licList.Clear();
			corruptedLic.Clear();
			string[] files = Directory.GetFiles(LicenseDir, "*.lic", SearchOption.TopDirectoryOnly);
			foreach (string path in files)
			{
				if (IsCorrupted(path))
				{
					// GetFileName returns an empty string only when the path ends in a separator.
					// Such entries are skipped silently.
					string tmpStr = GetFileName(path).Trim();
					if (tmpStr.Length != 0)
					{
						corruptedLic.Add(tmpStr);
					}
					else
					{
						continue; // файлы с пустыми именами не ставим в список поврежденных
					}
				}
				else
				{
					// GetLicense calls IsCorrupted again, so each valid file is decrypted twice.
					licList.Add(GetLicense(path));
				}
			}
		}

		/// <summary>
		/// Loads the devices.
		/// </summary>
		public void LoadDevices()
		{
			#region у дунглов в одном USB-порту
			serialList.Clear();
			Dictionary<string, string> listDevices = EnvironmentFactory.Instance.HardwareEnvironment.GetUsbDeviceIDs();
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			Dictionary<string, string> tmpList = new Dictionary<string, string>();
			foreach (var item in listDevices)
			{
				StringBuilder sb = new StringBuilder();
				// The device id is hashed with MD5 into 32 hex characters, giving AddressToSerial
				// an even-length hex string.
				byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes(item.Key));
				foreach (byte val in hash)
				{
					sb.Append(val.ToString("X2"));
				}
				// Keying on the hash removes devices whose ids hash alike; the last drive value
				// for a hash wins.
				tmpList[sb.ToString()] = item.Value;
			}

			foreach (var item in tmpList)
			{
				string path = Path.Combine(item.Value, "Setup\\install.exe"); //////// for dongles !!!
				if (File.Exists(path))
				{
					int obj;
					// Pads an odd-length key with "0" because AddressToSerial rejects odd lengths.
					// An MD5 hex string is always 32 characters, so this branch does not change
					// it.
					Math.DivRem(item.Key.Length, 2, out obj);
					string tmpKey = "";
					if (obj == 0)
					{
						tmpKey = item.Key;
					}
					else
					{
						tmpKey = item.Key + "0";
					}
					serialList.Add(AddressToSerial(tmpKey));
				}
			}
			#endregion
			// AddressToSerial throws on an empty, odd-length or non-hex address, which aborts
			// LoadDevices and so the constructor.
			foreach (string address in EnvironmentFactory.Instance.HardwareEnvironment.ROMDeviceAddresses)
			{
				serialList.Add(AddressToSerial(address));
			}
			foreach (string address in EnvironmentFactory.Instance.HardwareEnvironment.MACAddresses)
			{
				serialList.Add(AddressToSerial(address));
			}
		}

		/// <summary>
		/// One caption per distinct SystemID, in first-seen order; the name comes from the first
		/// licence with that id.
		/// </summary>
		public ProviderCaption[] SystemList
		{
			get
			{
				List<ProviderCaption> list = new List<ProviderCaption>();
				for (int i = 0; i < licList.Count; ++i)
				{
					bool alreadyInList = false;
					foreach (ProviderCaption item in list)
					{
						if (item.systemID == licList[i].SystemID)
						{
							alreadyInList = true;
							break;
						}
					}
					if (!alreadyInList)
					{
						list.Add(new ProviderCaption(licList[i].SystemID, licList[i].SystemName));
					}
				}
				return list.ToArray();
			}
		}

		/// <summary>
		/// Gets the lic providers.
		/// </summary>
		/// <returns></returns>
		public LicProviderEntry[] GetLicProviders()
		{
			return licList.ToArray();
		}

		/// <summary>
		/// Gets the lic providers.
		/// </summary>
		/// <param name="systemID">The system ID.</param>
		/// <returns></returns>
		public LicProviderEntry[] GetLicProviders(Guid systemID)
		{
			return licList.GetLicProviders(systemID);
		}

		/// <summary>
		/// Gets the valid lic providers.
		/// </summary>
		/// <returns></returns>
		public LicProviderEntry[] GetValidLicProviders()
		{
			List<LicProviderEntry> validList = new List<LicProviderEntry>();
			foreach (LicProviderEntry entry in licList)
			{
				if(IsValid(entry))
				{
					validList.Add(entry);
				}
			}
			return validList.ToArray();
		}

		/// <summary>
		/// Gets the valid lic providers.
		/// </summary>
		/// <param name="systemID">The system ID.</param>
		/// <returns></returns>
		public LicProviderEntry[] GetValidLicProviders(Guid systemID)
		{
			List<LicProviderEntry> validList = new List<LicProviderEntry>();
			LicProviderEntry[] entryList = GetLicProviders(systemID);
			for (int i = 0; i < entryList.Length; i++)
			{
				// Filters again by SystemID on top of GetLicProviders, then keeps only entries
				// that pass IsValid.
				if (entryList[i].SystemID == systemID && IsValid(entryList[i]))
				{
					validList.Add(entryList[i]);
				}
			}
			return validList.ToArray();
		}

		/// <summary>
		/// Gets the lic provider.
		/// </summary>
		/// <param name="entryID">The entry ID.</param>
		/// <returns></returns>
		public LicProviderEntry GetLicProvider(Guid entryID)
		{
			return licList.GetByEntryID(entryID);
		}

		/// <summary>
		/// Determines whether the specified provider entry is valid.
		/// </summary>
		/// <param name="providerEntry">The provider entry.</param>
		/// <returns><c>true</c> if [is valid] [the specified provider entry]; otherwise, <c>false</c>.</returns>
		public bool IsValid(LicProviderEntry providerEntry)
		{
			/// проверяем серийный номер
			if (!SerialNumberExists(providerEntry.SerialNumber))
			{
				return false;
			}

			/// проверяем дату
			if (!providerEntry.IsDateUnlimited)
			{
				// Compares dates only, so a licence stays valid through its whole expiry day.
				if (providerEntry.ExpirationDate.Date < DateTime.Now.Date)
				{
					return false;
				}
			}

			/// проверяем параметры
			ParameterCollection props = providerEntry.Parameters;
			foreach (Parameter param in props)
			{
				/// проверяем параметры на адекватность
				if (!(param.Type == Parameter.ParametrType.Boolean || param.Type == Parameter.ParametrType.Int || param.Type == Parameter.ParametrType.IntEnum))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Determines whether the specified lic provider is valid for current PC.
		/// </summary>
		/// <param name="licProvider">The lic provider.</param>
		/// <returns>
		/// 	<c>true</c> if the specified lic provider is valid for current PC; otherwise, <c>false</c>.
		/// </returns>
		public bool IsValidForCurrentPC(LicProviderEntry licProvider)
		{
			return SerialNumberExists(licProvider.SerialNumber);
		}

		/// <summary>
		/// Gets the corrupted files.
		/// </summary>
		/// <value>The corrupted files.</value>
		public string[] CorruptedFiles
		{
			get
			{
				return corruptedLic.ToArray();
			}
		}

		/// <summary>
		/// Gets the combined value of a parameter over the valid licenses.
		/// </summary>
		/// <param name="systemID">The system ID.</param>
		/// <param name="paramKey">The param key.</param>
		/// <returns></returns>
		public object ParamValue(Guid systemID, int paramKey)
		{
			LicProviderEntry[] licList = GetValidLicProviders(systemID);
			if (licList.Length == 0)
			{
				return null;
			}
			object result = null;
			foreach (LicProviderEntry entry in licList)
			{
				ParameterCollection pList = entry.Parameters;
				if (pList.Exists(paramKey))
				{
					Parameter param = entry.Parameters.GetByKey(paramKey);
					switch(param.Type)
					{
						case Parameter.ParametrType.Boolean:
						bool tmpBool = false;
						if (result != null)
						{
							tmpBool = Convert.ToBoolean(result);
						}
						// A type clash between licences for the same key makes Convert throw.
						result = (tmpBool || param.BoolVal);
						break;

						case Parameter.ParametrType.Int:
						case Parameter.ParametrType.IntEnum:
						int tmpInt = 0;
						if (result != null)
						{
							tmpInt = Convert.ToInt32(result);
						}
						if (param.IntValue == UnlimitedWorkPlaces)
						{
							return UnlimitedWorkPlaces;
						}
						result = tmpInt + param.IntValue;
						break;
					}
				}
			}
			return result;
		}

		public string SerialNumber
		{
			get
			{
				if (serialList.Count > 0)
				{
					return serialList[0];
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public static string FirstMACAddress
		{
			get
			{
				return EnvironmentFactory.Instance.HardwareEnvironment.FirstMACAddress;
			}
		}

		/// <summary>
		/// Determines whether the specified serialNumber format is valid.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <returns>
		/// 	<c>true</c> if the specified serial number is valid; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsFormatValid(string serialNumber)
		{
			serialNumber = serialNumber.Trim();
			serialNumber = serialNumber.ToUpper();
			/// проверим длину
			if(serialNumber.Length == 0)
			{
				return false;
			}
			int arrayIndex = 0; /// указатель в массиве parseArray (идет строками)
			for (int i = 0; i < serialNumber.Length; i++)
			{
				bool findChar = false;
				for (int j = 0; j < 4; j++) /// проверим попадает ли символ в подмассив
				{
					if (parseArray[arrayIndex, j] == serialNumber[i])
					{
						findChar = true;
						break;
					}
				}
				if(!findChar)
				{
					return false;
				}
				if (arrayIndex == 3)
				{
					arrayIndex = 0;
				}
				else
				{
					arrayIndex++;
				}
			}
			return true;
		}

		/// <summary>
		/// Determines whether the specified file is corrupted.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns>
		/// 	<c>true</c> if the specified file is corrupted; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsCorrupted(string path)
		{
			byte[] lic = File.ReadAllBytes(path);
			AsymmetricCrypt cryptor = new AsymmetricCrypt();
			try
			{
				string xml = cryptor.DecryptValue(lic);
				LicProviderEntry licProvider = LicProviderEntry.FromXML(xml);
				if (!IsFormatValid(licProvider.SerialNumber))
				{
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return true;
			}
		}

		/// <summary>
		/// Installs the license.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public LicProviderEntry InstallLicense(string path)
		{
			LicProviderEntry providerEntry = GetLicense(path);
			string licPath = string.Format("{0}{1}{2}.lic", LicenseDir, Path.DirectorySeparatorChar, providerEntry.EntryID);
			if(licList.Exists(providerEntry))
			{
				return licList.GetByEntryID(providerEntry.EntryID);
			}
			File.Copy(path, licPath);
			licList.Add(providerEntry);
			return providerEntry;
		}

		/// <summary>
		/// Deletes the license.
		/// </summary>
		/// <param name="entryID">The entry ID.</param>
		public void DeleteLicense(Guid entryID)
		{
			// The path is rebuilt from the id, which matches only files placed by InstallLicense.
			// If no such file exists, licList is left as it is.
			string licPath = string.Format("{0}{1}{2}.lic", LicenseDir, Path.DirectorySeparatorChar, entryID);
			if (!File.Exists(licPath))
			{
				return;
			}
			File.Delete(licPath);
			licList.Delete(entryID);
		}

		/// <summary>
		/// Gets the license.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public static LicProviderEntry GetLicense(string path)
		{
			if (IsCorrupted(path))
			{
				throw new MPLicenseException(CultureStrings.LicCorrupted);
			}
			AsymmetricCrypt cryptor = new AsymmetricCrypt();
			string resultStr = cryptor.DecryptValue(File.ReadAllBytes(path));
			return LicProviderEntry.FromXML(resultStr);
		}

		/// <summary>
		/// Gets the license directory.
		/// </summary>
		/// <value>The license dir.</value>
		public static string LicenseDir
		{
			// Resolves to the QuaneRen\Lic folder under the common application data folder. The
			// separator is added only when the root lacks one.
			get
			{
				String licDir = String.Format("QuaneRen{0}Lic", Path.DirectorySeparatorChar);
				String rootPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				if (rootPath[rootPath.Length - 1] != Path.DirectorySeparatorChar)
				{
					rootPath += Path.DirectorySeparatorChar;
				}
				return String.Concat(rootPath, licDir);
			}
		}
		#endregion
		#region private
		private LicProviderEntryCollection licList = new LicProviderEntryCollection();
		private List<string> corruptedLic = new List<string>();
		private List<string> serialList = new List<string>();

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		private static string GetFileName(string path)
		{
			int index = path.LastIndexOf(Path.DirectorySeparatorChar);
			if (index < 0)
			{
				return path;
			}
			else
			{
				if (index == path.Length - 1)
				{
					return "";
				}
				else
				{
					return path.Substring(index + 1);
				}
			}
		}

		/// <summary>
		/// Turns each hex byte into four characters, one per 2-bit group from low to high, each
		/// looked up in its own row. For example, 0x1B = 27 gives indices 3, 2, 1 and 0 in rows 0
		/// to 3. The output is twice as long as the input, and its format always passes
		/// IsFormatValid.
		/// </summary>
		private static string AddressToSerial(string address)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}
			address = address.Trim();
			if (address.Length == 0)
			{
				throw new ArgumentException("device address length is 0");
			}
			int mod = 0;
			Math.DivRem(address.Length, 2, out mod);
			if (mod != 0)
			{
				throw new ArgumentOutOfRangeException("invalid device address length");
			}
			string result = "";
			for (int i = 0; i < address.Length / 2; i++)
			{
				byte b = Byte.Parse(address.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
				result += parseArray[0, b % 4];
				result += parseArray[1, (b % 16) / 4];
				result += parseArray[2, b / 16 % 4];
				result += parseArray[3, b / 64];
			}
			return result;
		}

		/// <summary>
		/// Checks the format on validity
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		private static void CheckFormat(string serialNumber)
		{
			if (!IsFormatValid(serialNumber))
			{
				throw new FormatException(CultureStrings.SNFormatInvalid);
			}
		}

		/// <summary>
		/// The format is checked before matching, and matching ignores case, so lowercase serials
		/// in a licence still match.
		/// </summary>
		private bool SerialNumberExists(string numberToCheck)
		{
			if (!IsFormatValid(numberToCheck))
			{
				return false;
			}
			foreach (string number in serialList)
			{
				if (String.Compare(number, numberToCheck, true) == 0)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

	}

	[Serializable]
	public class MPLicenseException : Exception
	{
		public MPLicenseException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext ctx) : base (si, ctx){}
		public MPLicenseException() : base() {}
		public MPLicenseException(string message) : base(message){}
		public MPLicenseException(string message, Exception innerException) : base(message, innerException){}
	}
}
