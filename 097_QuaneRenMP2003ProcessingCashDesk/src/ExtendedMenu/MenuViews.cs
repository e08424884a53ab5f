namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
	// Меню расширенных функций: MenuBaseForm строит кнопки из MenuControllers контроллера меню,
	// сами окна меню ничего к нему не добавляют.

	public class ExtendedMenuView : ExtendedMenuView1
	{
	}

	public class CashierMenuView : CashierMenuView1
	{
	}

	public class AdministrationMenuView : AdministrationMenuView1
	{
	}

	public class ReportMenuView : ReportMenuView1
	{
	}

	public class PrinterMenuView : PrintMenuView1
	{
	}
}
