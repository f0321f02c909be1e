using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.ComponentModel;

namespace Valmebex.CommonStuff
{
	/// <summary>
	/// A progressbar form that displays a message above a ValmebexProgressBar.
	/// </summary>
	public class ValmebexProgressForm : System.Windows.Forms.Form
	{
	    #region Delegates
        private delegate void ChangeCaptionDelegate(string Caption);
        private delegate void CloseExDelegate();
        private delegate void CloseProgressDelegate();
        private delegate void IncrementDelegate(float a_value);
        #endregion
        
	    private System.Windows.Forms.Label m_lblCaption;
        private ValmebexProgressBar m_barGraphic;
		private int m_OldCaptionHeight;                
        private Thread m_Thread;
        private object m_ThreadParams;

		private System.ComponentModel.IContainer components;

		#region Properties
		public float Value
		{
		    get
			{
				return m_barGraphic.CurrentValue;
			}
			set
			{
				m_barGraphic.CurrentValue = value;
			}
		}

		public float MaxItems
		{
		    get
			{
				return m_barGraphic.MaxValue;
			}
			set
			{
				m_barGraphic.MaxValue = value;
			}
		}

		public Color GradientHigh
		{
			get
			{
				return m_barGraphic.GradientHigh;
			}
			set
			{
				m_barGraphic.GradientHigh = value;
			}
		}

		public Color GradientLow
		{
            get
			{
				return m_barGraphic.GradientLow;
			}
			set
			{
				m_barGraphic.GradientLow = value;
			}
		}

		public string Caption
		{
		    get
			{
				return m_lblCaption.Text;
			}
			set
			{
				ChangeCaption(value);
			}
		}
		#endregion

		#region Constructors

		public ValmebexProgressForm()
		{
			//
			// Required for Windows Form Designer support
			//
			Init();
		}

		/// <summary>
		/// a_Thread is started on Load and must not have been started already. A null a_Params
		/// starts it with no argument.
		/// </summary>
		public ValmebexProgressForm(int a_NumItems, Thread a_Thread, object a_Params)
		{
			Init();

			m_Thread = a_Thread;
			m_ThreadParams = a_Params;
			MaxItems   = a_NumItems;
		}
		
		private void Init()
		{			
			//Initalize th Designer generated code
			InitializeComponent();

			m_OldCaptionHeight = m_lblCaption.Height;
		    // The bar raises Closing once the animation has caught up after CloseEx, and that
		    // closes the form.
		    m_barGraphic.Closing += new ValmebexProgressBar.ClosingDelegate(CloseProgress);
		}
        #endregion
        
		#region Methods
        /// <summary>
        /// Wraps the text by replacing the last space with a line break on each pass, for at most
        /// 10 passes. With no space left, a break goes before the last backslash that does not
        /// already start a line. The label shows the wrapped text. The label and form only ever
        /// grow here, never shrink.
        /// </summary>
        public void ChangeCaption(string newCaption)
		{
            Graphics g = this.CreateGraphics();
            if (this.InvokeRequired)
            {
                BeginInvoke(new ChangeCaptionDelegate(ChangeCaption), new object[] { newCaption });
                g.Dispose();
				return;
			}
			bool loading = true;
			float sizeDiff = 0;
			SizeF min = new SizeF();
			SizeF crnt = new SizeF();

			// set new Text.
			m_lblCaption.Text = newCaption;

			//Adjust the Width of the controls to make better fit for test and each others.
			for (int itr = 0; loading && itr < 10; itr++)
			{
				crnt = m_lblCaption.Size;
				min = g.MeasureString(newCaption, m_lblCaption.Font);
				// Only the measurement from the last pass decides whether the label grows.
				sizeDiff = min.Height - crnt.Height;

				if (min.Width <= crnt.Width)
				{
					// size == small, happy
					loading = false;
				}
				else if (newCaption.LastIndexOf(' ') > -1)
				{
                    int spaceIndex = newCaption.LastIndexOf(' ');
                    newCaption = newCaption.Remove(spaceIndex, 1);
                    newCaption = newCaption.Insert(spaceIndex, "\n");
				}
				else if (newCaption.Replace("\n\\", "\n ").LastIndexOf('\\') > -1)
				{
                    newCaption = newCaption.Insert(newCaption.Replace("\n\\", "\n ").LastIndexOf('\\'), "\n");
				}
			}
			g.Dispose();
			m_lblCaption.Text = newCaption;

			// If it is bigger, make bigger.
			if (sizeDiff > 0)
			{
				m_lblCaption.Height = Convert.ToInt32(min.Height);
		
				// Keeps the bar 9 px below the label and the form's bottom 40 px below the bar.
				m_barGraphic.Top = m_lblCaption.Bottom + 9;
                Height = m_barGraphic.Bottom + 40; 				
			}
		}            
		
		public void ShowDialogEx()
		{
		    // The timer starts before the modal loop, so the animation runs while the dialog is
		    // shown.
		    m_barGraphic.TimerStart();
		    ShowDialog();
		}
		
		public void ShowDialogEx(Form parent)
		{
		    m_barGraphic.TimerStart();
		    ShowDialog(parent);
		}
	
		public void ShowEx()
		{
			m_barGraphic.TimerStart();
			Show();
		}

		public void ShowEx(Form parent)
		{
			m_barGraphic.TimerStart();
			Show(parent);
		}

		/// <summary>
		/// Does not close at once. It flags the bar, and the form closes when the fill reaches its
		/// target.
		/// </summary>
		public void CloseEx()
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new CloseExDelegate(CloseEx));
				
				return;
			}
			m_barGraphic.IsClosing = true;
		}

		/// <summary>
        /// Increments the current value of the progress bar by one.
		/// </summary>
		public void Increment()
		{
			Increment(1);
		}

		/// <summary>
		/// Increments the current value of the progress bar
		/// </summary>
		/// <param name="a_value">Value to increment by</param>
		public void Increment(float a_value)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new IncrementDelegate(Increment), new object[]{a_value});
				return;
			}
            // The setter clamps the value, so increments past MaxItems stay at the maximum.
            Value += a_value;
		}

		/// <summary>
        /// Increments the current value of the progress bar to the description provided.
		/// </summary>
        /// <param name="a_NewCaption">The new description to display.</param>
		public void Increment(string a_NewCaption)
		{
			ChangeCaption(a_NewCaption);
			Increment();
		}

		private void CloseProgress()
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new CloseProgressDelegate(CloseProgress));
				return;
			}
			// Runs on the UI thread, because the Closing event can come from any thread.
			base.Close();
		}
		#endregion

		#region Event Handlers

		private void ValmebexProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stops timer ticks so no further draws are posted to the form while it closes.
			m_barGraphic.TimerStop();
		}

		private void ValmebexProgressForm_Load(object sender, System.EventArgs e)
		{
			// The worker starts only when the form loads, so its Increment, ChangeCaption and
			// CloseEx calls reach a form whose handle exists and can marshal them.
			if (m_Thread != null)
			{
				if (m_ThreadParams == null)
				{
					m_Thread.Start();
				}
				else
				{
					m_Thread.Start(m_ThreadParams);
				}
			}
        }
		#endregion

		#region Windows Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValmebexProgressForm));
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_barGraphic = new Valmebex.CommonStuff.ValmebexProgressBar();
            this.SuspendLayout();
            // 
            // m_lblCaption
            // 
            this.m_lblCaption.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_lblCaption, "m_lblCaption");
            this.m_lblCaption.Name = "m_lblCaption";
            // 
            // m_barGraphic
            // 
            this.m_barGraphic.Acceleration = 0.1F;
            resources.ApplyResources(this.m_barGraphic, "m_barGraphic");
            this.m_barGraphic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_barGraphic.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.DarkOrange,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.YellowGreen,
        System.Drawing.Color.Lime};
            this.m_barGraphic.CurrentValue = 0F;
            this.m_barGraphic.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_barGraphic.GradientHigh = System.Drawing.Color.LightSteelBlue;
            this.m_barGraphic.GradientLow = System.Drawing.Color.RoyalBlue;
            this.m_barGraphic.IsClosing = false;
            this.m_barGraphic.MaxValue = 100F;
            this.m_barGraphic.Name = "m_barGraphic";
            this.m_barGraphic.Orientation = Valmebex.CommonStuff.ValmebexProgressBar.eOrientation.Horizontal;
            // 
            // ValmebexProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_barGraphic);
            this.Controls.Add(this.m_lblCaption);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValmebexProgressForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ValmebexProgressForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ValmebexProgressForm_FormClosing);
            this.ResumeLayout(false);

        }

		#endregion
		#endregion
	}
}
