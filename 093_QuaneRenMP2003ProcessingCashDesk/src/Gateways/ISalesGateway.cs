using System;
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	/// <summary>
	/// Implemented by SalesGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ISalesGateway
	{
		void Save(IDocumentForPrint documentForPrint);
		CashDesk.OfflineReceiptDataSet LoadPaymentByDate(DateTime dateTime);
		CashDesk.OfflineReceiptDataSet LoadPaymentByFRecNumAndDate(string fiscalNumber, DateTime dateTime);
		CashDesk.OfflineReceiptDataSet LoadPaymentBySRecNumAndDate(Int32 systemNumber, DateTime dateTime);
		CashDesk.OfflineReceiptDataSet LoadAllPayment();
		CashDesk.OfflineReceiptDataSet LoadPaymentByFRecNum(String fiscalNumber);
		CashDesk.OfflineReceiptDataSet LoadPaymentBySRecNum(Int32 systemNumber);
		CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayId(Int32 workDayId);
		CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayIdAndFRecNum(Int32 workDayId, String fiscalNumber);
		CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayIdAndSRecNum(Int32 workDayId, Int32 systemNumber);
	}
}
