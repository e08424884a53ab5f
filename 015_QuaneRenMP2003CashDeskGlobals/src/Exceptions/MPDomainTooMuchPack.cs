/*
 * An exception that carries an item code, the package ids issued, and an optional barcode id, with
 * a flag saying whether the barcode applies. It writes these four values alongside the base
 * exception data and reads them back when deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.CashDesk.Globals.Exceptions {
  /// <summary>
  /// Too many packages issued for an item, optionally at a given barcode.
  /// </summary>
  [Serializable()]
  public class MPDomainTooMuchPack : MPDomainException {
    private string articleCode; // Item code.
    private int[] packagesId; // Packages issued.
    private int barcId; // At this barcode.
    private bool useBarcId; // Taking into account the barcode.

    /// <summary>
    /// Reads the same four keys that GetObjectData writes, so renaming a key on one side breaks the
    /// other.
    /// </summary>
    public MPDomainTooMuchPack(SerializationInfo si, StreamingContext ctx) : base(si, ctx) {
      articleCode = si.GetString("articleCode");
      packagesId  = (int[])si.GetValue("packagesId", typeof(int[]));
      barcId      = si.GetInt32("barcId");
      useBarcId   = si.GetBoolean("useBarcId");
    }

    public override void GetObjectData(SerializationInfo si, StreamingContext ctx) {
      base.GetObjectData(si, ctx);
      si.AddValue("articleCode", articleCode);
      si.AddValue("packagesId", packagesId, typeof(int[]));
      si.AddValue("barcId", barcId);
      si.AddValue("useBarcId", useBarcId);
    }

    /// <summary>
    /// Sets useBarcId to true so callers know barcId is meaningful.
    /// </summary>
    public MPDomainTooMuchPack(string message, string articleCode, int[] packagesId, int barcId) : base(message) {
      this.articleCode = articleCode;
      this.packagesId  = packagesId;
      this.barcId      = barcId;
      useBarcId        = true;
    }

    /// <summary>
    /// Stores barcId as 0 with useBarcId false, so callers should test UseBarcId instead of
    /// comparing BarcId with zero.
    /// </summary>
    public MPDomainTooMuchPack(string message, string articleCode, int[] packagesId) : base(message) {
      this.articleCode = articleCode;
      this.packagesId  = packagesId;
      this.barcId      = 0;
      useBarcId        = false;
    }

    public string ArticleCode {
      get {
        return articleCode;
      }
    }

    public int[] PackagesId {
      get {
        return packagesId;
      }
    }

    public int BarcId {
      get {
        return barcId;
      }
    }

    public bool UseBarcId {
      get {
        return useBarcId;
      }
    }
  }
  
}
