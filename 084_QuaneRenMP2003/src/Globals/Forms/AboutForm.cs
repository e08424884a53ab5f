using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;

using QuaneRen.Globals;
using QuaneRen.Globals.Forms;

namespace QuaneRen.MP2003.Globals.Forms
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnModules;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblHotFix;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lblTrademarks;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblBuild;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clears the hot-fix label so designer text isn't shown before ExecuteInternal fills it.
		/// </summary>
		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			lblHotFix.Text = string.Empty;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void ExecuteInternal()
		{
			string Version;
			string Build;
			string Specification;

			AppInfo.GetHotFixInfo(out Version, out Build, out Specification);

			lblVersion.Text = Version;
			lblBuild.Text = Build;
			lblHotFix.Text = Specification;
			
			// Runs after all label texts are set, so any label settings from the logo XML are
			// applied last.
			InitLogoXML(panel1.Controls);
			
			ShowDialog();
		}

		#region Logo
		/// <summary>
		/// Only the first child named AboutForm (case-insensitive) is used. Any error is logged and
		/// the form still opens with its designer look.
		/// </summary>
		private void InitLogoXML(Control.ControlCollection controlCollection)
		{
			try
			{	
				XmlNode rootNode = LogoXmlDocHelper.GetLogoDoc();
				// Without a logo document the form keeps its designer look.
				if (rootNode == null)
					return;
				foreach (XmlNode node in rootNode.ChildNodes)
				{
					if (node.Name.Equals("AboutForm", StringComparison.OrdinalIgnoreCase))
					{
						InitAboutForm(controlCollection, node);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex);
			}
		}

		/// <summary>
		/// Image children set panel1's background. Other children are matched by exact,
		/// case-sensitive name against labels directly in panel1; buttons and panels are never
		/// matched.
		/// </summary>
		private void InitAboutForm(Control.ControlCollection controlCollection, XmlNode rootNode)
		{
			foreach (XmlNode xmlNode in rootNode.ChildNodes)
			{
                if (xmlNode.Name == "Image")
                {
                    XmlAttribute fileNameAttr = xmlNode.Attributes["FileName"];
                    // A missing or empty FileName, or an image that can't be loaded, keeps the
                    // current background.
                    if (fileNameAttr != null && !string.IsNullOrEmpty(fileNameAttr.Value))
                    {
                        Image image = LogoXmlDocHelper.GetBackgroundImage(fileNameAttr.Value);
                        if (image != null)
                        {
                            panel1.BackgroundImage = image;
                        }
                    }
                    continue;
                }
                foreach (Control ctrl in controlCollection)
                {
                    if ((ctrl is System.Windows.Forms.Label) && ctrl.Name == xmlNode.Name)
                    {
                        LogoXmlDocHelper.InitLabel(ctrl as Label, xmlNode);
                    }
                }
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblBuild = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnModules = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblHotFix = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lblTrademarks = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lblBuild);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.btnModules);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.lblHotFix);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.lblTrademarks);
            this.panel1.Controls.Add(this.lblCopyright);
            this.panel1.Name = "panel1";
            // 
            // lblBuild
            // 
            this.lblBuild.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblBuild, "lblBuild");
            this.lblBuild.Name = "lblBuild";
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // btnModules
            // 
            resources.ApplyResources(this.btnModules, "btnModules");
            this.btnModules.BackColor = System.Drawing.Color.Transparent;
            this.btnModules.Name = "btnModules";
            this.btnModules.UseVisualStyleBackColor = false;
            this.btnModules.Click += new System.EventHandler(this.btnModules_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblHotFix
            // 
            this.lblHotFix.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblHotFix, "lblHotFix");
            this.lblHotFix.Name = "lblHotFix";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // lblTrademarks
            // 
            this.lblTrademarks.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTrademarks, "lblTrademarks");
            this.lblTrademarks.Name = "lblTrademarks";
            // 
            // lblCopyright
            // 
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Name = "lblCopyright";
            // 
            // AboutForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public void Execute()
		{
			#region Assembly Info
			object[] attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false);
			if (attrs.Length > 0)
				lblTrademarks.Text = (attrs[0] as AssemblyTrademarkAttribute).Trademark;

			attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			if (attrs.Length > 0)
				lblCopyright.Text = (attrs[0] as AssemblyCopyrightAttribute).Copyright;

			attrs = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
			if (attrs.Length > 0)
				lblTitle.Text = (attrs[0] as AssemblyTitleAttribute).Title;
			#endregion

			ExecuteInternal();
		}

		/// <summary>
		/// Takes all three texts from the caller instead of assembly attributes.
		/// </summary>
		public void Execute(string trademark, string copyright, string title)
		{
			lblTrademarks.Text = trademark;
			lblCopyright.Text = copyright;
			lblTitle.Text = title;

			ExecuteInternal();
		}

		public void Execute(string title)
		{
			lblTrademarks.Text = CultureStrings.Trademark;
			lblCopyright.Text = CultureStrings.Copyright;
			lblTitle.Text = title;

			ExecuteInternal();
		}

		private void btnModules_Click(object sender, System.EventArgs e)
		{
			ComponentsForm form = new ComponentsForm();
			form.Execute();

		}
	}
}
