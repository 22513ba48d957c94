/*
 * Checks and propagates changes to a sales document line. ValidarArticuloEscandallo blocks editing
 * a line that has an _Escandal value when the line either sits under a main line or has associated
 * lines. ActualizarDocumentoOrigen finds the line's origin document and passes the change in boxes
 * and units back to it. Both methods reach the owning document through a dynamic reference, so
 * _LineaPrincipal and _MessageBox are resolved at run time.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.perfiles.Forms;
using brinoria.contabilidad;

using brinoria.functions;


namespace brinoria.docsven
{
    public partial class Docsven
    {


        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Returns true at once when _Escandal is null, empty or whitespace; otherwise it shows
            /// one error and returns false on the first blocking case found.
            /// </summary>
            private bool ValidarArticuloEscandallo()
            {
                bool ok = true;
                if (!string.IsNullOrWhiteSpace(_Escandal))
                {
                    // Mostrar error si es escandallo.
                    if ((obveVanLin)((dynamic)_oDocVentaRef)._LineaPrincipal(_Escandal, _Linea) != null)
                    {
                        ((dynamic)_oDocVentaRef)._MessageBox("No se puede modificar la línea del documento porque el artículo forma parte del desglose de un artículo. Añada una nueva línea del mismo artículo para realizar el cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        ok = false;
                    }
                    else
                    {
                        // LineasAsociadasEscandallo fills this list through its out parameter; a
                        // null or empty result counts as no associated lines and leaves ok true.
                        List<IDocVentaLin> lstLineasAsoc;
                        LineasAsociadasEscandallo(out lstLineasAsoc, _Linea);

                        if (lstLineasAsoc != null && lstLineasAsoc.Count > 0)
                        {
                            ((dynamic)_oDocVentaRef)._MessageBox("No se puede modificar la línea del documento porque el artículo dispone de artículos asociados. Añada una nueva línea del mismo artículo para realizar el cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                            ok = false;
                        }

                        lstLineasAsoc = null;
                    }
                }
                return ok;
            }

            /// <summary>
            /// The origin lookup fills the table by reference, and only the first row's tipo is
            /// read to choose the update.
            /// </summary>
            private bool ActualizarDocumentoOrigen(decimal tnCajasOld, decimal tnUnidadesOld, ref bool tlGestionDelegada)
            {
                bool ok = true;
                DataTable tabDocumentoOrigen = new DataTable();

                if (_Buscar_Document_Origen_Filtrado_Por_Linea(ref tabDocumentoOrigen))
                {

                    string strTipoDocumento = Convert.ToString(tabDocumentoOrigen.Rows[0]["tipo"]);
                    // Deltas are new minus old values, e.g. _Unidades 10 with tnUnidadesOld 4
                    // gives 6, and 3 with 4 gives -1.
                    decimal lnDestocaUnidad = _Unidades - tnUnidadesOld;
                    decimal lnDestocarCaja = _Cajas - tnCajasOld;

                    // Purchase delivery notes, services, sales deposits and any unmatched type
                    // leave ok true with no update.
                    switch (strTipoDocumento)
                    {
                        // Albarán de compra.
                        case "Albarán de compra":
                            break;
                        // Servicio.
                        case "Servicio":
                            break;
                        // Depósito de venta.
                        case "Depósito de venta":
                            break;
                        // Pedido de venta.
                        case "Pedido de venta":
                            // Each case builds a fresh document object and passes
                            // tlGestionDelegada by reference, so the callee can change the
                            // caller's flag.
                            ok = ActualizarUnidadesDocumentoOrigen(strTipoDocumento,
                                new obveVanPED(new frmGestionPerfil()),
                                lnDestocarCaja, lnDestocaUnidad,
                                ref tlGestionDelegada);
                            break;
                        // Presupuesto de venta.
                        case "Presupuesto de venta":
                            ok = ActualizarUnidadesDocumentoOrigen(strTipoDocumento,
                                new obveVanPRESUP(new frmGestionPerfil()),
                                lnDestocarCaja, lnDestocaUnidad,
                                ref tlGestionDelegada);
                            break;
                    }
                }

                // The table is disposed whether or not the lookup found an origin.
                FUNCTIONS._DisposeDatatable(ref tabDocumentoOrigen);

                return ok;
            }
        }


    }
}
