/*
 * A scrolling panel that lists parameters, with one ParamPanel per Parameter. It relays the child
 * panels' change and error events as its own events. Setting Parameters rebuilds all child panels
 * and copies the input width, border style and read-only flag into each one. Later changes to the
 * border style or the read-only flag are pushed to the existing panels, while InputLeght only
 * affects panels built afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaneRen.Globals.Forms
{
	/// <summary>
	/// Summary description for ParametersPanel.
	/// </summary>
	public class ParametersPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Starts as an empty array, so Parameters.Length can be read before anything is assigned.
		/// </summary>
		private Parameter[] parameters = new Parameter[0];
		/// <summary>
		/// Width handed to each new ParamPanel; changing it leaves existing panels as they are.
		/// </summary>
		private int inputLeght = 110;
		private BorderStyle contlolBorderStyle = BorderStyle.FixedSingle;
		public delegate void ParameterChangedEventHandler(object sender, EventArgs e);
		
		public int InputLeght
		{
			get{return inputLeght;}
			set{inputLeght = value;}
		}

		public ParametersPanel(System.ComponentModel.IContainer container)
		{
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();
		}
		public ParametersPanel()
		{
			InitializeComponent();
			AutoScroll = true;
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

		private bool isReadonly = false;

		public bool IsReadonly
		{
			get { return isReadonly; }
			set
			{
				isReadonly = value;
				// Pushes the new flag to every ParamPanel already built.
				UpdateReadonlyState();
			}
		}
		
		public Parameter[] Parameters
		{
			get{return parameters;}
			set
			{
				parameters = value;

				SuspendLayout();
				// Removes the previous panels before the new set is built.
				Controls.Clear();
				// Panels are added in reverse order, but TabIndex = i keeps tab order equal to
				// array order. With 3 parameters, index 2 is added first with TabIndex 2.
				for(int i = parameters.Length - 1; i >= 0; i--)
				{
					ParamPanel panel = new ParamPanel();
					panel.InputLeght = InputLeght;
					panel.Parameter = parameters[i];
					panel.TabIndex = i;
					panel.ContlolBorderStyle = contlolBorderStyle;
					panel.IsReadonly = isReadonly;

					Controls.Add(panel);
					// Each child's events are forwarded through the handlers below.
					panel.ParameterChanged += new QuaneRen.Globals.Forms.ParamPanel.ParameterChangedEventHandler(panel_ParameterChanged);
					panel.ErrorInfo += new ErrorInfoEventHandler(panel_ErrorInfo);
				}
				ResumeLayout();
				AutoScroll = true;
			}
		}

		private void panel_ErrorInfo(object sender, ErrorInfoEventArgs e)
		{
			// Re-raised with this panel as the sender; only the message text is carried over.
			OnErrorInfo(e.Message);
		}


		public BorderStyle ContlolBorderStyle
		{
			get
			{
				return contlolBorderStyle;
			}
			set
			{
				contlolBorderStyle = value;
				foreach (Control ctl in Controls)
				{
					if (ctl is ParamPanel)
					{
						((ParamPanel)ctl).ContlolBorderStyle = value;
					}
				}
			}
		}

		public event ParameterChangedEventHandler	ParameterChanged;
		protected virtual void OnParameterChanged()
		{
			// With no subscribers, the call does nothing.
			if (ParameterChanged != null)
			{
				ParameterChanged.Invoke(this, EventArgs.Empty);
			}
		}
		public event ErrorInfoEventHandler	ErrorInfo;
		protected virtual void OnErrorInfo(string msg)
		{
			if (ErrorInfo != null)
			{
				ErrorInfo.Invoke(this, new ErrorInfoEventArgs(msg));
			}
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region private
		
		/// <summary>
		/// The child's arguments are dropped and the event is re-raised with this panel as the
		/// sender.
		/// </summary>
		private void panel_ParameterChanged(object sender, System.EventArgs e)
		{
			OnParameterChanged();
		}


		private void UpdateReadonlyState()
		{
			foreach (Control ctl in Controls)
			{	
				ParamPanel paramPanel = ctl as ParamPanel;
				if (paramPanel != null)
				{
					paramPanel.IsReadonly = isReadonly;
				}	
			}
		}

		#endregion
	}
}
