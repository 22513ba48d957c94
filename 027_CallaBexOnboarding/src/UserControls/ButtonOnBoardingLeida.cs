/*
 * A flat, green-bordered button that keeps a read state in _Leida and rebuilds its caption from
 * that flag through Refreshtext.
 */
using System.ComponentModel;

namespace CallaBex.Onboarding.UserControls
{
    public class ButtonOnBoardingLeida : ButtonOnBoardingBase
    {
        private bool _lLeida;

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _Leida
        {
            get
            {
                return _lLeida;
            }
            set
            {
                // Assigning the value it already holds does nothing, so the caption is rebuilt
                // only on an actual change.
                if (_lLeida != value)
                {
                    Refreshtext();
                    _lLeida = value;
                }
            }
        }

        #endregion

        #region Constructor

        public ButtonOnBoardingLeida()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        private void Refreshtext()
        {
            // With _lLeida true the caption reads "Marcar como leída"; with _lLeida false it reads
            // "Marcar como no leída".
            Text = "Marcar como " + (_lLeida ? "" : "no ") + "leída";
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

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = "Marcar como leída";
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 126, 69);
            FlatAppearance.BorderSize = 2;
        }

        #endregion

        #endregion
    }
}
