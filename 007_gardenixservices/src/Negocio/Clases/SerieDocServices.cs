/*
 * Links serial numbers to the lines and headers of service sales documents, and assigns a serial
 * to a point-of-sale line. Each per-serial operation opens a short-lived SerieServices for that
 * serial in a using block. It then takes either the return path (abono) or the sale path, chosen
 * by a flag or by the serial's own _EsUnAbono. Whole-line operations read the line's serial rows
 * through _ConsultarVenser and then loop, batch SQL or sum costs over them. The second class
 * checks the serial's availability and warehouse, writes units of 1 or 0 back onto the line, and
 * shows a message box on each refusal.
 */
using gardenix.services.Visual.Forms;
using gardenix.services.Visual.UserControls;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.serie;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static gardenix.services.Negocio.Clases.ServiceMateriales;
using Services = gardenix.services.Negocio.Documentos.Services;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Negocio.Clases
{
    /// <summary>
    /// Builds on SerieServices, so _Serie, cliente and _Error_Message used below are inherited
    /// instance state that some methods overwrite before they build queries.
    /// </summary>
    public class SerieDocServices : SerieServices, ILinVenDetOperable, IVentasExtendidas
    {
        public SerieDocServices(string tcSerie, IDocumentLinea toDocumentoLinea = null) : base(tcSerie, toDocumentoLinea) { }

        public SerieDocServices() { }

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: article, then purchase date, then availability, and the
        /// first failure returns with tcMensaje set. On success tcMensaje is left as passed in. A
        /// sale accepts only an available serial. A return accepts only a serial that is already
        /// unavailable and also passes the customer check. For example, returning a serial that is
        /// still available fails with the "no esta dada de baja" message.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? tlDisponible;
            SerieInfo loSerie = new SerieInfo(tcValor);

            if (!loSerie._ValidarArticulo(toLinea))
            {
                tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." + Environment.NewLine + "Serie: {0}", tcValor);
                return false;
            }

            if (!loSerie._ValidarFechaCompra(toLinea))
            {
                tcMensaje = "La serie introducida tiene una fecha de alta posterior al documento. " + Environment.NewLine + " Serie: " + tcValor;
                return false;
            }

            // Three states: null means the serial was not found, true means available, false means
            // out of stock (dado de baja).
            tlDisponible = loSerie._Disponible;
            if (tlDisponible.HasValue)
            {
                if (!tlAbono)
                {
                    if (tlDisponible == true)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "La serie introducida esta dada de baja.";
                        return false;
                    }
                }
                else
                {

                    if (tlDisponible == false)
                    {
                        // The line is cast with as, so a line that is not an IDocVentaLin reaches
                        // _ValidarCliente as null.
                        if (!loSerie._ValidarCliente(toLinea as IDocVentaLin))
                        {
                            tcMensaje = string.Format("La serie introducida no pertenece a este cliente." + Environment.NewLine + "Serie: {0}", tcValor);
                            return false;
                        }

                        return true;
                    }
                    else
                    {
                        tcMensaje = "La serie introducida no esta dada de baja.";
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

        /// <summary>
        /// Takes the return-cancel path if either the caller's flag or the serial itself says
        /// abono; otherwise it cancels the sale link.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, Object sender = null)
        {
            bool llOk = false;
            using (SerieServices objSerie = new SerieServices(tcSerie, toLinea))
            {
	            if (tlAbono || objSerie._EsUnAbono() == true)
	            {
		            llOk = objSerie._Cancelar_Abono_Serie(null);
	            }
	            else
	            {
		            llOk = objSerie._Cancelar_Service_Serie(null);
	            }
            }

            return llOk;
        }

        /// <summary>
        /// Fills tdtDatos with the line's serial rows; the as cast passes null for lines that do
        /// not implement IDocumentoLineaExtensiones.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            bool llOk = false;
            llOk = _ConsultarVenser(toLinea as IDocumentoLineaExtensiones, ref tdtDatos);
            return llOk;
        }

        /// <summary>
        /// A serial newly entered on a line: the direction is decided by the serial's own
        /// _EsUnAbono, not by the line.
        /// </summary>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, Object sender = null)
        {
            bool llOk = false;
            using (SerieServices objSerie = new SerieServices(tcSerie, toLinea))
            {
	            if (objSerie._EsUnAbono() == true)
	            {
		            llOk = objSerie._Abonar_Serie(toLinea);
	            }
	            else
	            {
		            llOk = objSerie._Service_Serie(toLinea);
	            }
            }

            return llOk;
        }

        /// <summary>
        /// Both the cancel of the old serial and the apply of the new one always run, and the
        /// result is true only if both succeed. For example, old cancel false and new apply true
        /// gives false even though the new serial was applied. The branch is chosen by the new
        /// serial, and the old serial is cancelled with the same kind.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, Object sender = null)
        {
            bool llOk = false;
            using (SerieServices objNewSerie = new SerieServices(toSeries._NewVal.ToString(), toLinea), objOldSerie = new SerieServices(toSeries._OldVal.ToString(), toLinea))
            {
                if (objNewSerie._EsUnAbono() == true)
                {
                    llOk = objOldSerie._Cancelar_Abono_Serie(null);
                    llOk = objNewSerie._Abonar_Serie(toLinea) && llOk;
                }
                else
                {
                    llOk = objOldSerie._Cancelar_Service_Serie(null);
                    llOk = objNewSerie._Service_Serie(toLinea) && llOk;
                }

            }

            return llOk;
        }

        /// <summary>
        /// Removes a serial from a line, undoing a return or a sale according to the serial's
        /// _EsUnAbono.
        /// </summary>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, Object sender = null)
        {
            bool llOk = false;
            using (SerieServices objSerie = new SerieServices(tcSerie, toLinea))
            {
                if (objSerie._EsUnAbono() == true)
                {
                    llOk = objSerie._Cancelar_Abono_Serie(null);
                }
                else
                {
                    llOk = objSerie._Cancelar_Service_Serie(null);
                }

            }

            return llOk;
        }

        /// <summary>
        /// Header-level link with no line. The instance's cliente is copied to the helper first,
        /// and a serial that reports abono is refused with false.
        /// </summary>
        public bool _Save_Cabecera_NullToValue(string tcSerie, string tcEmpresa, string tcNumero, string tcLetra)
        {
            bool llOk = false;
            using (SerieServices objSerie = new SerieServices(tcSerie, null))
            {
	            objSerie.cliente = this.cliente;

	            if (objSerie._EsUnAbono() == true)
	            {
		            llOk = false;
	            }
	            else
	            {
		            llOk = objSerie._ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
	            }
            }
            return llOk;
        }

        /// <summary>
        /// Header-level unlink, with the same cliente copy and the same refusal of abono serials as
        /// the link.
        /// </summary>
        public bool _Save_Cabecera_ValueToNull(string tcSerie, string tcEmpresa, string tcNumero, string tcLetra)
        {
            bool llOk = false;
            using (SerieServices objSerie = new SerieServices(tcSerie, null))
            {
	            objSerie.cliente = this.cliente;

	            if (objSerie._EsUnAbono() == true)
	            {
		            llOk = false;
	            }
	            else
	            {
		            llOk = objSerie._Cancelar_ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
	            }
            }

            return llOk;
        }

        /// <summary>
        /// The short-circuit &amp;&amp; means the new header link is attempted only if removing the
        /// old one succeeded.
        /// </summary>
        public bool _Save_Cabecera_ValueToValue(string tcSerieOld, string tcSerie, string tcEmpresa, string tcNumero, string tcLetra)
        {
            // Eliminamos la referencia anterior
            bool llOk = _Save_Cabecera_ValueToNull(tcSerieOld, tcEmpresa, tcNumero, tcLetra);

            // Creamos la nueva
            llOk = llOk && _Save_Cabecera_NullToValue(tcSerie, tcEmpresa, tcNumero, tcLetra);

            return llOk;
        }

        #region commonMethods
        /// <summary>
        /// Counts COMPRAS rows that match a SERSER row for this line's company, delivery note,
        /// letter and line number. The filters on SERSER columns in WHERE leave only matched rows.
        /// Returns true only when the query runs and the count is zero.
        /// </summary>
        static bool _Comprobaciones_Borrado_Series_Lineal(IDocVentaLin toLinea)
        {
            string lcSql = "";
            DataTable ldtDatos = new DataTable();
            bool llOk = false;

            // Any quantity below 0.1 counts as a return. For example, 0 or -1 gives true and 1
            // gives false. Return lines look for serials marked BAJA='S', and sale lines for
            // serials not so marked.
            bool llAbono = toLinea._Unidades < Convert.ToDecimal(0.1);

            lcSql = ("SELECT COUNT(COMPRAS.EMPRESA) AS CONTA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " LEFT JOIN " + DB.SQLDatabase("SERVICES", "SERSER")+ " SERSER ON COMPRAS.SERIE = SERSER.SERIE " + "WHERE SERSER.EMPRESA = " 
                        + DB.SQLString(toLinea._Empresa)
                        + " AND SERSER.ALBARAN = "
                        + DB.SQLString(toLinea._Numero)
                        + " AND SERSER.LETRA = "
                        + DB.SQLString(toLinea._Letra)
                        + " AND SERSER.LINEA = "
                        + DB.SQLString(toLinea._LineaReal));
            if(llAbono)
            {
                lcSql += " AND COMPRAS.BAJA = 'S' ";
            }
            else
            {
                lcSql += " AND COMPRAS.BAJA <> 'S' ";
            }

            llOk = DB.SQLExec(lcSql, ref ldtDatos);

            if(llOk)
            {
                // COUNT yields exactly one row, so Rows[0] is present whenever the query succeeds.
                llOk = Convert.ToInt32(ldtDatos.Rows[0]["CONTA"]) == 0;
            }

            return llOk;
        }

        /// <summary>
        /// Opens the serial editor modally; toPadre must be a
        /// LinVenDetServices&lt;LinVenDetSeriesServices&gt; or the cast throws. Always returns
        /// true.
        /// </summary>
        public bool _Show(Object toPadre, IDocumentLinea toLinea)
        {
            new frmServiceSeries { _LinVenDetSeries = (LinVenDetServices<LinVenDetSeriesServices>)toPadre }._ShowDialog();
            return true;
        }

        /// <summary>
        /// Same editor with a read-only option. When the line's document service is linked to a
        /// form, the form then repaints the line's serials.
        /// </summary>
        public bool _Show(Object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
	        new frmServiceSeries { _ReadOnly = tlReadOnly, _LinVenDetSeries = (LinVenDetServices<LinVenDetSeriesServices>)toPadre }._ShowDialog();

            Linia loLinea = toLinea as Linia;
            if(loLinea._DocService != null && loLinea._DocService._LinkForm)
            {
	            // dynamic binds _Pintar_Series at run time, so a form without that method fails
	            // only when this line runs.
	            dynamic loFormPadre = loLinea._DocService._FormMante;
                loFormPadre._Pintar_Series(null, loLinea._Linea);
            }
            return true;
        }

        /// <summary>
        /// Stores the serial on the instance before delegating the SERSER position update for
        /// tcNumero.
        /// </summary>
        public bool _ActualizarPosicionTabla(String tcSerie, string tcNumero, brinoria.interficies.IDocumentLinea toLinea)
        {
            this._Serie = tcSerie;
            return _ActualizarPosicionTabla_Serser(tcNumero, toLinea);
        }

        public bool _Delete(IDocVentaLin toLinea, bool tlAbono)
        {
            return _Eliminar_Series_Venta_Bloque(toLinea, tlAbono);
        }

        /// <summary>
        /// Returns false for a null line or a failed read. A read with no rows returns true and
        /// runs nothing.
        /// </summary>
        private bool _Eliminar_Series_Venta_Bloque(IDocVentaLin toLinea, bool tlAbono)
        {
            StringBuilder lcSql = new StringBuilder();
            DataTable ldt = new DataTable();
            bool llOk = false;
            if (toLinea == null)
                return llOk;

            llOk = (_ConsultarVenser(toLinea as IDocumentoLineaExtensiones, ref ldt));
            if (llOk)
            {
                if (ldt.Rows.Count > 0)
                {
                    if (tlAbono)
                    {
                        foreach (DataRow ldr in ldt.Rows)
                        {
                            // _Serie must be set before each query is built, because the query
                            // text is produced from instance state. After the loop it is left
                            // holding the last row's serial.
                            this._Serie = ldr["serie"].ToString().Trim();
                            lcSql.Append(ObtenerQuery_Cancelar_Abono_Serie(toLinea));
                        }
                    }
                    else
                    {
                        foreach (DataRow ldr in ldt.Rows)
                        {
                            this._Serie = ldr["serie"].ToString().Trim();
                            lcSql.Append(ObtenerQuery_Cancelar_Service_Serie(toLinea));
                        }
                    }

                    // The batch runs on a started but unawaited task, so the returned value
                    // reflects only the read and not the outcome of the SQL.
                    Task loTask = new Task(delegate {
                        DB.SQLExec(lcSql.ToString());
                    });

                    loTask.Start();
                }
            }

            return llOk;
        }

        public bool _Obtener_Detalle(IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            return _ConsultarVenser(toLinea as IDocumentoLineaExtensiones, ref tdtResultados);
        }

        /// <summary>
        /// Only a change of article to a different code is refused, using a case-sensitive
        /// comparison. Every other field or value is allowed, and toValue must be a string when the
        /// field is Articulo.
        /// </summary>
        public bool _Operacion_Permitida(IDocVentaLin toLinea, CampsDocVentaLin teCampo, Object toValue, ref string tcMensajeRespuesta)
        {
            if (teCampo == CampsDocVentaLin.Articulo && String.Compare(toLinea._Articulo, (string)toValue) != 0)
            {
                tcMensajeRespuesta = "No se permite modificar el articulo, trabaja con series. " + Environment.NewLine
                                + "Pruebe a borrar el articulo e introducir uno de nuevo.";
                return false;
            }


            return true;
        }

        /// <summary>
        /// Despite the variable name, true here means deletion is allowed, because no matching
        /// serial rows were found.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocVentaLin toLinea)
        {
            bool llError = false;

            llError = _Comprobaciones_Borrado_Series_Lineal(toLinea);

            return llError;
        }

        /// <summary>
        /// Acts only on the Unidades field and returns true exactly in that case. It loads the
        /// serial window for the line, updates the TPV facturable flag, shows the window and copies
        /// back the inherited error message.
        /// </summary>
        public bool _Show(IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, Object toRestricciones, ref string tcMensajeError)
        {
            bool llEsVentasExt = false;

            if (teCampo == CampsDocVentaLin.Unidades)
            {
                LinVenDetServices<LinVenDetSeriesServices> loVentana;

                loVentana = new LinVenDetServices<LinVenDetSeriesServices>();
                loVentana._Lineas = toLinea;
                loVentana._Load();
                if (toLinea is obveVanLinTPV && Convert.ToDecimal(toValue) != Convert.ToDecimal(0.1))
                {
                    // The line is facturable when the integer quantity, sign ignored, equals the
                    // number of non-empty loaded codes. For example, 3 with three codes or -2 with
                    // two codes is facturable. 3 with one code is not, so the document's
                    // facturable state is re-evaluated.
                    bool llLineaFacturable = (Math.Abs(Convert.ToInt32(toValue))) == loVentana._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo));
                    ((obveVanLinTPV)toLinea)._LineaFacturable = llLineaFacturable;
                    if(!llLineaFacturable)
                    {
                        ((obveVanLinTPV)toLinea)._Evaluar_Documento_Facturable();
                    }
                }

                loVentana._Show();

                tcMensajeError = this._Error_Message;
                llEsVentasExt = true;
            }

            return llEsVentasExt;
        }

        public bool _Update(IDocVentaLin toLinea)
        {
            // The single-line overload is not supported; header changes go through the overload
            // below.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Date and customer changes are applied using only the first line (null if there are no
        /// lines). Every other header field returns true without doing anything.
        /// </summary>
        public bool _Update(IDocVentaCab toCabecera, IEnumerable<IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue)
        {
            bool llOk = true;
            //Servicios
            if (teCampo == CampsDocVentaCab.Fecha)
            {
                return _Actualizar_Fecha_Venta(toLineas.FirstOrDefault());
            }
            else if (teCampo == CampsDocVentaCab.Cliente)
            {
                return _ActualizarCliente(toLineas.FirstOrDefault());
            }

            return llOk;
        }

        /// <summary>
        /// Sets the line cost to the sum of its serials' costs divided by the line units. For
        /// example, serials costing 40 and 60 on 2 units give a cost of 50. Returns false and
        /// leaves the cost unchanged when there are no serials, the total is zero or the units are
        /// zero.
        /// </summary>
        public bool _ObtenerCosteLinea(IDocVentaLin toLinea)
        {
            Stopwatch loStopWatch = new Stopwatch(); loStopWatch.Start();
            // This loop spins with no sleep while line processes are running. After 10 seconds it
            // gives up and goes on, writing a trace only when a debugger is attached.
            while (!ProcesosLinVen<LinVenDetSeriesServices>._NoHayProcesosEnCurso(toLinea))
            {
	            if (loStopWatch.ElapsedMilliseconds > 10000)
	            {
		            Trace.WriteLineIf(Debugger.IsAttached, $"SerieDocServices => _ObtenerCosteLinea => Espera demasiado larga: {loStopWatch.ElapsedMilliseconds}, saltando control");
		            break;
	            }
            }
            loStopWatch.Stop();

            DataTable ldt = new DataTable();
            if (_Obtener_Detalle(toLinea, ref ldt) && ldt.Rows.Count > 0)
            {
                decimal lnCoste = 0.0M;
                // Blank serial values are skipped, and trailing spaces are trimmed before each
                // cost lookup.
                List<string> loSeries = ldt.AsEnumerable()
	                .Where(loEle => String.IsNullOrWhiteSpace(loEle.Field<string>("SERIE")) == false)
	                .Select(loEle => loEle.Field<string>("SERIE").TrimEnd()).ToList();

                if (loSeries.Any())
                {
                    loSeries.ForEach(delegate (string lcSerie)
                    {
		                var loServe = new SerieServices(lcSerie, null);
		                lnCoste += loServe._Coste();
                    });

	                if (lnCoste!=default(decimal) && ((Linia)toLinea)._Unidades != decimal.Zero)
	                {
		                ((Linia)toLinea)._Coste = lnCoste / ((Linia)toLinea)._Unidades;
                        return true;
	                }
                }
            }

            return false;
        }

        /// <summary>
        /// Queues the COMPRAS document change and a header history record, then transfers each
        /// line's serials one by one right away. Finally it appends the SERSER move to the new
        /// company and number and runs the queued SQL in a single call.
        /// </summary>
        public bool _Traspasar_AllSeries_Service_AEmpresa(Services fromDocum, string toEmpresa, string toNumero)
        {
            var lcSql = string.Empty;
            var llOk = true;

            lcSql += ObtenerQueryCompras(eOperacionesCompras.Cambiar_Documento,
                fromDocum._Serie, toEmpresa, toNumero, fromDocum._Letra);

            // The history document number is the target number followed by the source document's
            // letter.
            lcSql += ObtenerQueryHisserie(eOperacionesHisserie.Traspaso_Empresa, toEmpresa, toNumero + fromDocum._Letra,
                Convert.ToDecimal(0), "", "*CABECERA*", false);

            foreach (Linia item in fromDocum._Materiales)
            {
                DataTable ldtLinea = new DataTable();
                if (item.__Obtener_Detalle(ref ldtLinea))
                {
                    foreach (var series in ldtLinea.Rows)
                    {
                        using (SerieServices objSerie = new SerieServices(((DataRow)series)["Serie"].ToString(), item))
                        {
                            // llOk is reassigned on every serial, so the final SQL depends on the
                            // result of the last serial processed.
                            llOk = objSerie._Traspasar_Serie_AEmpresa(toEmpresa, toNumero);
                        }
                    }
                }
            }

            if (llOk)
            {
                // Letter and line numbers are kept; only the company and delivery-note number of
                // the SERSER rows change.
                lcSql += (" Update " + DB.SQLDatabase("SERVICES", "SERSER") + " Set EMPRESA = " + DB.SQLString(toEmpresa)
                    + ", ALBARAN = " + DB.SQLString(toNumero) + " WHERE EMPRESA = " + DB.SQLString(fromDocum._Empresa)
                    + " AND ALBARAN = " + DB.SQLString(fromDocum._Numero) + " AND LETRA = " + DB.SQLString(fromDocum._Letra) + "; ");


                llOk = DB.SQLExec(lcSql);
            }

            return llOk;
        }

        /// <summary>
        /// Transfers every serial of the source line to a TPV-service target line, with each helper
        /// bound to the target. The result follows the last serial transferred and stays false when
        /// the line has no serial rows.
        /// </summary>
        public bool _Traspasar_AllSeries_Linea_AAlbarán(Linia fromLinea, Services.obveVanLinTPV_Services toLinea)
        {
            var lcSql = string.Empty;
            var llOk = false;
            DataTable ldtLinea = new DataTable();
            

            if (fromLinea.__Obtener_Detalle(ref ldtLinea))
            {
                foreach (var series in ldtLinea.Rows)
                {
                    using (SerieServices objSerie = new SerieServices(((DataRow)series)["Serie"].ToString(), toLinea))
                    {
                        llOk = objSerie._Traspasar_Serie_AAlbarán(fromLinea, toLinea);
                    }
                }
            }

            if (llOk)
                llOk = DB.SQLExec(lcSql);

            return llOk;
        }

        /// <summary>
        /// Same transfer for a stock-regularisation article line; the target type selects which
        /// _Traspasar_Serie_AAlbarán overload runs.
        /// </summary>
        public bool _Traspasar_AllSeries_Linea_AAlbarán(Linia fromLinea, StockAlbRegulari.ArticuloStockAlbRegulari toLinea)
        {
            var lcSql = string.Empty;
            var llOk = false;
            DataTable ldtLinea = new DataTable();


            if (fromLinea.__Obtener_Detalle(ref ldtLinea))
            {
                foreach (var series in ldtLinea.Rows)
                {
                    using (SerieServices objSerie = new SerieServices(((DataRow)series)["Serie"].ToString(), toLinea))
                    {
                        llOk = objSerie._Traspasar_Serie_AAlbarán(fromLinea, toLinea);
                    }
                }
            }

            if (llOk)
                llOk = DB.SQLExec(lcSql);

            return llOk;
        }

        /// <summary>
        /// Same transfer for a plain TPV line.
        /// </summary>
        public bool _Traspasar_AllSeries_Linea_AAlbarán(Linia fromLinea, obveVanLinTPV toLinea)
        {
            var lcSql = string.Empty;
            var llOk = false;
            DataTable ldtLinea = new DataTable();


            if (fromLinea.__Obtener_Detalle(ref ldtLinea))
            {
                foreach (var series in ldtLinea.Rows)
                {
                    using (SerieServices objSerie = new SerieServices(((DataRow)series)["Serie"].ToString(), toLinea))
                    {
                        llOk = objSerie._Traspasar_Serie_AAlbarán(fromLinea, toLinea);
                    }
                }
            }

            if (llOk)
                llOk = DB.SQLExec(lcSql);

            return llOk;
        }
        #endregion

    }

    /// <summary>
    /// Keeps in _nUnidades the units from the last assignment: 1 after a successful sale and 0
    /// after a refusal. It is not changed on a warehouse mismatch or when _Vender_Serie fails.
    /// </summary>
    public class _Asignar_Articulos_SerieDocServices_Behaviour : IValidadorSerie
    {
        Decimal _nUnidades;
        public decimal _Unidades
        {
            get
            {
                return _nUnidades;
            }
            set
            {
                _nUnidades = value;
            }
        }

        /// <summary>
        /// Steps run in order: the series subscription check, then availability, then on the
        /// available path the warehouse match and the sale. A serial that is unavailable or not
        /// found resets the line units to 0. The method returns true on the available path once the
        /// warehouse matches, whether or not _Vender_Serie succeeded.
        /// </summary>
        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            String lcMensaje = String.Empty;
            bool? tlDisponible;
            if (!ExtensionesOperacionesExtendidas.__Suscripcion_Valida(toLinea as obveVanLinTPV, eTipoExtension.series, ref lcMensaje))
            {
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", Convert.ToDecimal(0), true);
                this._nUnidades = 0;
                return false;
            }

            tlDisponible = toSerie._Disponible();
            if (tlDisponible == true)
            {
                // An exact string comparison, so differences in padding or case in the ALMACEN
                // value count as a mismatch.
                if (toSerie._Campo("ALMACEN").ToString() != toLinea._Almacen)
                {
                    FUNCTIONS._MessageBox("El almacén donde se encuentra la serie no corresponde al almacén del documento.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (toSerie._Vender_Serie(toLinea))
                {
	                // A sold serial always accounts for exactly one unit, so units and
	                // units-with-serial are both set to 1.
	                Serie._UpdateSilentLinea(toLinea, "_nUnidades", Convert.ToDecimal(1), true);
	                ((IDocVentaLin)toLinea)._UsaSeries = true;
	                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
	                this._nUnidades = 1;
                }

            }
            else if (tlDisponible == false)
            {
                lcMensaje = (toSerie is Montaje ? "El montaje" : "La serie") + " no esta disponible, no se permiten operaraciones de venta";
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);

                ((IDocVentaLin)toLinea)._UsaSeries = true;

                Serie._UpdateSilentLinea(toLinea, "_nUnidades", Convert.ToDecimal(0), true);
                this._nUnidades = 0;
                return false;
            }
            else
            {
                lcMensaje = (toSerie is Montaje ? "El montaje" : "La serie") + " no existe, no se permiten operaraciones de venta";
                // The dialog offers OK and Cancel, but the choice is not read; the line is reset
                // either way.
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

	            Serie._UpdateSilentLinea(toLinea, "_nUnidades", Convert.ToDecimal(0), true);

                ((IDocVentaLin)toLinea)._UsaSeries = true;
                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                this._nUnidades = 0;
                return false;
            }

            // Recalculation of the TPV lines is reached only on the available path that passes the
            // warehouse check.
            if (toLinea is obveVanLinTPV)
            {
                ((obveVanLinTPV)toLinea)._Recalcular_Lineas();
            }

            return true;
        }

    }
}
