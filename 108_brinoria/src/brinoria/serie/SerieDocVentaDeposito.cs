/*
 * Links serial numbers to the lines of a deposit sales document: it reads the serials attached to
 * a line through the inherited _ConsultarDepser, checks whether they may be used or deleted, and
 * creates or cancels their deposit records. Edits to the serial grid arrive through the _Save_*
 * and _Delete(string, ...) methods, which choose the abono routines or the ordinary ones from the
 * serial or from the caller's flag. Deleting a whole line gathers its serials and cancels each
 * one, and header changes to date or client are passed on through _Update. The inherited _Serie
 * field is shared state: it is set before each per-serial call, because those calls take no serial
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;

using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.serie.Forms;
using velnetor;

namespace brinoria.serie
{
    public class SerieDocVentaDeposito : Serie, ILinVenDetOperable, brinoria.interficies.IVentasExtendidas
    {
        // Written from IVentasExtendidas, as clsSerieDocVenta does: serials follow header changes
        // only, a single line update is not supported.
        public bool _Update(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Leaves _oDocLin unset, so _ObtenerSeriesPermitidas returns false and _ComprobarValor
        /// validates through SerieInfo instead of a deposit list.
        /// </summary>
        public SerieDocVentaDeposito()
        {
        }

        public SerieDocVentaDeposito(brinoria.interficies.IDocumentLinea toLinea)
        {
            // The stored line is what _ObtenerSeriesPermitidas reads for its document number and
            // article; the toLinea passed to _ComprobarValor is not used for that lookup.
            _oDocLin = toLinea;
        }
        #region Funciones Interfaces básicas

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, brinoria.interficies.IDocumentLinea toLinea)
        {
            // _Serie is set first so that the inherited positioning routine works on this serial
            // rather than on whatever an earlier call left behind.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Depser(tcNumero, toLinea);
        }

        public bool _Delete(brinoria.docsven.Docsven.IDocVentaLin toLinea, bool tlAbono)
        {
            return _Eliminar_Series_Deposito_Venta_Bloque(toLinea, tlAbono);
        }

        private bool _Eliminar_Series_Deposito_Venta_Bloque(brinoria.docsven.Docsven.IDocVentaLin toLinea, bool tlAbono)
        {
            // Collects one cancellation statement per serial so that all of them reach the
            // database in a single SQLExec call.
            var query = new StringBuilder();
            var lsError = false;
            // A null line returns false without touching the database.
            if (toLinea == null) { return lsError; }

            var ldtSerie = new DataTable();
            // Nothing is cancelled unless this lookup returns true and finds at least one row.
            // With zero rows, the lookup's result is returned unchanged.
            lsError = _ConsultarDepser((interficies.IDocumentoLineaExtensiones)toLinea, ref ldtSerie);

            if (lsError && ldtSerie.Rows.Count > 0)
            {
                if (tlAbono)
                {
                    foreach (var ldrRow in ldtSerie.Rows.Cast<DataRow>())
                    {
                        // The query builders take no serial argument, so _Serie must be set to
                        // this row's serial before each call, or the statement would target the
                        // previous row.
                        _Serie = ldrRow["serie"].ToString().Trim();
                        query.Append(ObtenerQuery_Cancelar_Abono_Deposito_Venta(toLinea));
                    }
                }
                else
                {
                    foreach (var ldrRow in ldtSerie.Rows.Cast<DataRow>())
                    {
                        _Serie = ldrRow["serie"].ToString().Trim();
                        query.Append(ObtenerQuery_Cancelar_Deposito_Venta(toLinea));
                    }
                }

                // The combined statement runs in a task that is waited on. The method returns
                // after the cancellation is written, and any SQL failure reaches the
                // return value.
                Task<bool> lSaveTask = new Task<bool>(() =>
                {
                    return DB.SQLExec(query.ToString());
                });
                lSaveTask.Start();
                lsError = lSaveTask.Result;
            }
            return lsError;
        }

        /// <summary>
        /// Same selection as the block variant, but each serial is cancelled by its own call. The
        /// returned value is the lookup result only, since the results of the individual
        /// cancellations are not collected.
        /// </summary>
        private bool _Eliminar_Series_Deposito_Venta(brinoria.docsven.Docsven.IDocVentaLin toLinea, bool tlAbono)
        {
            var lsError = false;
            if (toLinea == null) { return lsError; }

            var ldtSerie = new DataTable();
            lsError = _ConsultarDepser((interficies.IDocumentoLineaExtensiones)toLinea, ref ldtSerie);

            if (lsError && ldtSerie.Rows.Count > 0)
            {
                if (tlAbono)
                {
                    foreach (var ldrRow in ldtSerie.Rows.Cast<DataRow>())
                    {
                        _Serie = ldrRow["serie"].ToString().Trim();
                        _Cancelar_Abono_Deposito_Venta(toLinea);
                    }
                }
                else
                {
                    foreach (var ldrRow in ldtSerie.Rows.Cast<DataRow>())
                    {
                        _Serie = ldrRow["serie"].ToString().Trim();
                        _Cancelar_Deposito_Venta(toLinea);
                    }
                }
            }
            return lsError;
        }

        public bool _Obtener_Detalle(brinoria.docsven.Docsven.IDocVentaLin toLinea, ref System.Data.DataTable tdtResultados)
        {
            return _ConsultarDepser((interficies.IDocumentoLineaExtensiones)toLinea, ref tdtResultados);
        }

        public bool _Se_Puede_Borrar(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            return _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }
        public bool _Operacion_Permitida(brinoria.docsven.Docsven.IDocVentaLin toLinea, brinoria.docsven.CampsDocVentaLin teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // Only a real change of article is refused. Setting article "A1" on a line that
            // already holds "A1" passes, and changing it to "A2" is rejected with the message.
            if (teCampo == CampsDocVentaLin.Articulo && string.Compare(toLinea._Articulo, (string)toValue) != 0)
            {
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lines that do not use series are skipped. The loop stops at the first line whose serials
        /// block deletion, and a document with no such lines returns true.
        /// </summary>
        public static bool _Comprobaciones_Borrado_Series(brinoria.docsven.obveVanDEPOSITO toDocumento)
        {
            var lbOk = true;
            foreach (brinoria.docsven.Docsven.IDocVentaLin ldcVtaLin in toDocumento._Lineas)
            {
                if (ldcVtaLin._UsaSeries)
                {
                    lbOk = lbOk && _Comprobaciones_Borrado_Series_Lineal(ldcVtaLin);
                    if (!lbOk) { break; }
                }
            }
            return lbOk;
        }
        private static bool _Comprobaciones_Borrado_Series_Lineal(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            var lcSql = "";
            var ldtRetorno = new System.Data.DataTable();
            var lbOk = false;
            // Units below 0.01 count as an abono, so -1 and 0 both take the abono branch and 0.01
            // does not.
            bool lbAbono = toLinea._Unidades < 0.01M;
            // Counts the purchase records whose serial is attached to this deposit line. Because
            // the WHERE filters on DEPSER columns, unmatched rows from the LEFT JOIN drop out.
            lcSql = "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                    " LEFT JOIN " + DB.SQLDatabase(DB.SQLBaseGestion(), "DEPSER") +
                    " DEPSER ON COMPRAS.SERIE = DEPSER.SERIE WHERE DEPSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                    " AND DEPSER.DEPOSITO  = " + DB.SQLString(toLinea._Numero) +
                    " AND DEPSER.LETRA = " + DB.SQLString(toLinea._Letra) +
                    " AND DEPSER.LINEA = " + DB.SQLString(toLinea._LineaReal);
            // An abono line may be deleted only if none of its serials are already marked BAJA
            // 'S'. A normal line may be deleted only if all of its serials are marked 'S'. For
            // example, two serials still not 'S' on a sale line give CONTA 2, so the result is
            // false.
            if (lbAbono)
            {
                lcSql += " AND COMPRAS.BAJA = 'S' ";
            }
            else
            {
                lcSql += " AND COMPRAS.BAJA <> 'S' ";
            }
            lbOk = DB.SQLExec(lcSql, ref ldtRetorno);
            // COUNT always yields one row, so Rows[0] is present whenever the query succeeded. A
            // failed query returns false, which also blocks deletion.
            if (lbOk) { lbOk = Convert.ToInt32(ldtRetorno.Rows[0]["CONTA"]) == 0; }
            return lbOk;
        }
        public bool _Show(brinoria.docsven.Docsven.IDocVentaLin toLinea, brinoria.docsven.CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            var lbOk = false;
            // Only the Unidades field opens the serial detail form. Any other field returns false
            // with the message left untouched.
            if (teCampo == CampsDocVentaLin.Unidades)
            {
                var loForm = new LinVenDet<LinVenDetSeries>
                {
                    _Lineas = toLinea
                };
                loForm._Load();
                loForm._Show();
                // The message is read from the inherited _Error_Message after the form's _Show
                // call returns.
                tcMensajeError = _Error_Message;
                lbOk = true;
            }
            return lbOk;
        }

        public bool _Update(brinoria.docsven.Docsven.IDocVentaCab toCabecera, IEnumerable<brinoria.docsven.Docsven.IDocVentaLin> toLineas, brinoria.docsven.CampsDocVentaCab teCampo, object toValue)
        {
            // Only the first line is handed on for date and client changes. With no lines,
            // FirstOrDefault passes null. Fields other than these two return true without any
            // work.
            if (teCampo == CampsDocVentaCab.Fecha)
            {
                return _Actualizar_Fecha_Deposito(toLineas.FirstOrDefault());
            }
            if (teCampo == CampsDocVentaCab.Cliente)
            {
                return _ActualizarClienteDeposito(toLineas.FirstOrDefault());
            }
            return true;
        }

        public bool _ObtenerCosteLinea(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            var ldtSeries = new DataTable();
            if (_Obtener_Detalle(toLinea, ref ldtSeries) && ldtSeries.Rows.Count > 0)
            {
                var ldecCostePorSerie = 0.0M;
                // Blank SERIE values are skipped, and trailing spaces are removed before each
                // serial is looked up.
                var llistaSeries = ldtSeries.AsEnumerable().Where(loEle => !String.IsNullOrWhiteSpace(loEle.Field<string>("SERIE"))).Select(loEle => loEle.Field<string>("SERIE").TrimEnd()).ToList();
                if (llistaSeries.Any())
                {
                    llistaSeries.ForEach((lcSerie => 
                    {
                        // The line cost is the sum of its serials' costs. Serials costing 10 and
                        // 15 set _Coste to 25.
                        ldecCostePorSerie += (new Serie(lcSerie, null))._Coste();
                    }));

                    // A total of zero is treated as no cost found: _Coste keeps its previous value
                    // and the method returns false.
                    if (ldecCostePorSerie != 0.0M)
                    {
                        toLinea._Coste = ldecCostePorSerie;
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Implementacion Interfaces Integración

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            if (_oDocLin != null)
            {
                if (_oDocLin._Doc_Num != null)
                {
                    var ldtDatos = new DataTable();
                    // A serial is allowed when its purchase record belongs to this deposit
                    // document number and to the line's article.
                    if (DB.SQLExec("SELECT SERIE FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE ALB_DEPO = " + DB.SQLString(_oDocLin._Doc_Num) + " AND ARTICULO = " + DB.SQLString(_oDocLin._Articulo), ref ldtDatos))
                    {
                        tlisSeriesValidas = ldtDatos.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("SERIE").TrimEnd()).ToList();
                        // Returns true only when at least one serial was found, so an empty
                        // deposit makes the caller fall back to the SerieInfo checks.
                        if (tlisSeriesValidas != null && tlisSeriesValidas.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, brinoria.interficies.IDocumentLinea toLinea, ref string tcMensaje)
        {
            var llistaSeriesValidas = new List<string>();
            // Trimming lets "S1  " match the trimmed list entry "S1".
            tcValor = tcValor.TrimEnd();

            // When the deposit lists its serials, membership is the only test. Article, warehouse
            // and availability are checked only when there is no such list.
            if (_ObtenerSeriesPermitidas(ref llistaSeriesValidas))
            {
                if (llistaSeriesValidas.Contains(tcValor))
                {
                    return true;
                }
                else
                {
                    tcMensaje = "La serie introducida no pertenece al depósito seleccionado.";
                    return false;
                }
            }
            else
            {
                bool? lbDisponible = null;
                var loSerie = new SerieInfo(tcValor);
                if (!loSerie._ValidarArticulo(toLinea))
                {
                    tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea.{0}Serie: {1}", Environment.NewLine, tcValor);
                    return false;
                }
                if (!loSerie._ValidarAlmacen(toLinea))
                {
                    tcMensaje = string.Format("La serie introducida no se encuentra en el almacén del documento.{0}Serie: {1}", Environment.NewLine, tcValor);
                    return false;
                }
                // A null availability is reported as a serial that does not exist.
                lbDisponible = loSerie._Disponible;
                if (lbDisponible.HasValue)
                {
                    // A sale needs an available serial. An abono needs one already withdrawn that
                    // also belongs to the line's client.
                    if (!tlAbono)
                    {
                        if (lbDisponible.Value)
                        {
                            return true;
                        }
                        else
                        {
                            tcMensaje = "La serie introducida está dada de baja.";
                            return false;
                        }
                    }
                    else
                    {
                        if (lbDisponible == false)
                        {
                            // The line is cast with as, so a line that is not an IDocVentaLin
                            // reaches _ValidarCliente as null.
                            if (!loSerie._ValidarCliente(toLinea as brinoria.docsven.Docsven.IDocVentaLin))
                            {
                                tcMensaje = string.Format("La serie introducida no pertenece a este cliente.{0}Serie: {1}", Environment.NewLine, tcValor);
                                return false;
                            }
                            return true;
                        }
                        else
                        {
                            tcMensaje = "La serie introducida no está dada de baja.";
                            return false;
                        }
                    }
                }
                else
                {
                    tcMensaje = "La serie introducida no existe.";
                    return false;
                }
            }
        }

        #endregion

        #region LinVensDETSeries

        public bool _Delete(string tcSerie, brinoria.interficies.IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            // The Serie object is built for this serial and line, and it is disposed when the call
            // returns.
            using (var loSerie = new Serie(tcSerie, toLinea))
            {
                // The caller's flag or the serial's own abono state, either one, selects the abono
                // cancellation.
                if (tlAbono || loSerie._EsUnAbono() == true)
                {
                    return loSerie._Cancelar_Abono_Deposito_Venta(null);
                }
                return loSerie._Cancelar_Deposito_Venta(null);
            }
        }
        public bool _ConsultarDatos(brinoria.interficies.IDocumentLinea toLinea, ref System.Data.DataTable tdtDatos)
        {
            return _ConsultarDepser((interficies.IDocumentoLineaExtensiones)toLinea, ref tdtDatos);
        }

        public bool _Save_NullToValue(string tcSerie, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new Serie(tcSerie, toLinea))
            {
                // The serial itself decides whether the new record is an abono or an ordinary
                // deposit sale.
                if (loSerie._EsUnAbono() == true)
                {
                    return loSerie._Abono_Deposito_Venta(toLinea);
                }
                return loSerie._Crear_Deposito_Venta(toLinea);
            }
        }

        public bool _Save_ValueToValue(brinoria.ewbase.ewCampo toSeries, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerieNueva = new Serie(toSeries._NewVal.ToString(), toLinea))
            using (var loSerieVieja = new Serie(toSeries._OldVal.ToString(), toLinea))
            {
                var sale = false;

                // Only the new serial decides the branch, and the old serial is cancelled through
                // the matching routine.
                if (loSerieNueva._EsUnAbono() == true)
                {
                    sale = loSerieVieja._Cancelar_Abono_Deposito_Venta(null);

                    // The new call sits on the left of &&, so it runs even when cancelling the old
                    // serial failed. The result is true only if both succeeded.
                    sale = loSerieNueva._Abono_Deposito_Venta(toLinea) && sale;
                }
                else
                {
                    sale = loSerieVieja._Cancelar_Deposito_Venta(null);

                    sale = loSerieNueva._Crear_Deposito_Venta(toLinea) && sale;
                }
                return sale;
            }
        }

        /// <summary>
        /// Removing a serial from the line cancels its record, using the abono routine when the
        /// serial reports one.
        /// </summary>
        public bool _Save_ValueToNull(string tcSerie, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new Serie(tcSerie, toLinea))
            {
                if (loSerie._EsUnAbono() == true)
                {
                    return loSerie._Cancelar_Abono_Deposito_Venta(null);
                }
                return loSerie._Cancelar_Deposito_Venta(null);
            }
        }

        #endregion

        public bool _Show(object toPadre, brinoria.interficies.IDocumentLinea toLinea)
        {
            // toPadre must be a LinVenDet<LinVenDetSeries>, or the cast throws
            // InvalidCastException. The method returns true whatever the dialog does.
            var loForm = new frmVentaSeries()
            {
                _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre
            };
            // Automatic mode is offered only when this instance is not an abono.
            loForm._ActivarAutomatico = _EsUnAbono() == false;
            loForm._ShowDialog();
            return true;
        }

        /// <summary>
        /// Same as the two-argument overload, except that the form can be opened read-only.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, brinoria.interficies.IDocumentLinea toLinea)
        {
            var loForm = new frmVentaSeries()
            {
                _ReadOnly = tlReadOnly,
                _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre
            };
            loForm._ActivarAutomatico = _EsUnAbono() == false;
            loForm._ShowDialog();
            return true;
        }

        /// <summary>
        /// Unlike the three-argument public overload, this override leaves _Serie as it is, so it
        /// acts on whatever serial was set before.
        /// </summary>
        public override bool _ActualizarPosicionTabla(string tcNumero, brinoria.interficies.IDocumentLinea toLinea)
        {
            return _ActualizarPosicionTabla_Depser(tcNumero, toLinea);
        }
    }
}
