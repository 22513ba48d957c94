using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;

namespace sage._50.UserControls
{
    /// <summary>
    /// A notice shown when the installed framework is not supported. It has a more-info link and a
    /// button to see other computers.
    /// </summary>
    public class FrameworkError : FrameworkAviso
    {
        private IContainer components = null;

        public FrameworkError()
            : base()
        {
            _Text = "Framework no compatible";
            _ToolTipText = "";
            _cWebMasInfo = "https://comunicados.example/producto/S50/Control-compatibilidad-ordenadores4.html";
            _bBotonVerOtrosOrdenadoresMasInfo = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
