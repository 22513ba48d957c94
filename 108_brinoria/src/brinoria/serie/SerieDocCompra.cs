/*
 * Connects serial-number tracking to purchase documents: SerieDocCompra answers the line and
 * header hooks of a purchase document, and the second class assigns a single scanned serial to a
 * line. Line-level work starts from the COMSER rows of the line, read through _ConsultarComser.
 * Per-serial changes create short-lived Serie objects bound to the line, and their _EsUnAbono
 * result picks the purchase or the return variant of each operation. Negative units mark a return
 * line throughout, and they choose the dialog, the validation rules and the cancel query that is
 * built. Several methods reuse the inherited _Serie field as a cursor, so it keeps whichever
 * serial was handled last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.docventatpv;
using System.Windows.Forms;

namespace brinoria.serie
{
    /// <summary>
    /// Serial handler for purchase lines: it validates, saves, cancels and shows serials, and
    /// checks whether lines may be deleted, on top of the inherited Serie operations.
    /// </summary>
    public class SerieDocCompra : Serie, IComprasExtendidas, ILinVenDetOperable, ILinVenDetOpAdicionales
    {
        // Written from IComprasExtendidas, as MontajeDocCompra does: a line update needs nothing
        // from the serials, and their stock is the COMPRAS row itself, so there is nothing to
        // refresh.
        public bool _Update(IDocCompraLin toLinea)
        {
            return true;
        }

        public void _Refrescar_Stocks(string cArticulo, string cAlmacen, string cTalla, string cColor)
        {
        }

        #region Constructores

        /// <summary>
        /// Used by the static deletion check, which binds the line afterwards through _Lineas.
        /// </summary>
        public SerieDocCompra()
        {
        }

        /// <summary>
        /// Binds a serial code and an optional document line through the base constructor.
        /// </summary>
        public SerieDocCompra(string tcSerie, IDocumentLinea toDocumentoLin = null)
            : base(tcSerie, toDocumentoLin)
        {
        }

        #endregion

        #region Métodos Miembro Públicos

        /// <summary>
        /// Deleting a line cancels all of its serials in one SQL batch; tlAbono chooses the return
        /// or the purchase cancel query for every serial.
        /// </summary>
        public bool _Delete(IDocCompraLin toLinea, bool tlAbono)
        {
            return _Eliminar_Series_Compra_Bloque(toLinea, tlAbono);
        }

        /// <summary>
        /// Builds one cancel statement per COMSER row of the line, concatenates them and runs them
        /// in a single SQLExec call. A null line returns false. A successful lookup with zero rows
        /// returns true without touching the database.
        /// </summary>
        private bool _Eliminar_Series_Compra_Bloque(IDocCompraLin toLinea, bool tlAbono)
        {
            bool tlResult = false;

            StringBuilder lcSql = new StringBuilder();
            if (toLinea == null)
            {
                return tlResult;
            }

            DataTable ldtSeriesConsultadas = new DataTable();

            // If the lookup fails, tlResult stays false and the batch is skipped.
            tlResult = _ConsultarComser(toLinea, ref ldtSeriesConsultadas, true);

            if (tlResult && ldtSeriesConsultadas.Rows.Count > 0)
            {
                if (tlAbono)
                {
                    foreach (DataRow row in ldtSeriesConsultadas.Rows)
                    {
                        // The shared _Serie field is overwritten for each row before its statement
                        // is built, so after the loop it holds the last row's serial.
                        _Serie = row["serie"].ToString().Trim();
                        lcSql.Append(ObtenerQuery_Cancelar_Abono_Compra_Serie(toLinea));
                    }
                }
                else
                {
                    foreach (DataRow row in ldtSeriesConsultadas.Rows)
                    {
                        _Serie = row["serie"].ToString().Trim();
                        lcSql.Append(ObtenerQuery_Cancelar_Compra_Serie(toLinea));
                    }
                }

                // The batch runs synchronously before the method returns, and its outcome becomes
                // the returned value.
                Task ldtTaskEliminarEnBloque = new Task(() => {
                    tlResult = DB.SQLExec(lcSql.ToString());
                });
                ldtTaskEliminarEnBloque.RunSynchronously();
            }

            return tlResult;
        }

        /// <summary>
        /// Per-serial variant of the batch method: each serial is cancelled with its own call. The
        /// returned value comes from the COMSER lookup only; the results of the individual
        /// cancellations are not folded into it.
        /// </summary>
        private bool _Eliminar_Series_Compra(IDocCompraLin toLinea, bool tlAbono)
        {
            EwTools._WriteTrace(EwTools.eMethodStatus.Inicio, "");
            string lcSql = string.Empty;
            bool tlResult = false;

            if (toLinea == null)
            {
                return tlResult;
            }

            DataTable ldtSeriesConsultadas = new DataTable();

            tlResult = _ConsultarComser(toLinea, ref ldtSeriesConsultadas, true);

            if (tlResult && ldtSeriesConsultadas.Rows.Count > 0)
            {
                if (tlAbono)
                {
                    foreach (DataRow row in ldtSeriesConsultadas.Rows)
                    {
                        _Serie = row["serie"].ToString().Trim();
                        _Cancelar_Abono_Compra_Serie(toLinea);
                    }
                }
                else
                {
                    foreach (DataRow row in ldtSeriesConsultadas.Rows)
                    {
                        _Serie = row["serie"].ToString().Trim();
                        _Cancelar_Compra_Serie(toLinea);
                    }
                }
            }

            EwTools._WriteTrace(EwTools.eMethodStatus.Fin, "");
            return tlResult;
        }

        /// <summary>
        /// Returns the COMSER rows of the line in the caller's table; the return value is the
        /// lookup's success.
        /// </summary>
        public bool _Obtener_Detalle(IDocCompraLin toLinea, ref DataTable tdtResultados)
        {
            return _ConsultarComser(toLinea, ref tdtResultados, true);
        }

        /// <summary>
        /// Reacts to an edited line field. Units open the serial dialog and may raise the units to
        /// the count of coded serials. Price and discount fields recompute the cost. Only the units
        /// branch, for a non-assembly article, returns true.
        /// </summary>
        public bool _Show(
            IDocCompraLin toLinea,
            CampsDocCompraLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            // Preparar el resultado.
            bool tlResult = false;

            // Posibles valores.
            switch (teCampo)
            {
                case CampsDocCompraLin.Unidades:

                    // Assembly articles are skipped here, so the method returns false for them.
                    if (!toLinea._oArticulo._EsMontaje)
                    {
                        LinVenDet<LinVenDetSeries> loVenDetSerie = new LinVenDet<LinVenDetSeries>();
                        loVenDetSerie._Lineas = toLinea;

                        loVenDetSerie._Load();

                        loVenDetSerie._Show();

                        // The sign of the line's units is applied to the serial count. For
                        // example, with units -5 and 3 coded serials the count becomes -3.
                        Int32 lnFactor = 1;
                        if (toLinea._Unidades < 0)
                        {
                            lnFactor = -1;
                        }
                        // Nos quedamos con las unidades con código de barras
                        decimal lnUnidadesConSerie = lnFactor * loVenDetSerie._lisCodigos
                            .Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).Count();

                        // Units are raised to the count only when fewer units than coded serials
                        // exist, on either sign. Example: units 2 with 3 coded serials gives 2 <
                        // 3, so units become 3. Units -5 with count -3 stay unchanged, because 5
                        // is not less than 3.
                        if ((toLinea._Unidades > 0 && toLinea._Unidades < lnUnidadesConSerie) || (toLinea._Unidades < 0 && Math.Abs(toLinea._Unidades) < Math.Abs(lnUnidadesConSerie)))
                        {
                            Dictionary<string, object> ldicCampos = new Dictionary<string, object>();

                            ewCampo loCampoUnd = new ewCampo();
                            // Old and new values are both the count, and the change is applied
                            // through _UpdateSilent.
                            loCampoUnd._OldVal = loCampoUnd._NewVal = lnUnidadesConSerie;
                            ldicCampos.Add("_nUnidades", loCampoUnd);

                            toLinea._UpdateSilent(ldicCampos);
                        }

                        if (toLinea._Unidades < 0)
                        {
                            // For return lines every code in the list is passed on, empty codes
                            // included, unlike the count above.
                            List<string> ltSeries = loVenDetSerie._lisCodigos.Select(loSerie => loSerie._Codigo).ToList();
                            // Se actualiza el coste del artículo líneas posteriores.
                            AplicarCostesEspecificosLinea(toLinea, ltSeries, "_nPrecio");
                        }


                        // Hands back whatever message the base object holds after the dialog.
                        tcMensajeError = _Error_Message;
                        tlResult = true;
                    }

                    break;
                case CampsDocCompraLin.Precio:
                case CampsDocCompraLin.Dto1:
                case CampsDocCompraLin.Dto2:
                case CampsDocCompraLin.Dto3:
                case CampsDocCompraLin.Dto4:
                case CampsDocCompraLin.Dto5:
                case CampsDocCompraLin.Dto6:
                case CampsDocCompraLin.PrecioDivisa:
                    // Any price, discount or currency-price change recomputes the serial cost and
                    // leaves the result false.
                    _Actualizar_Coste(toLinea);
                    break;
            }
            return tlResult;
        }

        /// <summary>
        /// A line may be deleted only when no serial process is running for it and the
        /// COMSER/COMPRAS count check passes.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocCompraLin toLinea)
        {
            // En el caso de borrado de series, además de que 
            // cuadre practicamente con la comprobación
            // del borrado siguiendo la logica (solo es posible si se va a devolver),
            // debemos de comprobar que no estén siendo usadas por otras operaciones
            
            // Ahora se comprueba si hay procesos en marcha
            bool tlResult = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            if (!tlResult)
            {
                _Error_Message = "Hay operaciones de series en curso. " + Environment.NewLine + "Debe esperar a que finalicen para proceder al borrado. ";
            }

            // Short-circuit: the database check runs only when no process is in progress.
            return tlResult && _Comprobaciones_Borrado_Series_Lineal(toLinea);
                
        }

        /// <summary>
        /// Only a change of article code is refused, because the serials already belong to the
        /// current article. Any other field, or the same code, is allowed.
        /// </summary>
        public bool _Operacion_Permitida(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            if (teCampo == CampsDocCompraLin.Articulo)
            {
                if (string.Compare(toLinea._Articulo, (string)toValue) != 0)
                {
                    tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Propagates header changes to the serial records of each line, and always returns true.
        /// </summary>
        public bool _Update(IDocCompraCab toCabecera, IEnumerable<IDocCompraLin> toLineas, CampsDocCompraCab teCampo, object toValue)
        {
            if (teCampo == CampsDocCompraCab.Fecha)
            {
                // A date change is split by sign: negative lines update the return date, and zero
                // or positive lines update the purchase date.
                toLineas.Where(loLinea => loLinea._Unidades < 0).ToList().ForEach(lolineaAbono => { _Actualizar_Fecha_Abono_Compra(lolineaAbono); });
                toLineas.Where(loLinea => loLinea._Unidades >= 0).ToList().ForEach(lolineaCompra => { _Actualizar_Fecha_Compra(lolineaCompra); });
            }

            if (teCampo == CampsDocCompraCab.Proveedor)
            {
                // A supplier change skips zero-unit lines.
                toLineas.Where(loLinea => loLinea._Unidades != 0).ToList().ForEach(lolineaCompra => { _ActualizarProveedor(lolineaCompra, toValue); });
            }

            return true;
        }

        /// <summary>
        /// Reads COMSER by company, number, letter and line instead of by line object.
        /// </summary>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toVenser)
        {
            return _ConsultarComser(tcEmpresa, tcNumero, tcLetra, tnLinea, ref toVenser);
        }

        #endregion

        #region Métodos Estáticos

        /// <summary>
        /// Checks every serial-using line of a delivery note and stops at the first that fails. A
        /// note with no serial lines passes. tcMensaje is set only for the running-process case.
        /// </summary>
        public static bool _Comprobaciones_Borrado_Series(ewDocCompraALBARAN toDocCompra, ref string tcMensaje)
        {
            bool tlResult = true;
            foreach (IDocCompraLin loLineactual in toDocCompra._Lineas)
            {
                if (loLineactual._UsaSeries)
                {                    
                    // Ahora se comprueba si hay procesos en marcha
                    bool tlNoHayProcesos = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(loLineactual);
                    if (!tlNoHayProcesos)
                    {
                        tcMensaje = "Hay operaciones de series en curso. " + Environment.NewLine + "Debe esperar a que finalicen para proceder al borrado. ";
                    }

                    // The per-line database check runs before the process flag is tested, so it is
                    // queried even when processes are running.
                    tlResult = (tlResult && _Comprobaciones_Borrado_Series_Lineal(loLineactual)) && tlNoHayProcesos; 
                    if (!tlResult)
                    {
                        break;
                    }
                }
            }

            return tlResult;
        }

        /// <summary>
        /// Counts the serials registered for this line in COMSER, matched by company, delivery
        /// note, supplier and real line number, joined to COMPRAS. Deletion is allowed when the
        /// count is zero. A failed query returns false.
        /// </summary>
        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocCompraLin toLinea)
        {
            string lcSql = "";
            DataTable ldtVeces = new DataTable();
            bool tlResult = false;
            // True for a return line (negative units).
            bool tlUnidadesCom = toLinea._Unidades < 0.0m;
            
            lcSql =
                "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA " +
                " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "COMSER") + " COMSER ON COMPRAS.SERIE = COMSER.SERIE " +
                " WHERE COMSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                " AND COMSER.ALBARAN  = " + DB.SQLString(toLinea._Numero) +
                " AND COMSER.PROVEEDOR = " + DB.SQLString(toLinea._Proveedor) +
                " AND COMSER.LINEA = " + DB.SQLString(toLinea._LineaReal);
            // A return line looks for serials still not marked as removed. A purchase line looks
            // for serials already marked removed, which would mean they were consumed after the
            // purchase.
            if (tlUnidadesCom)
            {
                lcSql += " AND COMPRAS.BAJA <> 'S' ";
            }
            else
            {
                lcSql += " AND COMPRAS.BAJA = 'S' ";
            }

            if (DB.SQLExec(lcSql, ref ldtVeces))
            {
                // COUNT yields exactly one row, so Rows[0] is always present when the query
                // succeeds.
                tlResult = Convert.ToInt32(ldtVeces.Rows[0]["CONTA"]) == 0;
                if (!tlResult && !tlUnidadesCom)
                {
                    // No ha encontrado ninguna serie "viva" que le afecte
                    // Pero el abono puede ser porque la serie pertenece a un pedido de mostrador
                    // que ya estaba decargado.
                    using (SerieDocCompra loSerieDoc = new SerieDocCompra())
                    {
                        loSerieDoc._Lineas = toLinea;
                        tlResult = loSerieDoc._Proviene_de_Deposito();
                    }
                }
            }

            return tlResult;
        }

        #endregion

        #region Interface _ISerieDocVenta

        /// <summary>
        /// Uses the _Serie value already held by this instance, unlike the overload further down
        /// that sets it first.
        /// </summary>
        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea = null)
        {
            return _ActualizarPosicionTabla_Comser(tcNumero, toLinea);
        }  

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            // Siempre devolveremos falso para que trate como todas las series válidas,
            // tanto si estan ya insertadas en VENSER como si no.
            // De tal forma salten los warnings y errores correspondientes a la validación por TPVs o 
            // datafonos configurados (_VenFormaPago._ValidarSerie)

            // En compras de esta forma no precisamos el 'List tlisSeriesValidas', pues salta 
            // en SerieValidator ._Validacion_Series_Compra
            return false;
        }

        #endregion

        #region Interface _ISerieDocCompra

        /// <summary>
        /// Validates a typed serial. A purchase accepts only serials unknown to the system
        /// (_Disponible null). A return needs a serial of the line's article that is still
        /// available and from the same supplier.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? tlDisponible = null;
            var loSerie = new SerieInfo(tcValor);
            tlDisponible = loSerie._Disponible;
            if (tlAbono == false)
            {
                // Las series introducidas para compra no deben de existir las comprobaciones de siempre
                if (tlDisponible != null)
                {
                    tcMensaje = $"La serie introducida ya existe." + Environment.NewLine
                                    + string.Format("Serie: {0}", tcValor);
                    return false;
                }

            }
            else
            {
                // Para el abono tenemos que asegurarnos que exista, pertenezca al artículo y que esté dada de baja.
                if (!loSerie._ValidarArticulo(toLinea))
                {
                    tcMensaje = "La serie introducida no pertenece al artículo de la línea." + Environment.NewLine
                                    + string.Format("Serie: {0}", tcValor);
                    return false;
                }
                else if (tlDisponible == true)
                {
                    // The line is cast with as, so a non-purchase line reaches the supplier check
                    // as null.
                    if (!_TieneIgualProveedor(toLinea as IDocCompraLin, tcValor))
                    {
                        tcMensaje = "La serie introducida no pertenece a este proveedor." + Environment.NewLine
                                    + string.Format("Serie: {0}", tcValor);
                        return false;
                    }
                }
                else
                {
                    tcMensaje = "La serie introducida está dada de baja." + Environment.NewLine
                                    + string.Format("Serie: {0}", tcValor);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The explicit flag and the serial's own return state are ORed, so either one selects the
        /// return cancellation.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, Object sender = null)
        {
            using (var loSerie = new Serie(tcSerie, toLinea))
            {
                bool tlEsUnAbono = tlAbono || loSerie._EsUnAbono() == true;
                if (tlEsUnAbono == true)
                {
                    // Línea " abonada": Cancelamos la venta de la serie
                    return loSerie._Cancelar_Abono_Compra_Serie();
                }
                else
                {
                    // Línea no abonada: Cancelamos la devolución de la serie
                    return loSerie._Cancelar_Compra_Serie();
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the line is not a purchase line.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarComser((IDocCompraLin)toLinea, ref tdtDatos, true);
        }

        #endregion

        #region Interface _ISerieDoc

        /// <summary>
        /// Called when a serial is added to an empty slot: a return line re-registers the serial as
        /// returned, and otherwise it is bought.
        /// </summary>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new Serie(tcSerie, toLinea))
            {
                if (loSerie._EsUnAbono() == true)
                {
                    return loSerie._Abonar_Compra_Serie((IDocCompraLin)toLinea);
                }
                else
                {
                    return loSerie._Comprar_Serie((IDocCompraLin)toLinea);
                }
            }
        }

        /// <summary>
        /// The Serie object is built on the old code and told to switch to the new one. Both values
        /// are converted with ToString, so a null old or new value throws.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new Serie(toSeries._OldVal.ToString(), toLinea))
            {
                bool tlResult = false;

                if (loSerie._EsUnAbono() == true)
                {
                    tlResult = loSerie._Sustituir_Serie_Abono_Compra(toSeries._NewVal.ToString());
                }
                else
                {
                    tlResult = loSerie._Sustituir_Serie(toSeries._NewVal.ToString());
                }

                return tlResult;
            }                
        }

        /// <summary>
        /// Mirror of the add case: removing a serial undoes the return or the purchase that
        /// recorded it.
        /// </summary>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new Serie(tcSerie, toLinea))
            {
                if (loSerie._EsUnAbono() == true)
                {
                    return loSerie._Cancelar_Abono_Compra_Serie();
                }
                else
                {
                    return loSerie._Cancelar_Compra_Serie();
                }
            }                
        }

        #endregion

        #region Interface _ISerieDocGesLin

        /// <summary>
        /// Opens the serial dialog modally and always returns true. toPadre must be a
        /// LinVenDet&lt;LinVenDetSeries&gt; or the cast throws. A null line takes the purchase
        /// branch.
        /// </summary>
        public bool _Show(Object toPadre, IDocumentLinea toLinea)
        {
            if (toLinea != null && toLinea._Unidades < 0)
            {
                // Línea de abono
                var loVenDetPadre = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre;

                Forms.frmVentaSeries loGesSerie = new Forms.frmVentaSeries();
                loGesSerie._LinVenDetSeries = loVenDetPadre;
                
                // The return dialog is configured for purchases with automatic mode off.
                loGesSerie._Pantalla = "COMSERIE";
                loGesSerie.Text = "Abono de series en compras";
                loGesSerie._ActivarAutomatico = false;

                loGesSerie._ShowDialog();
            }
            else
            {
                var loVenDetPadre = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre;

                // Venta normal
                Forms.frmGesSerie loGesSerie = new Forms.frmGesSerie();
                loGesSerie._LinVenDetSeries = loVenDetPadre;

                loGesSerie._ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Same as the overload above, plus a read-only flag. After a return dialog closes it also
        /// pushes the specific costs of the line's serials into the price.
        /// </summary>
        public bool _Show(Object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            if (toLinea !=null && toLinea._Unidades < 0)
            {
                // Línea de abono
                var loVenDetPadre = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre;

                Forms.frmVentaSeries loGesSerie = new Forms.frmVentaSeries();

                loGesSerie._ReadOnly = tlReadOnly;
                loGesSerie._LinVenDetSeries = loVenDetPadre;
                loGesSerie._Pantalla = "COMSERIE";
                loGesSerie.Text = "Abono de series en compras";
                loGesSerie._ActivarAutomatico = false;

                loGesSerie._ShowDialog();
                try
                {
                    List<string> ltSeries = loGesSerie._LinVenDetSeries._lisCodigos.Select(loSerie => loSerie._Codigo).ToList();
                    // Se actualiza el coste del artículo líneas posteriores.
                    AplicarCostesEspecificosLinea(toLinea, ltSeries, "_nPrecio");
                }
                catch (Exception ex)
                {
                    // Errors from the cost update are logged and swallowed, so the method still
                    // returns true.
                    DB.Registrar_Error(ex);
                }

            }
            else
            {
                var loVenDetPadre = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre;

                // Venta normal
                Forms.frmGesSerie loGesSerie = new Forms.frmGesSerie();
                loGesSerie._ReadOnly = tlReadOnly;
                loGesSerie._LinVenDetSeries = loVenDetPadre;

                loGesSerie._ShowDialog();
            }

            return true;
        }

        #endregion

        #region Interface _ISerieDocPosTabla

        /// <summary>
        /// Sets the serial cursor before delegating, because the shared COMSER update reads the
        /// instance rather than a parameter.
        /// </summary>
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Comser(tcNumero, toLinea);
        }

        #endregion

        #region Interface 

        /// <summary>
        /// The only additional process run after serial edits is the warranty one.
        /// </summary>
        public void _Procesos_Adicionales(LinVenDetSeries toOrigen, Dictionary<string, object> tdicParams)
        {
            ProcesoAdicional_Garantia(toOrigen, tdicParams);
        }
        #endregion
    }

    /// <summary>
    /// Assigns one scanned serial to a purchase line. Each failing path zeroes the line's units,
    /// and the property records the units finally set.
    /// </summary>
    public class _Asignar_Articulos_SerieDocCompra_Behaviour : IValidadorSerie
    {
        

        #region Propiedades y Variables
        private Decimal _nUnidades;
        /// <summary>
        /// Holds 0 or 1 after _Asignar_Articulos_Serie runs, or the previous value when the
        /// purchase call fails.
        /// </summary>
        public Decimal _Unidades
        {
            set
            {
                _nUnidades = value;
            }

            get
            {
                return _nUnidades;
            }
        }

        #endregion

        #region Constructores
        public _Asignar_Articulos_SerieDocCompra_Behaviour()
        {
        }

        #endregion

        #region Métodos Miembro Públicos

        /// <summary>
        /// Checks run in a fixed order: subscription, then assembly model, then whether the serial
        /// already exists. It returns false only for the first two. An existing serial is refused
        /// with units 0 but still returns true.
        /// </summary>
        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string lcMensaje = string.Empty;

            if (!toSerie._Suscripcion_Valida(ref lcMensaje))
            {
                // The line's units are zeroed, but _UsaSeries and the serial count are left
                // untouched in this branch.
                FUNCTIONS._MessageBox((lcMensaje), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0m, true);
                _nUnidades = 0;
                return false;
            }

            if (toSerie is Montaje)
            {
                FUNCTIONS._MessageBox("Un artículo que está configurado como modelo no se puede entrar en un documento de compra"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0m, true);
                ((IDocCompraLin)toLinea)._UsaSeries = true;
                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                _nUnidades = 0;
                return false;
            }

            // A null availability means the serial is unknown, so it can be bought now.
            if (toSerie._Disponible("") == null)
            {
                if (toSerie._Comprar_Serie((brinoria.interficies.IDocCompraLin)toLinea))
                {
                    // On success the line gets exactly one unit and one serial. If _Comprar_Serie
                    // fails, nothing is updated and the method still returns true.
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1m, true);
                    ((IDocCompraLin)toLinea)._UsaSeries = true;
                    Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                    _nUnidades = 1;
                }
            }
            else
            {
                lcMensaje = "La serie ya existe. No se permite operar con ella";

                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
                // Units and serial count are zeroed while _UsaSeries stays true, so the line
                // remains serial-controlled.
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0m, true);
                ((IDocCompraLin)toLinea)._UsaSeries = true;
                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                _nUnidades = 0;
            }

            return true;
        }

        #endregion

    }
}
