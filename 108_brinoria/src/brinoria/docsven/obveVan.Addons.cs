/*
 * Sends the events of a sales document to each addon registered in _Addons: print, delete,
 * invoicing, number reversal, line changes, conversion to another document, validation, totals and
 * the read-only check. Each dispatcher casts the addon value to _ExtensionDocVentaDocumento,
 * writes the current phase into _eBeforeAfter and then calls the matching hook. In most
 * dispatchers an exception from one addon is caught, reported through _Addons_Messagebox with the
 * addon key and an operation label, and the loop goes on to the next addon. Results are combined
 * in different ways: some stop at the first false, some keep only the last addon's answer, and one
 * ANDs them all.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria;
using brinoria.ewbase;
using CallaBex.S50.Addons;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region  Addons

            /// <summary>
            /// Returns true without calling any addon while _Numero is blank, and also when _Addons
            /// is empty, because the loop never runs. In the Before phase the first false returns
            /// at once and skips the remaining addons. In the After phase a false does not stop the
            /// loop, so the result is the answer of the last addon that did not throw.
            /// </summary>
            protected internal bool _Addons_Print(TipoExecute teBeforeAfter)
            {
                bool lbRet = true;
                //si el pedido no esta creado, no hago nada
                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        // A null value, or a value of another type, makes the cast or the next
                        // line throw; the catch below reports it and the loop moves on.
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        // The phase is written into the addon before each hook call, so the hook
                        // runs with the phase of the current dispatch rather than one left over
                        // from an earlier call.
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Print();
                        if ((teBeforeAfter == TipoExecute.Before) && (lbRet == false))
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // After an exception lbRet keeps the value from the previous addon, or
                        // true if this was the first addon.
                        _Addons_Messagebox(item.Key, "Print", ex.Message);
                    }
                }
                return lbRet;
            }


            /// <summary>
            /// Stops at the first addon that returns false, in either phase. For example, if addons
            /// A, B and C answer true, false and true, C is never called and the result is false.
            /// </summary>
            protected internal bool _Addons_Delete_Validate(TipoExecute teBeforeAfter)
            {
                bool lbRet = true;
                //si el pedido no esta creado, no hago nada
                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Delete_Validate();
                        if (lbRet == false)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "Delete Validate", ex.Message);
                    }
                }
                return lbRet;
            }

            #region Controla cambio estado de pedido a Anulado o Vendido
            /// <summary>
            /// Walks the global addon manager instead of this document's _Addons and passes lbOk to
            /// every addon that implements IModulo. The is check already rejects null values, so
            /// entries without a value are skipped. There is no try/catch here, so an exception
            /// reaches the caller.
            /// </summary>
            protected internal void _AsignacionPropiedadesAddons(bool lbOk)
            {
                foreach (var _oAddon in CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddons())
                {
                    if (_oAddon.Value != null && _oAddon.Value is IModulo)
                    {
                        ((IModulo)(_oAddon.Value))._CambiarPropiedadesAddons(lbOk);
                    }
                }
            }
            #endregion

            /// <summary>
            /// Same flow as _Addons_Delete_Validate, but calls the delete hook: true for a blank
            /// _Numero or no addons, and false as soon as one addon refuses.
            /// </summary>
            protected internal bool _Addons_Delete(TipoExecute teBeforeAfter)
            {
                bool lbRet = true;
                //si el pedido no esta creado, no hago nada
                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Delete();
                        if (lbRet == false)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "Delete", ex.Message);
                    }
                }
                return lbRet;
            }
            /// <summary>
            /// Unlike the delete dispatchers this one does not check _Numero. The delivery-note
            /// list and the optional invoice number, series, operation-date flag and exchange rate
            /// are passed unchanged to each addon. The loop stops at the first false.
            /// </summary>
            protected internal bool _Addons_Facturar(TipoExecute teBeforeAfter, List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "", bool tlFechaOperacion = false, decimal? tnCambio = null)
            {
                bool lbRet = true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Facturar(tlisAlbaranes, tcNumeroFra, tcSerieFra, tlFechaOperacion, tnCambio);
                        if (lbRet == false)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "Facturar", ex.Message);
                    }
                }
                return lbRet;
            }

            /// <summary>
            /// Only a notification: every addon is called and nothing is returned. Exceptions are
            /// reported under the "Facturar" label, the same label the invoicing dispatcher uses.
            /// </summary>
            protected internal void _Addons_FacturarError(TipoExecute teBeforeAfter)
            {
                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return;


                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        Extension._FacturarError();
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "Facturar", ex.Message);
                    }
                }

            }

            /// <summary>
            /// Gated by _Numero and the addon count like the delete dispatchers. The loop ends at
            /// the first addon whose _RestarNumero returns false.
            /// </summary>
            protected internal bool _Addons_RestaNumero(TipoExecute teBeforeAfter)
            {
                bool lbRet = true;
                //si el pedido no esta creado, no hago nada
                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._RestarNumero();
                        if (lbRet == false)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "Restar número", ex.Message);
                    }
                }
                return lbRet;
            }


            /// <summary>
            /// An addon counts as successful when its hook returns a non-null object. There is no
            /// break, so every addon runs and only the last non-throwing one decides the result.
            /// For example, if A returns null and B returns a line, the result is true.
            /// </summary>
            protected internal bool _Addons_AddLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea)
            {
                bool lbRet = true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._AddLinea(toLinea) != null;
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "AddLinea", ex.Message);
                    }
                }
                return lbRet;
            }

            /// <summary>
            /// Same as _Addons_AddLinea, with the insertion position passed through unchanged to
            /// each addon.
            /// </summary>
            protected internal bool _Addons_InsertLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea, int tnInserLinea)
            {
                bool lbRet = true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._InsertLinea(toLinea, tnInserLinea) != null;
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "_InsertLinea", ex.Message);
                    }
                }
                return lbRet;
            }

            /// <summary>
            /// Does nothing for sales invoices and does nothing in the Before phase. Here
            /// _eBeforeAfter is not set, and there is no try/catch, so an exception from a hook
            /// stops the loop and reaches the caller. Null extensions are skipped.
            /// </summary>
            protected internal void _Addons_MoverLinea(TipoExecute teBeforeAfter, int tnLineaAnt, int tnLineaDestino)
            {
                if (_TipoDocumento == eTipoDocumento.FacturaVenta)
                    return;
                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (var item in _Addons)
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        if (Extension != null)
                        {
                            Extension._LineaMover(tnLineaAnt, tnLineaDestino);
                        }
                    }
                }
            }

            /// <summary>
            /// Acts only in the After phase. The dynamic cast chooses the _Cambiar_Posicion_Linea
            /// overload at run time from the actual type of the line object. Like
            /// _Addons_MoverLinea it sets no phase and lets exceptions propagate.
            /// </summary>
            protected internal void _Addons_Cambiar_Posicion_Linea(TipoExecute teBeforeAfter, object toDocVentaLin, int indexliniaDestino)
            {
                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (var item in _Addons)
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        if (Extension != null)
                        {
                            Extension._Cambiar_Posicion_Linea((dynamic)toDocVentaLin, indexliniaDestino);
                        }
                    }
                }
            }

            /// <summary>
            /// Every addon runs, and the returned value is the last non-throwing addon's answer,
            /// not a combination of all of them.
            /// </summary>
            protected internal bool _Addons_DeleteLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea)
            {
                bool lbRet = true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Delete_Linea(toLinea);
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "DeleteLinea", ex.Message);
                    }
                }
                return lbRet;
            }


            /// <summary>
            /// The results are ANDed together, so once an addon returns false the result stays
            /// false.
            /// </summary>
            protected internal bool _Addons_To_Documento(TipoExecute teBeforeAfter, Dictionary<string, object> toParams, object toDocumentoDestino, bool tbEsNou)
            {
                bool lbRet = true;
                _ExtensionDocVentaDocumento Extension = null;
                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        // Because && short-circuits, once lbRet is false no later addon has its
                        // _To_Documento called, even in the After phase. The destination is passed
                        // as dynamic, so the overload is chosen from its run-time type.
                        lbRet = lbRet && Extension._To_Documento(toParams, (dynamic)toDocumentoDestino, tbEsNou);
                        if ((teBeforeAfter == TipoExecute.Before) && (lbRet == false))
                        {
                            // In the Before phase the first refusal ends the dispatch. The addon's
                            // own error text is shown only when it is not blank.
                            if (!string.IsNullOrWhiteSpace(Extension._Mensaje_Error))
                            {
                                _MessageBox(Extension._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            return lbRet;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "_To_Documento", ex.Message);
                    }
                }
                return lbRet;
            }

            /// <summary>
            /// The abandon flag is forwarded to each addon. There is no early exit, so the result
            /// is the last non-throwing addon's answer.
            /// </summary>
            protected internal bool _Addons_Es_Valido(TipoExecute teBeforeAfter, bool tlAbandonaDocumento = false)
            {
                bool lbRet = true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Es_Valido(tlAbandonaDocumento);
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "_Es_Valido", ex.Message);
                    }
                }
                return lbRet;
            }

            /// <summary>
            /// Takes no phase and does not set _eBeforeAfter before the call. It stops at the first
            /// addon that returns false.
            /// </summary>
            protected internal bool _Addons_Validaciones_Previas_Documento()
            {
                bool lbRet = true;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return true;

                foreach (var item in _Addons)
                {
                    try
                    {
                        lbRet = ((_ExtensionDocVentaDocumento)item.Value)._Validaciones_Previas_Documento();
                        if (lbRet == false)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "Validaciones Previas Documento", ex.Message);
                    }
                }
                return lbRet;
            }

            /// <summary>
            /// Only a notification: each addon is told to recalculate totals in the given phase,
            /// and the result is not collected.
            /// </summary>
            protected internal void _Addons_Totalizar(TipoExecute teBeforeAfter)
            {

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        Extension._Totalizar();
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "_Totalizar", ex.Message);
                    }
                }
            }

            /// <summary>
            /// Passes one document line to every addon's special-totals hook. Exceptions are
            /// reported per addon and then the loop continues.
            /// </summary>
            protected internal void _Addons_Totales_Especiales_Documento(TipoExecute teBeforeAfter, _TipoDocLin tolinea)
            {

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        Extension._Totales_Especiales_Documento(tolinea);

                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "_Totales_Especiales_Documento", ex.Message);
                    }
                }
            }

            /// <summary>
            /// Starts from false, so with no addons the document is not treated as read-only.
            /// </summary>
            protected internal bool _Addons_Validar_Solo_Lectura(TipoExecute teBeforeAfter)
            {
                bool lbRet = false;

                //si no hay addons, no hago nada
                if (_Addons.Count <= 0)
                    return lbRet;

                foreach (var item in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento Extension = (_ExtensionDocVentaDocumento)item.Value;
                        Extension._eBeforeAfter = teBeforeAfter;
                        lbRet = Extension._Validar_Solo_Lectura();
                        // Returns true as soon as any addon reports read-only. Later addons are
                        // not consulted.
                        if (Extension._Validar_Solo_Lectura() == true)
                            return true;

                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(item.Key, "_Validar_Solo_Lectura", ex.Message);
                    }
                }
                // Reached only when no addon answered true. The value is then false, unless every
                // addon threw, which also leaves the starting false.
                return lbRet;
            }
            #endregion
        }

    }
}
