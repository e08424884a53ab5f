/*
 * Shows a modal grid with the name and version of each .NET assembly in the executing assembly's
 * directory. On load, CreateModulesDir builds a two-column table, FillInfo appends rows for *.dll
 * files and then *.exe files, and BindModules attaches the table to the grid, whose table style
 * maps the same table and column names. Resize handlers lay out the grid and buttons and widen the
 * description column. The grid's vertical scrollbar, cached in the scroll field, drives the Up and
 * Down buttons and their enabled state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace QuaneRen.Globals.Forms {
	public class ComponentsForm : Form {
		public ComponentsForm() { InitializeComponent(); }

		/// <summary>
		/// Codes apply in order: the first presses Up, the second Down and the fourth Close; any
		/// code not supplied stays 0.
		/// </summary>
		public ComponentsForm(params int [] buttonCodes): this() {
			if((buttonCodes!=null)&&(buttonCodes.Length>0)) {
				buttonACode=buttonCodes[0];
				if(buttonCodes.Length>1) {
					buttonBCode=buttonCodes[1];
					if(buttonCodes.Length>2) {
						buttonCCode=buttonCodes[2];
						if(buttonCodes.Length>3) buttonDCode=buttonCodes[3];
					}
				}
			}
		}

		/// <summary>
		/// Shows the module list modally.
		/// </summary>
		public void Execute() { ShowDialog(); }

		protected override void Dispose(bool disposing) {
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumnDescription = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnVersion = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button4 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			// 
			// dataGrid
			// 
			this.dataGrid.Location = new System.Drawing.Point(2, 2);
			this.dataGrid.Size = new System.Drawing.Size(566, 200);
			this.dataGrid.TableStyles.Add(this.dataGridTableStyle);
			this.dataGrid.Text = "dataGrid";
			this.dataGrid.Resize += new System.EventHandler(this.dataGrid_Resize);
			this.dataGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGrid_KeyUp);
			// 
			// dataGridTableStyle
			// 
			this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumnDescription);
			this.dataGridTableStyle.GridColumnStyles.Add(this.dataGridTextBoxColumnVersion);
			this.dataGridTableStyle.MappingName = "MODULES";
			// 
			// dataGridTextBoxColumnDescription
			// 
			this.dataGridTextBoxColumnDescription.HeaderText = "Описание компонента";
			this.dataGridTextBoxColumnDescription.MappingName = "MODULENAME";
			this.dataGridTextBoxColumnDescription.NullText = "(null)";
			// 
			// dataGridTextBoxColumnVersion
			// 
			this.dataGridTextBoxColumnVersion.HeaderText = "Версия";
			this.dataGridTextBoxColumnVersion.MappingName = "VERSION";
			this.dataGridTextBoxColumnVersion.NullText = "(null)";
			this.dataGridTextBoxColumnVersion.Width = 120;
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(488, 216);
			this.button4.Text = "Закрыть";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 216);
			this.button1.Text = "Вверх";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(120, 216);
			this.button2.Text = "Вниз";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ComponentsForm
			// 
			this.ClientSize = new System.Drawing.Size(570, 239);
			this.ControlBox=false;
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dataGrid);
			this.MaximizeBox = false;
			this.Text = "Установленные компоненты";
			this.Resize += new System.EventHandler(this.ComponentsForm_Resize);
			this.Load += new System.EventHandler(this.ComponentsForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComponentsForm_KeyUp);

		}

		#region Обработчики событий
		private void ComponentsForm_Load(object sender, System.EventArgs e) {
			modules=CreateModulesDir();
			FillInfo("*.dll", modules);
			FillInfo("*.exe", modules);
			BindModules(dataGrid, modules);

			// Maximizing resizes the form, so layout and the grid's column fitting run with the
			// rows already bound.
			this.WindowState=FormWindowState.Maximized;
		}

		private void ComponentsForm_Resize(object sender, System.EventArgs e) { OnResizeForm(); }

		private void ComponentsForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) { OnKeyUpHandler(e); }

		private void dataGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) { OnKeyUpHandler(e); }

		private void dataGrid_Resize(object sender, System.EventArgs e) { OnDataGridResize(sender); EnableScrollButtons(); }

		private void button1_Click(object sender, System.EventArgs e) { OnScroll(true); }

		private void button2_Click(object sender, System.EventArgs e) { OnScroll(false); }

		private void button4_Click(object sender, System.EventArgs e) { Close(); }		
		#endregion

		#region Обработчики размещения на форме
		/// <summary>
		/// Keeps equal side margins for the grid and puts Up at bottom left and Close at bottom
		/// right under the grid's edge; the grid height is set last because it depends on the new
		/// button position.
		/// </summary>
		private void OnResizeForm() {
			// Коррекция размера размера грида
			dataGrid.Width=ClientSize.Width-2*dataGrid.Location.X;

			// Коррекция размера и расположения кнопок
			button1.Location=new Point(dataGrid.Location.X, ClientSize.Height-button1.Height-1);
			
			button4.Location=new Point(dataGrid.Location.X+dataGrid.Width-button4.Width,
				button1.Location.Y);

			// With a 570-pixel client width and 75-pixel buttons, (570-300)/3 = 90, so Down starts
			// 90 pixels right of Up's right edge.
			int deltaX=(ClientSize.Width-4*button1.Width)/3;
			button2.Location=new Point(button1.Location.X+button1.Width+deltaX, button1.Location.Y);

			// Коррекция размеров грида
			dataGrid.Height=button1.Location.Y-dataGrid.Location.Y-2;
		}

		private void OnDataGridResize(object sender) {
			DataGrid grd=(DataGrid)sender;

			// Поиск скроллинга
			int deltaScroll=0;
			// Caches the grid's vertical scrollbar in scroll for OnScroll and EnableScrollButtons;
			// its width is subtracted only while it is visible.
			foreach(Control ctrl in grd.Controls) {
				scroll=ctrl as VScrollBar;
				if(scroll!=null) {
					if(!scroll.Visible) break;
					deltaScroll=scroll.Width;
					break;
				}
			}

			// Определение суммарной ширины колонок
			int deltaWidth=0;			
			// Expects at least one table style whose column styles are all DataGridTextBoxColumn;
			// otherwise the index or cast throws.
			DataGridTableStyle grdStyle=grd.TableStyles[0];
			foreach(DataGridTextBoxColumn grdCol in grdStyle.GridColumnStyles) deltaWidth+=grdCol.Width;
			
			// Коррекция ширины первой колонки
			int delta=grd.ClientSize.Width-deltaWidth-deltaScroll-3;
			// The description column takes all leftover width: with a 566-pixel client area,
			// columns of 200 and 120 and a visible 17-pixel scrollbar, delta = 566-320-17-3 = 226,
			// so the column grows to 426; a negative delta shrinks it.
			DataGridTextBoxColumn descCol=(DataGridTextBoxColumn)grdStyle.GridColumnStyles[0];
			descCol.Width+=delta;
		}
		#endregion

		#region Утилитные функции обработки событий
		private void OnKeyUpHandler(KeyEventArgs e) {
			e.Handled=false;
			if(!base.Enabled) return;

			// A matching key is marked handled even when its button is disabled, so it is consumed
			// either way; non-matching keys stay unhandled.
			if(buttonACode==e.KeyValue) {
				if(button1.Enabled) button1_Click(this, System.EventArgs.Empty);
				e.Handled=true;
				return;
			}
			if(buttonBCode==e.KeyValue) {
				if(button2.Enabled) button2_Click(this, System.EventArgs.Empty);
				e.Handled=true;
				return;
			}

			if(buttonDCode==e.KeyValue) {
				if(button4.Enabled) button4_Click(this, System.EventArgs.Empty);
				e.Handled=true;
				return;
			}
		}

		private void OnScroll(bool up) {
			if(scroll==null) return;
			
			// Moves by SmallChange; Maximum-LargeChange+1 is the highest value a user can scroll
			// to, so Down stops at the last full page.
			if(up) { if(scroll.Value>scroll.Minimum) scroll.Value-=scroll.SmallChange; }
			else { if(scroll.Value<scroll.Maximum-scroll.LargeChange+1) scroll.Value+=scroll.SmallChange; }
			EnableScrollButtons();
		}
		#endregion

		#region Утилитные функции отображемия информации компонент
		/// <summary>
		/// The table and column names must match the grid style's MappingName values, or the grid
		/// shows default columns instead of the styled ones.
		/// </summary>
		private DataTable CreateModulesDir() {
			DataTable tblModules=new DataTable(TBL_MODULES);
			tblModules.Columns.Add(COL_MODULENAME, typeof(string));
			tblModules.Columns.Add(COL_VERSION, typeof(string));
			return tblModules;
		}

		private void BindModules(DataGrid dataGrid, DataTable dataTable) {
			dataGrid.DataSource=dataTable;
			dataGrid.RowHeadersVisible=false;
		}


		private void FillInfo(string ext, DataTable dataTable) {
			Assembly assembly=null;
			DirectoryInfo info=new DirectoryInfo(ExecAssemblyPath.GetDirectoryName(Assembly.GetExecutingAssembly()));
			FileInfo[] arrFiles=info.GetFiles(ext);
			foreach(FileInfo fileInfo in arrFiles) {
				try {
					assembly=Assembly.LoadFrom(fileInfo.FullName);
					string [] arrInfo=assembly.FullName.Split(',');
					string [] moduleVersion=arrInfo[1].Split('=');
					DataRow rw=dataTable.NewRow();
					rw[COL_MODULENAME]=arrInfo[0];
					rw[COL_VERSION]=moduleVersion[1];
					dataTable.Rows.Add(rw);
				} catch(Exception ex) {
					Log.Write(ex, null);
				}
			}
		}

		/// <summary>
		/// Disables both buttons when there is no scrollbar or it is hidden; otherwise it enables
		/// each button only if scrolling can still move that way, using the same bounds as
		/// OnScroll.
		/// </summary>
		private void EnableScrollButtons() {
			if((scroll==null)||!scroll.Visible) {
				button1.Enabled=button2.Enabled=false;
				return;
			}
			button1.Enabled=scroll.Value>scroll.Minimum;
			button2.Enabled=scroll.Value<scroll.Maximum-scroll.LargeChange+1;
		}

		private readonly static string COL_MODULENAME="MODULENAME";
		private readonly static string COL_VERSION="VERSION";

		private readonly static string TBL_MODULES="MODULES";
		#endregion
	
		#region Переменные
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnDescription;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnVersion;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.DataGrid dataGrid;

		private int buttonACode;
		private int buttonBCode;
		private int buttonCCode;
		private int buttonDCode;

		private DataTable modules=new DataTable();
		/// <summary>
		/// Stays null until the grid's first resize finds a VScrollBar.
		/// </summary>
		private VScrollBar scroll=null;
		#endregion
	}
}
