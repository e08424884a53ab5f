/*
 * Wraps one goods line of a document, built either from a stored LOCALDOCITEMSRow (checked by
 * CheckRow) or from a Pack, and written back to a row by SetRowData. Quantity, expected quantity,
 * net and VAT prices, net and VAT sums, and discount are kept consistent. Each public setter
 * demands modify permission, changes the fields, then calls the private SetChanged and
 * RecalculateSum wrappers. These wrappers reach the owning Document only while RaiseDocumentEvents
 * is set. An item whose pack is unknown carries either a barcode or an article code, and
 * ReplaceUnknown uses whichever one it has to look up the real pack.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Represent a docuemnt's good item in object form.
	/// </summary>
	public sealed class GoodItem : DocumentItem
	{
		private int artID = 0;
		private int artCode = 0;
		private string artName = "";
		private int packID = 0;
		private string packName = "";
		/// <summary>
		/// Falls back to Fractional until a row or pack supplies the type; quantMask has no
		/// initializer and stays at its enum default when a row leaves it null, which CheckRow
		/// allows only for non-Packed types.
		/// </summary>
		private Quantity.QuantityTypes packDType = Quantity.QuantityTypes.Fractional;
		private Quantity.PartialTypes quantMask;
		private int unitID = 0;
		private string unitName = "";
		/// <summary>
		/// The stored rate of the article's tax group; TaxGrpRate exposes it only when the document
		/// uses VAT.
		/// </summary>
		private Percent taxGrpRate = new Percent(0);
		/// <summary>
		/// Shared zero rate returned by TaxGrpRate for documents without VAT.
		/// </summary>
		private static readonly Percent zeroTaxGrpRate = new Percent(0);
		private Quantity itemQuantity;
		private Quantity itemExpectedQuantity;
		private Money itemPrice = new Money();
		private Money itemPriceVAT = new Money();
		private Money itemSum = new Money();
		private Money itemSumVAT = new Money();
		private Money itemDiscountSum = new Money();
		private string barcode = "";

		internal GoodItem(Document document, 
			DocumentDataSet.LOCALDOCITEMSRow row): base(document, row)
		{
			// Rejects rows missing required columns before any field is read, so the unguarded
			// reads below cannot hit nulls.
			CheckRow(row);

			artID = row.ARTID;
			artCode = row.ARTCODE;
			packID = row.PACKID;
			if (!row.IsARTNAMENull())
			{
				artName = row.ARTNAME;
			}
			if (!row.IsPACKNAMENull())
			{
				packName = row.PACKNAME;
			}
			if (!row.IsQUANTMASKNull())
			{
				quantMask = TypeConverter.ToPartialTypes(row.QUANTMASK);
			}
			packDType = TypeConverter.ToQuantityTypes(row.PACKDTYPE);
			unitID = row.UNITID;
			if (!row.IsUNITNAMENull())
			{
				unitName = row.UNITNAME;
			}
			taxGrpRate = new Percent((uint)row.TAXGRPRATE);
			if (!row.IsQUANTITYNull())
			{
				// Both quantities are built with the row's type and mask so later IsSimilar checks
				// in the setters compare against the right kind; a null column becomes zero rather
				// than an empty object.
				itemQuantity = new Quantity(row.QUANTITY, packDType, quantMask);
			}
			else
			{
				itemQuantity = new Quantity(0, packDType, quantMask);
			}
			itemQuantity.UnitName = unitName;
			if (!row.IsEXPECTEDQUANTITYNull())
			{
				itemExpectedQuantity = new Quantity(row.EXPECTEDQUANTITY, 
					packDType, quantMask);
			}
			else
			{
				itemExpectedQuantity = new Quantity(0, packDType, quantMask);
			}
			itemExpectedQuantity.UnitName = unitName;
			if (!row.IsPRICENull())
			{
				itemPrice = new Money(row.PRICE);
			}
			if (!row.IsPRICEVATNull())
			{
				itemPriceVAT = new Money(row.PRICEVAT);
			}
			if (!row.IsITEMSUMNull())
			{
				itemSum = new Money(row.ITEMSUM);
			}
			if (!row.IsITEMSUMVATNull())
			{
				itemSumVAT = new Money(row.ITEMSUMVAT);
			}
			if (!row.IsDISCSUMNull())
			{
				itemDiscountSum = new Money(row.DISCSUM);
			}
			if (!row.IsBARCODENull())
			{
				barcode = row.BARCODE;
			}
		}

		internal GoodItem(Document document, Pack pack, int docItemNum)
			: base(document, docItemNum)
		{
			// SetPack fills identity, names, unit and tax rate from the pack, and resets the
			// quantities and money fields when any of these differ from the defaults.
			SetPack(pack);
		}

		/// <summary>
		/// Check whether the pack of a good item is unknown.
		/// </summary>
		public bool IsUnknown
		{
			get
			{
				return PackID == DocumentHelper.UnknownID;
			}
		}

		/// <summary>
		/// Try to replace an unknown pack with the correct 
		/// one.
		/// </summary>
		/// <returns>True if the pack is replaced successfully;
		/// otherwise false.</returns>
		public bool ReplaceUnknown()
		{
			System.Collections.Generic.KeyValuePair<Pack, Quantity>[] packs = null;
			// Only items on the unknown pack can be resolved.
			if (!IsUnknown)
			{
				return false;
			}

			// Check for ambiguity
			if ((Barcode.Length == 0) && (artCode == DocumentHelper.UnknownID))
			{
				return false;
			}
			if ((Barcode.Length != 0) && (artCode != DocumentHelper.UnknownID))
			{
				return false;
			}

			// Load the correct packs.
			if (Barcode.Length != 0)
			{
				// A barcode lookup returns each matching pack paired with a quantity; that
				// quantity is used below when the barcode is masked.
				packs = Pack.FindQuantityByBarcode(Barcode, Document.Session);
			}
			else
			{
				Art art = Art.FindByCode(ArtCode, Document.Session);
				if (art == null)
				{
					return false;
				}
				Pack[] artPacks = art.LoadPacks();
				// An article with several packs cannot say which one was meant, so the art code
				// path only resolves articles with a single pack, paired with a quantity of 1.
				if (artPacks.Length != 1)
				{
					// We can only use the artcode for replacing when
					// there's only one pack
					return false;									
				}
				packs = new System.Collections.Generic.KeyValuePair<Pack, Quantity>[1];
				packs[0] = new System.Collections.Generic.KeyValuePair<Pack, Quantity>(artPacks[0], new Quantity(1m, artPacks[0].PackDType, artPacks[0].QuantMask));
			}

			// There must be exactly one suitable pack.
			if (packs.Length != 1)
			{
				return false;
			}

			// calculate quantity
			Quantity qty;
			try
			{
				// A masked barcode yields a per-pack quantity that is multiplied by the amount
				// already recorded; this only makes sense if the recorded amount is fractional.
				if ((Barcode.Length != 0) && Barc.IsMaskedBarcode(Barcode, Document.Session))
				{
					// This is a masked barcode. This barcode contains
					// quantity (in fractional units)
					if (PackDType != Quantity.QuantityTypes.Fractional)
					{
						return false;
					}
					qty = packs[0].Value * PackQuantity.Amount;
				}
				else if (((packs[0].Key.PackDType == Quantity.QuantityTypes.Fractional) && 
					(PackDType == Quantity.QuantityTypes.Fractional)) || 
					((packs[0].Key.PackDType == Quantity.QuantityTypes.Packed) && 
					(PackDType == Quantity.QuantityTypes.Fractional)))
				{
					qty = new Quantity(
						(decimal)itemQuantity.Amount, packs[0].Key.PackDType, packs[0].Key.QuantMask);
				}
				else
				{
					// Packed to Packed - not supported because packed quantity
					// cannot be converted to exact quantity.
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}

			// Get price.
			Money price = Price;

			// Now replace the pack
			return ReplaceUnknown(packs[0].Key, qty, price);
		}

		/// <summary>
		/// Replace an unknown pack of this item with the supplied parameterx.
		/// </summary>
		/// <param name="pack">New pack.</param>
		/// <param name="quantity">New quantity.</param>
		/// <param name="price">New price.</param>
		/// <returns>True if the pack is replaced successfully;
		/// otherwise false.</returns>
		/// <remarks>The supplied quantity must match the pack type.</remarks>
		public bool ReplaceUnknown(Pack pack, Quantity quantity, Money price)
		{
			try
			{
				// Throws PermissionException when modification is denied; the catch below logs it
				// and rethrows.
				Document.DemandModifyPermission();

				if (!IsUnknown || pack.IsUnknown)
				{
					return false;
				}
				// The supplied quantity must have the same kind as a zero quantity of the new
				// pack; otherwise the PackQuantity setter would reject it after the pack was
				// already switched.
				if (!(new Quantity(0m, pack.PackDType, pack.QuantMask)).
					IsSimilar(quantity))
				{
					return false;
				}

				// Order matters: SetPack resets the quantity to the new pack's type, so the
				// PackQuantity assignment passes its similarity check; Price is set last so the
				// sums are recomputed with the new quantity.
				SetPack(pack);
				PackQuantity = quantity;
				Price = price;

				return true;
			}
			catch (PermissionException ex)
			{
				// Denied permission is logged as a permission violation with the DenyAction code,
				// any other failure with ModifyFail; both are rethrown to the caller. The same
				// pattern guards every setter below.
				Log.Write(ex, Log.MessageType.PermissionViolation,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
					Document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
					Document.Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Artcile's ID.
		/// </summary>
		public int ArtID
		{
			get
			{
				return artID;
			}
		}

		/// <summary>
		/// Artcile's Code.
		/// </summary>
		public int ArtCode
		{
			get
			{
				return artCode;
			}
			set
			{
				try
				{
                    Document.DemandModifyPermission();

					CheckModifiable();
					// The code may only be typed in for an unknown pack; a known pack takes its
					// code from its article.
					if (!IsUnknown)
					{
						throw new DocumentException(
							CultureStrings.GoodItemArtCodeSetInvalid);
					}
					// The barcode is cleared so ReplaceUnknown sees only the art code and does not
					// reject the item as ambiguous.
					artCode = value;
					// Clear the barcode for good
					barcode = "";
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, 
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Unit's ID.
		/// </summary>
		public int UnitID
		{
			get
			{
				return unitID;
			}
		}

		/// <summary>
		/// Unit's name.
		/// </summary>
		public string UnitName
		{
			get
			{
				return unitName;
			}
		}

		/// <summary>
		/// Article's name.
		/// </summary>
		public string ArtName
		{
			get
			{
				return artName;
			}
		}

		/// <summary>
		/// Pack's name.
		/// </summary>
		public string PackName
		{
			get
			{
				return packName;
			}
		}

		/// <summary>
		/// Pack's type.
		/// </summary>
		public Quantity.QuantityTypes PackDType
		{
			get
			{
				return packDType;
			}
		}

		/// <summary>
		/// Pack's quantitity exepression mask.
		/// </summary>
		public Quantity.PartialTypes QuantMask
		{
			get
			{
				return quantMask;
			}
		}

		/// <summary>
		/// Used when recalculating sum total.
		/// </summary>
		public Percent TaxGrpRate
		{
			get
			{
                // Without VAT the effective rate is zero, so every VAT price and sum computed from
                // it equals its net counterpart.
                if (!Document.UseVAT)
                {
                    return zeroTaxGrpRate;
                }
				return RealTaxGrpRate;
			}
		}

		/// <summary>
		/// Pack's id.
		/// </summary>
		public int PackID
		{
			get
			{
				return packID;
			}
		}

		/// <summary>
		/// Pack.
		/// </summary>
		public Pack Pack
		{
			set
			{
				try
				{
					Document.DemandModifyPermission();
					// Unlike ReplaceUnknown, this path does no unknown-pack or quantity check;
					// SetPack alone decides whether the values survive.
					SetPack(value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Pack's quantity.
		/// </summary>
		public Quantity PackQuantity
		{
			get
			{
				return itemQuantity;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();

					// Check quantity type
					if (!PackQuantity.IsSimilar(value))
					{
						throw new ArgumentException(
							CultureStrings.InvalidQuantityType);
					}

					// Both sums are recomputed from the unchanged prices before the quantity is
					// stored.
					itemSum = value * Price;
					itemSumVAT = value * PriceVAT;

					itemQuantity = value;
					// The unit name is copied onto the new quantity so it matches the item's unit
					// whatever the caller passed.
					itemQuantity.UnitName = unitName;

					SetChanged();

					RecalculateSum();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

        public void SetZeroPackQuantity()
        {
            // Goes through the PackQuantity setter, so permission, modifiability and sum
            // recalculation all apply.
            PackQuantity =
				new Quantity(0, PackDType, QuantMask);
        }

		/// <summary>
		/// Pack's expected quantity.
		/// </summary>
		public Quantity PackExpectedQuantity
		{
			get
			{
				return itemExpectedQuantity;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();

					// Check quantity type
					if (!PackExpectedQuantity.IsSimilar(value))
					{
						throw new ArgumentException(
							CultureStrings.InvalidQuantityType);
					}

					itemExpectedQuantity = value;
					itemExpectedQuantity.UnitName = unitName;

					SetChanged();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

        public void SetZeroPackExpectedQuantity()
        {
            PackExpectedQuantity =
                new Quantity(0, PackDType, QuantMask);
        }

		public Quantity PackDifference
		{
			get
			{
				// Positive when more was recorded than expected, negative for a shortage.
				return PackQuantity - PackExpectedQuantity;
			}
		}

		/// <summary>
		/// Pack's price.
		/// </summary>
		public Money Price
		{
			get
			{
				return itemPrice;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();
					// SetLocalPrice derives the VAT price from the net price and the effective
					// rate, then both sums from the current quantity.
					SetLocalPrice(value);
					SetChanged();
					RecalculateSum();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Pack's price vat.
		/// </summary>
		public Money PriceVAT
		{
			get
			{
				return itemPriceVAT;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();
					itemPriceVAT = value;
					// The net price is the VAT price minus its tax part at the effective rate;
					// both sums then follow from the current quantity.
					itemPrice = itemPriceVAT - itemPriceVAT.GetInTax(TaxGrpRate);
					itemSum = PackQuantity * itemPrice;
					itemSumVAT = PackQuantity * itemPriceVAT;
					SetChanged();
					RecalculateSum();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, 
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Item's total.
		/// </summary>
		public Money Sum
		{
			get
			{
				return itemSum;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();
					// A nonzero sum on an empty quantity cannot be turned into a price, because
					// prices are derived by dividing by the quantity.
					if (PackQuantity.IsEmpty && value.Amount != 0)
					{
						throw new DocumentException(
							CultureStrings.QuantityIsEmpty);
					}
					if (value.Amount != 0)
					{
						itemSum = value;
						// The VAT sum is derived from the net sum with the Money plus Percent
						// operator, and each price is its sum divided by the quantity.
						itemSumVAT = itemSum + TaxGrpRate;

						itemPrice = itemSum / PackQuantity;
						itemPriceVAT = itemSumVAT / PackQuantity;
					}
					else
					{
						// A zero sum clears both prices and both sums rather than dividing zero by
						// the quantity.
						itemPrice = new Money(0);
						itemPriceVAT = new Money(0);
						itemSum = new Money(0);
						itemSumVAT = new Money(0);
					}
					SetChanged();
					RecalculateSum();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Item's Total VAT.
		/// </summary>
		public Money SumVAT
		{
			get
			{
				return itemSumVAT;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();
					if (PackQuantity.IsEmpty && value.Amount != 0) 
					{
						throw new DocumentException(
							CultureStrings.QuantityIsEmpty);
					}
					if (value.Amount != 0)
					{
						itemSumVAT = value;
						// The net sum is the VAT sum minus its tax part; the prices follow by
						// dividing by the quantity, as in the Sum setter.
						itemSum = itemSumVAT - value.GetInTax(TaxGrpRate);

						itemPrice = itemSum / PackQuantity;
						itemPriceVAT = itemSumVAT / PackQuantity;
					}
					else
					{
						itemPrice = new Money(0);
						itemPriceVAT = new Money(0);
						itemSum = new Money(0);
						itemSumVAT = new Money(0);
					}
					SetChanged();
					RecalculateSum();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Item's discount.
		/// </summary>
		public Money Discount
		{
			get
			{
				return itemDiscountSum;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();

					// Only the discount is stored; Sum and SumVAT are left as they are, and
					// SumTotal and SumTotalVAT apply the discount when read.
					itemDiscountSum = value;
					SetChanged();
					RecalculateSum();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, 
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Sum total of this item.
		/// </summary>
		public Money SumTotal
		{
			get
			{
				// The discount is taken as a VAT-inclusive amount: only its net part is subtracted
				// from the net sum.
				return CalculateSumTotal(Sum, Discount, TaxGrpRate);
            }
		}

		/// <summary>
		/// Sum total VAT of this item.
		/// </summary>
		public Money SumTotalVAT
		{
			get
			{
				return SumVAT - Discount;
			}
		}

		/// <summary>
		/// This item's bar code.
		/// </summary>
		public string Barcode
		{
			get
			{
				return barcode;
			}
			set
			{
				try
				{
					Document.DemandModifyPermission();

					CheckModifiable();
					barcode = value;

					// For an unknown pack, a barcode and an art code are mutually exclusive, so
					// setting a barcode resets the code to the unknown marker.
					if (IsUnknown)
					{
						artCode = DocumentHelper.UnknownID;
					}
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.PermissionViolation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
						Document.Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, 
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
						Document.Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Tells whether the recorded quantity is out of tolerance against the expected one, using
		/// bounds supplied by the document.
		/// </summary>
		public bool HasQuantityDifference
		{
			get
			{
				// Documents that do not implement IQuantityDifferenceSupport, or turn the check
				// off, never report a difference.
				if (!CheckQuantityDifference)
				{
					return false;
				}

				int differenceValue;

				Quantity differenceQty = PackExpectedQuantity;
				// Expected minus recorded, so a positive value is a shortage. For example,
				// expected 10 and recorded 7 give 3, which is reported when the low bound is 2.
				differenceValue =
					differenceQty.Amount - PackQuantity.Amount;
				// Fractional amounts use the plain bounds; every other type uses the partial
				// bounds.
				if (PackDType == Quantity.QuantityTypes.Fractional)
				{
					if (differenceValue > LowDifferenceBound)
					{
						return true; 
					}
				}
				else
				{
					if (differenceValue > LowPartialDifferenceBound)
					{
						return true; 
					}
				}
				// Negated to get the excess, recorded minus expected, which is checked against the
				// high bound.
				differenceValue =
					-differenceValue;
				if (PackDType == Quantity.QuantityTypes.Fractional)
				{
					if (differenceValue > HiDifferenceBound)
					{
						return true; 
					}
				}
				else
				{
					if (differenceValue > HiPartialDifferenceBound)
					{
						return true; 
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Reapplies the stored net price so the VAT price and sums follow the current effective
		/// rate. Callers that update many items can pass false and recalculate the document total
		/// once.
		/// </summary>
		internal void RecalculateItemSum(bool recalculateDocSum)
		{
			try
			{
				Document.DemandModifyPermission();

				CheckModifiable();
				SetLocalPrice(Price);
				SetChanged();
				if (recalculateDocSum)
				{
					RecalculateSum();
				}
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.PermissionViolation,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DenyAction,
					Document.Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, 
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ModifyFail,
					Document.Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// The stored rate regardless of the document's VAT setting; this is what SetRowData
		/// persists.
		/// </summary>
		internal Percent RealTaxGrpRate
		{
			get
			{
				return taxGrpRate;
			}
		}

		/// <summary>
		/// Copies every field into the row, the inverse of the row constructor; nullable columns
		/// are always written with a value, empty strings and zeros included.
		/// </summary>
		internal void SetRowData(DocumentDataSet.LOCALDOCITEMSRow row)
		{
			row.DOCID = Document.DocID;
			row.DOCITEMNUM = DocItemNum;
			row.ARTID = artID;
			row.ARTCODE = artCode;
			row.PACKID = packID;
			row.ARTNAME = artName;
			row.PACKNAME = packName;
			row.QUANTMASK = (int)quantMask;
			row.PACKDTYPE = (int)packDType;
			row.UNITID = unitID;
			// The unit name is taken from the quantity object rather than from unitName.
			row.UNITNAME = itemQuantity.UnitName;
			// Stored from the real rate, not the VAT-dependent one, so reading the row back
			// restores it.
			row.TAXGRPRATE = (int)taxGrpRate.Amount;
			row.QUANTITY = itemQuantity.Amount;
			row.PRICE = itemPrice.DecimalAmount;
			row.PRICEVAT = itemPriceVAT.DecimalAmount;
			row.ITEMSUM = itemSum.DecimalAmount;
			row.ITEMSUMVAT = itemSumVAT.DecimalAmount;
			row.BARCODE = barcode;
			row.DISCSUM = itemDiscountSum.DecimalAmount;
			row.EXPECTEDQUANTITY = itemExpectedQuantity.Amount;
		}

		/// <summary>
		/// With sum S, discount D and T the tax part of D at the rate, the result is S − D + T,
		/// which is S minus the net part of the discount.
		/// </summary>
		internal static Money CalculateSumTotal(Money sum, 
			Money discount, Percent taxGrpRate)
		{
			return sum - discount + discount.GetInTax(taxGrpRate);
		}

		/// <summary>
		/// Each bound reads from the document's IQuantityDifferenceSupport and returns 0 when the
		/// document does not implement it.
		/// </summary>
		private int LowDifferenceBound
		{
			get
			{
				IQuantityDifferenceSupport support = 
					Document as IQuantityDifferenceSupport;
				if (support == null)
				{
					return 0;
				}
				return support.LowDifferenceBound;
			}
		}

		private int LowPartialDifferenceBound
		{
			get
			{
				IQuantityDifferenceSupport support =
					Document as IQuantityDifferenceSupport;
				if (support == null)
				{
					return 0;
				}
				return support.LowPartialDifferenceBound;
			}
		}

		private int HiDifferenceBound
		{
			get
			{
				IQuantityDifferenceSupport support =
					Document as IQuantityDifferenceSupport;
				if (support == null)
				{
					return 0;
				}
				return support.HiDifferenceBound;
			}
		}

		private int HiPartialDifferenceBound
		{
			get
			{
				IQuantityDifferenceSupport support =
					Document as IQuantityDifferenceSupport;
				if (support == null)
				{
					return 0;
				}
				return support.HiPartialDifferenceBound;
			}
		}

		private bool CheckQuantityDifference
		{
			get
			{
				IQuantityDifferenceSupport support =
					Document as IQuantityDifferenceSupport;
				if (support == null)
				{
					return false;
				}
				return support.CheckQuantityDifference;
			}
		}


		/// <summary>
		/// Validates the columns that the row constructor reads without a null check.
		/// </summary>
		static void CheckRow(DocumentDataSet.LOCALDOCITEMSRow row)
		{
			if (row.IsARTIDNull())
			{
				throw new MPException(CultureStrings.ArtIDIsNull);
			}
			if (row.IsARTCODENull())
			{
				throw new MPException(CultureStrings.ArtCodeIsNull);
			}
			if (row.IsPACKIDNull())
			{
				throw new MPException(CultureStrings.PackIDIsNull);
			}
			if (row.IsPACKDTYPENull())
			{
				throw new MPException(CultureStrings.PackDTypeIsNull);
			}
			// The mask may be null only for quantities that are not Packed, since packed
			// quantities need it.
			if (row.IsQUANTMASKNull() && 
				(TypeConverter.ToQuantityTypes(row.PACKDTYPE) == 
				Quantity.QuantityTypes.Packed))
			{
				throw new MPException(CultureStrings.QuantMaskIsNull);
			}
			if (row.IsUNITIDNull())
			{
				throw new MPException(CultureStrings.UnitIDIsNull);
			}
			if (row.IsTAXGRPRATENull())
			{
				throw new MPException(CultureStrings.TaxGrpRateIsNull);
			}
		}

		private void SetPack(Pack pack)
		{
			// The modifiable check runs before any field is touched, so a rejected call leaves the
			// item unchanged.
			CheckModifiable();
			SetChanged();

			// If any of pack, type, mask, unit or tax rate changes, the old quantities and money
			// no longer fit, so all of them reset to zero. A pack that matches on all of these
			// keeps the existing values.
			if ((packID != pack.PackID) || 
				(packDType != pack.PackDType) || 
				(quantMask != pack.QuantMask) || 
                (unitID != pack.Unit.UnitID) ||
                (taxGrpRate != pack.Art.TaxGrp.TaxGrpRate))
			{
				packID = pack.PackID;
				quantMask = pack.QuantMask;
				packDType = pack.PackDType;
				unitID = pack.Unit.UnitID;
				taxGrpRate = pack.Art.TaxGrp.TaxGrpRate;

				itemQuantity =
					new Quantity(0, packDType, quantMask);

				itemExpectedQuantity =
					new Quantity(0, packDType, quantMask);

				itemPrice = new Money();
				itemPriceVAT = new Money();
				itemSum = new Money();
				itemSumVAT = new Money();
				itemDiscountSum = new Money();
			}
			// Descriptive fields and names are refreshed in every case.
			artID = pack.Art.ArtID;
			artName = pack.Art.ArtAnyName;
			packName = pack.PackName;
			artCode = pack.Art.ArtCode;
			unitName = pack.Unit.UnitName;
			itemQuantity.UnitName = pack.Unit.UnitName;
			// A known pack needs no barcode, and clearing it keeps the item from carrying a
			// barcode that belongs to the replaced unknown pack.
			barcode = "";
		}

		void RecalculateSum()
		{
			// The RaiseDocumentEvents guard in these three wrappers lets the item change without
			// the document recalculating totals, being marked changed or checking modifiability.
			if (!RaiseDocumentEvents)
			{
				return;
			}
			Document.RecalculateSum();
		}

		private void SetChanged()
		{
			if (!RaiseDocumentEvents)
			{
				return;
			}
			Document.SetChanged();
		}

		private void CheckModifiable()
		{
			if (!RaiseDocumentEvents)
			{
				return;
			}
			Document.CheckModifiable();
		}

		private void SetLocalPrice(Money price)
		{
			itemPrice = price;
			// The VAT price is derived from the net price with the Money plus Percent operator at
			// the effective rate.
			itemPriceVAT = price + TaxGrpRate;

			itemSum = PackQuantity * price;
			itemSumVAT = PackQuantity * itemPriceVAT;
		}
	}
}
