/*
 * Runs a modal dialog that shows the machine's serial code, lists installed licenses per system,
 * and lets the user install a license from a file or delete the selected one. Execute calls Init,
 * which creates the MPLicenseEx manager and fills the system combo box, an in-memory license table
 * and a corrupted-files grid. It then raises Initilized and shows the dialog. The license grid is
 * bound through licItemsBiSource, filtered by the chosen system, and each change of the current
 * license row makes UpdateParamList rebuild the parameter table for that license. Every handler
 * uses licManager, so Init must run before the user can act.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals.License;

namespace QuaneRen.Globals.Forms
{
  // Форма для установки и просмотра лицензий
  public class LicManagerExForm : Form
  {
    /// <summary>
    /// With AutoGenerateColumns off, the grids show only the designer columns, matched to table
    /// columns by DataPropertyName. The parameter grid is bound once here because dirLicParam is
    /// later cleared and refilled in place, never replaced.
    /// </summary>
    public LicManagerExForm()
    {
      InitializeComponent();

      ctlLicenseList.AutoGenerateColumns = false;
      ctlLicenseParamList.AutoGenerateColumns = false;
      ctlCoruptedList.AutoGenerateColumns = false;

      dirLicItem = CreateDirLicItem();
      dirLicParam = CreateDirLicParam();

      licParamBiSource.DataSource = dirLicParam;
      ctlLicenseParamList.DataSource = licParamBiSource;
    }


    /// <summary>
    /// Subscribers are stored in the initilized field. SendInitialized raises the event once per
    /// Execute, after the data is loaded but before the dialog appears.
    /// </summary>
    public event EventHandler<EventArgs> Initilized
    {
      add { initilized = (EventHandler<EventArgs>)Delegate.Combine(initilized, value); }
      remove { initilized = (EventHandler<EventArgs>)Delegate.Remove(initilized, value); }
    }

    /// <summary>
    /// Order matters: Init loads the data, subscribers are notified, and ShowDialog then blocks
    /// until the dialog closes.
    /// </summary>
    public void Execute()
    {
      Init();
      SendInitialized();
      ShowDialog();
    }

    private void menuItemCopy_Click(object sender, EventArgs e)
    {
      // Copies the displayed text, dashes included. Passing true keeps the data on the clipboard
      // after the application exits.
      Clipboard.SetDataObject(ctlSerialCode.Text, true);
    }

    private void btnInstallLic_Click(object sender, EventArgs e)
    {
      if (fileBrowser.ShowDialog() != DialogResult.OK)
        return;

      try
      {
        // A corrupted file is rejected before InstallLicense is called, so nothing is installed
        // for it.
        if (MPLicenseEx.IsCorrupted(fileBrowser.FileName))
        {
          MPMessage.ShowError(CultureStrings.LicCorrupted);
          return;
        }

        LicProviderEntry licProvider = licManager.InstallLicense(fileBrowser.FileName);

        // The row is found by the ENTRYID primary key. If a license with the same entry ID is
        // installed again, the existing row is kept and its values are not refreshed.
        DataRow licItemRow = dirLicItem.Rows.Find(licProvider.EntryID);

        if (licItemRow == null)
        {
          licItemRow = dirLicItem.NewRow();
          licItemRow[EntryIDColName] = licProvider.EntryID;
          licItemRow[CompanyColName] = licProvider.Company;
          licItemRow[ExpDateColName] = licProvider.ExpirationDate;
          licItemRow[SystemIDColName] = licProvider.SystemID;
          licItemRow[IsDateUnlimitedName] = licProvider.IsDateUnlimited;
          licItemRow[IsLicValidColName] = licManager.IsValidForCurrentPC(licProvider);
          licItemRow[LicVersionColName] = licProvider.LicVersion.ToString();

          dirLicItem.Rows.Add(licItemRow);
        }

        bool appExists = false;

        // Looks for the new license's system in the combo box by systemID. If it is missing, a
        // caption is added and selected so the filter below has a matching entry.
        foreach (MPLicenseEx.ProviderCaption item in ctlSystemList.Items)
        {
          if (item.systemID == licProvider.SystemID)
          {
            ctlSystemList.SelectedItem = item;
            appExists = true;
            break;
          }
        }

        if (!appExists)
        {
          MPLicenseEx.ProviderCaption item = new MPLicenseEx.ProviderCaption(licProvider.SystemID, licProvider.SystemName);
          ctlSystemList.Items.Add(item);
          ctlSystemList.SelectedItem = item;
        }


        // The filter is set here rather than through UpdateAppSelecton so the position can move to
        // the installed license instead of the first row.
        licItemsBiSource.Filter = String.Format("{0}='{1}'", SystemIDColName, licProvider.SystemID);
        // Find returns -1 when the entry is not in the filtered view, and the position is then
        // left unchanged.
        int pos = licItemsBiSource.Find(EntryIDColName, licProvider.EntryID);
        if (pos >= 0)
          licItemsBiSource.Position = pos;
        UpdateParamList();
      }
      catch (Exception exc)
      {
        Log.Write(exc);
        MPMessage.ShowErrorEx(CultureStrings.UnknownError, exc);
      }
    }

    private void btnDeleteLic_Click(object sender, EventArgs e)
    {
      try
      {
        // Current is null when the filtered view is empty.
        DataRowView curItem = (DataRowView)licItemsBiSource.Current;
        if (curItem == null)
        {
          MPMessage.ShowInfo(CultureStrings.LicNotSelected);
          return;
        }

        if (MPMessage.YesNoWarning(CultureStrings.AskDeleteLicense) != DialogResult.Yes)
          return;

        Guid entryID = new Guid(Convert.ToString(curItem[EntryIDColName]));
        // The license is removed from the manager before its row leaves the view. If DeleteLicense
        // throws, the row stays and the error is shown.
        licManager.DeleteLicense(entryID);
        licItemsBiSource.Remove(curItem);

        // Moves to the first remaining row, and Refresh makes the grid redraw to match.
        if (licItemsBiSource.Count > 0)
        {
          licItemsBiSource.Position = 0;
          licItemsBiSource.CurrencyManager.Refresh();
        }

        UpdateParamList();
      }
      catch (Exception exc)
      {
        Log.Write(exc);
        MPMessage.ShowErrorEx(CultureStrings.UnknownError, exc);
      }
    }

    private void Init()
    {
      licManager = new MPLicenseEx();

      // Splits the serial into dash-separated groups of four. For example, a 12-character serial
      // becomes three groups joined by two dashes. Because of integer division, trailing
      // characters beyond the last full group are dropped: a 10-character serial shows two groups.
      // An empty serial leaves the label empty.
      string serialCode = licManager.SerialNumber;
      ctlSerialCode.Text = "";
      int length = serialCode.Length / 4;
      for (int i = 0; i < length; i++)
      {
        ctlSerialCode.Text += serialCode.Substring(i * 4, 4);
        if (i < length - 1)
          ctlSerialCode.Text += "-";
      }

      // Order matters: systems are loaded first so one is selected, then licenses are loaded and
      // bound, then UpdateAppSelecton applies that system's filter.
      LoadAppList();

      LoadLicItemsList();

      UpdateAppSelecton();

      UpdateCorruptedList();
    }

    private void LoadAppList()
    {
      ctlSystemList.Items.Clear();
      foreach (MPLicenseEx.ProviderCaption ci in licManager.SystemList)
        ctlSystemList.Items.Add(ci);

      // UpdateAppSelecton casts SelectedItem, so a system must be selected whenever the list is
      // non-empty.
      if (ctlSystemList.Items.Count > 0)
        ctlSystemList.SelectedIndex = 0;
    }

    private void LoadLicItemsList()
    {
      // The table is cleared and refilled, and the bindings are reassigned on every load.
      dirLicItem.Rows.Clear();
      foreach (LicProviderEntry item in licManager.GetLicProviders())
      {
        DataRow licItemRow = dirLicItem.NewRow();
        licItemRow[EntryIDColName] = item.EntryID;
        licItemRow[CompanyColName] = item.Company;
        licItemRow[ExpDateColName] = item.ExpirationDate;
        licItemRow[SystemIDColName] = item.SystemID;
        licItemRow[IsDateUnlimitedName] = item.IsDateUnlimited;
        licItemRow[IsLicValidColName] = licManager.IsValidForCurrentPC(item);
        licItemRow[LicVersionColName] = item.LicVersion.ToString();

        dirLicItem.Rows.Add(licItemRow);
      }

      licItemsBiSource.DataSource = dirLicItem;
      ctlLicenseList.DataSource = licItemsBiSource;
    }

    private DataTable CreateDirLicItem()
    {
      DataTable dirItem = new DataTable("LICITEM");
      // The ENTRYID column is kept in a variable so it can become the primary key that Rows.Find
      // relies on.
      DataColumn column = new DataColumn(EntryIDColName, typeof(Guid));
      dirItem.Columns.Add(column);
      dirItem.Columns.Add(CompanyColName, typeof(string));
      dirItem.Columns.Add(ExpDateColName, typeof(DateTime));
      dirItem.Columns.Add(SystemIDColName, typeof(Guid));
      dirItem.Columns.Add(IsDateUnlimitedName, typeof(bool));
      dirItem.Columns.Add(IsLicValidColName, typeof(bool));
      dirItem.Columns.Add(LicVersionColName, typeof(string));

      dirItem.PrimaryKey = new DataColumn[] { column };

      return dirItem;
    }

    private DataTable CreateDirLicParam()
    {
      DataTable dir = new DataTable("LICPARAM");
      dir.Columns.Add(ParamNameColName, typeof(string));
      dir.Columns.Add(ParamValueColName, typeof(string));

      return dir;
    }

    private DataTable CreateDirCorrupted()
    {
      // A fresh table is built on each update and bound directly, without a BindingSource.
      DataTable dir = new DataTable("");
      dir.Columns.Add(CorruptedFileColName, typeof(string));
      return dir;
    }

    private void UpdateAppSelecton()
    {
      // With no systems, no filter is applied and the parameter list is not rebuilt.
      if (ctlSystemList.Items.Count == 0)
        return;

      MPLicenseEx.ProviderCaption app = (MPLicenseEx.ProviderCaption)ctlSystemList.SelectedItem;

      // The filter compares the SYSTEMID column with the quoted Guid text of the selected system.
      licItemsBiSource.Filter = String.Format("{0}='{1}'", SystemIDColName, app.systemID);
      if (licItemsBiSource.Count > 0)
        licItemsBiSource.Position = 0;

      UpdateParamList();
    }

    private void UpdateParamList()
    {
      // The table is cleared first, so an empty view or no current row leaves the parameter grid
      // empty.
      dirLicParam.Clear();
      if (licItemsBiSource.Count == 0)
        return;

      DataRowView curItem = (DataRowView)licItemsBiSource.Current;
      if (curItem == null)
        return;

      Guid entryID = new Guid(Convert.ToString(curItem[EntryIDColName]));

      LicProviderEntry licProvider = licManager.GetLicProvider(entryID);

      foreach (Parameter param in licProvider.Parameters)
      {
        DataRow row = dirLicParam.NewRow();
        row[ParamNameColName] = param.Description;

        // Int and IntEnum parameters equal to MPLicenseEx.UnlimitedWorkPlaces show the localized
        // unlimited text instead of the number.
        if ((param.Type == Parameter.ParametrType.Int || param.Type == Parameter.ParametrType.IntEnum)
          && param.IntValue == MPLicenseEx.UnlimitedWorkPlaces)
          row[ParamValueColName] = CultureStrings.Unlimited;
        else
          row[ParamValueColName] = param.ToString();

        dirLicParam.Rows.Add(row);
      }
    }

    private void UpdateCorruptedList()
    {
      DataTable dirCorrupted = CreateDirCorrupted();

      foreach (string fileName in licManager.CorruptedFiles)
      {
        DataRow row = dirCorrupted.NewRow();
        row[CorruptedFileColName] = fileName;

        dirCorrupted.Rows.Add(row);
      }

      ctlCoruptedList.DataSource = dirCorrupted;
    }

    private void ctlSystemList_SelectionChangeCommitted(object sender, EventArgs e)
    {
      UpdateAppSelecton();
    }

    private void ctlLicenseList_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
      // The row index is used as the BindingSource position because grid rows follow the filtered
      // view's order.
      licItemsBiSource.Position = e.RowIndex;
      UpdateParamList();
    }

    private void ctlLicenseList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (e.RowIndex < 0)
        return;

      // Only the expiration column is reformatted, with the column name compared
      // case-insensitively. Checks run in priority order: invalid for this PC, then unlimited,
      // then expired, then the plain date.
      if (String.Compare(ctlLicenseList.Columns[e.ColumnIndex].DataPropertyName, ExpDateColName, true) == 0)
      {
        DataRowView curItem = (DataRowView)licItemsBiSource[e.RowIndex];
        bool isDateUnlimited = Convert.ToBoolean(curItem[IsDateUnlimitedName]);
        bool isValid = Convert.ToBoolean(curItem[IsLicValidColName]);
        DateTime expDate = (DateTime)curItem[ExpDateColName];

        if (!isValid)
        {
          e.Value = CultureStrings.LicInvalidForCurrentPC;
          return;
        }

        if (isDateUnlimited)
        {
          e.Value = CultureStrings.Unlimited;
          return;
        }

        // Only dates are compared, so a license expiring today still shows its date rather than
        // the expired text.
        if (expDate.Date < DateTime.Today)
        {
          e.Value = CultureStrings.LicExpired;
          return;
        }

        // With this format, day 5 of month 3 prints as "05.03." followed by the year. The "yyy"
        // pattern pads to at least three digits, so four-digit years print in full.
        e.Value = expDate.ToString("dd.MM.yyy");
      }
    }


    private void ctlLicenseParamList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
    }

    private void ctlSerialCode_MouseDown(object sender, MouseEventArgs e)
    {
      // Any mouse button opens the copy menu, converting the click point from label coordinates to
      // screen coordinates.
      contextMenuStrip.Show(ctlSerialCode.PointToScreen(e.Location));
    }

    private void SendInitialized()
    {
      // The delegate is copied to a local first, so an unsubscribe between the null check and the
      // call cannot null it.
      EventHandler<EventArgs> initilized = this.initilized;
      if (initilized != null)
        initilized(this, new EventArgs());
    }

    private MPLicenseEx licManager;
    private EventHandler<EventArgs> initilized;


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the handlers. Each column's DataPropertyName must equal one of
    /// the column-name constants below, or that column stays empty.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicManagerExForm));
        this.panel1 = new System.Windows.Forms.Panel();
        this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
        this.ctlSerialCode = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.panel2 = new System.Windows.Forms.Panel();
        this.btnDeleteLic = new System.Windows.Forms.Button();
        this.ctlCoruptedList = new System.Windows.Forms.DataGridView();
        this.colCorruptedFiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.ctlLicenseParamList = new System.Windows.Forms.DataGridView();
        this.colParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.colParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ctlSystemList = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.ctlLicenseList = new System.Windows.Forms.DataGridView();
        this.colCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.colExpDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.colLicVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.panel3 = new System.Windows.Forms.Panel();
        this.btnExit = new System.Windows.Forms.Button();
        this.btnInstallLic = new System.Windows.Forms.Button();
        this.fileBrowser = new System.Windows.Forms.OpenFileDialog();
        this.panel1.SuspendLayout();
        this.contextMenuStrip.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.panel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ctlCoruptedList)).BeginInit();
        this.groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ctlLicenseParamList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ctlLicenseList)).BeginInit();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.Info;
        this.panel1.ContextMenuStrip = this.contextMenuStrip;
        this.panel1.Controls.Add(this.ctlSerialCode);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.pictureBox1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(794, 48);
        this.panel1.TabIndex = 1;
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCopy});
        this.contextMenuStrip.Name = "contextMenuStrip";
        this.contextMenuStrip.Size = new System.Drawing.Size(140, 26);
        // 
        // menuItemCopy
        // 
        this.menuItemCopy.Name = "menuItemCopy";
        this.menuItemCopy.Size = new System.Drawing.Size(139, 22);
        this.menuItemCopy.Text = "Копировать";
        this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
        // 
        // ctlSerialCode
        // 
        this.ctlSerialCode.Cursor = System.Windows.Forms.Cursors.Hand;
        this.ctlSerialCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.ctlSerialCode.ForeColor = System.Drawing.Color.MediumBlue;
        this.ctlSerialCode.Location = new System.Drawing.Point(54, 22);
        this.ctlSerialCode.Name = "ctlSerialCode";
        this.ctlSerialCode.Size = new System.Drawing.Size(731, 20);
        this.ctlSerialCode.TabIndex = 2;
        this.ctlSerialCode.Text = "label2";
        this.ctlSerialCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.ctlSerialCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlSerialCode_MouseDown);
        // 
        // label1
        // 
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.label1.Location = new System.Drawing.Point(511, 3);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(277, 16);
        this.label1.TabIndex = 1;
        this.label1.Text = "Ключ для получения лицензий:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        this.pictureBox1.Location = new System.Drawing.Point(16, 8);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(32, 32);
        this.pictureBox1.TabIndex = 0;
        this.pictureBox1.TabStop = false;
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.btnDeleteLic);
        this.panel2.Controls.Add(this.ctlCoruptedList);
        this.panel2.Controls.Add(this.groupBox1);
        this.panel2.Controls.Add(this.panel3);
        this.panel2.Controls.Add(this.btnExit);
        this.panel2.Controls.Add(this.btnInstallLic);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(0, 48);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(794, 423);
        this.panel2.TabIndex = 2;
        // 
        // btnDeleteLic
        // 
        this.btnDeleteLic.Location = new System.Drawing.Point(157, 388);
        this.btnDeleteLic.Name = "btnDeleteLic";
        this.btnDeleteLic.Size = new System.Drawing.Size(147, 30);
        this.btnDeleteLic.TabIndex = 3;
        this.btnDeleteLic.Text = "Удалить лицензию";
        this.btnDeleteLic.Click += new System.EventHandler(this.btnDeleteLic_Click);
        // 
        // ctlCoruptedList
        // 
        this.ctlCoruptedList.AllowUserToAddRows = false;
        this.ctlCoruptedList.AllowUserToDeleteRows = false;
        this.ctlCoruptedList.AllowUserToResizeRows = false;
        this.ctlCoruptedList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ctlCoruptedList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCorruptedFiles});
        this.ctlCoruptedList.Location = new System.Drawing.Point(5, 262);
        this.ctlCoruptedList.MultiSelect = false;
        this.ctlCoruptedList.Name = "ctlCoruptedList";
        this.ctlCoruptedList.ReadOnly = true;
        this.ctlCoruptedList.RowHeadersVisible = false;
        this.ctlCoruptedList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.ctlCoruptedList.Size = new System.Drawing.Size(777, 108);
        this.ctlCoruptedList.TabIndex = 25;
        // 
        // colCorruptedFiles
        // 
        this.colCorruptedFiles.DataPropertyName = "CORRUPTEDFILENAME";
        this.colCorruptedFiles.HeaderText = "Поврежденные лицензии";
        this.colCorruptedFiles.Name = "colCorruptedFiles";
        this.colCorruptedFiles.ReadOnly = true;
        this.colCorruptedFiles.Width = 773;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.ctlLicenseParamList);
        this.groupBox1.Controls.Add(this.ctlSystemList);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Controls.Add(this.ctlLicenseList);
        this.groupBox1.Location = new System.Drawing.Point(5, 6);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(786, 250);
        this.groupBox1.TabIndex = 21;
        this.groupBox1.TabStop = false;
        // 
        // ctlLicenseParamList
        // 
        this.ctlLicenseParamList.AllowUserToAddRows = false;
        this.ctlLicenseParamList.AllowUserToDeleteRows = false;
        this.ctlLicenseParamList.AllowUserToResizeRows = false;
        this.ctlLicenseParamList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ctlLicenseParamList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParamName,
            this.colParamValue});
        this.ctlLicenseParamList.Location = new System.Drawing.Point(472, 45);
        this.ctlLicenseParamList.MultiSelect = false;
        this.ctlLicenseParamList.Name = "ctlLicenseParamList";
        this.ctlLicenseParamList.ReadOnly = true;
        this.ctlLicenseParamList.RowHeadersVisible = false;
        this.ctlLicenseParamList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.ctlLicenseParamList.Size = new System.Drawing.Size(305, 195);
        this.ctlLicenseParamList.TabIndex = 27;
        this.ctlLicenseParamList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ctlLicenseParamList_CellFormatting);
        // 
        // colParamName
        // 
        this.colParamName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.colParamName.DataPropertyName = "PARAMNAME";
        this.colParamName.HeaderText = "Параметр";
        this.colParamName.Name = "colParamName";
        this.colParamName.ReadOnly = true;
        // 
        // colParamValue
        // 
        this.colParamValue.DataPropertyName = "PARAMVALUE";
        this.colParamValue.HeaderText = "Значение";
        this.colParamValue.Name = "colParamValue";
        this.colParamValue.ReadOnly = true;
        this.colParamValue.Width = 118;
        // 
        // ctlSystemList
        // 
        this.ctlSystemList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ctlSystemList.FormattingEnabled = true;
        this.ctlSystemList.Location = new System.Drawing.Point(114, 11);
        this.ctlSystemList.Name = "ctlSystemList";
        this.ctlSystemList.Size = new System.Drawing.Size(291, 21);
        this.ctlSystemList.TabIndex = 26;
        this.ctlSystemList.SelectionChangeCommitted += new System.EventHandler(this.ctlSystemList_SelectionChangeCommitted);
        // 
        // label2
        // 
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.label2.Location = new System.Drawing.Point(6, 14);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(114, 16);
        this.label2.TabIndex = 25;
        this.label2.Text = "Приложение:";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // ctlLicenseList
        // 
        this.ctlLicenseList.AllowUserToAddRows = false;
        this.ctlLicenseList.AllowUserToDeleteRows = false;
        this.ctlLicenseList.AllowUserToResizeRows = false;
        this.ctlLicenseList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.ctlLicenseList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCompanyName,
            this.colExpDate,
            this.colLicVersion});
        this.ctlLicenseList.Location = new System.Drawing.Point(7, 45);
        this.ctlLicenseList.MultiSelect = false;
        this.ctlLicenseList.Name = "ctlLicenseList";
        this.ctlLicenseList.ReadOnly = true;
        this.ctlLicenseList.RowHeadersVisible = false;
        this.ctlLicenseList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.ctlLicenseList.Size = new System.Drawing.Size(455, 195);
        this.ctlLicenseList.TabIndex = 24;
        this.ctlLicenseList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ctlLicenseList_RowEnter);
        this.ctlLicenseList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ctlLicenseList_CellFormatting);
        // 
        // colCompanyName
        // 
        this.colCompanyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.colCompanyName.DataPropertyName = "COMPANY";
        this.colCompanyName.HeaderText = "Владелец лицензии";
        this.colCompanyName.Name = "colCompanyName";
        this.colCompanyName.ReadOnly = true;
        // 
        // colExpDate
        // 
        this.colExpDate.DataPropertyName = "EXPDATE";
        this.colExpDate.HeaderText = "Действительна до";
        this.colExpDate.Name = "colExpDate";
        this.colExpDate.ReadOnly = true;
        this.colExpDate.Width = 145;
        // 
        // colLicVersion
        // 
        this.colLicVersion.DataPropertyName = "LICVERSION";
        this.colLicVersion.HeaderText = "Версия";
        this.colLicVersion.Name = "colLicVersion";
        this.colLicVersion.ReadOnly = true;
        this.colLicVersion.Width = 70;
        // 
        // panel3
        // 
        this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel3.Location = new System.Drawing.Point(5, 376);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(777, 2);
        this.panel3.TabIndex = 20;
        // 
        // btnExit
        // 
        this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnExit.Location = new System.Drawing.Point(635, 388);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new System.Drawing.Size(147, 30);
        this.btnExit.TabIndex = 4;
        this.btnExit.Text = "Выход";
        // 
        // btnInstallLic
        // 
        this.btnInstallLic.Location = new System.Drawing.Point(4, 388);
        this.btnInstallLic.Name = "btnInstallLic";
        this.btnInstallLic.Size = new System.Drawing.Size(147, 30);
        this.btnInstallLic.TabIndex = 2;
        this.btnInstallLic.Text = "Установить лицензию...";
        this.btnInstallLic.Click += new System.EventHandler(this.btnInstallLic_Click);
        // 
        // fileBrowser
        // 
        this.fileBrowser.DefaultExt = "lic";
        this.fileBrowser.Filter = "Файл лицензии (*.lic)|*.lic|Все файлы (*.*)|*.*";
        this.fileBrowser.RestoreDirectory = true;
        this.fileBrowser.Title = "Укажите файл лицензии";
        // 
        // LicManagerExForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(794, 471);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "LicManagerExForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Менеджер лицензий";
        this.panel1.ResumeLayout(false);
        this.contextMenuStrip.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ctlCoruptedList)).EndInit();
        this.groupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ctlLicenseParamList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ctlLicenseList)).EndInit();
        this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private Panel panel1;
    private Label ctlSerialCode;
    private Label label1;
    private PictureBox pictureBox1;
    private Panel panel2;
    private Button btnExit;
    private Button btnInstallLic;
    private OpenFileDialog fileBrowser;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem menuItemCopy;
    private Panel panel3;
    private GroupBox groupBox1;
    private ComboBox ctlSystemList;
    private Label label2;
    private DataGridView ctlLicenseList;
    private DataGridView ctlCoruptedList;
    private DataGridView ctlLicenseParamList;
    private DataGridViewTextBoxColumn colCorruptedFiles;
    private DataGridViewTextBoxColumn colCompanyName;
    private DataGridViewTextBoxColumn colExpDate;
    private DataGridViewTextBoxColumn colLicVersion;
    private DataGridViewTextBoxColumn colParamName;
    private DataGridViewTextBoxColumn colParamValue;
    private Button btnDeleteLic;

    /// <summary>
    /// These names are the DataTable column names and must match the designer's DataPropertyName
    /// strings.
    /// </summary>
    private static readonly string EntryIDColName = "ENTRYID";
    private static readonly string CompanyColName = "COMPANY";
    private static readonly string ExpDateColName = "EXPDATE";
    private static readonly string SystemIDColName = "SYSTEMID";
    private static readonly string IsDateUnlimitedName = "ISDATEUNLIMITED";
    private static readonly string IsLicValidColName = "ISLICVALID";
    private static readonly string LicVersionColName = "LICVERSION";
    private static readonly string ParamNameColName = "PARAMNAME";
    private static readonly string ParamValueColName = "PARAMVALUE";
    private static readonly string CorruptedFileColName = "CORRUPTEDFILENAME";

    /// <summary>
    /// The constructor replaces these initial tables with the ones built by CreateDirLicItem and
    /// CreateDirLicParam.
    /// </summary>
    private DataTable dirLicItem = new DataTable();
    private DataTable dirLicParam = new DataTable();
    /// <summary>
    /// licItemsBiSource is shared by the license grid, the system filter, deletion and
    /// UpdateParamList, so its Position defines the current license.
    /// </summary>
    private BindingSource licItemsBiSource = new BindingSource();
    private BindingSource licParamBiSource = new BindingSource();
  }
}
