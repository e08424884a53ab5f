using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.Globals.PrintService.Templates.Editor
{
	partial class TemplateItemPanel
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ContextMenuStrip cmsZOrderControl;
		private System.Windows.Forms.ToolStripMenuItem sendToBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bringToFrontToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmsZOrderControl = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmsZOrderControl.SuspendLayout();
			this.SuspendLayout();
			this.cmsZOrderControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.sendToBackToolStripMenuItem,
				this.bringToFrontToolStripMenuItem});
			this.cmsZOrderControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSeparator1,
				this.removeToolStripMenuItem});
			this.cmsZOrderControl.Name = "cmsZOrderControl";
			this.cmsZOrderControl.Size = new System.Drawing.Size(189, 70);
			this.cmsZOrderControl.VisibleChanged += new System.EventHandler(this.cmsZOrderControl_VisibleChanged);
			this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
			this.sendToBackToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.sendToBackToolStripMenuItem.Text = CultureStrings.SendToBack;
			this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
			this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
			this.bringToFrontToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.bringToFrontToolStripMenuItem.Text = CultureStrings.BringToFront;
			this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.removeToolStripMenuItem.Text = CultureStrings.RemoveItem;
			this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
			this.ContextMenuStrip = this.cmsZOrderControl;
			this.cmsZOrderControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
