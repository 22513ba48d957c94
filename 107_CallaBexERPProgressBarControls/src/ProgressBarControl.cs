/*
 * Draws a Windows Forms progress bar in two modes. Progresive fills a share of the width set by
 * Value between MinValue and MaxValue and slides a tiled glow across the fill. Infinite sweeps a
 * single gradient band to the right, over and over. OnLoad starts a background thread that moves
 * mGlowPosition each frame, calls ProgressBar_Paint directly with a Graphics taken from the window
 * handle, sleeps, then invalidates. The Paint event runs the same handler, so both paths share
 * mGlowPosition and mGlowPositionOld. ProgressBarStop aborts that thread and is called from
 * Dispose(true) and from the finalizer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

namespace CallaBex.ERP.ProgressBar.Controls
{
    [DefaultEvent("ValueChanged")]
    public class ProgressBarControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Once Value reaches MaxValue minus this, the bar switches to EndColor and the glow is no
        /// longer drawn; with MaxValue 100 that starts at Value 97.
        /// </summary>
        public const int EndStepValue = 3;
        /// <summary>
        /// Width in pixels of one glow tile in Progresive mode; tiles are placed 59 pixels apart,
        /// so neighbours overlap by one pixel.
        /// </summary>
        private const int ProgresiveGlowWidth = 60;
        /// <summary>
        /// Width in pixels of the single band drawn in Infinite mode.
        /// </summary>
        private const int InfiniteGlowWidth = 150;
        /// <summary>
        /// Pixels the Progresive glow moves left per frame; with ProgresiveSleep of 200 ms that is
        /// 50 pixels per second.
        /// </summary>
        private const short ProgresiveIncrement = 10;
        private const short ProgresiveSleep = 200;
        /// <summary>
        /// Pixels the Infinite band moves right per frame; it is also the width of the strip
        /// DrawBackground erases, so the erase matches one step of movement.
        /// </summary>
        private const short InfiniteIncrement = 10;
        private const short InfiniteSleep = 100;

        #endregion


        #region Members

        private Thread thread;
        private int mGlowPosition;
        /// <summary>
        /// A value of -1 means no Infinite band has been drawn yet, so DrawBackground fills the
        /// whole control instead of a single strip.
        /// </summary>
        private int mGlowPositionOld = -1;
        private long mValue;
        private long mMinValue;
        private long mMaxValue = 100;
        private Color mStartColor = Color.FromArgb(3, 161, 219);
        private Color mEndColor = Color.FromArgb(44, 180, 40);
        private Color mHighlightColor = Color.White;
        private Color mBackgroundColor = Color.FromArgb(201, 201, 201);
        private bool mAnimate = true;
        private Color mGlowColor = Color.FromArgb(150, 255, 255, 255);
        private BarTypeEnum mBarType;
        private IContainer components;

        #endregion

        public ProgressBarControl()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint routes all drawing through ProgressBar_Paint,
            // and the double-buffer styles reduce flicker from the frequent redraws.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

#region Destructor
        ~ProgressBarControl()
        {

            // Any exception from stopping the thread is caught here, so none can leave the
            // finalizer.
            try
            {
                ProgressBarStop();
                return;

            }
            catch
            {
                return;
            }
        }
#endregion

#region :: BAJA ANIMACIÓN ::

        public void ProgressBarStop()
        {

            try
            {
                // The field is cleared after aborting, so a second call, for example Dispose
                // followed by the finalizer, does nothing.
                if (this.thread != null)
                {
                    this.thread.Abort();
                    this.thread = null;
                }
            }
            catch
            {

            }
        }
        #endregion .............................................................................................


        #region ProgressBar
        public event ValueChangedHandler ValueChanged;
        public delegate void ValueChangedHandler(object sender, EventArgs e);

        public event MinChangedHandler MinChanged;
        public delegate void MinChangedHandler(object sender, EventArgs e);

        public event MaxChangedHandler MaxChanged;
        public delegate void MaxChangedHandler(object sender, EventArgs e);

        #endregion

#region :: Animación Barra ::
        protected override void OnLoad(EventArgs e)
        {

            // This Graphics is created on the UI thread and handed to the worker, which owns it
            // and disposes it in its finally block.
            Graphics graph = Graphics.FromHwnd(Handle);                     // Get handle

            thread = new Thread(new ParameterizedThreadStart(MyPaint));     // Create another thread to perform animation
            // As a background thread it does not keep the process alive after the forms close.
            thread.IsBackground = true;
            thread.Start(graph);                                             // and Start paintibg

            base.OnLoad(e);
        }

        private void MyPaint(object param)
        {

            Graphics g = (Graphics)param;

            try
            {

                // In Progresive mode this holds Value; in Infinite mode it holds MaxValue. Here it
                // only sets where the Infinite band wraps.
                long maxValueTemp = 0;
                while (true)
                {
                    if (mBarType == BarTypeEnum.Progresive)
                        maxValueTemp = this.Value;
                    else
                        maxValueTemp = this.MaxValue;
                    // if parent thread is kill, stop child thread
                    if (thread.ThreadState == ThreadState.Aborted)
                        break;

                    // Design Glow rendering
                    if (Animate)
                    {
                        if (BarType == BarTypeEnum.Progresive)
                        {
                            //Progresive
                            if (mGlowPosition + ProgresiveGlowWidth > 0)
                                mGlowPosition = mGlowPosition - ProgresiveIncrement;
                            // The glow moves left 10 pixels a frame and resets once it is a full
                            // tile width off the left edge. From 0 it goes -10 through -60, and at
                            // -60 it is set back to 0 in the same frame. A shift of 60 nearly
                            // matches the 59-pixel tile spacing, so the loop looks continuous.
                            if (mGlowPosition + ProgresiveGlowWidth <= 0)
                                mGlowPosition = 0;
                        }
                        else
                        {
                            //Infinite                            
                            mGlowPosition = mGlowPosition + InfiniteIncrement;
                            // Wrap point: with MinValue 0, MaxValue 100 and Width 264 the limit is
                            // 264, so the band moves 0, 10, …, 260, reaches 270 and restarts at 0.
                            if (mGlowPosition > (int)(maxValueTemp * 1.0f / (MaxValue - MinValue) * Width))
                                mGlowPosition = 0;
                        }
                    }
                    else
                        mGlowPosition = 0;

                    // Paint glow
                    ProgressBar_Paint(null, new PaintEventArgs(g, new Rectangle(Left, Top, Width, Height)));


                    // Frame Rate
                    if (BarType == BarTypeEnum.Progresive)
                        Thread.Sleep(ProgresiveSleep);
                    else
                        Thread.Sleep(InfiniteSleep);

                    // Invalidate
                    this.Invalidate();
                }
            }
            catch
            {
            }
            finally
            {
                // Runs when the loop ends, including when an abort raises an exception and the
                // empty catch ends the loop.
                g.Dispose();
            }
        }
    #endregion .............................................................................................

        #region Properties

        #region Value Properties
        [Category("Value")]
        [DefaultValue(0)]
        [Description("The value that is displayed on the progress bar.")]
        public long Value
        {
            get
            {
                return mValue;
            }
            set
            {
                // Out-of-range values are ignored, not clamped: with range 0–100, setting 150
                // leaves the old value in place and raises no event.
                if (value > MaxValue || value < MinValue)
                    return;

                mValue = value;

                // fire event handlers if there are any
                ValueChangedHandler handler = ValueChanged;
                // ValueChanged fires on every accepted assignment, even when the new value equals
                // the old one.
                if (handler != null)
                    handler(this, new EventArgs());

                // invalidate this control to force a re-paint
                Invalidate();
            }
        }

        [Category("Value")]
        [DefaultValue(100)]
        [Description("The maximum value for the Value property.")]
        public long MaxValue
        {
            get
            {
                return mMaxValue;
            }
            set
            {
                // No check against MinValue is made here. The clamp below goes through the Value
                // setter, so ValueChanged fires before MaxChanged.
                mMaxValue = value;

                // make sure that the value is not instantly out of range
                if (Value > MaxValue)
                    Value = MaxValue;
                
                // fire event handlers if there are any
                MaxChangedHandler handler = MaxChanged;
                if (handler != null)
                    handler(this, new EventArgs());

                // invalidate this control to force a re-paint
                Invalidate();
            }
        }

        [Category("Value")]
        [DefaultValue(0)]
        [Description("The minimum value for the Value property.")]
        public long MinValue
        {
            get
            {
                return mMinValue;
            }
            set
            {
                // Same order as MaxValue: a clamped Value raises ValueChanged first, then
                // MinChanged.
                mMinValue = value;

                // make sure that the value is not instantly out of range
                if (Value < MinValue)
                    Value = MinValue;
                
                // fire event handlers if there are any
                MinChangedHandler handler = MinChanged;
                if (handler != null)
                    handler(this, new EventArgs());

                // invalidate this control to force a re-paint
                Invalidate();
            }
        }
        #endregion
        #region Bar Properties

        [Category("Bar")]
        [DefaultValue(typeof(BarTypeEnum), "0")]
        [Description("Bar type.")]
        public BarTypeEnum BarType
        {
            get
            {
                return mBarType;
            }
            set
            {
                // The worker reads this field each frame to choose the movement rule and sleep
                // time, so a change takes effect on the next frame.
                mBarType = value;
                Invalidate();
            }
        }

        [Category("Bar")]
        [DefaultValue(typeof(Color), "3, 161, 219")]
        [Description("The start color for the progress bar.210, 000, 000 = Red\n210, 202, 000 = Yellow\n000, 163, 211 = Blue\n000, 211, 040 = Green\n")]
        public Color StartColor
        {
            get
            {
                return mStartColor;
            }
            set
            {
                // In Progresive mode this is the fill color and the edge color of each glow tile;
                // in Infinite mode it is the center color of the band.
                mStartColor = value;
                Invalidate();
            }
        }

        [Category("Bar")]
        [DefaultValue(typeof(Color), "44, 180, 40")]
        [Description("The end color for the progress bar.210, 000, 000 = Red\n210, 202, 000 = Yellow\n000, 163, 211 = Blue\n000, 211, 040 = Green\n")]
        public Color EndColor
        {
            get
            {
                return mEndColor;
            }
            set
            {
                mEndColor = value;
                Invalidate();
            }
        }

        #endregion
        #region Highlights and Glow Properties

        [Category("Highlights and Glows")]
        [DefaultValue(typeof(Color), "White")]
        [Description("The color of the highlights.")]
        public Color HighlightColor
        {
            get
            {
                return mHighlightColor;
            }
            set
            {
                mHighlightColor = value;
                Invalidate();
            }
        }

        [Category("Highlights and Glows")]
        [DefaultValue(typeof(Color), "201,201,201")]
        [Description("The color of the background.")]
        public Color BackgroundColor
        {
            get
            {
                return mBackgroundColor;
            }
            set
            {
                mBackgroundColor = value;
                Invalidate();
            }
        }

        [Category("Highlights and Glows")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Whether the glow is animated or not.")]
        public bool Animate
        {
            get
            {
                return mAnimate;
            }
            set
            {
                mAnimate = value;
                Invalidate();
            }
        }

        [Category("Highlights and Glows")]
        [DefaultValue(typeof(Color), "150, 255, 255, 255")]
        [Description("The color of the glow.")]
        public Color GlowColor
        {
            get
            {
                return mGlowColor;
            }
            set
            {
                mGlowColor = value;
                Invalidate();
            }
        }
        #endregion
        #endregion

        #region Painting

        private void DrawBackground(Graphics g)
        {
            Rectangle backgroundRect = ClientRectangle;
            backgroundRect.Height--;
            // After the first Infinite frame, only a strip 10 pixels wide at the previous band
            // position is erased, which is the trailing part the band has just moved off.
            // Otherwise the whole client area, less one pixel on each axis, is filled.
            if (mBarType == BarTypeEnum.Infinite && mGlowPositionOld >= 0)
            {
                backgroundRect.X = mGlowPositionOld;
                backgroundRect.Width = InfiniteIncrement;
                g.FillRectangle(new SolidBrush(this.BackgroundColor), backgroundRect);
            }
            else
            {
                backgroundRect.Width--;
                g.FillRectangle(new SolidBrush(this.BackgroundColor), backgroundRect);
            }
        }

        private void DrawBar(Graphics g)
        {
            try
            {
                // define the start color
                Color barColor = StartColor;
                // With MaxValue 100 and EndStepValue 3, Value 97 or higher draws in EndColor.
                if (Value >= MaxValue - EndStepValue)
                    barColor = EndColor;

                // draw the bar
                Rectangle barRect = new Rectangle(-1, -1, Width, Height);
                // The width is mValue divided by the range, times the control width: range 0–100,
                // Value 50 and Width 264 give 132 pixels. A range of zero or less draws nothing.
                // The rectangle starts at -1,-1 so it also covers the top and left edge pixels.
                if (MaxValue - MinValue > 0)
                    barRect.Width = (int)(mValue * 1.0f / (MaxValue - MinValue) * Width);
                else
                    barRect.Width = 0;
                // Any exception during drawing is swallowed, so a failed frame is skipped and the
                // loop goes on.
                g.FillRectangle(new SolidBrush(barColor), barRect);

                // reset the glow if the bar has reached its zero position
                if (mValue == 0)
                    mGlowPosition = barRect.Width;
            }
            catch
            {
            }
        }

        private void DrawGlow(Graphics g)
        {
            // create a color blend 
            ColorBlend glow = new ColorBlend(4);

            // define colors and their relative position in the blend
            glow.Colors = new Color[] { StartColor, GlowColor, GlowColor, StartColor };
            // Each tile is StartColor at both edges, with GlowColor between 50% and 60% of its
            // width, so it blends into the fill and shows a bright streak.
            glow.Positions = new float[] { 0.0f, 0.5f, 0.6f, 1.0f };

            // create a rect with the size of the bar
            Rectangle barRect = new Rectangle(0, 0, Width, Height);
            // Clipping to the filled width keeps tiles from spilling onto the unfilled part of the
            // control.
            barRect.Width = (int)(Value * 1.0f / (MaxValue - MinValue) * Width);

            // set a clip to keep the glow from drawing over any other part of the control (such as a border)
            g.SetClip(barRect);

            // place the glow outside the bar
            for (int xPos = 0, glowPos = mGlowPosition; xPos < barRect.Width; xPos += ProgresiveGlowWidth - 1)
            {
                // create the glow
                Rectangle glowRect = new Rectangle(glowPos, -1, ProgresiveGlowWidth, Height);
                // The two white colors are replaced at once by the InterpolationColors blend set
                // below.
                LinearGradientBrush glowBrush = new LinearGradientBrush(glowRect, Color.White, Color.White, LinearGradientMode.Horizontal);

                // set the blend of the glow
                glowBrush.InterpolationColors = glow;

                // draw the glow
                g.FillRectangle(glowBrush, glowRect);

                // move the glow
                glowPos += (ProgresiveGlowWidth - 1);
            }

            // reset the clip
            g.ResetClip();
        }

        /// <summary>
        /// Draws one band 150 pixels wide at mGlowPosition, clipped to the bar width, and records
        /// its position for the next DrawBackground call.
        /// </summary>
        private void DrawGlowInfinite(Graphics g)
        {
            //Define Value to MaxValue if it is Infinite
            long maxValueTemp = 0;
            if (mBarType == BarTypeEnum.Progresive)
                maxValueTemp = this.Value;
            else
                maxValueTemp = this.MaxValue;

            // create the glow
            Rectangle glowRect = new Rectangle(mGlowPosition, -1, InfiniteGlowWidth, Height);
            LinearGradientBrush glowBrush = new LinearGradientBrush(glowRect, Color.White, Color.White, LinearGradientMode.Horizontal);

            // define colors and their relative position in the blend
            ColorBlend glow = new ColorBlend(4);
            // The band is white at its edges and StartColor between 50% and 60% of its width.
            glow.Colors = new Color[] { Color.White, StartColor, StartColor, Color.White };
            glow.Positions = new float[] { 0.0f, 0.5f, 0.6f, 1.0f };
            
            // set the blend of the glow
            glowBrush.InterpolationColors = glow;

            // create a rect with the size of the bar
            Rectangle barRect = new Rectangle(0, 0, Width, Height);
            // In Infinite mode this uses MaxValue, so with MinValue 0 the clip spans the full
            // control width.
            barRect.Width = (int)(maxValueTemp * 1.0f / (MaxValue - MinValue) * Width);

            // set a clip to keep the glow from drawing over any other part of the control (such as a border)
            g.SetClip(barRect);

            // draw the glow  
            g.FillRectangle(glowBrush, glowRect);

            // reset the clip
            g.ResetClip();
            // DrawBackground uses this next frame to erase the strip the band has just left.
            mGlowPositionOld = mGlowPosition;
        }
        #endregion

        #region Extras

        /// <summary>
        /// True when LicenseManager reports design-time use, as inside a forms designer.
        /// </summary>
        bool InDesignMode()
        {
            return (LicenseManager.UsageMode == LicenseUsageMode.Designtime); 
        }

        #endregion

        /// <summary>
        /// Called by the Paint event on the UI thread and directly by the animation loop with the
        /// handle-based Graphics; it never reads the clip rectangle it is given.
        /// </summary>
        private void ProgressBar_Paint(object sender, PaintEventArgs e)
        {
            // smooth out
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;


            // draw the bar
            if (mBarType == BarTypeEnum.Progresive)
            {
                // The glow is skipped near the end so the finished bar shows plain EndColor.
                DrawBar(e.Graphics);
                // draw the glow(s)
                if (Value < MaxValue - EndStepValue)
                    DrawGlow(e.Graphics);
            }
            else
            {
                // Erase first, then draw, so the band's trailing strip from the previous frame is
                // cleared before the new band is painted.
                DrawBackground(e.Graphics);
                DrawGlowInfinite(e.Graphics);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Stops the animation thread before the rest of the control is disposed.
            if (disposing)
                ProgressBarStop();
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default 264 by 32 size, a transparent background, and hooks ProgressBar_Paint
        /// to the Paint event.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "ProgressBarControl";
            this.Size = new Size(264, 32);
            this.Paint += new PaintEventHandler(ProgressBar_Paint);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The numeric values match the "0" default declared on BarType, so Progresive is the
        /// designer default.
        /// </summary>
        public enum BarTypeEnum
        {
            Progresive = 0,
            Infinite = 1
        } 
    }
}
