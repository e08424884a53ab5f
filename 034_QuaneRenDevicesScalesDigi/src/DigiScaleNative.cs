/*
 * Implements a label-printing scale driver over TCP. The host configures it through a list of
 * Parameter objects, opens it with a Port, and then pushes article, fixed-key and extended-text
 * rows from DataTables to the device. Each DataRow is turned into a byte record: a 4-byte number,
 * a 2-byte total length spliced in at offset 4, flag bytes, price, barcode and code page 866 text
 * lines. That record is handed to the DigiScaleNativeProtocol instance created in Open, through
 * which every write, delete and Close goes. Parameter values live in private fields that are read
 * when Open runs and when records are built, so they must be set before those calls. DigiSM5000
 * reuses all of this and differs only in its two name properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using QuaneRen.Devices;
using System.Collections;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using System.Globalization;

namespace QuaneRen.Devices.Scales.Digi
{
  public class DigiScaleNative : QuaneRen.Devices.Scales.ILabelPrintScale
  {
    #region ScaleMessage Event
    public event ScaleMessageEventHandler ScaleMessage;

    /// <summary>
    /// Raises ScaleMessage with the given text wrapped in ScaleMessageArgs, and does nothing when
    /// no handler is attached.
    /// </summary>
    protected void OnScaleMessage(string message)
    {
      if (ScaleMessage != null)
        ScaleMessage(this, new ScaleMessageArgs(message));
    }
    #endregion
    /// <summary>
    /// Protocol object created anew on every Open; every device write and delete in this class goes
    /// through it, so it is null until the first Open.
    /// </summary>
    private DigiScaleNativeProtocol scale;
    /// <summary>
    /// Set only after Open has finished, and cleared by Close; every write, read and clear method
    /// checks it through IsOpened before touching the device.
    /// </summary>
    private bool isOpen;

    // parameters
    enum ParametersKey { Precision = 1, BarCodePrefix, BarCodeArtCodeLength,
      LabelNumber, UseStdLabel, TextDataFileName, LabelDataFileName,
      ETxtSize, IngridientTextLength, IngridientTextTotalLength
    };
    /// <summary>
    /// Field defaults match the values returned by GetDefaultParameters, and each field is
    /// overwritten by the Parameters setter under the matching ParametersKey.
    /// </summary>
    private int precision = 2;
    private string barCodePrefix = "22";
    private int barCodeArtCodeLength = 5;
    private int labelNumber = 17;
    private bool useStdLabel = true;
    private string textDataFileName = String.Empty;
    private string labelDataFileName = String.Empty;
    /// <summary>
    /// Key into eTxtSizes, written as the size byte in front of every extended-text line; 5 is also
    /// the fallback when a description is not recognised.
    /// </summary>
    private byte eTxtSize = 5;
    private int ingridientTextLength = 34;
    private int ingridientTextTotalLength = 510;

    // ETxtSizes
    private Dictionary<int, string> eTxtSizes;

    /// <summary>
    /// Fills the size table whose keys 0 to 9 are the byte values sent to the device, and whose
    /// strings are what the user sees and picks in the ETxtSize parameter.
    /// </summary>
    public DigiScaleNative()
    {
      eTxtSizes = new Dictionary<int, string>();
      eTxtSizes.Add(0, "5 × 7");
      eTxtSizes.Add(1, "6 × 10");
      eTxtSizes.Add(2, "7 × 12");
      eTxtSizes.Add(3, "7 × 16");
      eTxtSizes.Add(4, "9 × 22");
      eTxtSizes.Add(5, "10 × 14");
      eTxtSizes.Add(6, "12 × 20");
      eTxtSizes.Add(7, "14 × 24");
      eTxtSizes.Add(8, "14 × 32");
      eTxtSizes.Add(9, "18 × 44");
    }

    /// <summary>
    /// Returns the current field values, through the Parameters getter, for TCP; any other port
    /// type is rejected with a ScaleException.
    /// </summary>
    public Parameter[] GetParameters(PortType portType)
    {
      switch (portType)
      {
        case PortType.Tcp:
          return Parameters;
        default:
          throw new ScaleException(CultureStrings.PortTypeCorrupt);
      }
    }

    /// <summary>
    /// Builds a fresh list of factory defaults, independent of the current fields, with the same
    /// keys, ranges and choice lists as the Parameters getter.
    /// </summary>
    public Parameter[] GetDefaultParameters(PortType portType)
    {
      List<Parameter> parameters = new List<Parameter>();
      parameters.Add(new Parameter((int)ParametersKey.Precision, 2, new int[] { 2, 5 }, CultureStrings.Precision));
      parameters.Add(new Parameter((int)ParametersKey.BarCodePrefix, "22", 1, 2, CultureStrings.BarCodePrefix));
      parameters.Add(new Parameter((int)ParametersKey.BarCodeArtCodeLength, 5, new int[] { 4, 5, 6, 7 }, CultureStrings.BarCodeArtCodeLength));
      parameters.Add(new Parameter((int)ParametersKey.LabelNumber, 17, 1, 20, CultureStrings.LabelNumber));
      parameters.Add(new Parameter((int)ParametersKey.UseStdLabel, CultureStrings.Yes, new string[] { CultureStrings.Yes, CultureStrings.No }, CultureStrings.UseStdLabel));
      parameters.Add(new Parameter((int)ParametersKey.TextDataFileName, string.Empty, 0, 256, CultureStrings.TextDataFileName));
      parameters.Add(new Parameter((int)ParametersKey.LabelDataFileName, string.Empty, 0, 256, CultureStrings.LabelDataFileName));
      parameters.Add(new Parameter((int)ParametersKey.ETxtSize, GetETxtSizeDescription(5), GetETxtSizeDescriptions(), CultureStrings.ETxtSize));
      parameters.Add(new Parameter((int)ParametersKey.IngridientTextLength, 34, 1, 200, CultureStrings.IngridientTextLength));
      parameters.Add(new Parameter((int)ParametersKey.IngridientTextTotalLength, 510, 1, 1020, CultureStrings.IngridientTextTotalLength));

      switch (portType)
      {
        case PortType.Tcp:
          return parameters.ToArray();
        default:
          throw new ScaleException(CultureStrings.PortTypeCorrupt);
      }
    }

    /// <summary>
    /// Linear search of PortTypes, which holds only Tcp, so this returns true for Tcp alone.
    /// </summary>
    public bool IsPortSupported(PortType portType)
    {
      foreach (PortType type in this.PortTypes)
        if (type == portType)
          return true;
      return false;
    }

    public bool IsOpened
    {
      get { return isOpen; }
    }

    public virtual string DeviceName
    {
      get { return "C19C86FC-30F1-4c7d-9406-17F662997C36"; }
    }
    public virtual string DeviceFriendlyName
    {
      get { return CultureStrings.DigiScaleNativeFriendlyName; }
    }

    /// <summary>
    /// Default endpoint on the local machine, with 1 passed as the Port's numeric argument.
    /// </summary>
    public Port DefaultPort
    {
      get { return new Port(PortType.Tcp, 1, "127.0.0.1"); }
    }

    public PortType[] PortTypes
    {
      get
      {
        List<PortType> portTypes = new List<PortType>();
        portTypes.Add(PortType.Tcp);
        return portTypes.ToArray();
      }
    }

    /// <summary>
    /// The getter snapshots the fields into new Parameter objects, turning useStdLabel into the
    /// Yes/No culture string and eTxtSize into its size description.
    /// </summary>
    public Parameter[] Parameters
    {
      get
      {
        var parameters = new List<Parameter>();
        parameters.Add(new Parameter((int)ParametersKey.Precision, precision, new int[] { 2, 5 },
          CultureStrings.Precision));
        parameters.Add(new Parameter((int)ParametersKey.BarCodePrefix, barCodePrefix, 1, 2,
          CultureStrings.BarCodePrefix));
        parameters.Add(new Parameter((int)ParametersKey.BarCodeArtCodeLength, barCodeArtCodeLength,
          new int[] { 4, 5, 6, 7 }, CultureStrings.BarCodeArtCodeLength));
        parameters.Add(new Parameter((int)ParametersKey.LabelNumber, labelNumber, 1, 20,
          CultureStrings.LabelNumber));
        parameters.Add(new Parameter((int)ParametersKey.UseStdLabel, 
          useStdLabel ? CultureStrings.Yes : CultureStrings.No,
          new string[] { CultureStrings.Yes, CultureStrings.No }, CultureStrings.UseStdLabel));
        parameters.Add(new Parameter((int)ParametersKey.TextDataFileName, textDataFileName, 0, 256,
          CultureStrings.TextDataFileName));
        parameters.Add(new Parameter((int)ParametersKey.LabelDataFileName, labelDataFileName, 0, 256,
          CultureStrings.LabelDataFileName));
        parameters.Add(new Parameter((int)ParametersKey.ETxtSize, GetETxtSizeDescription(eTxtSize)
          , GetETxtSizeDescriptions(), CultureStrings.ETxtSize));
        parameters.Add(new Parameter((int)ParametersKey.IngridientTextLength, ingridientTextLength, 1, 200,
          CultureStrings.IngridientTextLength));
        parameters.Add(new Parameter((int)ParametersKey.IngridientTextTotalLength, ingridientTextTotalLength, 1, 1020,
          CultureStrings.IngridientTextTotalLength));
        return parameters.ToArray();
      }
      // Applies each incoming Parameter by key; keys not in ParametersKey are skipped, and fields
      // whose key is absent keep their current value.
      set
      {
        foreach (Parameter p in value)
          switch (p.Key)
          {
            case (int)ParametersKey.Precision:
              precision = p.IntValue;
              break;
            case (int)ParametersKey.BarCodePrefix:
              barCodePrefix = p.StringValue;
              break;
            case (int)ParametersKey.BarCodeArtCodeLength:
              barCodeArtCodeLength = p.IntValue;
              break;
            case (int)ParametersKey.LabelNumber:
              labelNumber = p.IntValue;
              break;
            case (int)ParametersKey.UseStdLabel:
              // Only an exact match with CultureStrings.Yes turns the standard label on, so any
              // other string, including No, turns it off.
              useStdLabel = (p.StringValue == CultureStrings.Yes);
              break;
            case (int)ParametersKey.TextDataFileName:
              textDataFileName = p.StringValue;
              break;
            case (int)ParametersKey.LabelDataFileName:
              labelDataFileName = p.StringValue;
              break;
            case (int)ParametersKey.ETxtSize:
              // An unknown description falls back to size 5 inside GetETxtSizeByDescription, so no
              // exception is raised here.
              eTxtSize = GetETxtSizeByDescription(p.StringValue);
              break;
            case (int)ParametersKey.IngridientTextLength:
              ingridientTextLength = p.IntValue;
              break;
            case (int)ParametersKey.IngridientTextTotalLength:
              ingridientTextTotalLength = p.IntValue;
              break;
          }
      }
    }

    /// <summary>
    /// Creates and opens the protocol object before anything else, because WriteStdLabel writes
    /// through it; if scale.Open throws, isOpen stays false.
    /// </summary>
    public void Open(Port port)
    {
      if (port.Type != PortType.Tcp)
        throw new ScaleException(CultureStrings.PortTypeCorrupt);
      scale = new DigiScaleNativeProtocol();
      scale.Open(port);
      // Errors while uploading the standard label are only logged, so a failed label upload still
      // leaves the scale marked as open.
      try
      {
        if (useStdLabel)
          WriteStdLabel();
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
      }
      isOpen = true;
    }

    /// <summary>
    /// The protocol is closed only if Open completed, yet the flag is cleared in every case, so
    /// calling Close twice is harmless.
    /// </summary>
    public void Close()
    {
      if (isOpen && scale != null)
        scale.Close();
      isOpen = false;
    }

    /// <summary>
    /// Article and FixedKey are the only directories that HasDir accepts, so they are the only
    /// names WriteDir and ClearDir will act on.
    /// </summary>
    public string[] NomDirsList
    {
      get
      {
        ArrayList dirNames = new ArrayList();
        dirNames.Add(Consts.Tables.Article);
        dirNames.Add(Consts.Tables.FixedKey);
        return (string[])dirNames.ToArray(typeof(string));
      }
    }

    /// <summary>
    /// Always empty, so HasDir never matches a report directory.
    /// </summary>
    public string[] ReportDirsList
    {
      get
      {
        ArrayList dirNames = new ArrayList();
        return (string[])dirNames.ToArray(typeof(string));
      }
    }

    /// <summary>
    /// Routes a row by its table name after the open and HasDir checks; the ETxt case is reached
    /// only if ETxt appears in the directory lists.
    /// </summary>
    public void WriteDir(DataRow record)
    {
      if (!IsOpened)
        throw new ScaleException(CultureStrings.DeviceNotOpen);
      if (!HasDir(record.Table.TableName))
        throw new ScaleException(String.Format(CultureStrings.DirNotSupported, record.Table.TableName));
      try
      {
        switch (record.Table.TableName)
        {
          case Consts.Tables.ETxt:
            WriteExtendedText(record);
            break;
          case Consts.Tables.FixedKey:
            WriteFixedKey(record);
            break;
          case Consts.Tables.Article:
            WriteArticle(record);
            break;
          default:
            throw new ScaleException(String.Format(CultureStrings.DirNotSupported, record.Table.TableName));
        }
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw new ScaleException(ex.Message, ex);
      }
    }

    /// <summary>
    /// After the open check this always throws DirNotSupported, whatever the name.
    /// </summary>
    public DataTable ReadDir(string dirName)
    {
      if (!IsOpened)
        throw new ScaleException(CultureStrings.DeviceNotOpen);
      throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));
    }

    public bool HasDir(string dirName)
    {
      foreach (string s in this.NomDirsList)
        if (s == dirName)
          return true;
      foreach (string s in this.ReportDirsList)
        if (s == dirName)
          return true;
      return false;
    }

    /// <summary>
    /// Clears only the Article directory, and so needs the scale to be open.
    /// </summary>
    public void ClearAllDirs()
    {
      ClearDir(Consts.Tables.Article);
    }

    /// <summary>
    /// Only verifies that the device is open; no data is removed.
    /// </summary>
    public void ClearReports()
    {
      if (!IsOpened)
        throw new ScaleException(CultureStrings.DeviceNotOpen);
    }

    /// <summary>
    /// FixedKey passes the HasDir check but has no case below, so it ends in the default exception,
    /// which the catch then wraps again.
    /// </summary>
    public void ClearDir(string dirName)
    {
      if (!IsOpened)
        throw new ScaleException(CultureStrings.DeviceNotOpen);
      if (!HasDir(dirName))
        throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));
      try
      {
        switch (dirName)
        {
          case Consts.Tables.ETxt:
            // Extended texts are stored on the device under the Ingridient table name, both here
            // and in WriteExtendedText.
            scale.DeleteDir(Consts.Tables.Ingridient);
            break;
          case Consts.Tables.Article:
            scale.DeleteDir(Consts.Tables.Article);
            break;
          default:
            throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));
        }
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        throw new ScaleException(ex.Message, ex);
      }
    }

    /// <summary>
    /// A DELFLAG of 1 deletes the text by its ETXTID instead of writing it. Otherwise the record is
    /// the 4-byte number, two zero bytes, and the encoded text if ETXTTEXT is not null.
    /// </summary>
    private void WriteExtendedText(DataRow record)
    {
      int eTxtId = Convert.ToInt32(record["ETXTID"]);
      if (Convert.ToInt32(record["DELFLAG"]) == 1)
      {
        scale.DeleteRecord(Consts.Tables.Ingridient, eTxtId);
        return;
      }
      List<byte> data = new List<byte>();
      data.AddRange(Consts.ConvertDECToBCB(eTxtId, 4)); // Номер текста
      data.AddRange(new byte[2]); // Длина блока данных для текста
      if (!(record["ETXTTEXT"] is DBNull))
      {
        string eTxtText = (string)record["ETXTTEXT"];
        data.AddRange(GetETxtText(eTxtText)); // Текст
      }
      // Must run after all other bytes are added: the length counts the final array including
      // these two bytes, e.g. 4 + 2 + 20 text bytes = 26, so 28 is written.
      data.InsertRange(4, Consts.ConvertIntToByteArray(data.Count + 2, 2)); // Длина записи
      scale.WriteDir(Consts.Tables.Ingridient, data.ToArray());
    }

    /// <summary>
    /// Truncates to ingridientTextTotalLength, then splits into lines of ingridientTextLength; with
    /// defaults 510 and 34 that gives at most 15 lines, matching the line count passed to
    /// GetStrings.
    /// </summary>
    private byte[] GetETxtText(string eTxtText)
    {
      // проверка длины данных
      if (eTxtText.Length > this.ingridientTextTotalLength)
        eTxtText = eTxtText.Substring(0, this.ingridientTextTotalLength);
      List<byte> textData = new List<byte>();
      string[] strs = GetStrings(eTxtText, 15, this.ingridientTextLength);
      for (int i = 0; i < strs.Length; i++)
      {
        if (i > 0)
          textData.Add(13); // CR
        // Each line is prefixed by the configured size byte and its character count; the count is
        // a byte, so it holds only while ingridientTextLength stays within its 1 to 200 range.
        textData.AddRange(new byte[] {this.eTxtSize, (byte)strs[i].Length});// Размер шрифта  и длина строки
        textData.AddRange(Encoding.GetEncoding(866).GetBytes(strs[i])); // Строка
      }
      textData.Add(12); // FF
      return textData.ToArray();
    }

    /// <summary>
    /// Builds one article record: number, five flag bytes, price, label number, barcode, shelf life
    /// when positive, a packaging percentage of zero, tare, name lines, extended text, and a zero
    /// TAREXTND length. The set flag bits announce which of these blocks follow.
    /// </summary>
    private void WriteArticle(DataRow record)
    {
      int artNum = Convert.ToInt32(record["ARTNUM"]);
      if (Convert.ToInt32(record["DELFLAG"]) == 1)
      {
        scale.DeleteRecord(Consts.Tables.Article, artNum);
        return;
      }
      List<byte> data = new List<byte>();
      data.AddRange(Consts.ConvertDECToBCB(artNum, 4)); // Номер
      int shelfLife = 0;
      if (!(record["SHELFLIFE"] is DBNull))
        shelfLife = Convert.ToInt32(record["SHELFLIFE"]);
      byte makeFlags1 = 0;
      // ARTTYPE is read as a Quantity.QuantityTypes value; only Packaged sets bit 1, and every
      // other type leaves it clear.
      Quantity.QuantityTypes artType = (Quantity.QuantityTypes)(Convert.ToInt32(record["ARTTYPE"]));
      if (artType == Quantity.QuantityTypes.Packaged)
        makeFlags1 |= 1; // Вид номера: PLU (1) или ITEM_NUM (0)
      makeFlags1 |= 0x0; // Тип записи (2 - заяапись, 0 - удаление записи)
      // The shelf-life bit is set only for a positive value, and the 2-byte shelf life is written
      // further down only in that case.
      if (shelfLife > 0)
        makeFlags1 |= 4; // Наличие данных о сроке хранения
      makeFlags1 |= 16; //	наличие данных о цене
      makeFlags1 |= 64; //	наличие данных о шк
      data.Add(makeFlags1);
      byte makeFlags2 = 0;
      makeFlags2 |= 0x0; //наличие данных MAKE_FLAGS3
      makeFlags2 |= 0x0; //	наличие данных USE_BY_DATE
      makeFlags2 |= 0x0; //	наличие данных PREPAK_DATE
      makeFlags2 |= 0x0; //	наличие данных HALAL_NO
      makeFlags2 |= 0x0; //	наличие данных DPLU_FLAGS
      makeFlags2 |= 0x0; //	наличие данных NUTRI_FACTS
      makeFlags2 |= 0x0; //	наличие данных QTY_PRICE_WEIGTH_TYPL
      makeFlags2 |= 0x0; //	наличие данных ZFIELD
      data.Add(makeFlags2);
      byte makeFlags3 = 0;
      makeFlags3 |= 1; //наличие данных RECOGNIZE_METHOD
      makeFlags3 |= 0x0; //	наличие данных FLAGS3
      makeFlags3 |= 0x0; //	наличие данных SCALE_ADDR
      makeFlags3 |= 8; //	наличие данных FOOD_VALUE
      makeFlags3 |= 0x0; //	наличие данных UNIT_WEIGHT
      makeFlags3 |= 0x0; //	наличие данных TARE_PERSENTAGE
      makeFlags3 |= 64; //	наличие данных TAREXTND
      makeFlags3 |= 0x0; //	наличие данных CLISOFT
      data.Add(makeFlags3);
      byte makeFlags4 = 0;
      makeFlags4 |= 0x0; //	наличие данных ITM
      makeFlags4 |= 0x0; //	наличие данных USEBY_DLTA
      makeFlags4 |= 0x0; //		наличие данных PREP_DLTA
      makeFlags4 |= 0x0; //		наличие данных FILL_FACTOR
      makeFlags4 |= 0x0; //		наличие данных HLD_STB
      makeFlags4 |= 32; //		наличие данных FLAGSY
      makeFlags4 |= 0x0; //		наличие данных MRK_STB
      makeFlags4 |= 128; //		наличие данных SNAME
      data.Add(makeFlags4);
      byte makeFlags5 = 0;
      makeFlags5 |= 1; //	наличие данных REGNO
      makeFlags5 |= 0x0; //	наличие данных ALCVOL
      makeFlags5 |= 8; //	наличие данных FOOD_INFO
      makeFlags5 |= 0x0; //	наличие данных EXT_INFO
      makeFlags5 |= 0x0; //	наличие данных MULTPRT
      makeFlags5 |= 0x0; //	наличие данных FLAGS4
      makeFlags5 |= 0x0; //	наличие данных USRPRMS
      makeFlags5 |= 0x0; //	наличие данных EANIND
      data.Add(makeFlags5);
      data.AddRange(Consts.ConvertDECToBCB(Convert.ToInt32(record["ARTPRICE"]), 4)); // Цена
      data.Add((byte)this.labelNumber); // Номер этикетки
      // ARTCODE is taken as an integer, so leading zeros in it are lost before padding.
      string barCode = Convert.ToInt32(record["ARTCODE"]).ToString();
      if (barCode.Length > this.barCodeArtCodeLength)
        throw new ScaleException(String.Format(CultureStrings.ArtCodeToMuch, this.barCodeArtCodeLength));
      // Example with prefix "22", length 5 and ARTCODE 123: "22" + "00" + "123" gives "2200123",
      // which is then padded on the right to "220012300000". A longer prefix and code pair is
      // passed on unpadded.
      barCode = String.Format("{0}{1}{2}", this.barCodePrefix, new string('0', this.barCodeArtCodeLength - barCode.Length), barCode);
      if(barCode.Length<12)
        barCode += new string('0', 12 - barCode.Length);
      data.AddRange(Consts.ConvertDECToBCB(barCode));
      data.AddRange(new byte[] { 1 });
      if (shelfLife > 0)
        data.AddRange(Consts.ConvertDECToBCB(shelfLife, 2)); // Срок хранения
      data.AddRange(Consts.ConvertDECToBCB(0, 2)); // Процент упаковки
      int tareWeigth = 0;
      if (!(record["TAREWEIGHT"] is DBNull))
        tareWeigth = Convert.ToInt32(record["TAREWEIGHT"]);
      // The tare is rounded to the precision step first; a null TAREWEIGHT counts as 0.
      data.AddRange(Consts.ConvertDECToBCB(RoundTare(tareWeigth), 2)); // Вес тары
      string artName;
      // A null or empty short name falls back to ARTNAME, which is cast directly and so must not
      // be null.
      if (record["ARTSNAME"] is DBNull || ((string)record["ARTSNAME"]).Length == 0)
        artName = (string)record["ARTNAME"]; // Наименование
      else
        artName = (string)record["ARTSNAME"]; // Короткое наименование
      // 45 characters split into at most 2 lines of 24, e.g. a 45-character name becomes lines of
      // 24 and 21, each with font byte 7.
      if (artName.Length > 45)
        artName = artName.Substring(0, 45);
      string[] strs = GetStrings(artName, 2, 24);
      for (int i = 0; i < strs.Length; i++)
      {
        if (i > 0)
          data.Add(13); //CR
        data.AddRange(new byte[] { 7, (byte)strs[i].Length }); // Шрифт  и длина строки
        data.AddRange(Encoding.GetEncoding(866).GetBytes(strs[i])); // Строка
      }
      data.Add(12);// FF
      // The article's extended text is embedded with the same format and limits as a standalone
      // ETxt record, but only when ETXTTEXT is non-empty.
      if (!(record["ETXTTEXT"] is DBNull))
      {
        string eTxt = (string)record["ETXTTEXT"];
        if (!String.IsNullOrEmpty(eTxt))
          data.AddRange(GetETxtText(eTxt));
      }
      data.Add(0); // Длина блока данных для TAREXTND
      // Inserted last, as in WriteExtendedText, so the length covers the whole record including
      // the two length bytes.
      data.InsertRange(4, Consts.ConvertIntToByteArray(data.Count + 2, 2)); // Длина записи
      scale.WriteDir(Consts.Tables.Article, data.ToArray());
    }

    /// <summary>
    /// A DELFLAG of 1 deletes the key by KEYNUMBER. Otherwise the record is key number, length,
    /// article number and a zero ARTPRM length: 4 + 4 + 1 = 9 bytes, so 11 is written as the
    /// length.
    /// </summary>
    private void WriteFixedKey(DataRow record)
    {
      int number = Convert.ToInt32(record["KEYNUMBER"]);
      if (Convert.ToInt32(record["DELFLAG"]) == 1)
      {
        scale.DeleteRecord(Consts.Tables.FixedKey, number);
        return;
      }
      List<byte> data = new List<byte>();
      data.AddRange(Consts.ConvertDECToBCB(number, 4)); // Номер
      int artNum = Convert.ToInt32(record["ARTNUM"]);
      data.AddRange(Consts.ConvertDECToBCB(artNum, 4)); //Номер артикула
      data.Add(0); // Длина блока данных для ARTPRM
      data.InsertRange(4, Consts.ConvertIntToByteArray(data.Count + 2, 2)); // Длина записи
      scale.WriteDir(Consts.Tables.FixedKey, data.ToArray());
    }

    /// <summary>
    /// Sends the text records before the print format, using the file names set through Parameters.
    /// </summary>
    private void WriteStdLabel()
    {
      WriteTextData();
      WritePrintFormat();
    }

    /// <summary>
    /// A missing or unreadable label file yields an empty list, in which case the built-in
    /// Consts.PrintFormatData is sent instead; the trailing-byte check applies to either source.
    /// </summary>
    private void WritePrintFormat()
    {
      // по умолчанию используем стандартный формат печати
        List<byte> printFormat = this.GetFileData(labelDataFileName);
        if(printFormat.Count==0)
          printFormat.AddRange(Consts.PrintFormatData);
        // последний байт формата печати при записи удаляем, это маркер конца данных формата печати
        if(printFormat[printFormat.Count-1]==226)
          printFormat.RemoveAt(printFormat.Count - 1);
        scale.WriteDir(Consts.Tables.PrintFormat, printFormat.ToArray());
    }

    /// <summary>
    /// Adds a trailing separator when absent, so the result can be joined directly with a bare file
    /// name in GetFileData.
    /// </summary>
    private string BaseDirectory
    {
      get
      {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        if(!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
          dir=String.Concat(dir, Path.DirectorySeparatorChar.ToString());
        return dir;
      }
    }

    /// <summary>
    /// Splits the data after every byte 12 and sends each piece as its own Text record, terminator
    /// included; bytes after the last 12 are not sent.
    /// </summary>
    private void WriteTextData()
    {
      // по умолчанию используем стандартный формат печати
      List<byte> textData = this.GetFileData(textDataFileName);
      if (textData.Count == 0)
        textData.AddRange(Consts.TextData);
      List<List<byte>> textDatas = new List<List<byte>>();
      List<byte> textDataRecord= new List<byte>();
        foreach(byte b in textData)
        {
          textDataRecord.Add(b);
          if (b == 12)
          {
            textDatas.Add(textDataRecord);
            textDataRecord = new List<byte>();
          }
        }
        foreach(List<byte>recordData in textDatas)
          scale.WriteDir(Consts.Tables.Text, recordData.ToArray());
    }

    /// <summary>
    /// Tries the name as given first, then relative to the application base directory; if neither
    /// exists, or the name is empty, the result is empty.
    /// </summary>
    private List<byte> GetFileData(string dataFileName)
    {
      List<byte> data = new List<byte>();
      if (!String.IsNullOrEmpty(dataFileName))
      {
        string fileName = String.Empty;
        if (File.Exists(dataFileName))
          fileName = dataFileName;
        else
          if (File.Exists(BaseDirectory + dataFileName))
          fileName = BaseDirectory + dataFileName;
        if (!String.IsNullOrEmpty(fileName))
        {
          using (FileStream stream = File.OpenRead(fileName))
          {
            byte[] buf = new byte[2];
            // The file is hex text: every two ASCII characters become one byte, e.g. "0C" gives
            // 12.
            while (stream.Read(buf, 0, buf.Length) > 0)
              data.Add(Byte.Parse(Encoding.ASCII.GetString(buf), NumberStyles.HexNumber));
          }
        }
      }
      return data;
    }

    /// <summary>
    /// Takes up to stringCount slices of stringLength characters. An empty input yields one empty
    /// string, and a length that is an exact multiple of stringLength yields a trailing empty slice
    /// while the count limit allows.
    /// </summary>
    private string[] GetStrings(string strData, int stringCount, int stringLength)
    {
      List<string> strings = new List<string>();
      for (int i = 0; i < stringCount; i++)
      {
        if (strData.Length < i * stringLength)
          break;
        string str = strData.Substring(i * stringLength, strData.Length - i * stringLength);
        if (str.Length > stringLength)
          str = str.Substring(0, stringLength);
        // Replaces Cyrillic і and І with the Latin letters before the caller encodes the line in
        // code page 866.
        str = str.Replace('і', 'i');
        str = str.Replace('І', 'I');
        strings.Add(str);
      }
      return strings.ToArray();
    }

    /// <summary>
    /// Rounds the tare down to a multiple of precision, e.g. precision 2 and tare 7: (2 + 7) % 2 =
    /// 1, so 6; precision 5 and tare 13: 18 % 5 = 3, so 10. Exact multiples are returned unchanged.
    /// </summary>
    private int RoundTare(int tareWeigth)
    {
      int remains = (precision + tareWeigth) % precision;
      if (remains != 0)
        if (precision / remains > 0)
          tareWeigth -= remains;
        else
          tareWeigth += (precision - remains);
      return tareWeigth;
    }

    /// <summary>
    /// Returns null for a size with no entry in eTxtSizes.
    /// </summary>
    private string GetETxtSizeDescription(int size)
    {
      if (this.eTxtSizes.ContainsKey(size))
        return this.eTxtSizes[size];
      return null;
    }
    /// <summary>
    /// Lists the descriptions in the dictionary's enumeration order, which is the choice list of
    /// the ETxtSize parameter.
    /// </summary>
    private string[] GetETxtSizeDescriptions()
    {
      List<string> descriptions = new List<string>();
      foreach (int i in eTxtSizes.Keys)
        descriptions.Add(eTxtSizes[i]);
      return descriptions.ToArray();
    }

    /// <summary>
    /// Reverse lookup of a description by exact string match, returning 5 when nothing matches.
    /// </summary>
    private byte GetETxtSizeByDescription(string description)
    {
      foreach (int i in eTxtSizes.Keys)
        if (eTxtSizes[i] == description)
          return (byte)i;
      return 5;
    }
  }
  }

namespace QuaneRen.Devices.Scales.Digi
{
  /// <summary>
  /// Same driver behaviour as DigiScaleNative; only the friendly name and the device identifier
  /// string are overridden.
  /// </summary>
  public class DigiSM5000 : DigiScaleNative
  {
    public override string DeviceFriendlyName
    {
      get { return CultureStrings.DigiSM5000FriendlyName; }
    }
    public override string DeviceName
    {
      get { return "12884138-B0E1-4494-80D6-F38C83883A9E"; }
    }

  }
}
