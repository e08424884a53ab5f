using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.SAMRequestService.RequestEntities
{
    /// <summary>
    /// Defines problem request types.
    /// </summary>
    public enum ProblemRequestType
    {
        /// <summary>
        /// Specifies an error that a request is non-integral.
        /// </summary>
        NonIntegral = 1,

        /// <summary>
        /// Specifies absence of primary key in request.
        /// </summary>
        PKFieldAbsence,

        /// <summary>
        /// Specifies request field error; the format of the value does not correspond with the type of the value.
        /// </summary>
        FieldErrorFormat,

        /// <summary>
        /// Specifies that a record needed for executing a request is absent.
        /// </summary>
        RecordIsAbsent,

        /// <summary>
        /// Specifies that the request contains no data to change.
        /// </summary>
        RequestHasNoDataToChange,

        /// <summary>
        /// Specifies that service does not support the specified type of the request.
        /// </summary>
        RequestTypeIsNotSupported,

        /// <summary>
        /// Specifies that the connection profile of a connection that sent the request does not allow execution of the request.
        /// </summary>
        RequestCanNotBeExecutedDueToProfile,

        /// <summary>
        /// Specifies that at least one of the fields of the request contains a value out of the range specified in the actual values of request items.
        /// </summary>
        RequestItemValueIsOutOfRange,

        /// <summary>
        /// Specifies that the request contains an item with data that is prohibited to exchange.
        /// </summary>
        RequestContainsUnallowableItem,

        /// <summary>
        /// Specifies that a mandatory request field is absent.
        /// </summary>
        MandatoryFieldIsAbsence,
    }

    /// <summary>
    /// Defines standard UpdateNumber field values for inserted requests.
    /// </summary>
    public enum RequestUpdateNumberCodes
    {
        /// <summary>
        /// If this value is set, it specifies that a request is ready to be processed; it has been successfully passed integrity test.
        /// </summary>
        DefaultIntegrityValue = 0,

        /// <summary>
        /// If this value is set, it specifies that a request has an integral violation and cannot be executed.
        /// </summary>
        NonIntegrityRequest = -1,

        /// <summary>
        /// If this value is set, it specifies that a request is in a problem state and cannot be executed.
        /// </summary>
        ProblemRequest = -2
    }
}
