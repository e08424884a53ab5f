using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
}
