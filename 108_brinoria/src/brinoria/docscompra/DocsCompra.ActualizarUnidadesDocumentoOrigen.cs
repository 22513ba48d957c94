/*
 * Pushes a change in served boxes and units from a purchase document line back onto the line it
 * came from in the origin document. The method loads the origin document, finds the matching line
 * and adds the differences to its served counts. If the served amount now exceeds what was
 * ordered, it raises the ordered boxes or units. It then saves the origin document and only after
 * that updates this line's own copied counters. Errors are shown through the owning document's
 * message box, and the origin document is unloaded at the end.
 */
namespace brinoria.docscompra {
    using System;
    using System.Windows.Forms;

    public partial class DocsCompra {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable {
            /// <summary>
            /// Returns true when the origin document was loaded and every step that ran succeeded.
            /// tlGestionDelegada is set to false only when the origin line is updated without
            /// delegated handling changing this line's units.
            /// </summary>
            private bool ActualizarUnidadesDocumentoOrigen(string tcTipo, dynamic toDocumento, decimal tnDifCajas, decimal tnDifUnidades, ref bool tlGestionDelegada) {
                // Substring throws if _Doc_Num is shorter than ten characters.
                string lcSerie = _Empresa, lcDocumento = _Doc_Num.Substring(0, 10);

                bool llOk;
                // If the load fails, the method returns false without showing any message.
                if (llOk = toDocumento._Load(lcSerie, lcDocumento)) { /* Documento origen encontrado. */
                    if (!toDocumento._EnUso) {
                        // The form is detached while the origin document is edited and put back at
                        // the end of this branch.
                        object loForm = toDocumento._oForm;
                        toDocumento._oForm = null;

                        ewDocCompraLin loLinea = toDocumento._FindLinea(_Doc_Lin);

                        if (loLinea != null) {
                            // Each difference is the amount by which served exceeds ordered after
                            // the change. For example, with Cajas 10, CajaServ 8 and tnDifCajas 5,
                            // lnDifCajas is 13 - 10 = 3.
                            decimal lnDifUnidades = (loLinea._Servidas + tnDifUnidades) - loLinea._Unidades,
                                    lnDifCajas = (loLinea._CajaServ + tnDifCajas) - loLinea._Cajas;

                            loLinea._Servidas += tnDifUnidades;
                            loLinea._CajaServ += tnDifCajas;

                            // Each total works out to the new served count, so in the example the
                            // line's boxes rise from 10 to 13.
                            decimal lnTotalCajas = loLinea._Cajas + lnDifCajas,
                                    lnTotalUnidades = loLinea._Unidades + lnDifUnidades;

                            // Boxes take priority over units. If neither difference matches the
                            // sign of the ordered amount, nothing is raised and llOk stays true.
                            if ((lnDifCajas > decimal.Zero && loLinea._Cajas > decimal.Zero)
                             || (lnDifCajas < decimal.Zero && loLinea._Cajas < decimal.Zero)) { /* Si 'lnDifCajas' es mayor que cero, y si 'loLinea._Cajas' también es mayor que cero, realizar las operaciones. Si 'lnDifCajas' es menor que cero, y si 'loLinea._Cajas' también es menor que cero, realizar las operaciones. */
                                decimal lnTotalServidasEnCajas = Convert.ToDecimal(loLinea._oArticulo._Campo("unicaja")) * lnTotalCajas;

                                loLinea._Cajas = lnTotalCajas;

                                // A mismatch after assignment means the setter refused the new box
                                // count. The message is written only when units already served
                                // exceed what the new boxes would hold.
                                if (!(llOk = loLinea._Cajas == lnTotalCajas)
                                 && loLinea._Servidas > lnTotalServidasEnCajas) {
                                    if (tcTipo.ToLower().Trim() == "propuesta de compra") {
                                        toDocumento._Mensaje_Error = "No es posible modificar las cajas debido a que esto implicaría cambiar la propuesta de compra origen relacionada con la línea, lo que a su vez reduciría el número de unidades por debajo de las servidas.";
                                    }
                                    else {
                                        toDocumento._Mensaje_Error = "No es posible modificar las cajas debido a que esto implicaría cambiar el " + tcTipo.ToLower().Trim() + " origen relacionado con la línea, lo que a su vez reduciría el número de unidades por debajo de las servidas.";
                                    }
                                }
                            }
                            else if ((lnDifUnidades > decimal.Zero && loLinea._Unidades > decimal.Zero)
                                  || (lnDifUnidades < decimal.Zero && loLinea._Unidades < decimal.Zero)) { /* Si 'lnDifUnidades' es mayor que cero, y si 'loLinea._Unidades' también es mayor que cero, realizar las operaciones. Si 'lnDifUnidades' es menor que cero, y si 'loLinea._Unidades' también es menor que cero, realizar las operaciones. */
                                loLinea._Unidades = lnTotalUnidades;

                                llOk = loLinea._Unidades == lnTotalUnidades;
                            }

                            // Shows whatever error text the origin document holds at this point.
                            if (!llOk) {
                                _oDocumentoRef._MessageBox(toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                            }
                            else {
                                var lnUnidadesLinea = _Unidades;
                                string lcMsgBtnTraspPend = string.Empty;

                                // Delegated unit handling is skipped while a transfer is in
                                // progress.
                                if (!_Traspasando && this.__Gestion_Delegada_Ext_Unidades(lnUnidadesLinea, ref lcMsgBtnTraspPend)) {
                                    this._Recalcular_Lineas(false);
                                }

                                // The origin document is saved only if delegated handling left
                                // this line's units unchanged.
                                if (llOk = lnUnidadesLinea == _Unidades) {
                                    tlGestionDelegada = false;
                                    // Once the origin document counts as fully transferred, it is
                                    // marked read-only before saving.
                                    toDocumento._Cabecera._Traspasado = toDocumento._Documento_Traspasado_Totalmente();

                                    if (toDocumento._Cabecera._Traspasado) {
                                        toDocumento._Solo_Lectura_disabled = true;
                                    }

                                    if ((llOk = toDocumento._Save())) { /* Se confirma la actualización del documento origen. */
                                        // This line's counters follow the origin document only
                                        // after it has been saved.
                                        _Doc_Unid += tnDifUnidades;
                                        _Doc_Caja += tnDifCajas;
                                    }
                                }
                            }
                        }

                        toDocumento._oForm = loForm;
                    }
                    else { /* El documento origen está siendo usado por otro usuario. */
                        llOk = false;

                        var lcMsg = (tcTipo.ToLower().Trim() == "propuesta de compra" ? "la " : "el ") + tcTipo.ToLower().Trim();

                        _oDocumentoRef._MessageBox("No se puede modificar la línea del documento porque " + lcMsg + " origen relacionado con la línea está siendo usado por otro usuario.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }

                    // Unloading happens both after an update and when the document was in use.
                    toDocumento._DescargarDatos();
                }

                return llOk;
            }
        }
    }
}
