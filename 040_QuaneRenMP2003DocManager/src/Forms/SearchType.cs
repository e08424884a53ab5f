/*
 * Declares the two kinds of search, by barcode or by code, as an enumeration with no logic.
 */
namespace QuaneRen.MP2003.DocManager.Forms
{
    using QuaneRen.Globals;
    using QuaneRen.MP2003.Documents;
    using QuaneRen.MP2003.DocManager.Enviroment;
    using QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy;
    using QuaneRen.MP2003.MobileDataServer.ProxyManager;
    using System.Windows.Forms;


    public enum SearchType
    {
        Barcode,
        Code
    }
}
