/*
 * Repeats invoices for the certified-invoicing add-on on top of the base FacturacionRepeticion
 * process, adding row filtering, option handling and result reporting. OnProcessStart sets the
 * FACTUCERT flags and clears _ProcessSuccessful_Message. Through InicializarProceso it then resets
 * the two result lists and, when FACTUCERT._TryBuy returns false, subscribes to the
 * CertificationControler events, whose handlers only append their arguments to those lists.
 * OnProcessEnd clears the running flag, and EvaluarResultado detaches the handlers under the same
 * check and turns the collected results into messages. The combo-selected _TipoFacturaSeleccionada
 * drives ValidarCambioAutomatico and the filter in ObtenerFacturasDetalle, while _Empezar_Factuven
 * and _Acabar_Factuven toggle FACTUCERT._Facturacion_Masiva around the base run.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.listados;
using brinoria.listados.Procesos;
using brinoria.enumerations;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.docsven;
using brinoria.listados.Clases;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.@global;
using System.Data;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.Negocio.Procesos
{
    public class FacturacionRepeticionFactuCert : brinoria.listados.Procesos.FacturacionRepeticion
    {
        /// <summary>
        /// Option combo captured in _SetDefaultValues; its SelectedIndexChanged handler keeps
        /// _TipoFacturaSeleccionada in step with the selected item's text.
        /// </summary>
        private ewcombobox _oComboTipoFactura = null;
        /// <summary>
        /// Invoice type chosen in the combo; it stays Borrador until the handler maps the selected
        /// item to another member.
        /// </summary>
        private TipoDocCrearFactura _TipoFacturaSeleccionada = TipoDocCrearFactura.Borrador;

        /// <summary>
        /// Taken when the instance is created, not when the process starts, and passed to the
        /// anomalies process in PresentacionFacturas.
        /// </summary>
        DateTime dateTime = DateTime.Now;

        /// <summary>
        /// Filled by the event handlers between InicializarProceso and EvaluarResultado;
        /// InicializarProceso replaces both lists at each start so results of an earlier run are
        /// not reported again.
        /// </summary>
        List<MassiveSendEndedEventArgs> _resultadosCertificacion = new List<MassiveSendEndedEventArgs>();
        List<CerticationFileEventArgs> _rechazadosCertificacion = new List<CerticationFileEventArgs>();

        /// <summary>
        /// Evento que salta al iniciar el proceso
        /// </summary>
        /// <returns></returns>
        protected override void OnProcessStart()
        {
            base.OnProcessStart();
            // Start and end both leave _ComprobarCambioAutomatico true; only _EjecutandoProceso
            // changes, marking the span in which the process runs.
            FACTUCERT._ComprobarCambioAutomatico = true;
            FACTUCERT._EjecutandoProceso = true;
            // Emptied so that EvaluarResultado, which adds a newline only when the message already
            // has text, starts from an empty message.
            _ProcessSuccessful_Message = string.Empty;
            InicializarProceso();
        }

        /// <summary>
        /// Evento que salta al acabar el listado
        /// </summary>
        protected override void OnProcessEnd()
        {
            base.OnProcessEnd();
            FACTUCERT._ComprobarCambioAutomatico = true;
            FACTUCERT._EjecutandoProceso = false;
            EvaluarResultado();
        }

        /// <summary>
        /// For Borrador the module's _CambioAutomatico may clear lbOk through the ref argument, and
        /// the method then returns false; for any other type the incoming lbOk is not consulted and
        /// true is returned.
        /// </summary>
        protected override bool ValidarCambioAutomatico(bool lbOk)
        {
            //Validaciones para la repetición
            if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador)
            {
                FACTUCERT._Get_Objeto_Modulo()._CambioAutomatico(ref lbOk);
                if (!lbOk) return false;
            }
            return true;
        }

        private void InicializarProceso()
        {
            _rechazadosCertificacion = new List<CerticationFileEventArgs>();
            _resultadosCertificacion = new List<MassiveSendEndedEventArgs>();
            // Handlers are attached only when _TryBuy returns false, and EvaluarResultado removes
            // them under the same check, so both calls must stay paired or the singleton's events
            // would keep this instance's handlers.
            if (!FACTUCERT._TryBuy())
            {
                CertificationControler.Instance.Events._MassiveSendEnded += ExportadorFactuCertXML__MassiveSendEnded;

                CertificationControler.Instance.Events._FileRejected += ExportadorFactuCertXML__FileRejected;
            }

        }

        private void EvaluarResultado()
        {
            if (!FACTUCERT._TryBuy())
            {
                CertificationControler.Instance.Events._MassiveSendEnded -= ExportadorFactuCertXML__MassiveSendEnded;
                CertificationControler.Instance.Events._FileRejected -= ExportadorFactuCertXML__FileRejected;

                // Rejections take precedence over send summaries: only the first rejection's
                // Mensaje is reported, and it is appended to both the success and the error
                // message, each time with a newline only if that message already has text.
                if (_rechazadosCertificacion != null && _rechazadosCertificacion.Count > 0)
                {
                    string _sMsg = _rechazadosCertificacion.First().Mensaje;
                    _ProcessSuccessful_Message += string.IsNullOrWhiteSpace(_ProcessSuccessful_Message) ? _sMsg : Environment.NewLine + _sMsg;
                    _Error_Message += string.IsNullOrWhiteSpace(_Error_Message) ? _sMsg : Environment.NewLine + _sMsg;
                }
                else if (_resultadosCertificacion != null && _resultadosCertificacion.Count > 0)
                {
                    // Any summary with at least one entry in Fallidos yields the generic error
                    // text in both messages; otherwise the run is reported as successful. When
                    // both lists are empty no message is added.
                    if (_resultadosCertificacion.Any(r => r.Fallidos.Count > 0))
                    {
                        string _sMsg = $"Se han producido errores durante el envío a la administración. {Environment.NewLine}Revise los estados de los documentos enviados en menú Ventas/Listados/Estado de documentos certificados";
                        _ProcessSuccessful_Message += string.IsNullOrWhiteSpace(_ProcessSuccessful_Message) ? _sMsg : Environment.NewLine + _sMsg;
                        _Error_Message += string.IsNullOrWhiteSpace(_Error_Message) ? _sMsg : Environment.NewLine + _sMsg;
                    }
                    else
                    {
                        string _sMsg = "Proceso completado con éxito";
                        _ProcessSuccessful_Message += string.IsNullOrWhiteSpace(_ProcessSuccessful_Message) ? _sMsg : Environment.NewLine + _sMsg;
                    }
                }
            }
        }

        /// <summary>
        /// Called by the controller for each rejected file; the argument is kept for
        /// EvaluarResultado.
        /// </summary>
        void ExportadorFactuCertXML__FileRejected(CerticationFileEventArgs e)
        {
            _rechazadosCertificacion.Add(e);
        }

        /// <summary>
        /// Stores each batch summary so EvaluarResultado can check its Fallidos list.
        /// </summary>
        void ExportadorFactuCertXML__MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true)
        {
            _resultadosCertificacion.Add(e);
        }
        protected override bool ObtenerFacturasDetalle(ref DataTable tdtDetallado)
        {
            // The base fills tdtDetallado; with no rows the method returns false before any
            // filtering.
            base.ObtenerFacturasDetalle(ref tdtDetallado);

            if (tdtDetallado == null || tdtDetallado.Rows.Count == 0) return false;

            // Stays false when _TipoFacturaSeleccionada is neither NoCertificada nor Borrador, so
            // other types return false with the base rows left unfiltered.
            bool lbCompletada = false;

            DataTable ldtSeriesFiltro;
            // Reads the lAsignarnuevafechaa option, false by default; in the NoCertificada filter
            // it decides whether rows outside the listed series can still pass on their date.
            bool lbAsignarNuevaFecha = _Opcion_Logico("lAsignarnuevafechaa", false);
            //Filtrar por serie y fecha
            //Si es segun series seleccionadas filtro por series, sino, por facturas con series No certificadas y fecha de factura posterior a los datos de configuración
            if (_TipoFacturaSeleccionada == TipoDocCrearFactura.NoCertificada)
            {
                ldtSeriesFiltro = FACTUCERT._GetSeriesNoCertificadas();
                List<string> loListSeries = ldtSeriesFiltro.AsEnumerable().Select(f => Convert.ToString(f["codigo"])).ToList();
                if (ldtSeriesFiltro != null && ldtSeriesFiltro.Rows.Count > 0)
                {
                    // Keeps a row when the first two characters of numero are a non-certified
                    // series code, or, when no new date is assigned, when
                    // FunctionsFactuCert.FechaFacturaPosterior returns false for its fecha. A row
                    // whose numero starts with a listed code is kept whatever its date. If the
                    // series table has no rows, tdtDetallado stays as the base returned it.
                    tdtDetallado = tdtDetallado.AsEnumerable().Where(loDoc => loListSeries.Contains(Convert.ToString(loDoc["numero"]).Substring(0, 2)) || (!lbAsignarNuevaFecha && !FunctionsFactuCert.FechaFacturaPosterior(Convert.ToDateTime(loDoc["fecha"])))).__CopyToDataTable();
                }
                lbCompletada = true;
            }
            else if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador)
            {
                ldtSeriesFiltro = FACTUCERT._GetSeriesCertificadas();
                List<string> loListSeries = ldtSeriesFiltro.AsEnumerable().Select(f => Convert.ToString(f["codigo"])).ToList();
                if (ldtSeriesFiltro != null && ldtSeriesFiltro.Rows.Count > 0)
                {
                    // Keeps rows whose two-character prefix is a certified series, whose asi is
                    // blank after trimming, whose numero has "B" at index 9, and for which
                    // FechaFacturaPosterior returns true; survivors are ordered by fecha, then by
                    // the time of day in fhora. For example numero "AB0000012B" gives series "AB"
                    // and marker "B".
                    tdtDetallado = tdtDetallado.AsEnumerable().Where(loDoc => loListSeries.Contains(Convert.ToString(loDoc["numero"]).Substring(0, 2)) && Convert.ToString(loDoc["asi"]).Trim() == "" && Convert.ToString(loDoc["numero"]).Substring(9, 1).Trim() == "B" && FunctionsFactuCert.FechaFacturaPosterior(Convert.ToDateTime(loDoc["fecha"]))).OrderBy(loDoc => Convert.ToDateTime(loDoc["fecha"])).ThenBy(loDoc => Convert.ToDateTime(loDoc["fhora"]).TimeOfDay).__CopyToDataTable();
                }
                lbCompletada = true;
            }

            return lbCompletada;
        }


        [ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Needs a non-null options dictionary; the combo is configured only when the
            // ewtipofacturacrear entry exists and is an ewcombobox.
            if (toControlsOpciones.ContainsKey("ewtipofacturacrear") && toControlsOpciones["ewtipofacturacrear"] is ewcombobox)
            {
                _oComboTipoFactura = (ewcombobox)toControlsOpciones["ewtipofacturacrear"];
                _oComboTipoFactura.Size = new System.Drawing.Size(280, 25);
                // The lambda captures toControlsOpciones so the handler can reach the other option
                // controls.
                _oComboTipoFactura.SelectedIndexChanged += (sender, e) => _oComboTipoFactura_SelectedIndexChanged(sender, e, toControlsOpciones);
                // The handler is attached before the last item is selected, so when this changes
                // the index the handler sets the type and the dependent controls.
                _oComboTipoFactura.SelectedIndex = _oComboTipoFactura.Items.Count - 1;
            }
        }


        [ExcludeFromCodeCoverage]
        private void _oComboTipoFactura_SelectedIndexChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcombobox loCombo = (ewcombobox)sender;

            // Maps the item text back to the enum by comparing each member's description; if none
            // matches, the previous _TipoFacturaSeleccionada is kept.
            foreach (TipoDocCrearFactura loDocCrear in Enum.GetValues(typeof(TipoDocCrearFactura)))
            {
                if (FUNCTIONS._GetEnumDescription(loDocCrear) == loCombo.SelectedItem.ToString())
                {
                    _TipoFacturaSeleccionada = loDocCrear; break;
                }
            }

            if (loCombo.SelectedIndex >= 0)
            {
                switch (_TipoFacturaSeleccionada)
                {
                    case TipoDocCrearFactura.NoCertificada:
                        {
                            // NoCertificada re-enables the new-date check box and the date control
                            // that Borrador locks, and resets the date to today.
                            if (toControlsOpciones.ContainsKey("chAsignarnuevafechaa")) ((ewcheckbox)toControlsOpciones["chAsignarnuevafechaa"]).Enabled = true;
                            if (toControlsOpciones.ContainsKey("ewdate"))
                            {
                                ewdate ltxtFechaVto = toControlsOpciones["ewdate"] as ewdate;
                                ltxtFechaVto.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                                ltxtFechaVto.Value = DateTime.Today.Date;
                                ltxtFechaVto.Enabled = true;
                            }
                            break;
                        }
                    // Borrador forces a new date: the check box is checked and locked, the date is
                    // fixed to today and locked, repeated accounting is unchecked, and invoice
                    // accounting is enabled and checked.
                    case TipoDocCrearFactura.Borrador:
                        {
                            //Asignar nueva fecha a TRUE, no cambiarla
                            if (toControlsOpciones.ContainsKey("chAsignarnuevafechaa"))
                            {
                                ((ewcheckbox)toControlsOpciones["chAsignarnuevafechaa"]).Checked = true;
                                ((ewcheckbox)toControlsOpciones["chAsignarnuevafechaa"]).Enabled = false;
                            }

                            if (toControlsOpciones.ContainsKey("ewdate"))
                            {
                                ewdate ltxtFechaVto = toControlsOpciones["ewdate"] as ewdate;
                                ltxtFechaVto.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                                ltxtFechaVto.Value = DateTime.Today.Date;
                                ltxtFechaVto.Enabled = false;
                            }

                            //Desabilitar contabilizar col si esta activado
                            if (toControlsOpciones.ContainsKey("chRepetircontabiliza")) ((ewcheckbox)toControlsOpciones["chRepetircontabiliza"]).Checked = false;

                            if (toControlsOpciones.ContainsKey("chContabilizarfactur"))
                            {
                                ((ewcheckbox)toControlsOpciones["chContabilizarfactur"]).Enabled = true;
                                ((ewcheckbox)toControlsOpciones["chContabilizarfactur"]).Checked = true;
                            }
                            break;
                        }
                    default:
                        break;
                }

            }
        }


        protected override bool RepetirFacturas(DataTable ldtResultado)
        {
            bool resultado = base.RepetirFacturas(ldtResultado);

            // FACTUCERT._AvisosFacturas is read only after the base run; each row carries a
            // factura number and a mensaje.
            if (FACTUCERT._AvisosFacturas.Rows.Count > 0)
            {
                DataTable tdtFacNoRep = base._CrearTablaPresentacionMensajes();

                foreach (DataRow row in FACTUCERT._AvisosFacturas.Rows)
                {
                    using (obveVanFRA ldoc = new obveVanFRA())
                    {
                        // Each invoice is loaded for the company in wc_empresa; a warning is
                        // listed only when the invoice loads and has a non-empty _Asi, and is
                        // dropped otherwise.
                        if (ldoc._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), Convert.ToString(row["factura"])))
                        {
                            if (!string.IsNullOrEmpty(ldoc._Asi))
                            {
                                ldoc._Mensaje_Error = Convert.ToString(row["mensaje"]);
                                GuardarErrorFactura(ldoc, ref tdtFacNoRep);
                            }
                        }
                    }
                }
                // Cleared after reading so a later run does not show the same warnings; the base
                // result is returned unchanged.
                FACTUCERT._AvisosFacturas.Clear();
                PresentacionFacturas(tdtFacNoRep, "Facturas con avisos");
            }

            return resultado;
        }


        protected override void PresentacionFacturas(DataTable tdtFacNoRep, string tcTitulo)
        {
            base.PresentacionFacturas(tdtFacNoRep, tcTitulo);

            //Si hay alguna factura con error de certificar, lanzaremos el proceso
            if (_MostrarErrores && !_EjecucionTareaProgramada)
            {
                // Runs after every presentation, including the "Facturas con avisos" one from
                // RepetirFacturas, but only when errors are shown and the run is not a scheduled
                // task.
                FunctionsFactuCert._LanzarProcesoMostrarAnomalias(dateTime);
            }
        }
        protected override bool _Empezar_Factuven(string tcClienteInicial, string tcClienteFinal, DateTime tdFechaInicial, DateTime tdFechaFinal, int tnTipo = 0)
        {
            bool _resultado = base._Empezar_Factuven(tcClienteInicial, tcClienteFinal, tdFechaInicial, tdFechaFinal, tnTipo);
            if (_resultado)
            {
                // Set only when the base start succeeds; _Acabar_Factuven clears it only when the
                // base end succeeds.
                FACTUCERT._Facturacion_Masiva = true;
            }
            return _resultado;
        }

        protected override bool _Acabar_Factuven(string tcClienteInicial, string tcClienteFinal, DateTime tdFechaInicial, DateTime tdFechaFinal, int tnTipo)
        {
            bool _resultado = base._Acabar_Factuven(tcClienteInicial, tcClienteFinal, tdFechaInicial, tdFechaFinal, tnTipo);
            if (_resultado)
            {
                FACTUCERT._Facturacion_Masiva = false;
            }
            return _resultado;
        }

        public FacturacionRepeticionFactuCert():base()
        {
            // The not-repeated and not-accounted screens share the same title.
            _TituloPantallaFacturasNoRepetidas = _TituloPantallaFacturasNoContabilizadas= "Facturas no certificadas";
        }

    }
}
