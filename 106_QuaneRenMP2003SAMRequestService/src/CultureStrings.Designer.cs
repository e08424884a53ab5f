namespace QuaneRen.MP2003.SAMRequestService {
    // The texts of the SAM request service (problem descriptions and integrity errors).
    internal class CultureStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.SAMRequestService.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database integrity error: a problem request has no log record.
        /// </summary>
        internal static string DbIntegrityErrorNoRequestLogRecord {
            get {
                return ResourceManager.GetString("DbIntegrityErrorNoRequestLogRecord", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The request is not integral.
        /// </summary>
        internal static string ProblemRequestTypeNonIntegral {
            get {
                return ResourceManager.GetString("ProblemRequestTypeNonIntegral", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A primary key field of the request is absent.
        /// </summary>
        internal static string ProblemRequestTypePKFieldAbsence {
            get {
                return ResourceManager.GetString("ProblemRequestTypePKFieldAbsence", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A request field has a wrong format.
        /// </summary>
        internal static string ProblemRequestTypeFieldErrorFormat {
            get {
                return ResourceManager.GetString("ProblemRequestTypeFieldErrorFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The record the request refers to is absent.
        /// </summary>
        internal static string ProblemRequestTypeRecordIsAbsent {
            get {
                return ResourceManager.GetString("ProblemRequestTypeRecordIsAbsent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The request has no data to change.
        /// </summary>
        internal static string ProblemRequestTypeRequestHasNoDataToChange {
            get {
                return ResourceManager.GetString("ProblemRequestTypeRequestHasNoDataToChange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The request type is not supported.
        /// </summary>
        internal static string ProblemRequestTypeRequestTypeIsNotSupported {
            get {
                return ResourceManager.GetString("ProblemRequestTypeRequestTypeIsNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The request cannot be executed because of the synchronization profile.
        /// </summary>
        internal static string ProblemRequestTypeRequestCanNotBeExecutedDueToProfile {
            get {
                return ResourceManager.GetString("ProblemRequestTypeRequestCanNotBeExecutedDueToProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A request item value is out of range.
        /// </summary>
        internal static string ProblemRequestTypeRequestItemValueIsOutOfRange {
            get {
                return ResourceManager.GetString("ProblemRequestTypeRequestItemValueIsOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The request contains an item that is not allowed.
        /// </summary>
        internal static string ProblemRequestTypeRequestContainsUnallowableItem {
            get {
                return ResourceManager.GetString("ProblemRequestTypeRequestContainsUnallowableItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A mandatory field is absent.
        /// </summary>
        internal static string ProblemRequestTypeMandatoryFieldIsAbsence {
            get {
                return ResourceManager.GetString("ProblemRequestTypeMandatoryFieldIsAbsence", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown problem.
        /// </summary>
        internal static string ProblemRequestTypeUnknown {
            get {
                return ResourceManager.GetString("ProblemRequestTypeUnknown", resourceCulture);
            }
        }
    }
}
