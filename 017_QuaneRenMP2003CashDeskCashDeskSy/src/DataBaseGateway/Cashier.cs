using System;
using System.Data;
using System.Text;


using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Holds one signed-in cashier and the rights of that cashier's group, loaded once when the
	/// object is built.
	/// </summary>
	public class Cashier
	{
		private CashierDataSet dataSet;
		private CashierGateway cashierGateway;
		private CashierGrpGateway cashierGrpGateway;
		private CashierPvgGateway cashierPvgGateway;
		private SareaCashierGateway sareaCashierGateway;

		private int cashierId;
		private int cashierGpoupId;
		private string cashierName = "";

		public Cashier(DataHolder dataHolder, CashProfile profile, string cashierKey)
		{
			InitGateways(dataHolder);

			LoadCashierData(cashierKey, profile);
		}

		public Cashier(DataHolder dataHolder, string cashierKey, int sareaID)
		{
			InitGateways(dataHolder);

			LoadCashierData(cashierKey, sareaID);
		}

		public Cashier(DataHolder dataHolder, CashProfile profile, int cashierID)
		{
			InitGateways(dataHolder);

			LoadCashierData(cashierID, profile);
		}

		public Cashier(DataHolder dataHolder, int cashierID, int sareaID)
		{
			InitGateways(dataHolder);

			LoadCashierData(cashierID, sareaID);
		}

		public Cashier(DataHolder dataHolder, int cashierID)
		{
			InitGateways(dataHolder);

			LoadCashierData(cashierID);
		}

		private void InitGateways(DataHolder dataHolder)
		{
			dataSet = new CashierDataSet();
			cashierGateway = new CashierGateway(dataHolder, dataSet);
			cashierGrpGateway = new CashierGrpGateway(dataHolder, dataSet);
			cashierPvgGateway = new CashierPvgGateway(dataHolder, dataSet);
			sareaCashierGateway = new SareaCashierGateway(dataHolder, dataSet);
		}

		/// <summary>
		/// The administrator has no database rows, so the rights are added straight into the
		/// in-memory table and are never saved; any right not listed here is denied to the
		/// administrator.
		/// </summary>
		private void LoadAdminPvg()
		{	// это сделано из-за сложности первоначально загрузки данных в таблицы
			dataSet.CASHIERPVG.AddCASHIERPVGRow(1, cashierGpoupId, 1, 0, 0);// "разрешить вход в режим обслуживания"
			dataSet.CASHIERPVG.AddCASHIERPVGRow(28, cashierGpoupId, 1, 0, 0);// "разрешить продажу группы товаров"
			dataSet.CASHIERPVG.AddCASHIERPVGRow(37, cashierGpoupId, 1, 0, 0);// "разрешить продажу товаров и услуг без начисления бонусов"
			dataSet.CASHIERPVG.AddCASHIERPVGRow(41, cashierGpoupId, 1, 0, 0);// "разрешить регистрацию возвращаемого товара"
			dataSet.CASHIERPVG.AddCASHIERPVGRow(32, cashierGpoupId, 1, 0, 0);// "разрешить операции по детализации (сторнирование товарных позиций)"
			dataSet.CASHIERPVG.AddCASHIERPVGRow(118, cashierGpoupId, 1, 0, 0);// "разрешить вывод подтверждения суммы на полдисплей"
		}

		/// <summary>
		/// Nothing is always allowed. A right with no row for the group is refused, and only the
		/// value 1 grants it.
		/// </summary>
		public bool ChekPermission(CashierPermissions pvg)
		{
			if (pvg == CashierPermissions.Nothing) return true;

			CashierDataSet.CASHIERPVGRow row = dataSet.CASHIERPVG.FindByCASHIERPVGKEYCASHIERGRPID((int)pvg, cashierGpoupId);
			if (row == null) return false;

			return row.CASHIERPVGVALUE == 1;
		}

		/// <summary>
		/// Checks run in this order, and each failure throws with its own message: no match, more
		/// than one match, a disabled cashier, the sales area, then a missing or disabled group.
		/// Fields are set only after every check passes.
		/// </summary>
		private void CheckCashier(int sareaID)
		{
			if (dataSet.CASHIER.Count == 0)
				throw new MPDomainException(CashDeskSysStrings.GetString(1011));
			if (dataSet.CASHIER.Count > 1)
				throw new MPDomainException(CashDeskSysStrings.GetString(1113));
			if (dataSet.CASHIER[0].CASHIERDISABLED == 1)
				throw new MPDomainException(CashDeskSysStrings.GetString(1012));
			// Only a cashier flagged for area control must be bound to the given sales area; other
			// cashiers may work in any area.
			if (dataSet.CASHIER[0].CASHIERSAREACONTROL == 1)
			{
				sareaCashierGateway.LoadBySareaAndCashier(sareaID, dataSet.CASHIER[0].CASHIERID);
				if (dataSet.SAREACASHIER.Count == 0)
					throw new MPDomainException(CashDeskSysStrings.GetString(1013));
			}

			cashierGrpGateway.LoadByGroupId(dataSet.CASHIER[0].CASHIERGRPID);
			if (dataSet.CASHIERGRP.Count == 0 || dataSet.CASHIERGRP[0].CASHIERGRPDISABLED == 1)
				throw new MPDomainException(CashDeskSysStrings.GetString(1014));

			cashierPvgGateway.LoadByGroupId(dataSet.CASHIERGRP[0].CASHIERGRPID);

			cashierId = dataSet.CASHIER[0].CASHIERID;
			cashierName = dataSet.CASHIER[0].CASHIERNAME;
			cashierGpoupId = dataSet.CASHIERGRP[0].CASHIERGRPID;
		}

		private void LoadCashierData(int cashierID, int sareaID)
		{// загрузка кассира по его реальному идентификатору
			cashierGateway.LoadByID(cashierID);

			CheckCashier(sareaID);
		}

		/// <summary>
		/// This overload skips CheckCashier, so a disabled cashier still loads. The group and its
		/// rights are loaded without checks; CASHIER[0] throws when the ID matches no row.
		/// </summary>
		private void LoadCashierData(int cashierID)
		{// загрузка кассира по его реальному идентификатору
			cashierGateway.LoadByID(cashierID);
			cashierGrpGateway.LoadByGroupId(dataSet.CASHIER[0].CASHIERGRPID);
			cashierPvgGateway.LoadByGroupId(dataSet.CASHIER[0].CASHIERGRPID);

			cashierId = dataSet.CASHIER[0].CASHIERID;
			cashierName = dataSet.CASHIER[0].CASHIERNAME;
			cashierGpoupId = dataSet.CASHIERGRP[0].CASHIERGRPID;
		}

		private void LoadCashierData(int cashierID, CashProfile profile)
		{// загрузка кассира по его реальному идентификатору
			cashierGateway.LoadByID(cashierID);

			CheckCashier(profile.SareaId);
		}

		private void LoadCashierData(string cashierKey, CashProfile profile)
		{// загрузка кассира по его условному коду
			// The administrator password is compared before any lookup, so it signs in even when a
			// cashier shares that key. The administrator gets ID -1 and group 0.
			if (profile.Parameters.AdminPassword == cashierKey)
			{// если это ключ администратора
				cashierId = -1;
				cashierName = CashDeskSysStrings.GetString(2277);
				cashierGpoupId = 0;

				LoadAdminPvg();
				return;
			}

			#region копия предыдущего кода (для удобства алгоритма)
			// загрузка кассира по его условному коду (автоматический)
			cashierGateway.LoadByKey(cashierKey);// загружаем информацию о данном кассире

			CheckCashier(profile.SareaId);
			#endregion
		}

		private void LoadCashierData(string cashierKey, int sareaID)
		{// загрузка кассира по его условному коду
			cashierGateway.LoadByKey(cashierKey);// загружаем информацию о данном кассире

			CheckCashier(sareaID);
		}

		public int CashierId
		{
			get { return cashierId; }
		}

		public string CashierName
		{
			get { return cashierName; }
		}

		/// <summary>
		/// Equals(c1, c2) handles nulls first, so comparing with null does not throw.
		/// </summary>
		public static bool operator ==(Cashier c1, Cashier c2)
		{
			return Equals(c1, c2);
		}

		public static bool operator !=(Cashier c1, Cashier c2)
		{
			return !(c1 == c2);
		}

		/// <summary>
		/// Two cashiers are equal when their IDs match, whatever their names or rights. Two
		/// administrator sign-ins are therefore equal, since both have ID -1.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (GetType() != obj.GetType()) return false;

			Cashier other = (Cashier)obj;

			if (!cashierId.Equals(other.cashierId)) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return cashierId;
		}
	}
}
