/*
 * Opens the rectifying-invoice data of the document bound through _Documento, a purchase or sales
 * invoice. A click first runs Valid, then saves the document and looks up its accounting entry,
 * which supplies the read-only flag and the additional invoice data. With no entry found, a sales
 * invoice supplies those values itself. After the rectifying-invoice dialog closes, a sales
 * invoice may be unloaded and reloaded, or an error message left by the dialog is shown.
 */
namespace brinoria.botones {
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using brinoria.functions;
    using brinoria.@global;


    public partial class btFacturasRectificativas : objetos.ewbutton, interficies.IObjetoDocumento {
        public btFacturasRectificativas() {
            // In design mode the button gets no caption and no click handler.
            if (!this.DesignMode) {
                Text = "Facturas rectificativas";
                Click += new System.EventHandler(this.btFacturasRectificativas_Click);
            }

        }

        /// <summary>
        /// The steps run in order. Valid, then save, then the entry lookup, the dialog and finally
        /// the reload or error report.
        /// </summary>
        private void btFacturasRectificativas_Click(object sender, EventArgs e) {
            if (!Valid()) {
                return;
            }

            // The document is saved before _Asi is read, so the entry reference used next comes
            // from the saved state.
            _Documento._Save();

            contabilidad.Asientos _Asi = null;
            if (!String.IsNullOrWhiteSpace(_Documento._Asi)) {
                _Asi = new contabilidad.Asientos(_Documento._Asi);
            }
            bool _Solo_Lectura = false;
            interficies.IDatosAdicionalesFactura _Datos_Adicionales = null;
            // An entry object whose _Numero is zero or less counts as not found.
            if ((_Asi != null && _Asi._Numero > 0)) {
                // The data is read-only if the entry is locked or its date falls in a closed
                // month.
                _Solo_Lectura = _Asi._Solo_Lectura || functions.FUNCTIONS._Comprovar_Mes_Cerrado(_Asi._Fecha);
                _Datos_Adicionales = _Asi._DatosAdicionalesFactura;
            } else {
                // A purchase invoice cannot go on without an entry. Any other document is treated
                // as a sales invoice from here.
                if (_Documento is docscompra.ewDocCompraFACTURA) {
                    functions.FUNCTIONS._MessageBox("No se ha encontrado el asiento contable.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    return;
                }

                _Solo_Lectura = ((docsven.obveVanFRA)_Documento)._Solo_Lectura;
                _Datos_Adicionales = ((docsven.obveVanFRA)_Documento)._DatosAdicionalesFactura;
                // An empty account defaults to the invoice header's client.
                if (String.IsNullOrEmpty(_Datos_Adicionales._Cuenta)) {
                    _Datos_Adicionales._Cuenta = ((docsven.obveVanFRA)_Documento)._Cabecera._Cliente;
                }
            }

            // The dialog's return value decides below whether the document is reloaded.
            var _ReloadAsiento = _Datos_Adicionales._DatosRectificativa._ShowRectificativas(_Solo_Lectura);
            if ((_Asi != null)) {
                _Asi._DescargarDatos();
            }

            // Only a sales invoice is reloaded. Other document types just end here.
            if (_ReloadAsiento) {
                if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta) {
                    // The company, number and letter are copied before _DescargarDatos, so the
                    // same invoice can be loaded again afterwards.
                    string SiglasEmpresa = _Documento._Empresa;
                    string Tipo_Factura = _Documento._Numero;
                    string Letra_Factura = _Documento._Letra;

                    // A linked form stays locked while the document is unloaded and reloaded.
                    if (_Documento._LinkForm) {
                        FUNCTIONS._BloquearFormulario(_Documento._FormDocumento, true);
                    }

                    _Documento._DescargarDatos();
                    _Documento._Load(SiglasEmpresa, Tipo_Factura, Letra_Factura);

                    if (_Documento._LinkForm) {
                        FUNCTIONS._BloquearFormulario(_Documento._FormDocumento, false);
                    }
                }
            } else if (!string.IsNullOrWhiteSpace(_Datos_Adicionales._MensajeError)) {
                functions.FUNCTIONS._MessageBox(_Datos_Adicionales._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                // The message is cleared once shown, so it is not reported again.
                _Datos_Adicionales._MensajeError = String.Empty;
            }
        }


        /// <summary>
        /// The checks run in order, and only the first one that fails fills _Msg. A null document
        /// fails without any message.
        /// </summary>
        private bool Valid() {
            if (this._Documento == null) {
                return false;
            }

            string _Msg = string.Empty;
            if (this._Documento._Documento_Vacio()){
                _Msg = "El documento está vacío.";
            }
        
            if (string.IsNullOrWhiteSpace(_Msg) && this._Documento._EnUso) {
                _Msg = "El documento está en uso.";
            }

            // A missing entry always blocks a purchase invoice. It blocks a sales invoice only
            // when the company option _Adifactve is off.
            if (string.IsNullOrWhiteSpace(_Msg) && String.IsNullOrWhiteSpace(_Documento._Asi)) {
                if(_Documento is docscompra.ewDocCompraFACTURA) {
                    _Msg = "El documento no ha sido contabilizado.";
                } else if(this._Documento is docsven.obveVanFRA && !EW_GLOBAL._Empresa._Adifactve) {
                    _Msg = "No se puede introducir datos de factura rectificativa hasta que la factura esté contabilizada. " + Environment.NewLine + Environment.NewLine + "Si desea introducir dichos datos antes de contabilizar la factura active la opción 'Solicitar datos adicionales de factura al facturar' en las opciones de facturación del mantenimiento de empresa.";
                }

            }

            if (!string.IsNullOrWhiteSpace(_Msg)) {
                functions.FUNCTIONS._MessageBox(_Msg, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }


            return true;
        }


    }
}
