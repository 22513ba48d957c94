/*
 * Extends the shared quota invoicing process so that each run creates documents of a chosen
 * invoice type. The type combo box index is kept consistent with whether the selected series is
 * certified or not. Before the base run starts, _Process checks the albarán, factura,
 * contabilizada, remesa and asiento check boxes against the chosen type and series. While a run
 * lasts, OnProcessStart and OnProcessEnd set global FACTUCERT flags and, outside the try-buy mode,
 * attach and later detach handlers on the shared certification controller. Rejections gathered by
 * those handlers become the process error message, and the series field's browser list follows the
 * type picked in the combo.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Procesos
{
    [ExcludeFromCodeCoverage]
    public class FacturacionCuota : brinoria.listados.Procesos.FacturacionCuotas
    {
        #region Propiedades

        /// <summary>
        /// Captured when the instance is created and later passed to the anomalies viewer in
        /// PresentacionCuotasNoGeneradas, so it reflects when this object was built, not when a
        /// given run started.
        /// </summary>
        private DateTime dateTime = DateTime.Now;

        /// <summary>
        /// Controls of the options form that the validation and event methods read and set, so they
        /// must be assigned before any of those methods run.
        /// </summary>
        private ewtxtcodlabel _oTxtSerie;
        private brinoria.objetos.ewcombobox _oComboTipoFactura;
        private brinoria.objetos.ewcheckbox lochAlbaran;
        private brinoria.objetos.ewcheckbox lochFactura;
        private brinoria.objetos.ewcheckbox lochContabilizarFactura;
        private brinoria.objetos.ewcheckbox lochAsiCon;
        private brinoria.objetos.ewcheckbox lochRemesa;
        private brinoria.objetos.ewdate _oFechaFactura;
        private brinoria.objetos.ewdate _oFechaOperacion;
        /// <summary>
        /// Filled by the certification event handlers during a run; InicializarProceso replaces
        /// both lists with empty ones at every start, so results from an earlier run never carry
        /// over.
        /// </summary>
        private List<MassiveSendEndedEventArgs> _resultadosCertificacion = new List<MassiveSendEndedEventArgs>();
        private List<CerticationFileEventArgs> _rechazadosCertificacion = new List<CerticationFileEventArgs>();
        /// <summary>
        /// Maps the combo index to the enum. When _No_cert is false the index is shifted up by one,
        /// so index 0 gives enum value 1; when it is true the index is used as is.
        /// SeleccionarTipoFactura and the Validacion methods apply the reverse shift when they
        /// write the index.
        /// </summary>
        private TipoDocCrearFactura _TipoFacturaSeleccionada
        {
            get
            {
                if(!FACTUCERT._FactuCertConfig._No_cert)
                    return (TipoDocCrearFactura)_oComboTipoFactura.SelectedIndex + 1;
                else
                    return (TipoDocCrearFactura)_oComboTipoFactura.SelectedIndex;
            }
        }
        #endregion

        #region Metodos de inicio y fin
        /// <summary>
        /// The base start runs first. The subscription made in InicializarProceso must be matched
        /// by the detach in EvaluarResultado, or handlers would pile up on the shared controller
        /// instance across runs.
        /// </summary>
        protected override void OnProcessStart()
        {
            base.OnProcessStart();
            FACTUCERT._ComprobarCambioAutomatico = true;
            FACTUCERT._EjecutandoProceso = true;
            InicializarProceso();
        }

        /// <summary>
        /// Mirrors OnProcessStart: it lowers the running flag, then EvaluarResultado detaches the
        /// handlers and turns the first rejection into the error message.
        /// </summary>
        protected override void OnProcessEnd()
        {
            base.OnProcessEnd();
            FACTUCERT._ComprobarCambioAutomatico = true;
            FACTUCERT._EjecutandoProceso = false;
            EvaluarResultado();
        }
        #endregion

        #region Override CambioAutomatico
        /// <summary>
        /// The module's automatic change check is consulted only for certified invoices, and it may
        /// clear lbOk through the ref parameter. For any other type the method returns true,
        /// whatever lbOk came in as.
        /// </summary>
        protected override bool ValidarCambioAutomatico(bool lbOk)
        {
            if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
            {
                FACTUCERT._Get_Objeto_Modulo()._CambioAutomatico(ref lbOk);
                if (!lbOk)
                    return false;
            }
            return true;
        }
        #endregion
        protected override bool _ValidacionDocumentosClientes(ref DataTable tdtDetalle, bool tlMostrarMensajes = true)
        {

            // True only when both columns exist and at least one selected row is not marked
            // tsucesivo; if either column is missing the result is false, so the prompt below
            // never appears.
            bool tlConSucesivos = tdtDetalle.Columns.Contains("tsucesivo") && tdtDetalle.Columns.Contains("sel") ?
                tdtDetalle.AsEnumerable().Where(f => f.Field<bool>("sel") && !f.Field<bool>("tsucesivo")).ToList().Count() > 0 : false;
            // Prompts only when an invoice is being generated or posted, the operation date is
            // later than the document date, such rows exist, the run is interactive and messages
            // are allowed. Example: document day 10, operation day 15 and one selected row with
            // tsucesivo false raise the question.
            if ((this.lochFactura.Checked || this.lochContabilizarFactura.Checked || this.lochAsiCon.Checked) &&
                this._oFechaOperacion.Value.Date > this._oFechaFactura.Value.Date &&
                tlConSucesivos && !base._EjecucionTareaProgramada & tlMostrarMensajes)
            {
                DialogResult tnRespuestaSucesivo = FUNCTIONS._MessageBox($"Se van a facturar conceptos que no tienen marcado en su mantenimiento: Operación de tracto sucesivo." +
                    $"{Environment.NewLine}La fecha de operación que se utilizará para facturar estos conceptos será la fecha documento indicada." +
                    $"{Environment.NewLine}{Environment.NewLine}¿Desea continuar con el proceso de facturación?", "Facturación de cuotas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // Answering No stops before the base checks run. Answering Yes clears
                // _UsarFechaOperacionNoTSucesivo, in line with the message saying the document
                // date will be used for those concepts.
                if (tnRespuestaSucesivo == DialogResult.No)
                    return false;
                _UsarFechaOperacionNoTSucesivo = false;
            }
            return base._ValidacionDocumentosClientes(ref tdtDetalle, tlMostrarMensajes);
        }

        #region Certificacion
        private void InicializarProceso()
        {
            _rechazadosCertificacion = new List<CerticationFileEventArgs>();
            _resultadosCertificacion = new List<MassiveSendEndedEventArgs>();
            // Handlers are attached only when _TryBuy returns false, and EvaluarResultado uses the
            // same test to detach them.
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
                // Only the first rejection's message is kept as the error, even when several files
                // were rejected.
                if (_rechazadosCertificacion != null && _rechazadosCertificacion.Count > 0)
                {
                    string mensaje = _rechazadosCertificacion.First().Mensaje;
                    _Error_Message = mensaje;
                }
            }
        }
        /// <summary>
        /// Rejections are appended in arrival order, so the first entry is the one EvaluarResultado
        /// reports.
        /// </summary>
        private void ExportadorFactuCertXML__FileRejected(CerticationFileEventArgs e)
        {
            _rechazadosCertificacion.Add(e);
        }
        private void ExportadorFactuCertXML__MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true)
        {
            _resultadosCertificacion.Add(e);
        }

        #endregion
        /// <summary>
        /// Check-box and series rules are checked first; once ValidacionFacturacionCuotas has shown
        /// an error, the base process never starts.
        /// </summary>
        public override bool _Process()
        {
            if (!ValidacionFacturacionCuotas())
                return false;
            return base._Process();
        }

        /// <summary>
        /// Non-certified invoices take their series from a new FacturacionBase instance instead of
        /// from the inherited implementation.
        /// </summary>
        public override string _SerieCliente(string tcCliente, string tcLetraVen, string tcLetraRec)
        {
            if (this._TipoFacturaSeleccionada == TipoDocCrearFactura.NoCertificada)
                return new FacturacionBase()._SerieCliente(tcCliente, tcLetraVen, tcLetraRec);
            else
                return base._SerieCliente(tcCliente, tcLetraVen, tcLetraRec);
        }

        protected override void PresentacionCuotasNoGeneradas()
        {
            base.PresentacionCuotasNoGeneradas();
            // The anomalies viewer opens only in interactive runs that show errors, and only after
            // the base presentation has finished.
            if (_MostrarErrores && !_EjecucionTareaProgramada)
            {
                FunctionsFactuCert._LanzarProcesoMostrarAnomalias(dateTime);
            }
        }

        /// <summary>
        /// Raises the global mass-invoicing flag only when the base start succeeds.
        /// _Acabar_Factuven lowers it only on a successful finish, so a failed finish leaves the
        /// flag set.
        /// </summary>
        protected override bool _Empezar_Factuven(string tcClienteInicial, string tcClienteFinal, DateTime tdFechaInicial, DateTime tdFechaFinal, int tnTipo = 0)
        {
            bool resp = base._Empezar_Factuven(tcClienteInicial, tcClienteFinal, tdFechaInicial, tdFechaFinal, tnTipo);

            if (resp)
            {
                FACTUCERT._Facturacion_Masiva = true;
            }

            return resp;
        }


        protected override bool _Acabar_Factuven(string tcClienteInicial, string tcClienteFinal, DateTime tdFechaInicial, DateTime tdFechaFinal, int tnTipo)
        {
            bool resp = base._Acabar_Factuven(tcClienteInicial, tcClienteFinal, tdFechaInicial, tdFechaFinal, tnTipo);

            if (resp)
            {
                FACTUCERT._Facturacion_Masiva = false;
            }

            return resp;
        }

        #region Eventos
        /// <summary>
        /// Looks up the name of the row whose codigo equals the current code in the custom browser
        /// table. The comparison uses the untrimmed code, while only the emptiness test trims it.
        /// When no row matches or the name is empty, the description passed in is returned
        /// unchanged.
        /// </summary>
        private string _oTxtSerie__Refrescar_Descripcion_Personalizada(string tcDescripcion)
        {
            string clDescripcion = "";

            if (!string.IsNullOrEmpty(_oTxtSerie._Codigo.Trim()) &&
                _oTxtSerie._Browser_Datatable_Personalizado != null)
            {
                clDescripcion = _oTxtSerie._Browser_Datatable_Personalizado
                                                .AsEnumerable()
                                                .Where(loRow => Convert.ToString(loRow["codigo"]) == _oTxtSerie._Codigo)
                                                .Select(loRow => Convert.ToString(loRow["nombre"]))
                                                .FirstOrDefault();
            }

            if (!string.IsNullOrEmpty(clDescripcion))
                return clDescripcion;
            else
                return tcDescripcion;
        }

        /// <summary>
        /// Turns the configured default document type into a combo index. It lowers the value by
        /// one when _No_cert is false, undoing the shift in _TipoFacturaSeleccionada. Nothing
        /// happens while the combo does not exist.
        /// </summary>
        private void SeleccionarTipoFactura()
        {
            if (_oComboTipoFactura != null)
            {
                int tipoDocumento = Convert.ToInt32(FACTUCERT._FactuCertConfig._Tipo_Doc);
                if (!FACTUCERT._FactuCertConfig._No_cert) //Restar siempre que no haya que filtrar datos
                    tipoDocumento--;
                _oComboTipoFactura.SelectedIndex = tipoDocumento;
            }
        }

        /// <summary>
        /// A non-certified series forces index 0 and skips the configured default; an empty series
        /// falls through to that default.
        /// </summary>
        private void ValidacionAlbaran()
        {
            if (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo))
            {
                _oComboTipoFactura.SelectedIndex = 0;
                return;
            }
            SeleccionarTipoFactura();
        }
        /// <summary>
        /// Uses the same series test as ValidacionAlbaran, but otherwise selects Borrador, shifted
        /// the same way.
        /// </summary>
        private void ValidacionAlbaranFactura()
        {
            if (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo))
            {
                _oComboTipoFactura.SelectedIndex = 0;
                return;
            }
            int tipoDocumento = Convert.ToInt32(TipoDocCrearFactura.Borrador);
            if (!FACTUCERT._FactuCertConfig._No_cert) //Restar siempre que no haya que filtrar datos
                tipoDocumento--;
            _oComboTipoFactura.SelectedIndex = tipoDocumento;
        }


        /// <summary>
        /// Selects Certificada unless the series is non-certified;
        /// ValidacionAlbaranFacturaContabilizadaRemesa does exactly the same.
        /// </summary>
        private void ValidacionAlbaranFacturaContabilizada()
        {
            if (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo))
            {
                _oComboTipoFactura.SelectedIndex = 0;
                return;
            }
            int tipoDocumento = Convert.ToInt32(TipoDocCrearFactura.Certificada);
            if (!FACTUCERT._FactuCertConfig._No_cert) //Restar siempre que no haya que filtrar datos
                tipoDocumento--;
            _oComboTipoFactura.SelectedIndex = tipoDocumento;
        }

        private void ValidacionAlbaranFacturaContabilizadaRemesa()
        {
            if (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo))
            {
                _oComboTipoFactura.SelectedIndex = 0;
                return;
            }
            int tipoDocumento = Convert.ToInt32(TipoDocCrearFactura.Certificada);
            if (!FACTUCERT._FactuCertConfig._No_cert) //Restar siempre que no haya que filtrar datos
                tipoDocumento--;
            _oComboTipoFactura.SelectedIndex = tipoDocumento;
        }
        /// <summary>
        /// Accounting entries are allowed only with an empty or non-certified series, which gets
        /// index 0. A certified series shows an error, unticks the entry option, ticks albarán and
        /// factura, and selects Borrador instead.
        /// </summary>
        private void ValidacionAsiento()
        {
            if (string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) || (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo)))
                _oComboTipoFactura.SelectedIndex = 0;
            else
            {
                _Error("No se pueden cargar los valores por defecto de la configuración de empresa porque no se puede usar una serie de documento certificable para crear asiento contable.");
                lochAsiCon.Checked = false;
                lochAlbaran.Checked = true;
                lochFactura.Checked = true;
                int tipoDocumento = Convert.ToInt32(TipoDocCrearFactura.Borrador);
                if (!FACTUCERT._FactuCertConfig._No_cert) //Restar siempre que no haya que filtrar datos
                    tipoDocumento--;
                _oComboTipoFactura.SelectedIndex = tipoDocumento;
            }
        }
        /// <summary>
        /// Same as ValidacionAsiento, except that it also unticks remesa when the series is
        /// certified.
        /// </summary>
        private void ValidacionAsientoRemesa()
        {
            if (string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) || (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo)))
                _oComboTipoFactura.SelectedIndex = 0;
            else
            {
                _Error("No se pueden cargar los valores por defecto de la configuración de empresa porque no se puede usar una serie de documento certificable para crear asiento contable.");
                lochRemesa.Checked = false;
                lochAsiCon.Checked = false;
                lochAlbaran.Checked = true;
                lochFactura.Checked = true;
                int tipoDocumento = Convert.ToInt32(TipoDocCrearFactura.Borrador);
                if (!FACTUCERT._FactuCertConfig._No_cert) //Restar siempre que no haya que filtrar datos
                    tipoDocumento--;
                _oComboTipoFactura.SelectedIndex = tipoDocumento;
            }
        }

        /// <summary>
        /// Checks five exact check-box combinations against the selected type and series; any other
        /// combination passes without checks. _Error shows the message and returns false, so the
        /// first broken rule ends the method. Example: albarán, factura and contabilizada ticked,
        /// type NoCertificada and an empty series fails with the non-certified series message.
        /// </summary>
        private bool ValidacionFacturacionCuotas()
        {
            if (lochAlbaran.Checked == true && lochFactura.Checked == true && lochContabilizarFactura.Checked == false && lochRemesa.Checked == false && lochAsiCon.Checked == false)
            {
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
                    return _Error("Para poder crear facturas certificadas es necesario marcar la opción Factura contabilizada.");
            }
            else if (lochAlbaran.Checked == true && lochFactura.Checked == true && lochContabilizarFactura.Checked == true && lochRemesa.Checked == false && lochAsiCon.Checked == false)
            {
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador)
                    return _Error("Para poder crear facturas borrador es necesario desmarcar la opción Factura contabilizada.");

                // An empty series fails both series rules, for non-certified and certified types
                // alike.
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.NoCertificada && (string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) || !FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo)))
                    return _Error("Para poder crear facturas no certificadas es necesario indicar una serie no certificada.");

                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada && (string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) || FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo)))
                    return _Error("Para poder crear facturas certificadas es necesario indicar una serie certificada.");
            }
            else if (lochAlbaran.Checked == true && lochFactura.Checked == true && lochContabilizarFactura.Checked == true && lochRemesa.Checked == true && lochAsiCon.Checked == false)
            {
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador)
                    return _Error("Para poder crear facturas borrador es necesario desmarcar la opción Factura contabilizada y remesa.");

                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.NoCertificada && (string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) || !FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo)))
                    return _Error("Para poder crear facturas no certificadas es necesario indicar una serie no certificada.");

                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada && (string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) || FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo)))
                    return _Error("Para poder crear facturas certificadas es necesario indicar una serie certificada.");
            }

            else if (lochAlbaran.Checked == false && lochFactura.Checked == false && lochContabilizarFactura.Checked == false && lochRemesa.Checked == false && lochAsiCon.Checked == true)
            {
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador)
                    return _Error("Para poder crear facturas borrador es necesario marcar albarán y factura.");
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
                    return _Error("Para poder crear facturas certificadas es necesario marcar albarán, factura y factura contabilizada.");
            }
            else if (lochAlbaran.Checked == false && lochFactura.Checked == false && lochContabilizarFactura.Checked == false && lochRemesa.Checked == true && lochAsiCon.Checked == true)
            {
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador)
                    return _Error("Para poder crear facturas borrador es necesario marcar albarán y factura.");
                if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
                    return _Error("Para poder crear facturas certificadas es necesario marcar albarán, factura y factura contabilizada.");
            }
            return true;
        }


        #endregion
        /// <summary>
        /// Vetoes a new series code before it is applied. An empty candidate leaves tlOk as it was,
        /// and an unknown code sets it false without a message. For a known code, the series must
        /// be non-certified when the type is NoCertificada and must not be when the type is
        /// Borrador or Certificada.
        /// </summary>
        private void _oTxtSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            string cerror = "";
            ewtxtcodlabel loTxtSerie = new txtSerie();
            MessageBoxIcon messageBoxIcon = MessageBoxIcon.Hand;

            if (!string.IsNullOrEmpty(tcValorCandidato))
            {
                // The candidate is passed by ref, so the checks below use whatever value
                // _Existe_Codigo leaves in it.
                if (loTxtSerie._Existe_Codigo(ref tcValorCandidato))
                {
                    switch (_TipoFacturaSeleccionada)
                    {
                        case TipoDocCrearFactura.NoCertificada:
                            if (!FACTUCERT.SerieNoCertificada(tcValorCandidato))
                                cerror = string.Format("No se puede usar la serie " + tcValorCandidato + ", ya que no está marcada como no certificada/certificada por otro software.");
                            // The warning icon is chosen for NoCertificada even when no error
                            // follows, in which case _Error shows nothing.
                            messageBoxIcon = System.Windows.Forms.MessageBoxIcon.Exclamation;
                            break;
                        case TipoDocCrearFactura.Borrador:
                        case TipoDocCrearFactura.Certificada:
                            if (FACTUCERT.SerieNoCertificada(tcValorCandidato))
                                cerror = string.Format("No se puede usar la serie " + tcValorCandidato + ", ya que está marcada como no certificada/certificada por otro software.");
                            break;
                    }
                    // With no error text _Error returns true, so tlOk becomes true for a known
                    // series that fits the type.
                    tlOk = _Error(cerror, messageBoxIcon);
                }
                else
                    tlOk = false;
            }
        }

        /// <summary>
        /// Shows the message and returns false, or returns true without showing anything when the
        /// text is blank. This lets callers write return _Error(...) to report and fail in one
        /// step.
        /// </summary>
        private bool _Error(string tcError, MessageBoxIcon toMessageBoxIcon = MessageBoxIcon.Hand)
        {
            if (!string.IsNullOrWhiteSpace(tcError))
            {
                FUNCTIONS._MessageBox(tcError, MessageBoxButtons.OK, toMessageBoxIcon, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }
            else
                return true;
        }

        private void _oComboTipoFactura_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index, as when the combo is cleared, changes nothing.
            if (((brinoria.objetos.ewcombobox)sender).SelectedIndex >= 0)
            {
                switch (_TipoFacturaSeleccionada)
                {
                    case TipoDocCrearFactura.NoCertificada:
                        // The browser lists only non-certified series, and a current code that is
                        // empty or certified is replaced by the configured _Letra_Nc default.
                        _oTxtSerie._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
                        if (!FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo) || string.IsNullOrWhiteSpace(_oTxtSerie._Codigo))
                        {
                            _oTxtSerie._Codigo = FACTUCERT._FactuCertConfig._Letra_Nc;
                        }
                        break;
                    case TipoDocCrearFactura.Borrador:
                    case TipoDocCrearFactura.Certificada:
                        // Draft and certified invoices browse certified series; a non-certified
                        // code is cleared rather than replaced.
                        _oTxtSerie._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesCertificadas();
                        if (FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo))
                        {
                            _oTxtSerie._Codigo = "";
                        }
                        break;
                }
                _oTxtSerie._PrimeraVez = true;
                _oTxtSerie._Refresh();
            }
        }
    }
}
