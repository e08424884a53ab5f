/*
 * Derives from OperationException, so any catch of OperationException also catches it; both
 * constructors forward to the base.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities
{
    // Хуқуқ етишмаганда чиқадиган хатолар класси
    public class PermissionException : OperationException
    {
        public PermissionException() : base() { }
        public PermissionException(string message) : base(message) { }
    }
}
