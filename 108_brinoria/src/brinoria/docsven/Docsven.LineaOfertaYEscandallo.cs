/*
 * When a budget or order line is transferred, finds the later lines that share its escandallo
 * reference, clears their transfer flag and appends them to the caller's list. The private lookup
 * asks the parent document, reached dynamically, for matching lines, and the public method then
 * finds each one again by line number before changing it.
 */
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System;
using System.Linq;
using brinoria.clientes;

namespace brinoria.docsven
{

    public partial class Docsven
    {

        public partial class obveVanLin : IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {

                #region START o END
                /// <summary>
                /// Empty virtual hook that derived line classes can override.
                /// </summary>
                protected virtual void _Insertar_Articulos_Oferta_Extendido(Object loLinOfer)
                {
                }

                #endregion
                protected internal void _TraspasoDesmarcarLineasEscandallo(ref List<IDocVentaLin> tlsLinEscan)
                {
                    // Only budget and order lines are handled; any other line type leaves the list
                    // unchanged.
                    if (this is obveVanLinPRESUP || this is obveVanLinPED)
                    {
                        List<IDocVentaLin> tlsLinAsoc;
                        if (LineasAsociadasEscandallo(out tlsLinAsoc, _Linea))
                        {
                            foreach (IDocVentaLin Linea in tlsLinAsoc)
                            {
                                // Each line is found again in the parent document by its number,
                                // and the flag is changed on that object; lines it cannot find are
                                // skipped.
                                obveVanLin oLin = ((dynamic)_oDocVentaRef)._FindLinea(Linea._Linea);
                                if (oLin != null)
                                {
                                    // Only lines still flagged are unmarked and added, so a line
                                    // that is already unmarked is not added twice.
                                    if (this is obveVanLinPRESUP && ((obveVanLinPRESUP)oLin)._TraspasarLinea == true)
                                    {
                                        ((obveVanLinPRESUP)oLin)._TraspasarLinea = false;
                                        tlsLinEscan.Add(oLin);
                                    }
                                    else if (this is obveVanLinPED && ((obveVanLinPED)oLin)._TraspasarLinea == true)
                                    {
                                        ((obveVanLinPED)oLin)._TraspasarLinea = false;
                                        tlsLinEscan.Add(oLin);
                                    }
                                }
                            }
                        }

                        // The list can be null when the document's query returned null, so it is
                        // checked before clearing.
                        if (tlsLinAsoc != null)
                        {
                            tlsLinAsoc.Clear();
                            tlsLinAsoc = null;
                        }
                    }
                }
                private bool LineasAsociadasEscandallo(out List<IDocVentaLin> tlstAsociadas, int tnLinea)
                {
                    // Starts with an empty list so that a blank escandallo returns false with an
                    // empty list rather than null.
                    tlstAsociadas = new List<IDocVentaLin>();
                    if (string.IsNullOrWhiteSpace(_Escandal))
                    {
                        return false;
                    }

                    int ltLinRef = Posicion_Primer_Numero_String(_Escandal);
                    string EscandallosConsulta = _Escandal.Substring(ltLinRef).Trim();
                    List<IDocVentaLin> _lstLineas = ((dynamic)_oDocVentaRef)._Consultar_Asociadas(EscandallosConsulta.Trim(), _Linea);
                    tlstAsociadas = _lstLineas?.AsEnumerable().Where(lin => lin._Escandal.Contains("LIN") && lin._Linea > tnLinea).ToList();
                    _lstLineas?.Clear();
                    _lstLineas = null;

                    return tlstAsociadas != null && tlstAsociadas.Count > 0;
                }
        }
    }
}
