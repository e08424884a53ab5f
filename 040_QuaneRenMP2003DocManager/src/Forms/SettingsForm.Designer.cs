namespace QuaneRen.MP2003.DocManager.Forms
{
    partial class SettingsForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            panelBottom = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            panelSheets = new System.Windows.Forms.Panel();
            btnSyncParam = new System.Windows.Forms.Button();
            btnDeviceParam = new System.Windows.Forms.Button();
            btnDatabaseParam = new System.Windows.Forms.Button();
            panelDevices = new System.Windows.Forms.Panel();
            panelDeviceDevices = new System.Windows.Forms.Panel();
            ctlDevices = new System.Windows.Forms.ListBox();
            panelDeviceRight = new System.Windows.Forms.Panel();
            panelDeviceParameters = new QuaneRen.Globals.Forms.ParametersPanel(components);
            panelDeviceParamRightBorder = new System.Windows.Forms.Panel();
            panelDevicePort = new System.Windows.Forms.Panel();
            ctlIPPortNum = new System.Windows.Forms.TextBox();
            lblIPPortNum = new System.Windows.Forms.Label();
            ctlIPAddress = new System.Windows.Forms.TextBox();
            lblIPAddress = new System.Windows.Forms.Label();
            ctlPortNum = new QuaneRen.Globals.Forms.FramedComboBox();
            label5 = new System.Windows.Forms.Label();
            ctlPortType = new QuaneRen.Globals.Forms.FramedComboBox();
            toolStrip = new System.Windows.Forms.ToolStrip();
            btnAddDevice = new System.Windows.Forms.ToolStripButton();
            btnRemoveDevice = new System.Windows.Forms.ToolStripButton();
            panelDatabase = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            ctlBaseName = new System.Windows.Forms.TextBox();
            ctlSrvLocation = new System.Windows.Forms.TextBox();
            ctlLogin = new System.Windows.Forms.TextBox();
            ctlBaseVersion = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            ctlLabel1 = new System.Windows.Forms.Label();
            ctlBaseType = new System.Windows.Forms.TextBox();
            btnChangeDatabase = new System.Windows.Forms.Button();
            lblbase2 = new System.Windows.Forms.Label();
            panelSyncParam = new System.Windows.Forms.Panel();
            groupBox2 = new System.Windows.Forms.GroupBox();
            ctlServerSystemID = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            ctlServerAddress = new System.Windows.Forms.TextBox();
            ctlChannelType = new QuaneRen.Globals.Forms.FramedComboBox();
            ctlSystemID = new System.Windows.Forms.TextBox();
            lblServerAddress = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            panelBottom.SuspendLayout();
            panelSheets.SuspendLayout();
            panelDevices.SuspendLayout();
            panelDeviceDevices.SuspendLayout();
            panelDeviceRight.SuspendLayout();
            panelDevicePort.SuspendLayout();
            toolStrip.SuspendLayout();
            panelDatabase.SuspendLayout();
            groupBox1.SuspendLayout();
            panelSyncParam.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // panelBottom
            // 
            panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelBottom.Controls.Add(btnCancel);
            panelBottom.Controls.Add(btnOK);
            panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelBottom.Location = new System.Drawing.Point(0, 371);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new System.Drawing.Size(685, 44);
            panelBottom.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Image = (System.Drawing.Image)resources.GetObject("btnCancel.Image");
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.Location = new System.Drawing.Point(553, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(125, 34);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Отменить";
            btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
            btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOK.Location = new System.Drawing.Point(422, 6);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(125, 34);
            btnOK.TabIndex = 6;
            btnOK.Text = "Принять";
            btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnOK.UseVisualStyleBackColor = true;
            // 
            // panelSheets
            // 
            panelSheets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelSheets.Controls.Add(btnSyncParam);
            panelSheets.Controls.Add(btnDeviceParam);
            panelSheets.Controls.Add(btnDatabaseParam);
            panelSheets.Dock = System.Windows.Forms.DockStyle.Left;
            panelSheets.Location = new System.Drawing.Point(0, 0);
            panelSheets.Name = "panelSheets";
            panelSheets.Size = new System.Drawing.Size(104, 371);
            panelSheets.TabIndex = 3;
            // 
            // btnSyncParam
            // 
            btnSyncParam.Image = (System.Drawing.Image)resources.GetObject("btnSyncParam.Image");
            btnSyncParam.Location = new System.Drawing.Point(3, 161);
            btnSyncParam.Name = "btnSyncParam";
            btnSyncParam.Size = new System.Drawing.Size(98, 80);
            btnSyncParam.TabIndex = 2;
            btnSyncParam.Text = "Синхронизация";
            btnSyncParam.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnSyncParam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnSyncParam.UseVisualStyleBackColor = true;
            btnSyncParam.Click += new System.EventHandler(btnSyncParam_Click);
            // 
            // btnDeviceParam
            // 
            btnDeviceParam.Image = (System.Drawing.Image)resources.GetObject("btnDeviceParam.Image");
            btnDeviceParam.Location = new System.Drawing.Point(3, 82);
            btnDeviceParam.Name = "btnDeviceParam";
            btnDeviceParam.Size = new System.Drawing.Size(98, 80);
            btnDeviceParam.TabIndex = 1;
            btnDeviceParam.Text = "Оборудование";
            btnDeviceParam.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnDeviceParam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnDeviceParam.UseVisualStyleBackColor = true;
            btnDeviceParam.Click += new System.EventHandler(btnDeviceParam_Click);
            // 
            // btnDatabaseParam
            // 
            btnDatabaseParam.Image = (System.Drawing.Image)resources.GetObject("btnDatabaseParam.Image");
            btnDatabaseParam.Location = new System.Drawing.Point(3, 3);
            btnDatabaseParam.Name = "btnDatabaseParam";
            btnDatabaseParam.Size = new System.Drawing.Size(98, 80);
            btnDatabaseParam.TabIndex = 0;
            btnDatabaseParam.Text = "База данных";
            btnDatabaseParam.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnDatabaseParam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnDatabaseParam.UseVisualStyleBackColor = true;
            btnDatabaseParam.Click += new System.EventHandler(btnDatabaseParam_Click);
            // 
            // panelDevices
            // 
            panelDevices.Controls.Add(panelDeviceDevices);
            panelDevices.Controls.Add(panelDeviceRight);
            panelDevices.Controls.Add(toolStrip);
            panelDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDevices.Location = new System.Drawing.Point(104, 0);
            panelDevices.Name = "panelDevices";
            panelDevices.Size = new System.Drawing.Size(581, 371);
            panelDevices.TabIndex = 4;
            // 
            // panelDeviceDevices
            // 
            panelDeviceDevices.Controls.Add(ctlDevices);
            panelDeviceDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDeviceDevices.Location = new System.Drawing.Point(0, 31);
            panelDeviceDevices.Name = "panelDeviceDevices";
            panelDeviceDevices.Size = new System.Drawing.Size(232, 340);
            panelDeviceDevices.TabIndex = 5;
            // 
            // ctlDevices
            // 
            ctlDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlDevices.FormattingEnabled = true;
            ctlDevices.Location = new System.Drawing.Point(0, 0);
            ctlDevices.Name = "ctlDevices";
            ctlDevices.Size = new System.Drawing.Size(232, 340);
            ctlDevices.TabIndex = 0;
            ctlDevices.SelectedIndexChanged += new System.EventHandler(ctlDevices_SelectedIndexChanged);
            // 
            // panelDeviceRight
            // 
            panelDeviceRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelDeviceRight.Controls.Add(panelDeviceParameters);
            panelDeviceRight.Controls.Add(panelDeviceParamRightBorder);
            panelDeviceRight.Controls.Add(panelDevicePort);
            panelDeviceRight.Dock = System.Windows.Forms.DockStyle.Right;
            panelDeviceRight.Location = new System.Drawing.Point(232, 31);
            panelDeviceRight.Name = "panelDeviceRight";
            panelDeviceRight.Size = new System.Drawing.Size(349, 340);
            panelDeviceRight.TabIndex = 4;
            // 
            // panelDeviceParameters
            // 
            panelDeviceParameters.AutoScroll = true;
            panelDeviceParameters.ContlolBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelDeviceParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDeviceParameters.InputLeght = 110;
            panelDeviceParameters.Location = new System.Drawing.Point(0, 70);
            panelDeviceParameters.Name = "panelDeviceParameters";
            panelDeviceParameters.Parameters = new QuaneRen.Globals.Parameter[0];
            panelDeviceParameters.Size = new System.Drawing.Size(342, 268);
            panelDeviceParameters.TabIndex = 8;
            panelDeviceParameters.Visible = false;
            // 
            // panelDeviceParamRightBorder
            // 
            panelDeviceParamRightBorder.Dock = System.Windows.Forms.DockStyle.Right;
            panelDeviceParamRightBorder.Location = new System.Drawing.Point(342, 70);
            panelDeviceParamRightBorder.Name = "panelDeviceParamRightBorder";
            panelDeviceParamRightBorder.Size = new System.Drawing.Size(5, 268);
            panelDeviceParamRightBorder.TabIndex = 7;
            // 
            // panelDevicePort
            // 
            panelDevicePort.Controls.Add(ctlIPPortNum);
            panelDevicePort.Controls.Add(lblIPPortNum);
            panelDevicePort.Controls.Add(ctlIPAddress);
            panelDevicePort.Controls.Add(lblIPAddress);
            panelDevicePort.Controls.Add(ctlPortNum);
            panelDevicePort.Controls.Add(label5);
            panelDevicePort.Controls.Add(ctlPortType);
            panelDevicePort.Dock = System.Windows.Forms.DockStyle.Top;
            panelDevicePort.Location = new System.Drawing.Point(0, 0);
            panelDevicePort.Name = "panelDevicePort";
            panelDevicePort.Size = new System.Drawing.Size(347, 70);
            panelDevicePort.TabIndex = 6;
            // 
            // ctlIPPortNum
            // 
            ctlIPPortNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlIPPortNum.Location = new System.Drawing.Point(258, 38);
            ctlIPPortNum.MaxLength = 5;
            ctlIPPortNum.Name = "ctlIPPortNum";
            ctlIPPortNum.Size = new System.Drawing.Size(82, 20);
            ctlIPPortNum.TabIndex = 14;
            ctlIPPortNum.TextChanged += new System.EventHandler(ctlIPPortNum_TextChanged);
            // 
            // lblIPPortNum
            // 
            lblIPPortNum.AutoSize = true;
            lblIPPortNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            lblIPPortNum.Location = new System.Drawing.Point(248, 41);
            lblIPPortNum.Name = "lblIPPortNum";
            lblIPPortNum.Size = new System.Drawing.Size(11, 13);
            lblIPPortNum.TabIndex = 13;
            lblIPPortNum.Text = ":";
            // 
            // ctlIPAddress
            // 
            ctlIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlIPAddress.Location = new System.Drawing.Point(109, 38);
            ctlIPAddress.MaxLength = 15;
            ctlIPAddress.Name = "ctlIPAddress";
            ctlIPAddress.Size = new System.Drawing.Size(137, 20);
            ctlIPAddress.TabIndex = 12;
            ctlIPAddress.TextChanged += new System.EventHandler(ctlIPAddress_TextChanged);
            // 
            // lblIPAddress
            // 
            lblIPAddress.AutoSize = true;
            lblIPAddress.Location = new System.Drawing.Point(50, 40);
            lblIPAddress.Name = "lblIPAddress";
            lblIPAddress.Size = new System.Drawing.Size(53, 13);
            lblIPAddress.TabIndex = 11;
            lblIPAddress.Text = "IP-адрес:";
            lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlPortNum
            // 
            ctlPortNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlPortNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ctlPortNum.FormattingEnabled = true;
            ctlPortNum.Location = new System.Drawing.Point(258, 7);
            ctlPortNum.Name = "ctlPortNum";
            ctlPortNum.Size = new System.Drawing.Size(82, 21);
            ctlPortNum.TabIndex = 10;
            ctlPortNum.SelectionChangeCommitted += new System.EventHandler(ctlPortNum_SelectionChangeCommitted);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(4, 11);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(99, 13);
            label5.TabIndex = 9;
            label5.Text = "Тип подключения:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlPortType
            // 
            ctlPortType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlPortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ctlPortType.Location = new System.Drawing.Point(110, 7);
            ctlPortType.Name = "ctlPortType";
            ctlPortType.Size = new System.Drawing.Size(136, 21);
            ctlPortType.TabIndex = 8;
            ctlPortType.SelectionChangeCommitted += new System.EventHandler(ctlPortType_SelectionChangeCommitted);
            // 
            // toolStrip
            // 
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnAddDevice, btnRemoveDevice });
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new System.Drawing.Size(581, 31);
            toolStrip.TabIndex = 0;
            toolStrip.Text = "toolStrip1";
            // 
            // btnAddDevice
            // 
            btnAddDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAddDevice.Image = (System.Drawing.Image)resources.GetObject("btnAddDevice.Image");
            btnAddDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAddDevice.Name = "btnAddDevice";
            btnAddDevice.Size = new System.Drawing.Size(28, 28);
            btnAddDevice.Text = "toolStripButton1";
            btnAddDevice.ToolTipText = "Добавить новое устройство";
            btnAddDevice.Click += new System.EventHandler(btnAddDevice_Click);
            // 
            // btnRemoveDevice
            // 
            btnRemoveDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnRemoveDevice.Image = (System.Drawing.Image)resources.GetObject("btnRemoveDevice.Image");
            btnRemoveDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRemoveDevice.Name = "btnRemoveDevice";
            btnRemoveDevice.Size = new System.Drawing.Size(28, 28);
            btnRemoveDevice.Text = "toolStripButton2";
            btnRemoveDevice.ToolTipText = "Удалить выбранное устройство";
            btnRemoveDevice.Click += new System.EventHandler(btnRemoveDevice_Click);
            // 
            // panelDatabase
            // 
            panelDatabase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelDatabase.Controls.Add(groupBox1);
            panelDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDatabase.Location = new System.Drawing.Point(104, 0);
            panelDatabase.Name = "panelDatabase";
            panelDatabase.Size = new System.Drawing.Size(581, 371);
            panelDatabase.TabIndex = 5;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(ctlBaseName);
            groupBox1.Controls.Add(ctlSrvLocation);
            groupBox1.Controls.Add(ctlLogin);
            groupBox1.Controls.Add(ctlBaseVersion);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(ctlLabel1);
            groupBox1.Controls.Add(ctlBaseType);
            groupBox1.Controls.Add(btnChangeDatabase);
            groupBox1.Controls.Add(lblbase2);
            groupBox1.Location = new System.Drawing.Point(5, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(567, 135);
            groupBox1.TabIndex = 23;
            groupBox1.TabStop = false;
            // 
            // ctlBaseName
            // 
            ctlBaseName.Location = new System.Drawing.Point(92, 80);
            ctlBaseName.Name = "ctlBaseName";
            ctlBaseName.ReadOnly = true;
            ctlBaseName.Size = new System.Drawing.Size(196, 20);
            ctlBaseName.TabIndex = 3;
            // 
            // ctlSrvLocation
            // 
            ctlSrvLocation.Location = new System.Drawing.Point(92, 56);
            ctlSrvLocation.Name = "ctlSrvLocation";
            ctlSrvLocation.ReadOnly = true;
            ctlSrvLocation.Size = new System.Drawing.Size(196, 20);
            ctlSrvLocation.TabIndex = 2;
            // 
            // ctlLogin
            // 
            ctlLogin.Location = new System.Drawing.Point(92, 104);
            ctlLogin.Name = "ctlLogin";
            ctlLogin.ReadOnly = true;
            ctlLogin.Size = new System.Drawing.Size(196, 20);
            ctlLogin.TabIndex = 4;
            // 
            // ctlBaseVersion
            // 
            ctlBaseVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ctlBaseVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ctlBaseVersion.Location = new System.Drawing.Point(301, 83);
            ctlBaseVersion.Name = "ctlBaseVersion";
            ctlBaseVersion.Size = new System.Drawing.Size(112, 16);
            ctlBaseVersion.TabIndex = 33;
            ctlBaseVersion.Text = "Версия:";
            ctlBaseVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(37, 104);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(53, 17);
            label8.TabIndex = 32;
            label8.Text = "Логин:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(8, 84);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(82, 16);
            label7.TabIndex = 30;
            label7.Text = "Название БД:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlLabel1
            // 
            ctlLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ctlLabel1.Location = new System.Drawing.Point(18, 60);
            ctlLabel1.Name = "ctlLabel1";
            ctlLabel1.Size = new System.Drawing.Size(72, 16);
            ctlLabel1.TabIndex = 28;
            ctlLabel1.Text = "Сервер БД:";
            ctlLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlBaseType
            // 
            ctlBaseType.Location = new System.Drawing.Point(8, 32);
            ctlBaseType.Name = "ctlBaseType";
            ctlBaseType.ReadOnly = true;
            ctlBaseType.Size = new System.Drawing.Size(280, 20);
            ctlBaseType.TabIndex = 0;
            // 
            // btnChangeDatabase
            // 
            btnChangeDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnChangeDatabase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnChangeDatabase.Location = new System.Drawing.Point(299, 31);
            btnChangeDatabase.Name = "btnChangeDatabase";
            btnChangeDatabase.Size = new System.Drawing.Size(112, 23);
            btnChangeDatabase.TabIndex = 1;
            btnChangeDatabase.Text = "Изменить БД...";
            btnChangeDatabase.Click += new System.EventHandler(btnChangeDatabase_Click);
            // 
            // lblbase2
            // 
            lblbase2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblbase2.Location = new System.Drawing.Point(6, 15);
            lblbase2.Name = "lblbase2";
            lblbase2.Size = new System.Drawing.Size(208, 16);
            lblbase2.TabIndex = 24;
            lblbase2.Text = "Формат базы данных:";
            // 
            // panelSyncParam
            // 
            panelSyncParam.Controls.Add(groupBox2);
            panelSyncParam.Dock = System.Windows.Forms.DockStyle.Fill;
            panelSyncParam.Location = new System.Drawing.Point(104, 0);
            panelSyncParam.Name = "panelSyncParam";
            panelSyncParam.Size = new System.Drawing.Size(581, 371);
            panelSyncParam.TabIndex = 6;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(ctlServerSystemID);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(ctlServerAddress);
            groupBox2.Controls.Add(ctlChannelType);
            groupBox2.Controls.Add(ctlSystemID);
            groupBox2.Controls.Add(lblServerAddress);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label1);
            groupBox2.Location = new System.Drawing.Point(5, 1);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(567, 135);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            // 
            // ctlServerSystemID
            // 
            ctlServerSystemID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlServerSystemID.Location = new System.Drawing.Point(150, 38);
            ctlServerSystemID.MaxLength = 9;
            ctlServerSystemID.Name = "ctlServerSystemID";
            ctlServerSystemID.Size = new System.Drawing.Size(143, 20);
            ctlServerSystemID.TabIndex = 8;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(5, 44);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(139, 20);
            label3.TabIndex = 10;
            label3.Text = "Идентификатор сервера:";
            label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ctlServerAddress
            // 
            ctlServerAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlServerAddress.Location = new System.Drawing.Point(150, 105);
            ctlServerAddress.MaxLength = 21;
            ctlServerAddress.Name = "ctlServerAddress";
            ctlServerAddress.Size = new System.Drawing.Size(143, 20);
            ctlServerAddress.TabIndex = 11;
            // 
            // ctlChannelType
            // 
            ctlChannelType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlChannelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ctlChannelType.Location = new System.Drawing.Point(150, 77);
            ctlChannelType.Name = "ctlChannelType";
            ctlChannelType.Size = new System.Drawing.Size(143, 21);
            ctlChannelType.TabIndex = 9;
            ctlChannelType.SelectionChangeCommitted += new System.EventHandler(ctlChannelType_SelectionChangeCommitted);
            // 
            // ctlSystemID
            // 
            ctlSystemID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctlSystemID.Location = new System.Drawing.Point(150, 15);
            ctlSystemID.MaxLength = 9;
            ctlSystemID.Name = "ctlSystemID";
            ctlSystemID.Size = new System.Drawing.Size(143, 20);
            ctlSystemID.TabIndex = 7;
            // 
            // lblServerAddress
            // 
            lblServerAddress.Location = new System.Drawing.Point(12, 105);
            lblServerAddress.Name = "lblServerAddress";
            lblServerAddress.Size = new System.Drawing.Size(132, 20);
            lblServerAddress.TabIndex = 12;
            lblServerAddress.Text = "Сервер:";
            lblServerAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(5, 18);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(139, 20);
            label2.TabIndex = 13;
            label2.Text = "Идентификатор системы:";
            label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(9, 79);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(135, 20);
            label1.TabIndex = 14;
            label1.Text = "Тип канала:";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SettingsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(685, 415);
            Controls.Add(panelDevices);
            Controls.Add(panelSyncParam);
            Controls.Add(panelDatabase);
            Controls.Add(panelSheets);
            Controls.Add(panelBottom);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Настройки приложения";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(SettingsForm_FormClosing);
            panelBottom.ResumeLayout(false);
            panelSheets.ResumeLayout(false);
            panelDevices.ResumeLayout(false);
            panelDevices.PerformLayout();
            panelDeviceDevices.ResumeLayout(false);
            panelDeviceRight.ResumeLayout(false);
            panelDevicePort.ResumeLayout(false);
            panelDevicePort.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            panelDatabase.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panelSyncParam.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region FormControls
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panelSheets;
        private System.Windows.Forms.Button btnDatabaseParam;
        private System.Windows.Forms.Button btnDeviceParam;
        private System.Windows.Forms.Panel panelDevices;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnAddDevice;
        private System.Windows.Forms.ToolStripButton btnRemoveDevice;
        private System.Windows.Forms.Panel panelDeviceRight;
        private System.Windows.Forms.Panel panelDevicePort;
        private System.Windows.Forms.Panel panelDeviceDevices;
        private System.Windows.Forms.ListBox ctlDevices;
        private System.Windows.Forms.TextBox ctlIPPortNum;
        private System.Windows.Forms.Label lblIPPortNum;
        private System.Windows.Forms.TextBox ctlIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private QuaneRen.Globals.Forms.FramedComboBox ctlPortNum;
        private System.Windows.Forms.Label label5;
        private QuaneRen.Globals.Forms.FramedComboBox ctlPortType;
        private System.Windows.Forms.Panel panelDatabase;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ctlBaseName;
        private System.Windows.Forms.TextBox ctlSrvLocation;
        private System.Windows.Forms.TextBox ctlLogin;
        private System.Windows.Forms.Label ctlBaseVersion;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label ctlLabel1;
        private System.Windows.Forms.TextBox ctlBaseType;
        private System.Windows.Forms.Button btnChangeDatabase;
        private System.Windows.Forms.Label lblbase2;
        private QuaneRen.Globals.Forms.ParametersPanel panelDeviceParameters;
        private System.Windows.Forms.Panel panelDeviceParamRightBorder;
        private System.Windows.Forms.Button btnSyncParam;
        private System.Windows.Forms.Panel panelSyncParam;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox ctlServerSystemID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctlServerAddress;
        private QuaneRen.Globals.Forms.FramedComboBox ctlChannelType;
        private System.Windows.Forms.TextBox ctlSystemID;
        private System.Windows.Forms.Label lblServerAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        #endregion
    }
}
