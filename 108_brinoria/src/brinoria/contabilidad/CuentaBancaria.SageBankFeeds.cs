/*
 * Links a bank account maintenance record to an external bank-feed service, downloads its
 * transactions, unlinks it, and adds a few lookups on the bancos and concilia tables plus a
 * pre-save check. Each bank-feed method first validates the record's _Sbf* state (connected flag,
 * remote account id, status) and the add-on state. It then creates a fresh SageBankFeeds object,
 * delegates the remote call, and on failure copies that object's Error_Message into _Error_Message
 * before returning the boolean outcome. Connecting stores the new remote ids in the _Sbf* fields
 * and persists them with _Save. Disconnecting clears those fields, may delete unreconciled
 * downloaded rows from concilia, and saves again. Callers read _Error_Message after a false
 * return.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.images;
using brinoria.sepa;
using CallaBex.ERP.SEPA;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class CuentaBancaria : brinoria.ewbase.ewMante, brinoria.interficies.IDatosContacto
    {
        /// <summary>
        /// Downloads only transactions newer than the last one stored. The guards run in a fixed
        /// order: not connected, missing remote account id, status "pending", add-on not
        /// InstaladoActivo, then the licence limit. The first failing check sets _Error_Message and
        /// returns false, leaving toBcEsTransactions null.
        /// </summary>
        public bool ObtenerTransacPendiSageBankFeeds(out dynamic toBcEsTransactions, bool scheduledTask = false)
        {
            toBcEsTransactions = null;
            if (!_SbfConnected)
            {
                this._Error_Message = "La cuenta no está enlazada con ninguna cuenta bancaria real en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_SbfBankAccountId))
            {
                this._Error_Message = "Error de coherencia de datos, la cuenta consta como conectada pero no se ha detectado el bankAccountID de la cuenta en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            // The comparison is exact and case-sensitive, so a status stored as "PENDING" would
            // pass this check.
            if (this._SbfBankAccountStatus == "pending")
            {
                this._Error_Message = "No se puede realizar la descarga de transacciones, la cuenta bancaria se encuentra en estado 'PENDING' en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (this.estadoAddon != SageBankFeeds.EstadoAddon.InstaladoActivo)
            {
                this._Error_Message = "No se puede realizar la descarga de transacciones, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' no está al corriente de suscripción.";
                return false;
            }
            int nNumeroMaxCuentasConectbleDeclaradoConTipo;
            int nNumeroCuetasConectbleDeclaradoConTipo;
            // Returns false when the connected-account count breaks the licence. Both out values
            // are used here only to build the message, e.g. "3 connected, maximum 2".
            if (!SageBankFeeds.EstadoCuentasConectadasBcOk(out nNumeroMaxCuentasConectbleDeclaradoConTipo, out nNumeroCuetasConectbleDeclaradoConTipo, false))
            {
                this._Error_Message = "Atención, actualmente tiene conectadas " + System.Convert.ToString(nNumeroCuetasConectbleDeclaradoConTipo).Trim() + " cuentas a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." +
                            System.Environment.NewLine + System.Environment.NewLine + "El máximo número de cuentas conectadas que permite la licencia contratatada es " + System.Convert.ToString(nNumeroMaxCuentasConectbleDeclaradoConTipo).Trim() + "." +
                            System.Environment.NewLine + System.Environment.NewLine + "Deberá desconectar alguna de las cuentas si quiere poder descargar transacciones de la cuenta '" + _Codigo + "'.";
                return false;
            }
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            // The stored cursor plus one is the first id requested, with 0 as the end id. For
            // example, a last id of 41 asks from 42 onward, and after a fresh connection (cursor
            // reset to 0) the request starts at 1.
            int nIdTransIniActual = Convert.ToInt32(this._SbfLastTransactionId);
            bool blnResult = myOBJECT.GetBankAccountTransactions(this._SbfBankAccountId, SageBankFeeds.TransaccionesTipoDownload.Pendientes, out toBcEsTransactions, nIdTransIniActual + 1, 0, scheduledTask);
            if (!blnResult)
            {
                // The service object's message replaces any earlier _Error_Message only on
                // failure. On success the previous text is left untouched.
                this._Error_Message = myOBJECT.Error_Message;
            }
            myOBJECT = null;
            return blnResult;
        }


        /// <summary>
        /// Uses the same guards and messages as ObtenerTransacPendiSageBankFeeds, but requests the
        /// Intervalo download type. Unlike the pending download, it ignores the stored
        /// _SbfLastTransactionId.
        /// </summary>
        public bool ObtenerTransacIntervaloSageBankFeeds(int transStartID, int transEndID, out dynamic toBcEsTransactions, bool scheduledTask = false)
        {
            toBcEsTransactions = null;
            if (!_SbfConnected)
            {
                this._Error_Message = "La cuenta no está enlazada con ninguna cuenta bancaria real en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_SbfBankAccountId))
            {
                this._Error_Message = "Error de coherencia de datos, la cuenta consta como conectada pero no se ha detectado el bankAccountID de la cuenta en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (this._SbfBankAccountStatus == "pending")
            {
                this._Error_Message = "No se puede realizar la descarga de transacciones, la cuenta bancaria se encuentra en estado 'PENDING' en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (this.estadoAddon != SageBankFeeds.EstadoAddon.InstaladoActivo)
            {
                this._Error_Message = "No se puede realizar la descarga de transacciones, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'  no está al corriente de suscripción.";
                return false;
            }
            int nNumeroMaxCuentasConectbleDeclaradoConTipo;
            int nNumeroCuetasConectbleDeclaradoConTipo;
            if (!SageBankFeeds.EstadoCuentasConectadasBcOk(out nNumeroMaxCuentasConectbleDeclaradoConTipo, out nNumeroCuetasConectbleDeclaradoConTipo, false))
            {
                this._Error_Message = "Atención, actualmente tiene conectadas " + System.Convert.ToString(nNumeroCuetasConectbleDeclaradoConTipo).Trim() + " cuentas a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." +
                            System.Environment.NewLine + System.Environment.NewLine + "El máximo número de cuentas conectadas que permite la licencia contratatada es " + System.Convert.ToString(nNumeroMaxCuentasConectbleDeclaradoConTipo).Trim() + "." +
                            System.Environment.NewLine + System.Environment.NewLine + "Deberá desconectar alguna de las cuentas si quiere poder descargar transacciones de la cuenta '" + _Codigo + "'.";
                return false;
            }
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            // transStartID and transEndID are passed through unchanged, with no range or ordering
            // checks in this method.
            bool blnResult = myOBJECT.GetBankAccountTransactions(this._SbfBankAccountId, SageBankFeeds.TransaccionesTipoDownload.Intervalo, out toBcEsTransactions, transStartID, transEndID, scheduledTask);
            if (!blnResult)
            {
                this._Error_Message = myOBJECT.Error_Message;
            }
            myOBJECT = null;
            return blnResult;
        }


        /// <summary>
        /// Uses the same guards as the other download methods and requests the Todas download type.
        /// Both id arguments are 0, so this method places no range on the request and ignores the
        /// stored cursor.
        /// </summary>
        public bool ObtenerTransacTodasSageBankFeeds(out dynamic toBcEsTransactions, bool scheduledTask = false)
        {
            toBcEsTransactions = null;
            if (!_SbfConnected)
            {
                this._Error_Message = "La cuenta no está enlazada con ninguna cuenta bancaria real en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_SbfBankAccountId))
            {
                this._Error_Message = "Error de coherencia de datos, la cuenta consta como conectada pero no se ha detectado el bankAccountID de la cuenta en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (this._SbfBankAccountStatus == "pending")
            {
                this._Error_Message = "No se puede realizar la descarga de transacciones, la cuenta bancaria se encuentra en estado 'PENDING' en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (this.estadoAddon != SageBankFeeds.EstadoAddon.InstaladoActivo)
            {
                this._Error_Message = "No se puede realizar la descarga de transacciones, el Addon de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'  no está al corriente de suscripción.";
                return false;
            }
            int nNumeroMaxCuentasConectbleDeclaradoConTipo;
            int nNumeroCuetasConectbleDeclaradoConTipo;
            if (!SageBankFeeds.EstadoCuentasConectadasBcOk(out nNumeroMaxCuentasConectbleDeclaradoConTipo, out nNumeroCuetasConectbleDeclaradoConTipo, false))
            {
                this._Error_Message = "Atención, actualmente tiene conectadas " + System.Convert.ToString(nNumeroCuetasConectbleDeclaradoConTipo).Trim() + " cuentas a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." +
                            System.Environment.NewLine + System.Environment.NewLine + "El máximo número de cuentas conectadas que permite la licencia contratatada es " + System.Convert.ToString(nNumeroMaxCuentasConectbleDeclaradoConTipo).Trim() + "." +
                            System.Environment.NewLine + System.Environment.NewLine + "Deberá desconectar alguna de las cuentas si quiere poder descargar transacciones de la cuenta '" + _Codigo + "'.";
                return false;
            }
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            bool blnResult = myOBJECT.GetBankAccountTransactions(this._SbfBankAccountId, SageBankFeeds.TransaccionesTipoDownload.Todas, out toBcEsTransactions, 0, 0, scheduledTask);
            if (!blnResult)
            {
                this._Error_Message = myOBJECT.Error_Message;
            }
            myOBJECT = null;
            return blnResult;
        }

        /// <summary>
        /// Links the account to a remote bank account. It refuses when the account is already
        /// connected, when either IBAN part is blank, or when the ledger account already has
        /// downloaded transactions in the active company. On success it records today's date and
        /// the returned ids, resets the download cursor fields and persists with _Save, so the next
        /// pending download starts from id 1.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ConectarSageBankFeeds()
        {
            bool blnResult = false;
            if (_SbfConnected)
            {
                this._Error_Message = "No se puede realizar la conexión por que la cuenta ya está enlazada a una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            // Both _Iban and _CuentaIban must be filled. A blank value in either one blocks the
            // connection before any remote call.
            if ((string.IsNullOrWhiteSpace(_Iban)) || (string.IsNullOrWhiteSpace(_CuentaIban)))
            {
                this._Error_Message = "Antes de realizar el enlace de esta cuenta con una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ", debe declarar el número de cuenta bancaria.";
                return false;
            }
            // si ya tenía movimientos informados, no permitir la conexión
            if (!string.IsNullOrWhiteSpace(_Cuenta))
            {
                // The two counts differ only in the first flag. Their sum is what blocks the
                // connection, and the count taken with flag true is the one quoted in the extra
                // text. For example, 4 + 2 = 6 gives "6 movimientos ... de los cuales 2".
                int nNumTransDescargasYaConc = this.GetNumberTransactionsDownloaded(false, false, true);
                int nNumTransDescargasNOYaConc = this.GetNumberTransactionsDownloaded(true, false, true);
                int nNumTransDescargasTotal = nNumTransDescargasYaConc + nNumTransDescargasNOYaConc;
                if (nNumTransDescargasTotal > 0)
                {
                    string txtExtra = "";
                    if (nNumTransDescargasNOYaConc > 0)
                    {
                        txtExtra = " de los cuales " + nNumTransDescargasNOYaConc.ToString().Trim() + " están conciliados";
                    }
                    this._Error_Message = "Se han detectado " + nNumTransDescargasTotal.ToString().Trim() + " movimientos descargados en esta cuenta bancaria " +
                            "en la empresa activa desde '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'" + txtExtra + "." +
                            System.Environment.NewLine + System.Environment.NewLine + "Para poder conectar la cuenta bancaria antes deberá eliminar los movimientos descargados. Para ello acceda a la pantalla de conciliación bancaria con la cuenta de tesorería '" + _Cuenta + "'.";
                    return false;
                }
            }

            string cuentaDatosPendiBanco = "";
            string idCuentaRealCreada = "";
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            blnResult = myOBJECT.ConnectBankAccount(out cuentaDatosPendiBanco, out idCuentaRealCreada);
            // The created account id is checked before blnResult. A missing id always fails, even
            // if ConnectBankAccount returned true. When the service left no message of its own, a
            // generic message is used instead.
            if (string.IsNullOrWhiteSpace(idCuentaRealCreada))
            {
                if (string.IsNullOrWhiteSpace(myOBJECT.Error_Message))
                {
                    this._Error_Message = "No se ha podido obtener el identificador de la cuenta bancaria en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "', no se ha podido completar el proceso de conexión.";
                }
                else
                {
                    this._Error_Message = myOBJECT.Error_Message;
                }
                return false;
            }
            // Reached only when an id came back. If the call still reported failure, only the
            // error is copied, and no _Sbf* field is changed or saved.
            if (!blnResult)
            {
                this._Error_Message = myOBJECT.Error_Message;
            }
            else
            {
                this._SbfConnected = true;
                this._SbfConnectionDate = System.DateTime.Today;
                this._SbfBankId = cuentaDatosPendiBanco;
                this._SbfBankAccountId = idCuentaRealCreada;
                // Resets the download cursor and both download dates, so pending downloads begin
                // again from the start for the new link.
                this._SbfLastTransactionId = 0;
                this._SbfDateLastDownload = null;
                this._SbfDateLastTransactionDownloaded = null;
                _Save();
            }
            myOBJECT = null;
            return blnResult;
        }

        /// <summary>
        /// Unlinks the remote bank account and clears the local link. Passing
        /// tlNoEliminarMovimientosDescargados = true skips both reconciliation checks and the
        /// deletion of downloaded rows. The same skip happens when _Cuenta is blank or the add-on
        /// is InstaladoInactivoConCuentasConectadas.
        /// </summary>
        public bool DesconectarSageBankFeeds(bool tlNoEliminarMovimientosDescargados = false)
        {
            bool blnResult = false;
            if (!_SbfConnected)
            {
                this._Error_Message = "No se puede realizar la desconexión por que la cuenta no está enlazada a ninguna cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_SbfBankAccountId))
            {
                this._Error_Message = "Problema interno de datos, la cuenta consta como conectada a " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " pero no se ha podido averiguar el ID de la cuenta bancaria en " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }

            //comprobar si la cuenta está conciliada y mostrar alerta para que anule las conciliaciones previamente
            if ((!string.IsNullOrWhiteSpace(_Cuenta)) && (!tlNoEliminarMovimientosDescargados) &&
                (estadoAddon != SageBankFeeds.EstadoAddon.InstaladoInactivoConCuentasConectadas))
            {
                string mensajeMuestraAlUsuario = "";
                // Passing _cEmpresa selects the active-company count. Any reconciled downloaded
                // row there blocks the disconnection.
                int nNumMovConciliados = obtenerNumMovConci(_Cuenta, ref mensajeMuestraAlUsuario, _cEmpresa);
                if (nNumMovConciliados > 0)
                {
                    this._Error_Message = "Existen " + nNumMovConciliados.ToString().Trim() + " transacciones descargadas de la plataforma '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' a la cuenta bancaria que ya han sido conciliadas." +
                            System.Environment.NewLine + System.Environment.NewLine + "Deshaga las conciliaciones realizadas antes de desconectar la cuenta de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    return false;
                }

                // Passing "" switches obtenerNumMovConci to count the other companies. It also
                // fills mensajeMuestraAlUsuario with one line per company, which is embedded in
                // the message.
                nNumMovConciliados = obtenerNumMovConci(_Cuenta, ref mensajeMuestraAlUsuario, "");
                if (nNumMovConciliados > 0)
                {
                    this._Error_Message = "Atención, se han detectado transacciones descargadas de la plataforma '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' a la cuenta bancaria en empresas diferentes a la activa, " +
                            "que ya han sido conciliadas." +
                            System.Environment.NewLine + System.Environment.NewLine + mensajeMuestraAlUsuario +
                            System.Environment.NewLine + "Sitúese en cada una de las empresas indicadas y deshaga las conciliaciones realizadas antes de desconectar la cuenta de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    return false;
                }
            }

            // The id is captured before the fields are cleared further down, so the remote call
            // still receives the linked account.
            string tcBankAccountID = this._SbfBankAccountId;
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            // A status of "cancelled" is compared case-insensitively. In that case the remote call
            // is skipped and counted as success, so the local link is still cleared.
            if (_SbfBankAccountStatus.ToLower() != "cancelled".ToLower())
            {
                blnResult = myOBJECT.DisconnectBankAccount(tcBankAccountID);
            }
            else
            {
                blnResult = true;
            }
            // On remote failure nothing local changes. The account stays connected and keeps its
            // downloaded rows.
            if (!blnResult)
            {
                this._Error_Message = myOBJECT.Error_Message;
            }
            else
            {
                // en escenario de advertencia de no poder desvincular, no eliminar las transacciones descargadas en la referencia a la cuenta bancaria eliminada
                if ((!string.IsNullOrWhiteSpace(_Cuenta)) && (!tlNoEliminarMovimientosDescargados) &&
                    (estadoAddon != SageBankFeeds.EstadoAddon.InstaladoInactivoConCuentasConectadas))
                {
                    // Runs under the same condition as the checks above. It deletes only this
                    // company's and ledger account's rows that came from the feed (bcidtrans
                    // non-zero) and are not reconciled. Reconciled ones were already required to
                    // be zero before getting here.
                    DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "concilia")
                            + " where empresa=" + DB.SQLString(_cEmpresa, 0, ' ', false)
                            + " and cuenta=" + DB.SQLString(_Cuenta, 0, ' ', false)
                            + " and bcidtrans!=0 and conciliado=" + DB.SQLFalse());
                }
                // Clears the cursor, dates, flag and both ids, then persists with _Save, so a
                // later ConectarSageBankFeeds passes its "already connected" check.
                this._SbfLastTransactionId = 0;
                this._SbfDateLastDownload = null;
                this._SbfDateLastTransactionDownloaded = null;
                this._SbfConnected = false;
                this._SbfBankId = "";
                this._SbfBankAccountId = "";
                ResetearCamposVirtualesSageBankFeeds();
                _Save();
            }
            myOBJECT = null;
            return blnResult;
        }

        /// <summary>
        /// Counts reconciled feed rows (bcidtrans non-zero, conciliado true) for the ledger account
        /// in _Cuenta. tcEmpresa only selects the mode. When it is non-empty, the filter is empresa
        /// = _cEmpresa. When it is empty, the filter is empresa != _cEmpresa, grouped per company,
        /// with the per-company text returned in tcEmpresasConMov.
        /// </summary>
        private int obtenerNumMovConci(string tcCuenta, ref string tcEmpresasConMov, string tcEmpresa = "")
        {
            DataTable myTable = new DataTable();
            int nNumMovConciliados = 0;
            string filtroEmpresa = (!string.IsNullOrWhiteSpace(tcEmpresa)
                                        ? "empresa = " + DB.SQLString(_cEmpresa, 0, ' ', false) + " "
                                        : "empresa != " + DB.SQLString(_cEmpresa, 0, ' ', false) + " ");
            // In the active-company mode the grouping column is conciliado. Because the where
            // clause fixes conciliado true, the query yields at most one row.
            string tcSelectColumna = (!string.IsNullOrWhiteSpace(tcEmpresa)
                                            ? "conciliado"
                                            : "empresa");
            // Reset up front so the caller gets an empty string when no rows match or in the
            // active-company mode.
            tcEmpresasConMov = "";
            DB.SQLExec("select " + tcSelectColumna + ", count(*) as cuantos"
                            + " from " + DB.SQLDatabase("gestion", "concilia")
                            + " where " + filtroEmpresa
                            + " and cuenta=" + DB.SQLString(_Cuenta, 0, ' ', false)
                            + " and bcidtrans!=0 and conciliado=" + DB.SQLTrue()
                            + " group by " + tcSelectColumna, ref myTable, 0, false);
            if (myTable.Rows.Count > 0)
            {
                // Reads only the first row, which is the single group possible in this mode.
                if (!string.IsNullOrWhiteSpace(tcEmpresa))
                {
                    nNumMovConciliados = System.Convert.ToInt32(myTable.Rows[0]["cuantos"]);
                }
                else
                {
                    tcEmpresasConMov = "";
                    foreach (DataRow oRowFichaFras in myTable.Rows)
                    {
                        // Sums across companies and appends one line each. For example, companies
                        // with 3 and 2 rows give 5 and two lines.
                        nNumMovConciliados += System.Convert.ToInt32(oRowFichaFras["cuantos"]);
                        tcEmpresasConMov += "Empresa '" + System.Convert.ToString(oRowFichaFras["empresa"]) + "': " + System.Convert.ToString(oRowFichaFras["cuantos"]).Trim() + " transacciones descargadas conciliadas." + System.Environment.NewLine;
                    }
                }
            }
            // The table is disposed through the shared helper before returning, in both modes.
            brinoria.functions.FUNCTIONS._DisposeDatatable(myTable);
            return nNumMovConciliados;
        }

        /// <summary>
        /// Has no account-state guards. It only delegates to the service and copies its error
        /// message on failure.
        /// </summary>
        public bool ManualSigningKeyRefresh()
        {
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            bool blnResult = myOBJECT.ManualSigningKeyRefresh();
            if (!blnResult)
            {
                this._Error_Message = myOBJECT.Error_Message;
            }
            myOBJECT = null;
            return blnResult;
        }

        /// <summary>
        /// The guards check this record's connected flag, status and stored id. The remote call,
        /// however, uses the tcBankAccountID argument as given.
        /// </summary>
        public bool ReAuthBankAccount(string tcBankAccountID)
        {
            if (!_SbfConnected)
            {
                this._Error_Message = "No se puede ejecutar el proceso de reautenticación por que la cuenta no está conectada a una cuenta bancaria real a través de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            // Both statuses are matched exactly and case-sensitively. Any other status, including
            // an empty one, is allowed to proceed.
            if ((_SbfBankAccountStatus == "pending") || (_SbfBankAccountStatus == "cancelled"))
            {
                this._Error_Message = "No se puede ejecutar el proceso de reautenticación por que la cuenta no se encuentra en " +
                                        SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " en un estado que posibilite realizar autenticación.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_SbfBankAccountId))
            {
                this._Error_Message = "Problema interno de datos. La cuenta consta como conectada a " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + " pero no se ha podido averiguar el ID de la cuenta bancaria en " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            var myOBJECT = new SageBankFeeds();
            myOBJECT.Error_Message = "";
            bool blnResult = myOBJECT.ReAuthBankAccount(tcBankAccountID);
            if (!blnResult)
            {
                this._Error_Message = myOBJECT.Error_Message;
            }
            myOBJECT = null;
            return blnResult;
        }

        /// <summary>
        /// Fetches the bancos row whose codigo equals tcCodigo. The empty dictionary created first
        /// is replaced by whatever SQLREGValor returns.
        /// </summary>
        public Dictionary<string, object> _RegistroCuentaBancaria(string tcCodigo)
        {
            string[] campos = { "codigo" };
            string[] valores = { tcCodigo };
            Dictionary<string, object> oRegistroBanco = new Dictionary<string, object>();

            oRegistroBanco = DB.SQLREGValor("bancos", campos, valores);

            return oRegistroBanco;
        }

        /// <summary>
        /// Returns codigo, nombre and the concatenated iban+cuentaiban for every bank. When
        /// tlSoloCuentasConIbanDeclarado is true, only rows with at least one of the two parts
        /// non-empty are kept.
        /// </summary>
        public DataTable _CuentaBancariasIngresosFraElectronica(bool tlSoloCuentasConIbanDeclarado = false)
        {
            DataTable oCuentasBanc = new DataTable();
            DB.SQLExec("select codigo, nombre, iban+cuentaiban as cuentaiban "
                            + "from " + DB.SQLDatabase("gestion", "bancos")
                            + " " + (tlSoloCuentasConIbanDeclarado ? " where iban!='' or cuentaiban!='' " : "")
                            + "order by codigo", ref oCuentasBanc);
            string cCuentaIbanDatosEmpr = Convert.ToString(EW_GLOBAL._diccionarioCfgFact.GetValue("iban"));
            string cCuentaDatosEmpr = Convert.ToString(EW_GLOBAL._diccionarioCfgFact.GetValue("cuentaiban"));
            // When the company invoicing configuration declares an IBAN, a synthetic row with
            // empty codigo is appended. The default view is then sorted by codigo, so readers of
            // DefaultView see it first, since "" sorts before any code. The Rows collection keeps
            // it last.
            if (!string.IsNullOrWhiteSpace(cCuentaIbanDatosEmpr) || !string.IsNullOrWhiteSpace(cCuentaDatosEmpr))
            {
                DataRow oRow = oCuentasBanc.NewRow();
                oRow["codigo"] = "";
                oRow["nombre"] = "Cuenta bancaria por defecto empresa";
                oRow["cuentaiban"] = cCuentaIbanDatosEmpr + cCuentaDatosEmpr;
                oCuentasBanc.Rows.Add(oRow);
                oCuentasBanc.DefaultView.Sort = "codigo";
            }
            return oCuentasBanc;
        }

        /// <summary>
        /// Returns true when no other record in this table (codigo different from the current one)
        /// already uses tcValorCandidato as CUENTA. An empty _Codigo returns false without
        /// querying.
        /// </summary>
        public bool _ValidaCuentaContable(string tcValorCandidato)
        {
            System.Data.DataTable DTResult = new System.Data.DataTable();

            if (!string.IsNullOrEmpty(_Codigo))
            {

                DB.SQLExec(string.Format("SELECT {0} FROM {1} WHERE {0} <> {2} AND {3} = {4}",
                   "CODIGO", DB.SQLDatabase("GESTION", this._Tabla), DB.SQLString(this._Codigo), "CUENTA", DB.SQLString(tcValorCandidato)), ref DTResult, 0, false);
                return DTResult.Rows.Count == 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the bancos row for tcCodigo, falling back to the current record's _Codigo when the
        /// argument is null or empty.
        /// </summary>
        public Dictionary<string, object> _Banco(string tcCodigo = "")
        {
            Dictionary<string, object> attribs0 = new Dictionary<string, object>();
            string BancoACargar = this._Codigo;

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                BancoACargar = tcCodigo;
            }

            attribs0 = DB.SQLREGValor("bancos", "codigo", BancoACargar);

            return attribs0;
        }

        /// <summary>
        /// Adds one rule on top of the base validation: outside the MostrandoRegistro state, a
        /// blank or whitespace-only _Cuenta fails the save. When a form is attached, the message is
        /// also shown on the _Cuenta control. A base failure is kept even when this rule passes.
        /// </summary>
        public override bool _Save_Before()
        {
            bool lcResult = base._Save_Before();
            if (this._Estado != _EstadosMantenimiento.MostrandoRegistro)
            {
                if (string.IsNullOrEmpty(_Cuenta.Trim()))
                {
                    this._Error_Message = "No se puede dejar en blanco el campo 'Cta. contable'";
                    if (this._FormMante != null) this._FormMante._SetError_OnControl("_Cuenta", this._Error_Message);
                    lcResult = false;
                }
            }
            return lcResult;
        }
    }

}
