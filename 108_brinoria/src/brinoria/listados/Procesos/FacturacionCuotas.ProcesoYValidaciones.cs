/*
 * Runs the quota-invoicing process of a listing form and keeps its generation options consistent.
 * _Process clears the lists of earlier runs, then runs ValidacionFacturacion (fiscal dates,
 * default values, exercise, closed month, liquidated period). It then loads the pending-quota
 * detail into a DataTable, may narrow it by day of month, validates client documents and passes
 * the table to FacturacionCuotasPendientes. The checkbox handlers enforce which combinations of
 * delivery note, invoice, posted invoice, accounting entry and remittance may be ticked, and the
 * "Automatizar cobros" handlers gate sending. Errors surface through _Error_Message, which
 * replaces dialogs in scheduled-task runs. _ValorDefecto is filled from company settings, updated
 * by the remittance handler and read by the validations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.ewbase.Clases;
using brinoria.cliente;
using System.Linq;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Listado que nos servirá para realizar la facturación de cuotas.
    /// </summary>
    public partial class FacturacionCuotas : FacturacionBase
    {
        #region Eventos

        /// <summary>
        /// Rejects an "Automatizar cobros" choice that the current state cannot support and moves
        /// the combo back to another index. Index 0 is refused outside the default exercise. Index
        /// 1 is checked against the feature flag, connectivity, the company connection and the
        /// posted-invoice option. Index 2 is never checked inside the switch. Each rejection falls
        /// back to 2 outside the default exercise and to 0 inside it, so the combo ends on an index
        /// the switch accepts for that exercise state.
        /// </summary>
        private void CmbAutomaticoInmedia_SelectedValueChanged(object sender, EventArgs e)
        {
            ewcombobox cmbPreRegistroAutomatico = (ewcombobox)sender;
            switch (cmbPreRegistroAutomatico.SelectedIndex)
            {
                case 0:
                    // Index 0 is only allowed when the active exercise is the default one;
                    // otherwise the combo is forced to index 2.
                    if (_cEjercicioActivo != _cEjercicioPredeterminado)
                    {
                        FUNCTIONS._MessageBox("No se puede enviar las facturas con el proceso automático de sincronización, solo se realiza sincronización automática de datos desde el ejercicio predeterminado (" + _cEjercicioPredeterminado + ")", "Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        cmbPreRegistroAutomatico.SelectedIndex = 2;
                    }
                    break;
                case 1:
                    // Index 1 checks run in order: feature enabled, internet reachable, company
                    // connected, posted invoices enabled. Each failure shows its own message
                    // before resetting the combo.
                    if (!_lSageNetwork)
                    {
                        FUNCTIONS._MessageBox("Para marcar la opción 'Enviar facturas a Automatizar cobros' debe trabajar con la característica de Automatizar cobros activada.", "Automatizar cobros", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        if (_cEjercicioActivo != _cEjercicioPredeterminado)
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 2;
                        }
                        else
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 0;
                        }
                        break;
                    }
                    if (!FUNCTIONS.InternetOk())
                    {
                        FUNCTIONS._MessageBox("No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.", "Automatizar cobros", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        if (_cEjercicioActivo != _cEjercicioPredeterminado)
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 2;
                        }
                        else
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 0;
                        }
                    }
                    if (!_lEmpresaConectadaSageNetwork)
                    {
                        FUNCTIONS._MessageBox("No se pueden enviar facturas porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine + "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.", "Automatizar cobros", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        if (_cEjercicioActivo != _cEjercicioPredeterminado)
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 2;
                        }
                        else
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 0;
                        }
                        break;
                    }
                    // Sending requires the "lFacturacontabiliza" listing option, because invoices
                    // must be posted before they can be sent.
                    if (!_Opcion_Logico("lFacturacontabiliza", false))
                    {
                        FUNCTIONS._MessageBox("Para poder enviar factura a Automatizar cobros debe contabilizar la factura.", "Automatizar cobros", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        if (_cEjercicioActivo != _cEjercicioPredeterminado)
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 2;
                        }
                        else
                        {
                            cmbPreRegistroAutomatico.SelectedIndex = 0;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Runs after the switch, so it only sees index 1 when every check above passed.
            // Outside the default exercise the user must confirm, and answering No moves the combo
            // to index 2.
            if(_cEjercicioActivo != _cEjercicioPredeterminado && cmbPreRegistroAutomatico.SelectedIndex == 1) //Si no es el ejercicio predeterminado y voy a enviar a Sageconnec tenemos que pedir confirmacion
            {
                if (FUNCTIONS._MessageBox("Va a enviar un facturas de venta a Automatizar cobros de un ejercicio que no es el predeterminado (" + _cEjercicioPredeterminado + "). " +
                    "¿Está seguro que quiere continuar y enviar las facturas?", "Automatizar cobros", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    cmbPreRegistroAutomatico.SelectedIndex = 2;
                }
            }
        }

        /// <summary>
        /// The base subscription runs first, and the layout tweaks are applied afterwards. The
        /// generation checkboxes get a left margin of 20. The bank label and bank account box get
        /// 37 and 39, so they sit indented under the remittance checkbox, whose bottom margin is 0
        /// to keep them close.
        /// </summary>
        public override void SubscribeValoresDefecto(IObservable<ValoresEstablecidos> toNotificadorValores)
        {
            base.SubscribeValoresDefecto(toNotificadorValores);

            //ORDEN DE CONTROLES
            this.lochAlbaran.Margin = new System.Windows.Forms.Padding(20, 5, 0, 1);
            this.lochFactura.Margin = new System.Windows.Forms.Padding(20, 5, 0, 1);
            this.lochContabilizarFactura.Margin = new System.Windows.Forms.Padding(20, 5, 0, 1);
            this.lochAsiCon.Margin = new System.Windows.Forms.Padding(20, 5, 0, 1);
            this.lochRemesa.Margin = new System.Windows.Forms.Padding(20, 5, 0, 0);
            this.lewlblBanco.Margin = new System.Windows.Forms.Padding(37, 0, 0, 1);
            this.lotxtCuentaBanco._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.lotxtCuentaBanco.Margin = new System.Windows.Forms.Padding(39, 0, 0, 1);
            this.loTxtSerie._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Proceso principal del listado.
        /// </summary>
        /// <returns></returns>
        public override bool _Process()
        {
            // Each run starts with an empty message, because later validations append to or test
            // _Error_Message. ValidarValoresDefecto builds the series message on top of it.
            _Error_Message = "";
            _UsarFechaOperacionNoTSucesivo = true;
            // The invoice, delivery-note and forecast lists are emptied so that a repeated run
            // does not carry documents from the previous execution.
            _lisFacturas.Clear();
            _lisAlbaranes.Clear();
            _lisPrevisiones.Clear();

            // Runs before the validations, which read _dFechaDocumento and the date range.
            FechaFacturacion();

            // Any validation failure stops the run with the reason left in _Error_Message, before
            // any data is read.
            if (!ValidacionFacturacion()) //VALIDACIONES
            {
                return false;
            }

            //Validar
            if (lochContabilizarFactura.Checked)
            {
                // The extra check is only needed when invoices will be posted.
                if (!ValidarCambioAutomatico(true))
                {
                    return false;
                }
            }

            //Procesar
            FactCuotasPendientesDetalle dtsFactCuotasPendientesDetalle = new FactCuotasPendientesDetalle
            {
                _Filtros = _Filtros,
                _Opciones = _Opciones,
                _DivisaConfig = _DivisaConfig
            };
            // Copy() gives the process its own table with the same schema and rows. CuotasPorDia
            // and the document validation may then replace or alter it by reference without
            // touching the loader's table.
            DataTable tdtDetalle = dtsFactCuotasPendientesDetalle._DataTable().Copy();

            // Passed by ref because, with day bounding on, the table is replaced by a filtered
            // one.
            CuotasPorDia(ref tdtDetalle);

            // Client document validation runs on the already filtered rows, so quotas dropped by
            // the day filter are not checked.
            if (!_ValidacionDocumentosClientes(ref tdtDetalle))
            {
                return false;
            }

            // Connectivity is only probed when the "Automatizar cobros" feature is active.
            if (_lSageNetwork)
            {
                checkInternetActive();
            }

            // The final result of the process is whatever the invoicing of the remaining detail
            // rows returns.
            return FacturacionCuotasPendientes(ref tdtDetalle);
        }

        /// <summary>
        /// Click handler for the send-to-"Automatizar cobros" checkbox. It receives the listing's
        /// option controls keyed by name, and the "chFacturacontabiliza" entry must exist or the
        /// dictionary indexer throws. Only ticking is checked; unticking is always accepted. Checks
        /// run in order: feature active, company connected, posted-invoice option ticked. The first
        /// failure shows its message, unticks the box and returns, so only one message appears per
        /// click.
        /// </summary>
        private void lchEnviarSageNetwork_Click(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox lochEnviarSageNetwork = (ewcheckbox)sender;
            ewcheckbox lochFacturaContabilizada = (ewcheckbox)toControlsOpciones["chFacturacontabiliza"];
            if (lochEnviarSageNetwork.Checked)
            {
                if (!_lSageNetwork) //Sage Connect no esta disponible
                {
                    FUNCTIONS._MessageBox("Para marcar la opción 'Enviar facturas a Automatizar cobros' debe trabajar con la característica de Automatizar cobros activada.", "Automatizar cobros", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    lochEnviarSageNetwork.Checked = false;
                    return;
                }
                if (!_lEmpresaConectadaSageNetwork)
                {
                    FUNCTIONS._MessageBox("No se pueden enviar facturas porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine + "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.", "Automatizar cobros", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    lochEnviarSageNetwork.Checked = false;
                    return;
                }
                if (!lochFacturaContabilizada.Checked)
                {
                    FUNCTIONS._MessageBox("Para poder enviar facturas a Automatizar cobros se deben crear Facturas contabilizadas.", "Automatizar cobros", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    lochEnviarSageNetwork.Checked = false;
                    return;
                }
            }
        }

        private bool EsAsesorContable()
        {
            return EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable;
        }

        private bool EsSoloFactu()
        {
            // Convert.ToBoolean returns false when the global variable comes back null.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
        }

        /// <summary>
        /// With "lAcotarcuotaspordia" on, rows are kept when the day of month of fecha_ini lies
        /// between the days of _dFechaDesde and _dFechaHasta, inclusive; month and year are
        /// ignored. Example: with a range from the 5th to the 20th, a quota starting on the 12th of
        /// any month is kept and one starting on the 25th is dropped. A null or empty table is left
        /// as it is.
        /// </summary>
        private void CuotasPorDia(ref DataTable tdtDetalle)
        {
            if (_Opcion_Logico("lAcotarcuotaspordia", false))
            {
                if (tdtDetalle != null && tdtDetalle.Rows.Count > 0)
                {
                    tdtDetalle = tdtDetalle.AsEnumerable().Where(r => Convert.ToDateTime(r.Field<DateTime>("fecha_ini")).Day >= Convert.ToDateTime(_dFechaDesde).Day
                        && Convert.ToDateTime(r.Field<DateTime>("fecha_ini")).Day <= Convert.ToDateTime(_dFechaHasta).Day).__CopyToDataTable();
                }
            }
        }


        /// <summary>
        /// Valida los valores por defecto establecidos en configuración empresa
        /// </summary>
        /// <returns></returns>
        private bool ValidarValoresDefecto()
        {
            // At least one of the five generation options must be on. Otherwise the process would
            // have nothing to create.
            if (!_Opcion_Logico("lAlbaran", false) &&
                !_Opcion_Logico("lFactura", false) &&
                !_Opcion_Logico("lFacturacontabiliza", false) &&
                !_Opcion_Logico("lAsientocontable", false) &&
                !_Opcion_Logico("lRemesa", false))
            {
                _Error_Message = "No se puede ejecutar el proceso de facturación de cuotas." +
                                 Environment.NewLine + Environment.NewLine + "Debe indicar en el apartado Generar como quiere crear las cuotas.";
                return false;
            }

            // The operator is required only when delivery notes are generated and the "wl_Operari"
            // global flag is set.
            if (_Opcion_Logico("lAlbaran", false))
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari")) && string.IsNullOrWhiteSpace(_ValorDefecto._Operario))
                {
                    // Interactive runs point the user to the listing's default options. Scheduled
                    // runs get the bare sentence.
                    _Error_Message = "Debe especificar el operario" + (!_EjecucionTareaProgramada ? " en Opciones por defecto del listado." : ".");
                    // The hint about the company maintenance screen is left out for the advisor
                    // flavour, where that parameter is not visible. The same rule applies to the
                    // checks below.
                    if (!EsAsesorContable()) //Parámetro no visible en sabor asesor
                    {
                        _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine + "Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.";
                    }
                    return false;
                }
            }

            // Each check returns on the first missing value, so only one reason is reported per
            // run.
            if (string.IsNullOrWhiteSpace(_ValorDefecto._Vendedor))
            {
                _Error_Message = "Debe especificar el vendedor" + (!_EjecucionTareaProgramada ? " en Opciones por defecto del listado." : ".");
                if (!EsAsesorContable()) //Parámetro no visible en sabor asesor
                {
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine + "Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.";
                }
                return false;
            }

            if (string.IsNullOrWhiteSpace(_ValorDefecto._FormaPago))
            {
                _Error_Message = "Debe especificar la forma de pago" + (!_EjecucionTareaProgramada ? " en Opciones por defecto del listado." : ".");
                if (!EsAsesorContable()) //Parámetro no visible en sabor asesor
                {
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine + "Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.";
                }
                return false;
            }

            // The remittance bank is read from the bank text box, which lochRemesa_CheckedChanged
            // fills or clears together with _ConvertirRemesa.
            if (_ValorDefecto._ConvertirRemesa && string.IsNullOrWhiteSpace(lotxtCuentaBanco._Codigo))
            {
                _Error_Message = "Ha marcado la opción de convertir en remesa. Debe especificar el banco para realizar la remesa.";
                if (!EsAsesorContable()) //Parámetro no visible en sabor asesor
                {
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine + "Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.";
                }
                return false;
            }

            // The non-advisor message is built on _Error_Message, which is empty here on the
            // _Process path. When "wl_Serfact" is set, the message reads "Debe indicar la serie de
            // los albaranes y de las facturas de venta."; otherwise the middle part is absent.
            if (string.IsNullOrWhiteSpace(loTxtSerie._Codigo))
            {
                if (!EsAsesorContable()) //Parámetro no visible en sabor asesor
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                    {
                        _Error_Message = " y de las facturas";
                    }
                    _Error_Message = "Debe indicar la serie de los albaranes" + _Error_Message + " de venta.";
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine + "Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.";
                }
                else
                {
                    _Error_Message = "Debe especificar la serie de facturación" + (!_EjecucionTareaProgramada ? " en Opciones." : ".");
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validaciones de fechas del periodo fiscal
        /// </summary>
        /// <returns>False si hay que parar el proceso</returns>
        private bool ValidarFechasPeriodoFiscal()
        {
            // Both bounds are nullable, and a missing bound is simply not checked against the
            // fiscal period.
            DateTime? dFechaDesde = this._Filtro_Fecha("FechaDesde");
            DateTime? dFechaHasta = this._Filtro_Fecha("FechaHasta");
            DateTime dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            bool lFechasValidas = true;

            // A single-date filter is used as both ends of the range when no interval was given.
            if (dFechaDesde == null && dFechaHasta == null && _Filtros.ContainsKey("FechaUnico"))
            {
                dFechaDesde = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                dFechaHasta = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
            }

            if (dFechaDesde  != null)
            {
                // Example: if wd_periodoini is 1 January and the range starts on 15 December of
                // the previous year, the dates are rejected.
                if(dFechaDesde < dPeriodoIni)
                {
                    lFechasValidas = false;
                }
            }
            if (dFechaHasta != null)
            {
                if (dFechaHasta > dPeriodoFin)
                {
                    lFechasValidas = false;
                }
            }

            //Periodo fiscal debe estar dentro del ejercicio
            if (!lFechasValidas)
            {
                _Error_Message = "La fechas deben estar dentro del ejercicio fiscal.";
                return false;
            }

            //No se puede elegir fechas mediante lista
            if (_Filtros.ContainsKey("FechaLista"))
            {
                _Error_Message = "No se puede seleccionar fechas mediante lista. Es necesario indicar un intervalo de fechas.";
                return false;
            }

            //Con la opción "Acota por día" no se puede permitir que el rango de fechas ocupe mas de un mes
            if (_Opcion_Logico("lAcotarcuotaspordia", false))
            {
                if (dFechaDesde != null || dFechaHasta != null)
                {
                    // A null bound converts to DateTime.MinValue, so a range with only one bound
                    // fails this comparison unless that bound is also in January of year 1.
                    if ((Convert.ToDateTime(dFechaDesde).Month == Convert.ToDateTime(dFechaHasta).Month && Convert.ToDateTime(dFechaDesde).Year == Convert.ToDateTime(dFechaHasta).Year))
                    {
                        return lFechasValidas;
                    }
                }
                _Error_Message = "Para la generación de cuotas con la opción de 'Acotar por día' seleccionada el intervalo de fechas debe estar dentro de un mismo mes.";
                return false;
            }
            return lFechasValidas;
        }


        /// <summary>
        /// Runs the invoicing validations in order and stops at the first failure: fiscal-period
        /// dates, mandatory default values, the document date against the exercise, closed month,
        /// then liquidated period.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ValidacionFacturacion()
        {
            bool result = true;

            //Validar fechas de periodo fiscal
            if (!ValidarFechasPeriodoFiscal())
            {
                return false;
            }

            //VALIDAR DATOS OBLIGATORIOS
            if (!ValidarValoresDefecto())
            {
                return false;
            }
            //FIN VALIDAR DATOS OBLIGATORIOS 

            if (_Opcion_Logico("lFacturacontabiliza", false) ||
                _Opcion_Logico("lAsientocontable", false))
            {
                string cMensajeFecha;
                if (FUNCTIONS._Fecha_FueraEjercicio(_dFechaDocumento, true, true, 1, out cMensajeFecha))
                {
                    return false;
                }
            }
            else if (!FUNCTIONS._Fecha_Ejercicio(Convert.ToDateTime(_dFechaDocumento), true, true))
            {
                return false;
            }

            // A document date in a closed month always stops the process, with the date formatted
            // using the application's date format.
            if (FUNCTIONS._Comprovar_Mes_Cerrado(_dFechaDocumento))
            {
                _Error_Message = "La fecha de la factura " + _dFechaDocumento.ToString(EW_GLOBAL._CustomFormatDate) + " pertenece a un mes que está cerrado.";
                return false;
            }

            // The liquidated-period check only applies when invoices are generated. Interactively
            // the user may continue with Yes. In a scheduled run the answer stays No, so the
            // process stops and the message is stored.
            if (_Opcion_Logico("lFactura", false))
            {
                if (FUNCTIONS._Liquidado(Convert.ToDateTime(_dFechaDocumento), ""))
                {
                    DialogResult result2 = DialogResult.No;
                    string cMensajeError = "La fecha de la factura pertenece a un período liquidado.";

                    if (!_EjecucionTareaProgramada)
                    {
                        result2 = FUNCTIONS._MessageBox(cMensajeError + Environment.NewLine + "¿Desea facturar de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "Facturación");
                    }
                    else
                    {
                        _Error_Message = cMensajeError;
                    }

                    if (result2 == DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a fresh _ValorDefecto from the company's quota settings and the current option
        /// checkboxes. It replaces any earlier instance, including a _ConvertirRemesa value set by
        /// the remittance handler. The "chUtilizarcontadorde", "chRemesa" and "chAlbaran" entries
        /// must exist in the dictionary, while the concept option is read only when present.
        /// </summary>
        private void CargarValoresDefectoConfiguracionCuotas(Dictionary<string, object> toControlsOpciones)
        {
            _ValorDefecto = new ValoresFacturacionCuotas();
            _ValorDefecto._Operario = EW_GLOBAL._Empresa._OperarioCuota;
            _ValorDefecto._VendedorCliente = EW_GLOBAL._Empresa._TrabajaVendedorCuota;
            _ValorDefecto._Vendedor = EW_GLOBAL._Empresa._VendedorCuota;
            _ValorDefecto._FormaPagorCliente =EW_GLOBAL._Empresa._TrabajaFormaPagoCuota;
            _ValorDefecto._FormaPago = EW_GLOBAL._Empresa._FormaPagoCuota;
            if (toControlsOpciones.ContainsKey(_OpcionAlbFacConcepto))
            {
                _ValorDefecto._AlbaranConcepto = ((ewcheckbox)toControlsOpciones[_OpcionAlbFacConcepto]).Checked;
            }
            _ValorDefecto._ContadorCuotas = ((ewcheckbox)toControlsOpciones["chUtilizarcontadorde"]).Checked;
            _ValorDefecto._ConvertirRemesa = ((ewcheckbox)toControlsOpciones["chRemesa"]).Checked;
            _ValorDefecto._GenerarAlbaran = ((ewcheckbox)toControlsOpciones["chAlbaran"]).Checked;
        }

        /// <summary>
        /// Keeps the posted-invoice checkbox consistent with the others. In the advisor flavour it
        /// cannot coexist with the accounting entry, and it drags delivery note and invoice along
        /// with it. In every flavour it requires both of them. It also cannot be unticked while
        /// remittance is ticked and the accounting entry is not. Messages are suppressed while
        /// listing values are being loaded, and go to _Error_Message in scheduled runs, but the
        /// correction of the checkbox is applied in every case.
        /// </summary>
        private void lchContabilizarFactura_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox lochContabilizarFactura = (ewcheckbox)sender;
            ewcheckbox lochFactura = (ewcheckbox)toControlsOpciones["chFactura"];
            ewcheckbox lochAlbaran = (ewcheckbox)toControlsOpciones["chAlbaran"];
            ewcheckbox lochAsiCon = (ewcheckbox)toControlsOpciones["chAsientocontable"];

            //Chk asesor pyme
            if (EsAsesorContable())
            {
                if (lochContabilizarFactura.Checked && this.lochAsiCon.Checked)
                {
                    if (!_lCargandoValoresListado)
                    {
                        string mensaje = "Si quiere marcar la opción Factura contabilizada deberá desmarcar Asiento contable.";
                        if (!_EjecucionTareaProgramada)
                        {
                            FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            _Error_Message = mensaje;
                        }
                    }
                    lochContabilizarFactura.Checked = false;
                    return;
                }
                // In the advisor flavour, ticking posted invoice also ticks delivery note and
                // invoice, and unticking it clears both. This is why the general requirement below
                // is already met for that flavour.
                if (lochContabilizarFactura.Checked)
                {
                    lochAlbaran.Checked = true;
                    lochFactura.Checked = true;
                }
                else
                {
                    lochFactura.Checked = false;
                    lochAlbaran.Checked = false;
                }
            }
            
            //Al marcar la opción que por defecto se marca en los sabores pyme el resto se tiene que marcar de manera obligatoria
            if (lochContabilizarFactura.Checked)
            {
                if (!lochFactura.Checked || !lochAlbaran.Checked)
                {
                    if (!_lCargandoValoresListado)
                    {
                        string mensaje = "Para marcar la opción Factura contabilizada debe marcar la opción " + lochAlbaran.Text.Trim()
                            + " y " + lochFactura.Text.Trim() + ".";
                        if (!_EjecucionTareaProgramada)
                        {
                            FUNCTIONS._MessageBox("Para marcar la opción Factura contabilizada debe marcar la opción " + lochAlbaran.Text.Trim()
                            + " y " + lochFactura.Text.Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            _Error_Message = mensaje;
                        }
                    }
                    lochContabilizarFactura.Checked = false;
                    return;
                }
            }

            // A remittance needs either posted invoices or an accounting entry, so the box is
            // ticked again when the user tries to leave neither.
            if (!lochContabilizarFactura.Checked && !lochAsiCon.Checked && lochRemesa.Checked)
            {
                if (!_lCargandoValoresListado)
                {
                    string mensaje = "Para desmarcar la opción Factura contabilizada debe desmarcar " + lochRemesa.Text.Trim() + ".";
                    if (!_EjecucionTareaProgramada)
                    {
                        FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        _Error_Message = mensaje;
                    }
                }
                lochContabilizarFactura.Checked = true;
            }
        }

        /// <summary>
        /// The accounting entry may only be generated on its own. Ticking it while delivery note,
        /// invoice or posted invoice is ticked undoes the tick. It cannot be unticked while
        /// remittance is ticked and posted invoice is not.
        /// </summary>
        private void lochAsiCon_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox lochAsiCon = (ewcheckbox)sender;
            ewcheckbox lochFactura = (ewcheckbox)toControlsOpciones["chFactura"];
            ewcheckbox lochAlbaran = (ewcheckbox)toControlsOpciones["chAlbaran"];
            ewcheckbox lochContabilizarFactura = (ewcheckbox)toControlsOpciones["chFacturacontabiliza"];

            //Al marcar la opción que por defecto se marca en los sabores pyme el resto se tiene que marcar de manera obligatoria
            if (lochAsiCon.Checked)
            {
                if (lochFactura.Checked || lochAlbaran.Checked || lochContabilizarFactura.Checked)
                {
                    if (!_lCargandoValoresListado)
                    {
                        string mensaje = "Si quiere generar solamente Asiento contable deberá desmarcar Albarán, Factura y Factura contabilizada.";
                        // In the advisor flavour the delivery note and invoice follow the
                        // posted-invoice box, so the message names only that box.
                        if (EsAsesorContable())
                        {
                            mensaje = "Si quiere generar solamente Asiento contable deberá desmarcar Factura contabilizada.";
                        }
                        if (!_EjecucionTareaProgramada)
                        {
                            FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            _Error_Message = mensaje;
                        }
                    }
                    lochAsiCon.Checked = false;
                    return;
                }
            }

            if (!lochAsiCon.Checked && !lochContabilizarFactura.Checked && lochRemesa.Checked)
            {
                if (!_lCargandoValoresListado)
                {
                    string mensaje = "Para desmarcar la opción Asiento contable debe desmarcar " + lochRemesa.Text.Trim() + ".";
                    if (!_EjecucionTareaProgramada)
                    {
                        FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        _Error_Message = mensaje;
                    }
                }
                lochAsiCon.Checked = true;
            }
        }

        /// <summary>
        /// A remittance is accepted when delivery note, invoice and posted invoice are all ticked,
        /// or when the accounting entry is ticked. Otherwise the tick is undone. The message
        /// variant follows the flavour, and the solo-factu text overrides the advisor text when
        /// both apply. Example: with only the accounting entry ticked, the remittance stays ticked.
        /// </summary>
        private void lochRemesa_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox lochRemesa = (ewcheckbox)sender;
            ewcheckbox lochFactura = (ewcheckbox)toControlsOpciones["chFactura"];
            ewcheckbox lochAlbaran = (ewcheckbox)toControlsOpciones["chAlbaran"];
            ewcheckbox lochContabilizarFactura = (ewcheckbox)toControlsOpciones["chFacturacontabiliza"];
            ewcheckbox lochAsiCon = (ewcheckbox)toControlsOpciones["chAsientocontable"];

            //Al marcar la opción que por defecto se marca en los sabores pyme el resto se tiene que marcar de manera obligatoria
            if (lochRemesa.Checked)
            {
                if (!lochFactura.Checked || !lochAlbaran.Checked || !lochContabilizarFactura.Checked)
                {
                    if (!lochAsiCon.Checked)
                    {
                        if (!_lCargandoValoresListado)
                        {
                            string mensaje = "Para la generación de Remesa debe marcar Albarán, Factura y Factura contabilizada o Asiento contable.";
                            if (EsAsesorContable())
                            {
                                mensaje = "Para la generación de Remesa debe marcar Factura contabilizada o Asiento contable.";
                            }
                            if (EsSoloFactu())
                            {
                                mensaje = "Para la generación de Remesa debe marcar Albarán, Factura y Factura contabilizada.";
                            }
                            if (!_EjecucionTareaProgramada)
                            {
                                FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            else
                            {
                                _Error_Message = mensaje;
                            }
                        }
                        lochRemesa.Checked = false;
                    }
                }
            }

            // Runs after any correction above, so the bank box reflects the final state. When
            // ticked, the box is enabled and preset with the company's quota bank; when unticked,
            // it is disabled and cleared.
            lotxtCuentaBanco.Enabled = lochRemesa.Checked;
            if (lochRemesa.Checked)
            {
                lotxtCuentaBanco._Codigo = EW_GLOBAL._Empresa._BancoCuota;
            }
            else
            {
                lotxtCuentaBanco._Codigo = string.Empty;
            }
            // Kept in step with the checkbox because ValidarValoresDefecto requires a bank code
            // whenever _ConvertirRemesa is true.
            _ValorDefecto._ConvertirRemesa = lochRemesa.Checked;
        }

        #endregion
    }
}
