/*
 * Sets up a sales-document print dialog: it clones the form for multiple printing, and it decides
 * whether the corrective-invoice tab is usable. ConfigurarTabRectificativa loads the linked
 * invoice into _Factura and fetches _oDatosAdiFra, but only on the first call. It fills in a
 * default account when none is set. It then binds a new DatosRectificativa object, filled from
 * those data, to datosFacturaRectificativaImp, made read-only when the accounting entry has
 * already been sent.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class frmImpAlb : formul.Forms.FormPrintDialog
    {
        protected override brinoria.formul.FormBase Clone()
        {
            dynamic _oDocAux;
            // In Multiple mode the clone gets a fresh instance of the document's runtime type
            // filled through _Clonar; in Normal mode both forms share the same document object.
            if (_TipoImpresion == enumerations.ImpresionNormalMultiple.Multiple)
            {
                _oDocAux = Activator.CreateInstance(_oDocumento.GetType());
                _oDocumento._Clonar(_oDocumento, ref _oDocAux);
            }
            else
                _oDocAux = _oDocumento;

            if (_Documento != null)
            {
                return new frmImpAlb(_oDocAux, _GetTipo);
            }
            else
                return new frmImpAlb();
        }

        protected void ConfigurarTabRectificativa(bool tlForzar = false)
        {
            // tlForzar only counts when no invoice number is set or the invoice fails to load,
            // because a loaded invoice overwrites it and Multiple mode forces false.
            bool tlContinuar = tlForzar;
            bool llSistemaDefinitivo = false;
            if (_TipoImpresion == enumerations.ImpresionNormalMultiple.Normal)
            {
                string lcNumSerFac = _Documento._Cabecera._Factura;
                if (!String.IsNullOrWhiteSpace(lcNumSerFac))
                {
                    if (_Factura._Load(_Documento._Empresa, _Documento._Cabecera._Factura))
                    {
                        // A trimmed number such as "R0012" (5 characters, starting with R) counts
                        // as corrective; "F0012", or any number of 10 or more characters, does
                        // not.
                        tlContinuar = lcNumSerFac.Trim().Length < 10 && lcNumSerFac.Trim().Substring(0, 1) == "R";
                        if (!tlContinuar && _lSerFac)
                        {
                            using (Letras loLetra = new Letras(_Documento._Letra))
                            {
                                tlContinuar = loLetra._EsRectificativa(_Documento._Empresa);
                            }
                        }
                    }
                }
            }
            else
                tlContinuar = false;

            _TabRectificativasEnabled = true;
            if (!tlContinuar)
            {
                _TabRectificativasEnabled = false;
                return;
            }

            // Data are fetched only while _oDatosAdiFra is null, so repeated calls keep the first
            // result.
            if (_oDatosAdiFra == null)
            {
                interficies.IAsientos loApunte = null;
                if (_Factura != null && !String.IsNullOrWhiteSpace(_Factura._Asi))
                    loApunte = _Factura._oAsiento;

                // An accounting entry with a positive number takes precedence, and its SII state
                // decides llSistemaDefinitivo.
                if (loApunte != null && loApunte._Numero > 0)
                {
                    _oDatosAdiFra = loApunte._DatosAdicionalesFactura;
                    llSistemaDefinitivo = _EnviadoSII(loApunte);
                }
                else
                    _oDatosAdiFra = _Factura._DatosAdicionalesFactura;
            }

            // The fallback order is the customer's "clifinal" field, then the header customer
            // code.
            if (String.IsNullOrWhiteSpace(_oDatosAdiFra._Cuenta))
            {
                _oDatosAdiFra._Cuenta = _Documento._Cabecera._oCliente._Campo("clifinal");
                if (String.IsNullOrWhiteSpace(_oDatosAdiFra._Cuenta))
                    _oDatosAdiFra._Cuenta = _Documento._Cabecera._Cliente;
            }

            interficies.IDatosRectificativa loDatosRectificativa = new contabilidad.DatosRectificativa();
            loDatosRectificativa._Clonar(_oDatosAdiFra._DatosRectificativa);

            datosFacturaRectificativaImp._ReadOnly = _ReadOnly || llSistemaDefinitivo;

            datosFacturaRectificativaImp._DatosRectificativa = loDatosRectificativa;
            datosFacturaRectificativaImp._Binding();

            // The button stays hidden, but it is enabled only while the entry has not been sent.
            btBorrarDatosRectificativa.Visible = false;
            btBorrarDatosRectificativa.Click += BtBorrarDatosRectificativa_Click;
            btBorrarDatosRectificativa.Enabled = !llSistemaDefinitivo;
        }

        protected virtual bool _EnviadoSII(interficies.IAsientos toAsiento)
        {
            int lnEnviado = 0;
            // A positive _EstadoSII result counts as sent, and lnEnviado is discarded.
            return ((contabilidad.Asientos)toAsiento)._EstadoSII(out lnEnviado, false) > 0;
        }
    }
}
