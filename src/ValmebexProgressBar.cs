/*
 * Draws an animated, double-buffered progress fill that eases toward the value it is given instead
 * of jumping there. TimerStart starts a thread-pool timer whose ticks go through DrawWrapper to
 * the UI thread and into Draw. Each Draw moves a pixel position by a signed per-tick speed, which
 * speeds up toward the target and brakes once the remaining distance is no more than the stopping
 * distance. It then renders the frame into an off-screen bitmap and copies that to the screen.
 * Setting CurrentValue clamps it to 0..MaxValue and wakes the animation, which goes idle once the
 * fill sits exactly on the target. Setting IsClosing makes a later tick, after settling, stop the
 * timer and raise Closing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Valmebex.CommonStuff
{
    /// <summary>
    /// A user control whose visible fill is the animated position, not the stored value, so the
    /// drawing can trail CurrentValue for several ticks after it changes.
    /// </summary>
    public class ValmebexProgressBar : System.Windows.Forms.UserControl
    {
        #region Events

        /// <summary>
        /// Raised from Draw when IsClosing is set and the fill has reached its target. When Draw
        /// was reached through DrawWrapper, this runs on the UI thread.
        /// </summary>
        public event ClosingDelegate Closing;

        #endregion

        #region Delegates

        public delegate void ClosingDelegate();
        /// <summary>
        /// Matches DrawWrapper's signature so the timer callback can re-post itself through
        /// BeginInvoke.
        /// </summary>
        private delegate void DrawWrapperDelegate(Object a_Object);

        #endregion

        #region Enumerations
        
        public enum eOrientation
        {
            Vertical,
            Horizontal
        }
        
        private enum eDirection
        {
            Increasing,
            Decreasing
        }

        #endregion

        #region Constants

        /// <summary>
        /// Timer period in milliseconds between animation ticks.
        /// </summary>
        private const int TICK_DURATION = 25;
        #endregion

        #region Members

        /// <summary>
        /// Target in value units, kept within 0..m_MaxValue by the CurrentValue setter.
        /// </summary>
        private float m_CurrentValue;
        /// <summary>
        /// Pixel extent of the fill as drawn, along the axis chosen by m_Orientation; it stays
        /// within MinPosition..MaxPosition.
        /// </summary>
        private float m_AnimatedPosition;
        /// <summary>
        /// Signed speed in pixels per tick: positive grows the fill, negative shrinks it, and it is
        /// set to zero on reaching an edge or on settling.
        /// </summary>
        private float m_TickDistance;
        private float m_MaxValue = 100.0f;
        /// <summary>
        /// Amount added to or taken from m_TickDistance on each tick, and the step size
        /// GetStoppingDistance counts down by.
        /// </summary>
        private float m_Acceleration = 0.1f;
        
        //Moved the duration outside the method for easier 
        //clean up when close is called
        DateTime m_OldFrameTime;
        
        //The Progressbar colors
        private Color m_GradientHigh;
        private Color m_GradientLow;


        private Color[] m_Colors = new Color[5];
        
        // The Double Buffer
        private Bitmap m_BufferImage;

        private bool m_IsClosing;
        /// <summary>
        /// True once DoAnimation has settled on the target; DoAnimation then skips moving, and the
        /// CurrentValue setter clears it again.
        /// </summary>
        private bool m_IsIdle;

        private System.Threading.Timer m_AnimationTimer;

        /// <summary>
        /// The side of the animated position that the target lies on, set by CheckDirection.
        /// </summary>
        private eDirection m_GoalDirection;
        /// <summary>
        /// The way the fill is moving now, taken from the sign of m_TickDistance. It can differ
        /// from m_GoalDirection while the bar is braking.
        /// </summary>
        private eDirection m_TrueDirection;
        private eOrientation m_Orientation;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public ValmebexProgressBar()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Outside design mode this only copies the last buffered frame; the frames themselves are
        /// drawn by the timer-driven Draw.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (DesignMode)
            {
                Draw();
            }
            else
            {
                if (m_BufferImage == null)
                {
                    // Before the first Draw this buffer is blank, so the control paints an empty
                    // bitmap until a tick arrives.
                    m_BufferImage = new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height);
                }

                e.Graphics.DrawImageUnscaled(m_BufferImage, new Point(0,0));
            }
        }

        /// <summary>
        /// Leaving this empty skips the usual background erase, so the area is not cleared before
        /// the buffered image is copied over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Oviously the do nothing
        }

        #endregion

        #region Properties

        public Color[] Colors
        {
            get { return m_Colors; }
            set { m_Colors = value; }
        }

        public eOrientation Orientation
        {
            get { return m_Orientation; }
            set { m_Orientation = value; }
        }
        
        public float Acceleration
        {
            get { return m_Acceleration; }
            set { m_Acceleration = value; }
        }

        public new bool DesignMode
        {
            // Hides the base member and is true only when the current process name equals a fixed
            // string. OnPaint and Draw branch on it.
            get { return Process.GetCurrentProcess().ProcessName == "devenv"; }
        }

        public float CurrentValue
        {
            get { return m_CurrentValue; }
            set
            {
                // Values above MaxValue or below zero are clamped, and clearing m_IsIdle lets the
                // next tick start moving toward the new target.
                m_CurrentValue = value;
                
                if (m_CurrentValue > m_MaxValue)
                    m_CurrentValue = m_MaxValue;

                if (m_CurrentValue < 0)
                    m_CurrentValue = 0;

                m_IsIdle = false;
            }
        }

        private float CurrentPosition
        {
            get
            {
                // Converts the target value to pixels along the bar. Example: value 25 of max 100
                // on a 200-px-wide horizontal bar gives 25%, so 2 × 25 = 50 px.
                float percentage = (m_CurrentValue/m_MaxValue) * 100;
                
                if (m_Orientation == eOrientation.Horizontal)
                {
                    return (ClientRectangle.Width/100.0f) * percentage;
                }
                else
                {
                    return (ClientRectangle.Height/100.0f) * percentage;
                }
            }
        }

        public float MaxValue
        {
            get { return m_MaxValue; }
            set
            {
                // Only lowers CurrentValue when it would exceed the new maximum; it does not clear
                // m_IsIdle.
                m_MaxValue = value;
                
                if (m_CurrentValue > m_MaxValue)
                    m_CurrentValue = m_MaxValue;
            }
        }

        /// <summary>
        /// Full client length along the bar's axis, the upper clamp for the animated position.
        /// </summary>
        private float MaxPosition
        {
            get
            {
                if (m_Orientation == eOrientation.Horizontal)
                {
                    return ClientRectangle.Width;
                }
                else
                {
                    return ClientRectangle.Height;
                }
            }
        }

        private float MinPosition
        {
            get
            {
                return 0f;
            }
        }

        public Color GradientHigh
        {
            get { return m_GradientHigh; }
            set { m_GradientHigh = value; }
        }

        public Color GradientLow
        {
            get { return m_GradientLow; }
            set { m_GradientLow = value; }
        }

        public bool IsClosing
        {
            get { return m_IsClosing; }
            set { m_IsClosing = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Timer callback, running on a thread-pool thread. When off the UI thread it re-posts
        /// itself with BeginInvoke, which does not wait, so the tick thread does not block on
        /// drawing.
        /// </summary>
        private void DrawWrapper(object a_Object)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DrawWrapperDelegate(DrawWrapper), new object[] {null});
            }
            else
            {
                Draw();
            }
        }
        
        /// <summary>
        /// Checked before animating: the bar closes once the animated position stands at the
        /// target, where DoAnimation sets it when the fill settles. Closing is raised once, and
        /// IsClosing is cleared. Nothing is drawn while the client area is empty, as when the
        /// form is minimised.
        /// </summary>
        private void Draw()
        {
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;

            if (m_AnimatedPosition == CurrentPosition && m_IsClosing)
            {
                TimerStop();
                m_IsClosing = false;
                if (Closing != null)
                    Closing();
                return;
            }                
            // Animation state and the buffer bitmap are changed under a lock on the control
            // instance.
            lock (this)
            {                
                
                #region Animation Values
                // In design mode the fill jumps straight to the target, with no easing.
                if (DesignMode)
                {
                    //Don't animate, draw as is....
                    m_AnimatedPosition = CurrentPosition;
                }
                else
                {
                    DoAnimation();
                }
                #endregion
                
                #region Double Buffering Managment
                
                // Create the double buffer image if neccessary.
                if (m_BufferImage == null)
                {
                    // The Resize handler normally creates this bitmap at the new size, so this
                    // only covers a Draw that comes first.
                    m_BufferImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
                }
                
                
                Graphics bufferGraphics = null;
                
                //Guarded Blocked Seems to slow this control down with a 
                //when getting this, only for xp?
                
                //The buffer
                bufferGraphics = Graphics.FromImage(m_BufferImage);
                   
                //white base
                bufferGraphics.FillRectangle(Brushes.White, this.ClientRectangle);
                #endregion
                
                // Starts as the full client area and is narrowed to the filled part in the switch
                // below.
                RectangleF rectangle;
                rectangle = ClientRectangle;
                
                #region Rectangles and Brush
                // Create appropriate size brushes and rectangles.

                DrawBackgroundGradient(bufferGraphics);

                //Set progressPanel transparency - must do at Draw.
                // This helps with speed when adding and removing progressPanel
                // to form TopLevelControls.
                const int progressBarTransparency = 150;
                
                //The Progressbar gradient
                Brush progBarBrush;
                
                if (m_Orientation == eOrientation.Horizontal)
                {
                    // The gradient is built over the full client rectangle before it is narrowed,
                    // so the colours stay fixed in place and a growing fill reveals more of them
                    // rather than stretching them. Horizontal bars go from low to high left to
                    // right, and vertical bars from high at the top to low at the bottom.
                    progBarBrush = new LinearGradientBrush(rectangle,
                                                           Color.FromArgb(progressBarTransparency, GradientLow),
                                                           Color.FromArgb(progressBarTransparency, GradientHigh),
                                                           LinearGradientMode.Horizontal);
                }
                else
                {
                    progBarBrush = new LinearGradientBrush(rectangle,
                                                           Color.FromArgb(progressBarTransparency, GradientHigh),
                                                           Color.FromArgb(progressBarTransparency, GradientLow),
                                                           LinearGradientMode.Vertical);
                }
                #endregion
                
                Point a = new Point();
                Point b = new Point();
                float lineWeight = 1;
                // Add Progress To Bar
                switch (m_Orientation)
                {
                    case eOrientation.Vertical:
                    {                    
                        // A vertical fill grows up from the bottom. Example: height 100 and
                        // animated position 30 give a rectangle from y 70 to 100, with the shadow
                        // line at y 71.
                        rectangle.Height = m_AnimatedPosition;
                        rectangle.Offset(0, ClientRectangle.Height - rectangle.Height);
                        
                        a = new Point(0, Convert.ToInt32(ClientRectangle.Height - rectangle.Height + lineWeight));
                        b = new Point(Convert.ToInt32(rectangle.Width), Convert.ToInt32(ClientRectangle.Height - rectangle.Height + lineWeight));                    
                        break;
                    }
                    case eOrientation.Horizontal:
                    {
                        // A horizontal fill grows from the left, with the shadow line one pixel
                        // inside its leading edge.
                        rectangle.Width = m_AnimatedPosition;
                        a = new Point(Convert.ToInt32(rectangle.Width-lineWeight), 0);
                        b = new Point(Convert.ToInt32(rectangle.Width-lineWeight), Convert.ToInt32(rectangle.Height));
                        break;
                    }
                }

                bufferGraphics.FillRectangle(progBarBrush, rectangle);
                
                #region Iinner Shadow Line
                // A 1-px black line at alpha 40 marks the fill's leading edge.
                Pen progBarPen = new Pen(Color.FromArgb(40,Color.Black),lineWeight);
                
                bufferGraphics.DrawLine(progBarPen,a,b);                
                #endregion

                //Draw the image
                Graphics g = CreateGraphics();
                // The frame goes straight onto the control through a new Graphics rather than
                // waiting for OnPaint, so each tick shows without an invalidate.
                g.CompositingMode = CompositingMode.SourceOver;
                g.DrawImage(m_BufferImage,new Point(0,0));                
                g.Dispose();
                bufferGraphics.Dispose();
                progBarBrush.Dispose();
                progBarPen.Dispose();
            }
        }
        
        /// <summary>
        /// Draws a thick translucent line at the target position, as opposed to the animated one,
        /// and writes the target as a truncated percentage of the full length at the top left.
        /// </summary>
        private void DrawDebugInfo(Graphics bufferGraphics, RectangleF rectangle)
        {
            Pen aPen = new Pen(Color.FromArgb(30,Color.Black),3);
            if (m_Orientation == eOrientation.Vertical)
            {
                bufferGraphics.DrawLine(aPen, new Point(0, Convert.ToInt32(ClientRectangle.Height - CurrentPosition)), new Point(Convert.ToInt32(rectangle.Width), Convert.ToInt32(ClientRectangle.Height-CurrentPosition)));
            }
            if(m_Orientation == eOrientation.Horizontal)
            {
                bufferGraphics.DrawLine(aPen, new Point(Convert.ToInt32(CurrentPosition),0), new Point(Convert.ToInt32(CurrentPosition), Convert.ToInt32(rectangle.Height)));
            }
            
            //Draw The Percentage Complete
            Brush aBrush = new SolidBrush(Color.Black);
            bufferGraphics.DrawString(string.Format("{0}%",Math.Truncate((CurrentPosition/MaxPosition)*100)),
                new Font(FontFamily.GenericSansSerif,8f),aBrush,1,3);            
        }
        
        /// <summary>
        /// Splits the area 70/30 across the bar's axis, dark-to-white in the larger part and
        /// white-to-dark in the smaller part. Example: height 22 gives a top of
        /// Convert.ToInt32(15.4) = 15 rows and a bottom of 7.
        /// </summary>
        private void DrawBackgroundGradient(Graphics bufferGraphics)
        {
            Rectangle top;
            Rectangle bottom;
            Brush brush1;
            Brush brush2;

            if (m_Orientation == eOrientation.Horizontal)
            {
                top = new Rectangle(0, 0, ClientRectangle.Width, Convert.ToInt32(ClientRectangle.Height * 0.7));
                bottom = new Rectangle(0, top.Height, ClientRectangle.Width,
                                       ClientRectangle.Height - top.Height);

                // The brushes are built from the rectangles before the shift below, so each
                // gradient still spans the unshifted band.
                brush1 = new LinearGradientBrush(top, Color.DarkGray, Color.White, LinearGradientMode.Vertical);
                brush2 = new LinearGradientBrush(bottom, Color.White, Color.DarkGray, LinearGradientMode.Vertical);
            }
            else
            {
                top = new Rectangle(0, 0, Convert.ToInt32(ClientRectangle.Width * 0.7), ClientRectangle.Height);
                bottom = new Rectangle(top.Width, 0, ClientRectangle.Width - top.Width,
                                       ClientRectangle.Height);

                brush1 = new LinearGradientBrush(top, Color.DarkGray, Color.White, LinearGradientMode.Horizontal);
                brush2 = new LinearGradientBrush(bottom, Color.White, Color.DarkGray, LinearGradientMode.Horizontal);
            }

            // Moves the second part one pixel further along the cross axis and shortens it by one,
            // so its far edge stays put.
            if (m_Orientation == eOrientation.Horizontal)
            {
                bottom.Y += 1;
                bottom.Height -= 1;
            }
            else
            {
                bottom.X += 1;
                bottom.Width -= 1;
            }
            

            bufferGraphics.FillRectangle(brush1, top);
            bufferGraphics.FillRectangle(brush2, bottom);
            brush1.Dispose();
            brush2.Dispose();
        }

        private void DoAnimation()
        {
            // The goal side is updated first, because ApplyAccelaration reads it to decide which
            // way to speed up.
            CheckDirection();

            if (! m_IsIdle)
            {
                // Apply to tick distance.
                ApplyAccelaration();
                
                // Speed is applied after acceleration, so a brake on this tick already affects
                // this move.
                m_AnimatedPosition += m_TickDistance;

                // Position exeeded maxvalue.
                if (m_AnimatedPosition > MaxPosition)
                {
                    // Hitting an edge stops the motion outright instead of bouncing.
                    m_AnimatedPosition = MaxPosition;
                    m_TickDistance = 0;
                }

                // Position exceeded min position.
                if (m_AnimatedPosition < MinPosition)
                {
                    m_AnimatedPosition = MinPosition;
                    m_TickDistance = 0;
                }

            }
            
            // Settled when within 0.1 px of the target, and then set onto it exactly. The speed
            // test is signed, so any negative speed passes it.
            if (Math.Abs(m_AnimatedPosition - CurrentPosition) <= 0.1 && m_TickDistance <= 0.1)
            {
                // Assigning the exact target lets Draw's equality test for closing succeed.
                m_AnimatedPosition = CurrentPosition;
                m_IsIdle = true;
                m_TickDistance = 0;
            }
        }

        /// <summary>
        /// Returns the target when it lies ahead in the current direction and is inside the bar;
        /// otherwise, in both directions, it returns the client width.
        /// </summary>
        private float GetNextBoundary()
        {
            switch (m_TrueDirection)
            {
                case eDirection.Increasing :
                    if (CurrentPosition < ClientRectangle.Width && CurrentPosition > m_AnimatedPosition)
                    {
                        return CurrentPosition;
                    }
                    else
                    {
                        return ClientRectangle.Width;
                    }
                case eDirection.Decreasing :
                    if (CurrentPosition > 0 && CurrentPosition < m_AnimatedPosition)
                    {
                        return CurrentPosition;                        
                    }
                    else
                    {
                        return ClientRectangle.Width;
                    }
                default :
                    return 0;
            }
        }

        private TimeSpan GetDelta()
        {
            // Measures the time since the last call and resets the reference, so each call
            // consumes the interval it measured.
            TimeSpan delta = (DateTime.Now - m_OldFrameTime);
            m_OldFrameTime = DateTime.Now;
            return delta;
        }

        private float GetDeltaAcceleration()
        {
            // TimeSpan.Milliseconds is only the 0–999 millisecond part of the span. Example:
            // acceleration 0.1 with a 50 ms gap gives 0.1 × 0.5 = 0.05.
            return m_Acceleration * (GetDelta().Milliseconds/100.0f);
        }

        /// <summary>
        /// Returns the stopping distance of the progress bar.
        /// </summary>
        /// <returns>The stopping distance</returns>
        private float GetStoppingDistance()
        {
            float distance = 0;
            
            // Sum of the series 1 + 2 + 3 + 4...+ n
            // This assumes that the acceleration is 'm_Acceleration'
            float result = Math.Abs(m_TickDistance);
            // Adds each speed while decelerating by m_Acceleration per tick until zero. Example:
            // speed 0.3 and acceleration 0.1 give about 0.3 + 0.2 + 0.1 = 0.6 px.
            while (result > 0)
            {
                distance += result;
                result -= m_Acceleration;
            }
                        
            return distance;
        }

        private float DistanceToBoundary()
        {
            // Is heading to expand?
            switch (m_TrueDirection)
            {
                case eDirection.Increasing :
                    // Measures to the target when it is ahead of the fill and inside the bar;
                    // otherwise it measures to the edge being approached.
                    if (CurrentPosition < MaxPosition && CurrentPosition > m_AnimatedPosition)
                    {
                        return Math.Abs(m_AnimatedPosition - CurrentPosition);
                    }
                    else
                    {
                        return Math.Abs(m_AnimatedPosition - MaxPosition);
                    }
                case eDirection.Decreasing :
                    if (CurrentPosition > MinPosition && CurrentPosition < m_AnimatedPosition)
                    {
                        return Math.Abs(m_AnimatedPosition - CurrentPosition);
                    }
                    else
                    {
                        return Math.Abs(m_AnimatedPosition - MinPosition);
                    }
                default :
                    return 0;
            }
        }

        private void ApplyAccelaration()
        {
            // Brakes against the current motion once it could not stop within the remaining
            // distance; otherwise it speeds up toward the target. Example: speed 0.3 (stopping ≈
            // 0.6) with 0.5 px left brakes the speed to 0.2.
            if (GetStoppingDistance() >= DistanceToBoundary())
            {
                switch (m_TrueDirection)
                {
                    case eDirection.Increasing :
                        m_TickDistance -= m_Acceleration;                        
                        break;
                    case eDirection.Decreasing :
                        m_TickDistance += m_Acceleration;
                        break;
                }
            }
            else
            {
                switch (m_GoalDirection)
                {
                    case eDirection.Increasing :
                        m_TickDistance += m_Acceleration;
                        break;
                    case eDirection.Decreasing :
                        m_TickDistance -= m_Acceleration;
                        break;
                }
            }

            // A zero speed counts as increasing.
            if (m_TickDistance >= 0)
            {
                m_TrueDirection = eDirection.Increasing;
            }
            else
            {
                m_TrueDirection = eDirection.Decreasing;
            }
        }
        
        /// <summary>
        /// When the fill already equals the target, both tests fail and the previous goal direction
        /// is kept.
        /// </summary>
        private void CheckDirection()
        {
            // Is the current animated position less than the actual position?
            if (m_AnimatedPosition < CurrentPosition)
            {
                m_GoalDirection = eDirection.Increasing;
            }
                
            if (m_AnimatedPosition > CurrentPosition)
            {
                m_GoalDirection = eDirection.Decreasing;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The first tick comes after 100 ms, then one every TICK_DURATION. Each call creates a new
        /// timer and disposes the previous one.
        /// </summary>
        public void TimerStart()
        {            
            if (m_AnimationTimer != null)
                m_AnimationTimer.Dispose();
            // The callback runs on a thread-pool thread, which is why it goes through DrawWrapper
            // rather than calling Draw.
            m_AnimationTimer = new System.Threading.Timer(new TimerCallback(DrawWrapper));
            m_AnimationTimer.Change(100, TICK_DURATION);
        }

        /// <summary>
        /// TimerStart must have run first, since this uses the timer it created. Timeout.Infinite
        /// disables further ticks.
        /// </summary>
        public void TimerStop()
        {
            m_AnimationTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }
        #endregion
        
        #region Event Handlers
        
        /// <summary>
        /// The buffer is replaced at the new size before drawing, so the frame covers the whole
        /// client area. Invalidate then repaints it through OnPaint. An empty client area, as when
        /// the form is minimised, keeps the old buffer.
        /// </summary>
        private void ValmebexProgressBar_Resize(object sender, EventArgs e)
        {
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;

            // The old bitmap is disposed before it is replaced, because it no longer matches the
            // client size.
            if (m_BufferImage != null)
                m_BufferImage.Dispose();
            m_BufferImage = new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height);
            Draw();
            Invalidate();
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
                if (components != null) 
                {
                    components.Dispose();
                }
                // Stops the ticks, which would otherwise post draws to a destroyed control.
                if (m_AnimationTimer != null)
                {
                    // Disposing the timer ends its ticks along with the control's other
                    // components.
                    m_AnimationTimer.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ValmebexProgressBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Name = "ValmebexProgressBar";
			this.Size = new System.Drawing.Size(361, 22);
			this.Resize += new System.EventHandler(this.ValmebexProgressBar_Resize);
			this.ResumeLayout(false);

        }
        #endregion
        
        #endregion
        
    }
}
