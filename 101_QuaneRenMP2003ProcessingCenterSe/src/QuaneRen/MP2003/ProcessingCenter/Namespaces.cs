// Namespaces the processing center's files import that hold no types of their own in this copy.
namespace QuaneRen.MP2003.AuditClient { }
namespace QuaneRen.MP2003.Storage { }
namespace QuaneRen.MP2003.Enums { }
namespace QuaneRen.MP2003.GlobalsEnv { }
namespace QuaneRen.ProcLanguage { }
namespace QuaneRen.MP2003.ProcessingCenter.ProcessingMediator { }
namespace QuaneRen.MP2003.ProcessingCenter.ProcessingTask.OperationsProcessing { }
namespace QuaneRen.MP2003.ProcessingCenter.ProcessingEvironment { }
namespace QuaneRen.MP2003.ProcessingCenter.LoyaltyIntegration { }
namespace QuaneRen.MP2003.ProcessingCenter.DataHandlers { }
namespace QuaneRen.MP2003.ProcessingCenter.RootSyncService { }
namespace QuaneRen.MP2003.ProcessingCenter.Rates { }
namespace QuaneRen.MP2003.Globals.BaseMediator.Security { }
