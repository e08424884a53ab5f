namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
    /// <summary>
    /// Names under which the service interfaces are registered and looked up. Callers must use the
    /// same string.
    /// </summary>
    public static class ServiceInterfaceNames
    {
        #region RestaurantService interface names
        public static readonly string RestaurantService = "RestaurantService";
        #endregion


        #region TarifficationService interface names
        public static readonly string TarifficationService = "TarifficationService";
        #endregion
    }
}
