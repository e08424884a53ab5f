/*
 * Exception for a failed print operation. It is a kind of ServerOperationFailedException, so
 * handlers that catch the base type also catch it.
 */
using System;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport {
    public class PrintingFailedException : ServerOperationFailedException{
        //----------------------------------------------------------------
        public PrintingFailedException() {
        }
        //----------------------------------------------------------------
        public PrintingFailedException(String message) : base(message) {
        }
        //----------------------------------------------------------------
    }
}
