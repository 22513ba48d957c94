using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.serie
{
    public class SerieDocProduccionCabecera : Serie, brinoria.interficies.IFabricacionExtendidas, ILinVenDetOperable
    {
        #region Constructor
        public SerieDocProduccionCabecera() : base() { }

        public SerieDocProduccionCabecera(string tcSerie, brinoria.interficies.IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin) { }
        #endregion

        #region IFabricacionExtendidas

        #region "Procesos"

        public bool _Delete(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            return _Eliminar_Series_Produserc(toLinea);
        }

        public bool _Show(brinoria.interficies.IDocLineaFabricacion toLinea, 
            brinoria.interficies.eCampoDocumentLinea teCampo, 
            object toValue, 
            ref string tcMensajeError)
        {
            // Only the Unidades field opens the serial grid. Any other field returns false without
            // touching the line or the message.
            bool llReturn = false;
            if (teCampo == brinoria.interficies.eCampoDocumentLinea.Unidades)
            {
                brinoria.docventatpv.LinVenDet<LinVenDetSeries> loSeries = new brinoria.docventatpv.LinVenDet<LinVenDetSeries>
                {
                    _Lineas = toLinea,
                };
                loSeries._Load();

                // A null value always forces read-only. Otherwise the line's own read-only check
                // can only tighten _ReadOnly, never clear it, and _ReadOnly stays set on this
                // instance for later calls.
                if (toValue == null)
                {
                    this._ReadOnly = true;
                }
                else if (!_ReadOnly && ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)toLinea)._Validar_Solo_Lectura())
                {
                    _ReadOnly = true;
                }

                if (this._ReadOnly)
                {
                    loSeries._Show(true);
                }
                else
                {
                    loSeries._Show();
                }
                int lnSigno = 1;
                if (toLinea._Unidades < 0m)
                    lnSigno = -1;

                // Serials with an empty code are blank grid rows and are not counted. The count
                // takes the sign of the line, so a line of -3 units with 2 filled serials gives
                // -2.
                decimal lnUnidades = lnSigno * loSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                // The line is rewritten only when the units differ from the serial count. ENTRADA
                // receives the signed lnUnidades (-2 in the example above).
                if (toLinea._Unidades != lnUnidades)
                {
                    System.Collections.Generic.Dictionary<string,object> loDicData = new System.Collections.Generic.Dictionary<string, object>();
                    decimal lnCantidad = lnUnidades;
                    loDicData.Add("ENTRADA",lnCantidad);

                    toLinea._UpdateSilent(loDicData);
                }

                tcMensajeError = this._Error_Message;
                llReturn = true;
            }
            
            return llReturn;
        }

        public bool _Update(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            return true;
        }

        public bool _Se_Puede_Borrar(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            return true;
        }

        public bool _SePuedeAbrir(brinoria.interficies.IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            bool lbSePuedeAbrir = true;

            DataTable dtOperaciones = new DataTable();
            Dictionary<string, bool?> locDispSeries = new Dictionary<string, bool?>();
            // Opening is allowed when the query fails or returns no rows. It is refused as soon as
            // any serial of the line reports availability false; null (unknown) does not block.
            if (_ConsultarProduserc(toLinea, ref dtOperaciones) && dtOperaciones.Rows.Count > 0)
            {
                // Trim: Las series de Producción a veces vienen con espacios, por lo que igual hay que aplicar un TRIM
                // Soluciona un error de introducción y/o de base de datos
                locDispSeries = Serie._Disponibles
                    (
                        (from DataRow r in dtOperaciones.AsEnumerable()
                         select r.Field<string>("serie").TrimEnd()).ToList()
                    );
                lbSePuedeAbrir = !(from e in locDispSeries.Values where e.Equals(false) select e).Any();
            }

            // The dialog is shown only when a form is present; without one the caller gets just
            // the false result.
            if (hayFormulario && lbSePuedeAbrir == false)
            {
                // Lists only the serials whose availability is false, i.e. those with later
                // movements.
                List<string> locSeriesSinDisponibilidad = (from kvp in locDispSeries where kvp.Value.Equals(false) select kvp.Key).ToList();

                #region Grid del diálogo de series con movimientos posteriores
                DataTable dtSeries = new DataTable();

                DataColumn locCol = new DataColumn("Serie", System.Type.GetType("System.String"));
                locCol.Caption = "Número de serie";
                dtSeries.Columns.Add(locCol);
                
                locSeriesSinDisponibilidad.ForEach
                (s =>
                    {
                        DataRow dr = dtSeries.NewRow();
                        dr["Serie"] = s;
                        dtSeries.Rows.Add(dr);
                    }
                );
                #endregion
                string lcTexto = "No se permite la edición del documento de producción ya que existen series dadas de alta en esta producción con movimientos posteriores. " +
                    "Para poder modificar el documento de producción se deben anular las operaciones posteriores de las series utilizadas en este documento." +
                    Environment.NewLine + Environment.NewLine + "Seleccione una serie para ver el detalle de todas las operaciones realizadas con ella.";

                var locSel = new brinoria.formul.Forms.Seleccionar
                {
                    _Titulo = "Series con operaciones posteriores",
                    _Texto_Aceptar = "Ver detalle",
                    _Info = lcTexto,
                    _CampoSeleccion = "Serie",
                    _DataTable = dtSeries
                };

                locSel._ShowDialog();

                // OK here means "Ver detalle": it opens the movement history of the chosen serial.
                // Whatever the user picks, the method still returns false.
                if (locSel.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    string lcSerie = locSel._DataRowSelect["Serie"].ToString();
                    if (!string.IsNullOrWhiteSpace(lcSerie))
                    {
                        brinoria.serie.Forms.frmSeries locSerieForm = new brinoria.serie.Forms.frmSeries(new Serie(lcSerie));
                        locSerieForm._ShowDialog();
                    }
                }
            }
            return lbSePuedeAbrir;
        }

        public bool _Obtener_Detalle(brinoria.interficies.IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            return this._ConsultarProduserc(toLinea, ref tdtResultados);
        }

        public bool _Operacion_Permitida(brinoria.interficies.IDocLineaFabricacion toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            if (teCampo == brinoria.interficies.eCampoDocumentLinea.Articulo)
            {
                // Changing the header article is refused while units are assigned, positive or
                // negative. With zero units the change is allowed, and so is an identical code.
                if (String.Compare(toLinea._Articulo, (string)toValue) != 0 && toLinea._Unidades != 0)
                {
                    tcMensajeRespuesta = "No se puede modificar el artículo de la cabecera, porque existen unidades asignadas.";
                    return false;
                }
            }
            return true;
        }

        public bool _ObtenerCosteLinea(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            System.Diagnostics.Stopwatch loStopwatch = new System.Diagnostics.Stopwatch();
            loStopwatch.Start();
            // This check is repeated until it passes or the time runs out.
            bool llProcesosFinalizados = brinoria.docventatpv.ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            // Busy-waits, without sleeping, until no serial process is running on the line. After
            // 10000 ms it writes a trace line (only under a debugger) and continues, so the cost
            // can be computed while a process is still in progress.
            while (!llProcesosFinalizados)
            {
                if (loStopwatch.ElapsedMilliseconds > 10000) //milliseconds
                {
                    System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, string.Format("SerieDocProduccion => _ObtenerCosteLinea => Espera demasiado larga: {0}, saltando control", loStopwatch.ElapsedMilliseconds));
                    break;
                }
                llProcesosFinalizados = brinoria.docventatpv.ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            }
            loStopwatch.Stop();
            DataTable tbOperaciones = new DataTable();
            if (_Obtener_Detalle(toLinea, ref tbOperaciones) && tbOperaciones.Rows.Count > 0)
            {
                decimal lnImporteTotal = 0.0m;
                // Blank serials are dropped, and trailing spaces are trimmed before the Serie
                // lookup. Duplicate rows are kept, so a serial listed twice weighs twice in the
                // average.
                List<string> lcLstSeries = (from DataRow loEle in tbOperaciones.AsEnumerable()
                                            where !string.IsNullOrWhiteSpace(loEle.Field<string>("SERIE"))
                                            select loEle.Field<string>("SERIE").TrimEnd()).ToList();
                if (lcLstSeries.Any())
                {
                    lcLstSeries.ForEach(lcSerie => 
                    {
                        Serie loSerie = new Serie(lcSerie);
                        lnImporteTotal += loSerie._Coste();
                    });

                    // A zero total leaves the line cost unchanged and returns false, even when
                    // serials exist.
                    if (lnImporteTotal != 0.0m)
                    {
                        // Cost is the plain average over serials, e.g. costs 10, 20 and 30 give 60
                        // / 3 = 20. The zero guard cannot trigger, because the list is non-empty
                        // here.
                        toLinea._Coste = (lnImporteTotal / (lcLstSeries.Count == 0 ? 1 : lcLstSeries.Count));
                        return true;
                    }
                }              
            }
            return false;
        }

        public bool _OperacionesDeCierre(brinoria.interficies.IDocLineaFabricacion toLinea, bool deshacerCierre = false)
        {
            if (!deshacerCierre)
            {
                //Si estamos cerrando la PO
                _Actualizar_Coste(toLinea);
            }
            else
            {
                //Al deshacer el cierre no se realiza ninguna acción
            }
            // Closing recalculates the cost. Undoing a close does nothing, and both cases return
            // true.
            return true;
        }

        #region "Propios"
        private bool _Eliminar_Series_Produserc(brinoria.interficies.IDocumentLinea toLinea)
        {
            //Eliminar los registros asociados
            brinoria.docventatpv.LinVenDet<LinVenDetSeries> loSeries = new brinoria.docventatpv.LinVenDet<LinVenDetSeries>{ _Lineas = toLinea };
            loSeries._Load();
            // Every serial record loaded for the line is deleted; the result is the result of that
            // delete.
            return loSeries._Delete();
        }
        #endregion
        #endregion
        #endregion

        #region ILinVenDetOperable

        /// <summary>
        /// Carga detalle de Series para un documento de producción, líneas de salida
        /// </summary>
        /// <param name="tcEmpresa">Codigo de empresa</param>
        /// <param name="tcNumero">Número de documento</param>
        /// <param name="tcLetra">Letra de reparto</param>
        /// <param name="tnLinea">Línea de documento</param>
        /// <param name="tdDatos">Deposito de datos</param>
        /// <returns>Datos con codigos de series para la linea especificada</returns>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable tdDatos)
        {
            string lcConsulta = string.Empty;

            // Serials are matched by the article of this instance's _oDocLin, not by any
            // parameter. tcLetra is not used in the filter.
            return DB.SQLExec
            (
                $@"SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, DOCUMENTO.LINEA, DOCUMENTO.SERIE, DOCUMENTO.LOTE, DOCUMENTO.UBICA, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, DOCUMENTO.ARTICULO, DOCUMENTO.FECHALOG, COMPRAS.GARANTIA {Environment.NewLine}
                FROM {DB.SQLDatabase("GESTION", "PRODUSERC")} DOCUMENTO {Environment.NewLine}
                LEFT JOIN {DB.SQLDatabase("COMUNES", "COMPRAS")} COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE {Environment.NewLine}
                WHERE DOCUMENTO.EMPRESA = {DB.SQLString(tcEmpresa)}{Environment.NewLine} AND DOCUMENTO.ALBARAN  = {DB.SQLString(tcNumero)} {Environment.NewLine} AND DOCUMENTO.ARTICULO = {DB.SQLString(_oDocLin._Articulo)} {Environment.NewLine} AND DOCUMENTO.LINEA    = {DB.SQLString(tnLinea)}",
                ref tdDatos
            );
        }

        /// <summary>
        /// Carga detalle de Series para un documento de producción, filtrado en todas las lineas de salida.
        /// </summary>
        /// <param name="toLinea">Lineas de documento</param>
        /// <param name="tdtDatos">Datos con las series del documento</param>
        /// <param name="tlFiltrarLineas">
        /// True: filtrar por todo los campos y obtener las series solo de la linea en cuestión.
        /// False: filtar solo por el Articulo y obtener las series comprometidas para todas las lineas
        /// </param>
        /// <param name="tcSerie">Para filtrar en la tabla ProduSerc por el campo serie</param>
        /// <returns></returns>
        public bool _ConsultarDatos(brinoria.interficies.IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string lcConsulta = String.Empty;
            bool llOk = false;

            if (toLinea == null) { return llOk; }

            lcConsulta = $@"SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, DOCUMENTO.LINEA, DOCUMENTO.SERIE, DOCUMENTO.LOTE, DOCUMENTO.UBICA, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, DOCUMENTO.ARTICULO, DOCUMENTO.FECHALOG, COMPRAS.GARANTIA {Environment.NewLine}
                FROM {DB.SQLDatabase("GESTION", "PRODUSERC")} DOCUMENTO {Environment.NewLine}
                LEFT JOIN {DB.SQLDatabase("COMUNES", "COMPRAS")} COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE {Environment.NewLine}
                WHERE DOCUMENTO.EMPRESA = {DB.SQLString(toLinea._Empresa)}{Environment.NewLine} AND DOCUMENTO.ALBARAN  = {DB.SQLString(toLinea._Numero)} {Environment.NewLine} AND DOCUMENTO.ARTICULO = {DB.SQLString(toLinea._Articulo)} {Environment.NewLine}";

            // Without the line filter, the result holds every serial of this article across all
            // lines of the document.
            if (tlFiltrarLineas)
            {
                lcConsulta += $" AND DOCUMENTO.LINEA   = {DB.SQLString(toLinea._LineaReal)}";
            }

            // A blank or whitespace serial means no serial filter.
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                lcConsulta += $" AND DOCUMENTO.SERIE   = {DB.SQLString(tcSerie)}";
            }

            llOk = DB.SQLExec(lcConsulta, ref tdtDatos);
            return llOk;
        }

        /// <summary>
        /// Actualiza el código de serie al cambiar el identificador de la tabla móvil
        /// </summary>
        /// <param name="tcNumero">Número de documento</param>
        /// <param name="toLinea">Linea de documento</param>
        /// <returns></returns>
        public override bool _ActualizarPosicionTabla(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            return _ActualizarPosicionTabla_Produserc(tcNumero, toLinea);
        }

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            return false;
        }

        /// <summary>
        /// Comprueba si el codigo de serie es valido cuando su valor cambia
        /// </summary>
        /// <param name="toLineaSerie">Objeto de serie</param>
        /// <param name="tcValor">Texto actualizado</param>
        /// <param name="tlAbono"></param>
        /// <param name="toLinea">Objeto de documento</param>
        /// <param name="tcMensaje">Mensaje de respuesta</param>
        /// <returns></returns>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, brinoria.interficies.IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? disponible = null;

            SerieInfo infSerie = new SerieInfo(tcValor);
            disponible = infSerie._Disponible;

            // Any non-null availability means the serial is already registered, whether available
            // or not. A header serial must be new, so only null passes.
            if (disponible != null)
            {
                tcMensaje = "La serie introducida ya existe."
                + Environment.NewLine + " Serie: " + tcValor;
                return false;
            }

            return true;
        }
        #endregion

        #region IValidadorSerie
        /// <summary>
        /// Borra serie de producción
        /// </summary>
        /// <param name="tcSerie">Código de Serie.</param>
        /// <param name="toLinea">Linea de documento(Albarán Producción)</param>
        /// <param name="tlAbono"></param>
        /// <returns></returns>
        public bool _Delete(string tcSerie, brinoria.interficies.IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            bool llRetorno = false;

            // The using block disposes the temporary Serie. Cancellation runs on an instance built
            // for the given serial and line, not on this one.
            using (var locSerieProdRoot = new SerieDocProduccionCabecera(tcSerie, toLinea))
            {
                llRetorno = locSerieProdRoot.CancelarProduccionSerie();
            }
            return llRetorno;
        }
        #endregion

        #region ILinVenDetOperable
        /// <summary>
        /// Carga registros(Series) de ProduSerc
        /// </summary>
        /// <param name="toLinea">Linea de documento de venta.</param>
        /// <param name="tdtDatos">Tabla de datos. Salida.</param>
        /// <returns>Booleano indicando si se ha efectuado la carga con éxito.</returns>
        public bool _ConsultarDatos(brinoria.interficies.IDocLineaFabricacion toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos((brinoria.interficies.IDocumentLinea)toLinea, ref tdtDatos);
        }
        #endregion

        #region IValidadorSerie
        /// <summary>
        /// Crea serie de producción
        /// </summary>
        /// <param name="tcSerie">Código de Serie.</param>
        /// <param name="toLinea">Linea de documento(Albarán Producción)</param>
        /// <returns>Booleano indicando si se ha guardado con éxito.</returns>
        public bool _Save_NullToValue(string tcSerie, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            bool llRetorno = false;
            using (var locSerieProdRoot = new SerieDocProduccionCabecera(tcSerie, toLinea))
            {
                llRetorno = locSerieProdRoot.ProducirSerie(toLinea);
            }
            return llRetorno;
        }
        /// <summary>
        /// Actualiza serie de producción
        /// </summary>
        /// <param name="toSeries">Objeto de documento de series.</param>
        /// <param name="toLinea">Linea de documento(Albarán Producción)</param>
        /// <param name="sender"></param>
        /// <returns>Boolean</returns>
        public bool _Save_ValueToValue(brinoria.ewbase.ewCampo toSeries, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            bool llRetorno = false;
            // The names are swapped: locSerieAntiguaProdRoot holds the new value and
            // locSerieProdRoot holds the old one. The old serial is cancelled first, then the new
            // one is produced.
            using (var locSerieAntiguaProdRoot = new SerieDocProduccionCabecera(toSeries._NewVal.ToString(), toLinea))
            {
                using (var locSerieProdRoot = new SerieDocProduccionCabecera(toSeries._OldVal.ToString(), toLinea))
                {
                    llRetorno = locSerieProdRoot.CancelarProduccionSerie();
                    // The new serial is produced even when cancelling the old one failed. The
                    // result is true only if both steps succeeded.
                    llRetorno = locSerieAntiguaProdRoot.ProducirSerie(toLinea) && llRetorno;
                }
            }
            return llRetorno;
        }
        public bool _Save_ValueToNull(string tcSerie, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            bool llRetorno = false;
            using (var locSerieProdRoot = new SerieDocProduccionCabecera(tcSerie, toLinea))
            {
                llRetorno = locSerieProdRoot.CancelarProduccionSerie();
            }
            return llRetorno;
        }
        #endregion

        #region ILinVenDetOperable
        public bool _Show(object toPadre, brinoria.interficies.IDocumentLinea toLinea)
        {
            bool lbAcabado = false;
            try
            {
                //Bloqueo las series de los artículos que están como acabdo.
                //Si toLinea implementa IDocLineaFabricacion
                System.Reflection.PropertyInfo _Acabado = toLinea.GetType().GetProperty("_Acabado");
                if (_Acabado != null)
                {
                    lbAcabado = System.Convert.ToBoolean(_Acabado.GetValue(toLinea, null));
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }

            var loForm = new brinoria.serie.Forms.frmGesSerie()
            {
                _LinVenDetSeries = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre,
                _ReadOnly = lbAcabado,
            };
            loForm._ShowDialog();
            return true;
        }

        public bool _Show(object toPadre, bool tlReadOnly, brinoria.interficies.IDocumentLinea toLinea)
        {
            var loForm = new brinoria.serie.Forms.frmGesSerie()
            {
                _ReadOnly = tlReadOnly,
                _LinVenDetSeries = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>) toPadre
            };
            loForm._ShowDialog();
            return true;
        }

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, brinoria.interficies.IDocumentLinea toLinea)
        {
            // Sets the current serial before the table position is updated, because the update
            // works on this instance's _Serie.
            this._Serie = tcSerie;
            return _ActualizarPosicionTabla_Produserc(tcNumero, toLinea);
        }

        /// <summary>
        /// Carga detalle de Series para un documento de producción
        /// </summary>
        /// <param name="toLinea">Linea de documento</param>
        /// <param name="tdtDatos">Datos con las series del documento</param>
        /// <returns></returns>
        public bool _ConsultarDatos(brinoria.interficies.IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            // Always filters by the real line.
            return _ConsultarDatos(toLinea, ref tdtDatos, true);
        }
        #endregion
    }

    /// <summary>
    /// Asigna la serie al articulo+lote o lo actualiza.
    /// </summary>
    public class _Asignar_Articulos_SerieDocProduccionCabecera_Behaviour : IValidadorSerie
    {
        #region Data Members
        /// <summary>
        /// Propiedad que almacena y expone las unidades.
        /// </summary>
        public decimal _Unidades { get; set; }
        #endregion Data Members (1)

        /// <summary>
        /// Despatcher method.
        /// </summary>
        /// <param name="toSerie">Referencia a la instancia de Serie</param>
        /// <param name="toLinea">Referencia a la instancia de linea</param>
        /// <returns>A bool</returns>
        public bool _Asignar_Articulos_Serie(Serie toSerie, brinoria.interficies.IDocumentLinea toLinea)
        {
            string msgError = string.Empty;
            // An invalid subscription resets the line entry to 0 and returns false. This is the
            // only path that returns false.
            if (!toSerie._Suscripcion_Valida(ref msgError))
            {
                brinoria.functions.FUNCTIONS._MessageBox
                (
                    msgError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK
                );
                Serie._UpdateSilentLinea
                (
                    toLinea,
                    "ENTRADA",
                    0m,
                    false
                );
                _Unidades = 0m;
                return false;
            }
            // A null availability means the serial does not exist yet and can be produced.
            bool? lbExiste = toSerie._Disponible("");

            if (!lbExiste.HasValue)
            {
                // Ahora insertamos el código en Series
                if (toSerie.ProducirSerie((brinoria.interficies.IDocLineaFabricacion)toLinea))
                {
                    // A header serial always accounts for exactly one unit.
                    Serie._UpdateSilentLinea
                    (
                        toLinea,
                        "ENTRADA",
                        1m,
                        false
                    );
                    ((brinoria.interficies.IDocLineaFabricacion)toLinea)._UsaSeries = true;
                    _Unidades = 1m;
                }
            }
            else
            {
                msgError = "La serie ya existe. No se permite operar con ella";
                brinoria.functions.FUNCTIONS._MessageBox
                (
                    msgError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.None
                );
                // An existing serial resets the entry to 0 but still marks the line as using
                // serials, and returns true.
                Serie._UpdateSilentLinea
                (
                    toLinea,
                    "ENTRADA",
                    0m,
                    false
                );
                ((brinoria.interficies.IDocLineaFabricacion)toLinea)._UsaSeries = true;
                _Unidades = 0m;
            }

            return true;
        }

    }
}
