// The start of the InfoKiosk MK1100 (061): the customer's receipt display. It creates the
// application logic, shows its receipt and error events in a plain window, and starts it; the
// logic reads InfoKioskMK1100.xml beside the program (PDTID, ServerAddress, ServerPort of the
// MobileDataServer) and talks to the server on every scan. The scan box stands for the kiosk's
// scanner: Enter hands the code to the scan engine. While the screen saver's slide show runs, the
// window shows its pictures instead of the receipt.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy;

namespace QuaneRen.MP2003.MobileDataServer.InfoKioskMK1100
{
	internal class KioskForm : Form
	{
		private ListBox receiptBox = new ListBox();
		private Label messageLabel = new Label();
		private TextBox scanBox = new TextBox();
		private bool slideShow = false;

		public KioskForm()
		{
			Text = "InfoKiosk MK1100";
			Width = 480;
			Height = 360;
			BackgroundImageLayout = ImageLayout.Zoom;
			receiptBox.Dock = DockStyle.Fill;
			messageLabel.Dock = DockStyle.Bottom;
			messageLabel.Height = 40;
			scanBox.Dock = DockStyle.Top;
			scanBox.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode != Keys.Enter)
					return;
				Symbol.Barcode.Reader.Trigger(scanBox.Text.Trim());
				scanBox.Clear();
			};
			Controls.Add(receiptBox);
			Controls.Add(scanBox);
			Controls.Add(messageLabel);

			ApplicationLogic logic = ApplicationLogic.GetUniqueInstance();
			logic.ReceiptShowStartedEvent += delegate(object sender, ApplicationLogic.ReceiptShowParam param)
			{
				BeginInvoke(new MethodInvoker(delegate { ShowReceipt(param.Receipt); }));
			};
			logic.ErrStartEvent += delegate(object sender, string message)
			{
				BeginInvoke(new MethodInvoker(delegate { messageLabel.Text = message; }));
			};
			logic.ErrStopEvent += delegate
			{
				BeginInvoke(new MethodInvoker(delegate { messageLabel.Text = ""; }));
			};
			logic.SlideShowStartedEvent += delegate
			{
				BeginInvoke(new MethodInvoker(delegate { slideShow = true; }));
			};
			// The logic disposes a picture when it loads the next one, so the window shows a copy; a
			// picture of a stopped slide show comes late and is not shown.
			logic.SlideShowNextBitmapEvent += delegate(object sender, Bitmap bitmap)
			{
				Bitmap slide = bitmap == null ? null : new Bitmap(bitmap);
				BeginInvoke(new MethodInvoker(delegate { if (slideShow) ShowSlide(slide); }));
			};
			logic.SlideShowStopedEvent += delegate
			{
				BeginInvoke(new MethodInvoker(delegate { slideShow = false; ShowSlide(null); }));
			};
			Load += delegate { logic.SetState(ApplicationLogic.State.eInitSett, null); };
			FormClosed += delegate { logic.SetState(ApplicationLogic.State.eExit, null); };
		}

		/// <summary>
		/// One line an item: name, price; the receipt sum below. A null list keeps the last receipt.
		/// </summary>
		private void ShowReceipt(ArrayList receipt)
		{
			if (receipt == null)
				return;
			receiptBox.Items.Clear();
			string sum = "0.00";
			foreach (OperClientReceipt.ReceiptItem item in receipt)
			{
				receiptBox.Items.Add(string.Format("{0}  {1} x {2} {3}  {4}", item.ArticleName, item.Count, item.Price, item.UnitName, item.TotalCost));
				sum = item.ReceiptSum;
			}
			receiptBox.Items.Add("=  " + sum);
		}

		/// <summary>
		/// A picture of the slide show instead of the receipt (the last one is disposed); null shows
		/// the receipt again.
		/// </summary>
		private void ShowSlide(Bitmap slide)
		{
			if (BackgroundImage != null)
				BackgroundImage.Dispose();
			BackgroundImage = slide;
			receiptBox.Visible = slide == null;
		}

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new KioskForm());
		}
	}
}
