/*
 * Ties serial numbers to production document lines. It loads a line's serials through
 * LinVenDet<LinVenDetSeries>, shows them in the frmVentaSeries dialog, keeps the line's units
 * equal to the signed count of non-empty serials and can rebuild cost from those serials. Serial
 * reads query the GESTION PRODUSER table by company, document number, article and the absolute
 * line number, so a negative (credit) line number matches the positive rows. Saving, replacing or
 * clearing a serial value builds a short-lived SerieDocProduccion for that code and line, consumes
 * or cancels its consumption in production, then disposes it.
 */
namespace brinoria.serie
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using brinoria.ewbase;
    using brinoria.db;
    using brinoria.functions;
    using brinoria.docventatpv;
    using brinoria.interficies;

 

/// <summary>
/// Implements the production-line contract and the serial-detail contract on top of Serie; the
/// constructors pass the serial code and line straight to the base.
/// </summary>
public class SerieDocProduccion : Serie, brinoria.interficies.IFabricacionExtendidas , ILinVenDetOperable
    {
        public SerieDocProduccion() : base() { }
        public SerieDocProduccion(string tcSerie, IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin) { }



        /// <summary>
        /// Deletes the serial details loaded for the line; the result is the success flag of that
        /// batch delete.
        /// </summary>
        public bool _Delete(IDocLineaFabricacion toLinea)
        {
            return _Eliminar_Series_Produser(toLinea);
        }

        /// <summary>
        /// Reacts to an edit on a line field. Unidades opens the serial dialog and then reconciles
        /// units and cost, and Coste only rebuilds cost. Only the Unidades branch returns true;
        /// Coste and every other field return false.
        /// </summary>
        public bool _Show(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llRetorno = false;
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:                    
                    var loSeriesLinVenDet = this.CargarDatosLinea(toLinea);
                    
                    // A null value switches this instance to read-only before the dialog opens.
                    if (toValue == null)
                        this._ReadOnly = true;

                    if (this._ReadOnly) loSeriesLinVenDet._Show(true);
                    else loSeriesLinVenDet._Show();

                    /// Comparar las unidades
                    int lnFactor = 1;
                    // The sign follows the line's units, so a credit line with negative units is
                    // compared against a negative serial count.
                    if (toLinea._Unidades < 0) lnFactor = -1;

                    // Only serials with a non-empty code count, so blank rows left in the dialog
                    // are ignored. Three rows, one blank, on a positive line give 2.
                    decimal lnUnidadesSeries = lnFactor * loSeriesLinVenDet._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                    // When the counts differ, the units are overwritten silently with the signed
                    // count. A -3 line left with two serials becomes -2.
                    if (toLinea._Unidades != lnUnidadesSeries)
                    {
                        Dictionary<string, object> loDatosActualizar = new Dictionary<string, object>();                        
                        decimal lnUnidadesReales = lnFactor * loSeriesLinVenDet._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                        // The new count is written through _UpdateSilent under the
                        // "_privateUnidades" key rather than through the _Unidades property.
                        loDatosActualizar.Add("_privateUnidades", lnUnidadesReales);
                        toLinea._UpdateSilent(loDatosActualizar);

                    }
                    // The message handed back comes from this instance's _Error_Message, not from
                    // the dialog object.
                    tcMensajeError = this._Error_Message;
                    llRetorno = true;

                    //recalcular costes en caso de series
                    if(this._llNuevoCalculo)
                    {
                        // With _llNuevoCalculo on, cost is rebuilt from the same non-empty codes
                        // and written to "_privateCoste".
                        var llcSeries = loSeriesLinVenDet._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).Select(s => s._Codigo).ToList<string>();
                        AplicarCostesEspecificosLinea(toLinea, llcSeries, "_privateCoste", true);
                    }                   
                    
                    break;
                case eCampoDocumentLinea.Coste:
                    if (this._llNuevoCalculo)
                    {
                        // A line with zero units skips the reload and keeps its current cost.
                        if (!toLinea._Unidades.Equals(0)) {

                            var loSeriesLinVenDetCoste = this.CargarDatosLinea(toLinea);

                            var llcSeriesCoste = loSeriesLinVenDetCoste._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).Select(s => s._Codigo).ToList<string>();
                            AplicarCostesEspecificosLinea(toLinea, llcSeriesCoste, "_privateCoste", true);
                        }

                        
                    }
                    break;
                default:
                    break;
            }
            return llRetorno;
        }

        /// <summary>
        /// Creates a serial detail holder bound to the line and loads its rows before returning it;
        /// callers then read _lisCodigos.
        /// </summary>
        private LinVenDet<LinVenDetSeries> CargarDatosLinea(IDocLineaFabricacion toLinea)
        {
            var loSeriesLinVenDet = new LinVenDet<LinVenDetSeries>() { _Lineas = toLinea };
            loSeriesLinVenDet._Load();
            return loSeriesLinVenDet;
        }


        public bool _Update(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        /// <summary>
        /// Serials never block deleting or opening the line here.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            return true;
        }

        /// <summary>
        /// Fills tdtResultados with the line's PRODUSER rows; _ObtenerCosteLinea reads the SERIE
        /// column from them.
        /// </summary>
        public bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            string lcSql = string.Empty;
            // Hay un caso, que el ABONO solo sea de los que estan creados como LIN_VEN_DET_SERIES..., se convierten en NEGATIVO los datos y se tiene que comparar con los que se han devuelto en el ABONO.
            int lnNumLinea = (toLinea._LineaReal < 0 ? (toLinea._LineaReal * (-1)) : toLinea._LineaReal);
            lcSql = $@"SELECT EMPRESA, ALBARAN, ARTICULO, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO {System.Environment.NewLine}" +
                    $@"FROM {DB.SQLDatabase("GESTION", "PRODUSER")} {System.Environment.NewLine}" +
                    $@"WHERE EMPRESA = {DB.SQLString(toLinea._Empresa)} AND ALBARAN  = {DB.SQLString(toLinea._Numero)} AND ARTICULO = {DB.SQLString(toLinea._Articulo)} AND LINEA    = {DB.SQLString(lnNumLinea)}";
            return DB.SQLExec(lcSql, ref tdtResultados);
        }

        /// <summary>
        /// Only a change of article is refused, with a message telling the user to delete the line
        /// and enter it again. The same article and every other field pass.
        /// </summary>
        public bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            switch (teCampo)
            {
                case eCampoDocumentLinea.Articulo:
                    if (string.Compare(toLinea._Articulo, (string)toValue) != 0)
                    {
                        tcMensajeRespuesta = $"No se permite modificar el artículo, trabaja con series. {System.Environment.NewLine}" +
                        $@"Pruebe a borrar el artículo e introducir uno de nuevo.";
                        return false;
                    }

                    break;
                default:
                    break;
            }

            return true;
        }


        /// <summary>
        /// Loads the line's serial details and deletes them as one batch.
        /// </summary>
        private bool _Eliminar_Series_Produser(IDocumentLinea toLinea)
        {
            var loSeriesLinVenDet = new LinVenDet<LinVenDetSeries>() { _Lineas = toLinea };
            loSeriesLinVenDet._Load();
            return loSeriesLinVenDet._Delete();
        }

        /// <summary>
        /// Override keyed by an explicit company and number; the article comes from this instance's
        /// _oDocLin, not from a parameter.
        /// </summary>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable tdDatos)
        {
            string lcSql = string.Empty;
            // Hay un caso, que el ABONO solo sea de los que estan creados como LIN_VEN_DET_SERIES..., se convierten en NEGATIVO los datos y se tiene que comparar con los que se han devuelto en el ABONO.
            int lnNumLinea = (tnLinea < 0 ? (tnLinea * (-1)) : tnLinea);
            lcSql = $@"SELECT EMPRESA, ALBARAN, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO, ARTICULO, FECHALOG FROM {DB.SQLDatabase("GESTION", "PRODUSER")} WHERE EMPRESA = {DB.SQLString(tcEmpresa)} " +
                    $@"AND ALBARAN  = {DB.SQLString(tcNumero)} AND ARTICULO   = {DB.SQLString(this._oDocLin._Articulo)}" +$@" AND LINEA   = {DB.SQLString(lnNumLinea)}";            

            return DB.SQLExec(lcSql, ref tdDatos);
        }

        /// <summary>
        /// A null line returns false without querying. Passing false for tlFiltrarLineas widens the
        /// search to every line of the document for that article, and a non-blank tcSerie narrows
        /// it to one serial.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string lcSql = string.Empty;
            bool llRetorno = false;
            // Hay un caso, que el ABONO solo sea de los que estan creados como LIN_VEN_DET_SERIES..., se convierten en NEGATIVO los datos y se tiene que comparar con los que se han devuelto en el ABONO.
            if (toLinea == null) return llRetorno;
            int lnNumLinea = (toLinea._LineaReal < 0 ? (toLinea._LineaReal * (-1)) : toLinea._LineaReal);
            lcSql = $@"SELECT EMPRESA, ALBARAN, LINEA, SERIE, LOTE, UBICA, NUMERO, MODELO, ARTICULO, FECHALOG FROM {DB.SQLDatabase("GESTION", "PRODUSER")} WHERE EMPRESA = {DB.SQLString(toLinea._Empresa)} " +
                    $@"AND ALBARAN  = {DB.SQLString(toLinea._Numero)} AND ARTICULO   = {DB.SQLString(toLinea._Articulo)}";
            if(tlFiltrarLineas) lcSql += $@" AND LINEA   = {DB.SQLString(lnNumLinea)}";
            if (!string.IsNullOrWhiteSpace(tcSerie)) lcSql += $@" AND SERIE   = {DB.SQLString(tcSerie)}";
            llRetorno = DB.SQLExec(lcSql, ref tdtDatos);
            return llRetorno;
        }

        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea = null)
        {
            return _ActualizarPosicionTabla_Produser(tcNumero, toLinea);
        }

        /// <summary>
        /// Sets the line's cost to the mean of its serials' stored costs, so serials costing 10 and
        /// 20 give 15. It first waits for serial processes on the line to finish and then reads the
        /// PRODUSER rows. It returns false with the cost untouched when there are no rows, no
        /// serial codes or a total of zero.
        /// </summary>
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            var loTime = new Stopwatch();

            loTime.Start();
            bool llNoHayProcesosAbiertos = false;
            // Each pass asks ProcesosLinVen again. After 10000 ms the wait ends even if processes
            // are still open, and the cost is read anyway.
            while (!llNoHayProcesosAbiertos)
            {
                llNoHayProcesosAbiertos= ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);

                if(loTime.ElapsedMilliseconds > 10000)
                {
                    Trace.WriteLineIf(Debugger.IsAttached, $"SerieDocProduccion => _ObtenerCosteLinea => Espera demasiado larga: { loTime.ElapsedMilliseconds}, saltando control");
                    break;
                }
            }
            loTime.Stop();

            var ldtResultados = new DataTable();
            if(this._Obtener_Detalle(toLinea, ref ldtResultados))
            { 
                if(ldtResultados.Rows.Count > 0)
                {
                    var costePorSerie = 0.0M;
                    // Trailing spaces are trimmed from each SERIE value before it is used to build
                    // a Serie.
                    var lcSerieLineas = ldtResultados.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("SERIE"))).Select(loEle => loEle.Field<string>("SERIE").TrimEnd()).ToList();

                    if(lcSerieLineas.Any())
                    {
                        lcSerieLineas.ForEach(lcSerie => { costePorSerie += new Serie(lcSerie)._Coste(); });

                        // A zero total counts as no cost data, so the line's cost is left
                        // unchanged.
                        if(costePorSerie!= 0.0M)
                        {
                            toLinea._Coste = costePorSerie / ((lcSerieLineas.Count == 0) ? 1 : lcSerieLineas.Count);
                            return true;
                        }
                    }
                    

                }
                

            }
            return false;
        }

        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre=false)
        {
            return true;
        }

        /// <summary>
        /// Reports no restricted list and leaves the ref list untouched.
        /// </summary>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            return false;
        }

        /// <summary>
        /// Checks a typed serial in a fixed order: it must belong to the line's article, be in the
        /// line's warehouse and then be available. The first failure sets tcMensaje and returns
        /// false.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            SerieInfo loSerie = new SerieInfo(tcValor);
            if(!loSerie._ValidarArticulo(toLinea))
            {
                tcMensaje = "La serie introducida no pertenece al artículo de la línea." + System.Environment.NewLine
                            + " Serie: "+ tcValor;
                return false;
            }

            if (!loSerie._ValidarAlmacen(toLinea))
            {
                tcMensaje = "La serie introducida no se encuentra en el almacén de la línea." + System.Environment.NewLine
                            + string.Format("Serie: {0}", tcValor);
                return false;
            }

            // _Disponible is a nullable flag: true accepts the serial, false means it has been
            // retired and null means it was not found.
            switch (loSerie._Disponible)
            {
                case true:
                    return true;
                case false:
                    tcMensaje = "La serie introducida está dada de baja.";
                    return false;
                case null:
                default:
                    tcMensaje = "La serie introducida no existe.";
                    return false;
            }
        }

        /// <summary>
        /// Removing a serial from the detail cancels its production consumption through a separate
        /// instance, which is disposed afterwards.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
           
            var loSerieDocProducion = new SerieDocProduccion(tcSerie, toLinea);
            bool llRetorno = loSerieDocProducion.CancelarConsumirSerieEnProduccion();
            loSerieDocProducion.Dispose();
            return llRetorno;
          
        }




        /// <summary>
        /// Filters to the line's own number, with no serial filter.
        /// </summary>
        public bool _ConsultarDatos(IDocLineaFabricacion toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            
            var loSerieDocProducion = new SerieDocProduccion(tcSerie, toLinea);
            bool llRetorno = loSerieDocProducion.ConsumirSerieEnProduccion(toLinea);
            loSerieDocProducion.Dispose();
            return llRetorno;
        }

        /// <summary>
        /// Replacing a serial first cancels the old code, then consumes the new one. The consume
        /// runs even when the cancel fails, and the result is true only when both succeed.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            
            // _NewVal and _OldVal are converted with ToString, so both must be non-null.
            var loSerieDocProducion = new SerieDocProduccion(toSeries._NewVal.ToString(), toLinea);
            var loSerieDocProducionOld = new SerieDocProduccion(toSeries._OldVal.ToString(), toLinea);


            bool llRetorno = false;

            llRetorno = loSerieDocProducionOld.CancelarConsumirSerieEnProduccion();

            llRetorno = (loSerieDocProducion.ConsumirSerieEnProduccion(toLinea) && llRetorno);

            loSerieDocProducion.Dispose();
            loSerieDocProducionOld.Dispose();
            return llRetorno;
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            var loSerieDocProducion = new SerieDocProduccion(tcSerie, toLinea);
            bool llRetorno = loSerieDocProducion.CancelarConsumirSerieEnProduccion();
            loSerieDocProducion.Dispose();
            return llRetorno;
        }

        /// <summary>
        /// toPadre must be the LinVenDet&lt;LinVenDetSeries&gt; that holds the line's serials,
        /// because the cast throws otherwise. The dialog is modal and the result is always true.
        /// </summary>
        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            var loFormSerieVenta = new brinoria.serie.Forms.frmVentaSeries();
            loFormSerieVenta._LinVenDetSeries = (LinVenDet<LinVenDetSeries>) toPadre;
            loFormSerieVenta._ShowDialog();
            return true;
        }

        /// <summary>
        /// Works like the other overload, but sets read-only mode before the dialog opens.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            var loFormSerieVenta = new brinoria.serie.Forms.frmVentaSeries();
            loFormSerieVenta._ReadOnly = tlReadOnly;
            loFormSerieVenta._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            loFormSerieVenta._ShowDialog();
            return true;
        }


        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // _Serie is set first because the shared update called by the override takes no serial
            // argument.
            this._Serie = tcSerie;
            return _ActualizarPosicionTabla_Produser(tcNumero, toLinea);
        }

        /// <summary>
        /// Uses the same filtering as the production-line overload: this line only, any serial.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }
    }

}
