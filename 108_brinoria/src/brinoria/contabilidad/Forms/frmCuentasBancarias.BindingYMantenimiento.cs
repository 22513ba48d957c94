/*
 * Maintains a bank account record on a form: it binds the controls to the CuentaBancaria object
 * held in _ewMante, sets which controls can be changed in each maintenance state, and runs the
 * online bank feed tab. _Binding first detaches the ledger-account event handlers, rebuilds every
 * data binding, and reattaches the handlers at the end. When bank feeds are installed, it also
 * binds the feed fields, sets the status colour and shows a reauthentication warning. _Editar,
 * _Nuevo, _Guardar and _Cancelar keep _lEditando and txtCuentaBancaria._PermitirEdicion in step
 * with the state, and the warning code reads that flag. Saving warns when other bank accounts
 * share the same ledger account.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.objetos;
using static brinoria.ewbase.ewMante;

namespace brinoria.contabilidad.Forms
{
    /// <summary>
    /// Mantenimiento de la tabla Cuentas_Bancarias (Plan real).
    /// </summary>
    public partial class frmCuentasBancarias : formul.Forms.FormMante
    {
        #region Métodos

        /// <summary>
        /// Realiza el enlace con los campos virtuales de Sage Bank Feeds
        /// </summary>
        private void _Binding_SageBankFeeds_CamposVirtuales()
        {
            // This cast requires _ewMante to be a CuentaBancaria; any other type throws
            // InvalidCastException before anything is bound.
            CuentaBancaria lcuentabancaria = (CuentaBancaria)_ewMante;
            // While a record is being edited, or shown with a blank code, nothing here runs: no
            // binding, no status colour and no warning. The controls keep whatever bindings they
            // already had.
            if (_ewMante._Estado == _EstadosMantenimiento.EditandoRegistro || (_ewMante._Estado == _EstadosMantenimiento.MostrandoRegistro && string.IsNullOrWhiteSpace(_ewMante._Codigo)))
                return;

            // Each call pairs a property of a control with a property name on the maintenance
            // object. The names must match CuentaBancaria members exactly.
            BindearControlPropiedadMante(ewdateSbfFechaConexion, "Value", "_SbfConnectionDate");
            BindearControlPropiedadMante(ewtxtSbfNombreBanco, "Text", "_SbfBankName");
            BindearControlPropiedadMante(ewtxtSbfTipoCuenta, "Text", "_SbfBankAccountType");
            BindearControlPropiedadMante(ewtxtSbfNombreCuenta, "Text", "_SbfBankAccountName");
            BindearControlPropiedadMante(ewtxtSbfIdentificadorCuenta, "Text", "_SbfBankAccountIdentifier");
            BindearControlPropiedadMante(ewtxtSbfTipoProveedorDatos, "Text", "_SbfDataProvider");
            BindearControlPropiedadMante(chkSbfAutentifRequerida, "Checked", "_SbfAuthAlwaysRequired");
            BindearControlPropiedadMante(ewtxtSbfEmail, "Text", "_SbfEmailAdmin");
            BindearControlPropiedadMante(ewtxtSbfStatus, "Text", "_SbfBankAccountStatus");

            //Obtenemos el color de estado que debe aplicarse en función del código de estado que tiene la cuenta bancaria.
            Color lcolorstatus = SageBankFeeds.ObtenerColorEstado(lcuentabancaria._SbfBankAccountStatus);

            //Asignamos el color para el estado obtenido y actualizado de la cuenta
            ewtxtSbfStatus._PropiedadesDeEstilos._ColorFondoBloqueado = lcolorstatus;
            // The pending-transactions label always gets a red font, whatever the status.
            ewLblNumeroTransaccPendientes._PropiedadesDeEstilos._ColorFuente = Color.Red;

            // These two dates are bound after the status colour is set; their position does not
            // depend on the colour.
            BindearControlPropiedadMante(ewdateSbfFechaStatus, "Value", "_SbfStatusModifiedDate");
            BindearControlPropiedadMante(ewdateSbfFechaIniDescarga, "Value", "_SbfRequestedStartDate");

            //Validamos si la cuenta está conectada y requiere reautentificación, informamos mediante un mensaje.
            if (lcuentabancaria._SbfConnected && !string.IsNullOrWhiteSpace(lcuentabancaria._Codigo))
            {
                // The warning can appear only with no record loaded or while a record is shown.
                // Because of the early return, a shown record here always has a non-blank code.
                if (lcuentabancaria._Estado == _EstadosMantenimiento.SinRegistro
                    || lcuentabancaria._Estado == _EstadosMantenimiento.MostrandoRegistro)
                {
                    // The Visible check keeps the message from appearing while the form is still
                    // hidden. The _lEditando check suppresses it during an edit. The status must
                    // equal "authRequired" exactly, with matching case.
                    if (Visible && !_lEditando
                        && lcuentabancaria._SbfBankAccountStatus == "authRequired")
                    {
                        // The message is modal with a single OK button. Every _Binding pass that
                        // reaches this point shows it again while the status stays "authRequired".
                        FUNCTIONS._MessageBox(
                            @"!Atención! " +
                            $"La cuenta bancaria '{lcuentabancaria._Nombre.Trim()}' requiere reautentificación. Tiene que volver a declarar las credenciales del banco que dan acceso a la cuenta." +
                            Environment.NewLine +
                            Environment.NewLine +
                            "No podrá recuperar nuevos movimientos desde el banco hasta que no ejecute dicho proceso en la cuenta." +
                            Environment.NewLine +
                            Environment.NewLine +
                            "Puede ejecutar dicho proceso en otro momento, o ahora mismo pulsando en el botón 'Opciones' existente en la pestaña " +
                            $"'{functions.SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN}' y ejecutando la opción 'Reautenticar en banco online'.",
                            functions.SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }

        /// <summary>
        /// Muestra la pantalla de incidencias descargadas en el backoffice
        /// </summary>
        /// <param name="ldtErrores">Datatable que contiene las incidencias que se mostrarán en la lista</param>
        private void MostrarIncidenciasDescarga(DataTable ldtErrores)
        {
            // The selection dialog is set up only for viewing: the accept button is hidden, cancel
            // is labelled "Cerrar", and both read-only flags are set. It opens at 945x400, centred
            // and resizable.
            var lFrmSelect = new formul.Forms.Seleccionar
            {
                _Titulo = "Incidencias habidas en la descarga de transacciones.",
                _Boto_Aceptar = false,
                _Width = 945,
                _Height = 400,
                _Texto_Cancelar = "Cerrar",
                _ReadOnly = true,
                _Solo_lectura = true,
                _Redimensionable = true,
                _DataTable = ldtErrores,
                _MultipleSeleccion = true,
                StartPosition = FormStartPosition.CenterScreen,
            };
            // The dialog is modal, and its result is ignored.
            lFrmSelect.ShowDialog();
        }

        /// <summary>
        /// Looks up other bank accounts for the current ledger account, passing the current
        /// record's code along with it, and warns if any rows come back. It only informs the user;
        /// it never blocks anything.
        /// </summary>
        private void controlAvisoMismaCuentaContableOtrasCuentas()
        {
            string lcCuentaContable = ((CuentaBancaria)_ewMante)._Cuenta;
            DataTable ldtConulta = CONTABILIDAD._CuentasBancariasConCuentaContable(lcCuentaContable, _ewMante._Codigo);

            if (ldtConulta.Rows.Count > 0)
            {
                string lcMensajeDatosCuentas = "";
                // Each row adds one "codigo-nombre" line, with the name trimmed. For example,
                // codigo 002 and nombre "Caja   " give "002-Caja" followed by a newline.
                foreach (DataRow drCuentaConProblemas in ldtConulta.Rows)
                {
                    lcMensajeDatosCuentas = lcMensajeDatosCuentas
                        + Convert.ToString(drCuentaConProblemas["codigo"]) + "-" +
                        Convert.ToString(drCuentaConProblemas["nombre"]).Trim() + Environment.NewLine;
                }
                // The list is placed between blank lines in the message. The dialog offers only
                // OK, so the caller always continues afterwards.
                FUNCTIONS._MessageBox(
                    @"¡Atención! Las siguientes cuentas bancarias tienen declarada la misma cuenta contable de tesorería " +
                    $"'{lcCuentaContable}'." +
                    Environment.NewLine +
                    Environment.NewLine + lcMensajeDatosCuentas +
                    Environment.NewLine +
                    $"Si conecta estas cuentas bancarias a '{SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN}' y descarga transacciones " +
                    "en la misma empresa destino, se producirán conflictos entre los datos descargados de las diferentes cuentas bancarias que comparten la misma cuenta de tesorería." +
                    Environment.NewLine +
                    Environment.NewLine +
                    "Para evitar esta problemática se aconseja utilizar cuentas contables de tesorería diferentes para cada cuenta bancaria.",
                    "Cuenta bancaria",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
        }
        #endregion


        #region Eventos
        /// <summary>
        /// The grey set here is what _BloquearControles puts back on the status field while waiting
        /// for a code. The DesignMode check keeps it from being assigned in the designer.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!DesignMode)
            {
                //Definimos el color para el status, el color lo definimos en tiempo de ejecución en lugar de utilizar una funciòn 
                //de defecto del propio control porque se produce un comportamiento un tanto extraño.
                _oColorStatusBloqueado = Color.FromArgb(240, 240, 240);
            }
        }

        /// <summary>
        /// cancelarEventos runs after the base handler, whether or not the base handler set
        /// e.Cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            cancelarEventos();
        }

        #endregion


        #region Protected

        /// <summary>
        /// The keys must match the tab page names so that each tab gets its image. The three images
        /// are added after the base ones.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", Resources.general);
            _ImagenesOpciones.Add("tpOrdenante", Resources.Ordenante_24x24);
            _ImagenesOpciones.Add("tpSageBankFeeds", Resources.BankFeeds_24x24);
        }

        /// <summary>
        /// Binding de los controles de la pantalla de mantenimiento de Cuentas de banco.
        /// </summary>
        protected override void _Binding()
        {
            #region Control de controles

            // The base binding runs first; everything below adds to it or replaces it.
            base._Binding();

            // Detaching before rebinding means binding changes to the ledger account do not fire
            // these handlers. Removing a handler that is not attached does nothing in C#, so
            // repeated _Binding calls still end with exactly one subscription each.
            txtCuentaContable._Mante_Click_Before -= TxtCuentaContable__Mante_Click_Before;
            txtCuentaContable._Mante_Click_After -= TxtCuentaContable__Mante_Click_After;
            txtCuentaContable._Codigo_Cambiado_Before_Extended -= txtCuentaContable__Codigo_Cambiado_Before_Extended;
            #endregion

            #region General

            // Clear must come before Add. WinForms throws ArgumentException when the same control
            // property is bound twice, so this pattern is what lets _Binding run more than once.
            txtDireccion.DataBindings.Clear();
            txtDireccion.DataBindings.Add("Text", _ewMante, "_Direccion");
            // Some limits come from the object's field metadata through _GetMaxLength; others are
            // fixed numbers, such as 30 for Poblacion and 20 for Provincia.
            txtDireccion.MaxLength = _ewMante._GetMaxLength("DIRECCION");

            txtCodPos.DataBindings.Clear();
            txtCodPos.DataBindings.Add("_Codigo", _ewMante, "_CodPost");

            txtPoblacion.DataBindings.Clear();
            txtPoblacion.DataBindings.Add("Text", _ewMante, "_Poblacion");
            txtPoblacion.MaxLength = 30;

            txtProvincia.DataBindings.Clear();
            txtProvincia.DataBindings.Add("Text", _ewMante, "_Provincia");
            txtProvincia.MaxLength = 20;

            ewtxtTelefono.DataBindings.Clear();
            ewtxtTelefono.DataBindings.Add("Text", _ewMante, "_Telefono");
            ewtxtTelefono.MaxLength = 15;

            txtPais.DataBindings.Clear();
            txtPais.DataBindings.Add("_Codigo", _ewMante, "_Pais");

            ewtxtFax.DataBindings.Clear();
            ewtxtFax.DataBindings.Add("Text", _ewMante, "_Fax");
            ewtxtFax.MaxLength = 15;

            ewtxtEmail.DataBindings.Clear();
            ewtxtEmail.DataBindings.Add("_Web", _ewMante, "_EMail");

            // The bank account control receives the object itself instead of a data binding, so it
            // reads and writes the account fields directly.
            txtCuentaBancaria._BancoEmpresa = (CuentaBancaria)_ewMante;

            txtLimiteCredito.DataBindings.Clear();
            txtLimiteCredito.DataBindings.Add("Text", _ewMante, "_Limite");

            txtSeriePagare.DataBindings.Clear();
            txtSeriePagare.DataBindings.Add("Text", _ewMante, "_Serie");
            txtSeriePagare.MaxLength = _ewMante._GetMaxLength("_SERIE");

            txtNumeroPagare.DataBindings.Clear();
            txtNumeroPagare.DataBindings.Add("Text", _ewMante, "_Numero");
            // The range 0 to 99,999,999 with no decimals allows whole cheque numbers of up to
            // eight digits.
            txtNumeroPagare.Maximum = 99999999m;
            txtNumeroPagare.Minimum = 0;
            txtNumeroPagare.DecimalPlaces = 0;

            txtCuentaContable.DataBindings.Clear();
            txtCuentaContable.DataBindings.Add("_Codigo", _ewMante, "_Cuenta");

            cmbDivisa.DataBindings.Clear();
            // Only this binding turns formatting on, so the currency code goes through the
            // binding's formatting and parsing.
            cmbDivisa.DataBindings.Add("_Codigo", _ewMante, "_DivisaCuenta", true);

            txtCuentaDescontados.DataBindings.Clear();
            txtCuentaDescontados.DataBindings.Add("_Codigo", _ewMante, "_CuentaDescontados");

            #endregion

            #region Ordenantes

            txtCifOrdenante.DataBindings.Clear();
            txtCifOrdenante.DataBindings.Add("Text", _ewMante, "_CifOrdenante");
            txtCifOrdenante.MaxLength = _ewMante._GetMaxLength("CIF19");

            txtNombreOrdenante.DataBindings.Clear();
            txtNombreOrdenante.DataBindings.Add("Text", _ewMante, "_NombreOrdenante");
            txtNombreOrdenante.MaxLength = _ewMante._GetMaxLength("NOMBRE19");

            txtSDDOrdenante.DataBindings.Clear();
            txtSDDOrdenante.DataBindings.Add("Text", _ewMante, "_SufijoSDDOrdenante");
            txtSDDOrdenante.MaxLength = _ewMante._GetMaxLength("OR_SUF19");

            txtSDDFinanOrdenante.DataBindings.Clear();
            txtSDDFinanOrdenante.DataBindings.Add("Text", _ewMante, "_SufijoSDDFinanciadoOrdenante");
            txtSDDFinanOrdenante.MaxLength = _ewMante._GetMaxLength("OR_SUF58");

            txtCifPresentador.DataBindings.Clear();
            txtCifPresentador.DataBindings.Add("Text", _ewMante, "_CifPresentador");
            txtCifPresentador.MaxLength = _ewMante._GetMaxLength("CIF58");

            txtNombrePresentador.DataBindings.Clear();
            txtNombrePresentador.DataBindings.Add("Text", _ewMante, "_NombrePresentador");
            txtNombrePresentador.MaxLength = _ewMante._GetMaxLength("NOMBRE58");

            txtSDDPresentador.DataBindings.Clear();
            txtSDDPresentador.DataBindings.Add("Text", _ewMante, "_SufijoSDDPresentador");
            txtSDDPresentador.MaxLength = _ewMante._GetMaxLength("PRE_SUF19");

            txtSDDFinanPresentador.DataBindings.Clear();
            txtSDDFinanPresentador.DataBindings.Add("Text", _ewMante, "_SufijoSDDFinanciadoPresentador");
            txtSDDFinanPresentador.MaxLength = _ewMante._GetMaxLength("PRE_SUF58");
            #endregion

            #region Sage BankFeeds

            // The whole bank feed tab is bound only when the feature is installed; otherwise its
            // controls keep no bindings from here.
            if (_lSageBankFeedsInstalado)
            {
                //Realizamos el binding para todos los campos virtuales de Sage Bank Feeds
                _Binding_SageBankFeeds_CamposVirtuales();

                //En relación al Binding para el campo _SbfDateLastDownload es un campo que la idea es no mostrarlo y enlazar como si estuviera vaciado,
                //la idea es mostrar la información tal como nos retorna la consulta y que no haga ningún parseo sobre el datatable, por eso creamos el 
                //campo de fecha dinámico para este campo en concreto.
                CuentaBancaria lcuentabancaria = (CuentaBancaria)_ewMante;
                // After binding the last download date, its display format is chosen. A real date
                // shows as a date; null or DateTime.MinValue shows as blank instead of the minimum
                // date.
                BindearControlPropiedadMante(ewdateSbfFechaUltDescargaEjecutada, "Value", "_SbfDateLastDownload");
                if (lcuentabancaria._SbfDateLastDownload != null && lcuentabancaria._SbfDateLastDownload != DateTime.MinValue)
                {
                    ewdateSbfFechaUltDescargaEjecutada.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                }
                else
                {
                    ewdateSbfFechaUltDescargaEjecutada.SetCustomFormatEmpty();
                }

                // Bank feed controls are refreshed here only while a record is shown. Other states
                // get theirs from _BloquearControles.
                if (_ewMante._Estado == _EstadosMantenimiento.MostrandoRegistro)
                {
                    //Bindeamos los parámetros de customización del formulario de este control del software
                    refreshEstadoControlesSageBankFeeds();
                }

                //Actualizamos el contador de cuentas bancarias en este pais para Sage BankFeeds
                refrescarNumCuentasConectadas();
            }
            #endregion

            #region Control de controles

            //Habilitamos los eventos de los controles
            txtCuentaContable._Codigo_Cambiado_Before_Extended += txtCuentaContable__Codigo_Cambiado_Before_Extended;
            
            // Handlers are reattached only after all bindings exist, which closes the window
            // opened at the top of this method.
            txtCuentaContable._Mante_Click_Before += TxtCuentaContable__Mante_Click_Before;
            txtCuentaContable._Mante_Click_After += TxtCuentaContable__Mante_Click_After;

            #endregion
        }



        /// <summary>
        /// One flag, desactivarControl, drives most fields: true makes them read-only or disabled.
        /// The currency combo is read-only in every state.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            CuentaBancaria lcCuentaBanco = (CuentaBancaria)_ewMante;
            bool desactivarControl = false;

            cmbDivisa._ReadOnly = true;

            // States without a case here, such as SinRegistro, leave the flag false, so the fields
            // below stay writable.
            switch (_ewMante._Estado)
            {
                case _EstadosMantenimiento.EditandoRegistro:
                    desactivarControl = false;
                    if (_lSageBankFeedsInstalado)
                    {
                        // Menu items are looked up by key. A missing key returns null from the
                        // indexer, so setting Enabled would throw NullReferenceException.
                        menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = false;
                        menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = false;
                        menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = false;
                        ewbtRefrescarEstado.Enabled = false;
                        ewbtOpciones.Enabled = false;
                        ewbtConectar.Enabled = false;
                        ewbtDesconectar.Enabled = false;
                    }
                    break;
                case _EstadosMantenimiento.EntrandoNuevo:
                    desactivarControl = false;
                    if (_lSageBankFeedsInstalado)
                    {
                        // For a new record the four feed dates are switched to an empty format so
                        // they show blank.
                        ewdateSbfFechaConexion.SetCustomFormatEmpty();
                        ewdateSbfFechaStatus.SetCustomFormatEmpty();
                        ewdateSbfFechaIniDescarga.SetCustomFormatEmpty();
                        ewdateSbfFechaUltDescargaEjecutada.SetCustomFormatEmpty();

                        // The data panel is hidden while the connect buttons stay visible but
                        // disabled, so a new, unsaved account cannot start a connection.
                        ewpanelDatosSageBankFeeds.Visible = false;

                        ewbtConectar.Visible = true;
                        ewbtDesconectar.Visible = true;

                        menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = false;
                        menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = false;
                        menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = false;

                        ewbtConectar.Enabled = false;
                        ewbtDesconectar.Enabled = false;
                        ewbtRefrescarEstado.Enabled = false;
                        ewbtOpciones.Enabled = false;
                    }
                    break;
                // Waiting for a code is the only state handled here that enables the Opciones
                // button. It also clears the pending-transactions label and restores the grey
                // status background set in OnShown.
                case _EstadosMantenimiento.EsperandoCodigo:
                    desactivarControl = true;
                    if (_lSageBankFeedsInstalado)
                    {
                        ewpanelDatosSageBankFeeds.Visible = false;
                        ewbtConectar.Visible = true;
                        ewbtDesconectar.Visible = true;

                        menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = false;
                        menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = false;
                        menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = false;

                        ewbtConectar.Enabled = false;
                        ewbtDesconectar.Enabled = false;
                        ewbtRefrescarEstado.Enabled = false;
                        ewbtOpciones.Enabled = true;

                        ewLblNumeroTransaccPendientes.Visible = false;
                        ewLblNumeroTransaccPendientes.Text = "";
                        ewtxtSbfStatus._PropiedadesDeEstilos._ColorFondoBloqueado = _oColorStatusBloqueado;
                    }
                    break;
                // For a shown record, all bank feed controls are handed to
                // refreshEstadoControlesSageBankFeeds, and no _lSageBankFeedsInstalado check is
                // made here.
                case _EstadosMantenimiento.MostrandoRegistro:
                    desactivarControl = true;
                    refreshEstadoControlesSageBankFeeds();
                    break;
            }

            //*********************************
            //Control de la pestaña de General:
            //*********************************
            txtDireccion.ReadOnly = desactivarControl;
            txtCodPos._ReadOnly = desactivarControl;
            txtPoblacion.ReadOnly = desactivarControl;
            txtProvincia.ReadOnly = desactivarControl;
            txtLimiteCredito._ReadOnly = desactivarControl;

            txtSeriePagare.ReadOnly = desactivarControl;
            txtNumeroPagare.ReadOnly = desactivarControl;

            txtCuentaContable._ReadOnly = desactivarControl;
            txtCuentaDescontados._ReadOnly = desactivarControl;

            // Enabled unless locked, except that a shown record keeps it enabled. For example,
            // EsperandoCodigo gives flag true and a different state, so it is disabled;
            // MostrandoRegistro gives true OR true, so it stays enabled. Editing there is stopped
            // by _PermitirEdicion in _Refresh.
            txtCuentaBancaria.Enabled =
                !desactivarControl || _ewMante._Estado == _EstadosMantenimiento.MostrandoRegistro;


            //************************************
            //Control de la pestaña de Ordenantes:
            //************************************
            txtCifOrdenante.ReadOnly = desactivarControl;
            txtNombreOrdenante.ReadOnly = desactivarControl;
            txtSDDOrdenante.ReadOnly = desactivarControl;
            txtSDDFinanOrdenante.ReadOnly = desactivarControl;

            txtCifPresentador.ReadOnly = desactivarControl;
            txtNombrePresentador.ReadOnly = desactivarControl;
            txtSDDPresentador.ReadOnly = desactivarControl;
            txtSDDFinanPresentador.ReadOnly = desactivarControl;


            //******************************
            //Control de pendientes de MP5:
            //******************************
            txtPoblacion.Enabled = !desactivarControl;
            txtProvincia.Enabled = !desactivarControl;
            ewtxtTelefono.Enabled = !desactivarControl;
            ewtxtFax.Enabled = !desactivarControl;
            txtPais._ReadOnly = desactivarControl;
            ewtxtEmail._ReadOnly = desactivarControl;
        }

        /// <summary>
        /// _PermitirEdicion is set before base._Refresh, so the base refresh runs with the new
        /// value in place. States without a case leave it unchanged.
        /// </summary>
        public override void _Refresh()
        {
            switch (_ewMante._Estado)
            {
                case _EstadosMantenimiento.EntrandoNuevo:
                case _EstadosMantenimiento.EditandoRegistro:
                    txtCuentaBancaria._PermitirEdicion = true;
                    break;
                case _EstadosMantenimiento.EsperandoCodigo:
                case _EstadosMantenimiento.MostrandoRegistro:
                case _EstadosMantenimiento.SinRegistro:
                    txtCuentaBancaria._PermitirEdicion = false;
                    break;
            }

            base._Refresh();
        }

        /// <summary>
        /// With bank feeds installed, the account number can be edited only while the account is
        /// not connected. Without the feature it is always editable.
        /// </summary>
        protected override void _Editar()
        {
            base._Editar();
            if (_lSageBankFeedsInstalado)
            {
                txtCuentaBancaria._PermitirEdicion =
                    !((CuentaBancaria) _ewMante)._SbfConnected;
            }
            else
            {
                txtCuentaBancaria._PermitirEdicion = true;
            }

            // This flag stops the reauthentication warning from appearing while the record is
            // being edited.
            _lEditando = true;
        }

        /// <summary>
        /// A new record always allows editing of the account number. _lEditando goes back to false,
        /// so the warning depends only on the state checks.
        /// </summary>
        protected override void _Nuevo()
        {
            base._Nuevo();

            txtCuentaBancaria._PermitirEdicion = true;
            _lEditando = false;
        }

        /// <summary>
        /// The shared-ledger-account warning runs before the base save and cannot stop it. It
        /// appears even if the save then fails, and only when feeds are installed and an account is
        /// filled in.
        /// </summary>
        protected override bool _Guardar()
        {
            bool respuesta = true;

            
            if (_lSageBankFeedsInstalado && !string.IsNullOrWhiteSpace(((CuentaBancaria)_ewMante)._Cuenta))
            {
                controlAvisoMismaCuentaContableOtrasCuentas();
            }

            // respuesta is true at this point, so the result is whatever base._Guardar returns.
            bool lBguardar = respuesta && base._Guardar();

            if (lBguardar)
            {
                // Only after a successful save is the account number locked and the form
                // refreshed.
                txtCuentaBancaria._PermitirEdicion = false;
                _Refresh();
            }

            // _lEditando is reset whether or not the save succeeded.
            _lEditando = false;

            return lBguardar;
        }

        protected override bool _Eliminar()
        {
            return base._Eliminar();
        }

        protected override void _Cancelar()
        {
            // The account number is locked before the base cancel runs, so any refresh the base
            // triggers already sees it locked.
            txtCuentaBancaria._PermitirEdicion = false;

            base._Cancelar();
            _lEditando = false;
        }

        /// <summary>
        /// Disposes the designer components when called from Dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
