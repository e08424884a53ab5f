/*
 * Drives a label-printing scale over TCP. MiraScale turns DataRow records from named directories
 * into fixed-layout byte records, sends them through a MiraScaleProtocol instance, and reads sales
 * reports back into DataTables. Open must run first: it picks an IDataIO by port type, hands it
 * with the scale number to the protocol, and sets the open flag that WriteDir, ReadDir,
 * ClearAllDirs and ClearReports check. Table names choose the handler, so directory names serve
 * both as dispatch keys and as report table names. EthernetDataIO owns the socket, retries a
 * failed connection once after sending a UDP reset datagram, and drops the socket on socket or I/O
 * failures in reads and writes.
 */
using System;
using System.Collections;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.Devices;
using QuaneRen.Globals.Units;
using System.Runtime.CompilerServices;

namespace QuaneRen.Devices.Scales.Mira
{
	/// <summary>
	/// Holds the connection state and the two tunable settings. A new instance stays closed until
	/// Open succeeds. Parameters should be set before Open, because scaleNumber is read only there.
	/// </summary>
	public class MiraScale : ILabelPrintScale
	{
		#region Parameters

		/// <summary>
		/// These keys are matched against Parameter.Key in the Parameters setter, and entries with
		/// any other key are skipped there.
		/// </summary>
		private enum ParametersKey
		{
			ScaleNumber = 1,
			Precision = 2
		};

		/// <summary>
		/// Passed to the protocol only inside Open, so a change made after Open reaches the scale
		/// only on the next Open.
		/// </summary>
		private int scaleNumber = 1;
		/// <summary>
		/// Step size used by RoundTare; Parameters offers 2 and 5 as the allowed choices.
		/// </summary>
		private int precision = 2;

		#endregion

		#region Members

		private IDataIO dataIO;
		private MiraScaleProtocol scale;

		#endregion

		#region Events

		//Хранится список методов обработчиков событий.
		private ScaleMessageEventHandler ScaleMessage_;

		//Оболочка события с атрибутом MethodImpl. Этот атрибут
		//гарантирует монопольную установку и сброс в любой момент
		//времени. Это превращает событие в потокобезопасное.
		public event ScaleMessageEventHandler ScaleMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ScaleMessage_ += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ScaleMessage_ -= value; }
		}

		/// <summary>
		/// Raises ScaleMessage with this instance as the sender; when there are no subscribers,
		/// nothing happens.
		/// </summary>
		protected void OnScaleMessage(string message)
		{
			if (ScaleMessage_ != null)
			{
				ScaleMessage_(this, new ScaleMessageArgs(message));
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Set to true only after the protocol's Open returns without throwing, and set back to
		/// false by Close.
		/// </summary>
		private bool isOpen;
		public bool IsOpened
		{
			get { return isOpen; }
		}

		/// <summary>
		/// Names of the writable directories. A new array is built on each read, so HasDir rebuilds
		/// both lists every time it runs.
		/// </summary>
		public string[] NomDirsList
		{
			get 
			{
				ArrayList nomDirs = new ArrayList();
				nomDirs.Add("SCALETARE");
				nomDirs.Add("SCALECASHIER");
				nomDirs.Add("SCALEART");
				nomDirs.Add("SCALEFASTKEYS");
				return (string[])nomDirs.ToArray(typeof(string));
			}
		}

		/// <summary>
		/// Order matters here: CreateArticleSalesTable takes index 0 and CreateOperatorSalesTable
		/// takes index 1 as their table names, so reordering would swap the report table names.
		/// </summary>
		public string[] ReportDirsList
		{
			get 
			{
				ArrayList reportDirs = new ArrayList();
				reportDirs.Add("SCALEARTREP");
				reportDirs.Add("SCALECASHIERREP");
				return (string[])reportDirs.ToArray(typeof(string));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Chooses the transport from the port type, then opens the protocol on it. If scale.Open
		/// throws, isOpen stays false, but dataIO and scale still hold the new objects.
		/// </summary>
		public void Open(Port port)
		{
			// Rejects every port type other than COM and Ethernet before any object is created.
			if (port.Type != PortType.COM 
				&& port.Type != PortType.Eth)
			{
				throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedPortType));
			}

			switch (port.Type)
			{
				case PortType.COM: dataIO = new ComPortDataIO(); break;
				case PortType.Eth: dataIO = new EthernetDataIO(); break;
			}

			scale = new MiraScaleProtocol();
            scale.Open(port, dataIO, scaleNumber);
			isOpen = true;
		}

		/// <summary>
		/// Relies on scale having been created by Open; isOpen is cleared only after the protocol's
		/// Close returns.
		/// </summary>
		public void Close()
		{
            scale.Close();
			isOpen = false;
		}

		/// <summary>
		/// The record's table name selects the byte layout. Report directory names pass HasDir but
		/// then reach the default branch and throw.
		/// </summary>
		public void WriteDir(DataRow record)
		{
			if (!IsOpened)
			{
				throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.PortNotOpened));
			}

			if (!HasDir(record.Table.TableName))
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedDir), record.Table.TableName));
			}

			switch (record.Table.TableName)
			{
				case "SCALETARE": WriteTare(record); break;
				case "SCALECASHIER": WriteOperator(record); break;
				case "SCALEFASTKEYS": WriteFixedKey(record); break;
				case "SCALEART": WriteArticle(record); break;
				default: throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedDir),
					record.Table.TableName));
			}
		}

		/// <summary>
		/// Only the two report directories return data; nominal directory names pass HasDir and
		/// then throw from the default branch.
		/// </summary>
		public DataTable ReadDir(string dirName)
		{
			if (!IsOpened)
			{
				throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.PortNotOpened));
			}

			if (!HasDir(dirName))
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedDir), dirName));
			}

			switch (dirName)
			{                
				case "SCALECASHIERREP": return ReadOperatorSales();
				case "SCALEARTREP": return ReadArticleSales();
                default: throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedDir), dirName));
			}
		}

		/// <summary>
		/// Uses exact, case-sensitive comparison against both lists; a null name matches nothing
		/// and returns false.
		/// </summary>
		public bool HasDir(string dirName)
		{
			foreach (string nomDir in NomDirsList)
			{
				if (nomDir == dirName)
				{
					return true;
				}
			}

			foreach (string reportDir in ReportDirsList)
			{
				if (reportDir == dirName)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Deletes the article and extended article tables, clears the sales reports, then
		/// overwrites each hot key and tare slot one command at a time, which adds 109 + 99 = 208
		/// writes after the deletes.
		/// </summary>
		public void ClearAllDirs()
		{
			if (!IsOpened)
			{
				throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.PortNotOpened));
			}

			scale.DeleteDir(Const.Command.Article);
			scale.DeleteDir(Const.Command.ArticleExt);
			ClearReports();

			// Writing a record laid out as in WriteFixedKey with article 0 empties that hot key.
			// Every key from 1 to 109 is sent, one command each.
			byte[] fixedKeyId = new byte[13];
			// Setting byte 1 to 0x01 matches the second byte that WriteFixedKey sends; bytes 3 to
			// 6 stay zero, which gives article number 0.
			fixedKeyId[1] = 0x01;
			for (short id = 1; id <= Const.FieldLength.FixedKeyId; id++)
			{
				fixedKeyId[0] = (byte)id;
				scale.WriteData(Const.Command.FixedKey, fixedKeyId);
			}

			// Covers tare ids 1 through 99: the first two bytes carry the id from
			// Int16ToByteArray, and the remaining four of the six bytes stay zero.
			byte[] tareId = new byte[6];
			for (short id = 1; id <= Const.FieldLength.TareId; id++)
			{
				Array.Copy(MiraScaleProtocol.Int16ToByteArray(id), tareId, 2);
				scale.WriteData(Const.Command.Tare, tareId);
			}
		}

		/// <summary>
		/// Sends one delete for the article sales report table. ClearAllDirs calls this after its
		/// own open check, so the check runs twice on that path.
		/// </summary>
		public void ClearReports()
		{
			if (!IsOpened)
			{
				throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.PortNotOpened));
			}

			scale.DeleteDir(Const.Command.DelArtReports);
		}

		public void ClearDir(string dirName)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IDevice Members

		/// <summary>
		/// Lists only Ethernet, and IsPortSupported answers from this array.
		/// </summary>
		public PortType[] PortTypes
		{
			get { return new PortType[] { PortType.Eth }; }
		}

		public string DeviceName
		{
			// A fixed identifier string, returned as is.
			get { return "307C5327-3246-4111-8F49-47EF42F1C5A5"; }
		}

		public string DeviceFriendlyName
		{
			get { return MiraStrings.GetString(MiraStrings.KeysOfStrings.ModelName); }
		}

		/// <summary>
		/// Returns the same current values for COM and Ethernet; any other port type throws.
		/// </summary>
		public Parameter[] GetParameters(PortType portType)
		{
			switch (portType)
			{
				case PortType.COM: return this.Parameters;
				case PortType.Eth: return this.Parameters;
				default: throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedPortType));
			}
		}

		/// <summary>
		/// Builds the same two entries as Parameters, but with the values 1 and 2 instead of the
		/// current fields. The list is built before the port type is checked, so unsupported types
		/// still throw afterwards.
		/// </summary>
		public Parameter[] GetDefaultParameters(PortType portType)
		{
			ArrayList param = new ArrayList();
			param.Add(new Parameter((int)ParametersKey.ScaleNumber, 1, 1, 9, MiraStrings.GetString(MiraStrings.KeysOfStrings.ScaleNumber)));
			param.Add(new Parameter((int)ParametersKey.Precision, 2, new int[] { 2, 5 }, MiraStrings.GetString(MiraStrings.KeysOfStrings.PackOfWeight)));
			
			switch (portType)
			{
				case PortType.COM: return (Parameter[])param.ToArray(typeof(Parameter));
				case PortType.Eth: return (Parameter[])param.ToArray(typeof(Parameter));
				default: throw new ScaleException(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedPortType));
			}
		}

		/// <summary>
		/// Ethernet port 1010 on the local loopback host; a new Port object is created on each
		/// read.
		/// </summary>
		public Port DefaultPort
		{
			get { return new Port(PortType.Eth, 1010, "127.0.0.1"); }
		}

		public bool IsPortSupported(PortType portType)
		{
			foreach (PortType type in PortTypes)
			{
				if (type == portType)
				{
					return true;
				}
			}

			return false;
		}

        /// <summary>
        /// The getter copies scaleNumber and precision into new Parameter objects. The setter
        /// copies IntValue by key, ignores unknown keys, and leaves a field unchanged when its key
        /// is absent; no range check is made here.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                ArrayList param = new ArrayList();
                param.Add(new Parameter((int)ParametersKey.ScaleNumber, scaleNumber, 1, 9, MiraStrings.GetString(MiraStrings.KeysOfStrings.ScaleNumber)));
                param.Add(new Parameter((int)ParametersKey.Precision, precision, new int[] { 2, 5 }, MiraStrings.GetString(MiraStrings.KeysOfStrings.PackOfWeight)));
                return (Parameter[])param.ToArray(typeof(Parameter));
            }
            set
            {
                foreach (Parameter par in value)
                {
                    switch (par.Key)
                    {
                        case (int)ParametersKey.ScaleNumber: scaleNumber = par.IntValue; break;
                        case (int)ParametersKey.Precision: precision = par.IntValue; break;
                    }
                }
            }
        }

		#endregion

		#region Private Members

		/// <summary>
		/// Sends up to three records for one row: the article itself, its extended text (or a
		/// delete of that text), and the extended V1 line. A row with DELFLAG 1 only deletes the
		/// article and returns before the other two.
		/// </summary>
		private void WriteArticle(DataRow record)
		{
			// A capacity of 158 equals the sum of the fields below, when ints take four bytes,
			// shorts two, and each name character one: 4+13+100+4+30+1+2+1+1+2.
			ArrayList ar = new ArrayList(158);

			int artId = Convert.ToInt32(record["ARTNUM"]);
			// Only the upper bound is checked here; ARTNUM must also convert to int, or Convert
			// throws.
			if (artId > Const.FieldLength.ArtId)
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.ArticleIDOverflow), Const.FieldLength.ArtId));
			}
			ar.AddRange(MiraScaleProtocol.Int32ToByteArray(artId));

			// The delete key is just the article number already placed in ar.
			if (Convert.ToInt32(record["DELFLAG"]) == 1)
			{
				scale.DeleteData(Const.Command.Article, (byte[])ar.ToArray(typeof(byte)));
				return;
			}

			//артикул
			string artCode = Convert.ToInt32(record["ARTCODE"]).ToString();
			// Left-pads the code with zeros to 13 digits; for example, ARTCODE 4567 becomes
			// 0000000004567.
			artCode = new string('0', 13 - artCode.Length) + artCode;
			ar.AddRange(MiraScaleProtocol.StringToByteArray(artCode));

			//наименоваие
			string artName;
			// The short name wins when it is present and non-empty. Otherwise ARTNAME is cast to
			// string, so a DBNull in that column throws InvalidCastException.
			if (record["ARTSNAME"] is DBNull || ((string)record["ARTSNAME"]).Length == 0) artName = (string)record["ARTNAME"];
			else artName = (string)record["ARTSNAME"];

			if (artName.Length > Const.FieldLength.ArtName)
			{
				artName = artName.Substring(0, Const.FieldLength.ArtName);
			}
			ar.AddRange(MiraScaleProtocol.StringToByteArray(artName));
			// Pads the name with zero bytes to 100 characters; for example, a 37-character name
			// gets 63 zero bytes.
			ar.AddRange(new byte[Const.FieldLength.ArtName - artName.Length]);

			int price = Convert.ToInt32(record["ARTPRICE"]);
			if (price > Const.FieldLength.Price)
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.PriceOverflow), Const.FieldLength.Price));
			}
			ar.AddRange(MiraScaleProtocol.Int32ToByteArray(price));
			// Nine zero-filled fields, 30 bytes in all, follow the price.
			ar.AddRange(new byte[4]);
			ar.AddRange(new byte[2]);
			ar.AddRange(new byte[4]);
			ar.AddRange(new byte[2]);
			ar.AddRange(new byte[4]);
			ar.AddRange(new byte[4]);
			ar.AddRange(new byte[4]);
			ar.AddRange(new byte[4]);
			ar.AddRange(new byte[2]);

			// A missing tare id is sent as 0. An id above 99 throws before the article command is
			// sent, so nothing is written for this row.
			if (!(record["TAREID"] is DBNull))
			{
				int tareId = Convert.ToInt32(record["TAREID"]);
				if (tareId > Const.FieldLength.TareId)
				{
					throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.TareIDOverflow), Const.FieldLength.TareId));
				}
				ar.Add((byte)tareId);
			}
			else ar.Add((byte)0x0);

			// ARTTYPE must hold a Quantity.QuantityTypes value as an int; only Quantitative sets
			// bit 0 of the two-byte action field.
			Quantity.QuantityTypes quantityType = (Quantity.QuantityTypes)Convert.ToInt32(record["ARTTYPE"]);
			short actionByte = 0;
			if (quantityType == Quantity.QuantityTypes.Quantitative) actionByte |= 0x1; //weightFlag
			ar.AddRange(MiraScaleProtocol.Int16ToByteArray(actionByte));
			ar.AddRange(new byte[1]);
			ar.AddRange(new byte[1]);
			ar.AddRange(new byte[2]);
			scale.WriteData(Const.Command.Article, (byte[])ar.ToArray(typeof(byte)));

			// Sent ETxtID, which belongs to article
			ArrayList textId = new ArrayList(305);
			// Layout: the article number, one zero byte, then the text padded with zeros to 300
			// characters, which gives the 305 capacity (4+1+300).
			textId.AddRange(MiraScaleProtocol.Int32ToByteArray(artId));
			textId.Add((byte)0x0);
			// A null or empty text deletes any stored text for this article, keyed by the same
			// five-byte prefix.
			if (!(record["ETXTTEXT"] is DBNull) && ((string)record["ETXTTEXT"]).Length > 0)
			{
				string text = (string)record["ETXTTEXT"];
				int maxTextLength = 300;
				// For example, a 320-character text is cut to 300, and a 120-character text gets
				// 180 zero bytes.
				if (text.Length > maxTextLength) text = text.Substring(0, maxTextLength);
				textId.AddRange(MiraScaleProtocol.StringToByteArray(text));
				textId.AddRange(new byte[maxTextLength - text.Length]);
				scale.WriteData(Const.Command.ExtText, (byte[])textId.ToArray(typeof(byte)));
			}
			else
			{
				scale.DeleteData(Const.Command.ExtText, (byte[])textId.ToArray(typeof(byte)));
			}

			// New V1 table writing
			ArrayList v1TariffLineData = new ArrayList(53);
			v1TariffLineData.AddRange(MiraScaleProtocol.Int32ToByteArray(artId));
			v1TariffLineData.Add((byte)0x01);
			v1TariffLineData.AddRange(new byte[2]);

			v1TariffLineData.Add((byte)0x04);
			v1TariffLineData.Add((byte)0x04);
			v1TariffLineData.Add((byte)0x04);
			v1TariffLineData.Add((byte)0x04);
			v1TariffLineData.Add((byte)0x02);

			v1TariffLineData.Add((byte)0x00);
			v1TariffLineData.Add((byte)0x00);
			v1TariffLineData.Add((byte)0x00);
			v1TariffLineData.Add((byte)0x00);
			v1TariffLineData.Add((byte)0x00);

			// Shelf life stays 0 when the column is null. A value above 999 throws, but only after
			// the article and text commands have already been sent.
			int shelfLife = 0;
			if (!(record["SHELFLIFE"] is DBNull))
			{
				shelfLife = Convert.ToInt32(record["SHELFLIFE"]);
				if (shelfLife > Const.FieldLength.ShelfLife)
				{
					throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.ShelfLifeOverflow), Const.FieldLength.ShelfLife));
				}
			}

			// Only zero versus nonzero shelf life matters: 0 gives 0x0001 in both flag words, and
			// any other value gives 0x0049 and 0x0007.
			short show;
			if (shelfLife == 0) show = 0x0001;
			else show = 0x0049;
			v1TariffLineData.AddRange(MiraScaleProtocol.Int16ToByteArray(show));
			short printShow;
			if (shelfLife == 0)	printShow = 0x0001;
			else printShow = 0x0007;
			v1TariffLineData.AddRange(MiraScaleProtocol.Int16ToByteArray(printShow));

			v1TariffLineData.AddRange(new byte[2]); // openHour
			v1TariffLineData.AddRange(new byte[4]); // openDateTime
			v1TariffLineData.AddRange(new byte[2]); // maxShowDay
			// The short cast keeps the value, because it was limited to 999 above.
			v1TariffLineData.AddRange(MiraScaleProtocol.Int16ToByteArray((short)shelfLife));
			v1TariffLineData.AddRange(new byte[4]); // productionTime
			v1TariffLineData.AddRange(new byte[4]); // oldPrice
			v1TariffLineData.AddRange(new byte[4]); // ageRestriction
			v1TariffLineData.AddRange(new byte[4]); // additionalInfo
			v1TariffLineData.AddRange(new byte[2]); // barcodeTemplateNumber
			v1TariffLineData.AddRange(new byte[2]); // equalizationTime
			v1TariffLineData.AddRange(new byte[2]); // unused

			scale.WriteData(Const.Command.ArticleExt, (byte[])v1TariffLineData.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Builds a 13-byte record: the key number, 0x01, 0x00, the four-byte article number, and
		/// six zero bytes.
		/// </summary>
		private void WriteFixedKey(DataRow record)
		{
			ArrayList ar = new ArrayList(13);

			int keyId = Convert.ToInt32(record["KEYNUMBER"]);
			// Key numbers up to 109 pass this check; the value is then cast to a single byte.
			if (keyId > Const.FieldLength.FixedKeyId)
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.KeyNumberOverflow), Const.FieldLength.FixedKeyId));
			}

			ar.Add((byte)keyId);
			ar.AddRange(new byte[] { 0x01, 0x00 });

			int artId = Convert.ToInt32(record["ARTNUM"]);
			// Deleting a key writes article 0 in its place rather than sending a delete command.
			if (Convert.ToInt32(record["DELFLAG"]) == 1) artId = 0;

			if (artId > Const.FieldLength.ArtId)
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.ArticleIDOverflow), Const.FieldLength.ArtId));
			}

			ar.AddRange(MiraScaleProtocol.Int32ToByteArray(artId));
			ar.AddRange(new byte[6]);
			scale.WriteData(Const.Command.FixedKey, (byte[])ar.ToArray(typeof(byte)));
		}

		private void WriteOperator(DataRow record)
		{
            throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Builds six bytes: the tare id byte, the four-byte rounded weight, and a trailing zero
		/// byte.
		/// </summary>
		private void WriteTare(DataRow record)
		{
			ArrayList ar = new ArrayList(6);

			int tareId = Convert.ToInt32(record["TAREID"]);
			if (tareId > Const.FieldLength.TareId)
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.TareIDOverflow), Const.FieldLength.TareId));
			}
			ar.Add((byte)tareId);

			// The weight is rounded to the precision step before the delete flag and range checks;
			// for example, 1237 with precision 5 is sent as 1235.
			int tareWeigth = RoundTare(Convert.ToInt32(record["TAREWEIGHT"]));
			// A deleted tare is written with weight 0, so its slot is kept.
			if (Convert.ToInt32(record["DELFLAG"]) == 1) tareWeigth = 0;

			if (tareWeigth > Const.FieldLength.TareWeigth)
			{
				throw new ScaleException(string.Format(MiraStrings.GetString(MiraStrings.KeysOfStrings.TareWeightOverflow), Const.FieldLength.TareWeigth));
			}
			ar.AddRange(MiraScaleProtocol.Int32ToByteArray(tareWeigth));
			ar.Add((byte)0x0); 
			scale.WriteData(Const.Command.Tare, (byte[])ar.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Walks the article sales table. The first read asks for key 1 or the next existing key,
		/// and each later read asks for the entry after the last ARTNUM, until an empty record
		/// comes back. Revenue is taken from bytes 37 to 40 and weight from bytes 41 to 44.
		/// </summary>
		private DataTable ReadArticleSales()
		{
			DataTable data = CreateArticleSalesTable();
			// Waits 200 ms before the first request.
			System.Threading.Thread.Sleep(200);
            byte[] record = scale.ReadData(Const.Command.ArtSales, MiraScaleProtocol.Int32ToByteArray(1), Const.AccessMode.ReadCurrentOrNext);

			while (record.Length > 0)
			{
				byte[] tmp = new byte[4];
				DataRow row = data.NewRow();

				// ARTNUM is obtained by passing the whole record to ByteArrayToInt32.
				row["ARTNUM"] = MiraScaleProtocol.ByteArrayToInt32(record);
				Array.Copy(record, 37, tmp, 0, 4);
				row["REVENUE"] = MiraScaleProtocol.ByteArrayToInt32(tmp);
				Array.Copy(record, 41, tmp, 0, 4);
				row["WEIGHT"] = MiraScaleProtocol.ByteArrayToInt32(tmp);
				data.Rows.Add(row);
                record = scale.ReadData(Const.Command.ArtSales, MiraScaleProtocol.Int32ToByteArray((int)row["ARTNUM"]), Const.AccessMode.ReadNext);
			}
			return data;
		}

		/// <summary>
		/// Follows the same walk as ReadArticleSales over cashier entries, using two-byte keys: the
		/// cashier id is byte 0, revenue is bytes 1 to 4, and weight is bytes 5 to 8.
		/// </summary>
		private DataTable ReadOperatorSales()
		{
			DataTable data = CreateOperatorSalesTable();
			System.Threading.Thread.Sleep(200);
			byte[] record = scale.ReadData(Const.Command.OperatorSales, MiraScaleProtocol.Int16ToByteArray(1), Const.AccessMode.ReadCurrentOrNext);

			while (record.Length > 0)
			{
				byte[] tmp = new byte[4];
				DataRow row = data.NewRow();

				row["CASHIERID"] = record[0];
				Array.Copy(record, 1, tmp, 0, 4);
				row["REVENUE"] = MiraScaleProtocol.ByteArrayToInt32(tmp);
				Array.Copy(record, 5, tmp, 0, 4);
				row["WEIGHT"] = MiraScaleProtocol.ByteArrayToInt32(tmp);
				data.Rows.Add(row);
                // The next key is rebuilt from the stored CASHIERID, which the int column type
                // holds as a boxed int, so it goes through Convert before the short cast.
                record = scale.ReadData(Const.Command.OperatorSales, MiraScaleProtocol.Int16ToByteArray((short)Convert.ToInt32(row["CASHIERID"])), Const.AccessMode.ReadNext);
			}
			return data;
		}

		/// <summary>
		/// Creates the table named SCALEARTREP from ReportDirsList, with the three int columns that
		/// ReadArticleSales fills.
		/// </summary>
		private DataTable CreateArticleSalesTable()
		{
			DataTable data = new DataTable(ReportDirsList[0]);
			data.Columns.Add("ARTNUM", typeof(int));
			data.Columns.Add("REVENUE", typeof(int));
			data.Columns.Add("WEIGHT", typeof(int));
			return data;
		}

		private DataTable CreateOperatorSalesTable()
		{
			DataTable data = new DataTable(ReportDirsList[1]);
			data.Columns.Add("CASHIERID", typeof(int));
			data.Columns.Add("REVENUE", typeof(int));
			data.Columns.Add("WEIGHT", typeof(int));
			return data;
		}

        /// <summary>
        /// Subtracts the remainder so the weight drops to a multiple of precision. For example,
        /// with precision 2 and weight 801: (2 + 801) % 2 = 1, 2 / 1 = 2 &gt; 0, so 800 is
        /// returned. An exact multiple is returned unchanged.
        /// </summary>
        private int RoundTare(int tareWeigth)
        {
            int restSum = (precision + tareWeigth) % precision;
            if (restSum != 0)
            {
                if (precision / restSum > 0)
                    tareWeigth -= restSum;
                else
                    tareWeigth += precision - restSum;

            }
            return tareWeigth;
        }

		#endregion
	}

    /// <summary>
    /// Accepts only COM ports in Open and always reports IsOpen as false; its other members throw
    /// when called.
    /// </summary>
    internal class ComPortDataIO : IDataIO
    {
        #region IDataIO Members

        public void Open(Port port)
        {
            if (port.Type != PortType.COM)
            {
                throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedPortType));
            }
        }

        public void Close()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteData(string data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteData(byte[] data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] ReadData(int length)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsOpen
        {
            get { return false; }
        }
        #endregion
    }

    /// <summary>
    /// Wraps one TcpClient. A non-null socket field is the only open-state marker, and socket or
    /// I/O failures in reads and writes close it.
    /// </summary>
    internal class EthernetDataIO : IDataIO
    {
        //Объект, используемый для клиентского подключения
        private System.Net.Sockets.TcpClient socket;
        private Port port;
        #region Private Methods

        /// <summary>
        /// Tries at most twice. The first SocketException sends a UDP reset and retries; the second
        /// logs, closes and throws with the socket message appended. Any other exception throws at
        /// once.
        /// </summary>
        private void Connect()
        {
            bool resetted = false;
            
            while (true)
            {
                try 
                {
                    Disconnect(); //В случае повторного вызова Connect()
                    //Создается объект используемый для работы с сетевым сокетом
                    socket = new System.Net.Sockets.TcpClient();
                    //Устанавливается подключение через сетевой сокет
                    socket.Connect(port.IPAddress, port.Number);
                    //таймаут
                    socket.ReceiveTimeout = 8000;
                    //параметры
                    socket.LingerState.Enabled = false;
                    socket.LingerState.LingerTime = 0;
                    // Disables Nagle batching so that each short command frame is sent
                    // immediately.
                    socket.NoDelay = true;
                }
                catch (System.Net.Sockets.SocketException ex) 
                {
                    if (resetted)
                    {
                        Log.Write(ex, this);
                        Disconnect();
                        throw new DeviceException(string.Format("{0}{1}{2}", MiraStrings.GetString(MiraStrings.KeysOfStrings.ConnectionNotEstablished), System.Environment.NewLine, ex.Message), ex);
                    }
                    Reset();
                    resetted = true;
                    continue;
                }
                catch (Exception ex) { Log.Write(ex, this); Disconnect(); throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.ConnectionError), ex); }
                // Reached only when the connection and its options were set without an exception.
                break;
            }
        }

        /// <summary>
        /// Closes and forgets the socket; calling it when there is no socket does nothing.
        /// </summary>
        private void Disconnect() 
        {
            if (socket != null) 
            {
                socket.Close();
                socket = null;
            }
        }

        /// <summary>
        /// Builds an 11-byte datagram (five header bytes, RESET in code page 1251, and a zero
        /// terminator) and sends it by UDP to the same host and port as the TCP connection.
        /// </summary>
        private void Reset()
        {
            ArrayList resetData = new ArrayList(11);
            resetData.AddRange(new Byte[] { 0x2C, 0x22, 0xa7, 0x71, 0x09 });
            resetData.AddRange(System.Text.Encoding.GetEncoding(1251).GetBytes("RESET"));
            resetData.AddRange(new Byte[] { 0x00 });

            System.Net.Sockets.UdpClient udp;
            udp = new System.Net.Sockets.UdpClient(port.IPAddress, port.Number);
            udp.Send((byte[])resetData.ToArray(typeof(byte)), resetData.Count);
        }
        #endregion

        #region IDataIO Members

        public bool IsOpen
        {
            get { return !(socket == null); }
        }

        /// <summary>
        /// Stores the port before calling Connect, because Connect and Reset read the address and
        /// port number from it.
        /// </summary>
        public void Open(Port port)
        {
            if (port.Type != PortType.Eth)
            {
                throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.UnsupportedPortType));
            }
            
            this.port = port;
            Connect();
        }

        public void Close()
        {
            Disconnect();
        }

        /// <summary>
        /// Encodes the text in Windows code page 1251 before sending it.
        /// </summary>
        public void WriteData(string data)
        {
            WriteData(System.Text.Encoding.GetEncoding(1251).GetBytes(data));
        }

        /// <summary>
        /// Socket and I/O errors are logged, the socket is dropped, and a DeviceException is
        /// raised. After that, IsOpen is false, and later calls fail with PortNotOpened until Open
        /// runs again.
        /// </summary>
        public void WriteData(byte[] data)
        {
            try
            {
                if (!IsOpen)
                {
                    throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.PortNotOpened));
                }
                //Объект для работы с потоком сокета
                System.Net.Sockets.NetworkStream stream = socket.GetStream();

                stream.Write(data, 0, data.Length);
            }
            catch (System.Net.Sockets.SocketException ex) { Log.Write(ex, this); Disconnect(); throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.ConnectionNotEstablished)); 
            }
            catch (System.IO.IOException ex) { Log.Write(ex, this); Disconnect(); throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.ConnectionNotEstablished)); }
        }

        /// <summary>
        /// Gathers whatever arrives, in chunks of up to 1024 bytes, for as long as the stream
        /// reports more data available. The receive timeout set in Connect surfaces as an
        /// IOException, which is handled below.
        /// </summary>
        public byte[] ReadData(int length)
        {
            try
            {
                if (!IsOpen)
                {
                    throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.PortNotOpened));
                }
                //Объект для работы с потоком сокета
                System.Net.Sockets.NetworkStream stream = socket.GetStream();
                ArrayList data = new ArrayList();
                if (stream.CanRead)
                {                    //Буфер, который будет использоваться для анализа данных ответа
                    byte[] buffer = new byte[1024];
                    int recLength = 0;
                    do
                    {
                        // Each pass appends the whole buffer, then trims back to the bytes
                        // actually read. For example, with 300 bytes already held and 500 read,
                        // 1024 are appended, total becomes 800, and 524 are removed.
                        int total = data.Count;
                        recLength = stream.Read(buffer, 0, buffer.Length);
                        data.AddRange(buffer);
                        total += recLength;
                        data.RemoveRange(total, data.Count - total);
                    }
                    while (stream.DataAvailable);
                    // A read that returns no bytes, as when the peer closes the connection, is
                    // treated as invalid data and drops the connection.
                    if (data.Count == 0) { Disconnect(); throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.InvalidDataReceived)); }
                }

                // Returns an empty array when the stream cannot be read.
                return (byte[])data.ToArray(typeof(byte));
            }
            catch (System.Net.Sockets.SocketException ex) { Log.Write(ex, this); Disconnect(); throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.ConnectionNotEstablished)); }
            catch (System.IO.IOException ex) { Log.Write(ex, this); Disconnect(); throw new DeviceException(MiraStrings.GetString(MiraStrings.KeysOfStrings.ConnectionNotEstablished)); }
        }
        #endregion
    }

    /// <summary>
    /// Protocol constants; in this file the FieldLength bounds, the Command codes and the
    /// AccessMode values are the ones used.
    /// </summary>
    internal class Const
    {
        // Размерность заголовков сообщений
        public const int HeaderLength = 15;

        // Флаги для проверки 
        public class Flags
        {
            public const byte STX = 0x02; // Start
            public const byte ACK = 0x06; // Ответ

            public const byte CRCERROR = 0x15; // Кодированный отказ - Неправильная контрольная сумма

            public const byte OK_AND_HAS_RSP = 0x66; // команда принята и имеет поток данных
            public const byte ST1 = 0xFF;
            public const byte ST2 = 0x20;
            public const byte ST3 = 0x12;
        }
        
        /// <summary>
        /// Most entries are upper bounds on values rather than byte widths: ArtId, Price, TareId,
        /// ShelfLife, TareWeigth and FixedKeyId are compared with values. TareId and FixedKeyId
        /// also serve as the last slot numbers in ClearAllDirs, and ArtName is both the character
        /// limit and the padded width.
        /// </summary>
        public class FieldLength
        {
            public const uint ArtId = 999999;
            public const int Price = 999999;
            public const int TareId = 99;
            public const int ShelfLife = 999;
            public const int ETxtId = 2000;
            public const int ArtName = 100;
            public const int TareWeigth = 9999;
            public const int ETxtText = 200;
            public const int FixedKeyId = 109;
            public const int OperatorId = 4;
            public const int CashierName = 20;

            public const int ArtDescriptionV1 = 28;
            public const int ArtDescriptionV2 = 30;
        }
        
        /// <summary>
        /// One-byte access modes passed with reads; ReadCurrentOrNext starts the report walks, and
        /// ReadNext continues them.
        /// </summary>
        public enum AccessMode : byte
        {
            Write = 0x00, // Записать данные в таблицу
            Delete = 0x01, // Удалить данные из таблицы

            Read = 0x02, // Прочитать данные
            ReadCurrentOrNext = 0x03, // Прочитать данные по логическому номеру, либо, если номер не сущ. - следующий существующий
            ReadCurrentOrPrevios = 0x04, // Прочитать данные по лог номеру, либо, если номер не сущ. - предыдущий существующий
            ReadNext = 0x05, // Прочитать данные по лог номеру + 1
            ReadPrevios = 0x06, // Прочитать данные по лог номеру - 1
            ReadAll = 0x07, // Прочитать данные всех записей
            DeleteAll = 0x08, // Удалить данные из таблиц, установить очищенную структуру
        }

        public enum Command
        {
            Article = 0xCF,
            ArticleExt = 0xD0,
            Tare = 0xD7,
            FixedKey = 0xD8,
            Operator = 0xCC,
            ArtSales = 0x198,
            ExtText = 0xD1,
            OperatorSales = 0x194,
            DelArtReports = 0xEC,
        }

        public enum Status : byte
        {
            Ok = 0x0,
            FileNotCreated = 0x1,
            NotFreeRecord = 0x2,
            FileCorrupt = 0x3,
            RecordNotFound = 0x4,
            KeyCorrupt = 0x5,
            RecordDublicate = 0x6,
            InParameterCorrupt = 0xC,
            GeneralError = 0xD,
            UnexpectedCommand = 0xE,
            Unrealizable = 0xF,
        }
    }
}
