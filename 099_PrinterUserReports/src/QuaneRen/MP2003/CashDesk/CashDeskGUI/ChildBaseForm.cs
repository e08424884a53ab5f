// The cash desk's child screen (the cash desk GUI assembly is not in the sources): written from what
// the 099 screens use. A child screen opens over its owner (ChildShow(ChildInfo)) and stays until it
// hides itself (ChildHide), so the caller goes on after the child is done.
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace QuaneRen.MP2003.CashDesk.CashDeskGUI
{
	/// <summary>
	/// Базовая дочерняя форма.
	/// </summary>
	public class ChildBaseForm : CashDeskBaseForm
	{
		public delegate void ChildShowedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Событие вызывается при показе формы.
		/// </summary>
		public event ChildShowedEventHandler ChildShowed;

		protected Label captionLabel;
		protected PictureBox formIcon;
		protected Label levelIcon;

		public ChildBaseForm()
		{
			captionLabel = new Label();
			formIcon = new PictureBox();
			levelIcon = new Label();
			captionPanel.SuspendLayout();
			captionLabel.Dock = DockStyle.Fill;
			captionLabel.Font = new Font("Arial", 15F, FontStyle.Bold | FontStyle.Italic);
			captionLabel.Name = "captionLabel";
			captionLabel.TextAlign = ContentAlignment.MiddleLeft;
			formIcon.Dock = DockStyle.Left;
			formIcon.Name = "formIcon";
			formIcon.Size = new Size(33, 33);
			levelIcon.Dock = DockStyle.Left;
			levelIcon.Name = "levelIcon";
			levelIcon.Size = new Size(33, 33);
			captionPanel.Controls.Add(captionLabel);
			captionPanel.Controls.Add(formIcon);
			captionPanel.Controls.Add(levelIcon);
			captionPanel.Controls.SetChildIndex(captionLabel, 0);
			captionPanel.ResumeLayout(false);
		}

		/// <summary>
		/// Владелец дочерних форм этой формы.
		/// </summary>
		protected Form ChildInfo
		{
			get { return this; }
		}

		/// <summary>
		/// Показывает форму поверх владельца; возвращается, когда форма скрыта, и владелец снова принимает клавиши.
		/// </summary>
		public void ChildShow(Form owner)
		{
			if (owner != null)
			{
				Bounds = owner.Bounds;
				ShowDialog(owner);
				// клавиатура возвращается владельцу: под Mono закрытая форма оставляет фокус у себя
				(owner.ActiveControl ?? owner).Focus();
			}
			else
				ShowDialog();
		}

		/// <summary>
		/// Скрывает форму.
		/// </summary>
		public void ChildHide()
		{
			Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (ChildShowed != null)
				ChildShowed(this, EventArgs.Empty);
		}
	}
}
