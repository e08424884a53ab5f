namespace QuaneRen.MP2003.SAMRequestService.RequestEntities
{
    /// <summary>
    /// Marks that the service sets on imported client form results: Used when a result is back in
    /// the ready state, Problem (the same number as RequestUpdateNumberCodes.ProblemRequest) when
    /// it cannot be executed.
    /// </summary>
    public enum RequestDelFlagCodes
    {
        Used = RequestUpdateNumberCodes.DefaultIntegrityValue,
        Problem = RequestUpdateNumberCodes.ProblemRequest
    }
}
