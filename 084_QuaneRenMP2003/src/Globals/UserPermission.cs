/*
 * Builds, once per process, a static catalogue of the actions that can be granted on each
 * securable object, along with the display text for each action, and answers lookups against it.
 * The static constructor fills two stores. The first is a hashtable from seven document objects to
 * their permission lists, read only by IsPermissionSupported. The second is a flat list of groups
 * holding PermissionGroup entries, read by GetGroups, GetPermissions and GetObjectName. Both
 * stores come from the same private list builders, which turn each flag into a flag/text pair
 * through GetPermissionPair. This class changes neither store after initialization, so its public
 * methods only read.
 */
namespace QuaneRen.MP2003.Globals
{
	using System;
    using System.Collections.Generic;
	using System.Collections;

	/// <summary>
	/// Every member is static and no instance state exists. The class defines the flag bits, the
	/// objects they apply to, and which bits each object offers, each paired with the text to show
	/// for it.
	/// </summary>
	public class UserPermission
	{
		#region Permission enull

		/// <summary>
		/// Each base member owns one bit, from 0x1 up to 0x1000000, so members can be OR-ed into a
		/// mask and tested with a bitwise AND; for example, Browse | Modify is 0x9. The alias
		/// members further down reuse these numbers and add no bits. Every lookup in this class
		/// compares by equality, so it accepts a single bit, never a combined mask.
		/// </summary>
		[Flags]
		public enum Permission
		{
			Browse              = 0x00000001,
			Create              = 0x00000002,
			Delete              = 0x00000004,
			Modify				= 0x00000008,
			BrowseDeleted		= 0x00000010,
			Restore				= 0x00000020,
			CreateTask			= 0x00000040,
			DeleteTask			= 0x00000080,
			ImportTaskResult	= 0x00000100,
			ModifyTaskResult	= 0x00000200,
			CloseDocument		= 0x00000400,
			SendBackRequest		= 0x00000800,
			PrintOpenedDoc		= 0x00001000,
			ModifyPrice			= 0x00002000,

			/// <summary>
			/// TaxBill's list offers these three bits in place of plain Create. No other list here
			/// offers them.
			/// </summary>
			CreateDocByExpenditure   = 0x00004000,
			CreateDocByBillPaid      = 0x00008000,
			CreateDocByReceipt       = 0x00010000,

			PrintСollationStatement  = 0x00020000,
			
			CreateDocByCashOutOrder = 0x00040000,

            /// <summary>
            /// Only the ExpenditureRefund list offers this bit, placed right after Modify.
            /// </summary>
            ModifyDocBody = 0x00080000,

            /// <summary>
            /// Offered by the Invoice, ExpenditureRefund and Relocation lists, always right after
            /// CloseDocument.
            /// </summary>
            CloseDocumentWithDifference = 0x00100000,

            /// <summary>
            /// Offered only by the DocManagerSettings object, next to Modify.
            /// </summary>
            ResetTask = 0x00200000,

            CanModifyTaskGoodsList = 0x00400000,

            /// <summary>
            /// Offered by the Invoice, BillToPay, Expenditure, ExpenditureRefund, CashInOrder,
            /// CashOutOrder and Relocation lists. CopyToDocument, CreateFromSource, DeriveObject
            /// and FormFromDocument below are this same bit.
            /// </summary>
            CreateByParent = 0x00800000,

            /// <summary>
            /// Every document list that offers this bit pairs Delete with the
            /// PermissionDeleteClosedDoc text instead of the generic Delete text. The DeliveryOrder
            /// list has neither this bit nor that text.
            /// </summary>
            DeleteOpenDoc = 0x01000000,

            // Names the documents domain (036) checks (same flags)
            Add = Create,
            /// <summary>
            /// An alias is the same number as its target, not a new flag. Granting Modify therefore
            /// grants Edit, Update, DocDBEdit, docModify, DocumentModify and ReadAndWrite at once,
            /// and none of them can be granted or denied apart from the others.
            /// </summary>
            AddFromBill = CreateDocByBillPaid,
            Allow = Browse,
            Archive = Delete,
            /// <summary>
            /// Six names here (Close, CloseDoc, CloseTaxBill, Close_value, Commit and DocDBClose)
            /// all equal 0x400, the CloseDocument bit.
            /// </summary>
            Close = CloseDocument,
            CloseBelowBound = CloseDocumentWithDifference,
            CloseDoc = CloseDocument,
            CloseTaxBill = CloseDocument,
            Close_value = CloseDocument,
            Commit = CloseDocument,
            /// <summary>
            /// Four names here resolve to 0x800000, the CreateByParent bit, so a check against any
            /// of them tests that one bit.
            /// </summary>
            CopyToDocument = CreateByParent,
            CreateByManager = CreateTask,
            CreateFromSource = CreateByParent,
            Create_value = Create,
            DeriveObject = CreateByParent,
            FormFromDocument = CreateByParent,
            DocDBClose = CloseDocument,
            DocDBEdit = Modify,
            DocRestore = Restore,
            DocumentDelete = Delete,
            DocumentModify = Modify,
            DocumentsLockedDelete = DeleteOpenDoc,
            Edit = Modify,
            docCreate = Create,
            docDelete = Delete,
            docModify = Modify,
            Update = Modify,
            UpdateBody = ModifyDocBody,
            /// <summary>
            /// FillInQuantityFromPattern and TaskExecution are both 0x200 (ModifyTaskResult).
            /// SaveQuantityDifference and SkipArithmeticDiffOnClose are both 0x100000
            /// (CloseDocumentWithDifference).
            /// </summary>
            FillInQuantityFromPattern = ModifyTaskResult,
            SaveQuantityDifference = CloseDocumentWithDifference,
            SkipArithmeticDiffOnClose = CloseDocumentWithDifference,
            ImportTask = ImportTaskResult,
            TaskExecution = ModifyTaskResult,
            Insert = Create,
            Inserting = Create,
            /// <summary>
            /// Read, ReadOther, Select and Allow all equal 0x1, the Browse bit.
            /// </summary>
            Read = Browse,
            ReadOther = Browse,
            /// <summary>
            /// Holds only the Modify bit, 0x8. A test for it does not also test Browse, even though
            /// GetRequiredPermissions lists Browse as needed for Modify.
            /// </summary>
            ReadAndWrite = Modify,
            Select = Browse,
            /// <summary>
            /// 0x01FFFFFF is 2^25 − 1, the OR of all 25 single bits from 0x1 to 0x1000000. A new
            /// bit at 0x2000000 or above would fall outside it unless this value grows.
            /// GetPermissionPair has no case for this mask, so GetPermissionName(FullPermission)
            /// throws.
            /// </summary>
            FullPermission = 0x01FFFFFF
		}
	
		#endregion
	
        #region PermissionObject enum

        /// <summary>
        /// Plain numbers, not flags: each member names one securable object. Each of the values 1
        /// to 51 is placed in exactly one SA PermissionGroup. On the document side, 1004 is unused,
        /// and only 13 objects get a PermissionGroup. RetailEdit, AgreementConfirm and the values
        /// 1016 to 1020 have none, so GetPermissions and GetObjectName throw for them.
        /// </summary>
        public enum PermissionObject
        {          
            // Дерево USA
            Firm                            = 1,
            Sarea                           = 2,
            PrcLevel                        = 3,
            Unit                            = 4,
            Barc                            = 5,
            Nomenclature                    = 6,
            Sdept                           = 7,
            Clnt                            = 8,
            Disc                            = 9,
            DiscOffer                       = 10,
            DCard                           = 11,
            Offer                           = 12,
            SaUser                          = 13,
            Cashier                         = 14,
            SaUserProfile                   = 15,
            CashierGrp                      = 16,
            CashProfile                     = 17,
            ArtHotKey                       = 18,
            ArtHotKeySet                    = 19,
            GeneralSettings                 = 20,
            ClntGrp                         = 21,
            TaxGrp                          = 22,
            PropertyGrp                     = 23,
            Strings                         = 24,
            Numbers                         = 25,
            ReportModule                    = 26,
            Tare                            = 27,
            ModGrp                          = 28,
            Prn                             = 29,
            PrnGrp                          = 30,
            ExtGrp                          = 31,
            TxtBin                          = 32,
            Hall                            = 33,
            PrnScheme                       = 34,
            TrfTime                         = 35,
            TrfScheme                       = 36,
            Bonus                           = 37,
            BonusOffer                      = 38,
            SaleOffer                       = 39, 
            Company                         = 40,
            CompanyGrp                      = 41,
            Warehouse                       = 42,
            BinaryData                      = 43,
            Currency                        = 44,
            AccountType                     = 45,
            PaymentScheme                   = 46,
            LoyaltyClub                     = 47,
            ClientForm                      = 48,
            MsgSubCond                      = 49,
            MsgSub                          = 50,
            ClientDistribute                = 51,


            // Дерево DRM
            Invoice                         = 1000,
            Inventory                       = 1001,
            DeliveryOrder                   = 1002,
            DiscardingCertificate           = 1003,
            DocManagerSettings              = 1005,
            BackRequest                     = 1006,
            BillToPay                       = 1007,
            Expenditure                     = 1008,
            TaxBill                         = 1009,
            CashInOrder                     = 1010,
            CashOutOrder                    = 1011,
            Relocation					    = 1012,
            ExpenditureRefund               = 1013,
            RetailEdit                      = 1014,
            AgreementConfirm                = 1015,

            // Names of the document objects that the access checks use (same numbers).
            AccessInvoiceDocument           = Invoice,
            /// <summary>
            /// Each Access* name shares its target's number. A hashtable lookup with
            /// AccessInvoiceDocument therefore finds the Invoice entry, because the boxed keys
            /// compare by enum type and value, both 1000.
            /// </summary>
            AccessInventoryDocument         = Inventory,
            AccessDeliveryOrderDocument     = DeliveryOrder,
            AccessDiscardingCertificate     = DiscardingCertificate,
            AccessBillDocument              = BillToPay,
            AccessExpenditureDocument       = Expenditure,
            AccessTaxBillDocument           = TaxBill,
            AccessCashInOrderDocument       = CashInOrder,
            AccessCashOutOrderDocument      = CashOutOrder,
            AccessRelocationDocument        = Relocation,
            AccessExpenditureRefundDocument = ExpenditureRefund,

            // Names the documents domain (036) checks
            DocManager = DocManagerSettings,
            MPDeliveryOrdersProc = DeliveryOrder,
            MPInvoicesProc = Invoice,
            /// <summary>
            /// These five numbers, 1016 to 1020, appear in no group and have no hashtable entry.
            /// GetPermissions and GetObjectName raise MPException for them, and
            /// IsPermissionSupported returns false.
            /// </summary>
            Document = 1016,
            DocumentCopy = 1017,
            PermSecDepGoodDocs = 1018,
            PermSecGoodDocs = 1019,
            TabDocOut = 1020,
        }
        #endregion


		/// <summary>
		/// Flat list holding both the top-level groups and their child groups in build order: four
		/// document-side groups, then nine SA groups, thirteen in all. The parent links are passed
		/// to each Group's constructor rather than shown by nesting here. Lookups scan this list
		/// front to back and stop at the first PermissionGroup whose object matches.
		/// </summary>
		private static List<Group<PermissionGroup>> objectGroupList;

        /// <summary>
        /// Non-generic map from a boxed PermissionObject to a List&lt;KeyValuePair&lt;Permission,
        /// string&gt;&gt;. IsPermissionSupported casts each value back to that exact type, so a
        /// value of any other type stored here would fail the cast. The lists held here are
        /// separate instances from the arrays inside the groups, though they come from the same
        /// builders.
        /// </summary>
        private static Hashtable permissionObjectList;

        /// <summary>
        /// The runtime runs this once, even under concurrent first use, so both stores are complete
        /// before any public method reads them. Both fills call GetPermissionPair. If an exception
        /// escapes here, every later use of the class fails with TypeInitializationException. The
        /// CultureStrings texts are read at this moment and stored, so later calls return that
        /// stored text.
        /// </summary>
        static UserPermission()
        {
            objectGroupList = new List<Group<PermissionGroup>>();
            permissionObjectList = new System.Collections.Hashtable();

            // Neither fill reads the other's store, so the two calls could run in either order.
            FillPermissionObjectList();
            FillGroupList();
        }

        /// <summary>
        /// ToArray copies the list, so a caller cannot add or remove groups in the catalogue. The
        /// Group objects in the copy are the stored ones, though. The thirteen entries come in
        /// build order, each top group before its children.
        /// </summary>
        public static Group<PermissionGroup>[] GetGroups()
        {
            return objectGroupList.ToArray();       
        }

        /// <summary>
        /// Scans each group's Items in list order and returns the Permissions array of the first
        /// PermissionGroup for the object. The array is the stored one, not a copy. For SA objects
        /// built from the standard list, one array is shared by every object from the same category
        /// builder, so writing into its elements changes what those other objects report.
        /// </summary>
        public static KeyValuePair<Permission, string>[] GetPermissions(PermissionObject permissionObject)
        {
            foreach (Group<PermissionGroup> groupItem in objectGroupList)
            {
                foreach (PermissionGroup item in groupItem.Items)
                {
                    if (item.PermissionObject == permissionObject)
                    {
                        // Returning on the first match means any later PermissionGroup for the
                        // same object would never be reached.
                        return item.Permissions;
                    }
                }
            }

            // Raised for any object with no PermissionGroup, such as RetailEdit (1014) or Document
            // (1016). Because aliases share numbers, the enum's ToString in the message may print
            // either name for such a value.
            throw new MPException(
                string.Format(
                    CultureStrings.PermissionObjectNotFound,
                    permissionObject.ToString()
                )
            );
        }

        /// <summary>
        /// Performs the same scan as GetPermissions but returns the name text stored when the
        /// PermissionGroup was built; for Invoice that is CultureStrings.PermissionObjectInvoice.
        /// For BackRequest it is the DocManagerBackRequestGroup string, the same string its Group
        /// was built with.
        /// </summary>
        public static string GetObjectName(PermissionObject permissionObject)
        {
            foreach (Group<PermissionGroup> groupItem in objectGroupList)
            {
                foreach (PermissionGroup item in groupItem.Items)
                {
                    if (item.PermissionObject == permissionObject)
                    {
                        return item.PermissionObjectName;
                    }
                }
            }

            // Uses its own message text, PermissionObjectNameNotFound, but fails on the same
            // objects as GetPermissions.
            throw new MPException(
                string.Format(
                    CultureStrings.PermissionObjectNameNotFound,
                    permissionObject.ToString()
                )
            );
        }

        /// <summary>
        /// Returns the generic text from GetPermissionPair. For Delete this is always
        /// PermissionDelete, even though most document lists label Delete with
        /// PermissionDeleteClosedDoc. Only a single bit works: a mask such as Browse | Modify
        /// (0x9), or FullPermission, matches no case and throws MPException.
        /// </summary>
        public static string GetPermissionName(Permission permission)
        {
            return GetPermissionPair(permission).Value;
        }


        /// <summary>
        /// Ignores permissionObject, so the answer depends only on the flag. Create yields [Modify,
        /// Browse], Modify yields [Browse], and any other value yields an empty array. Browse is
        /// listed directly under Create, so callers get the whole chain without recursing. Aliases
        /// count too: Insert, Add or docCreate equal Create and yield [Modify, Browse]. A mask such
        /// as Create | Browse (0x3) equals neither case and yields an empty array.
        /// </summary>
        public static Permission[] GetRequiredPermissions(PermissionObject permissionObject, Permission permission)
        {
            List<Permission> requiredPermissions = new List<Permission>();

            if (permission == Permission.Create)
            {
                requiredPermissions.Add(Permission.Modify);
                requiredPermissions.Add(Permission.Browse);
            }

            if (permission == Permission.Modify)
            {
                requiredPermissions.Add(Permission.Browse);
            }

            return requiredPermissions.ToArray();
        }

        /// <summary>
        /// Consults only the hashtable, never the group list, so it can answer true only for the
        /// seven objects registered in FillPermissionObjectList. For example, (Invoice, Modify)
        /// finds the Invoice list, meets Modify as its sixth entry and returns true. (Invoice,
        /// ModifyPrice) walks all 16 entries and returns false. (CashInOrder, Browse) or (Firm,
        /// Browse) has no entry and returns false, even though their groups list Browse.
        /// </summary>
        public static bool IsPermissionSupported(PermissionObject permissionObject, Permission permission)
        {
            // The Hashtable indexer returns null for a missing key rather than throwing; the null
            // check below relies on that.
            List<KeyValuePair<Permission, string>> permissions = (List<KeyValuePair<Permission, string>>)permissionObjectList[permissionObject];

            if (permissions == null)
            {
                return false;
            }

            // Compares with ==, so a mask of several bits never matches a single-bit entry. Edit
            // does match Modify, because they are the same value.
            foreach (KeyValuePair<Permission, string> item in permissions)
            {
                if (item.Key == permission)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Maps one flag to a new pair of the flag and its default text. Each case label also
        /// covers every alias of that value, so GetPermissionPair(Permission.Edit) returns the
        /// Modify text. Each of the 25 single bits has a case. The builders go through this method
        /// for every entry except where a list sets its own Delete text.
        /// </summary>
        private static KeyValuePair<Permission, string> GetPermissionPair(Permission permission)
        {
            switch(permission)
            {
                // The pair keeps the argument as passed. Since an alias is the same value, the Key
                // cannot be told apart from the base member.
                case Permission.Browse:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionBrowse);
                
                case Permission.BrowseDeleted:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionBrowseDeleted);

                case Permission.Create:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreate);

                case Permission.Delete:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionDelete);

                case Permission.DeleteTask:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionDeleteTask);

                case Permission.ResetTask:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionResetTask);

                case Permission.ImportTaskResult:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionImportTaskResults);

                case Permission.Modify:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionModify);

                case Permission.ModifyTaskResult:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionModifyTaskResults);

                case Permission.Restore:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionRestore);

                case Permission.CreateTask:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreateTask);

                case Permission.CloseDocument:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCloseDocument);

				case Permission.SendBackRequest:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionSendBackRequest);

				case Permission.PrintOpenedDoc:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionPrintOpenedDoc);

				case Permission.ModifyPrice:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionModifyPrice);

				case Permission.CreateDocByExpenditure:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreateDocByExpenditure);

				case Permission.CreateDocByBillPaid:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreateDocByBillPaid);

				case Permission.CreateDocByReceipt:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreateDocByReceipt);
				
                case Permission.PrintСollationStatement:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionPrintСollationStatement);

				case Permission.CreateDocByCashOutOrder:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreateDocByCashOut);

				case Permission.ModifyDocBody:
					return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionModifyDocBody);

				case Permission.CloseDocumentWithDifference:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCloseDocumentWithDifference);

                case Permission.CanModifyTaskGoodsList:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCanModifyTaskGoodsList);

                case Permission.CreateByParent:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionCreateByParent);

                case Permission.DeleteOpenDoc:
                    return new KeyValuePair<Permission, string>(permission, CultureStrings.PermissionDeleteOpenDoc);

                // Reached by 0, by combined masks and by FullPermission. The static constructor
                // calls this method through every builder, so any flag a builder passes that has
                // no case here would make type initialization fail.
                default:
                    throw new MPException(CultureStrings.PermissionUnknown);
                
                
            }
        }

        /// <summary>
        /// Registers seven document objects, each with a fresh list from its builder. The
        /// ExpenditureRefund, CashInOrder, CashOutOrder and Relocation builders feed only the group
        /// side, so IsPermissionSupported is false for those objects. The indexer assignment
        /// replaces any earlier value for a key instead of adding a second one.
        /// </summary>
        private static void FillPermissionObjectList()
        {
            permissionObjectList.Clear();

			permissionObjectList[PermissionObject.Invoice] = CreateInvoicePermissionList();
            permissionObjectList[PermissionObject.Inventory] = CreateInventoryPermissionList();
            permissionObjectList[PermissionObject.DeliveryOrder] = CreateDeliveryOrderPermissionList();
            permissionObjectList[PermissionObject.DiscardingCertificate] = CreateDiscardingCertificarePermissionList();
			permissionObjectList[PermissionObject.BillToPay] = CreateBillToPayPermissionList();
			permissionObjectList[PermissionObject.Expenditure] = CreateExpenditurePermissionList();
			permissionObjectList[PermissionObject.TaxBill] = CreateTaxBillPermissionList();
        }

        #region CreatePermissionList

        /// <summary>
        /// Builds 16 pairs. The order of the adds becomes the order of the Permissions array the
        /// Invoice group exposes and the order IsPermissionSupported walks. Delete carries the
        /// PermissionDeleteClosedDoc text, and a separate DeleteOpenDoc entry sits beside it.
        /// </summary>
        private static List<KeyValuePair<Permission, string>> CreateInvoicePermissionList()
        {
            List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
            // Built directly rather than through GetPermissionPair, so that this list labels
            // Delete with the PermissionDeleteClosedDoc text. The flag is still Delete, 0x4, so
            // GetPermissionName(Delete) still returns the generic text.
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
            result.Add(GetPermissionPair(Permission.Modify));
            result.Add(GetPermissionPair(Permission.BrowseDeleted));
            result.Add(GetPermissionPair(Permission.Restore));
            result.Add(GetPermissionPair(Permission.CreateTask));
            result.Add(GetPermissionPair(Permission.DeleteTask));
            result.Add(GetPermissionPair(Permission.CanModifyTaskGoodsList));
            result.Add(GetPermissionPair(Permission.ImportTaskResult));
            result.Add(GetPermissionPair(Permission.ModifyTaskResult));
            result.Add(GetPermissionPair(Permission.CloseDocument));
            result.Add(GetPermissionPair(Permission.CloseDocumentWithDifference));
            result.Add(GetPermissionPair(Permission.PrintOpenedDoc));

            return result;
        }

        /// <summary>
        /// Builds 15 pairs, like Invoice but without CreateByParent or CloseDocumentWithDifference.
        /// It ends with PrintСollationStatement, which no other list offers.
        /// </summary>
        private static List<KeyValuePair<Permission, string>> CreateInventoryPermissionList()
        {
            List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
            result.Add(GetPermissionPair(Permission.Modify));
            result.Add(GetPermissionPair(Permission.BrowseDeleted));
            result.Add(GetPermissionPair(Permission.Restore));
            result.Add(GetPermissionPair(Permission.CreateTask));
            result.Add(GetPermissionPair(Permission.DeleteTask));
            result.Add(GetPermissionPair(Permission.CanModifyTaskGoodsList));
            result.Add(GetPermissionPair(Permission.ImportTaskResult));
            result.Add(GetPermissionPair(Permission.ModifyTaskResult));
            result.Add(GetPermissionPair(Permission.CloseDocument));
            result.Add(GetPermissionPair(Permission.PrintOpenedDoc));
            result.Add(GetPermissionPair(Permission.PrintСollationStatement));

            return result;
        }

        /// <summary>
        /// Builds seven pairs, the shortest document list. Delete uses the generic text from
        /// GetPermissionPair, and there is no DeleteOpenDoc, PrintOpenedDoc or task flag.
        /// </summary>
        private static List<KeyValuePair<Permission, string>> CreateDeliveryOrderPermissionList()
        {
            List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.Delete));
            result.Add(GetPermissionPair(Permission.Browse));
            result.Add(GetPermissionPair(Permission.Modify));
            result.Add(GetPermissionPair(Permission.BrowseDeleted));
            result.Add(GetPermissionPair(Permission.Restore));
            result.Add(GetPermissionPair(Permission.CloseDocument));

            return result;
        }

        /// <summary>
        /// Builds nine pairs: Create, the PermissionDeleteClosedDoc Delete, DeleteOpenDoc, Browse,
        /// Modify, BrowseDeleted, Restore, CloseDocument and PrintOpenedDoc. There are no task
        /// flags.
        /// </summary>
        private static List<KeyValuePair<Permission, string>> CreateDiscardingCertificarePermissionList()
        {
            List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
            result.Add(GetPermissionPair(Permission.Modify));
            result.Add(GetPermissionPair(Permission.BrowseDeleted));
            result.Add(GetPermissionPair(Permission.Restore));
            result.Add(GetPermissionPair(Permission.CloseDocument));
            result.Add(GetPermissionPair(Permission.PrintOpenedDoc));

            return result;
        }

		/// <summary>
		/// Builds 16 pairs. It differs from the Invoice list by offering ModifyPrice at the end
		/// instead of CloseDocumentWithDifference.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateBillToPayPermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

			result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
			result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
			result.Add(GetPermissionPair(Permission.Modify));
			result.Add(GetPermissionPair(Permission.BrowseDeleted));
			result.Add(GetPermissionPair(Permission.Restore));
			result.Add(GetPermissionPair(Permission.CreateTask));
			result.Add(GetPermissionPair(Permission.DeleteTask));
            result.Add(GetPermissionPair(Permission.CanModifyTaskGoodsList));
			result.Add(GetPermissionPair(Permission.ImportTaskResult));
			result.Add(GetPermissionPair(Permission.ModifyTaskResult));
			result.Add(GetPermissionPair(Permission.CloseDocument));
			result.Add(GetPermissionPair(Permission.PrintOpenedDoc));
			result.Add(GetPermissionPair(Permission.ModifyPrice));

			return result;
		}

		/// <summary>
		/// Uses the same 16 flags, in the same order and with the same texts, as the BillToPay
		/// list. The two are built separately, so editing one does not change the other.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateExpenditurePermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

			result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
			result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
			result.Add(GetPermissionPair(Permission.Modify));
			result.Add(GetPermissionPair(Permission.BrowseDeleted));
			result.Add(GetPermissionPair(Permission.Restore));
			result.Add(GetPermissionPair(Permission.CreateTask));
			result.Add(GetPermissionPair(Permission.DeleteTask));
			result.Add(GetPermissionPair(Permission.CanModifyTaskGoodsList));
			result.Add(GetPermissionPair(Permission.ImportTaskResult));
			result.Add(GetPermissionPair(Permission.ModifyTaskResult));
			result.Add(GetPermissionPair(Permission.CloseDocument));
			result.Add(GetPermissionPair(Permission.PrintOpenedDoc));
			result.Add(GetPermissionPair(Permission.ModifyPrice));

			return result;
		}

		/// <summary>
		/// Builds 18 pairs, the longest list: the Expenditure set plus ModifyDocBody after Modify
		/// and CloseDocumentWithDifference after CloseDocument. Only the ExpenditureRefund
		/// PermissionGroup uses it, since the hashtable has no ExpenditureRefund entry.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateExpenditureRefundPermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
            result.Add(GetPermissionPair(Permission.Modify));
            result.Add(GetPermissionPair(Permission.ModifyDocBody));
            result.Add(GetPermissionPair(Permission.BrowseDeleted));
            result.Add(GetPermissionPair(Permission.Restore));
            result.Add(GetPermissionPair(Permission.CreateTask));
            result.Add(GetPermissionPair(Permission.DeleteTask));
            result.Add(GetPermissionPair(Permission.CanModifyTaskGoodsList));
            result.Add(GetPermissionPair(Permission.ImportTaskResult));
            result.Add(GetPermissionPair(Permission.ModifyTaskResult));
            result.Add(GetPermissionPair(Permission.CloseDocument));
            result.Add(GetPermissionPair(Permission.CloseDocumentWithDifference));
            result.Add(GetPermissionPair(Permission.PrintOpenedDoc));
            result.Add(GetPermissionPair(Permission.ModifyPrice));

			return result;
		}

		/// <summary>
		/// Builds 11 pairs with no plain Create; creation is offered through the three CreateDocBy*
		/// flags instead. GetRequiredPermissions ignores the object, so it still answers [Modify,
		/// Browse] for Create on TaxBill.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateTaxBillPermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

			result.Add(GetPermissionPair(Permission.CreateDocByExpenditure));
			result.Add(GetPermissionPair(Permission.CreateDocByBillPaid));
			result.Add(GetPermissionPair(Permission.CreateDocByReceipt));

			result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
			result.Add(GetPermissionPair(Permission.Modify));
			result.Add(GetPermissionPair(Permission.BrowseDeleted));
			result.Add(GetPermissionPair(Permission.Restore));
			result.Add(GetPermissionPair(Permission.CloseDocument));
			result.Add(GetPermissionPair(Permission.PrintOpenedDoc));

			return result;
		}

		/// <summary>
		/// Builds ten pairs: Create, CreateByParent, the PermissionDeleteClosedDoc Delete,
		/// DeleteOpenDoc, Browse, Modify, BrowseDeleted, Restore, CloseDocument and PrintOpenedDoc.
		/// There are no task flags.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateCashInOrderPermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
            result.Add(GetPermissionPair(Permission.Modify));
			result.Add(GetPermissionPair(Permission.BrowseDeleted));
			result.Add(GetPermissionPair(Permission.Restore));
			result.Add(GetPermissionPair(Permission.CloseDocument));
			result.Add(GetPermissionPair(Permission.PrintOpenedDoc));

			return result;
		}

		/// <summary>
		/// Identical in flags, order and texts to the CashInOrder list, but built as its own
		/// instance.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateCashOutOrderPermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
			result.Add(GetPermissionPair(Permission.Modify));
			result.Add(GetPermissionPair(Permission.BrowseDeleted));
			result.Add(GetPermissionPair(Permission.Restore));
			result.Add(GetPermissionPair(Permission.CloseDocument));
			result.Add(GetPermissionPair(Permission.PrintOpenedDoc));

			return result;
		}

		/// <summary>
		/// Builds 16 pairs with the same flags, in the same order, as the Invoice list.
		/// </summary>
		private static List<KeyValuePair<Permission, string>> CreateRelocationPermissionList()
		{
			List<KeyValuePair<Permission, string>> result = new List<KeyValuePair<Permission, string>>();

            result.Add(GetPermissionPair(Permission.Create));
            result.Add(GetPermissionPair(Permission.CreateByParent));
            result.Add(new KeyValuePair<Permission, string>(Permission.Delete, CultureStrings.PermissionDeleteClosedDoc));
            result.Add(GetPermissionPair(Permission.DeleteOpenDoc));
            result.Add(GetPermissionPair(Permission.Browse));
			result.Add(GetPermissionPair(Permission.Modify));
			result.Add(GetPermissionPair(Permission.BrowseDeleted));
			result.Add(GetPermissionPair(Permission.Restore));
			result.Add(GetPermissionPair(Permission.CreateTask));
			result.Add(GetPermissionPair(Permission.DeleteTask));
            result.Add(GetPermissionPair(Permission.CanModifyTaskGoodsList));
			result.Add(GetPermissionPair(Permission.ImportTaskResult));
			result.Add(GetPermissionPair(Permission.ModifyTaskResult));
			result.Add(GetPermissionPair(Permission.CloseDocument));
			result.Add(GetPermissionPair(Permission.CloseDocumentWithDifference));
			result.Add(GetPermissionPair(Permission.PrintOpenedDoc));

			return result;
		}

        #endregion

        #region Create Permission Groups

        /// <summary>
        /// Document-side groups go in before the SA groups. That fixes the order GetGroups returns
        /// and the search order of GetPermissions and GetObjectName. Clear keeps a second call from
        /// leaving the thirteen groups in twice.
        /// </summary>
        private static void FillGroupList()
        {
            objectGroupList.Clear();

            objectGroupList.AddRange(CreateDocManagerGroups());
            objectGroupList.AddRange(CreateSAManagerGroups());
        }

        #region DocManager

        /// <summary>
        /// Builds one top group with null as its first argument and three child groups built with
        /// that top group, then returns all four in one array, parent first. Each child's Items is
        /// assigned after the child exists, because the builders take a Group to hand to every
        /// PermissionGroup they create.
        /// </summary>
        private static Group<PermissionGroup>[] CreateDocManagerGroups()
        {
            List<Group<PermissionGroup>> result = new List<Group<PermissionGroup>>();

            Group<PermissionGroup> docManagerParentGroup = new Group<PermissionGroup>(null, CultureStrings.DocManagerGroup);

            Group<PermissionGroup> docManagerDocumentsGroup = new Group<PermissionGroup>(docManagerParentGroup, CultureStrings.DocManagerDocumentsGroup);
            // Eleven document objects, Invoice through Relocation, listed in the order
            // CreateDocManagerDocumentsPermissionGroups adds them.
            docManagerDocumentsGroup.Items = CreateDocManagerDocumentsPermissionGroups(docManagerDocumentsGroup);

            Group<PermissionGroup> docManagerBackRequestGroup = new Group<PermissionGroup>(docManagerParentGroup, CultureStrings.DocManagerBackRequestGroup);
            // This group holds a single entry, the BackRequest object.
            docManagerBackRequestGroup.Items = CreateDocManagerBackRequestGroups(docManagerBackRequestGroup);

            Group<PermissionGroup> docManagerSettingsGroup = new Group<PermissionGroup>(docManagerParentGroup, CultureStrings.DocManagerSettingsGroup);
            docManagerSettingsGroup.Items = CreateDocManagerSettingsPermissionGroups(docManagerDocumentsGroup);

            result.Add(docManagerParentGroup);
            result.Add(docManagerDocumentsGroup);
            result.Add(docManagerBackRequestGroup);
            result.Add(docManagerSettingsGroup);

            return result.ToArray();
        }


        #region CreateGroups



        /// <summary>
        /// The order of the adds is the order in which the Documents group lists its objects and in
        /// which lookups meet them. Each helper pairs an object with its name text and a freshly
        /// built list.
        /// </summary>
        private static PermissionGroup[] CreateDocManagerDocumentsPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            List<PermissionGroup> result = new List<PermissionGroup>();

            result.Add(CreateInvoicePermissionGroup(parentGroup));
            result.Add(CreateInventoryPermissionGroup(parentGroup));
            result.Add(CreateDeliveryOrderPermissionGroup(parentGroup));
            result.Add(CreateDiscardingCertificarePermissionGroup(parentGroup));
			result.Add(CreateBillToPayPermissionGroup(parentGroup));
			result.Add(CreateExpenditurePermissionGroup(parentGroup));
			result.Add(CreateExpenditureRefundPermissionGroup(parentGroup));
			result.Add(CreateTaxBillPermissionGroup(parentGroup));
			result.Add(CreateCashInOrderPermissionGroup(parentGroup));
			result.Add(CreateCashOutOrderPermissionGroup(parentGroup));
			result.Add(CreateRelocationPermissionGroup(parentGroup));

			return result.ToArray();
        }

        /// <summary>
        /// Wraps the one BackRequest PermissionGroup in a one-element array, the shape Items takes.
        /// </summary>
        private static PermissionGroup[] CreateDocManagerBackRequestGroups(Group<PermissionGroup> parentGroup)
        {
            List<PermissionGroup> result = new List<PermissionGroup>();

            result.Add(CreateDocManagerBackRequestPermissionGroup(parentGroup));

            return result.ToArray();
        }

        /// <summary>
        /// Wraps the one DocManagerSettings PermissionGroup in a one-element array.
        /// </summary>
        private static PermissionGroup[] CreateDocManagerSettingsPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            List<PermissionGroup> result = new List<PermissionGroup>();

            result.Add(CreateDocManagerCommonSettingsPermissionGroup(parentGroup));

            return result.ToArray();
        }

        #endregion

        #region Create permission lists
        /// <summary>
        /// The list is built fresh and converted with ToArray, so each document-side
        /// PermissionGroup owns its array and shares it with no other object, unlike the SA objects
        /// built from the standard list.
        /// </summary>
        private static PermissionGroup CreateInvoicePermissionGroup(Group<PermissionGroup> parentGroup)
        {
            PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.Invoice, CultureStrings.PermissionObjectInvoice);
            result.Permissions = CreateInvoicePermissionList().ToArray();

            return result;
        }

        private static PermissionGroup CreateInventoryPermissionGroup(Group<PermissionGroup> parentGroup)
        {
            PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.Inventory, CultureStrings.PermissionObjectInventory);
            result.Permissions = CreateInventoryPermissionList().ToArray();

            return result;
        }

        private static PermissionGroup CreateDeliveryOrderPermissionGroup(Group<PermissionGroup> parentGroup)
        {
            PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.DeliveryOrder, CultureStrings.PermissionObjectDeliveryOrder);
            result.Permissions = CreateDeliveryOrderPermissionList().ToArray();

            return result;
        }

        private static PermissionGroup CreateDiscardingCertificarePermissionGroup(Group<PermissionGroup> parentGroup)
        {
            PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.DiscardingCertificate, CultureStrings.PermissionObjectDiscardingCertificate);
            result.Permissions = CreateDiscardingCertificarePermissionList().ToArray();

            return result;
        }

		private static PermissionGroup CreateBillToPayPermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.BillToPay, CultureStrings.PermissionObjectBillToPay);
			result.Permissions = CreateBillToPayPermissionList().ToArray();

			return result;
		}

		private static PermissionGroup CreateExpenditurePermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.Expenditure, CultureStrings.PermissionObjectExpenditure);
			result.Permissions = CreateExpenditurePermissionList().ToArray();

			return result;
		}

		private static PermissionGroup CreateExpenditureRefundPermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.ExpenditureRefund, CultureStrings.PermissionObjectExpenditureRefund);
			result.Permissions = CreateExpenditureRefundPermissionList().ToArray();

			return result;
		}

		private static PermissionGroup CreateCashInOrderPermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.CashInOrder, CultureStrings.PermissionObjectCashInOrder);
			result.Permissions = CreateCashInOrderPermissionList().ToArray();

			return result;
		}

		private static PermissionGroup CreateCashOutOrderPermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.CashOutOrder, CultureStrings.PermissionObjectCashOutOrder);
			result.Permissions = CreateCashOutOrderPermissionList().ToArray();

			return result;
		}

		private static PermissionGroup CreateTaxBillPermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.TaxBill, CultureStrings.PermissionObjectTaxBill);
			result.Permissions = CreateTaxBillPermissionList().ToArray();

			return result;
		}

		private static PermissionGroup CreateRelocationPermissionGroup(Group<PermissionGroup> parentGroup)
		{
			PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.Relocation, CultureStrings.PermissionObjectRelocation);
			result.Permissions = CreateRelocationPermissionList().ToArray();

			return result;
		}

        /// <summary>
        /// Builds five pairs inline: Create, Browse, Modify, Delete with the generic text, and
        /// SendBackRequest, which no other list offers. The object's display name is the same
        /// DocManagerBackRequestGroup string its Group was built with.
        /// </summary>
        private static PermissionGroup CreateDocManagerBackRequestPermissionGroup(Group<PermissionGroup> parentGroup)
        {
            List<KeyValuePair<Permission, string>> permissions = new List<KeyValuePair<Permission, string>>();
            PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.BackRequest, CultureStrings.DocManagerBackRequestGroup);

            permissions.Add(GetPermissionPair(Permission.Create));
            permissions.Add(GetPermissionPair(Permission.Browse));
            permissions.Add(GetPermissionPair(Permission.Modify));
            permissions.Add(GetPermissionPair(Permission.Delete));
            permissions.Add(GetPermissionPair(Permission.SendBackRequest));
            
            result.Permissions = permissions.ToArray();

            return result;
        }

        /// <summary>
        /// Offers two flags, Modify and ResetTask. ResetTask appears in no other list.
        /// </summary>
        private static PermissionGroup CreateDocManagerCommonSettingsPermissionGroup(Group<PermissionGroup> parentGroup)
        {
            List<KeyValuePair<Permission, string>> permissions = new List<KeyValuePair<Permission, string>>();
            PermissionGroup result = new PermissionGroup(parentGroup, PermissionObject.DocManagerSettings, CultureStrings.PermissionObjectDocManagerCommonSettings);

			//Права доступа для объекта "Общие настройки"
            permissions.Add(GetPermissionPair(Permission.Modify));
            permissions.Add(GetPermissionPair(Permission.ResetTask));

            result.Permissions = permissions.ToArray();

            return result;
        }
        #endregion

        #endregion



        #endregion
        #region SAManager

        /// <summary>
        /// Builds one top group with null as its first argument and eight child groups, and returns
        /// all nine, parent first. Each child builder calls CreateStatndartSAManagerPermissionsList
        /// itself, so different categories never share a permission array with each other.
        /// </summary>
        private static Group<PermissionGroup>[] CreateSAManagerGroups()
        {
            List<Group<PermissionGroup>> result = new List<Group<PermissionGroup>>();

            Group<PermissionGroup> saManagerParentGroup = new Group<PermissionGroup>(null, CultureStrings.SAManagerParentGroup);
            // Assigned an empty array, not null, so a scan over this group's Items finds nothing
            // and moves on to the next group.
            saManagerParentGroup.Items = new PermissionGroup[] {};

            Group<PermissionGroup> saManagerDirsGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerDirsChildGroup);
            saManagerDirsGroup.Items = CreateSAManagerDirsPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerDiscGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerDiscChildGroup);
            saManagerDiscGroup.Items = CreateSAManagerDiscPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerExtendedPropertiesGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerExtendedPropertiesGroup);
            saManagerExtendedPropertiesGroup.Items = CreateSAManagerExtendedPropertiesPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerSaUsersAndCashiersGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerSaUsersAndCashiersGroup);
            saManagerSaUsersAndCashiersGroup.Items = CreateSAManagerSaUsersAndCashiersPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerWorkbenchSettingsGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerWorkbenchSettingsGroup);
            saManagerWorkbenchSettingsGroup.Items = CreateSAManagerWorkbenchSettingsPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerGeneralSettingsGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerSettingsGroup);
            saManagerGeneralSettingsGroup.Items = CreateSAManagerSettingsPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerReportsGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerReportGroup);
            saManagerReportsGroup.Items = CreateSAManagerReportsPermissionGroups(saManagerDirsGroup);

            Group<PermissionGroup> saManagerPCGroup = new Group<PermissionGroup>(saManagerParentGroup, CultureStrings.SAManagerPCGroup);
            saManagerPCGroup.Items = CreateSAManagerPCPermissionGroups(saManagerDirsGroup);

            result.Add(saManagerParentGroup);
            result.Add(saManagerDirsGroup);
            result.Add(saManagerDiscGroup);
            result.Add(saManagerExtendedPropertiesGroup);
            result.Add(saManagerSaUsersAndCashiersGroup);
            result.Add(saManagerWorkbenchSettingsGroup);
            result.Add(saManagerGeneralSettingsGroup);
            result.Add(saManagerReportsGroup);
            result.Add(saManagerPCGroup);

            return result.ToArray();
        }


        #region CreateGroups

        /// <summary>
        /// Builds 22 objects. Twenty-one of them share one standard array, and TaxGrp alone gets
        /// its own two-entry Browse/Modify array. The order of the result's adds, not the order of
        /// construction, sets the listing and search order: Firm first, Currency last.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerDirsPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            // One array instance is assigned to every PermissionGroup below that uses it.
            // Permissions hands out this same instance, so an element written through one object
            // shows up in all 21 objects.
            KeyValuePair<Permission, string>[] standartPermissionsList = CreateStatndartSAManagerPermissionsList();
            
            PermissionGroup sareaPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Sarea, CultureStrings.PermissionObjectSarea);
            sareaPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup prcLevelPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.PrcLevel, CultureStrings.PermissionObjectPrcLevel);
            prcLevelPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup firmPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Firm, CultureStrings.PermissionObjectFirm);
            firmPermissionGroup.Permissions = standartPermissionsList;

            // TaxGrp offers only Browse and Modify, with no Create, Delete, BrowseDeleted or
            // Restore.
            List<KeyValuePair<Permission, string>> permissionList = new List<KeyValuePair<Permission, string>>();
            permissionList.Add(GetPermissionPair(Permission.Browse));
            permissionList.Add(GetPermissionPair(Permission.Modify));

            PermissionGroup taxGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.TaxGrp, CultureStrings.PermissionObjectTaxGrp);
            taxGrpPermissionGroup.Permissions = permissionList.ToArray();

            PermissionGroup unitPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Unit, CultureStrings.PermissionObjectUnit);
            unitPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup tarePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Tare, CultureStrings.PermissionObjectTare);
            tarePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup barcPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Barc, CultureStrings.PermissionObjectBarc);
            barcPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup nomenclaturePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Nomenclature, CultureStrings.PermissionObjectNomenclature);
            nomenclaturePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup sdeptPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Sdept, CultureStrings.PermissionObjectSDept);
            sdeptPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup modGrpForNomenclaturePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ModGrp, CultureStrings.PermissionObjectModGrp);
            modGrpForNomenclaturePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup prnPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Prn, CultureStrings.PermissionObjectPrn);
            prnPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup prnGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.PrnGrp, CultureStrings.PermissionObjectPrnGrp);
            prnGrpPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup prnSchemePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.PrnScheme, CultureStrings.PermissionObjectPrnScheme);
            prnSchemePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup extGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ExtGrp, CultureStrings.PermissionObjectExtGrp);
            extGrpPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup txtBinPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.TxtBin, CultureStrings.PermissionObjectTxtBin);
            txtBinPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup hallPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Hall, CultureStrings.PermissionObjectHall);
            hallPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup trfSchemePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.TrfScheme, CultureStrings.PermissionObjectTrfScheme);
            trfSchemePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup trfTimePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.TrfTime, CultureStrings.PermissionObjectTrfTime);
            trfTimePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup warehousePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Warehouse, CultureStrings.PermissionObjectWarehouse);
            warehousePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup companyPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Company, CultureStrings.PermissionObjectCompany);
			companyPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup companyGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.CompanyGrp, CultureStrings.PermissionObjectCompanyGrp);
			companyGrpPermissionGroup.Permissions = standartPermissionsList;

			PermissionGroup currencyPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Currency, CultureStrings.PermissionObjectCurrency);
			currencyPermissionGroup.Permissions = standartPermissionsList;

			// Firm, PrcLevel and Sarea are added in the reverse of the order they were built in.
			// Only this add order is visible to callers.
			List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(firmPermissionGroup);
            result.Add(prcLevelPermissionGroup);
            result.Add(sareaPermissionGroup);
            result.Add(warehousePermissionGroup);
            result.Add(companyPermissionGroup);
			result.Add(companyGrpPermissionGroup);
            result.Add(taxGrpPermissionGroup);
            result.Add(unitPermissionGroup);
            result.Add(tarePermissionGroup);
            result.Add(barcPermissionGroup);
            result.Add(nomenclaturePermissionGroup);
            result.Add(sdeptPermissionGroup);
            result.Add(modGrpForNomenclaturePermissionGroup);
            result.Add(prnPermissionGroup);
            result.Add(prnGrpPermissionGroup);
            result.Add(prnSchemePermissionGroup);
            result.Add(extGrpPermissionGroup);
            result.Add(txtBinPermissionGroup);
            result.Add(hallPermissionGroup);
            result.Add(trfSchemePermissionGroup);
            result.Add(trfTimePermissionGroup);
            result.Add(currencyPermissionGroup);

            return result.ToArray();
        }

        /// <summary>
        /// Builds 13 objects, all sharing the one standard array made at the top of this method.
        /// Every SA object in this category therefore offers the same six flags in the same order.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerDiscPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            KeyValuePair<Permission, string>[] standartPermissionsList = CreateStatndartSAManagerPermissionsList();

            PermissionGroup clntGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ClntGrp, CultureStrings.PermissionObjectClntGrp);
            clntGrpPermissionGroup.Permissions = standartPermissionsList;

			PermissionGroup clntPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Clnt, CultureStrings.PermissionObjectClnt);
            clntPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup discPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Disc, CultureStrings.PermissionObjectDisc);
            discPermissionGroup.Permissions = standartPermissionsList;
                  
            PermissionGroup discOfferPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.DiscOffer, CultureStrings.PermissionObjectDiscOffer);
            discOfferPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup bonusPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Bonus, CultureStrings.PermissionObjectBonus);
            bonusPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup bonusOfferPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.BonusOffer, CultureStrings.PermissionObjectBonusOffer);
            bonusOfferPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup saleOfferPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.SaleOffer, CultureStrings.PermissionObjectSaleOffer);
            saleOfferPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup dCardPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.DCard, CultureStrings.PermissionObjectDcard);
            dCardPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup offerPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Offer, CultureStrings.PermissionObjectOffer);
            offerPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup messageSubscriptionConditionPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.MsgSubCond, CultureStrings.PermissionObjectMsgSubCond);
            messageSubscriptionConditionPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup messageSubscriptionPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.MsgSub, CultureStrings.PermissionObjectMsgSub);
            messageSubscriptionPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup clientFormPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ClientForm, CultureStrings.PermissionObjectClientForm);
            clientFormPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup clientDistributePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ClientDistribute, CultureStrings.PermissionObjectClientDistribute);
            clientDistributePermissionGroup.Permissions = standartPermissionsList;

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(clntGrpPermissionGroup);
			result.Add(clntPermissionGroup);
            result.Add(discPermissionGroup);
            result.Add(discOfferPermissionGroup);
            result.Add(bonusPermissionGroup);
            result.Add(bonusOfferPermissionGroup);
            result.Add(saleOfferPermissionGroup);
            result.Add(dCardPermissionGroup);
            result.Add(offerPermissionGroup);
            result.Add(messageSubscriptionConditionPermissionGroup);
            result.Add(messageSubscriptionPermissionGroup);
            result.Add(clientFormPermissionGroup);
            result.Add(clientDistributePermissionGroup);

            return result.ToArray();
        }

        /// <summary>
        /// Builds four objects that share one standard array, in the order PropertyGrp, Strings,
        /// Numbers, BinaryData.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerExtendedPropertiesPermissionGroups(Group<PermissionGroup> parentGroup)
        {
  
            KeyValuePair<Permission, string>[] standartPermissionsList = CreateStatndartSAManagerPermissionsList();

            PermissionGroup propertyGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.PropertyGrp, CultureStrings.PermissionObjectPropertyGrp);
            propertyGrpPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup stringsPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Strings, CultureStrings.PermissionObjectStrings);
            stringsPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup numbersPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Numbers, CultureStrings.PermissionObjectNumbers);
            numbersPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup binaryDataPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.BinaryData, CultureStrings.PermissionObjectBinaryData);
            binaryDataPermissionGroup.Permissions = standartPermissionsList;

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(propertyGrpPermissionGroup);
            result.Add(stringsPermissionGroup);
            result.Add(numbersPermissionGroup);
            result.Add(binaryDataPermissionGroup);

            return result.ToArray();
        }

        /// <summary>
        /// Builds four objects sharing one standard array, in the order SaUser, Cashier,
        /// SaUserProfile, CashierGrp.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerSaUsersAndCashiersPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            KeyValuePair<Permission, string>[] standartPermissionsList = CreateStatndartSAManagerPermissionsList();

            PermissionGroup saUserPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.SaUser, CultureStrings.PermissionObjectSaUser);
            saUserPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup cashierPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.Cashier, CultureStrings.PermissionObjectCashier);
            cashierPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup saUserProfilePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.SaUserProfile, CultureStrings.PermissionObjectSaUserProfile);
            saUserProfilePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup cashierGrpPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.CashierGrp, CultureStrings.PermissionObjectCashierGrp);
            cashierGrpPermissionGroup.Permissions = standartPermissionsList;

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(saUserPermissionGroup);
            result.Add(cashierPermissionGroup);
            result.Add(saUserProfilePermissionGroup);
            result.Add(cashierGrpPermissionGroup);

            return result.ToArray();
        }

        /// <summary>
        /// Builds three objects sharing one standard array: CashProfile, ArtHotKey and
        /// ArtHotKeySet.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerWorkbenchSettingsPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            KeyValuePair<Permission, string>[] standartPermissionsList = CreateStatndartSAManagerPermissionsList();

            PermissionGroup cashProfilePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.CashProfile, CultureStrings.PermissionObjectCashProfile);
            cashProfilePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup artHotKeyPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ArtHotKey, CultureStrings.PermissionObjectArtHotKey);
            artHotKeyPermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup artHotKeySetPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ArtHotKeySet, CultureStrings.PermissionObjectArtHotKeySet);
            artHotKeySetPermissionGroup.Permissions = standartPermissionsList;

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(cashProfilePermissionGroup);
            result.Add(artHotKeyPermissionGroup);
            result.Add(artHotKeySetPermissionGroup); 

            return result.ToArray();
        }

        /// <summary>
        /// GeneralSettings offers a single flag, Modify, built into its own one-element array.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerSettingsPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            List<KeyValuePair<Permission, string>> permissionList = new List<KeyValuePair<Permission, string>>();

            permissionList.Add(GetPermissionPair(Permission.Modify));

            PermissionGroup generalSettingsPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.GeneralSettings, CultureStrings.PermissionObjectGeneralSettings);
            generalSettingsPermissionGroup.Permissions = permissionList.ToArray();

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(generalSettingsPermissionGroup);

            return result.ToArray();
        }

        /// <summary>
        /// ReportModule offers a single flag, Browse, so IsPermission-style checks against this
        /// object can only concern that bit.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerReportsPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            List<KeyValuePair<Permission, string>> permissionList = new List<KeyValuePair<Permission, string>>();

            permissionList.Add(GetPermissionPair(Permission.Browse));

            PermissionGroup reportModulePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.ReportModule, CultureStrings.PermissionObjectReportModule);
            reportModulePermissionGroup.Permissions = permissionList.ToArray();

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(reportModulePermissionGroup);

            return result.ToArray();
        }

        /// <summary>
        /// Builds three objects sharing one standard array: AccountType, PaymentScheme and
        /// LoyaltyClub.
        /// </summary>
        private static PermissionGroup[] CreateSAManagerPCPermissionGroups(Group<PermissionGroup> parentGroup)
        {
            KeyValuePair<Permission, string>[] standartPermissionsList = CreateStatndartSAManagerPermissionsList();

            PermissionGroup accountTypePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.AccountType, CultureStrings.PermissionObjectAccountType);
            accountTypePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup paymentSchemePermissionGroup = new PermissionGroup(parentGroup, PermissionObject.PaymentScheme, CultureStrings.PermissionObjectPaymentScheme);
            paymentSchemePermissionGroup.Permissions = standartPermissionsList;

            PermissionGroup loyaltyClubPermissionGroup = new PermissionGroup(parentGroup, PermissionObject.LoyaltyClub, CultureStrings.PermissionObjectLoyaltyClub);
            loyaltyClubPermissionGroup.Permissions = standartPermissionsList;

            List<PermissionGroup> result = new List<PermissionGroup>();
            result.Add(accountTypePermissionGroup);
            result.Add(paymentSchemePermissionGroup);
            result.Add(loyaltyClubPermissionGroup);

            return result.ToArray();
        }
 
        #endregion
        
        #region Create permission list
        /// <summary>
        /// Builds six pairs in a fixed order (Create, Delete, Browse, Modify, BrowseDeleted,
        /// Restore), all with generic texts. Each call returns a new array; sharing happens only
        /// inside a caller that assigns one result to several objects.
        /// </summary>
        private static KeyValuePair<Permission, string>[] CreateStatndartSAManagerPermissionsList()
        {
            List<KeyValuePair<Permission, string>> permissionsList = new List<KeyValuePair<Permission, string>>();

            permissionsList.Add(GetPermissionPair(Permission.Create));
            permissionsList.Add(GetPermissionPair(Permission.Delete));
            permissionsList.Add(GetPermissionPair(Permission.Browse));
            permissionsList.Add(GetPermissionPair(Permission.Modify));
            permissionsList.Add(GetPermissionPair(Permission.BrowseDeleted));
            permissionsList.Add(GetPermissionPair(Permission.Restore));

            return permissionsList.ToArray();
        }
    
        #endregion

        #endregion

        #region PermissionGroup class
        /// <summary>
        /// Describes one securable object in the catalogue: its PermissionObject, its display name,
        /// the Group it was built with, and the flag/text pairs that can be granted on it. The
        /// object, name and group are fixed by the constructor. Permissions starts as an empty
        /// array and can be replaced only from inside this assembly.
        /// </summary>
        public class PermissionGroup
        {
            private Group<PermissionGroup> parentGroup;
            private PermissionObject permissionObject;
            string permissionObjectName;
            /// <summary>
            /// Starts as an empty array rather than null, so Permissions returns null only if null
            /// is assigned through the setter.
            /// </summary>
            private KeyValuePair<Permission, string>[] permissions = new KeyValuePair<Permission, string>[] { };


            /// <summary>
            /// Stores the three arguments as given, without checks; null is accepted for any of
            /// them.
            /// </summary>
            public PermissionGroup(Group<PermissionGroup> parentGroup, PermissionObject permissionObject, string permissionObjectName)
            {
                this.parentGroup = parentGroup;
                this.permissionObject = permissionObject;
                this.permissionObjectName = permissionObjectName;
            }

            public PermissionObject PermissionObject
            {
                get
                {
                    return permissionObject;
                }
            }

            public string PermissionObjectName
            {
                get
                {
                    return permissionObjectName;
                }
            }

            public Group<PermissionGroup> ParentGroup
            {
                get
                {
                    return parentGroup;
                }
            }

            /// <summary>
            /// Returns the stored array itself. A caller cannot swap the reference, but it can
            /// overwrite elements, and every object sharing that array would see the change.
            /// </summary>
            public KeyValuePair<Permission, string>[] Permissions
            {
                get
                {
                    return permissions;
                }
                // Because the setter is internal, code outside this assembly cannot replace the
                // array. The builders above assign it once, right after construction.
                internal set
                {
                    permissions = value;
                }
            }
        }

        #endregion

	}
}
