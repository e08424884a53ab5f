/*
 * A modal dialog for collecting goods into a task document, adding or subtracting quantities item
 * by item. Execute stores the document, loads its transaction log, shows the waiting state and
 * opens the dialog. A scan from the device manager, or a manual search, goes through
 * ProcessFindGoodItem, which resolves the pack and the matching document item and shows them as
 * the pending item in curDocItem. OnAddEnteredItem applies the typed quantity to that item, writes
 * it to the document and marks the log modified. Every menu action first calls PrepareMenuAction
 * so that a pending item is committed or dropped before anything else happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QuaneRen.Devices.DataTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.Forms;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;
using DeviceException = QuaneRen.Devices.DeviceException;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Форма для сбора информации
    /// </summary>
    public class CollectForm : Form
    {
        /// <summary>
        /// Режим обработки товара при поступлении
        /// Если true - прибавка количества, иначе - вычитание количества.
        /// </summary>
        private bool isAddAction = true;
        /// <summary>
        /// Используется для фиксации времени обработки документа
        /// </summary>
        private TaskTransLog taskTransLog;
        /// <summary>
        /// Документ, по которому производится сбор данных
        /// </summary>
        private SimpleTaskDocument simpleTaskDocument;

        /// <summary>
        /// Товар, по которому происходит операция
        /// </summary>
        private GoodItem curDocItem;
        /// <summary>
        /// true, если изначальный состав задания возможно изменять
        /// </summary>
        private bool canModifyTaskGoodsList;


        /// <summary>
        /// Конструктор формы
        /// </summary>
        public CollectForm()
        {
            // InitializeComponent must run first, because the lines below change the Enabled state
            // of a button it creates.
            InitializeComponent();
            // If no data-terminal subsystem is configured, pdtDevices keeps its empty initial list
            // and the PDT button stays disabled, as the designer left it.
            Subsystem subsystem = ProfileSettings.GetUniqueInstance().GetSubsystem(SubsystemType.DataTerminals);
            if (subsystem != null)
            {
                pdtDevices = subsystem.Devices;
                // Кнопка с переносом данных с PDT доступна лишь в том случае, если в настройках заданы сканер или ПСД
                btnReceiveFromPDT.Enabled = (pdtDevices.Count > 0);
            }
        }


        /// <summary>
        /// Метод вызова формы
        /// </summary>
        /// <param name="simpleTaskDocument">Задание</param>
        /// <param name="canModifyTaskGoodsList">Изначальный состав задания возможно изменять</param>
        public void Execute(SimpleTaskDocument simpleTaskDocument, bool canModifyTaskGoodsList)
        {
            this.simpleTaskDocument = simpleTaskDocument;
            this.canModifyTaskGoodsList = canModifyTaskGoodsList;
            // Resets the mode on every call, so a reused form always starts in add mode.
            isAddAction = true;
            // The log is keyed by document and user session. SetModified later writes to it.
            taskTransLog = taskTransLog = TaskTransLog.Load(simpleTaskDocument.DocID, Program.UserSession);
            ShowEmptyDoumentItem();
            ShowDialog();
        }

        /// <summary>
        /// Проверка для функциональных клавиш
        /// </summary>
        private bool PrepareMenuAction()
        {
            // Returns false when the caller must abort. For a pending item, Cancel aborts, Yes
            // commits it and aborts if that fails, and No drops it. In each non-aborting case the
            // form is back in the waiting state.
            if (curDocItem != null)
            {
                DialogResult dlgResult = MPMessage.YesNoCancelQuestion(CultureStrings.AskScannedAction);
                if (dlgResult == DialogResult.Cancel)
                	return false;
                if (dlgResult == DialogResult.Yes)
                    if (!OnAddEnteredItem()) return false;
                curDocItem = null;
                ShowEmptyDoumentItem();
            }
            return true;
        }
        /// <summary>
        /// Запрошено открыть форму
        /// </summary>
        private void CollectForm_Load(object sender, EventArgs e)
        {
            // Subscribing on Load and unsubscribing on FormClosed ties scan handling to the
            // dialog's lifetime. Without the unsubscribe, the device manager would keep calling a
            // closed form.
            RegisterDeviceEvents();
        }

        /// <summary>
        /// Запрошено закрытие формы
        /// </summary>
        private void CollectForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterDeviceEvents();
        }
        /// <summary>
        /// Событие для формы сбора данных при сканировании штрих-кода
        /// </summary>
        private void OnArticleMessage(object sender, InputDeviceManagerEventArgs args)
        {
        	// BeginInvoke queues the handling onto the form's UI thread without blocking the
        	// raiser, so controls are touched only from that thread.
        	ArticleMessageEventHandler invoker=new ArticleMessageEventHandler(ProcessArticleMessage);
        	BeginInvoke(invoker,(object)args);
        }
        /// <summary>
        /// Synchronized locks on this form instance for the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ProcessArticleMessage(InputDeviceManagerEventArgs args)
        {
        	// A scan that arrives while another window is active, such as a message box or the
        	// pack chooser, is dropped rather than applied behind it.
        	if(Form.ActiveForm != this)
        		return;
        	
        	// The handler is detached while a scan is processed, so scans made during the dialogs
        	// below are not queued. The finally block reattaches it on every exit path.
        	UnRegisterDeviceEvents();
            try
            {
                string barcode = args.Message;
                Cursor.Current = Cursors.WaitCursor;
                // A pending item is committed with its typed quantity before the new scan is
                // looked up. If the commit fails validation, the new scan is discarded and the old
                // item stays on screen.
                if (curDocItem != null)
                    if (!OnAddEnteredItem()) return;
                // Lets the UI repaint before the lookup.
                Application.DoEvents();
                ProcessFindGoodItem(barcode, SearchType.Barcode);
            }
            catch (DocumentException ex)
            {
                Log.Write(ex, this);
                MPMessage.ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MPMessage.ShowError(ex.Message);
            }
            finally
            {
            	RegisterDeviceEvents();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Resolves a barcode or article code to a pack and then to a document item, and makes that
        /// item pending. A code search first requires an integer; otherwise an ArgumentException
        /// reaches the caller's generic handler. Returns without changes if the user cancels the
        /// pack choice.
        /// </summary>
        private void ProcessFindGoodItem(string searchString, SearchType searchType)
        {
            if (searchType == SearchType.Code)
            {
                int artCode;
                if (!int.TryParse(searchString, out artCode))
                    throw new ArgumentException(string.Format(CultureStrings.InvalidArtCode, searchString));
            }
            //по умолчанию устанавливается режим увеличения количества
            isAddAction = true;
            SetAddActionTypeButtonStyle(true);
            KeyValuePair<Pack, Quantity>[] foundPacks = null;
            if (searchType == SearchType.Barcode)
                foundPacks = Pack.FindQuantityByBarcode(searchString, Program.UserSession);
            else
            {
                foundPacks = FormHelperCommon.FindQuantityByCode(Convert.ToInt32(searchString));
            }
            Pack unknownPack;
            Quantity unknownQuantity;
            // An unrecognised barcode or code still yields an entry: an unknown pack with a
            // quantity of 1 in that pack's type and mask.
            if (foundPacks.Length == 0) //неизвестный мне штрих-код
            {
                unknownPack = Pack.CreateUnknownPack(Program.UserSession);
                unknownQuantity = new Quantity(1, unknownPack.PackDType, unknownPack.QuantMask);
                foundPacks = new KeyValuePair<Pack, Quantity>[1];
                foundPacks[0] = new KeyValuePair<Pack, Quantity>(unknownPack, unknownQuantity);
            }

            KeyValuePair<Pack, Quantity> currentPackQuantity = new KeyValuePair<Pack, Quantity>();
            // Several packs share the search string, so the user picks one in PackForm. The choice
            // is then matched back by Key to recover its quantity.
            if (foundPacks.Length > 1) //найдено несколько упаковок с одинаковым штрих-кодом
            {
                PackForm packForm = new PackForm();
                Pack[] packList = new Pack[foundPacks.Length];
                for (int i = 0; i < foundPacks.Length; i++)
                    packList[i] = foundPacks[i].Key;
                if (packForm.Execute(searchString, packList) != DialogResult.OK)
                    return;
                //нужно найти выбранную упаковку
                foreach (KeyValuePair<Pack, Quantity> item in foundPacks)
                    if (packForm.Pack.Key == item.Key)
                    {
                        currentPackQuantity = item;
                        break;
                    }
            }
            else
                currentPackQuantity = foundPacks[0];

            GoodItem[] foundDocItems = null;
            // An unknown pack cannot identify a document item, so the document is searched by the
            // raw barcode or code instead.
            if (currentPackQuantity.Key.IsUnknown)
            {
                if (searchType == SearchType.Barcode)
                    foundDocItems = simpleTaskDocument.FindDocumentItemsByBarcode(searchString);
                else
                    foundDocItems = simpleTaskDocument.FindDocumentItemsByCode(searchString);
            }
            else
            {
                foundDocItems = simpleTaskDocument.FindDocumentItems(currentPackQuantity.Key);
            }
            // The item is created here but only enters the document in OnAddEnteredItem through
            // AddDocumentItem. An unknown item keeps the barcode or code that was searched for.
            if (foundDocItems.Length == 0) //в документе нет этого товара
            {
                curDocItem = simpleTaskDocument.CreateDocumentItem(currentPackQuantity.Key);
                if (curDocItem.IsUnknown)
                {
                    if (searchType == SearchType.Barcode)
                        curDocItem.Barcode = searchString;
                    else
                        curDocItem.ArtCode = Convert.ToInt32(searchString);
                }
            }
            else
            {
                // When several document items match, the first one is used.
                curDocItem = foundDocItems[0];
            }

            // These controls are disabled by ShowEmptyDoumentItem, and only a resolved item
            // enables them.
            btnApplyItem.Enabled = true;
            btnCancelItem.Enabled = true;
            btnAddActionType.Enabled = true;
            ctlEnteredQuantity.Enabled = true;
            // The quantity box is prefilled with the pack's found quantity and selected, so typing
            // replaces it.
            ShowDoumentItem(currentPackQuantity, curDocItem);
            ctlEnteredQuantity.SelectAll();
            ctlEnteredQuantity.Focus();
        }

        /// <summary>
        /// Установка внешних подписчиков
        /// </summary>
        private void RegisterDeviceEvents()
        {
            //регистрация выхода на случаи обработки штрих-кодов
            EnviromentFactory.GetDeviceManager().ArticleMessage += OnArticleMessage;
        }
        /// <summary>
        /// Удаление внешних подписчиков
        /// </summary>
        private void UnRegisterDeviceEvents()
        {
            EnviromentFactory.GetDeviceManager().ArticleMessage -= OnArticleMessage;
        }
        /// <summary>
        /// Сброс состояния, устанавливается режим ожидания сканирования
        /// </summary>
        private void btnCancelItem_Click(object sender, EventArgs e)
        {
            curDocItem = null;
            ShowEmptyDoumentItem();
            btnCancelItem.Enabled = false;
        }

        /// <summary>
        /// Returns true only when the pending item was written to the document and cleared. On any
        /// rejection the item stays pending and a warning is shown. When the task list is locked,
        /// unknown items and items absent from the document are refused. The text is converted with
        /// Convert.ToDecimal and wrapped in the item's own quantity type.
        /// </summary>
        private bool OnAddEnteredItem()
        {
            if (curDocItem == null)
                return false;

            if (!canModifyTaskGoodsList)
            {
                if (curDocItem.IsUnknown || !simpleTaskDocument.HasDocumentItem(curDocItem.PackID))
                {
                    MPMessage.ShowWarning(CultureStrings.ModifyTaskGoodsDenied);
                    return false;
                }
            }

            string quantValue1 = ctlEnteredQuantity.Text.Trim();
            if (quantValue1.Length == 0)
            {
                MPMessage.ShowWarning(CultureStrings.EnteredQuantityIsEmpty);
                return false;
            }
            Quantity currentQuantity = curDocItem.PackQuantity;
            Quantity quantValue2;
            try
            {
                quantValue2 = new Quantity(Convert.ToDecimal(quantValue1), currentQuantity.Type, currentQuantity.PartialType);
            }
            catch (Exception x)
            {
                MPMessage.ShowWarning(x.Message);
                ctlEnteredQuantity.Focus();
                ctlEnteredQuantity.SelectAll();
                return false;
            }
            // In subtract mode the result may not go below zero. For example, with 5 collected,
            // subtracting 3 leaves 2, while subtracting 7 is refused with QuantityResultSubzero.
            if (isAddAction)
            {
                curDocItem.PackQuantity += quantValue2;
            }
            else
            {
                if (quantValue2 > currentQuantity)
                {
                    MPMessage.ShowWarning(CultureStrings.QuantityResultSubzero);
                    ctlEnteredQuantity.Focus();
                    ctlEnteredQuantity.SelectAll();
                    return false;
                }
                curDocItem.PackQuantity -= quantValue2;
            }

            // Called for new and existing items alike.
            simpleTaskDocument.AddDocumentItem(curDocItem);
            // Clearing the item stops PrepareMenuAction from asking about it again.
            curDocItem = null;
            SetModified();
            return true;
        }

        /// <summary>
        /// Установить признак модификации задания.
        /// </summary>
        private void SetModified()
        {
            // Only the first change saves the log, and later calls return at once.
            if (taskTransLog.IsModified)
                return;
            taskTransLog.IsModified = true;
            taskTransLog.Save();
        }

        /// <summary>
        /// Закрытие формы
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (!PrepareMenuAction()) return;

            // Exit reports Cancel to whoever opened the dialog.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Отложить задание.
        /// </summary>
        private void btnPostponeTask_Click(object sender, EventArgs e)
        {
            // The form closes only when the server call succeeds. On an error the user stays in
            // the dialog.
            if (!PrepareMenuAction()) return;

            try
            {
            	if(!PostponeTask(false))
            		return;
                Close();
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                MPMessage.ShowErrorEx(CultureStrings.UnknownError, ex);
            }
        }

        /// <summary>
        /// Завершение задания.
        /// </summary>
        private void btnFinishTask_Click(object sender, EventArgs e)
        {
            if (!PrepareMenuAction()) return;
            try
            {
                // Finishing asks for confirmation first. Postponing does not.
                if (MPMessage.YesNoWarning(CultureStrings.ConfirmFinishTask) != DialogResult.Yes)
                    return;

            	if(!PostponeTask(true))
            		return;
                Close();
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                MPMessage.ShowErrorEx(CultureStrings.UnknownError, ex);
            }
        }

        /// <summary>
        /// Просмотр собранных данных.
        /// </summary>
        private void btnViewDocitems_Click(object sender, EventArgs e)
        {
            if (!PrepareMenuAction()) return;

            // The task is loaded again by DocID, and its TaskDocument is what the list form shows.
            Task curTask = Task.Load(simpleTaskDocument.DocID, false, Program.UserSession);
            GoodItemsForm goodItemsForm = new GoodItemsForm();
            goodItemsForm.Execute(curTask.TaskDocument);
        }

        /// <summary>
        /// Starts as an empty list, so the Count checks work when no subsystem was found.
        /// </summary>
        private List<Device> pdtDevices = new List<Device>();

        /// <summary>
        /// Принять с ТСД.
        /// </summary>
        private void btnReceiveFromPDT_Click(object sender, EventArgs e)
        {
            // Accepts only a single configured terminal. It opens the driver on its port and reads
            // the terminal's records into a table with barcode and quantity columns. Each row is
            // then added to the loaded task document as an item with an unknown pack, that barcode
            // and a quantity of 1, after ReplaceUnknown. The document is saved once after all rows
            // are added.
            if (!PrepareMenuAction()) return;

            if (pdtDevices.Count == 0)
                return;
            Device pdtDevice = null;
            try
            {
                if (pdtDevices.Count > 1)
                {
                    MPMessage.ShowWarning(CultureStrings.SeveralPDTInProfile);
                    return;
                }
                pdtDevice = pdtDevices[0];
                pdtDevice.DeviceDriver.Open(pdtDevice.Port);
                DataTable docTable = CreateDocTable();
                IDataTerminal dataTerminal = ((IDataTerminal)pdtDevice.DeviceDriver);
                dataTerminal.ReadDir(docTable);

                Task curTask = Task.Load(simpleTaskDocument.DocID, false, Program.UserSession);
                GoodDocument doc = curTask.TaskDocument;
                Pack pack;
                GoodItem docItem;
                foreach (DataRow docRow in docTable.Rows)
                {
                    pack = Pack.CreateUnknownPack(Program.UserSession);
                    docItem = doc.CreateDocumentItem(pack);
                    docItem.Barcode = (string) docRow[SyncConst.LocalDocItems.Barcode];
                    docItem.PackQuantity = new Quantity(1, pack.PackDType, pack.QuantMask);
                    docItem.ReplaceUnknown();
                    doc.DocumentItems.Add(docItem);
                }
                doc.Save();
                MPMessage.ShowInfo(CultureStrings.PDTDataRecived);
            }
            catch (DeviceException x)
            {
                Log.Write(x, this);
                MPMessage.ShowError(x.Message);
            }
            catch (Exception x)
            {
                Log.Write(x, this);
                MPMessage.ShowErrorEx(CultureStrings.UnknownError, x);
            }
            finally
            {
                // pdtDevice is assigned before Open, so the driver is closed even when Open itself
                // throws.
                if (pdtDevice != null)
                    pdtDevice.DeviceDriver.Close();
            }
        }


        /// <summary>
        /// Кнопка поиска товара вручную
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Scans are detached while the search dialog is open and reattached in finally, as in
            // ProcessArticleMessage.
            if (!PrepareMenuAction()) return;

            UnRegisterDeviceEvents();
            try
            {
                SearchArtForm searchArtForm = new SearchArtForm();
                if (searchArtForm.Execute() != DialogResult.OK)
                    return;

                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
                ProcessFindGoodItem(searchArtForm.SearchString, searchArtForm.SearchType);
            }
            catch (DocumentException ex)
            {
                Log.Write(ex, this);
                MPMessage.ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MPMessage.ShowErrorEx(CultureStrings.UnknownError, ex);
            }
            finally
            {
                RegisterDeviceEvents();
                Cursor.Current = Cursors.Default;
            }
        }

		
		/// <summary>
		/// Sends the postpone request, or the finish request when finish is true, with the user,
		/// document, server system and machine name. InfoForm then shows the session result.
		/// Returns false after showing the error message when InfoForm reports an error.
		/// </summary>
		private bool PostponeTask(bool finish)
		{
			SessionClient sessionClient=DataProvider.GetUniqueInstance().PostponeTask(Program.UserSession.CurUser.UserID,
			                                                                          simpleTaskDocument.DocID,
			                                                                          AppSettings.GetUniqueInstance().ServerSystemID,
			                                                                          finish,
			                                                                          Program.UserSession.EnviromentSettings.MachineName);
			
	           InfoForm infoForm = new InfoForm();
	           infoForm.Execute(sessionClient, this);
	           if (infoForm.IsError)
	           {
	               MPMessage.ShowError(infoForm.Message);
	               return false;
	           }
	           return true;
		}

        /// <summary>
        /// The signature BeginInvoke uses to marshal scan events.
        /// </summary>
        private delegate void ArticleMessageEventHandler(InputDeviceManagerEventArgs args);

        /// <summary>
        /// Установка параметров окна при успешном считывании штрих-кода
        /// </summary>
        /// <param name="itemToAdd"></param>
        /// <param name="foundItem"></param>
        private void ShowDoumentItem(KeyValuePair<Pack, Quantity> itemToAdd, GoodItem foundItem)
        {
            // Fills the labels from the pack and the collected amount from the item, showing "0"
            // when no item is given. The quantity box gets the pack's found quantity.
            lblArtName.Text = itemToAdd.Key.Art.ArtAnyName;
            if (foundItem == null)
                lblCollectedAmount.Text = "0";
            else
                lblCollectedAmount.Text = foundItem.PackQuantity.ToString();

            lblPackName.Text = itemToAdd.Key.PackName;
            lblUnitName.Text = itemToAdd.Key.Unit.UnitName;
            ctlEnteredQuantity.Text = itemToAdd.Value.ToString();
        }

        /// <summary>
        /// Настройка окна в ожидание сканирования
        /// </summary>
        private void ShowEmptyDoumentItem()
        {
            // Returns the form to the waiting state and disables the editing controls. The current
            // add or subtract mode is kept, with its button style.
            lblArtName.Text = CultureStrings.PromptScanning;
            lblCollectedAmount.Text = "";
            lblPackName.Text = "";
            lblUnitName.Text = "";
            btnCancelItem.Enabled = false;
            btnApplyItem.Enabled = false;
            btnAddActionType.Enabled = false;
            ctlEnteredQuantity.Enabled = false;
            ctlEnteredQuantity.Text = "";
            SetAddActionTypeButtonStyle(isAddAction);
        }

        /// <summary>
        /// Смена типа действия
        /// </summary>
        private void btnAddActionType_Click(object sender, EventArgs e)
        {
            // Only changes the mode for the next commit. Quantities already applied stay as they
            // are.
            isAddAction = !isAddAction;
            SetAddActionTypeButtonStyle(isAddAction);
            ctlEnteredQuantity.Focus();
            ctlEnteredQuantity.SelectAll();
        }

        /// <summary>
        /// Установка стиля кнопок действия
        /// </summary>
        /// <param name="isAddActionStyle"></param>
        public void SetAddActionTypeButtonStyle(bool isAddActionStyle)
        {
            // Shows "+" and AddItem in add mode, and "-" and SubItem otherwise.
            if (isAddActionStyle)
            {
                btnAddActionType.Text = "+";
                btnApplyItem.Text = CultureStrings.AddItem;
            }
            else
            {
                btnAddActionType.Text = "-";
                btnApplyItem.Text = CultureStrings.SubItem;
            }
        }

        /// <summary>
        /// The table's name and two string columns come from SyncConst.LocalDocItems. ReadDir fills
        /// this table, and btnReceiveFromPDT_Click reads its barcode column.
        /// </summary>
        private static DataTable CreateDocTable()
        {
            DataTable retTable = new DataTable(SyncConst.LocalDocItems.TableName);
            retTable.Columns.Add(SyncConst.LocalDocItems.Barcode, typeof (string));
            retTable.Columns.Add(SyncConst.LocalDocItems.Quantity, typeof (string));
            return retTable;
        }

        private void btnApplyItem_Click(object sender, EventArgs e)
        {
            // The form resets only after a successful commit, so a rejected quantity can be
            // corrected in place.
            if (OnAddEnteredItem())
                ShowEmptyDoumentItem();
        }

        /// <summary>
        /// Designer-created controls. Their placeholder texts are replaced at runtime by
        /// ShowEmptyDoumentItem and ShowDoumentItem.
        /// </summary>
        private IContainer components;
        private Panel panelBottom;
        private Panel panelMiddle;
        private TextBox ctlEnteredQuantity;
        private Label lblPackName;
        private Label label5;
        private Label lblCollectedAmount;
        private Label lblUnitName;
        private Label label3;
        private Button btnAddActionType;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label lblArtName;
        private Button btnCancelItem;
        private Button btnFinishTask;
        private Button btnPostponeTask;
        private Button btnViewDocitems;
        private Button btnReceiveFromPDT;
        private Button btnExit;
        private Button btnFind;
        private Button btnApplyItem;

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The Load and FormClosed hookups here drive the scan
        /// subscription. btnReceiveFromPDT starts disabled, and the constructor enables it
        /// afterwards when terminals are configured.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CollectForm));
            this.panelBottom = new Panel();
            this.btnExit = new Button();
            this.panelMiddle = new Panel();
            this.groupBox3 = new GroupBox();
            this.lblArtName = new Label();
            this.groupBox2 = new GroupBox();
            this.btnFind = new Button();
            this.btnReceiveFromPDT = new Button();
            this.btnViewDocitems = new Button();
            this.btnFinishTask = new Button();
            this.btnPostponeTask = new Button();
            this.groupBox1 = new GroupBox();
            this.btnApplyItem = new Button();
            this.btnCancelItem = new Button();
            this.lblPackName = new Label();
            this.btnAddActionType = new Button();
            this.label3 = new Label();
            this.ctlEnteredQuantity = new TextBox();
            this.lblUnitName = new Label();
            this.lblCollectedAmount = new Label();
            this.label5 = new Label();
            this.panelBottom.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.btnExit);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 330);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(556, 47);
            this.panelBottom.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Image = ((Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExit.Location = new Point(13, 5);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(115, 35);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Выйти";
            this.btnExit.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.groupBox3);
            this.panelMiddle.Controls.Add(this.groupBox2);
            this.panelMiddle.Controls.Add(this.groupBox1);
            this.panelMiddle.Dock = DockStyle.Fill;
            this.panelMiddle.Location = new Point(0, 0);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new Size(556, 330);
            this.panelMiddle.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblArtName);
            this.groupBox3.Location = new Point(7, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(370, 123);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            // 
            // lblArtName
            // 
            this.lblArtName.Dock = DockStyle.Fill;
            this.lblArtName.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblArtName.Location = new Point(3, 16);
            this.lblArtName.Name = "lblArtName";
            this.lblArtName.Size = new Size(364, 104);
            this.lblArtName.TabIndex = 19;
            this.lblArtName.Text = "Просканируйте штриховой код товара";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnFind);
            this.groupBox2.Controls.Add(this.btnReceiveFromPDT);
            this.groupBox2.Controls.Add(this.btnViewDocitems);
            this.groupBox2.Controls.Add(this.btnFinishTask);
            this.groupBox2.Controls.Add(this.btnPostponeTask);
            this.groupBox2.Location = new Point(383, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(169, 323);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // btnFind
            // 
            this.btnFind.Image = ((Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnFind.Location = new Point(5, 12);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(156, 35);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "Поиск товара";
            this.btnFind.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            // 
            // btnReceiveFromPDT
            // 
            this.btnReceiveFromPDT.Enabled = false;
            this.btnReceiveFromPDT.Image = ((Image)(resources.GetObject("btnReceiveFromPDT.Image")));
            this.btnReceiveFromPDT.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnReceiveFromPDT.Location = new Point(6, 88);
            this.btnReceiveFromPDT.Name = "btnReceiveFromPDT";
            this.btnReceiveFromPDT.Size = new Size(156, 35);
            this.btnReceiveFromPDT.TabIndex = 2;
            this.btnReceiveFromPDT.Text = "Принять с ТСД";
            this.btnReceiveFromPDT.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnReceiveFromPDT.Click += new EventHandler(this.btnReceiveFromPDT_Click);
            // 
            // btnViewDocitems
            // 
            this.btnViewDocitems.Image = ((Image)(resources.GetObject("btnViewDocitems.Image")));
            this.btnViewDocitems.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnViewDocitems.Location = new Point(6, 50);
            this.btnViewDocitems.Name = "btnViewDocitems";
            this.btnViewDocitems.Size = new Size(156, 35);
            this.btnViewDocitems.TabIndex = 1;
            this.btnViewDocitems.Text = "Просмотр фактуры";
            this.btnViewDocitems.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnViewDocitems.Click += new EventHandler(this.btnViewDocitems_Click);
            // 
            // btnFinishTask
            // 
            this.btnFinishTask.Image = ((Image)(resources.GetObject("btnFinishTask.Image")));
            this.btnFinishTask.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnFinishTask.Location = new Point(5, 282);
            this.btnFinishTask.Name = "btnFinishTask";
            this.btnFinishTask.Size = new Size(156, 35);
            this.btnFinishTask.TabIndex = 4;
            this.btnFinishTask.Text = "Завершить задание";
            this.btnFinishTask.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnFinishTask.Click += new EventHandler(this.btnFinishTask_Click);
            // 
            // btnPostponeTask
            // 
            this.btnPostponeTask.Image = ((Image)(resources.GetObject("btnPostponeTask.Image")));
            this.btnPostponeTask.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPostponeTask.Location = new Point(5, 244);
            this.btnPostponeTask.Name = "btnPostponeTask";
            this.btnPostponeTask.Size = new Size(156, 35);
            this.btnPostponeTask.TabIndex = 3;
            this.btnPostponeTask.Text = "Отложить задание";
            this.btnPostponeTask.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPostponeTask.Click += new EventHandler(this.btnPostponeTask_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnApplyItem);
            this.groupBox1.Controls.Add(this.btnCancelItem);
            this.groupBox1.Controls.Add(this.lblPackName);
            this.groupBox1.Controls.Add(this.btnAddActionType);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ctlEnteredQuantity);
            this.groupBox1.Controls.Add(this.lblUnitName);
            this.groupBox1.Controls.Add(this.lblCollectedAmount);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new Point(7, 125);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(370, 198);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnApplyItem
            // 
            this.btnApplyItem.Enabled = false;
            this.btnApplyItem.Image = ((Image)(resources.GetObject("btnApplyItem.Image")));
            this.btnApplyItem.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnApplyItem.Location = new Point(7, 157);
            this.btnApplyItem.Name = "btnApplyItem";
            this.btnApplyItem.Size = new Size(115, 35);
            this.btnApplyItem.TabIndex = 20;
            this.btnApplyItem.Text = "Добавить";
            this.btnApplyItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnApplyItem.Click += new EventHandler(this.btnApplyItem_Click);
            // 
            // btnCancelItem
            // 
            this.btnCancelItem.Enabled = false;
            this.btnCancelItem.Image = ((Image)(resources.GetObject("btnCancelItem.Image")));
            this.btnCancelItem.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancelItem.Location = new Point(249, 157);
            this.btnCancelItem.Name = "btnCancelItem";
            this.btnCancelItem.Size = new Size(115, 35);
            this.btnCancelItem.TabIndex = 1;
            this.btnCancelItem.Text = "Отказ";
            this.btnCancelItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancelItem.Click += new EventHandler(this.btnCancelItem_Click);
            // 
            // lblPackName
            // 
            this.lblPackName.BackColor = SystemColors.Control;
            this.lblPackName.BorderStyle = BorderStyle.FixedSingle;
            this.lblPackName.Font = new Font("Tahoma", 12F);
            this.lblPackName.Location = new Point(103, 16);
            this.lblPackName.Name = "lblPackName";
            this.lblPackName.Size = new Size(139, 24);
            this.lblPackName.TabIndex = 13;
            this.lblPackName.Text = "ящик";
            this.lblPackName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnAddActionType
            // 
            this.btnAddActionType.Enabled = false;
            this.btnAddActionType.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnAddActionType.Location = new Point(137, 72);
            this.btnAddActionType.Name = "btnAddActionType";
            this.btnAddActionType.Size = new Size(53, 41);
            this.btnAddActionType.TabIndex = 19;
            this.btnAddActionType.Text = "+";
            this.btnAddActionType.UseVisualStyleBackColor = true;
            this.btnAddActionType.Click += new EventHandler(this.btnAddActionType_Click);
            // 
            // label3
            // 
            this.label3.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label3.ForeColor = Color.Maroon;
            this.label3.Location = new Point(27, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(73, 24);
            this.label3.TabIndex = 17;
            this.label3.Text = "Кол-во: ";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // ctlEnteredQuantity
            // 
            this.ctlEnteredQuantity.BorderStyle = BorderStyle.FixedSingle;
            this.ctlEnteredQuantity.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.ctlEnteredQuantity.Location = new Point(6, 118);
            this.ctlEnteredQuantity.Name = "ctlEnteredQuantity";
            this.ctlEnteredQuantity.Size = new Size(358, 35);
            this.ctlEnteredQuantity.TabIndex = 0;
            this.ctlEnteredQuantity.Text = "1";
            this.ctlEnteredQuantity.TextAlign = HorizontalAlignment.Right;
            // 
            // lblUnitName
            // 
            this.lblUnitName.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblUnitName.ForeColor = Color.Maroon;
            this.lblUnitName.Location = new Point(244, 47);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new Size(120, 23);
            this.lblUnitName.TabIndex = 16;
            this.lblUnitName.Text = "шт";
            // 
            // lblCollectedAmount
            // 
            this.lblCollectedAmount.BackColor = SystemColors.Control;
            this.lblCollectedAmount.BorderStyle = BorderStyle.FixedSingle;
            this.lblCollectedAmount.Font = new Font("Tahoma", 12F);
            this.lblCollectedAmount.Location = new Point(103, 43);
            this.lblCollectedAmount.Name = "lblCollectedAmount";
            this.lblCollectedAmount.Size = new Size(139, 24);
            this.lblCollectedAmount.TabIndex = 15;
            this.lblCollectedAmount.Text = "12356,789";
            this.lblCollectedAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.Maroon;
            this.label5.Location = new Point(7, 19);
            this.label5.Name = "label5";
            this.label5.Size = new Size(93, 24);
            this.label5.TabIndex = 14;
            this.label5.Text = "Упаковка: ";
            this.label5.TextAlign = ContentAlignment.TopRight;
            // 
            // CollectForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(556, 377);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CollectForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "АРМ оператора: сбор данных";
            this.FormClosed += new FormClosedEventHandler(this.CollectForm_FormClosed);
            this.Load += new EventHandler(this.CollectForm_Load);
            this.panelBottom.ResumeLayout(false);
            this.panelMiddle.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
