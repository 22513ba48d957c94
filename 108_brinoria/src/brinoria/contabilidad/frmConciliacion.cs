/*
 * Runs the bank-reconciliation screen, which matches bank statement lines against ledger entries
 * for one treasury account. Header controls (account, dates, view combo, date-margin and amount
 * filters) are copied into a single Conciliacion model by DefinirFiltros. ActualizarInformacion
 * asks the model to query data and rebinds the statement grid, and the entries grid is filled from
 * the selected statement line. Ticking "Conciliado" on a statement line or "Punteo" on an entry
 * recomputes the selected totals and asks the model to relate the two sides. The model's
 * _Conciliado value (0 = unreconciled view, 1 = reconciled view) decides which edits, imports and
 * automatic runs the handlers allow. Bank-feed status, re-authentication, CSB43 import, rule
 * execution and automatic reconciliation all go through the same model, and the form observes
 * progress for the long operations.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;
#endregion

namespace brinoria.contabilidad {
    public partial class frmConciliacion : FormSalir, IProgresoObserver<ProgresoProceso> {
        /// <summary>
        /// Set to true for the whole of ActualizarInformacion. Rebinding the statement grid raises
        /// SelectionChanged, and this flag makes that handler skip reloading the entries grid in
        /// the middle of a rebind.
        /// </summary>
        private bool _lCargando;
        /// <summary>
        /// The one model instance behind the form, created in accionesConstructor. Nearly every
        /// handler reads its _Conciliado, which DefinirFiltros copies from the view combo's index:
        /// 0 for unreconciled and 1 for reconciled.
        /// </summary>
        private Conciliacion _oConciliacion;
        /// <summary>
        /// Rules context menu. btVerRegla_Click builds it on the first click and reuses it on later
        /// clicks.
        /// </summary>
        private ewcontextmenustrip _oMenuContextCSB43;     
        #region Control

        /// <summary>
        /// Company code, read once when the form is built. It is only used in the re-authentication
        /// log text.
        /// </summary>
        private string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

        /// <summary>
        /// Amount mask. It supplies the format string, decimal places and min/max range for every
        /// Debe/Haber column and for both total text boxes.
        /// </summary>
        private ewMascara _oMascaraTotal = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);

        /// <summary>
        /// Length of an account code. It sets the Contrapartida column width and its maximum input
        /// length in both grids.
        /// </summary>
        private int _nDigitos =
                Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        /// <summary>
        /// Browse (F4) and maintenance (F5) buttons that the grid columns attach to. _btBrowCuenta
        /// and _btManteCuentas also get Click_Before handlers that can cancel navigation.
        /// </summary>
        private btBrowConceptoConciliacion _btBrowConceptoConciliacion = new btBrowConceptoConciliacion();
        private btManteConceptoConciliacion _btManteConceptoConciliacion = new btManteConceptoConciliacion();
        private btBrowConceptosComunes _btBrowConceptosComunes = new btBrowConceptosComunes();
        private btManteConceptosComunes _btManteConceptosComunes = new btManteConceptosComunes();
        private btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        private btManteCuentas _btManteCuentas = new btManteCuentas();
        #endregion
        /// <summary>
        /// Plain wrapper over _oConciliacion. Handlers use both names for the same object.
        /// </summary>
        private Conciliacion _Conciliacion {
            get {
                return _oConciliacion;
            }
            set {
                _oConciliacion = value;
            }
        }
        /// <summary>
        /// Runs the runtime setup only when DesignMode is false, so the designer does not build the
        /// model or touch resources.
        /// </summary>
        public frmConciliacion() {
            InitializeComponent();
            if ( DesignMode )
                return;
            accionesConstructor();
        }
       /// <summary>
       /// Starts the form on a given treasury account. The account is kept in the model, and
       /// _PrepararFormulario later writes it into the account box, which triggers the first data
       /// load.
       /// </summary>
       public frmConciliacion(string tcCuenta) {
            InitializeComponent();
            if ( DesignMode )
                return;
            accionesConstructor(tcCuenta);
        }

        /// <summary>
        /// Builds the model and links it back to this form. A blank account (the default) leaves
        /// the model's account untouched. The method also sets the shortcut flags, the screen key,
        /// the button images and tooltips, and the help text for the reference checkbox.
        /// </summary>
        private void accionesConstructor(string tcCuenta = "") {
            _Conciliacion = new Conciliacion();
            _Conciliacion._LinkForm = true;
            _Conciliacion._oForm = this;
            if ( !string.IsNullOrWhiteSpace(tcCuenta) ) {
                _Conciliacion._CuentaTesoreria = tcCuenta;
            }
            _MostrarCrearAccesoDirecto = true;
            _MostrarAccesoFavoritos = false;
            _Pantalla = "CONCILIA";
            btRefrescarEstadoBankingCloud.Image = Resources._16_change;
            btReautenticarBankingCloud.Image = Resources.access_16;
            // The tooltip text is built from the bank-feed class's product-name constant.
            btComunicacionBancaria._Tooltip = "Descargar transacciones pendientes de la cuenta bancaria en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'";
            btCSB43._Tooltip = "Importar fichero norma CSB43";
            // Help text behind the info button. It explains that when several statement lines
            // reconcile to the same entry, the last line's reference wins.
            btnReferenciaExtractoInfo._TextoInformacion = new TextoInformacion() {
                _Titulo = "Utilizar campo referencia del extracto como referencia en el asiento",
                _TextoParrafos = new List<string>() {
                    "Esta opción actualizará el campo de la referencia del asiento contable con el valor de la línea del extracto bancario. En caso que el asiento contable tenga una referencia, esta será actualizada con el valor del extracto bancario.",
                    "Se debe tener en cuenta que si se seleccionan 2 líneas del extracto bancario y se concilía con un mismo asiento contable siempre se utilizará la última referencia del extracto bancario como referencia del asiento."
                }
            };
        }

        /// <summary>
        /// Opens bank-account maintenance only when exactly one bank account is linked to the
        /// ledger account. A blank account code returns without a message, and zero or several
        /// linked accounts show a warning.
        /// </summary>
        private void btManteCuentaBancaria_Click(object sender, EventArgs e) {
            if ( string.IsNullOrWhiteSpace(txtCuentaTesoreria._Codigo) )
                return;
            DataTable loDataTable = CONTABILIDAD._CuentasBancariasConCuentaContable(txtCuentaTesoreria._Codigo);
            if ( loDataTable.Rows.Count == 1 ) {
                CuentaBancaria loCuentaBancaria = new CuentaBancaria
                {
                    _Codigo = Convert.ToString(loDataTable.Rows[0]["codigo"])
                };
                loCuentaBancaria._Show();
            } else {
                FUNCTIONS._MessageBox(
                    "No se ha podido detectar una cuenta bancaria única para la cuenta de tesorería indicada.",
                    "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
                    null);
            }
        }
        /// <summary>
        /// Re-authenticates the linked bank account with the bank-feed service. The checks run in
        /// order and stop at the first failure: exactly one linked account, connected to the feed,
        /// status not "pending" or "cancelled", and a non-blank feed account id. Only then is the
        /// user asked to confirm.
        /// </summary>
        private void btReautenticarBankingCloud_Click(object sender, EventArgs e) {
            DataTable loDataTable = CONTABILIDAD._CuentasBancariasConCuentaContable(txtCuentaTesoreria._Codigo);
            if ( loDataTable.Rows.Count != 1 ) {
                _MessageBox(
                        "No se ha podido detectar una cuenta bancaria única relacionada con la cuenta de tesoreria (" + txtCuentaTesoreria._Codigo + ")",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            CuentaBancaria loCuentaBancaria = new CuentaBancaria();
            loCuentaBancaria._Codigo = Convert.ToString(loDataTable.Rows[0]["codigo"]);
            // The account must be connected to the bank feed before credentials can be re-entered.
            if ( !loCuentaBancaria._SbfConnected ) {
                _MessageBox(
                        "No se puede ejecutar la acción por que la cuenta no está conectada a una cuenta bancaria real a través de " +
                        SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); ;
                return;
            }
            // This comparison is case-sensitive, unlike the status checks in
            // refrescarEstadoYTransaccPendi, which lower-case both sides.
            if ( loCuentaBancaria._SbfBankAccountStatus == "pending" || loCuentaBancaria._SbfBankAccountStatus == "cancelled" ) {
                _MessageBox(
                        "No se puede ejecutar la acción por que la cuenta no se encuentra en " +
                        SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " en un estado que posibilite realizar autenticación.", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); ;
                return;
            }
            // Connected but without a feed account id: the reauth call needs this id, so the
            // method stops here.
            if ( string.IsNullOrWhiteSpace(loCuentaBancaria._SbfBankAccountId) ) {
                _MessageBox(
                        "Problema interno de datos. La cuenta consta como conectada a " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " pero no se ha podido averiguar el ID de la cuenta bancaria en " +
                        SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); ;
                return;
            }

            // The long warning tells the user that valid bank credentials which do not reach the
            // originally linked account will stop new movements from arriving.
            string lcMensaje = "A continuación se le pedirán las credenciales del banco que dan acceso a la cuenta '" +
                               loCuentaBancaria._Nombre.Trim() + "'" + Environment.NewLine + Environment.NewLine +
                               "Asegúrese de que las credenciales que va a introducir den acceso a la cuenta bancaria real con la que tiene enlazada la cuenta bancaria de Privolia." +
                               Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar?" +
                               Environment.NewLine + Environment.NewLine + "(Si introduce unas credenciales válidas para el banco pero bajo estas credenciales no está accesible la cuenta bancaria que tenía originalmente conectada, no recibirá más movimientos de la cuenta hasta que reautentifique de nuevo utilizando las credenciales correctas)";


            // The default button is Button2, so pressing Enter answers No and cancels.
            if (_MessageBox( lcMensaje , SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;

            }


            // The error text is cleared first, so any message after a failed call comes from this
            // call only.
            loCuentaBancaria._Error_Message = "";
            if ( !loCuentaBancaria.ReAuthBankAccount(loCuentaBancaria._SbfBankAccountId) )
            {
                // On a failure with no error text, nothing is shown and the method simply ends.
                if ( !string.IsNullOrWhiteSpace(loCuentaBancaria._Error_Message) ) {
                        _MessageBox(loCuentaBancaria._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                    loCuentaBancaria._Error_Message = "";
                    return;
                }
            }
            else {

                // On success, the account details and the state before re-authentication are
                // written to the bank-feed log. The last-download date is nullable and becomes an
                // empty string when absent. The other dates are converted directly.
                SageBankFeeds._Loguear(Environment.NewLine + Environment.NewLine +
                                       "REAUTENTIFICACIÓN de cuenta bancaria en BankingCloud: " + Environment.NewLine +
                                       Environment.NewLine + "Código cuenta bancaria Privolia: " +
                                       loCuentaBancaria._Codigo.Trim() + Environment.NewLine +
                                       "Nombre cuenta bancaria Privolia: " + loCuentaBancaria._Nombre.Trim() +
                                       Environment.NewLine + "Nombre banco: " + loCuentaBancaria._SbfBankName.Trim() +
                                       Environment.NewLine + "Fecha conexión: " +
                                       Convert.ToDateTime(loCuentaBancaria._SbfConnectionDate).ToString("dd/MM/yyyy") +
                                       Environment.NewLine + "Fecha ini req.: " +
                                       Convert.ToDateTime(loCuentaBancaria._SbfRequestedStartDate)
                                           .ToString("dd/MM/yyyy") + Environment.NewLine + "BankAccountId: " +
                                       loCuentaBancaria._SbfBankAccountId.Trim() + Environment.NewLine +
                                       "Email admin: " + loCuentaBancaria._SbfEmailAdmin.Trim() + Environment.NewLine +
                                       "Status previo a la reautentificación: " +
                                       loCuentaBancaria._SbfBankAccountStatus + Environment.NewLine +
                                       "Fecha última descarga transacciones: " +
                                       (loCuentaBancaria._SbfDateLastDownload.HasValue
                                           ? Convert.ToDateTime(loCuentaBancaria._SbfDateLastDownload).ToString("dd/MM/yyyy")
                                           : "") + Environment.NewLine + "LastTransactionId en local: " +
                                       Convert.ToInt32(loCuentaBancaria._SbfLastTransactionId).ToString() +
                                       Environment.NewLine + "LastTransactionId available en bankingcloud: " +
                                       Convert.ToInt32(loCuentaBancaria._SbfLastTrIdAvailable).ToString() +
                                       Environment.NewLine + "Cuenta tesorería: " + loCuentaBancaria._Cuenta +
                                       Environment.NewLine + "Pantalla: frmConciliacion" + Environment.NewLine +
                                       "Grupo activo en el momento de la reautentificación: " +
                                       FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                                       "Empresa activa en el momento de la reautentificación: " + _cEmpresa +
                                       Environment.NewLine + Environment.NewLine + new string('*', 90) +
                                       Environment.NewLine);

                _MessageBox(
                        "Proceso de autenticación realizado correctamente." + Environment.NewLine +
                        Environment.NewLine +
                            "Pulse el botón que aparece a la derecha del estado de la cuenta para refrescar el estado de la misma, puede tardar varios segundos en cambiar.",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                // The code is blanked and then set again, so that the bank-account object reloads
                // its data before the status is shown.
                loCuentaBancaria._Codigo = "";  // Refresca la clase cuentas bancarias
                loCuentaBancaria._Codigo = Convert.ToString(loDataTable.Rows[0]["codigo"]);

                // Redraws the status box, the reauth button and the pending-transactions label
                // from the reloaded account.
                refrescarEstadoYTransaccPendi(loCuentaBancaria);
            }
        }

        /// <summary>
        /// Rebuilds the bank panel for an account. Every bank-feed control is hidden and cleared
        /// first, so an earlier account's data is never left on screen. With no linked bank
        /// account, the panel stays empty. With several, the user sees a list and the method stops.
        /// With one, the IBAN is shown, and the feed status is shown when the feature is active and
        /// the account is connected.
        /// </summary>
        private void refrescarDatosCuentaBancaria(string tcCuentaTesoreria) {
            ewlblEstadoBc.Visible = false;
            txtEstadoBc.Visible = false;
            btRefrescarEstadoBankingCloud.Visible = false;
            btReautenticarBankingCloud.Visible = false;
            ewLblNumTransPendi.Visible = false;
            txtIban.Text = "";
            txtEstadoBc.Text = "";
            ewLblNumTransPendi.Text = "";
            DataTable loCuentas = CONTABILIDAD._CuentasBancariasConCuentaContable(tcCuentaTesoreria);
            if ( loCuentas.Rows.Count == 0 )
                return;
            if ( loCuentas.Rows.Count > 1 ) {
                string lcMensaje = "";
                // Builds one "codigo - nombre" line per linked bank account for the warning text.
                for ( int lnBanco = 0; lnBanco <= loCuentas.Rows.Count - 1; lnBanco++ ) {
                    lcMensaje = lcMensaje + Convert.ToString(loCuentas.Rows[lnBanco]["codigo"]) + " - " +
                                Convert.ToString(loCuentas.Rows[lnBanco]["nombre"]).Trim() + Environment.NewLine;
                }

                FUNCTIONS._MessageBox("Se ha detectado más de una cuenta bancaria de Privolia con la misma cuenta cuenta contable de tesoreria '" + tcCuentaTesoreria + "'." +
                                         Environment.NewLine + Environment.NewLine + "Cuentas bancarias detectadas: " +
                                         Environment.NewLine + Environment.NewLine + lcMensaje +
                                         (_Conciliacion._SageBankFeedsActivado ? Environment.NewLine + Environment.NewLine + "Conflicto de datos." : "")
                    , "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, null);
                return;
            }
            CuentaBancaria loCuentaBancaria = new CuentaBancaria();
            loCuentaBancaria._Codigo = Convert.ToString(loCuentas.Rows[0]["codigo"]);
            // Groups the IBAN for display when the prefix and the account part together reach 24
            // characters. For example, prefix "ES12" with a 20-digit account part gives "ES12 1234
            // 5678 9012 3456 7890": the prefix, then five blocks of four. Only the first 20
            // characters of the account part are printed. Shorter values are shown joined with no
            // spaces.
            if ((loCuentaBancaria._Iban.Trim() + loCuentaBancaria._CuentaIban.Trim()).Length >= 24)
            {
                txtIban.Text = loCuentaBancaria._Iban.Trim() + " " +
                               loCuentaBancaria._CuentaIban.Trim().Substring(0, 4) + " " +
                               loCuentaBancaria._CuentaIban.Trim().Substring(4, 4) + " " +
                               loCuentaBancaria._CuentaIban.Trim().Substring(8, 4) + " " +
                               loCuentaBancaria._CuentaIban.Trim().Substring(12, 4) + " " +
                               loCuentaBancaria._CuentaIban.Trim().Substring(16, 4);
            }
            else
            {
                txtIban.Text = loCuentaBancaria._Iban.Trim() + loCuentaBancaria._CuentaIban.Trim();
            }

            // Without the bank-feed feature, only the IBAN is shown, and the status controls stay
            // hidden.
            if ( !_Conciliacion._SageBankFeedsActivado )
                return;         

            // Only connected accounts show the status box and the refresh button. Whether the
            // reauth button is visible is decided inside refrescarEstadoYTransaccPendi.
            if ( loCuentaBancaria._SbfConnected ) {
                ewlblEstadoBc.Visible = true;
                txtEstadoBc.Visible = true;
                btRefrescarEstadoBankingCloud.Visible = true;

                refrescarEstadoYTransaccPendi(loCuentaBancaria);

                // Warns as soon as the account is loaded if it needs re-authentication. Otherwise
                // new bank movements would silently stop arriving.
                if ( loCuentaBancaria._SbfBankAccountStatus == "authRequired" ) {
                    FUNCTIONS._MessageBox(
                        "!Atención! La cuenta bancaria '" + loCuentaBancaria._Nombre.Trim() +
                        "' requiere reautentificación. Tiene que volver a declarar las credenciales del banco que dan acceso a la cuenta." +
                        Environment.NewLine + Environment.NewLine +
                        "No podrá recuperar nuevos movimientos desde el banco hasta que no ejecute dicho proceso en la cuenta." +
                        Environment.NewLine + Environment.NewLine +
                            "Puede ejecutar dicho proceso en otro momento, o ahora mismo pulsando en el segundo botón existente arriba, a la derecha del cuadro de texto que refleja el estado de la cuenta en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' (en rojo).",
                        SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1, null);
                }
            }
        }

        /// <summary>
        /// Re-reads the feed status of the single linked bank account and reports it. The default
        /// message is informational. The statuses "authRequired" and "verifyingAuth" replace it
        /// with a warning text and a warning icon. These comparisons trim and lower-case both
        /// sides.
        /// </summary>
        private void btRefrescarEstadoBankingCloud_Click(object sender, EventArgs e) {
            DataTable loDataTable = CONTABILIDAD._CuentasBancariasConCuentaContable(txtCuentaTesoreria._Codigo);
            if ( loDataTable.Rows.Count == 1 )
            {
                CuentaBancaria loCuentaBancaria = new CuentaBancaria();
                loCuentaBancaria._Codigo = Convert.ToString(loDataTable.Rows[0]["codigo"]);
                refrescarEstadoYTransaccPendi(loCuentaBancaria);

                bool lbContieneAdvertencia = false;
                string lcMensaje =
                    "Se ha refrescado el estado de la cuenta bancaria en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                if ( loCuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "authRequired".Trim().ToLower() ) {
                    lcMensaje = "!Atención! La cuenta bancaria '" + loCuentaBancaria._Nombre.Trim() +
                                "' requiere reautentificación. Tiene que volver a declarar las credenciales del banco que dan acceso a la cuenta." +
                                Environment.NewLine + Environment.NewLine +
                                "No podrá recuperar nuevos movimientos desde el banco hasta que no ejecute dicho proceso en la cuenta." +
                                Environment.NewLine + Environment.NewLine +
                                "Puede ejecutar dicho proceso en otro momento, o ahora mismo pulsando en el segundo botón que aparece arriba a la derecha del estado de la cuenta que está reflejado en color rojo.";
                    lbContieneAdvertencia = true;
                }

                // The status can match only one literal, so at most one of the two warning texts
                // applies.
                if ( loCuentaBancaria._SbfBankAccountStatus.Trim().ToLower() == "verifyingAuth".Trim().ToLower() ) {
                    lcMensaje = "La cuenta está verificando el estado de la conexión." +
                                Environment.NewLine + Environment.NewLine +
                                "Espere mientras se realiza este proceso, puede refrescar el estado de la conexión para verificar cuando finaliza este proceso.";
                    lbContieneAdvertencia = true;
                }

                // The icon comes from lbContieneAdvertencia: Information for a plain refresh,
                // Warning for either special status.
                FUNCTIONS._MessageBox(lcMensaje, Text, MessageBoxButtons.OK,
                    !lbContieneAdvertencia ? MessageBoxIcon.Information : MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido detectar una cuenta bancaria única para la cuenta de tesorería indicada.",
                    "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1, null);
            }

        }

        /// <summary>
        /// Paints the status box with the colour the bank-feed class gives for the status, and
        /// shows the status text. The reauth button is visible only for "authRequired", "active" or
        /// "verifyingAuth". The number of pending transactions is the last id available remotely
        /// minus the last id stored locally, clamped at 0.
        /// </summary>
        private void refrescarEstadoYTransaccPendi(CuentaBancaria toBanco)
        {
            Color lcColorEstado = SageBankFeeds.ObtenerColorEstado(toBanco._SbfBankAccountStatus);
            txtEstadoBc._PropiedadesDeEstilos._ColorFondoBloqueado = lcColorEstado;
            txtEstadoBc.Text = toBanco._SbfBankAccountStatus;
            btReautenticarBankingCloud.Visible = toBanco._SbfBankAccountStatus.ToLower().Trim() == "authRequired".ToLower().Trim()
                                                || toBanco._SbfBankAccountStatus.ToLower().Trim() == "active".ToLower().Trim()
                                                || toBanco._SbfBankAccountStatus.ToLower().Trim() == "verifyingAuth".ToLower().Trim();

            // When no remote id is available (0 or less), the pending label keeps whatever it
            // showed before.
            if ( toBanco._SbfLastTrIdAvailable > 0 ) {
                // For example, 120 available and 115 local gives "5 transac. pendientes". With 125
                // local, the difference is negative, is clamped to 0, and the label is hidden and
                // emptied.
                int lnNumTransPendientes = toBanco._SbfLastTrIdAvailable - toBanco._SbfLastTransactionId;
                lnNumTransPendientes = lnNumTransPendientes < 0 ? 0 : lnNumTransPendientes;
                ewLblNumTransPendi.Text = lnNumTransPendientes > 0
                                              ? lnNumTransPendientes.ToString().Trim() + " transac. pendientes"
                                              : "";
                ewLblNumTransPendi.Visible = lnNumTransPendientes > 0;
                ewLblNumTransPendi._PropiedadesDeEstilos._ColorFuente = Color.Red;
            }
        }

        /// <summary>
        /// Wires every runtime handler. It is called once from _PrepararFormulario, after the data
        /// bindings and before DefinirGrid. Most statement-grid events are hooked on the inner
        /// _Grid, while row add/delete come from the Mantegrid wrapper. The status-refresh and
        /// reauth buttons are wired only when the bank-feed feature is active.
        /// </summary>
        private void DefinirEventos() {
            txtCuentaTesoreria._Codigo_Cambiado +=
                TxtCuentaTesoreria__Codigo_Cambiado;
            txtDesde.LostFocus += TxtDesde_LostFocus;
            txtHasta.LostFocus += TxtHasta_LostFocus;
            ewCmbMostrar.SelectedValueChanged +=
                EwCmbMostrar_SelectedValueChanged;
            ewnumDiasMargen.LostFocus += EwnumDiasMargen_LostFocus;
            txtDesde.Validating +=
                txtDesde_Validating;
            txtHasta.Leave += TxtHasta_Leave;
            ewgridExtractoBancario._DataSource_Row_New_Event +=
                ewgridExtractoBancario__DataSource_Row_New_Event;
            ewgridExtractoBancario._Row_Delete_Before +=
                ewgridExtractoBancario__Row_Delete_Before;
            ewgridExtractoBancario._Grid.SelectionChanged += ewgridExtractoBancario_SelectionChanged;
            ewgridExtractoBancario._Row_New_Before += ewgridExtractoBancario__Row_New_Before;
            ewgridExtractoBancario._Grid.CellContentClick += ewgridExtractoBancario_CellContentClick;
            ewgridExtractoBancario._Grid.CellDoubleClick += ewgridExtractoBancario_CellDoubleClick;
            ewgridExtractoBancario._Grid.CellValueChanged += ewgridExtractoBancario_CellValueChanged;
            ewgridExtractoBancario._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            ewgridExtractoBancario._Grid.RowPrePaint += _Grid_RowPrePaint;
            ewgridApuntesContables._Row_New_Before += ewgridApuntesContables__Row_New_Before;
            ewgridApuntesContables._Grid.CellContentClick += ewgridApuntesContables_CellContentClick;
            ewgridApuntesContables._Grid.CellDoubleClick += ewgridApuntesContables_CellDoubleClick;
            ewchkGenerarAsientosAutom.Click += ewchkGenerarAsientosAutom_Click;
            ewchkMensaje.Click += ewchkMensaje_Click;
            ewchkFiltrarImporte.Click += ewchkFiltrarImporte_Click;
            ewchkFiltrarAsientos.Click += ewchkFiltrarAsientos_Click;
            ewnumDiasMargen.ValueChanged += ewnumDiasMargen_ValueChanged;
            ewCmbMostrar.SelectedIndexChanged += ewCmbMostrar_SelectedIndexChanged;
            btCSB43.Click += CapturarArchivoCSB43;
            // Makes the legend swatch use the same colour that _Grid_RowPrePaint uses for lines
            // with a rule, so the legend matches the rows.
            ewPanelAsignacionRegla.BackColor = ewPanelTituloExtractoBancario._ColorTextoTitulo;
            FormClosing += frmConciliacion_FormClosing;          
            _btManteCuentas._Click_Before += _btManteCuentas__Click_Before;
            // Searches the entries grid, including nested controls, for its built-in maintenance
            // button by name. Only a btMante gets the extended before-click hook that blocks
            // navigation to "Múltiples contrapartidas".
            var lModelo = ewgridApuntesContables.Controls.Find("btManteCol",true);
            if (lModelo != null && lModelo.Count() > 0 && lModelo[0] is btMante) {
                ((btMante)lModelo[0])._Click_BeforeExtended += BotonMante__Click_BeforeExtended;
            }
            btManteCuentaBancaria.Click += btManteCuentaBancaria_Click;

            if (_Conciliacion._SageBankFeedsActivado) {
                btRefrescarEstadoBankingCloud.Click += btRefrescarEstadoBankingCloud_Click;
                btReautenticarBankingCloud.Click += btReautenticarBankingCloud_Click;
            }

            
        }
        /// <summary>
        /// Reloads only when the margin differs from the value the model already holds, so tabbing
        /// through the field without a change does not requery.
        /// </summary>
        private void EwnumDiasMargen_LostFocus(object sender, EventArgs e) {
            if ( ewnumDiasMargen.Value != _Conciliacion._DiasMargen )
                Refrescar(CamposCabecera.DiasMargen);
        }
        /// <summary>
        /// Header-driven reload. A blank account clears the bank panel and returns without
        /// querying. Otherwise, filters are copied and the model is queried, and focus moves to the
        /// next header field in a fixed chain: account, from date, to date, view combo, date
        /// filter, margin days, amount filter.
        /// </summary>
        private void Refrescar(CamposCabecera teCampoActual = CamposCabecera.Ninguno) {
            if (string.IsNullOrWhiteSpace(txtCuentaTesoreria._Codigo)) {
                txtIban.Text = "";
                ewlblEstadoBc.Visible = false;
                txtEstadoBc.Visible = false;
                txtEstadoBc.Text = "";
                ewLblNumTransPendi.Text = "";
                btRefrescarEstadoBankingCloud.Visible = false;
                btReautenticarBankingCloud.Visible = false;
                return;
            }

            ActualizarInformacion(true, true);
            // Only an account change reloads the bank panel. The other header fields leave the
            // IBAN and status as they are.
            if ( teCampoActual == CamposCabecera.CuentaTesoreria ) {
                
                refrescarDatosCuentaBancaria(txtCuentaTesoreria._Codigo);               
                txtDesde.Focus();
            }
            else if ( teCampoActual == CamposCabecera.FechaIni ) {
                txtHasta.Focus();
            }
            else if ( teCampoActual == CamposCabecera.FechaFin ) {
                ewCmbMostrar.Focus();
            }
            else if ( teCampoActual == CamposCabecera.Conciliado ) {
                ewchkFiltrarAsientos.Focus();
            }

            else if ( teCampoActual == CamposCabecera.FiltrarFechaMargenDias ) {
                // When the date filter is off, the margin field is skipped because it can only
                // hold 0.
                if ( ewchkFiltrarAsientos.Checked )
                    ewnumDiasMargen.Focus();
                else {
                    ewchkFiltrarImporte.Focus();
                }
            }
            else if ( teCampoActual == CamposCabecera.DiasMargen ) {
                ewchkFiltrarImporte.Focus();
            }
        }

        /// <summary>
        /// Fires when the account box's code changes. This includes the assignment in
        /// _PrepararFormulario for a preset account.
        /// </summary>
        private void TxtCuentaTesoreria__Codigo_Cambiado() {
           Refrescar(CamposCabecera.CuentaTesoreria);
        }
        /// <summary>
        /// Compares with the control's previous value, so losing focus without editing does not
        /// reload.
        /// </summary>
        private void TxtDesde_LostFocus(object sender, EventArgs e) {
            if ( txtDesde._OldValue != txtDesde.Value )
                Refrescar(CamposCabecera.FechaIni);
        }

        private void TxtHasta_LostFocus(object sender, EventArgs e) {
            if ( txtHasta._OldValue != txtHasta.Value )
                Refrescar(CamposCabecera.FechaFin);
        }

        /// <summary>
        /// Any change of the view combo reloads with queried data.
        /// ewCmbMostrar_SelectedIndexChanged also runs on the same change.
        /// </summary>
        private void EwCmbMostrar_SelectedValueChanged(object sender,
            EventArgs e) {
            Refrescar(CamposCabecera.Conciliado);
        }

        /// <summary>
        /// Turning the date filter off resets the margin to 0. The ValueChanged handler is detached
        /// during the reset so its "filter must be on" warning does not fire.
        /// </summary>
        private void ewchkFiltrarAsientos_Click(object sender, EventArgs e) {
            if ( !ewchkFiltrarAsientos.Checked ) {
                ewnumDiasMargen.ValueChanged -= ewnumDiasMargen_ValueChanged;
                ewnumDiasMargen.Value = 0;
                ewnumDiasMargen.ValueChanged += ewnumDiasMargen_ValueChanged;
            }
            Refrescar(CamposCabecera.FiltrarFechaMargenDias);
        }

        /// <summary>
        /// Rejects a margin typed while the date filter is off. The handler detaches itself before
        /// resetting to 0 so the reset does not re-enter it. With the filter on it does nothing,
        /// and the reload happens when the field loses focus.
        /// </summary>
        private void
            ewnumDiasMargen_ValueChanged(object sender,
                EventArgs e) {
            if ( !ewchkFiltrarAsientos.Checked ) {
                ewnumDiasMargen.ValueChanged -=
                    ewnumDiasMargen_ValueChanged;
                _MessageBox(
                    "Para indicar días de margen es necesario tener seleccionada la opción 'Filtrar asientos por fecha + días de margen'.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewnumDiasMargen.Value = 0;
                ewnumDiasMargen.ValueChanged +=
                    ewnumDiasMargen_ValueChanged;
                return;
            }
        }

        /// <summary>
        /// In the reconciled view the click is undone and the user is told the option is locked.
        /// Otherwise the amount filter triggers a full reload.
        /// </summary>
        private void ewchkFiltrarImporte_Click(object sender, EventArgs e) {
            if ( _Conciliacion._Conciliado == 1 ) {
                // Click fires after Checked has already toggled, so flipping it back restores the
                // state the user saw.
                ewchkFiltrarImporte.Checked = !ewchkFiltrarImporte.Checked; //este cambio no lanza evento
                _MessageBox("No se puede marcar la opción en estado conciliado.", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            Refrescar(CamposCabecera.FiltrarImporte);
        }

        /// <summary>
        /// Colours each statement row as it is drawn. Lines with a rule code use the title colour
        /// (the same as the legend swatch), and lines without one use the grid's default text
        /// colour. Every bound item is expected to be a Conciliacion.ExtractoBancario.
        /// </summary>
        private void
            _Grid_RowPrePaint(object sender,
                DataGridViewRowPrePaintEventArgs e) {
            if ( string.IsNullOrWhiteSpace(
                     ((Conciliacion.ExtractoBancario)
                         ewgridExtractoBancario._Grid.Rows[e.RowIndex].DataBoundItem)
                     ._Regla) )
                ewgridExtractoBancario._Grid.Rows[e.RowIndex]
                    .DefaultCellStyle.ForeColor =
                    ewgridExtractoBancario._Grid.DefaultCellStyle
                        .ForeColor;
            else
                ewgridExtractoBancario._Grid.Rows[e.RowIndex]
                    .DefaultCellStyle.ForeColor =
                    ewPanelTituloExtractoBancario
                        ._ColorTextoTitulo;
        }

        /// <summary>
        /// Same lock as the amount filter, without a reload: the value reaches the model through
        /// the data binding set in _PrepararFormulario.
        /// </summary>
        private void ewchkMensaje_Click(object sender, EventArgs e) {
            if ( _Conciliacion._Conciliado == 1 ) {
                ewchkMensaje.Checked = !ewchkMensaje.Checked; //este cambio no lanza evento
                _MessageBox("No se puede marcar la opción en estado conciliado.", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
        }

        /// <summary>
        /// Same lock for the auto-generate option. The model only receives this value on the next
        /// DefinirFiltros.
        /// </summary>
        private void ewchkGenerarAsientosAutom_Click(object sender,
            EventArgs e) {
            if ( _Conciliacion._Conciliado == 1 ) {
                ewchkGenerarAsientosAutom.Checked = !ewchkGenerarAsientosAutom.Checked; //este cambio no lanza evento
                _MessageBox("No se puede marcar la opción en estado conciliado.", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
        }

        /// <summary>
        /// Closing is cancelled while the model reports the statement as invalid. The same check
        /// blocks switching the combo to the reconciled view.
        /// </summary>
        private void frmConciliacion_FormClosing(object sender,
            FormClosingEventArgs e) {
            if ( !_oConciliacion._ValidarExtractoBancario() ) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Without an active bank-feed subscription the screen is not usable. Close is requested
        /// first and the stop message is shown afterwards.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);

            if ( !_Conciliacion._SageBankFeedsActivado ) {
                Close();
                string lcMensaje = "El Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' no está al corriente de suscripción." +
                                   Environment.NewLine + Environment.NewLine + "Denegado el acceso a la pantalla de conciliación bancaria.";
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                return;
            }

        }
        /// <summary>
        /// In the unreconciled view, editing Debe or Haber on a line already ticked as reconciled
        /// commits the edit and re-runs the relation, so the totals use the new amount. Edits on
        /// unticked lines or other columns do nothing here.
        /// </summary>
        private void ewgridExtractoBancario_CellValueChanged(object sender,
            DataGridViewCellEventArgs e) {
            if ( e.RowIndex == -1 )
                return;
            if ( _Conciliacion._Conciliado == 0 ) {
                if ( ewgridExtractoBancario._Grid.Columns[e.ColumnIndex].Name.ToLower() == "debe" || ewgridExtractoBancario._Grid.Columns[e.ColumnIndex].Name.ToLower() == "haber" )
                {
                    Conciliacion.ExtractoBancario loLineaExtracto =
                        ObtenerLineaExtracto();
                    if ( loLineaExtracto != null && loLineaExtracto._Conciliado ) {
                        if ( ewgridExtractoBancario._Grid.CurrentCell != null &&
                             ewgridExtractoBancario._Grid.CurrentCell
                                 .IsInEditMode )
                            ewgridExtractoBancario._Grid.EndEdit();
                        RelacionarExtractoApuntes();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blank statement line only when there is no current line or the current one
        /// already has content. Content means a concept, a reference, or a Debe + Haber sum other
        /// than zero. For example, a line with no text and Debe 0, Haber 0 blocks a new one, so
        /// empty lines never pile up. The rebind does not query, and the third argument (select the
        /// last line) takes the amount-filter setting.
        /// </summary>
        private void
            ewgridExtractoBancario__DataSource_Row_New_Event(int
                tnInsertLinea) {
            Conciliacion.ExtractoBancario loLineaExtracto =
                ObtenerLineaExtracto();
            if ( loLineaExtracto == null ||
                 !string.IsNullOrWhiteSpace(loLineaExtracto._Concepto) ||
                 !string.IsNullOrWhiteSpace(loLineaExtracto._Referencia) ||
                 loLineaExtracto._Debe + loLineaExtracto._Haber != 0 ) {
                _Conciliacion._CuentaTesoreria =
                    txtCuentaTesoreria._Codigo;
                _Conciliacion._AddLineaExtracto();
                ActualizarInformacion(false, false,
                    _Conciliacion._FiltrarImporte);
            }
        }

        /// <summary>
        /// Deletion is refused in the reconciled view. Otherwise, after confirmation, the line is
        /// removed through the model and the grid is rebound without querying.
        /// </summary>
        private void ewgridExtractoBancario__Row_Delete_Before(
            DataGridViewRow tdgvRowDelete, ref bool tlOk) {
            if ( _Conciliacion._Conciliado == 1 ) {
                _MessageBox("No se puede borrar registros en estado conciliado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                tlOk = false;
                return;
            }
            if ( ewgridExtractoBancario._Grid.CurrentCell != null &&
                 _MessageBox("¿Seguro que desea borrar la línea seleccionada?",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                     MessageBoxDefaultButton.Button2,
                     DialogResult.No) == DialogResult.Yes) {
                Conciliacion.ExtractoBancario loLineaExtracto =
                    ObtenerLineaExtracto();
                if ( loLineaExtracto != null ) {
                    _Conciliacion._DeleteLineaExtracto(
                        loLineaExtracto);
                    ActualizarInformacion();
                }
            }
        }

        /// <summary>
        /// Reloads the entries grid for the newly selected line. It skips this while a rebind is in
        /// progress, when there is no current cell, and in the unreconciled view without the amount
        /// filter.
        /// </summary>
        private void ewgridExtractoBancario_SelectionChanged(object sender, EventArgs e) {
                if ((ewgridExtractoBancario._Grid.CurrentCell == null) || _lCargando ||
                    (_oConciliacion._Conciliado == 0 && !_oConciliacion._FiltrarImporte)) {
                    return;
                }
                CargarDatosApuntesContables();
        }

        /// <summary>
        /// New statement lines are blocked in the reconciled view by returning tlOk = false to the
        /// grid.
        /// </summary>
        private void
            ewgridExtractoBancario__Row_New_Before(ref bool tlOk,
                bool tlInsert = false) {
            if ( _Conciliacion._Conciliado == 1 ) {
                _MessageBox("No se puede añadir registros en estado conciliado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                tlOk = false;
            }
        }

        /// <summary>
        /// Handles the Conciliado checkbox. In the reconciled view, clicking a ticked line asks
        /// whether to unreconcile it. If the user declines, the edit is committed and the cell is
        /// forced back to true. In the unreconciled view, the edit is committed first so the bound
        /// value is current, then the selected statement total is recomputed and the two sides are
        /// related.
        /// </summary>
        private void ewgridExtractoBancario_CellContentClick(
            object sender, DataGridViewCellEventArgs e) {
            if ( e.RowIndex == -1 )
                return;
            if ( ewgridExtractoBancario._Grid.Columns[e.ColumnIndex]
                     .Name.ToLower() == "conciliado" ) {
                if ( _Conciliacion._Conciliado == 1 ) {
                    if ( Convert.ToBoolean(
                             ewgridExtractoBancario._Grid.CurrentCell.Value) ) {
                        //Les linies ja consten com a conciliades

                        if ( _MessageBox(
                                 "¿Desea desconciliar el movimiento seleccionado?",
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Question,
                                 MessageBoxDefaultButton.Button2,
                                 DialogResult.No) ==
                             DialogResult.Yes )
                        {
                            
                            Conciliacion.ExtractoBancario loExtracto = ObtenerLineaExtracto();
                            // When one of the line's entries carries the line's own _Asi, that
                            // entry was generated by automatic reconciliation. Unreconciling does
                            // not remove it, so the user is told its number and that it must be
                            // deleted by hand.
                            if ( !string.IsNullOrWhiteSpace(loExtracto._Asi ) ) {
                                BindingList<Conciliacion.ApuntesContables> loApuntes = loExtracto._ApuntesContables();
                                    if ( loApuntes.Count > 0 && loApuntes.Where(l => l._Asi == loExtracto._Asi).Count() > 0 )
                                        _MessageBox("El asiento número " + loApuntes.First(l => l._Asi == loExtracto._Asi)._Asiento.ToString().Trim() + " se generó desde la conciliación automática. " + 
                                                        Environment.NewLine + Environment.NewLine + "Deberá borrarlo manualmente.",
                                                        MessageBoxButtons.OK, 
                                                        MessageBoxIcon.Information, 
                                                        MessageBoxDefaultButton.Button2, 
                                                        DialogResult.OK);
                            }
                            // Unreconciles through the line itself, then rebinds without querying.
                            if ( loExtracto != null ) {
                                loExtracto._DesConciliar();
                                ActualizarInformacion();
                            }
                        }
                        else {
                            //El usuari no vol desconciliar
                            if ( ewgridExtractoBancario._Grid.CurrentCell !=
                                 null &&
                                 ewgridExtractoBancario._Grid.CurrentCell
                                     .IsInEditMode )
                                ewgridExtractoBancario._Grid.EndEdit();
                            ewgridExtractoBancario._Grid.CurrentCell
                                .Value = true;
                            return;
                        }
                    }
                }
                else {
                    if ( ewgridExtractoBancario._Grid.CurrentCell != null &&
                         ewgridExtractoBancario._Grid.CurrentCell
                             .IsInEditMode )
                        ewgridExtractoBancario._Grid.EndEdit();
                    _oConciliacion._ImporteSeleccionadoExtracto();
                    RelacionarExtractoApuntes();         
                }
            }
        }

        /// <summary>
        /// A double click behaves like a checkbox click, so both paths share the same confirmation
        /// and relation logic.
        /// </summary>
        private void
            ewgridExtractoBancario_CellDoubleClick(object sender,
                DataGridViewCellEventArgs e) {
            if ( e.RowIndex == -1 )
                return;
            ewgridExtractoBancario_CellContentClick(sender, e);
        }

        /// <summary>
        /// The entries grid never accepts new rows. Entries come only from the model.
        /// </summary>
        private void
            ewgridApuntesContables__Row_New_Before(ref bool tlOk,
                bool tlInsert = false) {
            tlOk = false;
        }

        /// <summary>
        /// Ticking or unticking "Punteo" on an entry (unreconciled view only) commits the edit,
        /// recomputes the entries total, updates both total boxes and asks the model to relate. The
        /// grid is rebound only when the relation reports a change.
        /// </summary>
        private void ewgridApuntesContables_CellContentClick(
            object sender, DataGridViewCellEventArgs e) {
            if ( e.RowIndex == -1 || _Conciliacion._Conciliado == 1 )
                return;
            if ( ewgridApuntesContables._Grid.Columns[e.ColumnIndex]
                     .Name.ToLower() == "punteo" ) {
                if ( ewgridApuntesContables._Grid.CurrentCell != null &&
                     ewgridApuntesContables._Grid.CurrentCell.IsInEditMode )
                    ewgridApuntesContables._Grid.EndEdit();
                _oConciliacion._ImporteSeleccionadoApuntes();
                RefrescarImporteSeleccionado();
                if (_Conciliacion._RelacionarExtractoApuntes()) {
                    ActualizarInformacion();
                }
            }
        }

        private void
            ewgridApuntesContables_CellDoubleClick(object sender,
                DataGridViewCellEventArgs e) {
            if ( e.RowIndex == -1 )
                return;
            ewgridApuntesContables_CellContentClick(sender, e);
        }

        /// <summary>
        /// Builds the statement grid's data source from the lines whose _ConciliadoAsiento matches
        /// the current view: reconciled lines in view 1 and the rest in view 0. Each call creates a
        /// fresh list around the same line objects, so counts and indexes taken from it match the
        /// bound rows only while the model is unchanged.
        /// </summary>
        private BindingList<Conciliacion.ExtractoBancario>
            LineasExtractoBancario() {
            List<Conciliacion.ExtractoBancario> loLineas = null;
            if ( _oConciliacion._LineasExtractoBancario != null ) {
                loLineas = _oConciliacion._LineasExtractoBancario
                    .Where(lin => lin._ConciliadoAsiento ==
                                  (_oConciliacion._Conciliado == 1))
                    .ToList();
            }

            return new BindingList<Conciliacion.ExtractoBancario>(
                loLineas);
        }

        /// <summary>
        /// Refreshes the totals before relating, then rebinds only when the model reports that it
        /// changed something.
        /// </summary>
        private void RelacionarExtractoApuntes() {
            RefrescarImporteSeleccionado();
            if ( _Conciliacion._RelacionarExtractoApuntes() ) {
                ActualizarInformacion();
            }
        }

        /// <summary>
        /// Shows the model's selected entries total and statement total with the amount mask.
        /// </summary>
        private void RefrescarImporteSeleccionado() {
            ewtxttotalapuntes.Text =
                _oConciliacion._TotalApuntes.ToString(
                    _oMascaraTotal._Mascara_Net);
            ewtxttotalextracto.Text =
                _oConciliacion._TotalExtracto.ToString(
                    _oMascaraTotal._Mascara_Net);
        }

        /// <summary>
        /// Moving the start date past the end date drags the end date forward. For example, from
        /// 10/03 and to 05/03 becomes to 10/03. The end date is never pushed back.
        /// </summary>
        private void txtDesde_Validating(object sender,
            CancelEventArgs e) {
            if ( txtDesde.Value.Date > txtHasta.Value.Date )
                txtHasta.Value = txtDesde.Value;
        }

        private void
            txtHasta_Validating(object sender, CancelEventArgs e) {
            if ( txtHasta.Value.Date < txtDesde.Value.Date ) {
                _MessageBox("La fecha debe ser superior a la fecha inicial.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                e.Cancel = true;
            }
        }

        private bool
            validandoFecha = false; // Validación para que no suba 2 veces la alerta

        /// <summary>
        /// When the end date is left earlier than the start date, the user is warned and the end
        /// date goes back to its previous value. The flag suppresses the warning when Leave is
        /// re-entered during the message or the reset, so the alert appears once.
        /// </summary>
        private void TxtHasta_Leave(object sender, EventArgs e) {
            bool lbAlertarUsuario = true;
            if ( validandoFecha )
                lbAlertarUsuario = false;
            validandoFecha = true;
            if ( txtHasta.Value.Date < txtDesde.Value.Date ) {
                if ( lbAlertarUsuario )
                    _MessageBox(
                        "La fecha debe ser superior a la fecha inicial.",
                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK);
                ewdate ltControl = (ewdate)sender;
                ltControl.Value = ltControl._OldValue;
            }

            validandoFecha = false;
        }

        /// <summary>
        /// Binds the entries of the current statement line. With no current line the grid is
        /// emptied, so old entries never stay next to a different line.
        /// </summary>
        private void CargarDatosApuntesContables() {
            Conciliacion.ExtractoBancario loLineaExtracto =
                ObtenerLineaExtracto();
            if ( loLineaExtracto != null ) {
                ewgridApuntesContables._Grid.DataSource =
                    loLineaExtracto._ApuntesContables();
            }
            else {
                ewgridApuntesContables._Grid.DataSource = null;
            }
            ewgridApuntesContables.Refresh();
        }

        /// <summary>
        /// Returns the statement line bound to the current cell's row, or null when no cell is
        /// current.
        /// </summary>
        private Conciliacion.ExtractoBancario ObtenerLineaExtracto() {
            Conciliacion.ExtractoBancario loLineaExtracto = null;
            if ( ewgridExtractoBancario._Grid.CurrentCell != null ) {
                DataGridViewCell ltCell =
                    ewgridExtractoBancario._Grid.CurrentCell;
                if ( ltCell != null )
                    loLineaExtracto =
                        (Conciliacion.ExtractoBancario)
                        ltCell.OwningRow.DataBoundItem;
            }
            return loLineaExtracto;
        }

        /// <summary>
        /// Paints a 30-pixel dim-grey vertical line across the middle of the split container. With
        /// the designer size 1134 x 527, it runs at x = 567 from y = 5 to y = 517.
        /// </summary>
        private void
            scDatos_Paint(object sender,
                PaintEventArgs e) {
            SplitContainer ltSplitCointainer =
                sender as SplitContainer;
            if ( ltSplitCointainer != null ) {
                Pen loPen = new Pen(Color.DimGray, 30f);
                int lnXY1 = 5;
                int lnXY2 = ltSplitCointainer.Height - 10;
                int lnXY = ltSplitCointainer.Width / 2;
                e.Graphics.DrawLine(loPen, lnXY, lnXY1, lnXY, lnXY2);
            }
        }

        /// <summary>
        /// All runtime preparation happens on Load, after the designer and the constructor have
        /// finished.
        /// </summary>
        private void frmConciliacionBancaria_Load(object sender,
            EventArgs e) {
            _PrepararFormulario();
        }

        /// <summary>
        /// Prepares the form in a set order: combo items, bindings, events, grids, then the preset
        /// account. The combo items must stay in this order because DefinirFiltros stores
        /// SelectedIndex as _Conciliado (0 "No conciliados", 1 "Conciliados"). The index is set
        /// before events are wired, so it does not trigger a reload. The account browser is limited
        /// to bank accounts.
        /// </summary>
        private void _PrepararFormulario() {
            ewCmbMostrar.Items.Add("No conciliados");
            ewCmbMostrar.Items.Add("Conciliados");
            ewCmbMostrar.SelectedIndex = 0;
            txtCuentaTesoreria._Browser_Condicion =
                FUNCTIONS._Obtener_Cuentas_Bancarias();
            // The date filter starts ticked, so the margin field is usable from the start.
            ewchkFiltrarAsientos.Checked = true;

            _oStatusBar.SizingGrip = false;
            _oStatusBar.AutoSize = true;
            _oStatusBar.Margin = new Padding(0, 0, 0, 15);
            // The status bar stays hidden until OnStart shows it for a long operation.
            _oStatusBar.Visible = false;
            // Any existing binding is removed before adding one, so the checkbox never has two
            // bindings to the same property.
            if ( ewchkMensaje.DataBindings.Count > 0 )
                ewchkMensaje.DataBindings.RemoveAt(0);
            ewchkMensaje.DataBindings.Add("Checked", _Conciliacion,
                "_PresentarMensajeConciliar", true);
            if (chkUtilizarReferencia.DataBindings.Count > 0)
                chkUtilizarReferencia.DataBindings.RemoveAt(0);
            chkUtilizarReferencia.DataBindings.Add("Checked", _Conciliacion,
                "_ActualizarReferencia");


            // Definición de Eventos
            DefinirEventos();
            // Definición de todos los grids
            DefinirGrid();

           
            // Done last because it fires _Codigo_Cambiado, which loads data. That needs the
            // handlers wired and the grid columns built, since Refrescar selects cells by column
            // name.
            if ( !string.IsNullOrWhiteSpace(_Conciliacion._CuentaTesoreria) ) {
                 txtCuentaTesoreria._Codigo = _Conciliacion._CuentaTesoreria;
            }
        }
        /// <summary>
        /// Builds the statement grid's columns by hand with auto-generation off, so only these
        /// columns appear. Editability depends on the view at build time, and Refrescar later
        /// switches Debe/Haber to match the current view. Handlers locate columns by these names
        /// ("Conciliado", "Debe", "Haber", "Contrapartida", "Referencia"), so renaming one breaks
        /// them.
        /// </summary>
        private void GridExtractoBancario() {
            ewgridExtractoBancario._Grid.Columns.Clear();
            ewgridExtractoBancario._Grid.AutoGenerateColumns =
                false;

            #region ewDataGridViewTextBoxColumn Linea

            ewDataGridViewTextBoxColumn
                ltEwDataGridViewTextBoxColumnLinea =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            ltEwDataGridViewTextBoxColumnLinea.DataPropertyName =
                "_Orden";
            ltEwDataGridViewTextBoxColumnLinea.Name = "Linia";
            ltEwDataGridViewTextBoxColumnLinea.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            ltEwDataGridViewTextBoxColumnLinea.HeaderText =
                "Nº Orden";
            ltEwDataGridViewTextBoxColumnLinea.ValueType = typeof(int);
            ltEwDataGridViewTextBoxColumnLinea.Visible = true;
            ltEwDataGridViewTextBoxColumnLinea._NoParar = true;
            ltEwDataGridViewTextBoxColumnLinea.ReadOnly = true;
            ltEwDataGridViewTextBoxColumnLinea.Width = 90;
            ltEwDataGridViewTextBoxColumnLinea.ToolTipText = "Nº Orden";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                ltEwDataGridViewTextBoxColumnLinea);

            #endregion

            #region ewDataGridViewTextBoxColumn Fecha

            CalendarColumn lcolumnFecha = new CalendarColumn();

            #region propiedades

            lcolumnFecha.DataPropertyName = "_Fecha";
            lcolumnFecha.Name = "Fecha";
            lcolumnFecha.HeaderText = "Fecha";
            lcolumnFecha.ValueType = typeof(DateTime);
            lcolumnFecha.Visible = true;
            lcolumnFecha._NoParar = true;
            // The date can be edited only in the unreconciled view, as decided when the grid is
            // built.
            lcolumnFecha.ReadOnly = _Conciliacion._Conciliado != 0;
            lcolumnFecha.Width = 100;
            lcolumnFecha.ToolTipText = "Nº Orden";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                lcolumnFecha);

            #endregion

            #region ewDataGridViewTextBoxColumn Referencia

            ewDataGridViewTextBoxColumn
                lcolumnReferencia =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            lcolumnReferencia.DataPropertyName =
                "_Referencia";
            lcolumnReferencia.Name = "Referencia";
            lcolumnReferencia.HeaderText = "Referencia";
            lcolumnReferencia.ValueType = typeof(string);
            lcolumnReferencia.Visible = true;
            lcolumnReferencia._NoParar = false;
            lcolumnReferencia.ReadOnly = _Conciliacion._Conciliado != 0;
            lcolumnReferencia.Width = 100;
            lcolumnReferencia.ToolTipText = "Referencia";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                lcolumnReferencia);

            #endregion

            #region ewDataGridViewTextBoxColumn Definicion

            ewDataGridViewTextBoxColumn lcolumnNombreConcepto =
                new ewDataGridViewTextBoxColumn();

            #region propiedades

            lcolumnNombreConcepto.DataPropertyName = "_Concepto";
            lcolumnNombreConcepto.Name = "Concepto";
            lcolumnNombreConcepto.HeaderText = "Definición";
            lcolumnNombreConcepto.ValueType = typeof(string);
            lcolumnNombreConcepto.Visible = true;
            lcolumnNombreConcepto._NoParar = false;
            lcolumnNombreConcepto.ReadOnly = _Conciliacion._Conciliado != 0;
            lcolumnNombreConcepto.Width = 80;
            lcolumnNombreConcepto.ToolTipText = "Concepto";
            lcolumnNombreConcepto.AutoSizeMode =
                DataGridViewAutoSizeColumnMode.Fill;

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                lcolumnNombreConcepto);

            #endregion

            #region ewDataGridViewTextBoxColumn ConceptoComun

            ewDataGridViewTextBoxColumn lcolumnConceptoComun =
                new ewDataGridViewTextBoxColumn();

            #region propiedades

            lcolumnConceptoComun.Name = "ConceptoComun";
            lcolumnConceptoComun.DataPropertyName =
                "_ConceptoComun";
            lcolumnConceptoComun.HeaderText = "Concepto";
            lcolumnConceptoComun.ValueType = typeof(string);
            lcolumnConceptoComun.Visible = true;
            lcolumnConceptoComun._NoParar = false;
            lcolumnConceptoComun.Width = 70;
            lcolumnConceptoComun.ToolTipText =
                "Concepto común";
            // Two-character concept code. F4 opens the common-concept browser and F5 opens its
            // maintenance form.
            lcolumnConceptoComun.MaxInputLength = 2;

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                lcolumnConceptoComun);

            #pragma warning disable 618
            // CS0618 (use of an obsolete member) is suppressed around these calls only.
            ewgridExtractoBancario._TeclaF4("ConceptoComun",
                _btBrowConceptosComunes);
            ewgridExtractoBancario._TeclaF5("ConceptoComun",
                _btManteConceptosComunes);
            #pragma warning restore 618

            #endregion

            #region ewDataGridViewTextBoxColumn NombreConceptoComun

            ewDataGridViewTextBoxColumn
                columnNombreConceptoComun =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            columnNombreConceptoComun.Name =
                "NombreConceptoComun";
            columnNombreConceptoComun.DataPropertyName =
                "_NombreConceptoComun";
            columnNombreConceptoComun.HeaderText = "Nombre";
            columnNombreConceptoComun.ValueType = typeof(string);
            columnNombreConceptoComun.Visible = true;
            columnNombreConceptoComun._NoParar = true;
            columnNombreConceptoComun.ReadOnly = true;
            columnNombreConceptoComun.Width = 150;
            columnNombreConceptoComun.ToolTipText =
                "Nombre del concepto común";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                columnNombreConceptoComun);

            #endregion

            #region ewDataGridViewTextBoxColumn Contrapartida

            ewDataGridViewTextBoxColumn
                ltColumnContrapartidaExtracto =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            ltColumnContrapartidaExtracto.DataPropertyName =
                "_Contrapartida";
            ltColumnContrapartidaExtracto.Name = "Contrapartida";
            ltColumnContrapartidaExtracto.HeaderText =
                "Contrapartida";
            ltColumnContrapartidaExtracto.ValueType = typeof(string);
            ltColumnContrapartidaExtracto.Visible = true;
            ltColumnContrapartidaExtracto._NoParar = false;
            ltColumnContrapartidaExtracto.ReadOnly =
                _Conciliacion._Conciliado != 0;
            // The width scales with the account length. For example, 10 digits at font size 9.5
            // gives 10 × 9.5 + 20 = 115 pixels.
            ltColumnContrapartidaExtracto.Width =
                Convert.ToInt32(
                    _nDigitos *
                    ewgridExtractoBancario._Grid.Font.Size) + 20;
            ltColumnContrapartidaExtracto.ToolTipText =
                "Contrapartida";
            ltColumnContrapartidaExtracto.MaxInputLength =
                _nDigitos;
            ltColumnContrapartidaExtracto.Resizable =
                DataGridViewTriState.True;
            ltColumnContrapartidaExtracto.SortMode =
                DataGridViewColumnSortMode.NotSortable;

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                ltColumnContrapartidaExtracto);
            #pragma warning disable 618
            
            // F4 on the counterpart opens the account browser. Its Click_Before (wired below)
            // refuses it in the reconciled view.
            ewgridExtractoBancario._TeclaF4("Contrapartida",
                _btBrowCuenta);
            ewgridExtractoBancario._TeclaF5("Contrapartida",
                _btManteCuentas);
            #pragma warning restore 618
            #endregion

            #region DataGridViewNumericUpDownColumn Debe

            // Numeric Debe column. Format, decimals and range come from the amount mask, so the
            // grid cannot accept a value outside the mask's range.
            DataGridViewNumericUpDownColumn lgCelDebe =
                new DataGridViewNumericUpDownColumn();

            #region propiedades

            lgCelDebe.DataPropertyName = "_Debe";
            lgCelDebe.Name = "Debe";
            lgCelDebe.HeaderText = "Debe";
            lgCelDebe.ValueType = typeof(decimal);
            lgCelDebe.Visible = true;
            lgCelDebe._NoParar = false;
            lgCelDebe.ReadOnly = _Conciliacion._Conciliado != 0;
            lgCelDebe.Width = 120;
            lgCelDebe.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            lgCelDebe.DefaultCellStyle.Format =
                _oMascaraTotal._Mascara_Net;
            lgCelDebe.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            lgCelDebe.Maximum = _oMascaraTotal._Rango_Max;
            lgCelDebe.Minimum = _oMascaraTotal._Rango_Min;
            lgCelDebe.Increment = 1;
            lgCelDebe.ThousandsSeparator = false;
            lgCelDebe.ToolTipText = "Debe";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(lgCelDebe);

            #endregion                        

            #region DataGridViewNumericUpDownColumn Haber

            DataGridViewNumericUpDownColumn lgCelHaber =
               new DataGridViewNumericUpDownColumn();

            #region propiedades

            lgCelHaber.DataPropertyName = "_Haber";
            lgCelHaber.Name = "Haber";
            lgCelHaber.HeaderText = "Haber";
            lgCelHaber.ValueType = typeof(decimal);
            lgCelHaber.Visible = true;
            lgCelHaber._NoParar = false;
            lgCelHaber.ReadOnly = _Conciliacion._Conciliado != 0;
            lgCelHaber.Width = 120;
            lgCelHaber.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            lgCelHaber.DefaultCellStyle.Format =
                _oMascaraTotal._Mascara_Net;
            lgCelHaber.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            lgCelHaber.Maximum = _oMascaraTotal._Rango_Max;
            lgCelHaber.Minimum = _oMascaraTotal._Rango_Min;
            lgCelHaber.Increment = 1;
            lgCelHaber.ThousandsSeparator = false;
            lgCelHaber.ToolTipText = "Haber";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(lgCelHaber);

            #endregion            

            #region ewDataGridViewTextBoxColumn Conciliado

            // Always editable, because the same checkbox marks lines in the unreconciled view and
            // asks to unreconcile in the reconciled view. CellContentClick decides what a click
            // means.
            ewDataGridViewCheckBoxColumn
                ltcolumnBooleanConciliado =
                    new ewDataGridViewCheckBoxColumn();

            #region propiedades

            ltcolumnBooleanConciliado.DataPropertyName =
                "_Conciliado";
            ltcolumnBooleanConciliado.Name = "Conciliado";
            ltcolumnBooleanConciliado.HeaderText = "Conciliado";
            ltcolumnBooleanConciliado.ValueType = typeof(bool);
            ltcolumnBooleanConciliado.Visible = true;
            ltcolumnBooleanConciliado._NoParar = false;
            ltcolumnBooleanConciliado.ReadOnly = false;
            ltcolumnBooleanConciliado.Width = 80;
            ltcolumnBooleanConciliado.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            ltcolumnBooleanConciliado.ToolTipText = "Seleccionar";

            #endregion

            ewgridExtractoBancario._Grid.Columns.Add(
                ltcolumnBooleanConciliado);

            #endregion

            // Initial binding. AllowUserToAddRows is off, so new lines come only through the
            // Mantegrid add action, which raises _DataSource_Row_New_Event.
            ewgridExtractoBancario._Grid.DataSource = LineasExtractoBancario();
            ewgridExtractoBancario._Grid.AllowUserToAddRows = false;

            // Browsing a counterpart account goes through the same reconciled-view check as cell
            // editing.
            _btBrowCuenta._Click_Before += _btBrowCuenta__Click_Before;
            ewgridExtractoBancario._MostrarBrowMante = true;
        }

        /// <summary>
        /// Returns the check's result directly, so the browser opens only when editing the
        /// counterpart is allowed.
        /// </summary>
        private void _btBrowCuenta__Click_Before(ref bool tlOk) {
            tlOk = ValidacionContrapartida();
        }

        /// <summary>
        /// Applies only when the entries grid has focus: no current cell cancels. On a
        /// Contrapartida cell showing "Múltiples contrapartidas", the code is cleared and
        /// navigation is cancelled, so that text is never opened as an account. With the statement
        /// grid focused, the click proceeds.
        /// </summary>
        private void _btManteCuentas__Click_Before(ref bool tlOk) {
            if (ewgridApuntesContables._Grid.Focused) {
                var cell = ewgridApuntesContables._Grid.CurrentCell;
                if (cell == null) {
                    tlOk = false;
                    return;
                }
                if (cell.OwningColumn.Name == "Contrapartida" && Convert.ToString(cell.Value).Trim() == "Múltiples contrapartidas") {
                    _MessageBox("No se puede navegar debido a que el apunte tiene múltiples contrapartidas asociadas.",MessageBoxButtons.OK, MessageBoxIcon.Information,MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _btManteCuentas._Codigo = string.Empty;
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Same guard for the entries grid's built-in maintenance button, recognised by its target
        /// form "Cuentas" and the "Múltiples contrapartidas" code.
        /// </summary>
        private void BotonMante__Click_BeforeExtended(object sender, System.EventArgs e,ref bool tlOk) {
            if (sender!=null && ((btMante)sender)._Form=="Cuentas" 
                && ((btMante)sender)._Codigo.Trim() == "Múltiples contrapartidas") {
                _MessageBox("No se puede navegar debido a que el apunte tiene múltiples contrapartidas asociadas.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ((btMante)sender)._Codigo = string.Empty;
                tlOk = false;
            }
        }

        /// <summary>
        /// Cancelling here stops the cell editor opening at all, so a counterpart cannot be typed
        /// in the reconciled view.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender,
            DataGridViewCellCancelEventArgs e) {
            if ( !ValidacionContrapartida() ) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true when there is no current cell or the view is unreconciled. Only the
        /// Contrapartida column in the reconciled view returns false, and it shows a message first.
        /// </summary>
        private bool
            ValidacionContrapartida() {
            DataGridViewCell ltCell =
                ewgridExtractoBancario._Grid.CurrentCell;
            if ( ltCell == null || _Conciliacion._Conciliado == 0 )
                return true;
            if ( ltCell.OwningColumn.Name == "Contrapartida" ) {
                _MessageBox(
                    "En estado conciliado no se puede modificar la contrapartida.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Builds the entries grid's columns. Almost all are read-only. The exceptions are
        /// ConceptoConciliacion, which sets no ReadOnly, and Punteo, which is editable only in the
        /// unreconciled view. The hidden Asi column carries the entry id that btVerAsiento and the
        /// unreconcile check read.
        /// </summary>
        private void GridApuntesContables() {
            ewgridApuntesContables._Grid.Columns.Clear();
            ewgridApuntesContables._Grid.AutoGenerateColumns =
                false;

            #region ewDataGridViewTextBoxColumn Asiento

            ewDataGridViewTextBoxColumn loColumAsient =
                new ewDataGridViewTextBoxColumn();

            #region propiedades

            loColumAsient.Name = "Asiento";
            loColumAsient.DataPropertyName = "_Asiento";
            loColumAsient.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            loColumAsient.HeaderText = "Asiento";
            loColumAsient.ValueType = typeof(int);
            loColumAsient.Visible = true;
            loColumAsient._NoParar = true;
            loColumAsient.ReadOnly = true;
            loColumAsient.Width = 70;
            loColumAsient.ToolTipText = "Asiento";

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(
                loColumAsient);

            #endregion

            #region ewDataGridViewTextBoxColumn Fecha

            CalendarColumn loColumFecha =
                new CalendarColumn();
            loColumFecha.Name = "Fecha";
            loColumFecha.DataPropertyName = "_Fecha";
            loColumFecha.HeaderText = "Fecha";
            loColumFecha.ValueType = typeof(DateTime);
            loColumFecha.Visible = true;
            loColumFecha._NoParar = true;
            loColumFecha.ReadOnly = true;
            loColumFecha.Width = 80;
            loColumFecha.ToolTipText = "Fecha";

            ewgridApuntesContables._Grid.Columns.Add(
                loColumFecha);

            #endregion

            #region ewDataGridViewTextBoxColumn Definicion

            ewDataGridViewTextBoxColumn loColumDescripcionConcepto =
                new ewDataGridViewTextBoxColumn();

            #region propiedades

            loColumDescripcionConcepto.Name = "Definicion";
            loColumDescripcionConcepto.DataPropertyName = "_Definicion";
            loColumDescripcionConcepto.HeaderText = "Definición";
            loColumDescripcionConcepto.ValueType = typeof(string);
            loColumDescripcionConcepto.Visible = true;
            loColumDescripcionConcepto._NoParar = true;
            loColumDescripcionConcepto.ReadOnly = true;
            loColumDescripcionConcepto.Width = 100;
            loColumDescripcionConcepto.ToolTipText = "Definición";
            loColumDescripcionConcepto.AutoSizeMode =
                DataGridViewAutoSizeColumnMode.Fill;

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(
                loColumDescripcionConcepto);

            #endregion

            #region ewDataGridViewTextBoxColumn ConceptoConciliacion

            ewDataGridViewTextBoxColumn
                loColumnCodigoConcepto =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            // No ReadOnly is set, so the reconciliation concept stays editable unless the whole
            // grid is read-only. F4 and F5 open the concept browser and maintenance form.
            loColumnCodigoConcepto.Name = "ConceptoConciliacion";
            loColumnCodigoConcepto.DataPropertyName =
                "_ConceptoConciliacion";
            loColumnCodigoConcepto.HeaderText = "Concepto";
            loColumnCodigoConcepto.ValueType = typeof(string);
            loColumnCodigoConcepto.Visible = true;
            loColumnCodigoConcepto._NoParar = true;
            loColumnCodigoConcepto.Width = 70;
            loColumnCodigoConcepto.ToolTipText =
                "Concepto de conciliación";
            loColumnCodigoConcepto.MaxInputLength = 2;

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(
                loColumnCodigoConcepto);
            #pragma warning disable 618
            ewgridApuntesContables._TeclaF4("ConceptoConciliacion",
                _btBrowConceptoConciliacion);
            ewgridApuntesContables._TeclaF5("ConceptoConciliacion",
                _btManteConceptoConciliacion);
            #pragma warning restore 618
            #endregion

            #region ewDataGridViewTextBoxColumn NombreConceptoConciliacion

            ewDataGridViewTextBoxColumn
                columnNombreConceptoConciliacion =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            columnNombreConceptoConciliacion.Name =
                "NombreConceptoConciliacion";
            columnNombreConceptoConciliacion.DataPropertyName =
                "_NombreConceptoConciliacion";
            columnNombreConceptoConciliacion.HeaderText =
                "Nombre";
            columnNombreConceptoConciliacion.ValueType =
                typeof(string);
            columnNombreConceptoConciliacion.Visible = true;
            columnNombreConceptoConciliacion._NoParar = true;
            columnNombreConceptoConciliacion.ReadOnly = true;
            columnNombreConceptoConciliacion.Width = 150;
            columnNombreConceptoConciliacion.ToolTipText =
                "Nombre del concepto de conciliación";

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(
                columnNombreConceptoConciliacion);

            #endregion

            #region ewDataGridViewTextBoxColumn Contrapartida

            ewDataGridViewTextBoxColumn
                ltColumnContrapartida =
                    new ewDataGridViewTextBoxColumn();

            #region propiedades

            // Bound to the virtual counterpart, which can hold the text "Múltiples contrapartidas"
            // that the maintenance guards look for. Only F5 is attached, with no browse.
            ltColumnContrapartida.DataPropertyName =
                "_ContrapartidaVirtual";
            ltColumnContrapartida.Name = "Contrapartida";
            ltColumnContrapartida.HeaderText = "Contrapartida";
            ltColumnContrapartida.ValueType = typeof(string);
            ltColumnContrapartida.Visible = true;
            ltColumnContrapartida._NoParar = false;
            ltColumnContrapartida.ReadOnly = true;
            ltColumnContrapartida.Width =
                Convert.ToInt32(
                    _nDigitos *
                    ewgridApuntesContables._Grid.Font.Size) + 20;
            ltColumnContrapartida.ToolTipText =
                "Contrapartida";
            ltColumnContrapartida.MaxInputLength =
                _nDigitos;
            ltColumnContrapartida.Resizable =
                DataGridViewTriState.True;
            ltColumnContrapartida.SortMode =
                DataGridViewColumnSortMode.NotSortable;

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(
                ltColumnContrapartida);
            #pragma warning disable 618
            ewgridApuntesContables._TeclaF5("Contrapartida",
                _btManteCuentas);
            #pragma warning restore 618
            #endregion

            #region DataGridViewNumericUpDownColumn Debe

            DataGridViewNumericUpDownColumn lgCelDebe =
                new DataGridViewNumericUpDownColumn();

            #region propiedades

            lgCelDebe.Name = "Debe";
            lgCelDebe.DataPropertyName = "_Debe";
            lgCelDebe.HeaderText = "Debe";
            lgCelDebe.ValueType = typeof(decimal);
            lgCelDebe.Visible = true;
            lgCelDebe._NoParar = true;
            lgCelDebe.ReadOnly = true;
            lgCelDebe.Width = 120;
            lgCelDebe.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            lgCelDebe.DefaultCellStyle.Format =
                _oMascaraTotal._Mascara_Net;
            lgCelDebe.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            lgCelDebe.Maximum = _oMascaraTotal._Rango_Max;
            lgCelDebe.Minimum = _oMascaraTotal._Rango_Min;
            lgCelDebe.Increment = 1;
            lgCelDebe.ThousandsSeparator = false;
            lgCelDebe.ToolTipText = "Debe";

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(lgCelDebe);

            #endregion

            #region DataGridViewNumericUpDownColumn Haber

            DataGridViewNumericUpDownColumn lgCelHaber =
                new DataGridViewNumericUpDownColumn();

            #region propiedades

            lgCelHaber.Name = "Haber";
            lgCelHaber.DataPropertyName = "_Haber";
            lgCelHaber.HeaderText = "Haber";
            lgCelHaber.ValueType = typeof(decimal);
            lgCelHaber.Visible = true;
            lgCelHaber._NoParar = true;
            lgCelHaber.ReadOnly = true;
            lgCelHaber.Width = 120;
            lgCelHaber.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;
            lgCelHaber.DefaultCellStyle.Format =
                _oMascaraTotal._Mascara_Net;
            lgCelHaber.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            lgCelHaber.Maximum = _oMascaraTotal._Rango_Max;
            lgCelHaber.Minimum = _oMascaraTotal._Rango_Min;
            lgCelHaber.Increment = 1;
            lgCelHaber.ThousandsSeparator = false;
            lgCelHaber.ToolTipText = "Haber";

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(lgCelHaber);

            #endregion

            #region ewDataGridViewTextBoxColumn Punteo

            ewDataGridViewCheckBoxColumn
                ltcolumnBooleanPunteo =
                    new ewDataGridViewCheckBoxColumn();

            #region propiedades

            ltcolumnBooleanPunteo.Name = "Punteo";
            ltcolumnBooleanPunteo.DataPropertyName = "_Punteo";
            ltcolumnBooleanPunteo.HeaderText = "Punteo";
            ltcolumnBooleanPunteo.ValueType = typeof(bool);
            ltcolumnBooleanPunteo.Visible = true;
            ltcolumnBooleanPunteo._NoParar = false;
            // Punteo follows the view at build time. Refrescar resets it on every reload.
            ltcolumnBooleanPunteo.ReadOnly = _Conciliacion._Conciliado != 0;
            ltcolumnBooleanPunteo.Width = 70;
            ltcolumnBooleanPunteo.DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            ltcolumnBooleanPunteo.ToolTipText =
                "Punteo";

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(
                ltcolumnBooleanPunteo);

            #endregion

            #region ewDataGridViewTextBoxColumn Asi

            // Hidden Asi column. btVerAsiento reads it as Cells["asi"] to open the entry.
            ewDataGridViewTextBoxColumn loColAsi =
                new ewDataGridViewTextBoxColumn();

            #region propiedades

            loColAsi.Name = "Asi";
            loColAsi.DataPropertyName = "_Asi";
            loColAsi.HeaderText = "Asi";
            loColAsi.ValueType = typeof(string);
            loColAsi.Visible = false;
            loColAsi._NoParar = true;
            loColAsi.ReadOnly = true;
            loColAsi.Width = 0;
            loColAsi.ToolTipText = "Asi";

            #endregion

            ewgridApuntesContables._Grid.Columns.Add(loColAsi);

            #endregion

            // Hides the insert, delete and add buttons. Together with _Row_New_Before always
            // refusing, rows cannot be added from the UI.
            ewgridApuntesContables._Grid.AllowUserToAddRows = false;
            ewgridApuntesContables._MostrarBrowMante = true;
            ewgridApuntesContables._Insertar_Visible = false;
            ewgridApuntesContables._Borrar_Visible = false;
            ewgridApuntesContables._Anadir_Visible = false;
        }

        /// <summary>
        /// CS0612 (obsolete member without a message) is suppressed around the two builders.
        /// </summary>
        private void DefinirGrid() {
            #pragma warning disable 612
            GridExtractoBancario();
            GridApuntesContables();
            #pragma warning restore 612
        }

        /// <summary>
        /// Forces a full requery with the current header values, whether or not anything changed.
        /// </summary>
        private void btRefrescar_Click(object sender, EventArgs e) {
            ActualizarInformacion(true, true);
        }

        /// <summary>
        /// Copies every header control into the model. It must run before any model call that reads
        /// filters: the query, the automatic reconciliation and the bank download. The view is
        /// stored as the combo index.
        /// </summary>
        private void DefinirFiltros() {
            _Conciliacion._CuentaTesoreria = txtCuentaTesoreria._Codigo;
            _Conciliacion._FechaIni = txtDesde.Value;
            _Conciliacion._FechaFin = txtHasta.Value;
            _Conciliacion._FiltrarFechaMargenDias =
                ewchkFiltrarAsientos.Checked;
            _Conciliacion._DiasMargen = ewnumDiasMargen.Value;
            _Conciliacion._FiltrarImporte = ewchkFiltrarImporte.Checked;
            _Conciliacion._Conciliado = ewCmbMostrar.SelectedIndex;
            _Conciliacion._GenerarAsientosAutomaticos =
                ewchkGenerarAsientosAutom.Checked;
            _Conciliacion._ActualizarReferencia =
                chkUtilizarReferencia.Checked;
        }

        /// <summary>
        /// Rebinds the statement grid and adjusts the UI to the current view. Without an account
        /// both grids are read-only. With one, the account box is locked and the grid rebound. Then
        /// the selection is placed, the entries grid is reloaded, and the totals and editable
        /// columns are switched for the view.
        /// </summary>
        private void Refrescar(bool tlUltimaLineaExtracto) {
            ewgridExtractoBancario._ReadOnly = string.IsNullOrWhiteSpace(
                _Conciliacion._CuentaTesoreria);
            ewgridApuntesContables._Grid.ReadOnly =
                string.IsNullOrWhiteSpace(
                    _Conciliacion._CuentaTesoreria);
            if ( !string.IsNullOrWhiteSpace(
                     _Conciliacion._CuentaTesoreria) ) {
                // After the first load with an account, the account box stays read-only.
                txtCuentaTesoreria._ReadOnly = true;
                ewgridExtractoBancario._Grid.DataSource =
                    LineasExtractoBancario();
                ewgridExtractoBancario.Refresh();
            }
            bool llNoConcicliado = _Conciliacion._Conciliado == 0;
            if ( !llNoConcicliado &&
                 ewgridExtractoBancario._Grid.Rows.Count > 0 ) {
                // In the reconciled view, the first row is selected unless the last line is
                // requested.
                if ( !tlUltimaLineaExtracto ) {
                    ewgridExtractoBancario._Grid.Focus();
                    ewgridExtractoBancario._Grid.CurrentCell =
                        ewgridExtractoBancario._Grid.Rows[0]
                            .Cells[0];
                    ewgridExtractoBancario._Grid.Rows[0]
                        .Selected = true;
                }
                else {
                    // The last row index is count − 1. For example, 7 lines select row 6. The
                    // count comes from a fresh filtered list and is expected to match the bound
                    // rows.
                    int lnUltimaLinea =
                        LineasExtractoBancario().Count();
                    if ( lnUltimaLinea > -1 ) {
                        ewgridExtractoBancario._Grid
                            .Rows[lnUltimaLinea - 1]
                            .Cells["Referencia"].Selected = true;
                    }
                }
            }
            else {
                // In the unreconciled view, the selection moves only when the last line is
                // requested, as after adding a statement line.
                if ( llNoConcicliado &&
                     ewgridExtractoBancario._Grid.Rows.Count > 0 &&
                     tlUltimaLineaExtracto ) {
                    ewgridExtractoBancario._Grid.Focus();
                    int lnUltimaLinea =
                        LineasExtractoBancario().Count();
                    if ( lnUltimaLinea > -1 ) {
                        ewgridExtractoBancario._Grid.CurrentCell =
                            ewgridExtractoBancario._Grid
                                .Rows[lnUltimaLinea - 1].Cells[0];
                        ewgridExtractoBancario._Grid
                            .Rows[lnUltimaLinea - 1]
                            .Selected = true;
                    }
                }
            }
            // The entries follow whichever line ended up current, or the grid is cleared when none
            // is.
            CargarDatosApuntesContables();

            #region Visibilidad Labels mitad/parte derecha

            // Selected totals only make sense while reconciling, so they are hidden in the
            // reconciled view.
            ewlbltotalextracto.Visible = llNoConcicliado;
            ewtxttotalextracto.Visible = llNoConcicliado;
            ewlbltotalapuntes.Visible = llNoConcicliado;
            ewtxttotalapuntes.Visible = llNoConcicliado;
            // Auto-generation is switched off in the reconciled view, so a later DefinirFiltros
            // cannot carry it into the model.
            if ( !llNoConcicliado )
                ewchkGenerarAsientosAutom.Checked = false;

            #endregion

            #region Bloqueo/desbloqueo Columnas editables segun si aplica conciliación o no

            // Punteo, Debe and Haber are editable only in the unreconciled view. These lines
            // reapply that after every rebind, whatever the view was when the grids were built.
            if ( ewgridApuntesContables._Grid.Columns.Contains("punteo") )
                ewgridApuntesContables._Grid.Columns["punteo"]
                    .ReadOnly = !llNoConcicliado;
            if ( ewgridExtractoBancario._Grid.Columns.Contains("debe") )
                ewgridExtractoBancario._Grid.Columns["debe"]
                    .ReadOnly = !llNoConcicliado;
            if ( ewgridExtractoBancario._Grid.Columns.Contains("haber") )
                ewgridExtractoBancario._Grid.Columns["haber"]
                    .ReadOnly = !llNoConcicliado;

            #endregion
        }

        /// <summary>
        /// Central reload. When either flag is true, the filters are copied and the model queries
        /// the database. When both are false, the model's in-memory data is only rebound, which is
        /// what local edits use. _lCargando covers the rebind so selection events do not reload the
        /// entries halfway.
        /// </summary>
        private void
            ActualizarInformacion(bool tlConcilia = false,
                bool tlConciasi = false,
                bool tlUltimaLineaExtracto = false) {
            _lCargando = true;

            if ( tlConcilia | tlConciasi ) {
                DefinirFiltros();
                _Conciliacion._ConsultarDatos(tlConcilia,
                    tlConciasi);
            }
            Refrescar(tlUltimaLineaExtracto);
            RefrescarImporteSeleccionado();
            _lCargando = false;
        }

        /// <summary>
        /// With no current entry row, the general entries form opens as a dialog when it has an
        /// entry. Otherwise the hidden asi value of the current row opens that entry if its number
        /// is positive. A blank asi shows an error and returns before focus goes back to the
        /// statement grid.
        /// </summary>
        private void btVerAsiento_Click(object sender, EventArgs e) {
            if ( ewgridApuntesContables._Grid.CurrentRow == null ) {
                frmAsientos loAsientos = new frmAsientos();
                if ( loAsientos._Asiento != null )
                    loAsientos._ShowDialog();
            }
            else {
                string lcAsiento =
                    ewgridApuntesContables._Grid.Rows[ewgridApuntesContables._Grid
                            .CurrentRow.Index].Cells["asi"].Value
                        .ToString();
                if ( !string.IsNullOrWhiteSpace(lcAsiento) ) {
                    IAsientos teAsientoActual = new Asientos(lcAsiento);
                    if ( teAsientoActual._Numero > 0 )
                        teAsientoActual._Show();
                }
                else {
                    _MessageBox("No se ha localizado asiento contable.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                        DialogResult.OK);
                    return;
                }
            }
            ewgridExtractoBancario.Focus();
        }

        /// <summary>
        /// Runs the statement listing for the selected account. The account filter is fixed to this
        /// single code, and the account's currency is preset when it has one. Without an account,
        /// only an error is shown.
        /// </summary>
        private void btVerExtracto_Click(object sender, EventArgs e) {
            if ( string.IsNullOrWhiteSpace(
                     txtCuentaTesoreria._Codigo) ) {
                _MessageBox("No se ha indicado una cuenta de tesoreria.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                return;
            }

            btListados ltbtListados = new btListados
            {
                _NombreListado = "ESTRAC"
            };
            ConfiguradorFiltroVisual loFiltroCuentas =
                new ConfiguradorFiltroVisual
                {
                    _Unico = txtCuentaTesoreria._Codigo
                };
            ltbtListados._DefaultValues.Add("txtCuentaDesdeHasta",
                loFiltroCuentas);

            _AddComboDivisaToListado(ref ltbtListados);

            ltbtListados.PerformClick();
            ewgridExtractoBancario.Focus();
        }

        /// <summary>
        /// The menu is built once with "Ver regla", a separator, "Ejecutar reglas" and "Crear
        /// reglas automáticas", and is then shown at the mouse position on every click.
        /// </summary>
        private void btVerRegla_Click(object sender, EventArgs e) {
            if (_oMenuContextCSB43 == null) {
                _oMenuContextCSB43 = new ewcontextmenustrip();
                ToolStripMenuItem ltVerRegla = new ToolStripMenuItem();
                ltVerRegla.Text = "Ver regla";
                ltVerRegla.Name = "VerRegla";
                ltVerRegla.ToolTipText = "Ver regla";
                ltVerRegla.Click += VerRegla;
                _oMenuContextCSB43.Items.Add(ltVerRegla);
                _oMenuContextCSB43.Items.Add(new ToolStripSeparator());
                ToolStripMenuItem ltEjecutarReglas = new ToolStripMenuItem();
                ltEjecutarReglas.Text = "Ejecutar reglas";
                ltEjecutarReglas.Name = "EjecutarReglas";
                ltEjecutarReglas.ToolTipText = "Ejecutar reglas";
                ltEjecutarReglas.Click += EjecutarReglas;
                _oMenuContextCSB43.Items.Add(ltEjecutarReglas);
                ToolStripMenuItem ltCrearReglas = new ToolStripMenuItem();
                ltCrearReglas.Text = "Crear reglas automáticas";
                ltCrearReglas.Name = "CrearReglas";
                ltCrearReglas.ToolTipText = "Crear reglas";
                ltCrearReglas.Click += CrearReglas;
                _oMenuContextCSB43.Items.Add(ltCrearReglas);
            }

            _oMenuContextCSB43.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// With no current statement row, rule maintenance opens empty. Otherwise it opens on the
        /// current line's rule code, with this form as owner.
        /// </summary>
        private void VerRegla(object sender, EventArgs e) {
            if ( ewgridExtractoBancario._Grid.CurrentRow == null ) {
                Reglas loReglas = new Reglas();
                loReglas._Show();
            }
            else {
                DataGridViewCell ltCell =
                    ewgridExtractoBancario._Grid.CurrentCell;
                if ( ltCell != null ) {
                    string lcReglas =
                        ((Conciliacion.ExtractoBancario)
                            ltCell.OwningRow.DataBoundItem)
                        ._Regla;
                    Reglas loReglas = new Reglas
                    {
                        _Codigo = lcReglas
                    };
                    loReglas._Show(this);
                }
            }
        }

        /// <summary>
        /// Adds a preset for the currency combo only when the account has a currency. Otherwise the
        /// listing keeps its own default.
        /// </summary>
        private void
            _AddComboDivisaToListado(
                ref
                    btListados
                        toListado) {
            Cuenta loCuenta = new Cuenta(txtCuentaTesoreria._Codigo);
            string lcMoneda = loCuenta._Moneda;
            if ( !string.IsNullOrWhiteSpace(lcMoneda) ) {
                cmbDivisaVenta loDivisa = new cmbDivisaVenta
                {
                    _Codigo = lcMoneda
                };
                toListado._DefaultValues.Add("cmbdivisa", loDivisa);
            }
        }

        /// <summary>
        /// CSB43 files can only be imported while reconciling. In the reconciled view only a
        /// message is shown.
        /// </summary>
        private void CapturarArchivoCSB43(object sender, EventArgs e) {
            if ( _Conciliacion._Conciliado == 0 ) {
                CapturarCSB43();
                return;
            }
            _MessageBox("No se puede recuperar el fichero CSB43 en estado conciliado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                DialogResult.OK);
        }

        /// <summary>
        /// Ticks auto-generation on screen. The model receives it on the next DefinirFiltros, not
        /// in this call. After the rules run, the grid is only repainted, not rebound, so
        /// RowPrePaint recolours the lines that now carry a rule.
        /// </summary>
        private void EjecutarReglas(object sender, EventArgs e) {
            ewchkGenerarAsientosAutom.Checked = true;
            _Conciliacion._EjecutarReglas();
            ewgridExtractoBancario._Grid.Refresh();
        }

        /// <summary>
        /// Creates rules from the current data and repaints so the new rule colours show.
        /// </summary>
        private void CrearReglas(object sender, EventArgs e) {
            _Conciliacion._CrearReglas(false);
            ewgridExtractoBancario._Grid.Refresh();
        }

        /// <summary>
        /// Requires an account, widens the file filter to all files and clears the previous file
        /// name before showing the dialog. After a file is chosen, the "capture already imported"
        /// checkbox is passed to the model, the file is imported, and the grid is rebound from the
        /// model without querying.
        /// </summary>
        private void CapturarCSB43() {
            if (string.IsNullOrWhiteSpace(txtCuentaTesoreria._Codigo)) {
                _MessageBox("No se ha indicado una cuenta de tesorería.", MessageBoxButtons.OK, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            txtSelFicheroCSB._Tipo_Archivos = txtSelFichero.eTipo_Archivos.todos;
            txtSelFicheroCSB._OpenFileDialog.FileName = string.Empty;
            if ( DialogResult.OK ==
                 txtSelFicheroCSB._OpenFileDialog.ShowDialog() ) {                
                
                _Conciliacion._PresentarImportados = chkRepetidos.Checked;
                _Conciliacion._CSB43(txtSelFicheroCSB._OpenFileDialog
                    .FileName);
                ActualizarInformacion();
            }
        }

        /// <summary>
        /// Copies the filters, subscribes this form as progress observer so
        /// OnStart/OnNext/OnCompleted drive the status bar, runs the automatic reconciliation,
        /// rebinds the result, then unsubscribes.
        /// </summary>
        private void _ConciliacionAutomatica() {            
            DefinirFiltros();
            

            if ( _Conciliacion != null && _Conciliacion != null )
                _Conciliacion.Subscribe(this);

            _Conciliacion._ConciliacionAutomatica();
            ActualizarInformacion();

            if ( _Conciliacion != null && _Conciliacion != null )
                _Conciliacion.UnSubscribe(this);
        }

        /// <summary>
        /// Index 0 unticks the amount filter. Index 1 first validates the statement: if it is
        /// invalid, the combo goes back to 0 with this handler detached so the reset does not
        /// re-run it. When valid, the form rebinds and unticks the amount filter. The queried
        /// reload comes from EwCmbMostrar_SelectedValueChanged.
        /// </summary>
        private void
            ewCmbMostrar_SelectedIndexChanged(
                object sender, EventArgs e) {
            if ( ewCmbMostrar.SelectedIndex == 0 ) {
                ewchkFiltrarImporte.Checked = false;
            }
            else {
                if ( !_Conciliacion._ValidarExtractoBancario() ) {
                    ewCmbMostrar.SelectedIndexChanged -=
                        ewCmbMostrar_SelectedIndexChanged;
                    ewCmbMostrar.SelectedIndex = 0;
                    ewCmbMostrar.SelectedIndexChanged +=
                        ewCmbMostrar_SelectedIndexChanged;
                    return;
                }
                ActualizarInformacion();
                ewchkFiltrarImporte.Checked = false;
            }
        }

        /// <summary>
        /// Automatic reconciliation runs only in the unreconciled view.
        /// </summary>
        private void
            btConciliarAutomatico_Click(object sender, EventArgs e) {
            if ( _Conciliacion._Conciliado == 0 ) {
                _ConciliacionAutomatica();
                return;
            }
            _MessageBox("No se puede realizar la conciliación automática en estado conciliado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                DialogResult.OK);
        }

        /// <summary>
        /// Only the account and dates are passed to the model before printing. The other filters
        /// keep whatever the model last received.
        /// </summary>
        private void btImprimir_Click(object sender, EventArgs e) {
            _Conciliacion._CuentaTesoreria = txtCuentaTesoreria._Codigo;
            _Conciliacion._FechaIni = txtDesde.Value;
            _Conciliacion._FechaFin = txtHasta.Value;
            _Conciliacion._Imprimir();
        }
        

        /// <summary>
        /// Downloads bank movements only in the unreconciled view. Filters are copied, progress is
        /// observed, and on success the pending label is emptied and hidden before the rebind, so
        /// an old count is not left on screen. The form always unsubscribes afterwards.
        /// </summary>
        private void btComunicacionBancaria_click(object sender, EventArgs e) {
            if ( _Conciliacion._Conciliado == 0 ) {
                DefinirFiltros();
                
                if ( _Conciliacion != null && _Conciliacion != null )
                    _Conciliacion.Subscribe(this);

                if (_Conciliacion._ComunicacionBancaria()) {
                    ewLblNumTransPendi.Visible = false; // Lo reseteamos por si actualiza bien conocer evitar que
                                                        // el label se muestre mal porque no se haya podido actualizar ok el label.
                    ewLblNumTransPendi.Text = "";
                    ActualizarInformacion(); 
                }

                if (_Conciliacion != null && _Conciliacion != null) {
                    _Conciliacion.UnSubscribe(this);
                    return;
                }
            }
            else {
                _MessageBox("No se pueden descargar los movimentos en estado conciliado.", MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Saves the filters for a shortcut when the user agrees. The dates are stored as a day
        /// span, not as fixed dates, so the shortcut later rebuilds a window of the same length.
        /// For example, 01/03 to 31/03 stores 30. Declining clears every stored value and returns
        /// false.
        /// </summary>
        public override bool _AsignarValoresAccesoDirecto() {
            if (_MessageBox("¿Desea guardar los filtros y recuperarlos al ejecutar el acceso directo?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes) {
                _ValoresAccesoDirecto["txtCuentaTesoreria:_Codigo"] = txtCuentaTesoreria._Codigo;
                var lnDiferencia = (txtHasta.Value.Date - txtDesde.Value.Date);
                _ValoresAccesoDirecto["DiferenciaNumeroDias"] = lnDiferencia.Days;
                _ValoresAccesoDirecto["FiltrarAsientos"] = ewchkFiltrarAsientos.Checked;
                _ValoresAccesoDirecto["MargenDias"] = ewnumDiasMargen.Value;

                _ValoresAccesoDirecto["GenerarAsientosAutom"] = ewchkGenerarAsientosAutom.Checked;
                _ValoresAccesoDirecto["UtilizarReferencia"] = chkUtilizarReferencia.Checked; 
                return true;
            } else {
                _ValoresAccesoDirecto.Clear();
                return false;
            }
        }

        /// <summary>
        /// After the base class applies the stored values, the start date is rebuilt as the end
        /// date minus the stored span. For example, an end date of 15/06 with 30 days gives 16/05.
        /// Missing keys leave their controls unchanged. Nothing is applied when the base call
        /// fails.
        /// </summary>
        public override bool _EstablecerParametrosFormulario() {
            bool ret = base._EstablecerParametrosFormulario();
            if (ret) {                
                if (_ValoresAccesoDirecto.ContainsKey("DiferenciaNumeroDias")) {
                    int lnDiferencia = Convert.ToInt32(this._ValoresAccesoDirecto["DiferenciaNumeroDias"]) * -1;                    
                    txtDesde.Value = txtHasta.Value.AddDays(lnDiferencia);
                }
                if (_ValoresAccesoDirecto.ContainsKey("MargenDias")) {
                    ewnumDiasMargen.Value = Convert.ToInt32(_ValoresAccesoDirecto["MargenDias"]);
                }
                if (_ValoresAccesoDirecto.ContainsKey("FiltrarAsientos")) {
                    ewchkFiltrarAsientos.Checked = Convert.ToBoolean(_ValoresAccesoDirecto["FiltrarAsientos"]);
                }
                if (_ValoresAccesoDirecto.ContainsKey("GenerarAsientosAutom")) {
                    ewchkGenerarAsientosAutom.Checked = Convert.ToBoolean(_ValoresAccesoDirecto["GenerarAsientosAutom"]);
                }
                if (_ValoresAccesoDirecto.ContainsKey("UtilizarReferencia")) {
                    chkUtilizarReferencia.Checked = Convert.ToBoolean(_ValoresAccesoDirecto["UtilizarReferencia"]);
                }

            }
            return ret;
        }

        /// <summary>
        /// Progress observer end: hides the status bar that OnStart showed.
        /// </summary>
        public void
            OnCompleted() {
            _oStatusBar.Visible = false;
        }

        /// <summary>
        /// Errors reported during a long operation are logged through DB, not shown to the user.
        /// </summary>
        public void OnError(Exception error) {
            DB.Registrar_Error(error);
        }

        /// <summary>
        /// Moves the progress bar to the reported percentage. A null report is ignored.
        /// </summary>
        public void OnNext(ProgresoProceso toProgreso) {
            if ( toProgreso == null )
                return;
            _oProgressBar.Value = toProgreso._Porcentage;
        }

        /// <summary>
        /// Resets the labels and the bar, shows the status bar, and fixes the bar at 241 pixels,
        /// the status strip's designer width.
        /// </summary>
        public void OnStart() {
            _oStatusLabel.Text = "";
            _oProgressBar.Value = 0;
            _oOperationLabel.Text = "";
            _oStatusBar.Visible = true;
            _oProgressBar.AutoSize = false;
            _oProgressBar.Width = 241;
        }

        private void ewLblNumTransPendi_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tells Refrescar which header field triggered a reload, to pick the next field to focus.
        /// Ninguno, the default, and FiltrarImporte have no branch, so focus stays where it is.
        /// </summary>
        private enum CamposCabecera {
            CuentaTesoreria,
            FechaIni,
            FechaFin,
            Conciliado,
            FiltrarFechaMargenDias,
            DiasMargen,
            FiltrarImporte,
            Ninguno
        }
    }
}
