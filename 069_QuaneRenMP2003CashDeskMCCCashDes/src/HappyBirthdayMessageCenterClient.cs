/*
 * Produces cash-desk messages when the discount client on a receipt has a birthday today.
 * CheckEvent, overridden from the message-center base, passes an event through a chain of guards:
 * the event must be one of the given events, a Receipt must be in the parameters, payment mode is
 * checked if required, and a client with a birthday must be present. When the month and day match,
 * every configured message becomes a MessageInfo, with client name and receipt barcode tags filled
 * in by the base ParseMessageString. The event arrays pick the triggering events per subsystem.
 */
using System;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.Globals;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd {
	
	public class HappyBirthdayMessageCenterClient : MessageCenterClient<MessageParamBase>, ICashDeskMessageClient {
		
		const string cltNameTag = "Client";

		#region ICashDeskMessageClient Members

		public string ClientName {
			get { return CultureStrings.MCCHappyBirthdayName; }
		}

		public override Guid ClientId {
			get { return new Guid("F6D9EB07-61FE-4507-98EA-2F40EECDB278"); }
		}

		public override Dictionary<string, string> InputSubsystemsInfo {
			get {
				Dictionary<string, string> inputSub = new Dictionary<string, string>();
				inputSub.Add("BottomLine", CultureStrings.MCCHappyBirthdayBottomComment);
				inputSub.Add("PaymentWindow", CultureStrings.MCCHappyBirthdayBottomComment);
				inputSub.Add("ReceiptPrint", CultureStrings.MCCHappyBirthdayBottomComment);
				inputSub.Add("ReceiptSecondaryPrint", CultureStrings.MCCHappyBirthdaySecondaryPrintBottomComment);
				return inputSub;
			}
		}

		/// <summary>
		/// Synchronized locks on the instance, so concurrent calls to CheckEvent on one client run
		/// one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParamBase> subsystemMessages, IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode) {

			List<MessageInfo> result = new List<MessageInfo>();
			// An event outside the given set, or any failed guard below, returns an empty array
			// rather than null.
			if (new List<CashDeskEvents>(events).Contains(eventCode)) {
				if (parameters.Contains(CashDeskEventInfo.Receipt)) {
					Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
					if (receipt != null) {
						if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode) {
							if (receipt.ReceiptDiscount != null && receipt.ReceiptDiscount.Client != null) {
								if (receipt.ReceiptDiscount.Client.ClientBirthday.HasValue) {
									DateTime currentDate = DateTime.Now;
									DateTime clientBirthday = receipt.ReceiptDiscount.Client.ClientBirthday.Value;
									// Only month and day are compared, so a 1980-03-14 birthday
									// matches every 14 March; a 29 February birthday matches only
									// in leap years.
									if (clientBirthday.Month == currentDate.Month && clientBirthday.Day == currentDate.Day) {
										foreach (MessageParamBase message in subsystemMessages) {
											// One MessageInfo per configured message, in the order
											// of subsystemMessages.
											result.Add(ParseMessageStirng(message.Text, receipt.ReceiptDiscount.Client, receipt));
										}
									}
								}
							}
						}
					}
				}
			}
			return result.ToArray();
		}

		private MessageInfo ParseMessageStirng(string message, Client client, Receipt receipt) {
			Dictionary<string, string> tags = new Dictionary<string, string>();
			// The "Client" tag is replaced by the client's name; "ReceipNumber" is added only when
			// a receipt is given.
			tags.Add(cltNameTag, client.ClientName);
			if (receipt != null) {
				tags.Add("ReceipNumber", receipt.ReceiptBarcode);
			}
			return ParseMessageString(message, tags, receipt);
		}

		protected override CashDeskEvents[] BottomLineEvents {
			get { return new CashDeskEvents[] { CashDeskEvents.ClintInfo }; }
		}

		protected override CashDeskEvents[] PaymentWindowEvents {
			get { return new CashDeskEvents[] { CashDeskEvents.ClintInfo,  CashDeskEvents.Retail}; }
		}

		#endregion
		#region ICashDeskMessageClient Members


		/// <summary>
		/// The explicit interface property forwards to the base, so both views share one loader.
		/// </summary>
		ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader {
			get {
				return base.ParametersLoader;
			}
			set {
				base.ParametersLoader = value;
			}
		}

		#endregion

	}
}
