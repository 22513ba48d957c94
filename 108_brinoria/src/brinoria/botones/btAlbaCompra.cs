/*
 * Adds a purchase-document button that opens a dialog of the supplier's past purchase lines and
 * copies the chosen lines into the loaded document. The click handler raises _Click_Before, checks
 * that a document and supplier are loaded, and passes the document, supplier, currency and
 * read-only flag to the dialog. Each selected line is given the new line's number and has its
 * escandallo cleared before being cloned into the new line. For a return, units, boxes and weight
 * are negated. Otherwise units are restored for escandallo lines and series or lot data is
 * inserted. _Click_After is raised only when the handler reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.docscompra.Forms;
using brinoria.docscompra;
using brinoria.@global;

namespace brinoria.botones
{
    public class btAlbaCompra : ewbutton, IObjetoDocumento
    {

        /// <summary>
        /// Subscribers can set the ref flag to false to cancel the whole click.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);


        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);
        /// <summary>
        /// Holds the document behind _Documento, read as a dynamic object, so member errors only
        /// show up at run time.
        /// </summary>
        private dynamic _oDocumento;
        /// <summary>
        /// Trimmed escandallo text of the last checked line when it contains "AMP". It is written
        /// back onto the new line after cloning.
        /// </summary>
        string _asiDefincinonAmpliada = string.Empty;

        public string _Proveedor;
        public string _Divisa;

        public bool _Visible;

        public dynamic _Documento
        {
            set
            {
                _oDocumento = value;

            }
            get
            {
                return _oDocumento;

            }
        }

        /// <summary>
        /// Set by ValidacionLineaEscandallo for each line, so it always reflects the line being
        /// processed.
        /// </summary>
        bool _usaDefinicionAmpliada;
        public btAlbaCompra()
            : base()
        {
            Text = "Últimas compras";
            this.Click += btAlbaCompra_Click;
            _ControlTerminalSeguridad = true;
        }

        public void btAlbaCompra_Click(object sender, EventArgs e)
        {
            bool tlOk = true;

            // Read before _Click_Before runs, so handlers can see the current supplier code.
            _Proveedor = _oDocumento._Cabecera._oProveedor._Codigo;

            if (_Click_Before != null)
                _Click_Before(ref tlOk);

            if (tlOk == true)
            {
                // Leaving here skips _Click_After and shows a message naming whichever value is
                // missing.
                if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._oProveedor._Codigo))
                {
                    string aux = string.IsNullOrEmpty(_Documento._Numero) ? "Es necesario tener un documento cargado." : "Es necesario tener un proveedor cargado.";
                    _Documento._MessageBox(aux, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                frmUltimasComprasProveedor frmUltimasComprasProveedor = new frmUltimasComprasProveedor();

                frmUltimasComprasProveedor._Proveedor = _oDocumento._Cabecera._oProveedor._Codigo;
                frmUltimasComprasProveedor._Documento = _Documento;
                frmUltimasComprasProveedor._Divisa = _oDocumento._Cabecera._Divisa;
                frmUltimasComprasProveedor._DocumentoSoloLectura = (_Documento._Solo_Lectura);
                frmUltimasComprasProveedor._ShowDialog();

                // Nothing is added when the dialog closes with no selected lines.
                if (frmUltimasComprasProveedor._Lineas != null && frmUltimasComprasProveedor._Lineas.Count > 0)
                {

                    // Selected lines are discarded on a read-only document, and _Click_After is
                    // not raised.
                    if (_Documento._Solo_Lectura)
                        return;

                    bool tlUsaEscandallos = false;

                    decimal ldUnidades = 0;


                    foreach (dynamic item in frmUltimasComprasProveedor._Lineas)
                    {

                        var loLinea = _Documento._AddLinea();

                        // Captured before ValidacionLineaEscandallo can zero the item's units. For
                        // example, 5 units with escandallo "X" becomes 0 on the item, and this
                        // saved 5 is restored later.
                        ldUnidades = item._Unidades;

                        // The item receives the new line's number, so cloning does not overwrite
                        // the number the document assigned.
                        AsignarLinea(item, loLinea);

                        tlUsaEscandallos = ValidacionLineaEscandallo(item);

                        // The clone copies the cleared escandallo and any zeroed units from the
                        // item.
                        loLinea._Clonar(item);
                        loLinea._Tipo_Iva_Linia(_Documento._Cabecera._Proveedor, loLinea._Empresa);
                        loLinea._ComprobacionesCalculoPreciosLinea();
                        loLinea._Abonando = true;

                        #region Gestión delegada 
                        // Drops the link to the source document and line so the copy does not
                        // point back at the earlier purchase.
                        if (loLinea is IDocCompraLin)
                        {
                            ((IDocCompraLin)(loLinea))._Doc_Num = string.Empty;
                            ((IDocCompraLin)(loLinea))._Doc_Lin = 0;
                        }
                        #endregion


                        if (_usaDefinicionAmpliada)
                            loLinea._Escandal = _asiDefincinonAmpliada;

                        // A return negates quantities. Units go through the delegated extension,
                        // keyed by the source line's company, number, supplier, real line and
                        // period.
                        if (frmUltimasComprasProveedor._Devolucion)
                        {
                            IDocCompraLin docCompraLin = (IDocCompraLin)loLinea;
                            object unidades = ldUnidades * -1;
                            Dictionary<string, string> camposValores = new Dictionary<string, string>();
                            camposValores.Add("Empresa", item._Empresa);
                            camposValores.Add("Numero", item._Numero);
                            camposValores.Add("Proveedor", item._Proveedor);
                            camposValores.Add("Linia", item._LineaReal.ToString());
                            camposValores.Add("Periodo", item.DocCompra._EjercicioDB);
                            ExtensionesComprasExt.__Gestion_Delegada_Ext_Unidades_Abono(docCompraLin, unidades, camposValores);

                            loLinea._Traspasando = true;
                            // Boxes are negated only when box handling is on and the value is
                            // nonzero. The same rule applies to weight below.
                            loLinea._Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas")) && item._Cajas != 0 ? item._Cajas * -1 : item._Cajas;

                            loLinea._Peso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso")) && item._Peso != 0 ? item._Peso * -1 : item._Peso;

                            // When boxes drive the line, units are left to the box value.
                            // Otherwise 5 units become -5.
                            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas")) || item._Cajas == 0)
                                loLinea._Unidades = ldUnidades * -1;

                            loLinea._Traspasando = false;
                        }
                        else
                        {
                            // Restores the units that were zeroed on the item for plain escandallo
                            // lines.
                            if (tlUsaEscandallos)
                                loLinea._Unidades = ldUnidades;

                            string vll_Log = string.Empty;

                            // Articles with series or lots register their units through the
                            // extended purchase data.
                            if (item._oArticulo._UsaSeries || item._oArticulo._Venlote)
                                new ComprasExtendidas(loLinea)._Insertar(loLinea, CampsDocCompraLin.Unidades, ldUnidades, null, ref vll_Log);

                            loLinea._Recalcular_Importe(false);
                        }

                        loLinea._Abonando = false;
                        loLinea = null;
                    }
                }

                if (_Click_After != null)
                    _Click_After(tlOk);
            }
        }

        private void AsignarLinea(dynamic toLinea, dynamic toLinDup)
        {
            #region INIT
            toLinea._Traspasando = true;

            toLinea._Linea = toLinDup._Linea;

            toLinea._Traspasando = false;
            #endregion

        }

        /// <summary>
        /// Classifies the line's escandallo. "AMP" marks an extended definition, which is kept in
        /// fields. Any other non-blank value without "AMP" or "TYC" counts as an escandallo and
        /// returns true.
        /// </summary>
        private bool ValidacionLineaEscandallo(dynamic loLinea)
        {
            #region Filtro escandallos
            _usaDefinicionAmpliada = ((string)(loLinea._Escandal)).Contains("AMP");

            _asiDefincinonAmpliada = (_usaDefinicionAmpliada ? loLinea._Escandal.TrimEnd() : string.Empty);

            bool tlUsaEscandallos = !string.IsNullOrWhiteSpace(loLinea._Escandal)
                                       && !((string)(loLinea._Escandal)).Contains("AMP")
                                       && !((string)(loLinea._Escandal)).Contains("TYC");
            #endregion


            // Cleared on every line, so cloning never carries the escandallo over. Only the "AMP"
            // value is put back afterwards.
            loLinea._Escandal = string.Empty;


            if (tlUsaEscandallos)
            {
                // Zeroing units here keeps the clone from copying them. The caller sets them again
                // from its saved value.
                loLinea._Unidades = 0.0m;
                loLinea._Escandal = string.Empty;
            }

            return tlUsaEscandallos;
        }
    }

}
