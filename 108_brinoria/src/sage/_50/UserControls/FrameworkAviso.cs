/*
 * Shows an error-styled notice for an unsupported Windows version. When the user clicks the link,
 * the base class routes the click to the _Click override here. That override opens a
 * frmAlertaOrdenador alert set up with the web address, the close-button caption and the "see
 * other computers" flag held in this class's fields. These three settings are read only when the
 * alert opens, so they can be changed through their public properties at any time before the
 * click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using sage._50.UserControls;
using brinoria.objetos;
using brinoria.formul.Forms;


namespace sage._50.UserControls
{
    public class FrameworkAviso : PanelAviso
    {
        private System.ComponentModel.IContainer components;

        #region variables
        private string cWebMasInfo = "https://avisos.example/producto/control-compatibilidad-ordenadores.html";
        private string cTextoBotonSalirMasInfo = "&Cerrar";
        private bool bBotonVerOtrosOrdenadoresMasInfo = true;
        public string _cWebMasInfo { get { return this.cWebMasInfo; } set { this.cWebMasInfo = value; } }
        public string _cTextoBotonSalirMasInfo { get { return this.cTextoBotonSalirMasInfo; } set { this.cTextoBotonSalirMasInfo = value; } }
        public bool _bBotonVerOtrosOrdenadoresMasInfo { get { return this.bBotonVerOtrosOrdenadoresMasInfo; } set { this.bBotonVerOtrosOrdenadoresMasInfo = value; } }
        #endregion

        /// <summary>
        /// Passing Error to the base constructor applies the error images and leaves the panel
        /// visible; the label text and the shared tooltip are then replaced.
        /// </summary>
        public FrameworkAviso()
            : base(TipoAviso.Error)
        {
            this._Text = "Versión Windows no compatible";
            this._ToolTipText = "La versión mínima debe ser Windows 10 o superior o Windows Server 2016 o superior";
        }
        protected override void _Click(object sender, EventArgs e)
        {
            this.AvisoOrdenadorNOCompatible();
        }

        private void AvisoOrdenadorNOCompatible()
        {
            // A null, empty or whitespace address makes the click do nothing, so clearing
            // _cWebMasInfo turns the alert off.
            if (!String.IsNullOrWhiteSpace(this._cWebMasInfo))
            {
                frmAlertaOrdenador frm = new frmAlertaOrdenador();
                frm._VerOtrosOrdenadores = this._bBotonVerOtrosOrdenadoresMasInfo;
                frm._Salir.Text = this._cTextoBotonSalirMasInfo;
                frm._Web = this._cWebMasInfo;
                frm._Show();
            }
        }
        #region Código generado por el Diseñador de componentes

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null) 
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        #endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
