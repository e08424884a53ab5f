/*
 * Maps a problem type of a rejected request to its description text, read from the CultureStrings
 * properties.
 */
namespace QuaneRen.MP2003.SAMRequestService.RequestEntities
{
    public static class RequestInfoHelper
    {
        /// <summary>
        /// Each named problem type has its own case, so the result for any of these is the matching
        /// CultureStrings property.
        /// </summary>
        public static string GetRequestProblemTypeDescription(ProblemRequestType type)
        {
            // A member added to ProblemRequestType later needs its own case here; without one, its
            // description becomes the unknown-type text without any error.
            switch (type)
            {
                case ProblemRequestType.NonIntegral:
                    return CultureStrings.ProblemRequestTypeNonIntegral;
                case ProblemRequestType.PKFieldAbsence:
                    return CultureStrings.ProblemRequestTypePKFieldAbsence;
                case ProblemRequestType.FieldErrorFormat:
                    return CultureStrings.ProblemRequestTypeFieldErrorFormat;
                case ProblemRequestType.RecordIsAbsent:
                    return CultureStrings.ProblemRequestTypeRecordIsAbsent;
                case ProblemRequestType.RequestHasNoDataToChange:
                    return CultureStrings.ProblemRequestTypeRequestHasNoDataToChange;
                case ProblemRequestType.RequestTypeIsNotSupported:
                    return CultureStrings.ProblemRequestTypeRequestTypeIsNotSupported;
                case ProblemRequestType.RequestCanNotBeExecutedDueToProfile:
                    return CultureStrings.ProblemRequestTypeRequestCanNotBeExecutedDueToProfile;
                case ProblemRequestType.RequestItemValueIsOutOfRange:
                    return CultureStrings.ProblemRequestTypeRequestItemValueIsOutOfRange;
                case ProblemRequestType.RequestContainsUnallowableItem:
                    return CultureStrings.ProblemRequestTypeRequestContainsUnallowableItem;
                case ProblemRequestType.MandatoryFieldIsAbsence:
                    return CultureStrings.ProblemRequestTypeMandatoryFieldIsAbsence;
                // Any other value, such as an integer cast to the enum outside its named members,
                // returns the unknown-type description instead of throwing.
                default:
                    return CultureStrings.ProblemRequestTypeUnknown;
            }
        }
    }
}
