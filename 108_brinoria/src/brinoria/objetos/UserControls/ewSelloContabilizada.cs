/*
 * A stamp control shows a fixed image and, on double-click, opens the accounting entry linked to
 * the document it sits on. The document is taken from the hosting form's _Documento property the
 * first time it is needed and then cached. Two global flags, read when the control is created,
 * choose the path. With _S50 set, invoices from another fiscal year are refused; otherwise the
 * document is saved, its entry is shown through a btVerAsiento button and the invoice is reloaded.
 * Without _S50, and unless _Torbetro is set, the entry is opened by its number through NETVFP.
 * Remittance documents are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.images;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Clase para generar un objeto sello de imagen
    /// </summary>
    public class ewSelloContabilizada : brinoria.objetos.UserControls.ewSello, brinoria.interficies.IObjetoDocumento
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cached document: once found, the form is not asked again unless this field is set back
        /// to null.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get {
                if (_oDocumento == null)
                {
                    dynamic lForm = FindForm();
                    // The reflection check makes sure the form exposes _Documento before the
                    // dynamic read, which would otherwise throw at runtime.
                    if (lForm != null && lForm.GetType().GetProperty("_Documento") != null)
                        _oDocumento = lForm._Documento;
                }
                return _oDocumento; 
            }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Each instance reads these flags once, when its fields are initialized, so later changes
        /// to the globals don't reach an existing control.
        /// </summary>
        private bool _Torbetro = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro"));
        private bool _S50 = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_sage50"));

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ewSelloContabilizada()
        {
            if (!this.DesignMode)
            {
                this.Size = new System.Drawing.Size(200, 200);
                _TipoSello = enumTipoSellos.Imagen;
                _Imagen = brinoria.images.Properties.Resources.sello_contabilizada;
                this.DoubleClick += ewSelloContabilizada_DoubleClick;
            }
        }

        private void ewSelloContabilizada_DoubleClick(object sender, EventArgs e)
        {
            if (_Documento == null)
                return;

            if (_Documento is interficies.IRemesaBancaria)
                return;

            if (_S50)
            {
                // Only the two invoice types are checked against the current year, which is the
                // trimmed global wc_any.
                if ((_Documento is brinoria.docsven.obveVanFRA || _Documento is brinoria.docscompra.ewDocCompraFACTURA) && _Documento._EjercicioDB != Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_any")).Trim())
                {
                    _Documento._MessageBox("El documento pertenece a otro ejercicio." + Environment.NewLine + "No se puede navegar.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
                else
                {
                    // Only a document that already has a number is saved before navigating.
                    if (!String.IsNullOrWhiteSpace(_Documento._Numero))
                        _Documento._Save();
                    if (!String.IsNullOrWhiteSpace(_Documento._Asi))
                    {
                        using (botones.btVerAsiento bt = new botones.btVerAsiento())
                        {
                            bt._Asi = (string)_Documento._Asi;
                            // The stamp stays hidden while the button's click runs, and the
                            // invoice is then reloaded so it shows any changes made in the entry.
                            this.Visible = false;
                            bt.PerformClick();
                            this.Visible = true;
                            LoadFactura();
                        }
                    }
                }
            }
            else if (!_Torbetro)
            {
                if (!String.IsNullOrWhiteSpace(_Documento._Asi))
                {
                    // The Asientos object is built from the entry reference only to get the
                    // _Numero passed to the form.
                    contabilidad.Asientos ass = new contabilidad.Asientos(_Documento._Asi);
                    netvfp.NETVFP._Abrir_Formulario_VFP("ASIENTO", ass._Numero, false);
                }
            }
        }

        private void LoadFactura()
        {
            if (_Documento != null && (_Documento is brinoria.docsven.obveVanFRA || _Documento is brinoria.docscompra.ewDocCompraFACTURA))
            {
                bool lc = _Documento is brinoria.docscompra.ewDocCompraFACTURA;
                // Sales invoices are reloaded by _Letra and purchase invoices by the supplier in
                // the header; both also pass the company and _Numero to _Load.
                string id = !lc ? _Documento._Letra : _Documento._Cabecera._Proveedor;
                string id2 = _Documento._Numero;
                string empresa = _Documento._Empresa;
                System.Windows.Forms.Form form = FindForm();
                // The screen is locked only when a host form exists, and that form is cast to
                // FormBase.
                if (form != null)
                    ((formul.FormBase)form)._LockScreen(true);
                // The current data is cleared before the same document is loaded again.
                _Documento._DescargarDatos();
                _Documento._Load(empresa, id2, id);
                if (form != null)
                    ((formul.FormBase)form)._LockScreen(false);
            }
        }

        /// <summary>
        /// Función que libera los recursos que esté utilizando
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Función para iniciar los componentes
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
