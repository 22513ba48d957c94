using System.ComponentModel;

namespace CallaBex.Onboarding.UserControls
{
    /// <summary>
    /// Inherits the flat bordered look. Its own InitializeComponent then sets the ForeColor to
    /// black.
    /// </summary>
    public class ButtonRemember : ButtonOnBoarding
    {
        #region Constructores

        public ButtonRemember()
            : base()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this caption is the one that remains.
            this.Text = "Recordar más tarde";
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ButtonOnBoarding";
            this.Size = new System.Drawing.Size(150, 141);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
