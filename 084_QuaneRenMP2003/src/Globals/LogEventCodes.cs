namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Event codes written to SYSLOG.EVENTCODE, one enum per service. Each service has its own band
	/// of codes (DataSync from 10000, DataPump from 20000 and so on, PDTService from 110000), which
	/// keeps them inside the 10000-145000 range that SysLogCleaner treats as service events. Every
	/// band starts with the common error, warning and message codes that ErrCommon, WrnCommon and
	/// MsgCommon hand out for a role.
	/// </summary>
	public class LogEventCodes
	{
		public enum DataSync
		{
			ErrCommon = 10000,
			WrnCommon,
			MsgCommon,
			UploadRecFromRemClt,
			MobileWaitingEventArgs,
			FatalError
		}

		public enum DataPump
		{
			ErrCommon = 20000,
			WrnCommon,
			MsgCommon
		}

		public enum DataServer
		{
			ErrCommon = 30000,
			WrnCommon,
			MsgCommon
		}

		public enum ScaleManager
		{
			ErrCommon = 40000,
			WrnCommon,
			MsgCommon
		}

		public enum CashDesk
		{
			ErrCommon = 50000,
			WrnCommon,
			MsgCommon
		}

		public enum PDTServer
		{
			ErrCommon = 60000,
			WrnCommon,
			MsgCommon
		}

		public enum DocManager
		{
			ErrCommon = 70000,
			WrnCommon,
			MsgCommon,
			ART,
			ARTManager,
			SQLKeyNotFoundInRegistry,
			GetPDTExchange_Error,
			NoPermission,
			Error,
			Error_DomainObjectLoadFailed,
			Error_DomainObjectLoadFailedUnexpected,
			PermissionAccess,
			ModifyProperties,
			WCF_CannotLoadObject,
			WCF_InternalError,
			AccessError,
			UnexpectedError,
			LoadDocument,
			internalErr,
			permissionErr,
			DoAccessPermission,
			DoUnknownError,
			PermissionDeniedDoc,
			DocFindError,
			Create,
			Load,
			Firm_Load_NotFound,
			Firm_Load_Exception,
			DocItemCreateError,
			DocLoadError,
			DenyAction,
			ModifyFail,
			Object_NotAvailable,
			Grp_Load,
			DocManagerDomainLogic,
			DocManager,
			ElementGetFailed,
			DocumentUnknownFailure,
			UnexpectedDocumentProcessingError,
			DataBaseError,
			CommonSavingError,
			NotFound,
			RestLoad,
			DocManagerError,
			DocumentManagerGeneralError,
			SystemError,
			TaxBillLoadDocument_NotFoundWArgs,
			TaxBillLoadDocument_ErrorWArgs,
			ELC_Dom_TaxGrp_TaxGrpNotFind,
			ELC_Dom_Common_Error,
			UnitLoad,
			DownLoadingObject_ObjectNotFound,
			CommonDocManagerOperationException,
			GetWarehouseFailed,
			ExceptionOccurred,
			DOCLoadFailed,
			DOCLoadCriticalFailed
		}

		public enum ProcessingServer
		{
			ErrCommon = 80000,
			WrnCommon,
			MsgCommon,
			LocalDBConnectionError,
			ProcessingStatus,
			RootAccountSyncMaxPacketsExceed,
			AccountingServerEventCode,
			MPERROR_PC_ACCOUNTSYNC,
			DocumentSyncronizationErrorEventCode,
			AccountWrite,
			ClientIsNotFoundInPhoenix,
			AnonimousClientForBackDocument,
			TooManySimilarAccounts,
			AccountNotFoundForBackTrans,
			BackAccountActionNotSupported,
			NoError,
			BackAccountTransImported,
			BackAccountTransImportingError,
			ErrorParsingBackDocument,
			BackDocumentProcessingStarted,
			BackTransMaxPacketsExceed,
			UnhandledException,
			ACCSyncServiceStarting,
			ACCSyncCycleException,
			Info,
			ProcessingException,
			PSEventPullFromDataStorage,
			PSErrorPullFromDataStorage,
			FOUND_STOP_FLAG_RESYNCING_ACCOUNT,
			TRANSACTIONS_ROLLBACK,
			AccountSyncService
		}

		public enum TSServer
		{
			ErrCommon = 90000,
			WrnCommon,
			MsgCommon
		}

		public enum SAMRequestService
		{
			ErrCommon = 100000,
			WrnCommon,
			MsgCommon
		}

		public enum PDTService
		{
			ErrCommon = 110000,
			WrnCommon,
			MsgCommon,
			E_STARTSERVICE_1,
			I_STARTSERVICE_1,
			W_PROCESSBARCODE,
			Error,
			Information,
			Warning,
			ServerStart,
			ServerError,
			RequestedProfileNotFound,
			ServerStarted,
			ErrorOnStartingService,
			ReportMailerServiceCriticalErrorLicensesDeny,
			WebCache,
			UnsuitableDiscountCard
		}

		/// <summary>
		/// Common error code of the service that runs in the given role.
		/// </summary>
		public static int ErrCommon(RoleType role)
		{
			return RoleBand(role);
		}

		/// <summary>
		/// Common warning code of the service that runs in the given role.
		/// </summary>
		public static int WrnCommon(RoleType role)
		{
			return RoleBand(role) + 1;
		}

		/// <summary>
		/// Common message code of the service that runs in the given role.
		/// </summary>
		public static int MsgCommon(RoleType role)
		{
			return RoleBand(role) + 2;
		}

		private static int RoleBand(RoleType role)
		{
			switch (role)
			{
				case RoleType.cashDesk:
				case RoleType.CashServer:
				case RoleType.Local:
					return (int)CashDesk.ErrCommon;
				case RoleType.scaleManager:
				case RoleType.scaleSyncManager:
					return (int)ScaleManager.ErrCommon;
				case RoleType.dataPump:
				case RoleType.sAreaMgrDataPump:
					return (int)DataPump.ErrCommon;
				case RoleType.dataSync:
					return (int)DataSync.ErrCommon;
				case RoleType.pdtServer:
				case RoleType.TSD:
					return (int)PDTServer.ErrCommon;
				case RoleType.pdtService:
					return (int)PDTService.ErrCommon;
				case RoleType.processingServer:
					return (int)ProcessingServer.ErrCommon;
				case RoleType.TSServer:
					return (int)TSServer.ErrCommon;
				case RoleType.SAMRequestService:
					return (int)SAMRequestService.ErrCommon;
				default:
					return (int)DataServer.ErrCommon;
			}
		}
	}
}
