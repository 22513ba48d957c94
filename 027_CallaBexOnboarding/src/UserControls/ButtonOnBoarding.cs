using System.ComponentModel;

namespace CallaBex.Onboarding.UserControls
{
    /// <summary>
    /// Base button plus a ForeColor and size set in InitializeComponent. ButtonRemember derives
    /// from it.
    /// </summary>
    public class ButtonOnBoarding : ButtonOnBoardingBase
    {
        #region Constructores

        public ButtonOnBoarding()
            : base()
        {
            // Runs after the base constructor, so these settings are applied on top of the base
            // button's flat style and border.
            InitializeComponent();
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
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 126, 69);
            this.Name = "ButtonOnBoarding";
            this.Size = new System.Drawing.Size(150, 141);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
