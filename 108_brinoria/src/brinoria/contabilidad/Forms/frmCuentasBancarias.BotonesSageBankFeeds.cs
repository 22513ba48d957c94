/*
 * Drives the buttons on the bank-account maintenance form that link the current account to an
 * external bank-feeds service, unlink it, refresh its stored status, request a new access key, and
 * open the help and upgrade pages. Each action handler casts the form's maintained object
 * (_ewMante) to CuentaBancaria, runs a chain of guard checks that each show a message and return,
 * asks for confirmation, and then calls the account's own connect, disconnect or key-refresh
 * method. Errors come back through the account's _Error_Message field, which the handlers clear
 * before a call and again after showing it, so text left by an earlier action is not shown twice.
 * On success the handlers write a log entry, rebind the status fields, switch the enabled state of
 * the connect and disconnect buttons and the three menu items, and refresh the connected-account
 * count. The form-level estadoAddon field decides which actions are allowed, and the disconnect
 * handler may re-read it.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using static brinoria.functions.SageBankFeeds;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasBancarias : FormMante
    {
        /// <summary>
        /// Connect handler. The guards run in a fixed order: record in use on another terminal,
        /// already connected, currency mismatch, add-on state, licence quota, missing account
        /// number, and finally the user's confirmation. The first guard that fails shows its
        /// message and stops the handler, so nothing is sent to the service until every check has
        /// passed.
        /// </summary>
        private void ewbtConectar_Click(object sender, EventArgs e)
        {
            // _EnUso is true when the record is in use from another terminal. The connect,
            // disconnect and key-refresh actions all check it first.
            if (_EnUso)
            {
                this._MessageBox("No se puede ejecutar la acción ya que el mantenimiento está en uso desde otro terminal.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            CuentaBancaria cuentaBancaria = (CuentaBancaria)this._ewMante;

            if (cuentaBancaria._SbfConnected)
            {
                this._MessageBox("No se puede ejecutar la acción por que la cuenta ya está enlazada a una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            // The company currency code is compared with the account's currency. The check is
            // skipped when either value is blank, so an account with no currency set passes this
            // guard.
            string cuentaDefectoCFinanciero = EW_GLOBAL._Empresa._Moneda;

            // comprobar divisa de la cuenta bancaria con la divisa de la empresa
            if (!string.IsNullOrWhiteSpace(cuentaDefectoCFinanciero) && !string.IsNullOrWhiteSpace(cuentaBancaria._DivisaCuenta) &&
                cuentaBancaria._DivisaCuenta != cuentaDefectoCFinanciero)
            {
                // The currency is built from the company code only to get a readable name for the
                // message. The code tries _Nombre, then _NombreMoneda, then _Abrev, and uses the
                // first one that is non-blank after trimming.
                Divisa divisaBBG = new Divisa(cuentaDefectoCFinanciero);

                string nombreDivisa = divisaBBG._Nombre.Trim();

                nombreDivisa = !string.IsNullOrWhiteSpace(nombreDivisa) ? nombreDivisa : divisaBBG._NombreMoneda.Trim();
                nombreDivisa = !string.IsNullOrWhiteSpace(nombreDivisa) ? nombreDivisa : divisaBBG._Abrev.Trim();

                this._MessageBox("No se puede enlazar la cuenta bancaria porque su divisa no es " + nombreDivisa + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
            }

            // Only the InstaladoActivo state allows a new connection. Every other add-on state is
            // refused, including inactive with accounts still connected.
            if (estadoAddon != EstadoAddon.InstaladoActivo)
            {
                this._MessageBox("No se puede realizar la conexión, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' no está al corriente de suscripción.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
            }

            int maxNumBcContratadas = 0;
            int countNumBcYaConectadas = 0;

            // When this quota check returns false, both out counts go into the message. For
            // example, with 5 accounts connected and a licence limit of 5, it reads "tiene
            // conectadas 5 cuentas" and "máximo ... es 5".
            if (!SageBankFeeds.EstadoCuentasConectadasBcOk(out maxNumBcContratadas, out countNumBcYaConectadas, true))
            {
                this._MessageBox("Atención, actualmente tiene conectadas " + Convert.ToString(countNumBcYaConectadas).Trim() + " cuentas a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine +
                    "El máximo número de cuentas conectadas que permite la licencia contratatada es " + Convert.ToString(maxNumBcContratadas).Trim() + "." + Environment.NewLine + Environment.NewLine +
                    "Imposible realizar nueva conexión. Si desea conectar más cuentas, pulse el botón 'Ampliar cuentas', o desconecte alguna cuenta.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
            }

            // Both the IBAN and the account-number field must be non-blank. If either one is
            // empty, the link is blocked.
            if (string.IsNullOrWhiteSpace(cuentaBancaria._Iban) || string.IsNullOrWhiteSpace(cuentaBancaria._CuentaIban))
            {
                this._MessageBox("Antes de realizar el enlace de esta cuenta con una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ", debe declarar el número de cuenta bancaria.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            // The default button is No (Button2), so pressing Enter cancels the wizard.
            if (this._MessageBox("Va a iniciar el asistente para enlazar esta cuenta con una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "." +
              Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar?", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
              == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // Cleared before the call so that a message left by an earlier operation is not taken
            // as a result of this connect.
            cuentaBancaria._Error_Message = "";

            // On true, the account is reloaded so that its Sbf* fields (bank name, dates, account
            // id, admin email, status) hold the stored connection values. The log entry and the
            // menu states below read those fields.
            if (cuentaBancaria.ConectarSageBankFeeds())
            {
                // Cleared again so that any non-empty value checked further down can only come
                // from reloading the account. The warning there reports it as a failure to fetch
                // the account's general data.
                cuentaBancaria._Error_Message = "";
                cuentaBancaria._Load();

                // The log entry is written before the reload warning is checked, so the connection
                // is recorded even if data retrieval reported a problem. Both dates are formatted
                // as dd/MM/yyyy.
                SageBankFeeds._Loguear(Environment.NewLine + Environment.NewLine + "NUEVA CONEXIÓN de cuenta bancaria a BankingCloud: " + Environment.NewLine + Environment.NewLine +
                    "Código cuenta bancaria Sage50: " + cuentaBancaria._Codigo.Trim() + Environment.NewLine +
                    "Nombre cuenta bancaria Sage50: " + cuentaBancaria._Nombre.Trim() + Environment.NewLine +
                    "Nombre banco: " + cuentaBancaria._SbfBankName.Trim() + Environment.NewLine +
                    "Fecha conexión: " + Convert.ToDateTime(cuentaBancaria._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                    "Fecha ini req.: " + Convert.ToDateTime(cuentaBancaria._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                    "BankAccountId: " + cuentaBancaria._SbfBankAccountId.Trim() + Environment.NewLine +
                    "Email admin: " + cuentaBancaria._SbfEmailAdmin.Trim() + Environment.NewLine +
                    "Cuenta tesorería: " + cuentaBancaria._Cuenta + Environment.NewLine +
                    "Pantalla: frmCuentaBancaria" + Environment.NewLine +
                    "Grupo activo en el momento de la conexión: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                    "Empresa activa en el momento de la conexión: " + this._cEmpresa + Environment.NewLine + Environment.NewLine +
                    new string('*', 90) + Environment.NewLine);

                // A reload problem is only a warning here; the form still switches to the
                // connected layout below.
                if (!string.IsNullOrWhiteSpace(cuentaBancaria._Error_Message))
                {
                    this._MessageBox("Ha habido un problema al intentar recuperar los datos generales de la cuenta bancaria en " +
                      SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "." + Environment.NewLine + Environment.NewLine +
                      "Error: " + cuentaBancaria._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                // Rebinds the virtual status fields, then binds the last-download date control to
                // the account's _SbfDateLastDownload property and applies the control's empty
                // custom format.
                this._Binding_SageBankFeeds_CamposVirtuales();

                this.BindearControlPropiedadMante(this.ewdateSbfFechaUltDescargaEjecutada, "Value", "_SbfDateLastDownload");
                this.ewdateSbfFechaUltDescargaEjecutada.SetCustomFormatEmpty();

                this.ewbtConectar.Enabled = false;

                this.ewbtDesconectar.Enabled = true;

                // Re-authenticate is enabled only when the account is connected and its status is
                // exactly authRequired, active or verifyingAuth. Any other status string leaves it
                // disabled.
                this.menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = cuentaBancaria._SbfConnected && (cuentaBancaria._SbfBankAccountStatus == "authRequired" || cuentaBancaria._SbfBankAccountStatus == "active" ||
                  cuentaBancaria._SbfBankAccountStatus == "verifyingAuth");

                this.menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = cuentaBancaria._SbfConnected;

                this.menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = cuentaBancaria._SbfConnected;

                // Shows the pending-transaction count, reveals the service data panel and
                // refreshes the connected-account count, so the displayed quota includes the new
                // link.
                this.MostrarNumTransaccPendi();
                this.ewpanelDatosSageBankFeeds.Visible = true;

                this.refrescarNumCuentasConectadas();

                string textoActivacion = "Atención, espere unos instantes mientras finalizan procesos externos relacionados con la conexión realizada, hasta que el estado de la cuenta pase de 'Pending' (en rojo) a 'Active' (en verde)." + Environment.NewLine + Environment.NewLine + 
                  "Para comprobar cuándo se produce el paso de estado 'Pending' a 'Active', puede pulsar sucesivas veces el botón de refresco que aparece al lado del estado actual 'Pending', en el apartado 'Status'." + Environment.NewLine + Environment.NewLine +
                  "Recuerde que no podrá descargar movimientos de la cuenta hasta que el estado de la cuenta aparezca en color verde y con el texto 'Active'.";
                
                this._MessageBox("Conexión realizada correctamente." + Environment.NewLine + Environment.NewLine + textoActivacion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                // On failure, an empty _Error_Message shows nothing. A non-empty one is shown once
                // and then cleared.
                if (!string.IsNullOrWhiteSpace(cuentaBancaria._Error_Message))
                {
                    this._MessageBox(cuentaBancaria._Error_Message,
                      MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    cuentaBancaria._Error_Message = "";
                }
            }
        }

        /// <summary>
        /// Disconnect handler. The guards run in this order: record in use, not connected, missing
        /// service account id, already-reconciled downloads (skipped in one add-on state), then two
        /// separate confirmations.
        /// </summary>
        private void ewbtDesconectar_Click(object sender, EventArgs e)
        {
            if (_EnUso)
            {
                this._MessageBox("No se puede ejecutar la acción ya que el mantenimiento está en uso desde otro terminal.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            CuentaBancaria cuentaBancaria = (CuentaBancaria)this._ewMante;

            if (!cuentaBancaria._SbfConnected)
            {
                this._MessageBox("No se puede ejecutar la acción por que la cuenta no está enlazada a ninguna cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            // The account is flagged as connected but has no service id. The handler stops here,
            // before any call to the service, because the id cannot be sent.
            if (string.IsNullOrWhiteSpace(cuentaBancaria._SbfBankAccountId))
            {
                this._MessageBox("Problema interno de datos, la cuenta consta como conectada a " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " pero no se ha podido averiguar el ID de la cuenta bancaria en " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            // The reconciled-transaction check is skipped when the add-on is inactive but still
            // has connected accounts. In that state, an account can be unlinked even if it has
            // reconciled downloads.
            if (estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas)
            {
                // NO PERMITIR DESCONEXIÓN SI HAY TRANSACCIONES YA CONCILIADAS DESCARGADAS!!!
                int numTransaccionesConciliadasDescargadas = cuentaBancaria.GetNumberTransactionsDownloaded(true, true, false);

                if (numTransaccionesConciliadasDescargadas > 0)
                {
                    string empresasConTrConciliadasDesc = cuentaBancaria.empresasTransactionsDownloaded(true, true, false);

                    this._MessageBox("Existen " + numTransaccionesConciliadasDescargadas.ToString().Trim() + " transacciones descargadas de la plataforma '" +
                      SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' a la cuenta bancaria que ya han sido conciliadas." + Environment.NewLine + Environment.NewLine +
                      empresasConTrConciliadasDesc + Environment.NewLine +
                      "Deshaga las conciliaciones realizadas desde la empresa correspondiente, antes de desconectar la cuenta de '" +
                      SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                    return;
                }
            }
            
            // AVISOS TODAVÍA DE ACCIONES QUE SE VAN A REALIZAR!!!
            string textoTrSinConciliar = "";
            // Stays 0 in the inactive-with-accounts state. In that case no deletion warning is
            // added and the log records 0.
            int NumTransaccionesSinConciliarDesc = 0;

            if (estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas)
            {
                // Counts unreconciled downloaded transactions. When the count is above zero, the
                // confirmation text is prefixed with a deletion warning for the active company;
                // for example, 12 gives "se eliminarán también 12 transacciones".
                NumTransaccionesSinConciliarDesc = cuentaBancaria.GetNumberTransactionsDownloaded(false, true, true);

                if (NumTransaccionesSinConciliarDesc > 0)
                {
                    // texto aviso de que se eliminarán estas transacciones!
                    textoTrSinConciliar = "Al desconectar la cuenta de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' se eliminarán también " + NumTransaccionesSinConciliarDesc.ToString().Trim() + " transacciones no conciliadas de la cuenta bancaria que fueron descargadas de la plataforma '" +
                      SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'. en la empresa activa '" + this._cEmpresa + "'." + Environment.NewLine +
                      Environment.NewLine;
                }
            }

            // Two Yes/No prompts follow, both defaulting to No. Answering No to either one cancels
            // before anything changes.
            if (this._MessageBox(textoTrSinConciliar + "Va a desconectar esta cuenta de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." +
              Environment.NewLine + Environment.NewLine + "¿Está seguro?", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
              == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            if (this._MessageBox("Confirmación de acción." + Environment.NewLine + Environment.NewLine + "¿Está realmente seguro de querer desconectar la cuenta?",
              SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
              == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            cuentaBancaria._Error_Message = "";

            // Built before the disconnect call, so it captures the account's Sbf* values as they
            // were beforehand. It is written only when the call succeeds. The last-download date
            // prints as empty when it has no value.
            string xLogDesconexion = Environment.NewLine + Environment.NewLine + "DESCONEXIÓN de cuenta bancaria de BankingCloud: " + Environment.NewLine + Environment.NewLine +
                "Código cuenta bancaria Sage50: " + cuentaBancaria._Codigo.Trim() + Environment.NewLine +
                "Nombre cuenta bancaria Sage50: " + cuentaBancaria._Nombre.Trim() + Environment.NewLine +
                "Nombre banco: " + cuentaBancaria._SbfBankName.Trim() + Environment.NewLine +
                "Fecha conexión: " + Convert.ToDateTime(cuentaBancaria._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                "Fecha ini req.: " + Convert.ToDateTime(cuentaBancaria._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                "BankAccountId: " + cuentaBancaria._SbfBankAccountId.Trim() + Environment.NewLine +
                "Email admin: " + cuentaBancaria._SbfEmailAdmin.Trim() + Environment.NewLine +
                "Status: " + cuentaBancaria._SbfBankAccountStatus + Environment.NewLine +
                "Fecha última descarga transacciones: " + (cuentaBancaria._SbfDateLastDownload.HasValue ? Convert.ToDateTime(cuentaBancaria._SbfDateLastDownload).ToString("dd/MM/yyyy") : "") + Environment.NewLine +
                "LastTransactionId en local: " + Convert.ToInt32(cuentaBancaria._SbfLastTransactionId).ToString() + Environment.NewLine +
                "LastTransactionId disponible en bankingcloud: " + Convert.ToInt32(cuentaBancaria._SbfLastTrIdAvailable).ToString() + Environment.NewLine +
                "Cuenta tesorería: " + cuentaBancaria._Cuenta + Environment.NewLine +
                "Pantalla: frmCuentaBancaria" + Environment.NewLine +
                "Grupo activo en el momento de la desconexión: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                "Empresa activa en el momento de la desconexión: " + this._cEmpresa + Environment.NewLine +
                "Número de transacciones total existentes en el momento de la desconexión: " + Convert.ToInt32(NumTransaccionesSinConciliarDesc).ToString() + Environment.NewLine +
                "Número de transacciones no conciliadas en el momento de la desconexión: " + Convert.ToInt32(NumTransaccionesSinConciliarDesc).ToString() + Environment.NewLine +
                "Número de transacciones conciliadas en el momento de la desconexión: " + Convert.ToInt32(0).ToString() + Environment.NewLine + Environment.NewLine +
                new string('*', 90) + Environment.NewLine;

            // On failure the form layout is left unchanged, and the error, if any, is shown once
            // and then cleared.
            if (!cuentaBancaria.DesconectarSageBankFeeds(false)) // opción no forzar...
            {
                if (!string.IsNullOrWhiteSpace(cuentaBancaria._Error_Message))
                {
                    this._MessageBox(cuentaBancaria._Error_Message,
                      MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    cuentaBancaria._Error_Message = "";
                }
            }
            else
            {
                // On success, the form switches to the disconnected layout. The panel is hidden,
                // the three menu items are disabled, the two buttons swap, the pending label is
                // cleared and the connected-account count is refreshed.
                SageBankFeeds._Loguear(xLogDesconexion);

                this.ewpanelDatosSageBankFeeds.Visible = false;

                this.menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = false;

                this.menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = false;

                this.menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = false;

                this.ewbtConectar.Enabled = true;

                this.ewbtDesconectar.Enabled = false;

                this.ewLblNumeroTransaccPendientes.Visible = false;

                this.ewLblNumeroTransaccPendientes.Text = "";

                this.refrescarNumCuentasConectadas();

                this._MessageBox("Desconexión realizada correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

                // Only in the inactive-with-connected-accounts state, the handler checks whether
                // any connected account is left.
                if (estadoAddon == EstadoAddon.InstaladoInactivoConCuentasConectadas)
                {
                    // comprobar ¿HAY CUENTAS CONECTADAS YA? y si no hay sacar aviso!
                    int numCuentasConectadas = 0;

                    // When no connected account remains, the user is told the last one was
                    // unlinked and the add-on state is re-read. The info label then shows the
                    // normal text in black, unless the state is still inactive-with-accounts, in
                    // which case it shows the other text in red.
                    if (!SageBankFeeds.ExistenCuentasConectadasSageBankFeeds(out numCuentasConectadas, ""))
                    {
                        FUNCTIONS._MessageBox("Se desconectó la última cuenta bancaria que aún estaba conectada a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                        estadoAddon = SageBankFeeds.ObtenerEstadoAddon();
                        this.ewlblInfoSageBankFeeds.Text = (estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas) ? this.textoInfoSageBankFeeds : this.textoInfoNoActivoCuentasConectadas;
                        this.ewlblInfoSageBankFeeds._PropiedadesDeEstilos._ColorFuente =
                          (estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas) ? Color.Black : Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the account and shows its current service status.
        /// </summary>
        private void ewbtRefrescarEstado_Click(object sender, EventArgs e)
        {
            this.refrescarDatosSageBankFeeds();
        }

        /// <summary>
        /// Opens the help link constant through Process.Start, which uses the system's default
        /// handler.
        /// </summary>
        private void ewbtAyuda_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(SageBankFeeds.LEARNMORE_URL);
        }

        /// <summary>
        /// The upgrade page opens only when the add-on state is InstaladoActivo.
        /// </summary>
        private void ewbtAmpliarCuentasBc_Click(object sender, EventArgs e)
        {
            if (estadoAddon != EstadoAddon.InstaladoActivo)
            {
                this._MessageBox("No se puede realizar la ampliación, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' no está al corriente de suscripción.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                return;
            }

            // The query string carries the trimmed licence code as utm_content, so the opened page
            // receives the licence.
            System.Diagnostics.Process.Start("https://www.vendor.example/es-es/cp/addon/comunicacion-bancaria/?" +
                "utm_source=ComunicacionBancaria&utm_medium=ComunicacionBancaria&utm_campaign=ComunicacionBancaria&utm_term=ComunicacionBancaria&utm_content=" + LICENCIAS._Licencia.Trim());

        }

        /// <summary>
        /// Reloads the stored account, rebinds the status fields and the pending count, then reacts
        /// to the status. Unlike the connect and disconnect actions, it does not check _EnUso.
        /// </summary>
        private void refrescarDatosSageBankFeeds()
        {
            CuentaBancaria cuentaBancaria = (CuentaBancaria)this._ewMante;

            cuentaBancaria._Load(); // para refrescar el estado almacenado

            this._Binding_SageBankFeeds_CamposVirtuales(); // para refrescar el estado

            this.MostrarNumTransaccPendi();

            // Status comparisons trim and lower-case both sides, so for example "Cancelled "
            // matches. For a cancelled account, only a hint to disconnect and reconnect is shown,
            // and the menu is not touched.
            if (cuentaBancaria._SbfBankAccountStatus.Trim().ToLower() != "cancelled".Trim().ToLower())
            {
                string mensajeRefresco = "Se han refrescado los datos de la cuenta bancaria en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                bool esTipoInformacion = false;

                // When the status is authRequired, Re-authenticate is enabled and the method
                // returns without showing any message.
                if (cuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "authRequired".Trim().ToLower())
                {
                    this.menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = true;

                    return;
                }
                else if (cuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "verifyingAuth".Trim().ToLower())
                {
                    // The verifyingAuth status replaces the default refresh message with a wait
                    // notice.
                    mensajeRefresco = Environment.NewLine + Environment.NewLine + "La cuenta está verificando el estado de la conexión." + Environment.NewLine + Environment.NewLine +
                      "Espere mientras se realiza este proceso, puede refrescar el estado de la conexión para verificar cuando finaliza este proceso.";
                    esTipoInformacion = true;
                }

                // When esTipoInformacion is true the Exclamation icon is used; otherwise the
                // Information icon is used.
                FUNCTIONS._MessageBox(mensajeRefresco, this.Text, MessageBoxButtons.OK, (!esTipoInformacion ? MessageBoxIcon.Information : MessageBoxIcon.Exclamation), MessageBoxDefaultButton.Button1);

                // Reached only for statuses other than authRequired and cancelled. Active or
                // verifyingAuth enables Re-authenticate; any other status disables it.
                this.menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = (cuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "authRequired".Trim().ToLower() ||
                  cuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "active".Trim().ToLower() || cuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "verifyingAuth".Trim().ToLower());
            }
            else
            {
                FUNCTIONS._MessageBox("La cuenta se encuentra en estado Cancelado en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine +
                  "Si desea reconectar esta cuenta a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' debe desconectar y volver a conectar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void ewbtRefreshKey_Click(object sender, EventArgs e)
        {
            this.refrescarKey();
        }

        /// <summary>
        /// Requests a new access code from the service after the in-use guard and a confirmation
        /// that defaults to No. Errors follow the same show-once-and-clear pattern as the connect
        /// and disconnect handlers.
        /// </summary>
        private void refrescarKey()
        {
            if (_EnUso)
            {
                this._MessageBox("No se puede ejecutar la acción ya que el mantenimiento está en uso desde otro terminal.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                return;
            }

            CuentaBancaria cuentaBancaria = (CuentaBancaria)this._ewMante;

            if (this._MessageBox("Va a ejecutar el proceso de solicitud de nuevo código de acceso a " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "." +
              Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar?", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
              == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            cuentaBancaria._Error_Message = "";

            if (!cuentaBancaria.ManualSigningKeyRefresh())
            {
                if (!string.IsNullOrWhiteSpace(cuentaBancaria._Error_Message))
                {
                    this._MessageBox(cuentaBancaria._Error_Message,
                      MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    cuentaBancaria._Error_Message = "";
                }
            }
            else
            {
                // A new helper instance is created only to read the admin email for the log entry.
                SageBankFeeds sageBankFeeds = new SageBankFeeds();

                SageBankFeeds._Loguear(Environment.NewLine + Environment.NewLine + "SOLICITUD NUEVO CÓDIGO DE ACCESO a BankingCloud finalizada" + Environment.NewLine + Environment.NewLine +
                    "Email admin: " + sageBankFeeds.EmailAdmin.Trim() + Environment.NewLine +
                    "Pantalla: frmCuentaBancaria" + Environment.NewLine +
                    "Grupo activo en el momento de la solicitud nuevo código: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                    "Empresa activa en el momento de la desconexión: " + this._cEmpresa + Environment.NewLine + Environment.NewLine +
                    new string('*', 90) + Environment.NewLine);

                this._MessageBox("Proceso de obtención de nuevo código de acceso finalizado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

                // The account is reloaded and its fields rebound only when its status is blank
                // after the refresh. Otherwise the displayed status is left as it is.
                if (string.IsNullOrWhiteSpace(cuentaBancaria._SbfBankAccountStatus))
                {
                    cuentaBancaria._Load(); // para refrescar el estado almacenado

                    this._Binding_SageBankFeeds_CamposVirtuales(); // para refrescar el estado
                }
            }
        }

        /// <summary>
        /// Delegates to autenticar.
        /// </summary>
        private void ewbtAutentificar_Click(object sender, EventArgs e)
        {
            this.autenticar();
        }

        /// <summary>
        /// Delegates to desvincular.
        /// </summary>
        private void ewbtDesvincular_Click(object sender, EventArgs e)
        {
            this.desvincular();
        }

    }
}
