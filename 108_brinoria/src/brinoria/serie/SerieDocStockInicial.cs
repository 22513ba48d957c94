/*
 * Manages serial numbers on initial-stock document lines: it registers, swaps or cancels a
 * serial's initial-stock entry, validates a serial before it is entered, opens the serial editor,
 * and checks whether lines can be deleted. Each constructor resolves an ISerieDocStockInicialDA
 * from the dependency injector, and that object handles counting, detail and consultation queries.
 * Editing units follows a fixed order: load the line's serial detail, show the dialog, then
 * recount and correct the units. The per-serial save methods create a separate
 * SerieDocStockInicial for each serial inside a using block, so it is disposed after its register
 * or cancel call.
 */
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global.DependencyInjection;
using brinoria.serie.DataAccess.Interfaces;
using brinoria.serie.Forms;
using velnetor;
using static velnetor.StockINI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace brinoria.serie
{
#region Serie_subclasses
    /// <summary>
    /// Serves two roles: line-level hooks for stock documents through IStockExt, and per-serial
    /// save and delete operations through ILinVenDetOperable.
    /// </summary>
    public class SerieDocStockInicial : Serie, IStockExt, ILinVenDetOperable {

        /// <summary>
        /// Set in both constructors; the count, detail and consultation methods below depend on it.
        /// </summary>
        private readonly ISerieDocStockInicialDA _SerieDocStockInicialDA = null;

        public SerieDocStockInicial()
            : base() {
            this._SerieDocStockInicialDA = DependencyInjector.Instance.Retrieve<ISerieDocStockInicialDA>();
        }

        /// <summary>
        /// Passes the serial code and the optional document line to the base Serie, then resolves
        /// the same data-access object as the parameterless constructor.
        /// </summary>
        public SerieDocStockInicial(string tcSerie, IDocumentLinea toDocVentaLin = null)
            : base(tcSerie, toDocVentaLin) {
            this._SerieDocStockInicialDA = DependencyInjector.Instance.Retrieve<ISerieDocStockInicialDA>();
        }

        public bool _Delete(IDocStockLinea toLinea) {

            return this._Eliminar_Series_StockInicial(toLinea);
        }


        #region IStockExt ///////////////

        /// <summary>
        /// The container is bound to the line, and _Load must run before _Delete so that it holds
        /// the line's serial rows when they are removed.
        /// </summary>
        private bool _Eliminar_Series_StockInicial(IDocStockLinea toLinea) {

            LinVenDet<LinVenDetSeries> loLinVenDet = new LinVenDet<LinVenDetSeries>
            {
                _Lineas = toLinea
            };

            loLinVenDet._Load();
            return loLinVenDet._Delete();
        }

        /// <summary>
        /// Only Unidades does any work; Coste and every other field return false. For Unidades the
        /// steps are: load the serial detail, open the dialog, recount the registered serials,
        /// correct the units if needed, then optionally recalculate costs.
        /// </summary>
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError) {
            bool lRetval = false;

            switch (teCampo) {

                case eCampoDocumentLinea.Unidades:
                    LinVenDet<LinVenDetSeries> loLinVenDetSeries = new LinVenDet<LinVenDetSeries>
                    {
                        _Lineas = toLinea
                    };

                    loLinVenDetSeries._Load();

                    bool llHayCambiosEnUnidades = false;
                    bool llAutomaticoConLogDiferencias = false;
                    // For automatic lines, this records before the dialog opens whether the stored
                    // units already differ from the counted serials; the correction step below
                    // uses that flag.
                    if (toLinea is ArticuloStockINI loArticuloStockINI &&
                        loArticuloStockINI._Automatico) {

                        llAutomaticoConLogDiferencias = true;
                        decimal _UnidadesRealesEnSeriesDocumento = this._SerieDocStockInicialDA.RecuentoSeriesAltaLinea(toLinea);

                        llHayCambiosEnUnidades = toLinea._Unidades != _UnidadesRealesEnSeriesDocumento;
                    }

                    // The dialog is modal, so the recount that follows sees whatever serials the
                    // user added or removed.
                    _Show(loLinVenDetSeries, toLinea);

                    decimal lUnidadesReales = this._SerieDocStockInicialDA.RecuentoSeriesAltaLinea(toLinea);
                    // Example: the line says 5 units and 3 serials are counted after the dialog,
                    // so the units are rewritten to 3. If the line is automatic and already
                    // differed before the dialog, the method returns true here and skips the
                    // correction, the error message and the cost step.
                    if (toLinea._Unidades != lUnidadesReales) {
                        #region Corrección unidades
                        // las unidades del documento eran incorrectas

                        // el escenario especial es que lo que cambie sean sólo las unidades
                        if (llAutomaticoConLogDiferencias && llHayCambiosEnUnidades) {
                            return true;
                        }

                        System.Collections.Generic.Dictionary<string, object> loCampos = new System.Collections.Generic.Dictionary<string, object>();

                        ewCampo loUnidades = new ewCampo();

                        // Old and new values are both the counted units, and _UpdateSilent
                        // receives only the _nUnidades field.
                        loUnidades._OldVal = loUnidades._NewVal = lUnidadesReales;

                        loCampos.Add("_nUnidades", loUnidades);

                        toLinea._UpdateSilent(loCampos);
                        #endregion
                    }

                    lRetval = true;
                    // Returns whatever error text the base Serie currently holds; this code does
                    // not clear it.
                    tcMensajeError = _Error_Message;

                    // When the base flag is on, the line's registered serial list is fetched once
                    // and specific costs are applied to three cost fields, one call per field.
                    bool llNuevoCalculoSeries = _llNuevoCalculo;

                    if (llNuevoCalculoSeries) {
                        List<string> lstSeriesXLinea = this._SerieDocStockInicialDA.DetalleSeriesAltaLinea(toLinea);

                        this.AplicarCostesEspecificosLinea(toLinea, lstSeriesXLinea, "_nPMStock");
                        this.AplicarCostesEspecificosLinea(toLinea, lstSeriesXLinea, "_nPMCompra");
                        this.AplicarCostesEspecificosLinea(toLinea, lstSeriesXLinea, "_nUltimoCoste");
                    }

                    break;

                case eCampoDocumentLinea.Coste:
                    break;
            }
            return lRetval;
        }

        /// <summary>
        /// Does no per-line update work and always reports success.
        /// </summary>
        public bool _Update(IDocStockLinea toLinea) {
            return true;
        }

        /// <summary>
        /// Deletion needs no serial process in progress and a passing sale/deposit check. Because
        /// of the short-circuit, the SQL check is skipped when processes are running. A failing SQL
        /// check returns false without setting _Error_Message.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocStockLinea toLinea) {

            bool llNoHayProcesosEnVuelo = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);

            if (!llNoHayProcesosEnVuelo) {
                _Error_Message = "Hay operaciones de series en curso. " + Environment.NewLine +
                                 "Debe esperar a que finalicen para proceder al borrado. ";
            }

            return llNoHayProcesosEnVuelo &&
                   _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados) {

            return _SerieDocStockInicialDA._Obtener_Detalle(toLinea, ref tdtResultados);

        }

        /// <summary>
        /// Only an Articulo change is checked; all other fields are allowed.
        /// </summary>
        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta) {
            //en stock inicial no se puede cambiar la unidades ya que se hacen en el _Show
            switch (teCampo) {
                //validacion del artículo
                case eCampoDocumentLinea.Articulo:
                    // Any change to the article is rejected, because an exact comparison that
                    // finds a difference returns nonzero.
                    if (string.Compare(toLinea._Articulo, (string)toValue) != 0) {
                        tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine +
                            "Pruebe a borrar el artículo e introducir uno de nuevo.";
                        return false;
                    }
                    if (!(toLinea is ArticuloStockINI loLine))
                        break;
                    // Looks for a different line object whose article, with trailing spaces
                    // trimmed, equals the value; finding one means the serialised article is
                    // duplicated in the document.
                    if (loLine._StockINI._Lineas.Count(l => !ReferenceEquals(l, loLine) && l._Articulo.TrimEnd().Equals((string)toValue)) > 0) {
                        tcMensajeRespuesta = "Este artículo que trabaja con series ya está incluido en el documento. ";
                        return false;
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Static counterpart of the instance count; it resolves a new data-access object on each
        /// call.
        /// </summary>
        public static decimal _RecuentoSeriesAltaLinea(IDocStockLinea toLinea) {
            return DependencyInjector.Instance.Retrieve<ISerieDocStockInicialDA>().RecuentoSeriesAltaLinea(toLinea);
        }

        /// <summary>
        /// Leaves the list untouched and returns false.
        /// </summary>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas) {
            return false;
        }

        /// <summary>
        /// Checks run in this order: availability, article, warehouse, purchase date. The first
        /// failure sets the message and returns false. A serial with no availability value is
        /// accepted here.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje) {
            bool? llDisponible = null;
            var loInfoSerie = new SerieInfo(tcValor);
            llDisponible = loInfoSerie._Disponible;
            if (!llDisponible.HasValue) {
                return true; //No existe la serie, saldrá otro mensaje al meterla
            }
            if (!llDisponible.GetValueOrDefault()) {
                tcMensaje = "La serie introducida está dada de baja." + Environment.NewLine +
                            " Serie: " + tcValor;
                return false;
            }

            if (!loInfoSerie._ValidarArticulo(toLinea)) {
                tcMensaje = "La serie introducida no pertenece al artículo de la línea." + Environment.NewLine +
                            " Serie: " + tcValor;
                return false;
            }

            if (!loInfoSerie._ValidarAlmacen(toLinea)) {
                tcMensaje = "La serie introducida no se encuentra en el almacén del documento." + Environment.NewLine +
                            " Serie: " + tcValor;
                return false;
            }

            if (!loInfoSerie._ValidarFechaCompra(toLinea)) {
                tcMensaje = "La serie introducida tiene una fecha de alta posterior al documento. " + Environment.NewLine +
                            " Serie: " + tcValor;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only a call whose sender is a LinVenDetSeries cancels the registration; any other sender
        /// does nothing and returns true. The elapsed time is traced only while a debugger is
        /// attached.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null) {
            Stopwatch tmSeriesDeleteTime = new Stopwatch();
            tmSeriesDeleteTime.Start();
            bool lRetval = true;
            //el cambio de posicionSerie se hace al venir del LinVentaSerie, por lo que  habrá que cancelar siempre si viene de ahi
            if (sender is LinVenDetSeries) {
                using (var serie = new SerieDocStockInicial(tcSerie, toLinea)) {
                    lRetval = serie._Cancelar_Alta_StockInicial(null);
                }
            }
            tmSeriesDeleteTime.Stop();
            Trace.WriteLineIf(Debugger.IsAttached, "Operacion _Delete de la serie " + tcSerie + " finalizada en " + tmSeriesDeleteTime.Elapsed.TotalMilliseconds + " milisegundos.");

            return lRetval;
        }

        // Written from ILinVenDetOperable: a serial set on the line is registered as initial
        // stock, a changed one swaps the registration and a cleared one cancels it.
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new SerieDocStockInicial(tcSerie, toLinea))
            {
                return loSerie._Alta_StockInicial(toLinea);
            }
        }

        /// <summary>
        /// The old serial is cancelled first and the new one is registered afterwards. The
        /// registration always runs, and its result is combined with the cancel result, so a failed
        /// cancel still registers the new serial but returns false.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerieOld = new SerieDocStockInicial(Convert.ToString(toSeries._OldVal), toLinea))
            using (var loSerieNueva = new SerieDocStockInicial(Convert.ToString(toSeries._NewVal), toLinea))
            {
                bool llRes = loSerieOld._Cancelar_Alta_StockInicial();
                return loSerieNueva._Alta_StockInicial(toLinea) && llRes;
            }
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new SerieDocStockInicial(tcSerie, toLinea))
            {
                return loSerie._Cancelar_Alta_StockInicial();
            }
        }

        /// <summary>
        /// Delegates with line filtering on and an empty serial.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos) {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true, string.Empty);
        }

        /// <summary>
        /// Stores the given serial in _Serie before the position update, which receives only the
        /// number and the line.
        /// </summary>
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea) {
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Inicialser(tcNumero, toLinea);
        }

        /// <summary>
        /// Casts toPadre to LinVenDet&lt;LinVenDetSeries&gt;, so any other type throws
        /// InvalidCastException; returns true whatever the dialog outcome.
        /// </summary>
        public bool _Show(object toPadre, IDocumentLinea toLinea) {
            frmStockInicialSeries frm = new frmStockInicialSeries();
            frm._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            frm._ShowDialog();
            return true;
        }

        /// <summary>
        /// Same as the two-argument overload, except that it sets the read-only flag before the
        /// dialog opens.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea) {
            frmStockInicialSeries frm = new frmStockInicialSeries();
            frm._ReadOnly = tlReadOnly;
            frm._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            frm._ShowDialog();
            return true;
        }

        /// <summary>
        /// A null line returns false and leaves tdtDatos untouched; otherwise the line's key fields
        /// and the filter options go to the data-access query as a DTO.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "") {

            bool llResultado = false;

            if (toLinea == null) {
                return llResultado;
            }

            var consultaConfig = new ConsultaDatosConfigDTO(toLinea, tlFiltrarLineas, tcSerie);

            llResultado = _SerieDocStockInicialDA.ConsultarDatos(consultaConfig, ref tdtDatos);

            return llResultado;
        }

        /// <summary>
        /// Checks only the lines that use serials and stops at the first failing line. The message
        /// is set only when processes are running. The SQL check still runs on that line, because
        /// the process flag is evaluated last in the combined condition.
        /// </summary>
        public static bool _Comprobaciones_Borrado_Series(StockINI toDocStock, ref string tcMensaje) {

            bool llResultado = true;

            foreach (var loLinea in toDocStock._Lineas) {

                if (loLinea._UsaSeries) {

                    bool llNoHayProcesosEnVuelo = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(loLinea);

                    if (!llNoHayProcesosEnVuelo) {
                        tcMensaje = "Hay operaciones de series en curso. " + Environment.NewLine +
                                    "Debe esperar a que finalicen para proceder al borrado. ";
                    }

                    llResultado = llResultado &&
                                  _Comprobaciones_Borrado_Series_Lineal(loLinea) &&
                                  llNoHayProcesosEnVuelo;

                    if (!llResultado) {
                        break;
                    }
                }
            }
            return llResultado;
        }

        /// <summary>
        /// Counts purchase rows for serials registered as initial stock on this exact line
        /// (company, warehouse, date, article, real line) whose sale or deposit date is on or after
        /// the initial stock date. The WHERE conditions on INICIALSER keep only purchases that
        /// matched a row.
        /// </summary>
        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocStockLinea toLinea) {
            DataTable ldtDatos = new DataTable();
            bool llResultado = false;

            llResultado = DB.SQLExec("SELECT COUNT(COMPRAS.EMPRESA) AS CONTA " +
                                     "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS " +
                                     "LEFT JOIN " + DB.SQLDatabase("GESTION", "INICIALSER") + " INICIALSER ON COMPRAS.SERIE = INICIALSER.SERIE " +
                                     "WHERE INICIALSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) + " " +
                                     "AND INICIALSER.ALMACEN  = " + DB.SQLString(toLinea._Almacen) + " " +
                                     "AND INICIALSER.FECHA  = " + DB.SQLString(toLinea._Fecha) + " " +
                                     "AND INICIALSER.ARTICULO = " + DB.SQLString(toLinea._Articulo) + " " +
                                     "AND INICIALSER.LINEA   = " + DB.SQLString(toLinea._LineaReal) + " " +
                                     "AND ((COMPRAS.FEC_VENTA IS NOT NULL AND COMPRAS.FEC_VENTA >= INICIALSER.FECHA) OR (COMPRAS.FEC_DEPO IS NOT NULL AND COMPRAS.FEC_DEPO >= INICIALSER.FECHA)) ", ref ldtDatos);
            // A failed query returns false. Otherwise a count of zero means no serial was sold or
            // deposited since the initial stock date, so the line can be deleted.
            if (llResultado) {
                llResultado = Convert.ToInt32(ldtDatos.Rows[0]["CONTA"]) == 0;
            }

            return llResultado;
        }
        #endregion

        #region ConsultaDatos
        // Para llevarse todo el método al DA hay que meter el código enlazado con BD en otro LIBRARY que incluya la base, la configuración y 
        // la creación de las conexiones.
        internal class ConsultaDatosConfigDTO : IConsultaDatosConfigDTO {

            public int Linea { get; set; }
            public string Empresa { get; set; } = string.Empty;
            public string Almacen { get; set; } = string.Empty;
            public DateTime Fecha { get; set; } = DateTime.MinValue;
            public string Articulo { get; set; } = string.Empty;
            public string Serie { get; set; } = string.Empty;
            public bool FiltrarLineas { get; set; } = true;

            public ConsultaDatosConfigDTO()
            {
            }

            /// <summary>
            /// Linea takes the line's _LineaReal, and Serie is stored as given, including an empty
            /// string.
            /// </summary>
            public ConsultaDatosConfigDTO(IDocumentLinea lineaDocumento, bool usarFiltradoDeLinea, string serie) : this() {
                this.Empresa = lineaDocumento._Empresa;
                this.Almacen = lineaDocumento._Almacen;
                this.Fecha = lineaDocumento._Fecha;
                this.Articulo = lineaDocumento._Articulo;
                this.FiltrarLineas = usarFiltradoDeLinea;
                this.Linea = lineaDocumento._LineaReal;
                this.Serie = serie;
            }

        }
        #endregion
    }
    #endregion


}
