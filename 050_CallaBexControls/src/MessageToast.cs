#region
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace CallaBex.Controls
{
    /// <summary>
    /// Provides a Message Toast control
    /// </summary>
    public class MessageToast : UserControl, IStyle
    {
        #region members

        // The skin instance.
        private ISkin _skin;

        // The currently applicable style.
        private MessageToastStyles _style;

        // Designer components.
        private IContainer components;
        private PictureBox pictureBoxClose;
        private Label labelMessage;
        private Panel panelIcon;
        private PictureBox pictureBoxIcon;

        #endregion

        #region constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MessageToast() : this(MessageToastStyles.Information)
        {
        }

        /// <summary>
        /// Constructor sets the message toast style..
        /// </summary>
        /// <param name="value"></param>
        public MessageToast(MessageToastStyles value)
        {
            // Must run first: Message, PanelIconImage, CloseImage and PanelIconBackColor all read
            // child controls that exist only after this call.
            InitializeComponent();

            this.MessageToastStyle     = value;
            // Closing only hides the toast. It stays in its parent and can be shown again with
            // Show.
            this.pictureBoxClose.Click += new EventHandler(PictureBoxClose_Click);

            // Apply the default skin.
            Style = "default";
        }
        #endregion

        #region methods

        /// <summary>
        /// Displays this toast with the given message.
        /// </summary>
        /// <param name="message"></param>
        public void Show(string message)
        {
            if(InvokeRequired)
            {
                // Invoke the show on the UI thread.
                Invoke(new Action<string>(Show), message);
                return;
            }
            // Goes through SetMessage, which marshals to the UI thread. BringToFront and base.Show
            // below run on the UI thread.
            this.Message = message;
            // Raises the toast to the top of its parent's z-order before it becomes visible, so
            // sibling controls cannot cover it.
            BringToFront(); // Show the toast above any existing controls.
            base.Show();    // Display the toast
        }

        /// <summary>
        /// Sets the displayed message, marshalling the call to the UI thread when needed.
        /// </summary>
        /// <param name="message"></param>
        private void SetMessage(string message)
        {
            // Invoke is synchronous, so the calling thread waits until the label text has been
            // set.
            if(InvokeRequired)
            {
                // Invoke the set message on the UI thread.
                Invoke(new Action<string>(SetMessage), message);
            }
            else
            {
                this.labelMessage.Text = message;
            }
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxClose = new PictureBox();
            this.labelMessage    = new Label();
            this.panelIcon       = new Panel();
            this.pictureBoxIcon  = new PictureBox();
            ((ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            this.panelIcon.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Anchor   = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxClose.Cursor   = Cursors.Hand;
            this.pictureBoxClose.Location = new Point(394, 16);
            this.pictureBoxClose.Margin   = new Padding(8, 16, 8, 16);
            this.pictureBoxClose.Name     = "pictureBoxClose";
            this.pictureBoxClose.Size     = new Size(16, 16);
            this.pictureBoxClose.TabIndex = 8;
            this.pictureBoxClose.TabStop  = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor   = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMessage.Font     = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new Point(47, 16);
            this.labelMessage.Name     = "labelMessage";
            this.labelMessage.Size     = new Size(336, 16);
            this.labelMessage.TabIndex = 7;
            this.labelMessage.Text     = "This is an information message.";
            // 
            // panelIcon
            // 
            this.panelIcon.BackColor = Color.White;
            this.panelIcon.Controls.Add(this.pictureBoxIcon);
            this.panelIcon.Location  = new Point(1, 1);
            this.panelIcon.Name      = "panelIcon";
            this.panelIcon.Size      = new Size(32, 46);
            this.panelIcon.TabIndex  = 6;
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new Point(8, 16);
            this.pictureBoxIcon.Margin   = new Padding(8, 16, 8, 16);
            this.pictureBoxIcon.Name     = "pictureBoxIcon";
            this.pictureBoxIcon.Size     = new Size(16, 16);
            this.pictureBoxIcon.TabIndex = 1;
            this.pictureBoxIcon.TabStop  = false;
            // 
            // MessageToast
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode       = AutoScaleMode.Font;
            this.BackColor           = Color.White;
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.panelIcon);
            this.Name = "MessageToast";
            this.Size = new Size(418, 48);
            ((ISupportInitialize)(this.pictureBoxClose)).EndInit();
            this.panelIcon.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets and sets the skin style.
        /// </summary>
        public string Style
        {
            get
            {
                return this._skin != null ? this._skin.OriginalName : "";
            }
            set
            {
                // Assigning the current skin's name again, in any letter case, is ignored. Only a
                // repaint follows a change; the layout is untouched.
                if(this._skin == null || !this._skin.OriginalName.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    this._skin = SkinService.Skin(value); // Go get a new skin.
                    this.Invalidate();                    // Causes the OnPaint to be called.
                }
            }
        }

        public ISkin Skin
        {
            get
            {
                return this._skin;
            }
            internal set
            {
                this._skin = value;
            }
        }

        /// <summary>
        /// Gets and sets the message toast style.
        /// </summary>
        public MessageToastStyles MessageToastStyle
        {
            get
            {
                return this._style;
            }
            set
            {
                // Not compared first, so every assignment repaints, even with an unchanged value.
                this._style = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        public Color BorderColor { get; set; }

        [Category("Appearance")]
        public Color PanelIconBackColor
        {
            get
            {
                return panelIcon.BackColor;
            }
            set
            {
                if(panelIcon.BackColor != value)
                {
                    panelIcon.BackColor = value;
                }
            }
        }

        [Category("Appearance")]
        public Image PanelIconImage
        {
            get
            {
                return this.pictureBoxIcon.Image;
            }
            set
            {
                if(this.pictureBoxIcon.Image != value)
                {
                    this.pictureBoxIcon.Image = value;
                }
            }
        }

        [Category("Appearance")]
        public Image CloseImage
        {
            get
            {
                return this.pictureBoxClose.Image;
            }
            set
            {
                if(this.pictureBoxClose.Image != value)
                {
                    this.pictureBoxClose.Image = value;
                }
            }
        }

        /// <summary>
        /// Gets the message displayed in the message toast.
        /// </summary>
        public string Message
        {
            get
            {
                return this.labelMessage.Text;
            }
            set
            {
                SetMessage(value); // Ensures display of the message is done through the one place.
            }
        }

        #endregion

        #region event handlers

        private void PictureBoxClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }


        #endregion

        #region overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            ISkinMessageToast skin = SkinService.MessageToast(this._skin);
            // A true return means the skin painted the toast, and base painting is skipped.
            if(skin != null && skin.DoPaint(this, e)) return;
            base.OnPaint(e);
        }

        /// <summary>
        /// Cleans up component resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
