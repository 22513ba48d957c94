using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sage._50.UserControls
{
    /// <summary>
    /// Shows an error notice whose click action depends on _TipoEnlace, which the host may set
    /// after construction. With value 1, a click runs the current company with a module list
    /// string. With value 2, it opens the add-on setup dialog modally. Any other value makes the
    /// click do nothing.
    /// </summary>
    public class VerifactuPeriodoObligatorio : PanelAviso
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Defaults to 1, so without an assignment a click goes to the company run.
        /// </summary>
        public int _TipoEnlace = 1;
               
        public VerifactuPeriodoObligatorio()            
        {
            // The parameterless base constructor is used, so the notice kind and texts are set
            // here afterwards.
            base._TipoAviso = TipoAviso.Error;
            base._Text = "Aqui va el texto del aviso";
            base._ToolTipText = "";
            base._linkLabel1_Text = "Aquí va es texto donde hacer click";           
        }

        protected override void _Click(object sender, EventArgs e)
        {
            switch (_TipoEnlace)
            {
                case 1:
                        string tpModulos = "tpModulos, FACTUCERT";
                        brinoria.functions.FUNCTIONS._Ejecutar_Empresa(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), tpModulos);                               
                    break;

                case 2:
                    var frmSetupAddons = new Forms.frmSetupAddons();
                    // ShowDialog blocks until the dialog closes, and the dialog is not disposed
                    // here.
                    frmSetupAddons.ShowDialog();
                    break;

            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
