namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
    /// <summary>
    /// Services that a host program (MobileDataServer, WebGate) hands to its plug-ins.
    /// </summary>
    public interface IServiceContainer
    {
        /// <summary>
        /// Returns the host's service of the given type, or null where the host has none.
        /// </summary>
        T GetService<T>() where T : class;
    }
}
