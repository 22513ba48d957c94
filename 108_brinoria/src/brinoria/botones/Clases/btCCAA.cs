/*
 * A toolbar button that opens the administrative-centres dialog for electronic invoicing on the
 * sales document in `_Documento`. The constructor sets the caption and image. It also hides the
 * button for accounting-adviser sessions. The host must assign `_Documento` before the click. The
 * click handler runs its checks in a fixed order: a document with an invoice number, then a
 * customer code, then e-invoicing enabled with format 3 or higher. The first check that fails
 * shows a message and returns, so the dialog opens only when all three pass.
 */
using brinoria.cliente.Forms;
using brinoria.@global;
using brinoria.interficies.Diccionario;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.cliente;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btCCAA : ewbutton
    {
        /// <summary>
        /// Set by the host form; the click handler reads its header's invoice number and customer
        /// code.
        /// </summary>
        public obveVanFRA _Documento;
        public Cliente _Cliente;
        private System.ComponentModel.IContainer components = null;

        /// <summary>Escoge si va a configurar para Clientes o Facturas.</summary>
        /// <include file='docExtendida.xml' path='docMiembro/Propiedad/miembro[@name="_ConfigurarPara"]/*' />
        [Category("Varios")]
        [DefaultValue(typeof(_eTiposDeConfiguracion), "Facturas")]
        [Localizable(false), Bindable(true), Browsable(true)]
        [Description("Configura la pantalla para la opción escogida.")]
        public _eTiposDeConfiguracion _ConfigurarPara { get { return _eConfigurarPara; } set { _eConfigurarPara = value; } }

        /// <summary>Para qué quiere configurar.</summary>
        private _eTiposDeConfiguracion _eConfigurarPara = _eTiposDeConfiguracion.Facturas;

        /// <summary>Tipos de configuraciones que puede tener</summary>
        public enum _eTiposDeConfiguracion
        {
            #region Comentario
            ///<summary>Para que se configuren los Clientes</summary>
            Clientes,

            ///<summary>Para que se configuren las Facturas</summary>
            Facturas
            #endregion
        }


        public btCCAA()
        {
            InitializeComponent();
            Text = "C.C.A.A.";
            Image = images.Properties.Resources.administrative_centers;
            ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // Hides the button only when the session is an accounting adviser, and not while
            // profiles are being edited or the designer is active.
            if (!DesignMode && !EW_GLOBAL._EdicionPerfiles && EW_GLOBAL._EsAsesorContable == true)
            {
                Visible = false;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        private void btCCAA_Click(object sender, EventArgs e)
        {

            /// Comprobamos              
            if (_Documento == null ||  _Documento != null && string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                // With no document, its own `_MessageBox` cannot be called, so the standard
                // MessageBox is used with the button text as caption.
                string lcMensaje = "Para consultar/asignar los centros administrativos debe haber un documento en pantalla.";
                if (_Documento != null)
                    _Documento._MessageBox(lcMensaje,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                else
                    MessageBox.Show(lcMensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                return;
            }

            // Reached only with a document that has an invoice number; the dialog also needs a
            // customer code.
            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para consultar/asignar los centros administrativos debe haber código de cliente.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return;
            }

            IDiccionario<string, object> loDiccionario = EW_GLOBAL._diccionarioCfgFact;
            // A null setting converts to false or 0, so the check fails and the dialog stays
            // closed. Example: `ef_enabl` true with `ef_format` 2 is rejected; format 3 passes.
            if (!System.Convert.ToBoolean(loDiccionario.GetValue("ef_enabl")) || Convert.ToInt16(loDiccionario.GetValue("ef_format")) < 3)
            {
                _Documento._MessageBox("Debe activar la Factura Electrónica y el formato 3.2 " + Environment.NewLine +
                    "desde el Mantenimiento de Empresas para utilizar " + Environment.NewLine +
                    "los Centros Administrativos",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The dialog receives the whole document and is shown modally through `_ShowDialog`.
            frmCentrosAdministrativosEFactura loForm = new frmCentrosAdministrativosEFactura(_Documento);
            loForm._ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 68x60 size and wires Click; the constructor then assigns the caption, image and
        /// alignment.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btCCAA
            // 
            this.Size = new System.Drawing.Size(68, 60);
            this.Text = "C.C.A.A.";
            this.Click += new System.EventHandler(this.btCCAA_Click);
            this.ResumeLayout(false);
        }
    }
}
