/*
 * Blocks edits to purchase document lines that are part of an article's breakdown, and passes box
 * and unit changes back to the document a line came from. ValidarArticuloEscandallo shows an error
 * message box and returns false when the line belongs to a principal line, or when later lines are
 * associated with it; it uses LineasAsociadasEscandallo to find those lines.
 * ActualizarDocumentoOrigen reads the origin document's type for this line. For order or proposal
 * origins it sends the quantity differences to ActualizarUnidadesDocumentoOrigen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using brinoria.functions;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            private bool ValidarArticuloEscandallo()
            {
                bool lRet = true;

                // Lines with an empty or whitespace _Escandal skip every check and return true.
                if (!string.IsNullOrWhiteSpace(_Escandal))
                {
                    // Finding a principal line for this _Escandal and _Linea means this line is
                    // one of its components, so the edit is refused.
                    ewDocCompraLin loLineaPrincipal = _oDocumentoRef._LineaPrincipal(_Escandal, _Linea);
                    if (loLineaPrincipal != null)
                    {
                        _oDocumentoRef._MessageBox("No se puede modificar la línea del documento porque el artículo forma parte del desglose de un artículo. Añada una nueva línea del mismo artículo para realizar el cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        lRet = false;
                    }
                    else
                    {
                        List<IDocCompraLin> tlstAsociadas;
                        // This runs only when no principal line exists; the list is checked
                        // directly rather than the returned bool.
                        LineasAsociadasEscandallo(out tlstAsociadas, _Linea);
                        if (tlstAsociadas != null && tlstAsociadas.Count > 0)
                        {
                            _oDocumentoRef._MessageBox("No se puede modificar la línea del documento porque el artículo dispone de artículos asociados. Añada una nueva línea del mismo artículo para realizar el cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                            lRet = false;
                        }
                        tlstAsociadas = null;
                    }
                }

                return lRet;
            }

            private bool LineasAsociadasEscandallo(out List<IDocCompraLin> tlstAsociadas, int tnLinea)
            {
                tlstAsociadas = new List<IDocCompraLin>();

                if (string.IsNullOrWhiteSpace(_Escandal))
                    return false;

                // The code is the part of _Escandal from the position
                // Posicion_Primer_Numero_String returns, trimmed.
                int pos = Posicion_Primer_Numero_String(_Escandal);
                string tcCodArt = _Escandal.Substring(pos).Trim();

                List<IDocCompraLin> lstAux = _oDocumentoRef._Consultar_Asociadas(tcCodArt.Trim(), _Linea);
                // Only lines whose _Escandal contains "LIN" and whose _Linea is greater than
                // tnLinea are kept; a null query result leaves the out list null rather than
                // empty.
                tlstAsociadas = lstAux != null ? lstAux.AsEnumerable().Where(lin => lin._Escandal.Contains("LIN") && lin._Linea > tnLinea).ToList() : null;
                lstAux?.Clear();
                lstAux = null;

                return tlstAsociadas != null && tlstAsociadas.Count > 0;
            }

            #region ActualizarDocumentoOrigen
            private bool ActualizarDocumentoOrigen(decimal tnCajasOld, decimal tnUnidadesOld, ref bool tlGestionDelegada)
            {
                bool lRet = true;
                DataTable dt = new DataTable();

                // When no origin row is found, nothing is updated and true is returned; only the
                // first row's "tipo" is used.
                if (_Buscar_Document_Origen_Filtrado_Por_Linea(ref dt))
                {
                    string lcTipo = Convert.ToString(dt.Rows[0]["tipo"]);
                    // Differences from the old values: 10 old units now 14 gives 4, and a
                    // reduction gives a negative value.
                    decimal lnUnidadesNuevas = _Unidades - tnUnidadesOld;
                    decimal lnCajasNuevas = _Cajas - tnCajasOld;

                    switch (lcTipo)
                    {
                        // Deposit origins, and any type not listed, leave lRet true without an
                        // update.
                        case "Depósito de compra":
                            break;

                        case "Pedido de compra":
                            // A new document object of the matching type is created for each
                            // update, and tlGestionDelegada is passed by ref so the callee can set
                            // it.
                            lRet = ActualizarUnidadesDocumentoOrigen(lcTipo, new ewDocCompraPEDIDO(new brinoria.docscompra.Forms.frmDocCompra()), lnCajasNuevas, lnUnidadesNuevas, ref tlGestionDelegada);
                            break;

                        case "Propuesta de compra":
                            lRet = ActualizarUnidadesDocumentoOrigen(lcTipo, new ewDocCompraPROPUESTA(new brinoria.docscompra.Forms.frmDocCompra()), lnCajasNuevas, lnUnidadesNuevas, ref tlGestionDelegada);
                            break;
                    }
                }

                // The table is released whether or not an origin was found.
                FUNCTIONS._DisposeDatatable(ref dt);

                return lRet;
            }
            #endregion ActualizarDocumentoOrigen
        }
    }
}
