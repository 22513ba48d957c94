#region Usings
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.@global;
using brinoria.objetos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro, IDisposable
    {
        #region Funciones
        /// <summary>
        /// Genera el Xml del IVA.
        /// </summary>
        public bool _CreateXML()
        {
            bool XmlOk = true;
            List<IRespuestaFactura> respuesta = new List<IRespuestaFactura>();

            //Comprobaciones antes de generar el Xml:
            List<IRespuestaFactura> lstFacturasNOEnviables = _ValidarEnvio();
            if (lstFacturasNOEnviables.Count > 0)
            {
                // Rows that cannot be sent are added to the generator result list together with
                // the generated ones, so they are reported to the user.
                _oModeloFiscalLibros._GeneradorXML._Resultado.AddRange(lstFacturasNOEnviables);
            }

            if (XmlOk == true)
            {
                // The list is fixed here because EnviarPorAgrup later changes _Seleccion on these
                // rows. Indexes stay stable across batches only because this snapshot does not
                // change.
                List<ILibroFila> lstFilasSeleccionadas = _Filas.AsEnumerable().Where(f => f._Seleccion == true && f._Territorio == this._TerritorioGeneracion).ToList();
                if (lstFilasSeleccionadas.Count > 0)
                {
                    try
                    {
                        ILibroFila ultimaFilaProcesada = null;
                        // Each pass generates one batch. The first call gets null, and the loop
                        // stops once the last row of the batch just sent is the last selected row.
                        while (EnviarPorAgrup(ultimaFilaProcesada, lstFilasSeleccionadas))
                        {
                            _DatosXML();
                            // Batching leaves only the current batch selected, so the last
                            // selected row marks where the next batch must start. When the edge
                            // checks leave no row selected, the last row of the batch is used.
                            int lnInicioLote = ultimaFilaProcesada == null ? 0 : lstFilasSeleccionadas.IndexOf(ultimaFilaProcesada) + 1;
                            ultimaFilaProcesada = _Filas.AsEnumerable().Where(f => f._Seleccion == true && f._Territorio == this._TerritorioGeneracion).LastOrDefault()
                                ?? lstFilasSeleccionadas[Math.Min(lnInicioLote + _MaximoEnvio, lstFilasSeleccionadas.Count) - 1];
                        }
                        // The assignment sets XmlOk to false when there is no generator. In that
                        // case respuesta stays empty.
                        if ((XmlOk = _oModeloFiscalLibros._GeneradorXML != null) && _oModeloFiscalLibros._GeneradorXML._Resultado != null)
                        {
                            // Only responses for this book that are not yet processed are taken,
                            // because _Resultado may hold results from earlier calls. They are
                            // marked processed after the state and history are updated.
                            respuesta = _oModeloFiscalLibros._GeneradorXML._Resultado.AsEnumerable().Where(f => f._Libro == this && !f._Procesada).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        _cMensaje_Error = ex.Message;
                        XmlOk = false;
                    }

                    //Actualizar el Estado de las facturas generadas:
                    if (XmlOk == true)
                    {
                        // The state is updated before the history, and both happen before the
                        // responses are marked processed. A failure partway through leaves them
                        // unmarked.
                        _ActualizarEstado(respuesta);

                        // Actualización del historial de envíos a SII
                        _ActualizarHistorial(respuesta);

                        //2024.4.17 marca los datos de respuesta como procesados
                        respuesta.ForEach(r => r._Procesada = true);
                        brinoria.functions.FUNCTIONS._EnviarDatosUsoPantalla("MODEL" + this._oModeloFiscalLibros._Modelo, _PresentacionLibro.__GetDescription(), "");
                    }
                }
            }
            return XmlOk;
        }


        /// <summary>
        /// Returns true while a batch remains. When the rows fit in _MaximoEnvio, every selected
        /// row goes in one pass. Otherwise the next _MaximoEnvio rows are selected, starting after
        /// toUltimaFilaProcesada. Example: 250 rows with a maximum of 100 give batches 0-99,
        /// 100-199 and 200-249.
        /// </summary>
        private bool EnviarPorAgrup(ILibroFila toUltimaFilaProcesada, List<ILibroFila> lstFilas)
        {
            int lnIndexStart, lnIndexEnd;
            if (toUltimaFilaProcesada == null || toUltimaFilaProcesada != lstFilas.Last())
            {
                if (lstFilas.Count > _MaximoEnvio)
                {
                    lnIndexStart = toUltimaFilaProcesada == null ? 0 : lstFilas.IndexOf(toUltimaFilaProcesada) + 1;
                    lnIndexEnd = lnIndexStart + _MaximoEnvio;

                    toUltimaFilaProcesada = lstFilas.Last();

                    // This rewrites _Seleccion on every listed row. Only the rows in
                    // [lnIndexStart, lnIndexEnd) stay selected, so rows from earlier batches drop
                    // out.
                    lstFilas.ForEach(f => f._Seleccion = lstFilas.IndexOf(f) >= lnIndexStart &&
                                                         lstFilas.IndexOf(f) < lnIndexEnd);

                    _RevisarSeleccion(lstFilas, lnIndexStart, lnIndexEnd);
                }
                return true;
            }
            return false;
        }

        private void _RevisarSeleccion(List<ILibroFila> tstFilas, int tnIndexStart, int tnIndexEnd)
        {
            //Se revisa la linea inicial de seleccion
            if (tnIndexStart > 0)
            {
                _RevisaLineaSeleccion(tstFilas, tstFilas[tnIndexStart - 1]);
            }

            //Se revisa la linea final de seleccion
            if (tnIndexEnd < tstFilas.Count)
            {
                _RevisaLineaSeleccion(tstFilas, tstFilas[tnIndexEnd]);
            }
        }

        /// <summary>
        /// Finds rows sharing this row's invoice, code, year, send type and next send, within the
        /// same state group (accepted or accepted with errors, against not sent or rejected). Rows
        /// from a group that straddles a batch edge can then be handled together.
        /// </summary>
        private List<ILibroFila> _RevisaLineaSeleccion(List<ILibroFila> tstFilas, ILibroFila loLibroFila)
        {
            //Comprobar que el envio de la ultima linea de selcción no sea parte de otras fichas que deben seleccionarse
            //Solo debe estar seleccionada la primera ficha que cumpla.
                var loDatosIVAConcepto = tstFilas.Where(f => 
                                                            f._Factura.Trim() == loLibroFila._Factura.Trim() && 
                                                            f._Codigo == loLibroFila._Codigo && 
                                                            f._Ejercicio == loLibroFila._Ejercicio &&
                                                            f._TipoEnvio == loLibroFila._TipoEnvio &&
                                                            f._ProximoEnvio == loLibroFila._ProximoEnvio &&
                                                            (loLibroFila._EstadoAEAT == EstadoAEATModelos.Aceptada || loLibroFila._EstadoAEAT == EstadoAEATModelos.AceptadaConErrores ?
                                                                (f._EstadoAEAT == EstadoAEATModelos.Aceptada || f._EstadoAEAT == EstadoAEATModelos.AceptadaConErrores) : 
                                                                (f._EstadoAEAT == EstadoAEATModelos.Pendiente || f._EstadoAEAT == EstadoAEATModelos.Rechazada)) ). ToList();
                // A single match is the row itself, so its selection is left unchanged. With more
                // matches, the whole group is deselected.
                if (loDatosIVAConcepto.Count > 1)
                {
                    loDatosIVAConcepto.ForEach(f => f._Seleccion = false);
                }

            return loDatosIVAConcepto;
        }

        /// <summary>
        /// Devuelve la ruta de generación del modelo.
        /// </summary>
        public string _PathModelo()
        {
            return this._RutaGeneracionModelo();
        }

        /// <summary>
        /// Calcula y devuelve la Ruta completa donde se realizará la generación del libro IVA.
        /// La ruta engloba ruta + ejercicio + libro.
        /// </summary>
        /// <returns>Devuelve la ruta de configuración del SII (_SIIRutaExportacion) + ruta de trabajo de la empresa(según versión Contabilidad)</returns>
        protected virtual string _RutaGeneracionModelo()
        {
            // Without a company generation path, the result is empty even for SII books.
            if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._RutaGeneracionModelos))
            {
                return "";
            }

            string tcArchivoDestino = _oModeloFiscalLibros._Pantalla.Replace("MODEL", "");

            if (_lEsModeloSII)
            {
                string lcRutaGeneracionModelo = EW_GLOBAL._Empresa._SIIRutaExportacion.Trim();
                // For a two-territory company, the second export path is used when generating for
                // the territory that is not the model's own.
                if (_oModeloFiscalLibros._DobleTerritorio && _oModeloFiscalLibros._Territorio._Sigla != _TerritorioGeneracion)
                {
                    lcRutaGeneracionModelo = EW_GLOBAL._Empresa._SIIRutaExportacionTerritorio2.Trim();
                }
                return System.IO.Path.Combine(lcRutaGeneracionModelo, this._CarpetaLibroSII);
            }

            string lEjercicio = _oModeloFiscalLibros._Ejercicio;
            if (string.IsNullOrWhiteSpace(lEjercicio))
            {
                // With no year on the model, the current year variable is used.
                lEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }
            // The result has the form <generation path>\<year>\<screen name without "MODEL">.
            return System.IO.Path.Combine(EW_GLOBAL._Empresa._RutaGeneracionModelos, lEjercicio + @"\" + tcArchivoDestino);
        }

        /// <summary>
        /// Función que a partir del libro (pantalla) devuelve dónde está y como se tiene que lanzar el visor por el usuario.
        /// </summary>
        public string _VisorModelo(out string tcParametrosVisor)
        {
            // Non-SII books get an empty viewer path and empty parameters.
            tcParametrosVisor = "";
            string lcArchivo = "";
            string lcIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniServidor")).Trim();

            if (this._lEsModeloSII)
            {
                lcArchivo = System.IO.Path.Combine(lcIniServidor, @"visores\sii\binaries\CallaBex.SII.ViewerV2.exe");
                tcParametrosVisor = "-r ";
            }

            return lcArchivo;
        }

        #region Actualización de datos
        /// <summary>
        /// Función de actualización del Estado SII y AEAT.
        /// </summary>
        /// <param name="toRespuesta">Parámetro con los datos que contiene el resultado de envío a la AEAT.</param>
        public bool _ActualizarEstado(IRespuestaFactura toRespuesta)
        {
            // This wraps the single response in a list so that the list overload holds the update
            // logic.
            List<IRespuestaFactura> lstResp = new List<IRespuestaFactura> { toRespuesta };
            bool bActualizado = this._ActualizarEstado(lstResp);
            lstResp.Clear();
            lstResp = null;

            return bActualizado;
        }

        /// <summary>
        /// Función de actualización del Historial SII.
        /// </summary>
        /// <param name="toRespuesta">Parámetro con los datos que contiene el resultado de envío a la AEAT.</param>
        public bool _ActualizarHistorial(IRespuestaFactura toRespuesta)
        {
            List<IRespuestaFactura> lstResp = new List<IRespuestaFactura> { toRespuesta };
            bool bActualizado = this._ActualizarHistorial(lstResp);
            lstResp.Clear();
            lstResp = null;

            return bActualizado;
        }
        #endregion // Actualización de datos

        public bool _Refresh()
        {
            bool bSeCarga = _Load();
            // The error message is cleared after loading, so a message set during _Load is not
            // kept.
            this._cMensaje_Error = "";
            return bSeCarga;
        }

        /// <summary>
        /// Modelo en fichero Xml
        /// </summary>
        private string PathFileXML()
        {
            bool bCorrecto = true;
            string lcArchivo = string.Empty;
            string lcNombreArchivo = string.Empty;

            // The path is stored on the fiscal model, so later steps read the same folder.
            this._oModeloFiscalLibros._RutaXML = this._PathModelo();
            if (string.IsNullOrWhiteSpace(this._oModeloFiscalLibros._RutaXML))
            {
                this._cMensaje_Error = "No se ha especificado la ruta de generación del fichero XML.";
                bCorrecto = false;
            }

            if (bCorrecto && !System.IO.Directory.Exists(this._oModeloFiscalLibros._RutaXML))
                System.IO.Directory.CreateDirectory(this._oModeloFiscalLibros._RutaXML);

            if (string.IsNullOrWhiteSpace(this._Titulo))
            {
                this._cMensaje_Error = "No se ha especificado el nombre del fichero (título) para la generación del fichero XML.";
                bCorrecto = false;
            }

            // An empty string is returned when the path or the title is missing, and
            // _cMensaje_Error holds the reason.
            if (bCorrecto)
            {
                lcNombreArchivo = this._Titulo.ToString() + ".xml";
                lcArchivo = System.IO.Path.Combine(this._oModeloFiscalLibros._RutaXML, lcNombreArchivo);
            }

            return lcArchivo;
        }
        /// <summary>
        /// Función genérica para la destrucción de datos cargados.
        /// </summary>
        /// <remarks></remarks>
        public virtual bool _DescargarDatos()
        {
            //Primero se liberan los datos cargados:
            this._lstIVARepercutido?.Clear();
            this._lstIVARepercutido = null;

            this._lstIVAExento?.Clear();
            this._lstIVAExento = null;

            this._lstCobrosRECC?.Clear();
            this._lstCobrosRECC = null;

            this._lstPagosRECC?.Clear();
            this._lstPagosRECC = null;

            this._lstCobrosMetalico?.Clear();
            this._lstCobrosMetalico = null;

            this._lstIVASoportado?.Clear();
            this._lstIVASoportado = null;

            this._lstEOS?.Clear();
            this._lstEOS = null;

            this._lstBajasEOS?.Clear();
            this._lstBajasEOS = null;

            this._lstBajasIvaRepercutido?.Clear();
            this._lstBajasIvaRepercutido = null;

            this._lstBajasIvaSoportado?.Clear();
            this._lstBajasIvaSoportado = null;

            this._lstBajasIvaExento?.Clear();
            this._lstBajasIvaExento = null;

            this._lstBienesInversion?.Clear();
            this._lstBienesInversion = null;

            // _lstFilas is emptied but kept as an instance, unlike the other lists, which are set
            // to null.
            this._lstFilas?.Clear();

            return true;
        }

        #region Colores Avisos

        /// <summary>
        /// Función que muestra en verde en el caso que esté presentada con éxito
        /// </summary>
        /// <param name="toFila"></param>
        /// <returns></returns>
        public virtual bool _EsVerde(IDatosIVA toFila)
        {
            if (toFila._SIIEstado == (int)EstadoAEATModelos.Aceptada)
            {
                toFila._Color = System.Drawing.Color.Green;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Función que muestra en naranja los importes enviados pero que han dado como incorrectos
        /// </summary>
        /// <param name="toFila"></param>
        /// <returns></returns>
        public virtual bool _EsNaranja(IDatosIVA toFila)
        {
            if (toFila._SIIEstado == (int)EstadoAEATModelos.AceptadaConErrores)
            {
                toFila._Color = System.Drawing.Color.Orange;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Función que muestra en azul las facturas anteriores a la fecha de alta en el SII de la empresa
        /// </summary>
        /// <param name="toFila"></param>
        /// <returns></returns>
        public virtual bool _EsAzul(IDatosIVA toFila)
        {
            // Invoices dated before the company's SII start date are painted blue whatever their
            // state.
            if (toFila._FechaExpedicion < EW_GLOBAL._Empresa._SIIFechaAlta)
            {
                toFila._Color = System.Drawing.Color.CadetBlue;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Función que muestra en rojo, las ya enviadas pero no aceptadas y las dentro del plazo pero con incidencia.
        /// </summary>
        /// <param name="toFila"></param>
        /// <returns></returns>
        public virtual bool _EsRojo(IDatosIVA toFila)
        {
            // A not-accepted row is always red. A not-sent row is red only when its weekday
            // allowance has run out.
            if (toFila._SIIEstado == (int)EstadoAEATModelos.Rechazada)
            {
                toFila._Color = System.Drawing.Color.Red;
                return true;
            }
            else if (toFila._SIIEstado == (int)EstadoAEATModelos.Pendiente)
            {
                // revisamos los días que pueden pasar desde la operación, y los que han pasado desde la expedición:
                int lnOperacionHastaHoy = (Convert.ToDateTime(toFila._FechaExpedicion).Date - DateTime.Now.Date).Days;
                // Subclasses may pick another date for the count, while the past/future test above
                // always uses the expedition date.
                DateTime ldFechaEmision = this._ObtenerFechaCalculoColor(toFila);

                // There are 4 working days of allowance. Each weekday from the calculation date up
                // to yesterday uses one. Example: issued on a Monday and checked the next Monday,
                // Monday to Friday use 5 days, leaving -1, so the row is red. Issued on a Tuesday
                // and checked the next Monday, 4 days are used, leaving 0, and the row is not red.
                int lnDiasRojo = 4;

                if (lnOperacionHastaHoy < 0)
                {
                    while (ldFechaEmision.Date < DateTime.Now.Date)
                    {
                        if (ldFechaEmision.DayOfWeek != DayOfWeek.Saturday && ldFechaEmision.DayOfWeek != DayOfWeek.Sunday)
                        {
                            if(ldFechaEmision.Date >= DateTime.Now.Date)
                            {
                                lnDiasRojo++;
                            }
                            else
                            {
                                lnDiasRojo--;
                            }
                        }

                        ldFechaEmision = ldFechaEmision.AddDays(1);
                    }
                }
                else if (lnOperacionHastaHoy > 0)
                {
                    // Future dates only add weekdays, so they never turn red.
                    while (ldFechaEmision.Date > DateTime.Now.Date)
                    {
                        if (ldFechaEmision.DayOfWeek != DayOfWeek.Saturday && ldFechaEmision.DayOfWeek != DayOfWeek.Sunday)
                        {
                            lnDiasRojo++;
                        }

                        ldFechaEmision = ldFechaEmision.AddDays(-1);
                    }
                }

                //En nuestro caso, si han pasado +4, fuera del plazo:
                if (lnDiasRojo < 0)
                {
                    toFila._Color = System.Drawing.Color.Red;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Función que muestra en negro las pendientes de enviar o no aceptadas.
        /// </summary>
        /// <param name="toFila"></param>
        /// <returns></returns>
        public virtual bool _EsNegro(IDatosIVA toFila)
        {
            // These states overlap with _EsRojo. Both set _Color, so the call made last decides
            // the colour.
            if (toFila._SIIEstado == (int)EstadoAEATModelos.Pendiente || toFila._SIIEstado == (int)EstadoAEATModelos.Rechazada)
            {
                toFila._Color = System.Drawing.Color.Black;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Función que devuelve la fecha a tener en cuenta según el libro de la fila para el cálculo de la fila a pintar de rojo.
        /// </summary>
        /// <param name="toFila">Parámetro con el registro del cual se quiere seleccionar la fecha a calcular</param>
        /// <returns></returns>
        public virtual DateTime _ObtenerFechaCalculoColor(CallaBex.S50.Modelos.Interficies.IDatosIVA toFila)
        {
            // By default the count starts from the expedition date.
            return Convert.ToDateTime(toFila._FechaExpedicion);
        }
        #endregion

        public virtual List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();

            if (_ValidarLetraPais == true)
            {
                List<IRespuestaFactura> loValidarLetraPais = this.ValidarLetraPais(loRespuesta);
                if (loValidarLetraPais != null && loValidarLetraPais.Count > 0)
                {
                    loValidarLetraPais.AsEnumerable().ToList().ForEach(resp => loRespuesta.Add(resp));
                }
            }

            //Solo si no hay errores de letra pais:
            if (loRespuesta != null && loRespuesta.Count == 0)
            {
                loRespuesta = _ValidarEnvioBaja();
            }

            return loRespuesta;
        }

        /// <summary>
        /// This is always true here, so subclasses override it to skip the country-letter check.
        /// </summary>
        public virtual bool _ValidarLetraPais
        {
            get { return true; }
        }
        #endregion // Funciones
    }
}
