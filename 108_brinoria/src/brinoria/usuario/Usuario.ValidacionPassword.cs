/*
 * Checks users' passwords, password age and profile data for the partial Usuario class, and builds
 * SQL that writes group access levels and screen entries. TrataPassword turns a typed password
 * into its stored form. The comparison methods run input through it and match the result against
 * stored values. _Valida_Fecha_Valida and _Valida_TienePassword decide at access time whether a
 * new password is required; in that case they open frmNuevoUsuario in Restablecer mode and return
 * whether it closed with OK. Screen and special-option queries go to DataAccess and are then
 * post-processed or filtered here.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using log4net.Core;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.usuario.interficies;
using brinoria.interficies;
using brinoria.usuario.Forms;

namespace brinoria.usuario
{
    public partial class Usuario : ewMante, IManteEntidadComunicados, IUsuario
    {
        #region Metodos
        /// <summary>
        /// Writes the level row for module 'SEL_GRUPO' for one user and group in a single IF EXISTS
        /// batch. The same call updates the row if it exists and inserts it otherwise, and the
        /// method returns DB.SQLExec's result.
        /// </summary>
        internal bool EstablecerNivelAccesoGrupo(interficies.IAccesoMultigrupo datosAcceso, int nuevoNivelAcceso)
        {
            string vsql;

            // This value is only used by the INSERT branch, but it is computed on every call
            // before the branch is known.
            string idSage50 = ObtenerIdSage50("");

            // The supervisor account always ends up at level 2, whatever was requested; for
            // example, a request for level 0 for the supervisor stores 2.
            if (datosAcceso.CodigoUsuario.Equals(_CodigoUsuarioSupervisor))
            {
                nuevoNivelAcceso = 2;
            }

            // Text values go through DB.SQLString, while the level is an int written straight into
            // the statement with string.Format.
            vsql = "IF EXISTS " + Environment.NewLine +
                    "      (SELECT NIVEL FROM ZALLAVIASYS..ACCESOGRUP " + Environment.NewLine +
                    "              WHERE USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario) + " " + Environment.NewLine +
                    "                    AND GRUPO = " + DB.SQLString(datosAcceso.CodigoGrupo) + "  " + Environment.NewLine +
                    "                    AND MODULO = 'SEL_GRUPO' ) " + Environment.NewLine +
                   "BEGIN " + Environment.NewLine +
                   "      UPDATE ZALLAVIASYS..ACCESOGRUP SET NIVEL = " + string.Format("{0} ", nuevoNivelAcceso) + Environment.NewLine +
                   "          WHERE USUARIO = " + DB.SQLString(datosAcceso.CodigoUsuario) + " " + Environment.NewLine +
                   "          AND GRUPO = " + DB.SQLString(datosAcceso.CodigoGrupo) + " " + Environment.NewLine +
                   "          AND MODULO = 'SEL_GRUPO' " + Environment.NewLine +
                   "END " + Environment.NewLine +
                   "ELSE " + Environment.NewLine +
                   "BEGIN " + Environment.NewLine +
                   "      INSERT INTO ZALLAVIASYS..ACCESOGRUP (IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL) " + Environment.NewLine +
                   string.Format("      VALUES ({0},{1},'SEL_GRUPO',{2},{3}) ", DB.SQLString(idSage50), DB.SQLString(datosAcceso.CodigoGrupo), DB.SQLString(datosAcceso.CodigoUsuario), nuevoNivelAcceso) + Environment.NewLine +
                   "END; ";

            return DB.SQLExec(vsql);

        }

        public string TrataPassword(string tcPassword)
        {
            // This test is true when _UtilizarPasswordFuerte and elPasswordSeGraboBajoOtraPolitica
            // agree, meaning both are false or both are true. Only then is the input trimmed and
            // upper-cased, so that in those two cases case makes no difference.
            if ((!_UtilizarPasswordFuerte() && !elPasswordSeGraboBajoOtraPolitica()) ||
                    (_UtilizarPasswordFuerte() && elPasswordSeGraboBajoOtraPolitica()))
            {
                tcPassword = tcPassword.Trim().ToUpper();
            }
            // If either global flag wl_MD5 or wl_sage50 is set, the password is hashed with MD5.
            // Otherwise it is passed to FUNCTIONS._Encripta.
            if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_MD5"))
                    || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"))))
            {
                // Empty input is replaced by eight spaces, so the hash always gets a non-empty
                // string.
                if (String.IsNullOrEmpty(tcPassword))
                {
                    tcPassword = new String(' ', 8);
                }

                var tcAux = FUNCTIONS._Md5(tcPassword).Trim();
                // The same agreement test is applied to the hash text, so its letter case matches
                // how the input was normalized above.
                if ((!_UtilizarPasswordFuerte() && !elPasswordSeGraboBajoOtraPolitica()) ||
                    (_UtilizarPasswordFuerte() && elPasswordSeGraboBajoOtraPolitica()))
                {
                    tcAux = tcAux.ToUpper();
                }

                tcPassword = tcAux;
            }
            else
            {
                // When neither MD5 flag is set, the normalized text is passed to
                // FUNCTIONS._Encripta together with a fixed key string.
                tcPassword = FUNCTIONS._Encripta(tcPassword, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            return tcPassword;
        }

        /// <summary>
        /// Returns false only when a required password reset was shown and not confirmed with OK.
        /// In every other case the result is true.
        /// </summary>
        public bool _Valida_TienePassword(string tcUser = "")
        {
            bool lcRetorno;
            Usuario lo;

            lcRetorno = true;
            if (!String.IsNullOrWhiteSpace(tcUser))
            {
                // If a code is given, that user is loaded fresh; otherwise the current instance is
                // checked.
                lo = new Usuario(tcUser);
            }
            else
            {
                lo = this;
            }

            // A blank password counts as missing. So does the fixed literal, either as plain text
            // or as its MD5 hash compared without regard to case. In each of these cases the user
            // must set a new password through the reset form.
            if (String.IsNullOrWhiteSpace(lo._Password) || lo._Password == "NEKEMJOA" ||
                lo._Password.ToUpper() == FUNCTIONS._Md5("nEKEMJOA").ToUpper())
            {
                FUNCTIONS._MessageBox("Por motivos de seguridad debe asignar una clave al usuario " + lo._Codigo.Trim() + ". ", "Clave usuario"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                var frmN = new brinoria.usuario.Forms.frmNuevoUsuario(lo, ePasswordOperationsMode.Restablecer);
                frmN._ShowDialog();
                lcRetorno = (DialogResult.OK == frmN.DialogResult);
            }
            else if (_UtilizarPasswordFuerte() && elUsuarioTieneElPasswordCaducado() && !elPasswordSeGraboBajoOtraPolitica())
            {
                // The policy, expiry and other-policy checks, and the expired-password form, all
                // act on the current instance, even when tcUser named another user.
                return tratamientoAccesoConPasswordCaducado();
            }

            return lcRetorno;
        }

        /// <summary>
        /// True only when the mail field is non-blank and also passes FUNCTIONS._Validar_Email with
        /// false as its second argument.
        /// </summary>
        public bool _TieneEmailInformado(string tcUser = "")
        {
            Usuario loAux;

            if (!String.IsNullOrWhiteSpace(tcUser))
            {
                loAux = new Usuario(tcUser);
            }
            else
            {
                loAux = this;
            }

            return !string.IsNullOrWhiteSpace(loAux._Mail) && FUNCTIONS._Validar_Email(loAux._Mail, false);
        }

        /// <summary>
        /// As with the email check, a non-blank tcUser loads that user anew on each call.
        /// </summary>
        public bool _TieneNombrePersonaInformado(string tcUser = "")
        {
            Usuario loAux;

            if (!String.IsNullOrWhiteSpace(tcUser))
            {
                loAux = new Usuario(tcUser);
            }
            else
            {
                loAux = this;
            }

            return !string.IsNullOrWhiteSpace(loAux._NombrePersona);
        }

        /// <summary>
        /// Only checks that the surname field is not blank.
        /// </summary>
        public bool _TieneApellidosInformados(string tcUser = "")
        {
            Usuario loAux;

            if (!String.IsNullOrWhiteSpace(tcUser))
            {
                loAux = new Usuario(tcUser);
            }
            else
            {
                loAux = this;
            }

            return !string.IsNullOrWhiteSpace(loAux._ApellidosPersona);
        }

        /// <summary>
        /// Only checks that the phone field is not blank; its format is not validated.
        /// </summary>
        public bool _TieneTelefonoInformado(string tcUser = "")
        {
            Usuario loAux;

            if (!String.IsNullOrWhiteSpace(tcUser))
            {
                loAux = new Usuario(tcUser);
            }
            else
            {
                loAux = this;
            }

            return !string.IsNullOrWhiteSpace(loAux._TelefonoPersona);
        }

        /// <summary>
        /// All four checks run even after one fails, so the message lists every missing field. For
        /// example, if email and phone are both missing, the header is followed by two lines. With
        /// tcUser set, each check loads the user separately, so the user is read four times.
        /// </summary>
        public bool _Valida_Fintech(out string tcErrorMessage, string tcUser = "")
        {
            tcErrorMessage = "";
            string auxMensajeError = "";
            bool lcRetorno = true;

            if (!_TieneEmailInformado(tcUser))
            {
                auxMensajeError += "Email de usuario no informado.\r\n";
                lcRetorno = false;
            }

            if (!_TieneNombrePersonaInformado(tcUser))
            {
                auxMensajeError += "Nombre de la persona asociada al usuario no informado.\r\n";
                lcRetorno = false;
            }

            if (!_TieneApellidosInformados(tcUser))
            {
                auxMensajeError += "Apellidos la persona asociada al usuario no informados.\r\n";
                lcRetorno = false;
            }

            if (!_TieneTelefonoInformado(tcUser))
            {
                auxMensajeError += "Teléfono de la persona asociada al usuario no informado.\r\n";
                lcRetorno = false;
            }

            // tcErrorMessage stays empty when every field is present.
            if (!string.IsNullOrWhiteSpace(auxMensajeError))
            {
                tcErrorMessage = "Error al validar los campos necesarios: \r\n\r\n" + auxMensajeError;
            }

            return lcRetorno;
        }

        public bool _PuedeGestionarFintech()
        {
            // Super users pass without checking the option. Everyone else depends on _Opcesp for
            // the code "5001".
            return _IsSuperUser || _Opcesp("5001");
        }

        /// <summary>
        /// Returns whether the supplied password matches the stored one. The way the supplied value
        /// is prepared depends on whether tcUser is given.
        /// </summary>
        public bool _Valida_Password(string tcPassword, string tcUser = "")
        {
            string lcPasswordSuministrado = ""; // Password A o Password de empresa suministrado por el usuario
            string lcPasswordAlmacenado = "";   // Password guardado en base de datos

            if (!String.IsNullOrWhiteSpace(tcUser))
            {
                // For another user, the stored value is loaded with the constructor's second
                // argument set to true. The supplied value is only trimmed, not run through
                // TrataPassword, so the caller must pass it already in stored form.
                lcPasswordAlmacenado = new Usuario(tcUser, true)._Password.Trim();
                lcPasswordSuministrado = tcPassword.Trim();
            }
            else
            {
                lcPasswordAlmacenado = _Password.Trim();
                // For the current user, the typed password goes through TrataPassword before the
                // comparison.
                lcPasswordSuministrado = TrataPassword(tcPassword);
            }

            // Without the strong policy the comparison ignores case, because both sides are
            // upper-cased. With the strong policy it is an exact match.
            if (!_UtilizarPasswordFuerte())
            {
                lcPasswordAlmacenado = lcPasswordAlmacenado.ToUpper();
                lcPasswordSuministrado = lcPasswordSuministrado.ToUpper();
            }

            return lcPasswordAlmacenado == lcPasswordSuministrado;
        }

        /// <summary>
        /// Checks a password against the CLAVE stored for this user's code in the common database
        /// named by tcComunes. The comparison is case-sensitive after trimming both sides.
        /// </summary>
        public bool _Valida_PasswordEnGrupo(string tcPassword, string tcComunes)
        {
            string lcPasswordSuministradoEncriptado = "";
            string tcAux = "";

            // Blank arguments return false before any database access.
            if (String.IsNullOrWhiteSpace(tcComunes)) { return false; }
            if (String.IsNullOrWhiteSpace(tcPassword)) { return false; }

            tcAux = DB.SQLValor("USUARIOS", "CODIGO", _Codigo, "CLAVE", tcComunes).ToString().Trim();
            lcPasswordSuministradoEncriptado = TrataPassword(tcPassword);

            return tcAux.Trim() == lcPasswordSuministradoEncriptado.Trim();

        }

        /// <summary>
        /// True when the processed candidate equals any entry in _oOldPasswords or equals the
        /// current _Password. Only trailing spaces are ignored, and the culture-aware comparison is
        /// case-sensitive.
        /// </summary>
        public bool _Valida_Password_Repetido(string tcPassword, string tcUser = "")
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, "Usuario => _Valida_Password_Repetido => Validando");
            string lcPasswordCandidato = TrataPassword(tcPassword);
            // Comprobamos si la contraseña se ha usado antes por el usuario.
            bool usadoAnteriormente = _oOldPasswords.Any(loOldPwd => string.Compare(loOldPwd.TrimEnd(), lcPasswordCandidato.TrimEnd()) == 0);
            bool lbOkActual = string.Compare(_Password.TrimEnd(), lcPasswordCandidato.TrimEnd()) == 0;

            // The non-short-circuit | costs nothing here, because both results are already
            // computed.
            return usadoAnteriormente | lbOkActual;
        }

        /// <summary>
        /// Splits a "password#company" entry. It returns the password part and puts the company
        /// found by DataAccess into tcEmpresa. When no valid company is found, the untouched
        /// original text is returned.
        /// </summary>
        public string _Valida_PasswordEmpresa(string tcPassword, out string tcEmpresa)
        {
            string tcPasswordOriginal = tcPassword;
            tcEmpresa = "";

            // Only a '#' after the first character counts. A leading '#' or no '#' leaves the
            // whole text as the password.
            int lnPos = tcPassword.IndexOf('#');
            if (lnPos > 0)
            {
                // Termino en Password#X
                tcEmpresa = tcPassword.Substring(lnPos + 1);
                // For example, "abc#X" gives the password "abc" and the company text "X".
                tcPassword = tcPassword.Substring(0, lnPos);
            }

            if (!String.IsNullOrWhiteSpace(tcEmpresa))
            {
                // The company text is processed with TrataPassword on _This, not on this instance,
                // and then used as a password lookup. tcEmpresa is overwritten with the result.
                tcEmpresa = DataAccess.GetEmpresaPassword(_This.TrataPassword(tcEmpresa));
                if (String.IsNullOrWhiteSpace(tcEmpresa))
                {
                    // If the lookup finds nothing, "abc#X" is returned unchanged and tcEmpresa is
                    // blank. "abc#" ends the same way, because its company part is empty.
                    tcPassword = tcPasswordOriginal;
                }
            }
            else
            {
                tcPassword = tcPasswordOriginal;
            }

            return tcPassword;
        }


        //-----------------------------------------------------------------
        public void _Valida_PreguntaControl()
        {
            // Users who already have a control question are never prompted.
            if (!String.IsNullOrWhiteSpace(_PreguntaControl))
            {
                return;
            }

            // The "OK" field records that the prompt was shown. It is set and saved whatever the
            // user answers, so declining does not bring the question back for this record.
            if (!Convert.ToBoolean(_Campo("OK")))
            {
                if (DialogResult.Yes.Equals(FUNCTIONS._MessageBox("¿Desea establecer la pregunta de control ahora?", "Pregunta de control",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, null)))
                {
                    _Show_Restablecer_PreguntaControl();
                }
                _Campo("OK", true);
                _Save();
            }
        }
        //-----------------------------------------------------------------
        private void tratamientoFechaAccesoPasswordValido(DateTime? toFecha)
        {
            // A null date shows no warning at all.
            if (toFecha != null)
            {
                DataTable laCommon = new DataTable();
                // DIAS_AVIS from COMUNES sets how many days ahead a warning is shown. Zero or a
                // negative value turns the warning off.
                DB.SQLExec("Select DIAS_AVIS From " + DB.SQLDatabase("COMUNES", "CODCOM"), ref laCommon);
                if (laCommon != null && laCommon.Rows.Count > 0)
                {
                    // Convert.ToInt16 accepts only values that fit in a short.
                    int lsDías = Convert.ToInt16(laCommon.Rows[0]["DIAS_AVIS"]);
                    if (lsDías > 0)
                    {
                        // Whole days remain until the given date. For example, with DIAS_AVIS = 7
                        // and the date 3 days away, Days is 3, which is below 7, so the dialog
                        // says "3 días". At exactly 1 it uses the singular "día".
                        TimeSpan timeSpan = (DateTime)toFecha - DateTime.Today;
                        if (timeSpan.Days < lsDías)
                        {
                            string aux = (timeSpan.Days == 1) ? " día." : " días.";

                            // Math.Abs shows a date that has already passed as a positive count.
                            // Declining, or closing the form without saving, does not change the
                            // caller's result.
                            if (FUNCTIONS._MessageBox("Se recomienda cambiar la contraseña. " + Environment.NewLine
                                                            + "Su contraseña caducará en " + Math.Abs(timeSpan.Days) + aux + Environment.NewLine + Environment.NewLine + "¿Desea cambiar la contraseña ahora ?"
                                                            , "Cambiar contraseña", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null) == DialogResult.Yes)
                            {
                                new brinoria.usuario.Forms.frmNuevoUsuario(this, ePasswordOperationsMode.Restablecer)._ShowDialog();
                            }
                        }
                    }
                }
            }
        }
        //-----------------------------------------------------------------
        private bool tratamientoAccesoConPasswordCaducado()
        {
            // Informs the user, then opens the reset form for this instance. The result is true
            // only if the form closed with OK, so cancelling denies access.
            FUNCTIONS._MessageBox("Su contraseña ha caducado. " + Environment.NewLine 
                                        + "Deberá introducir una nueva contraseña.", "Cambiar contraseña",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, null);
            var frmN = new brinoria.usuario.Forms.frmNuevoUsuario(this, ePasswordOperationsMode.Restablecer);
            frmN._ShowDialog();
            return DialogResult.OK == frmN.DialogResult;
        }
        //-----------------------------------------------------------------
        private bool tratamientoAccesoConPasswordMalCodificado()
        {
            // The flag is true only while the reset form for a password saved under another policy
            // is open. It is cleared after the dialog returns, whatever the result.
            estoyRecodificandoElPassword = true;
            FUNCTIONS._MessageBox("La política de contraseñas ha cambiado. " + Environment.NewLine 
                                        + "Deberá introducir una nueva contraseña.", "Cambiar contraseña",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, null);
            var frmN = new brinoria.usuario.Forms.frmNuevoUsuario(this, ePasswordOperationsMode.Restablecer);
            frmN._ShowDialog();
            estoyRecodificandoElPassword = false;
            return DialogResult.OK == frmN.DialogResult;
        }


        public bool _Valida_Fecha_Valida()
        {
            bool lcRetorno = true;
            // A password saved under another policy takes priority. It forces a new password and
            // returns at once, skipping the expiry checks.
            if (elPasswordSeGraboBajoOtraPolitica())
            {
                return tratamientoAccesoConPasswordMalCodificado();
            }

            // With the strong policy, expiry is judged by elUsuarioTieneElPasswordCaducado, and
            // _FechaPassword drives the early warning.
            if (_UtilizarPasswordFuerte())
            {
                if (elUsuarioTieneElPasswordCaducado())
                {
                    lcRetorno = tratamientoAccesoConPasswordCaducado();
                }
                else
                {
                    tratamientoFechaAccesoPasswordValido(_FechaPassword);
                }
            }
            else if (_Fec_Valida != null)
            {
                // A date equal to today already counts as expired; only a date still in the future
                // gets the early warning.
                if (_Fec_Valida <= DateTime.Today)
                {
                    lcRetorno = tratamientoAccesoConPasswordCaducado();
                }
                else
                {
                    // The early warning never changes the result; only the forced reset can return
                    // false.
                    tratamientoFechaAccesoPasswordValido(_Fec_Valida);
                }
            }

            return lcRetorno;
        }

        private bool ComprobarUsuarioTodosLosGrupos()
        {
            Clases.ArbolAgrupadoPorGrupoBU oArbolAgrupado;
            List<Clases.UsuarioItem> vUsuarios;

            // The check only runs in state Nada, meaning no record loaded; in any other state it
            // returns true.
            if (_Estado == ewMante._EstadosMantenimiento.Nada)
            {
                oArbolAgrupado = new Clases.ArbolAgrupadoPorGrupoBU();
                vUsuarios = oArbolAgrupado.ObtenerUsuariosTodosLosGrupos().ToList();
                foreach (var user in vUsuarios)
                {
                    // Codes must match exactly, with no trimming and no case folding. The first
                    // match shows the message and stops the scan.
                    if (user.Codigo.Equals(_Codigo))
                    {

                        FUNCTIONS._MessageBox("El código de usuario introducido ya existe en otros grupos de empresa. Para poder usar dicho usuario en el grupo debe unificarlo, consulte con el usuario SUPERVISOR para que realice la unificación del usuarios.", "Usuarios",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }

            return true;
        }

        public bool _Valida_AccesoDirectoEmpresa()
        {
            // Always returns false.
            return false;
        }

        /// <summary>
        /// Validates a new user in a fixed order, and each check runs only if the ones before
        /// passed, so _Error_Message holds the first failure only. The order is: empty code, empty
        /// password, strong-password rules, then an existing name in COMUNES.
        /// </summary>
        private bool _ValidateUser(string tcUsuario, string tcPassword)
        {
            bool lbRetorno = true;
            string mensajeError = string.Empty;

            if (string.IsNullOrEmpty(tcUsuario))
            {
                mensajeError = "Por motivos de seguridad no se puede crear el usuario vacio." + Environment.NewLine +
                        "Por favor debe introducir el usuario";
                lbRetorno = false;
            }

            if (lbRetorno && string.IsNullOrEmpty(tcPassword))
            {
                mensajeError = "Por motivos de seguridad no se puede crear el usuario " + tcUsuario + " sin la contraseña." + Environment.NewLine +
                           "Por favor debe introducir la contraseña del usuario";
                lbRetorno = false;
            }

            string incidenciasPwd = "";
            // noSuperaValidacionesStrongPassword returns true on failure and fills _Error_Message
            // with details. Those details are then replaced by the generic message below.
            if (lbRetorno && _UtilizarPasswordFuerte() && noSuperaValidacionesStrongPassword(tcPassword, ref incidenciasPwd))
            {
                mensajeError = "El password especificado para el usuario "
                                    + tcUsuario + " no cumple los requisitos mínimos de seguridad ";
                lbRetorno = false;
            }

            // The duplicate check is skipped while _UsuarioCreado is true.
            if (lbRetorno && !_UsuarioCreado && !string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("USUARIOS", "CODIGO", tcUsuario.Trim(), "NOMBRE", "COMUNES"))))
            {
                mensajeError = "El usuario " + tcUsuario + " ya existe dentro del sistema." + Environment.NewLine +
                                "Por favor debe introducir otro nombre de usuario";
                lbRetorno = false;
            }

            // _UsuarioCreado is cleared after every call, so that skip lasts for only one
            // validation.
            if (_UsuarioCreado)
            {
                _UsuarioCreado = false;
            }

            // _Error_Message is cleared on success, so a message from an earlier failed call does
            // not remain.
            _Error_Message = lbRetorno ? string.Empty : mensajeError;
            return lbRetorno;
        }

        /// <summary>
        /// Returns true when the password fails and false when it passes. On failure it stores the
        /// reasons in _Error_Message.
        /// </summary>
        private bool noSuperaValidacionesStrongPassword(string tcPassword, ref string tcIncidencias)
        {
            string auxMensajeError = "";

            // Equality or containment of _Codigo is case-sensitive. For example, the code "ANA"
            // with the password "xANA1" reports containment, but "xana1" does not.
            if (tcPassword.Equals(_Codigo))
            {
                auxMensajeError += "La constraseña no puede ser igual que el nombre de usuario.\r\n";
            }
            else if (tcPassword.Contains(_Codigo))
            {
                auxMensajeError += "La constraseña no puede contener el nombre de usuario.\r\n";
            }

            string incidenciasPassword = "";
            // Length limits and the special-character requirement come from Password. The
            // remaining flags are passed as fixed values.
            if (!ExtensionesFUNCTIONS.__IsStrongPassword(tcPassword, ref incidenciasPassword, Password._Longitud_Minima,
                                                           Password._Longitud_Maxima, Password._Requerir_Especiales, true, true, false))
            {
                auxMensajeError = auxMensajeError + incidenciasPassword;
            }

            if (string.IsNullOrWhiteSpace(auxMensajeError))
            {
                // Password history is only checked when no other problem was found. A weak
                // password that was also used before therefore reports only the weakness.
                if (_Valida_Password_Repetido(tcPassword))
                {
                    auxMensajeError = auxMensajeError + "Password usado anteriormente.\r\n";
                }
            }

            if (string.IsNullOrWhiteSpace(auxMensajeError))
            {
                // Llegados a este punto, la contraseña es correcta.
                return false;
            }
         
            _Error_Message = auxMensajeError;
            return true;

        }

        public System.Data.DataTable _GetPantallas(string tcPantalla = "",
                            brinoria.formul._TiposAccesosPantalla? tnTipoAcceso = null)
        {
            // Passing null for the access data leaves the choice of default access to
            // DataAccess.GetPantallas.
            return _GetPantallas(null, tcPantalla, tnTipoAcceso);
        }

        internal brinoria.usuario.interficies.IAccesoMultigrupo GetDatosAccesoPorDefecto()
        {
            // Both getters pass this user's _Codigo to DataAccess. The group variant also passes
            // the given group code.
            return this.DataAccess.GetDatosAccesoPorDefecto(_Codigo);
        }

        internal brinoria.usuario.interficies.IAccesoMultigrupo GetDatosAccesoGrupo(string tcGrupo)
        {
            return this.DataAccess.GetDatosAccesoGrupo(_Codigo, tcGrupo);
        }


        //--------------
        private bool AltaNuevoUsuario()
        {
            // Comprueba que el código de usuario no está duplicado en otros gruposEmpresa, 
            // si lo está no permite continuar
            if (!ComprobarUsuarioTodosLosGrupos())
            {
                // If the code already exists in another company group, it is cleared and the
                // new-user flow stops.
                _Codigo = "";
                return false;
            }

            // When no record is loaded, the wizard handles the whole creation.
            if (_Estado == _EstadosMantenimiento.Nada)
            {
                var frmAsist = new brinoria.usuario.Forms.frmAsistenteNuevoUsuario(_Codigo);
                var Res = frmAsist.ShowDialog();
                // A cancel without completion clears the code and puts focus back on the code
                // field of the maintenance form. Any other outcome reloads the record and shows
                // it.
                if (!frmAsist.ProcesoCompletadoCorrectamente && Res.Equals(DialogResult.Cancel))
                {
                    _Codigo = "";

                    if (_FormMante != null && _FormMante is FormMante)
                    { ((FormMante)_FormMante)._SetFocusOnProperty("_Codigo"); }
                }
                else
                {
                    _Load();
                    _Refresh();
                    _Estado = _EstadosMantenimiento.MostrandoRegistro;
                }

                // Both wizard outcomes return false, so the caller's normal creation path does not
                // also run. The method returns true only when a record was already in a non-Nada
                // state.
                return false;
            }

            return true;
        }
        //--------------

        //------------------------------------
        public static bool EsCarenciaInstalacionCuentaSage()
        {
            // Días que tenemos de carencia para sncronizar la BBDD online, en el caso de ser una BBDD nueva.
            const int diasCarenciaUltimaSincroCloudId = 15;
            // The install date is cached in the static fechaInstalacion and fetched only while it
            // is still null.
            if (fechaInstalacion == null)
            {
                fechaInstalacion = FUNCTIONS._GetUpdateSage50DateForCloudId();
            }

            // Convert.ToDateTime on a null object gives DateTime.MinValue, so a missing date
            // yields no grace period.
            DateTime _FechaInstalacion = Convert.ToDateTime(fechaInstalacion);
            // The grace period lasts while today is before the install date plus 15 days. For
            // example, installed on the 1st, it is true through the 15th and false from the 16th.
            TimeSpan timeSpan = _FechaInstalacion.Date.AddDays(diasCarenciaUltimaSincroCloudId) - DateTime.Today;
            return timeSpan.Days > 0;
        }

        public static bool EsCarenciaUsuarioCuentaSage()
        {
            int nAuxDiasRestantes = 0;
            // Same check without exposing the remaining days.
            return EsCarenciaUsuarioCuentaSage(out nAuxDiasRestantes);
        }

        public static bool EsCarenciaUsuarioCuentaSage(out int diasRestantes)
        {
            // Días que tenemos de carencia para sncronizar la BBDD del usuario por primera vez.
            const int diasCarenciaPrimeraSincro = 10;

            // If _This has no creation date, today is used, which gives the full 10 days.
            DateTime _FechaCarenciaPrimerUsuario = DateTime.Today;
            if (_This._Created != null)
            {
                _FechaCarenciaPrimerUsuario = Convert.ToDateTime(_This._Created);
            }

            TimeSpan timeSpan = _FechaCarenciaPrimerUsuario.Date.AddDays(diasCarenciaPrimeraSincro) - DateTime.Today;
            // For example, a user created 3 days ago gives 7. The value becomes 0 and then
            // negative once the period ends, which is when the method returns false.
            diasRestantes = timeSpan.Days;

            return timeSpan.Days > 0;
        }

        public DataTable _GetPantallas(interficies.IAccesoMultigrupo datosAcceso, string pantalla = "",
                                                brinoria.formul._TiposAccesosPantalla? tipoAcceso = null)
        {

            // The table from DataAccess is edited in place: every row's descripcio is rewritten by
            // _Revisar_Descripcio before it is returned.
            var tblPantallasAux = this.DataAccess.GetPantallas(datosAcceso, _Codigo, _Torbetro, pantalla, tipoAcceso);

            foreach (DataRow dr in tblPantallasAux.Rows)
            {
                dr["descripcio"] = FUNCTIONS._Revisar_Descripcio(dr["descripcio"].ToString());
            }

            return tblPantallasAux;
        }
        //--------------------------

        public DataTable _GetEspeciales(string tcPantalla = "", string tcModulo = "", string tcContengaTexto = "")
        {
            // Overload with null access data.
            return _GetEspeciales(null, tcPantalla, tcModulo, tcContengaTexto);
        }
        //--------------------------
        public DataTable _GetEspeciales(interficies.IAccesoMultigrupo datosAcceso, string pantalla = "", string modulo = "",
                                                    string contengaTexto = "")
        {
            // Removes special options whose checksum fails for their code and condition, then
            // removes those whose condition evaluates to false.
            var dtAuxEspeciales = this.DataAccess.GetEspeciales(datosAcceso, _Codigo, _Torbetro, pantalla, modulo, contengaTexto);

            // Comprueba checksum y condiciones
            foreach (DataRow drEsp in dtAuxEspeciales.Rows)
            {
                string sModulo = Convert.ToString(drEsp["CODIGO"]).Trim();
                string sConexion = Convert.ToString(drEsp["CONDICION"]).Trim();
                string sChkSum = Convert.ToString(drEsp["CHECKSUM"]);
                // Rows are only marked deleted inside the loop. The continue keeps the deleted
                // row's fields from being read again.
                if (!Criptografia.ChecksumValidoOpcion(sModulo, sConexion, sChkSum))
                {
                    // Checksum no válido
                    drEsp.Delete();
                    continue;
                }

                // Revisar condiciones del código
                bool lbCondicion = true;
                // The condition text is evaluated with true as the starting value.
                if (!FUNCTIONS._EvaluarCondicionFinal(sConexion, lbCondicion))
                {
                    drEsp.Delete();
                }
            }
            // AcceptChanges drops the deleted rows, so the caller only sees options that passed
            // both checks.
            dtAuxEspeciales.AcceptChanges();
            return dtAuxEspeciales;
        }

        public void _SetPantalla(string tcPantalla, string tcDescripcion)
        {
            // Collects every company group from the real common databases, then every exercise
            // connection within each group.
            var grupos = new List<Clases.GrupoEmpresaItem>();
            List<string> BasesContables = GrupoEmpresa._DbComunesRealTodosGrupos();
            if (BasesContables.Any())
            {
                BasesContables.ForEach(grp =>
                                      {
                                          grupos.Add(new Clases.GrupoEmpresaItem(grp));
                                      });
            }

            // The current module name from the globals fills the exe column of new rows.
            object vModulo = EW_GLOBAL._GetVariable("wc_modulo");
            string tcSql = "";

            foreach (var grupo in grupos)
            {
                foreach (string _Conexion in ((from e in grupo.Ejercicios select e.Conexion)).ToList())
                {
                    // One IF NOT EXISTS block is added per connection. The screen is inserted only
                    // if no row with that name exists under the solution filter, and also TORBETRO
                    // = 1 when _Torbetro is set.
                    tcSql = tcSql + ("IF NOT EXISTS " + Environment.NewLine +
                                       "      (SELECT NOMBRE FROM " + DB.SQLDatabaseReal(_Conexion, "MODULOS") + " " + Environment.NewLine +
                                       "              WHERE NOMBRE =  " + DB.SQLString(tcPantalla) + " " + Environment.NewLine +
                                       "              AND " + getFiltroWhereSolucion("") + " " + Environment.NewLine +
                                       "              " + (_Torbetro ? (" AND TORBETRO = 1 ") : "") + " )" + Environment.NewLine +
                                       "BEGIN " + Environment.NewLine +
                                       "      INSERT INTO " + DB.SQLDatabaseReal(_Conexion, "MODULOS") + " (nombre, descripcio, exe, torbetro) " + Environment.NewLine +
                                       "      VALUES (" + DB.SQLString(tcPantalla) + ", " + DB.SQLString(tcDescripcion) + "," + DB.SQLString(vModulo) + "," +
                                                        (_Torbetro ? DB.SQLTrue() : DB.SQLFalse()) + ") " + Environment.NewLine +
                                       "END; " + Environment.NewLine);
                }
            }
            // All connections are written in one batch, run on the default connection with
            // database-qualified table names.
            DB.SQLExec(tcSql);
        }

        public DataTable _GetUsuariosByPantallas(string tcPantalla = "")
        {
            // Delegates to DataAccess with no extra filtering.
            return DataAccess.GetUsuariosByPantallas(tcPantalla);
        }
        //---------------------------
        //---------------------------
        public DataTable _GetUsuariosByMenu(string menu = "")
        {
            // Overload with null access data.
            return _GetUsuariosByMenu(null, menu);
        }

        #endregion

        #region Métodos utilizados para novicap

        /// <summary>
        /// Returns the three-state _Fintech value, with null meaning not set. Non-super users
        /// inherit the supervisor's value, and super users use their own.
        /// </summary>
        public static bool? _EstadoGestionNovicap()
        {
            var oUsuario = brinoria.usuario.Usuario._This;
            {
                if (!oUsuario._IsSuperUser)
                {
                    // The supervisor is loaded once into the static _oSuperUser and reused by
                    // later calls.
                    if (brinoria.usuario.Usuario._oSuperUser == null)
                    {
                        brinoria.usuario.Usuario._oSuperUser = new brinoria.usuario.Usuario(brinoria.usuario.Usuario._CodigoUsuarioSupervisor);
                    }

                    var oSuperUser = brinoria.usuario.Usuario._oSuperUser;

                    if (oSuperUser._Fintech == true)
                    {
                        return true;
                    }
                    else if (oSuperUser._Fintech == false)
                    {
                        return false;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    if (oUsuario._Fintech == true)
                    {
                        return true;
                    }
                    else if (oUsuario._Fintech == false)
                    {
                        return false;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }


        #endregion

    }

}
