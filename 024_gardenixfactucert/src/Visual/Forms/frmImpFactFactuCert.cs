using System;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Extends the sales invoice print dialog. For a certified invoice it blocks the option to
    /// repeat the invoice and update entries, and for a draft series it relabels the accept button
    /// and the repeat check.
    /// </summary>
    public class frmImpFactFactuCert : frmBaseFactuCert
    {
        #region Propiedades privadas de la clase

        private bool _llFacturaCert;
        /// <summary>
        /// Set in FacturaCertificada before any control lookup, because FindControls and
        /// SubscripcionEventos both branch on it.
        /// </summary>
        private bool _lSerieCertificableBorrador; // true en el caso de que la serie de la factura tenga un borrador de serie negativo
        private ewcheckbox _chkRepetir;
        private btDocAceptar _btAceptar;
        private ewcheckbox _chkImprimirFactura; // Factura certificable solo si la serie es borrador negativo
        private IVAEuropeoFactucert _oIVAEuropeoFactucert;
        private string _cMsg = "Factura certificada. No se puede repetir la factura y actualizar asientos.";

        #endregion

        #region Constructores de la clase

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="_toFormBase"> Formulario que lo instancia</param>
        public frmImpFactFactuCert(IFormBase _toFormBase)
            : base(_toFormBase)
        {

        }

        #endregion

        #region Métodos sobreescritos de la clase

        /// <summary>
        /// Inicializa la parte visual
        /// </summary>
        public override void _Init()
        {
            // Must run first: FindControls, SubscripcionEventos and RevisarOpciones all read the
            // two flags it sets.
            FacturaCertificada();
            // Localizamos los controles
            FindControls();
            SubscripcionEventos();
            // Runs after the subscriptions so the button and check labels match the initial state
            // of the checks.
            RevisarOpciones();
            // IVA Europeo
            NewIVAEuropeoFactucert();
        }

        #endregion

        #region Métodos privadas de la clase

        /// <summary>
        /// Instancia el objeto
        /// </summary>
        private void NewIVAEuropeoFactucert()
        {
            _oIVAEuropeoFactucert = new IVAEuropeoFactucert(this, _oForm);
            _oIVAEuropeoFactucert._Populate(false);
        }

        /// <summary>
        /// Se localiza el control
        /// </summary>
        private void FindControls()
        {
            _chkRepetir = (ewcheckbox)_FindControl("chRepetir");
            _btAceptar = (btDocAceptar)_FindControl("btDocAceptar1");
            // The print check is looked up only for a draft series, so _chkImprimirFactura stays
            // null otherwise and every use of it sits behind the same flag.
            if (_lSerieCertificableBorrador)
            {
                _chkImprimirFactura = (ewcheckbox)_FindControl("chImprimirFactura");
            }
        }

        /// <summary>
        /// Subscripción a eventos
        /// </summary>
        private void SubscripcionEventos()
        {
            if (_chkRepetir != null)
            {
                // Unchecked before subscribing so that resetting it never raises the warning
                // handler.
                _chkRepetir.Checked = false;
                _chkRepetir.CheckedChanged += _chkRepetir_CheckedChanged;
            }

            if (_lSerieCertificableBorrador)
            {
                // No null check here: this assumes the dialog for a draft series always contains
                // "chImprimirFactura".
                _chkImprimirFactura.CheckedChanged += _chkImprimirFactura_CheckedChanged;
            }

            // The accept guard is only attached for certified invoices; the subscriptions above
            // apply to every invoice.
            if (!_llFacturaCert) 
                return;

            if (_btAceptar != null)
            {
                _btAceptar.OnClickInvalidate += _btAceptar_OnClickInvalidate;
            }
        }

        /// <summary>
        /// Revisamos opciones
        /// </summary>
        private void RevisarOpciones()
        {
            if (_btAceptar != null && _lSerieCertificableBorrador)
            {
                // Repeat takes priority over print: with both checked the button reads
                // "Contabilizar".
                _btAceptar.Text = _chkRepetir != null && _chkRepetir.Checked ? "Contabilizar" : (_chkImprimirFactura != null && _chkImprimirFactura.Checked ? "Imprimir" : "Aceptar");
            }
            if(_chkRepetir != null && _lSerieCertificableBorrador)
            {
                _chkRepetir.Text = "Certificar y contabilizar factura";
            }
               
        }

        /// <summary>
        /// Evento de pulsación del boto aceptar
        /// </summary>
        /// <param name="toButton"></param>
        /// <param name="tlCancel"></param>
        void _btAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Second barrier after the CheckedChanged handler: cancels the accept if repeat is
            // still checked on a certified invoice.
            if (_btAceptar != null && _llFacturaCert && _chkRepetir != null && _chkRepetir.Checked)
            {
                FUNCTIONS._MessageBox(_cMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                      MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                tlCancel = true;
            }
        }

        /// <summary>
        /// Opción al cambiar el check de la opción de imprimir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _chkImprimirFactura_CheckedChanged(object sender, EventArgs e)
        {
            if (_lSerieCertificableBorrador)
            {
                RevisarOpciones();
            }
        }

        /// <summary>
        /// Opción al cambiar el check de la opción de repetir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _chkRepetir_CheckedChanged(object sender, EventArgs e)
        {
            // For a draft series repeat means certify and post, so only the labels are refreshed
            // and the certified-invoice block is skipped.
            if (_lSerieCertificableBorrador)
            {
                RevisarOpciones();
                return;
            }

            if (_chkRepetir != null && _chkRepetir.Checked && _llFacturaCert)
            {
                FUNCTIONS._MessageBox(_cMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                      MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                // Unchecking raises this handler again, but with Checked false it falls through
                // without a second message.
                _chkRepetir.Checked = false;
            }
        }

        /// <summary>
        /// Recuperamos si la factura está CERTIFICADA y si la serie es de borrador
        /// </summary>
        private void FacturaCertificada()
        {
            // Propiedades
            _llFacturaCert = false;
            _lSerieCertificableBorrador = false;

            // Any failure here, including the cast of _oForm to frmImpFact, leaves both flags
            // false and the dialog keeps its default behaviour.
            try
            {
                // Documento de la venta
                var oDocumento = ((brinoria.docsven.frmImpFact) _oForm)._GetDocumento;
                if (oDocumento != null)
                {
                    // Propiedades
                    IExtensionBase oExtensionBase = gardenix.factucert.Negocio.Clases.FunctionsFactuCert._ExtensionBaseDocumento(oDocumento);
                    if (oExtensionBase != null)
                    {
                        _llFacturaCert = oExtensionBase._IsFacturaCERTIFICADA();
                    }
                    // Outside the null check on oExtensionBase, so a null extension throws here
                    // and is swallowed by the catch, with _lSerieCertificableBorrador left false.
                    _lSerieCertificableBorrador = oExtensionBase._EsBorrador;
                }
            }
            catch (Exception ex)
            {
                string x = ex.Message;
            }
        }

        /// <summary>
        /// Liberamos la memoria
        /// </summary>
        public override void Dispose()
        {
            // The form is disposed first and the European VAT helper afterwards; the field is
            // cleared so a repeated Dispose does nothing.
            base.Dispose();
            _oIVAEuropeoFactucert?.Dispose();
            _oIVAEuropeoFactucert = null;
        }

        #endregion
    }
}
