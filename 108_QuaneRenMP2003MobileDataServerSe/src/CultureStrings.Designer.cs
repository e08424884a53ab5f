namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute(), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings
    {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    System.Resources.ResourceManager temp =
                        new System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Service.KioskTerm.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }


        internal static string BonusLabel
        {
            get
            {
                return ResourceManager.GetString("BonusLabel", resourceCulture);
            }
        }

        internal static string CashProfileNotSelected
        {
            get
            {
                return ResourceManager.GetString("CashProfileNotSelected", resourceCulture);
            }
        }

        internal static string DeviceIsAbsent
        {
            get
            {
                return ResourceManager.GetString("DeviceIsAbsent", resourceCulture);
            }
        }

        internal static string DeviceSAreaIsZero
        {
            get
            {
                return ResourceManager.GetString("DeviceSAreaIsZero", resourceCulture);
            }
        }

        internal static string DiscFindError
        {
            get
            {
                return ResourceManager.GetString("DiscFindError", resourceCulture);
            }
        }

        internal static string DriverNotFound
        {
            get
            {
                return ResourceManager.GetString("DriverNotFound", resourceCulture);
            }
        }

        internal static string ErrOpenReceipt
        {
            get
            {
                return ResourceManager.GetString("ErrOpenReceipt", resourceCulture);
            }
        }

        internal static string FoundSeveralPacks
        {
            get
            {
                return ResourceManager.GetString("FoundSeveralPacks", resourceCulture);
            }
        }

        internal static string GoodFindError
        {
            get
            {
                return ResourceManager.GetString("GoodFindError", resourceCulture);
            }
        }

        internal static string InfoNotFound
        {
            get
            {
                return ResourceManager.GetString("InfoNotFound", resourceCulture);
            }
        }

        internal static string InvaidDataServerParam
        {
            get
            {
                return ResourceManager.GetString("InvaidDataServerParam", resourceCulture);
            }
        }

        internal static string InvaidPostponeModePrefix
        {
            get
            {
                return ResourceManager.GetString("InvaidPostponeModePrefix", resourceCulture);
            }
        }

        internal static string InvaidServerPortNum
        {
            get
            {
                return ResourceManager.GetString("InvaidServerPortNum", resourceCulture);
            }
        }

        internal static string KioskConnected
        {
            get
            {
                return ResourceManager.GetString("KioskConnected", resourceCulture);
            }
        }

        internal static string KioskDisconnected
        {
            get
            {
                return ResourceManager.GetString("KioskDisconnected", resourceCulture);
            }
        }

        internal static string ProfileIsNotSelected
        {
            get
            {
                return ResourceManager.GetString("ProfileIsNotSelected", resourceCulture);
            }
        }

        internal static string ProfileListIsEmpty
        {
            get
            {
                return ResourceManager.GetString("ProfileListIsEmpty", resourceCulture);
            }
        }

        internal static string ProfileNotFound
        {
            get
            {
                return ResourceManager.GetString("ProfileNotFound", resourceCulture);
            }
        }

        internal static string ReceiptSumInfo
        {
            get
            {
                return ResourceManager.GetString("ReceiptSumInfo", resourceCulture);
            }
        }

        internal static string RemoteCallTimeout
        {
            get
            {
                return ResourceManager.GetString("RemoteCallTimeout", resourceCulture);
            }
        }

        internal static string SAreaNotFound
        {
            get
            {
                return ResourceManager.GetString("SAreaNotFound", resourceCulture);
            }
        }

        internal static string SAreaNotInLoyaltyClub
        {
            get
            {
                return ResourceManager.GetString("SAreaNotInLoyaltyClub", resourceCulture);
            }
        }

        internal static string ServerConnectionFailed
        {
            get
            {
                return ResourceManager.GetString("ServerConnectionFailed", resourceCulture);
            }
        }

        internal static string ServerErrorShutdown
        {
            get
            {
                return ResourceManager.GetString("ServerErrorShutdown", resourceCulture);
            }
        }

        internal static string ServerErrorShutdownUnknown
        {
            get
            {
                return ResourceManager.GetString("ServerErrorShutdownUnknown", resourceCulture);
            }
        }

        internal static string ServerStarted
        {
            get
            {
                return ResourceManager.GetString("ServerStarted", resourceCulture);
            }
        }

        internal static string ServerStopped
        {
            get
            {
                return ResourceManager.GetString("ServerStopped", resourceCulture);
            }
        }

        internal static string ServiceAlreadyRunning
        {
            get
            {
                return ResourceManager.GetString("ServiceAlreadyRunning", resourceCulture);
            }
        }

        internal static string ServiceErrorResponse
        {
            get
            {
                return ResourceManager.GetString("ServiceErrorResponse", resourceCulture);
            }
        }

        internal static string ServiceFriendlyName
        {
            get
            {
                return ResourceManager.GetString("ServiceFriendlyName", resourceCulture);
            }
        }

        internal static string TurnoverLabel
        {
            get
            {
                return ResourceManager.GetString("TurnoverLabel", resourceCulture);
            }
        }

        internal static string UnknownParamType
        {
            get
            {
                return ResourceManager.GetString("UnknownParamType", resourceCulture);
            }
        }

        internal static string WorkDayNotFound
        {
            get
            {
                return ResourceManager.GetString("WorkDayNotFound", resourceCulture);
            }
        }
    }
}
