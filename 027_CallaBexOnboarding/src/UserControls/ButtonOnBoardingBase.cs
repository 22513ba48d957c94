using System.ComponentModel;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
    /// <summary>
    /// Common look for the onboarding buttons: a flat style with a 2 px coloured border.
    /// </summary>
    public class ButtonOnBoardingBase : Button
    {
        public ButtonOnBoardingBase()
            : base()
        {
            // Every subclass runs its own InitializeComponent after this one, so their settings
            // override these.
            InitializeComponent();
        }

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

        /// <summary>
        /// Each class in the chain keeps its own private container. Dispose runs down through
        /// base.Dispose, so every container is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 126, 69);
            FlatAppearance.BorderSize = 2;
        }

        #endregion

        #endregion
    }
}
