/*
 * Collects the data of a user being created, checks it step by step, and writes that user into
 * each group returned by GrupoEmpresa._DbComunesRealTodosGrupos. A usual path is
 * ComprobacionesPrevias, then optionally VincularCuenta against CloudIDSage50.Instance, then the
 * EsValido... step checks, and finally Ejecutar. Ejecutar upserts one USUARIOS row per group and
 * writes the UNIUSERS and USRCONFIGINI rows. It then either grants SEL_GRUPO access on every group
 * (first run as SUPERVISOR) or copies permissions from another user. IniciarDefinicionDePermisos
 * can create the user earlier by copying SUPERVISOR's permissions, and Cancelar deletes those rows
 * while _permisosCreados is set. Progress goes to the _Mostrar_Progreso_Async event and to a daily
 * log file, and UI messages go through callbacks, _Error_Message and _Mostrar_Aviso_Event.
 */
using Newtonsoft.Json;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.images;
using brinoria.usuario;
using brinoria.usuario.interficies;
using CallaBex.S50.TalteTix.Negocio;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Holds mutable state for one user creation. VincularCuenta, IniciarDefinicionDePermisos and
    /// Ejecutar read and change the same fields, so one instance should serve a single user from
    /// the first step to the last.
    /// </summary>
    public class NuevoUsuarioBU
    {
        /// <summary>
        /// Set to true only by a successful VincularCuenta. It drives the step checks, whether
        /// ActualizarTablaUniusers keeps Email, and whether Sage Connect invitations are sent while
        /// permissions are copied.
        /// </summary>
        private bool _cuentaSageVinculada = false;
        /// <summary>
        /// Set by IniciarDefinicionDePermisos from the result of its USUARIOS batch. Cancelar
        /// deletes rows only while this is true, so a creation that never ran is not undone.
        /// </summary>
        private bool _permisosCreados = false;
        /// <summary>
        /// Backing field for IdSage50. It stays null until the getter first loads it from
        /// GRUPOSEMP.
        /// </summary>
        private string _idSage50;

        /// <summary>
        /// Filled by VincularCuenta when it returns false. It is set to an empty string when the
        /// cloud login was cancelled or denied, so callers can tell a silent cancellation apart
        /// from a real error.
        /// </summary>
        public string _Error_Message { get; set; } = string.Empty;
        /// <summary>
        /// Empty until the first LogProceso call, which fills it from FicheroDeLog_ObtenerRuta.
        /// After that every later message of this instance goes to the same file, even if Codigo or
        /// the date changes.
        /// </summary>
        public string LogFile { get; set; } = string.Empty;

        /// <summary>
        /// Kept in step with Codigo by its setter. When true, ComprobacionesPrevias skips the
        /// permission check, IsValid skips the source-user check, and Ejecutar writes ACCESOGRUP
        /// rows instead of copying permissions.
        /// </summary>
        public bool _PrimeraEjecucion { get; set; }


        #region Propiedades
        // Datos de Usuario 
        // Código de usuario que se está creando
        private string _cCodigo = string.Empty;
        /// <summary>
        /// The setter sets _PrimeraEjecucion and may overwrite NombrePersona, so the order of
        /// assignment matters. Assign Codigo before NombrePersona, or the name will be replaced by
        /// "SUPERVISOR".
        /// </summary>
        [Required(ErrorMessage = "Indique código de usuario")]
        public string Codigo { 
            get {
                return this._cCodigo;
            }
            // The match is case-sensitive and trims trailing spaces only. "SUPERVISOR  " turns on
            // the first-run path, while " SUPERVISOR" or "supervisor" turns it off.
            set {
                _cCodigo = value;
                if (
                    !string.IsNullOrWhiteSpace(_cCodigo) &&
                    _cCodigo.TrimEnd().Equals("SUPERVISOR"))
                {
                    // Any other code, including empty or whitespace, clears the flag again.
                    // Reassigning Codigo therefore always recomputes the first-run state.
                    _PrimeraEjecucion = true;
                    this.NombrePersona = "SUPERVISOR";
                }
                else {
                    _PrimeraEjecucion = false;
                }
            }
                
        }

        /// <summary>
        /// Identifier of the current company group, read from column IDSAGE50 of GRUPOSEMP in
        /// ZALLAVIASYS using the code from GrupoEmpresa._CodigoGrupoActual().
        /// </summary>
        public string IdSage50
        {
            get
            {
                // The lookup repeats on every read while the stored value is null, empty or
                // whitespace. Once a non-blank value is loaded it is cached for the rest of the
                // instance's life.
                if (string.IsNullOrWhiteSpace(_idSage50)) {
                    _idSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString();
                }
                
                return _idSage50;
            }
            private set
            {
                _idSage50 = value;
            }
        }

        // Nombre mostrado del usuario que se está creando
        [Required(ErrorMessage = "Indique nombre de usuario")]
        public string Nombre { get; set; } = string.Empty;

        // Nombre de persona tal y como figura en el documento de identidad
        public string NombrePersona { get; set; } = string.Empty;

        // Apellidos del usuario tal y como figura en el documento de identidad
        public string Apellidos { get; set; } = string.Empty;

        // Ruta de la foto
        public string Foto { get; set; } = string.Empty;

        // Teléfono fijo
        public string Telefono { get; set; } = string.Empty;

        // Password que indica el usuario
        [Required(AllowEmptyStrings = false,ErrorMessage = "Indique contraseña de usuario")]
        public string Password { get; set; } = string.Empty;

        // Confirmación del password que indica el usuario
        [Required(AllowEmptyStrings = false, ErrorMessage = "Confirme la contraseña de usuario")]
        public string Password2 { get; set; } = string.Empty;

        // Validez en días del password
        public decimal ValidezDias { get; set; } = 30;

        // Pregunta que se hará el usuario en caso de no recordar su password actual
        public string Pregunta { get; set; } = string.Empty;

        // La respuesta que ha formulado el usuario a la pregunta anterior
        public string Respuesta { get; set; } = string.Empty;

        // El identificador generado como identificador del usuario
        public string IdUsuario { get; set; } = Guid.NewGuid().ToString().ToUpper();

        // El identificador del usuario que devuelve CloudId
        public string IdCloudId { get; set; } = string.Empty;

        /// <summary>
        /// Token para la renovación del token de identificador de usuario. Se utiliza dentro del Id_Token
        /// </summary>
        public string RefreshToken { get; set; } = string.Empty;

        /// <summary>
        /// Email del usuario que obtiene CloudId después del logon correcto.
        /// </summary>
        public string Email { get; set; } = string.Empty;

        /// <summary>
        /// Dirección del usuario
        /// </summary>
        public string Direccion { get; set; } = string.Empty;

        /// <summary>
        /// Código postal del usuario
        /// </summary>
        public string CodPostal { get; set; } = string.Empty;

        /// <summary>
        /// Población del usuario
        /// </summary>
        public string Poblacion { get; set; } = string.Empty;

        /// <summary>
        /// Provincia del usuario
        /// </summary>
        public string Provincia { get; set; } = string.Empty;

        /// <summary>
        /// País del usuario
        /// </summary>
        public string Pais { get; set; } = string.Empty;
        #endregion

        // Propiedades relativas a temas de seguridad

        /// <summary>
        /// Establece que el usuario no tendrá cuenta de acceso a Sage50.
        /// </summary>
        public bool SinCuenta { get; set; }

        /// <summary>
        /// Establece que el usuario tendrá Cuenta Sage en carencia de cuenta.
        /// El valor es correcto si y solo si:
        /// - se ha asignado a SinCuenta el valor Falso.
        /// </summary>
        public bool CarenciaCuenta { get; set; }

        /// <summary>
        /// Establece el nivel de acceso a otorgar al usuario
        /// </summary>
        public int Rol { get; set; }

        /// <summary>
        /// Evaluated once for each instance, when it is constructed, from the global
        /// wc_iniservidor. The trailing backslash lets EjecutarProceso_ParteComun build target
        /// paths by simple string concatenation.
        /// </summary>
        private readonly string _cRutaFotos = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"comunes\fotos\");

        #region Propiedades específicas para ejecutar la acción desde UsuariosBU

        /// <summary>
        /// Indica que se deben copiar los permisos desde el UsuarioOrigenPermisos
        /// </summary>
        public bool CopiarPermisos { get; set; } = true;

        /// <summary>
        /// Indica el codigo del usuario del que se deben copiar los permisos
        /// </summary>
        public string UsuarioOrigenPermisos { get; set; } = string.Empty;
        #endregion

        /// <summary>
        /// Evento de notificación de mensajes en pantalla principal de Usuarios1
        /// </summary>
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;
        /// <summary>
        /// Raised by LogProceso with each progress message, before that message is written to the
        /// log file. It is raised synchronously on the calling thread.
        /// </summary>
        protected internal delegate void _Mostrar_Progreso(string message);

        /// <summary>
        /// Raised by CopiarPermisosDeUsuario with an Asterisk icon after Sage Connect invitations
        /// have been handled. It asks the user to accept the invitations that were sent.
        /// </summary>
        protected internal event _Mostrar_Aviso _Mostrar_Aviso_Event;
        protected internal delegate void _Mostrar_Aviso(string message, MessageBoxIcon icon);

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public NuevoUsuarioBU()
        {
        }

        /// <summary>
        /// The three checks run in order before any network call: Email present, Email well formed,
        /// and Email not already linked within this IdSage50. Each failed check sets _Error_Message
        /// and returns false without touching the cloud.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task<bool> VincularCuenta() {
            if (string.IsNullOrEmpty(Email))
            {
                _Error_Message = "Para poder vincular Cuenta Sage debe informar casilla Email con un email válido.";
                return false;
            }                

            if (!FUNCTIONS._Validar_Email(Email, true))
            {
                _Error_Message = "El valor introducido en casilla Email no tiene un formato que se corresponde con una cuenta de email xxxxxxxxxxx@xxxxxxxxxxxx.xxx.";
                return false;
            }                

            if (this.ExisteCuentaSageVinculada(Email))
            {
                _Error_Message = $"La Cuenta Sage del Email {Email} ya está vinculada a un usuario de { EW_GLOBAL._GetVariable("wc_nameproducto")}, " +
                    $"{Environment.NewLine}no puede asignar una misma Cuenta Sage a varios usuarios.";
                return false;
            }
                

            // On success, the token, email and refresh token come from CloudIDSage50.Instance.
            // Name and surname from the cloud are used only where the locally typed value is blank
            // after trimming.
            if (await CloudIDSage50.Instance.LoginCloudId(Email.Trim(), this.NombrePersona.Trim(), this.Apellidos.Trim()))
            {
                _cuentaSageVinculada = true;
                this.IdCloudId = CloudIDSage50.Instance.GetIdentityToken();
                this.Email = CloudIDSage50.Instance.GetEmail();
                this.RefreshToken = CloudIDSage50.Instance.GetRefreshToken();
                this.Nombre = string.IsNullOrEmpty(this.NombrePersona.Trim())? CloudIDSage50.Instance.GetGivenName():this.NombrePersona.Trim();
                // Nombre and NombrePersona end up with the same value. For example, an empty
                // NombrePersona and a cloud given name "Ana" set both of them to "Ana".
                this.NombrePersona = this.Nombre;
                this.Apellidos = string.IsNullOrEmpty(this.Apellidos.Trim())? CloudIDSage50.Instance.GetFamilyName():this.Apellidos.Trim();
            }
            else
            {
                // The cloud error is normalised. Messages containing "Cancel", "denied" or
                // "cancelled" become an empty string, so the caller shows nothing. One known
                // connection message is replaced by a friendlier one, and any other text is passed
                // through unchanged.
                _Error_Message = CloudIDSage50.Instance.GetLastError();
                if (!string.IsNullOrEmpty(_Error_Message)) {
                    if (_Error_Message.Contains("Cancel") || _Error_Message.Contains("denied") || _Error_Message.Contains("cancelled"))
                    {
                        _Error_Message = "";
                    } else if(_Error_Message == "Imposible conectar con los servidores de CloudId. Compruebe su conexión a Internet.") {
                        _Error_Message = "No se puede vincular Cuenta Sage en estos momentos. Revise su conexión a internet y vuelva a intentarlo más tarde.";
                    }
                }                
                return false;
            }
            return true;
        }

        /// <summary>
        /// Indica si está vinculada la cuenta Sage del usuario
        /// </summary>
        public bool EstaVinculadaLaCuenta()
        {
            // Reflects only the outcome of the last successful VincularCuenta on this instance.
            // Nothing in this class ever sets it back to false.
            return _cuentaSageVinculada;
        }

        /// <summary>
        /// Método para validar la entrada de datos en paso1 de alta de nuevo usuario.
        /// </summary>
        /// <param name="callback">El mensaje a mostrar</param>
        public bool EsValidoParaAltaConfiguracion(Action<string> callback)
        {
            // Check for the first wizard step. Every failing rule adds one line, and the callback
            // gets one combined message, so all problems are shown together.
            string infobaloon = string.Empty;
            bool isNotValid = false;

            // A function (Rol other than 0) is required when the user will have an account or
            // already has one linked. Example: SinCuenta true, not linked and Rol 0 passes this
            // rule; SinCuenta false and Rol 0 fails it.
            if (
                (
                    !SinCuenta &&
                    !TipoDeUsuarioInformado()
                ) ||
                (
                    EstaLaCuentaSageVinculada() &&
                    !TipoDeUsuarioInformado()
                )
            )
            {
                isNotValid = true;
                infobaloon += "- Indique función en la empresa" + Environment.NewLine;
            }

            if (!NombrePersonaInformado())
            {
                isNotValid = true;
                infobaloon += "- Indique nombre de usuario" + Environment.NewLine;
            }

            if (isNotValid)
            {
                // The header is added only when at least one rule failed. On success the callback
                // is not invoked at all.
                infobaloon = "Imposible avanzar al siguiente paso." + Environment.NewLine + Environment.NewLine + infobaloon;
                callback?.Invoke(infobaloon);
            }

            return !isNotValid;
        }

        /// <summary>
        /// Método para validar la entrada de datos en paso2 de alta de nuevo usuario.
        /// </summary>
        /// <param name="callback">El mensaje a mostrar</param>
        [ExcludeFromCodeCoverage]
        public bool EsValidoParaAltaInicio(Action<string> callback)
        {
            // Check for the second step. It covers account linking, password, optional
            // strong-password rules and the recovery question. It does not check Codigo or Nombre.
            string infobaloon = string.Empty;
            bool isNotValid = false;

            // A linked account is demanded unless the user was marked as having no account
            // (SinCuenta) or as being in the grace state (CarenciaCuenta).
            if (
                !CarenciaCuenta &&
                !SinCuenta &&
                !EstaLaCuentaSageVinculada()
            )
            {
                isNotValid = true;
                infobaloon += "- Indique y vincule Cuenta Sage para el usuario" + Environment.NewLine;
            }

            // Fails when Password is blank or differs from Password2. The exact comparison is
            // case-sensitive.
            if (!PasswordValido())
            {
                isNotValid = true;
                infobaloon += "- Indique una contraseña para el usuario" + Environment.NewLine;
            }

            // The extra rules apply only when the global WL_STRONGPWD is true. Without it, any
            // non-blank matching password passes.
            if (UtilizarStrongPassword())
            {
                // Equality is checked first, so a password identical to Codigo gives only the
                // "igual" message. "Contains" is case-sensitive, and an empty Codigo is contained
                // in every string, so it always triggers the second message.
                if (this.Password.Equals(Codigo))
                {
                    isNotValid = true;
                    infobaloon += "- La constraseña no puede ser igual que el nombre de usuario" + Environment.NewLine;
                }
                else if (this.Password.Contains(this.Codigo)) {
                    isNotValid = true;
                    infobaloon += "- La constraseña no puede contener el nombre de usuario" + Environment.NewLine;
                }

                string errorMessage = string.Empty;
                // Length limits and the special-character requirement come from the Password
                // settings. The two literal true values require upper-case letters and digits. Any
                // reason for rejection is written into errorMessage and added to the list.
                if (!this.Password.__IsStrongPassword
                        (ref errorMessage,
                        brinoria.usuario.Password._Longitud_Minima,
                        brinoria.usuario.Password._Longitud_Maxima,
                        brinoria.usuario.Password._Requerir_Especiales,
                        true,   // true si se requiere mayúsculas
                        true,   // true si se requiere digitos numéricos
                        false))
                {
                    isNotValid = true;
                    infobaloon += "- " + errorMessage + Environment.NewLine;
                }

                // ValidezDias must lie within the configured minimum and maximum. Both limits are
                // inclusive, because only values strictly outside them fail.
                if (ValidezDias < brinoria.usuario.Password._Validez_Minima || ValidezDias > brinoria.usuario.Password._Validez_Maxima)
                {
                    isNotValid = true;
                    infobaloon += "- " + string.Format("La validez debe ser un valor comprendido entre {0} y {1}",
                        brinoria.usuario.Password._Validez_Minima, brinoria.usuario.Password._Validez_Maxima) + Environment.NewLine;
                }
            }

            if (!PreguntaRespuestaInformados())
            {
                isNotValid = true;
                infobaloon += "- Indique Pregunta y Respuesta para recuperación de contraseña" + Environment.NewLine;
            }

            if (isNotValid)
            {
                infobaloon = "Imposible avanzar al siguiente paso." + Environment.NewLine + Environment.NewLine + infobaloon;
                callback?.Invoke(infobaloon);
            }

            return !isNotValid;
        }

        /// <summary>
        /// Check used for the user-data screen. It adds the Codigo and Nombre checks and repeats
        /// the password, strong-password and recovery rules of EsValidoParaAltaInicio, but it does
        /// not check account linking.
        /// </summary>
        public bool EsValidoParaDatosUsuario(Action<string> callback)
        {
            string infobaloon = string.Empty;
            bool isNotValid = false;

            if (!CodigoDeUsuarioInformado())
            {
                isNotValid = true;
                infobaloon += "- Indique código de usuario" + Environment.NewLine;
            }

            if (!NombreUsuarioInformado())
            {
                isNotValid = true;
                infobaloon += "- Indique nombre de usuario" + Environment.NewLine;
            }

            if (!PasswordValido())
            {
                isNotValid = true;
                infobaloon += "- Indique una contraseña para el usuario" + Environment.NewLine;
            }

            if (UtilizarStrongPassword())
            {
                // Same order as in EsValidoParaAltaInicio. The "igual" case wins over "contiene",
                // and the whole block runs only while WL_STRONGPWD is on.
                if (this.Password.Equals(Codigo))
                {
                    isNotValid = true;
                    infobaloon += "- La constraseña no puede ser igual que el nombre de usuario" + Environment.NewLine;
                }
                else if (this.Password.Contains(this.Codigo))
                {
                    isNotValid = true;
                    infobaloon += "- La constraseña no puede contener el nombre de usuario" + Environment.NewLine;
                }

                string errorMessage = string.Empty;
                if (!this.Password.__IsStrongPassword
                        (ref errorMessage,
                        brinoria.usuario.Password._Longitud_Minima,
                        brinoria.usuario.Password._Longitud_Maxima,
                        brinoria.usuario.Password._Requerir_Especiales,
                        true,   // true si se requiere mayúsculas
                        true,   // true si se requiere digitos numéricos
                        false))
                {
                    isNotValid = true;
                    infobaloon += "- " + errorMessage + Environment.NewLine;
                }

                if (ValidezDias < brinoria.usuario.Password._Validez_Minima || ValidezDias > brinoria.usuario.Password._Validez_Maxima)
                {
                    isNotValid = true;
                    infobaloon += "- " + string.Format("La validez debe ser un valor comprendido entre {0} y {1}",
                        brinoria.usuario.Password._Validez_Minima, brinoria.usuario.Password._Validez_Maxima) + Environment.NewLine;
                }
            }

            if (!PreguntaRespuestaInformados())
            {
                isNotValid = true;
                infobaloon += "- Indique Pregunta y Respuesta para recuperación de contraseña" + Environment.NewLine;
            }

            if (isNotValid)
            {
                infobaloon = "Imposible avanzar al siguiente paso." + Environment.NewLine + Environment.NewLine + infobaloon;
                callback?.Invoke(infobaloon);
            }

            return !isNotValid;
        }

        /// <summary>
        /// Check for the personal-data screen. It combines the function rule of the first step with
        /// the account-linking rule of the second step, and it does not look at the password.
        /// </summary>
        public bool EsValidoParaDatosPersonales(Action<string> callback)
        {
            string infobaloon = string.Empty;
            bool isNotValid = false;

            if (
                    (
                        !SinCuenta &&
                        !TipoDeUsuarioInformado()
                    ) || 
                    (
                        EstaLaCuentaSageVinculada() &&
                        !TipoDeUsuarioInformado()
                    )
                )
            {
                isNotValid = true;
                infobaloon += "- Indique función en la empresa" + Environment.NewLine;
            }

            // The message differs from the second step's wording, but the condition is the same: a
            // linked account is needed unless SinCuenta or CarenciaCuenta is set.
            if (
                !CarenciaCuenta &&
                !SinCuenta &&
                !EstaLaCuentaSageVinculada()
            )
            {
                isNotValid = true;
                infobaloon += "- Vincule Cuenta Sage al usuario" + Environment.NewLine;
            }

            if (isNotValid)
            {
                infobaloon = "Imposible avanzar al siguiente paso." + Environment.NewLine + Environment.NewLine + infobaloon;
                callback?.Invoke(infobaloon);
            }

            return !isNotValid;
        }

        public bool ComprobacionesPrevias(Action<string> callback)
        {
            // Runs before the wizard starts. An internet connection is required first, so the
            // creator's rights are not checked while offline.
            if (!FUNCTIONS.InternetOk())
            {
                callback?.Invoke("No se puede crear usuario nuevo en estos momentos. Revise su conexión a internet y vuelva a intentarlo más tarde");
                return false;
            }

            // Creation is allowed for a super user, for a user with special option "0049", or on
            // the first run as SUPERVISOR. Any other current user gets the message and false.
            if (!EsElSupervisor() && !Usuario._This._Opcesp("0049") && !_PrimeraEjecucion)
            {
                callback?.Invoke("El usuario " + Usuario._This._Nombre + " no puede dar de alta usuarios, contacte con el usuario SUPERVISOR ya que es el único " +
                    "usuario que puede ejecutar dicho proceso.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Método que se encarga de ejecutar la creación del usuario.
        /// </summary>
        public bool Ejecutar(Action<string> callback)
        {
            // IsValid repeats the password checks at run time and adds the source-user rule.
            // Nothing is written or logged when it fails.
            if (!IsValid(callback))
            {
                return false;
            }

            LogProceso("Iniciando el proceso de alta de usuario en Sage50");
            bool wlOk = false;

            // A failure in the common part is kept, and the later steps are then skipped.
            wlOk = this.EjecutarProceso_ParteComun(callback);

            if (_PrimeraEjecucion)
            {
                wlOk = wlOk && this.EjecutarProceso_CrearRegistrosEnAccesogrup(callback);
            }
            else
            {
                wlOk = wlOk && this.EjecutarProceso_Permisos(callback);
            }

            if (wlOk)
            {
                this.LogProceso("Proceso completado");
            }
            else
            {
                this.LogProceso("Proceso completado con errores");
            }

            // The user data is sent even when the process ended with errors, so whatever was
            // written before the failure is also reported.
            S50UsersCollector usersCollector = new S50UsersCollector();
            usersCollector.EnviarDatosUsuarios();

            return wlOk;
        }

        /// <summary>
        /// Método para crear en todas las bases de datos donde tiene acceso el supervisor y en las todos los comunes un usuario nuevo que no existe
        /// </summary>
        public bool IniciarDefinicionDePermisos()
        {
            // Runs only when Codigo has no record yet. For an existing user it returns true
            // without writing anything and leaves _permisosCreados unchanged.
            if (!ewMante._ExisteRegistro<Usuario>(this.Codigo))
            {
                string sentencias = "";
                List<GrupoEmpresaItem> grupos = this.ObtenerListaDeGrupos();

                var c = new Criptografia();
                // The question and answer are encrypted once and reused for every group. The last
                // argument and the key are the same as in ActualizarDatosUsuarioEnTablaUsuarios,
                // so both paths store the same encrypted values.
                string preguntaEncriptada = c.EncriptaSimetricaAES(this.Pregunta, "<AES_KEY_PLACEHOLDER>", "", true);
                string respuestaEncriptada = c.EncriptaSimetricaAES(this.Respuesta, "<AES_KEY_PLACEHOLDER>", "", true);

                foreach (GrupoEmpresaItem g in grupos)
                {
                    sentencias += GetQueryActualizarDatosTablaUsuarioDelGrupo(g, preguntaEncriptada, respuestaEncriptada);
                }

                // All groups' upserts run as one batch. The UNIUSERS update that follows runs
                // whatever the batch returned, and its own result is not used here.
                bool salida = DB.SQLExec(sentencias);
                ActualizarTablaUniusers();
				
				// Recorded before permissions are copied, so Cancelar can still remove the
				// USUARIOS rows even if the copy below fails.
				this._permisosCreados = salida;
                // The copy from SUPERVISOR runs only if the batch succeeded. With inicial set to
                // true, no Sage Connect invitations are sent at this point.
                salida = salida && this.CopiarPermisosDeUsuario("SUPERVISOR", true);
                return salida;
            }

            return true;
        }

        /// <summary>
        /// Método para revertir la información en el caso de que el forms de devuelta de permisos se cierre sin realizar ninguna acción
        /// </summary>
        public bool Cancelar()
        {
            // Without _permisosCreados nothing is deleted and true is returned. This makes
            // repeated or early calls harmless.
            if (this._permisosCreados) {
                string sentencias = string.Empty;

                List<GrupoEmpresaItem> gruposEmpresa = this.ObtenerListaDeGrupos();
                foreach (GrupoEmpresaItem g in gruposEmpresa)
                {
                    // Per group, the ACCESOS and MENUS rows are removed from each fiscal-year
                    // database, and the user's rows are removed from the common database.
                    List<string> lstBbddEjercicios = g.Ejercicios.Select(e => e.Conexion).ToList();
                    sentencias += this.GetQueryDeleteTablaAsociadasUsuario(g.BaseDeDatos, lstBbddEjercicios, this.Codigo);
                }

                List<string> lstBbddComunes = GrupoEmpresa._DbComunesRealTodosGrupos();
                // UNIUSERS and ACCESOGRUP are cleared only when one single IDUSUARIO is found for
                // Codigo across all common databases. Otherwise only the per-group deletions run.
                if (this.ObtenerIdsUnificados(lstBbddComunes, this.Codigo, out string idUsuario, out string idSage50))
                {
                    sentencias += this.GetQueryBorrarUniusers(idUsuario, idSage50);
                    sentencias += this.GetQueryBorrarAccesoGrup(idSage50, this.Codigo);
                }
                
                // Every deletion runs in one batch. The return value is the batch result.
                return DB.SQLExec(sentencias);
            }
            return true;
        }

        /// <summary>
        /// Método para obtener el identificador de Sage50 y el identificador real de usuario a través de la primera base de datos de grupo disponible
        /// </summary>
        private bool ObtenerIdsUnificados(List<string> lstComunes, string codigoUsuario, out string idUsuario, out string idSage50)
        {
            // Both outputs start empty, so a false result always leaves them as empty strings.
            idUsuario = string.Empty;
            idSage50 = string.Empty;
            DataTable dtTabla = new DataTable();
            bool wlOk = false;

            if (DB.SQLExec(GetQueryObtenerIdUsuarioUnificado(lstComunes, codigoUsuario), ref dtTabla))
            {
                // The query groups by IDUSUARIO, so one row means every common database that holds
                // Codigo agrees on the same identifier. Two different identifiers give two rows
                // and the method fails.
                if (dtTabla.Rows.Count.Equals(1))
                {
                    idUsuario = Convert.ToString(dtTabla.Rows[0][0]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(idUsuario))
                    {
                        wlOk = true;
                    }
                }
            }
            if (!wlOk)
            {
                return false;
            }

            DataTable dtTablaIds = new DataTable();
            // The group code is read from the first common database name: four characters from
            // index 4 on. For example, "ABCD1234" gives "1234". A name shorter than eight
            // characters makes Substring throw.
            string grupo = lstComunes.First().Trim().Substring(4, 4);
            if (DB.SQLExec("SELECT IDSAGE50 FROM  " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
                           " WHERE CODIGO = '" + grupo + "' ", ref dtTablaIds) &&
                          (dtTablaIds.Rows.Count > 0))
            {
                // Only the first matching GRUPOSEMP row is used. With no matching row the method
                // returns false, even though idUsuario is already filled.
                idSage50 = Convert.ToString(dtTablaIds.Rows[0][0]).TrimEnd();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Obtener query para obtener ID real de usuario
        /// </summary>
        private string GetQueryObtenerIdUsuarioUnificado(List<string> lstComunes, string codigoUsuario)
        {
            string query = string.Empty;
            string union = "";
            // Builds one SELECT per common database and joins them with UNION. The outer GROUP BY
            // returns each distinct IDUSUARIO once, and NULL values are turned into '' first.
            query = "SELECT COALESCE(DATOS.IDUSUARIO,'') AS IDUSUARIO FROM (" + Environment.NewLine;
            foreach (string c in lstComunes)
            {
                query += union + Environment.NewLine + "  SELECT COALESCE(IDUSUARIO,'') AS IDUSUARIO FROM " + DB.SQLDatabaseReal(c, "USUARIOS") +
                      " WHERE CODIGO = " + DB.SQLString(codigoUsuario) + Environment.NewLine;
                // The separator is empty for the first SELECT and " UNION" for each later one. For
                // two databases A and B this gives "SELECT … A … UNION SELECT … B …".
                union = " UNION";
            }

            query += ") DATOS GROUP BY DATOS.IDUSUARIO; " + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Obtener query para borrar registros en unifusers
        /// </summary>
        private string GetQueryBorrarUniusers(string idUsuario, string idSage50)
        {
            // Deletes the UNIUSERS row that belongs to this user within the given IDSAGE50. Both
            // keys must match.
            return "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " WHERE IDUSUARIO = " + DB.SQLString(idUsuario) +
                    " AND IDSAGE50 = " + DB.SQLString(idSage50) + "; " + Environment.NewLine;
        }

        /// <summary>
        /// Obtener query para borrar registros en accesogrup
        /// </summary>
        private string GetQueryBorrarAccesoGrup(string idSage50, string codigoUsuario)
        {
            // Deletes all ACCESOGRUP rows of the user code within the given IDSAGE50, for every
            // group and module.
            return "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP") + " WHERE IDSAGE50 = " + DB.SQLString(idSage50) +
                    " AND USUARIO = " + DB.SQLString(codigoUsuario) + "; " + Environment.NewLine;
        }

        /// <summary>
        /// Obtener query para borrar registros en tablas asociadas a usuario en bbdd comunes y bbdd ejercicio
        /// </summary>
        private string GetQueryDeleteTablaAsociadasUsuario(string bbddComunes, IEnumerable<string> bbddEjercicios, string codigoUsuario)
        {
            string query = string.Empty;

            // Two deletions are written for each fiscal-year database.
            foreach (string ed in bbddEjercicios)
            {
                query += "DELETE FROM " + DB.SQLDatabaseReal(ed, "ACCESOS") + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " + Environment.NewLine;
                query += "DELETE FROM " + DB.SQLDatabaseReal(ed, "MENUS") + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " + Environment.NewLine;
            }

            // The user's rows are deleted from thirteen per-user tables in the common database.
            // For two fiscal years the whole script has 2×2 + 13 + 1 = 18 statements.
            List<string> lstTablasComunes = new List<string>() {
                "USRASIPATR",
                "USRDESKTOP",
                "USRHELP",
                "USRMENU",
                "USROPTIDEF",
                "USRBROWSER",
                "USROPCPANT",
                "OPCESPUS",
                "OPCINDUSER",
                "USRWIDGET",
                "USRDESKACC",
                "USRDESKADD",
                "FAVORITOS"
            };
            foreach (string tu in lstTablasComunes)
            {
                query += "DELETE FROM " + DB.SQLDatabaseReal(bbddComunes, tu) + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " + Environment.NewLine;
            }

            // The USUARIOS row is deleted last, after every table that refers to the user by code.
            query += "DELETE FROM " + DB.SQLDatabaseReal(bbddComunes, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(codigoUsuario) + "; " + Environment.NewLine;

            return query;
        }
        #region Privados para la ejecución

        /// <summary>
        /// Realizar los pasos comunes en el alta de usuario
        /// </summary>
        private bool EjecutarProceso_ParteComun(Action<string> callback)
        {
            #region Copiar foto
            // The photo is copied only when Foto points to an existing file. A blank or missing
            // path skips this part and leaves Foto as it is.
            if (!string.IsNullOrWhiteSpace(Foto) && File.Exists(Foto))
            {
                LogProceso("Copiando la foto del usuario al servidor");
                // Path.Combine gets one already-joined string here. The target is the photos
                // folder plus the source file name.
                string newFullPath = Path.Combine(this._cRutaFotos + Path.GetFileName(Foto));
                if (File.Exists(newFullPath))
                {
                    LogProceso("En el servidor ya existe una foto con el mismo nombre que la foto seleccionada, se le asignará un nombre automático.");
                    // When the name is already taken, the result of FUNCTIONS._Random_Asi(10, '0')
                    // is inserted between the file name and its extension. The file is still
                    // copied with overwrite allowed.
                    newFullPath = Path.Combine(this._cRutaFotos + Path.GetFileNameWithoutExtension(Foto) + FUNCTIONS._Random_Asi(10, '0') + Path.GetExtension(Foto));
                }

                // The comparison ignores case, so a photo already inside the photos folder is not
                // copied onto itself.
                if (Foto.Trim().ToUpper() != newFullPath.Trim().ToUpper())
                {
                    try
                    {
                        File.Copy(Foto, newFullPath, true);
                        // After a successful copy, Foto holds only the file name, and that name is
                        // what the USUARIOS upsert stores. When the copy fails, the error is only
                        // logged and Foto keeps the original full path.
                        Foto = Path.GetFileName(newFullPath);
                    }
                    catch (Exception ex)
                    {
                        this.LogProceso("No ha sido posible copiar la foto seleccionada al servidor.");
                        DB.Registrar_Error(ex);
                    }
                }
            }
            #endregion

            // The three writes run in a fixed order: USUARIOS, then UNIUSERS, then USRCONFIGINI.
            // The first failure returns false and skips the rest, so earlier writes stay in place.
            if (this.ActualizarDatosUsuarioEnTablaUsuarios())
            {
                LogProceso("Actualizados los datos del usuario en todos los grupos");
            }
            else {
                LogProceso("Se ha producido un error al actualizar los datos de usuario");
                return false;
            }
            if (this.ActualizarTablaUniusers())
            {
                LogProceso("Creado el registro de unificación de usuario");
            }
            else {
                LogProceso("Se ha producido un error al unificar los datos de usuario");
                return false;
            }
            if (this.ActualizarTablaUsrConfigIni())
            {
                LogProceso("Creado el registro de configuración de usuario");
            }
            else
            {
                LogProceso("Se ha producido un error al crear el registro de configuración de usuario");
                return false;
            }

            // The global wl_unificado is refreshed after the user is written, so it counts this
            // new user too.
            bool existenSinUnificar = CentroUsuarios.ExistenUsuariosSinUnificar();
            EW_GLOBAL._SetVariable("wl_unificado", !existenSinUnificar);

            return true;
        }

        /// <summary>
        /// Realizar pasos de operar sobre accesogrup del usuario nuevo
        /// </summary>
        private bool EjecutarProceso_CrearRegistrosEnAccesogrup(Action<string> callback)
        {
            // First-run path. It only grants full SEL_GRUPO access in ACCESOGRUP for every group
            // and copies no permissions.
            if (this.ActualizarTablaAccesogrup())
            {
                LogProceso("Creados los registros de acceso a grupos");
            }
            else
            {
                LogProceso("Se ha producido un error al crear los registros para el acceso a grupos");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both branches copy from UsuarioOrigenPermisos with inicial set to false. The difference
        /// is whether accesses are copied (CopiarPermisos) or only the pending Sage Connect
        /// invitations and the deny steps run.
        /// </summary>
        private bool EjecutarProceso_Permisos(Action<string> callback)
        {
            bool wlOk = true;

            if (this.CopiarPermisos)
            {
                wlOk = this.CopiarPermisosDeUsuario(this.UsuarioOrigenPermisos, false);
            }
            else
            {
                wlOk = this.CopiarPermisosDeUsuario(this.UsuarioOrigenPermisos, false, false);
            }

            return wlOk;
        }



        /// <summary>
        /// Acción para copiar los permisos existentes en otro usuario asignándolos al usuario que se está creando
        /// </summary>
        /// <param name="usuarioOrigen">El nombre del usuario del que copiar los permisos</param>
        /// <param name="inicial">Hay que copiar los permisos a varios grupos qeu se han de crear inicialmente</param>
        private bool CopiarPermisosDeUsuario(string usuarioOrigen, bool inicial, bool copiarPermisos = true)
        {
            // The source user's groups are read, and only rows with SEL set are kept. One access
            // descriptor is built per selected group, based on the default access data with the
            // source code filled in.
            DataTable gruposAccesibles = Usuario._This.ObtenerGruposTodos(usuarioOrigen);
            IAccesoMultigrupo daOrigen = Usuario._This.GetDatosAccesoPorDefecto();
            daOrigen.CodigoUsuario = usuarioOrigen;
            List<DataRow> listaRowGrupos = gruposAccesibles.AsEnumerable().Cast<DataRow>().Where(r => r.Field<bool>("SEL").Equals(true)).ToList();
            List<IAccesoMultigrupo> lstIAccesoMultigrupo = new List<IAccesoMultigrupo>();
            lstIAccesoMultigrupo.AddRange(Usuario._This.GenerarDatosAccesoDeGrupo(daOrigen, listaRowGrupos, false));
            bool existenNoCreadas = false;

            bool wlOk = true;
            if (copiarPermisos)
            {
                // For each group, the accesses are copied to a clone that carries the new code,
                // and full access is set at company and group level. Because of the &&, one
                // failure skips every later call for all remaining groups.
                foreach (IAccesoMultigrupo da in lstIAccesoMultigrupo)
                {
                    IAccesoMultigrupo daDestino = (IAccesoMultigrupo)da.Clone();
                    daDestino.CodigoUsuario = this.Codigo;
                    wlOk = wlOk && Usuario._This._Copiar_Accesos(da, daDestino);
                    wlOk = wlOk && Usuario._This.EstablecerNivelAccesoEmpresa(daDestino, (int)Usuarios.UsuarioNivelAcceso.Completo);
                    wlOk = wlOk && Usuario._This.EstablecerNivelAccesoGrupo(daDestino, (int)Usuarios.UsuarioNivelAcceso.Completo);
                }
            }

            // Invitations are handled only after creation (not inicial) and only for a user with a
            // linked account.
            if (!inicial && _cuentaSageVinculada)
            {
                if (!copiarPermisos && SXPInvitacionesPendientes.Instancia.TieneInvitaciones)
                {
                    ISXPUsuarioBU sxpUsuarioBU = new SXPUsuarioBU();
                    // ObtenerYLimpiar empties the pending list, so a failed invitation is not
                    // retried. Each failure is logged and recorded, and the loop continues.
                    foreach (var entry in SXPInvitacionesPendientes.Instancia.ObtenerYLimpiar())
                    {
                        try
                        {
                            // The async call runs on a pool thread and the code blocks until it
                            // finishes. Its continuation therefore does not need the calling
                            // thread.
                            string idInvitacion = Task.Run(() =>
                                sxpUsuarioBU.CrearInvitacionSageConnect(entry.Key.CodigoUsuario, entry.Value)
                            ).GetAwaiter().GetResult();
                            if (!string.IsNullOrWhiteSpace(idInvitacion))
                            {
                                LogProceso($"Creada invitación SXP para usuario {entry.Key.CodigoUsuario} en empresa {entry.Key.CodigoEmpresa}");
                            }
                        }
                        catch (Exception exInvitacion)
                        {
                            LogProceso($"Error al crear invitación SXP para usuario {entry.Key.CodigoUsuario} en empresa {entry.Key.CodigoEmpresa}: {exInvitacion.Message}");
                            DB.Registrar_Error(exInvitacion);
                        }
                    }

                    // The notice is raised whenever there were pending invitations, even if each
                    // creation failed.
                    _Mostrar_Aviso_Event?.Invoke(
                        "Para que el usuario pueda disfrutar de las funcionalidades de Sage Connect " +
                        "debe aceptar la invitación que se ha enviado al email configurado como Cuenta Sage del usuario. " +
                        "Es importante que se acepte la invitación recibida para cada empresa configurada " +
                        "a la mayor brevedad posible para poder completar el proceso satisfactoriamente",
                        MessageBoxIcon.Asterisk);
                }
                else if (copiarPermisos)
                {
                    // The descriptors are grouped by common database. The first descriptor of each
                    // group serves as the template for every company of that group.
                    var gruposAGenerar = lstIAccesoMultigrupo.GroupBy(a => a.BaseDeDatosComunes);
                    foreach (var g in gruposAGenerar)
                    {
                        GrupoEmpresaItem gei = new GrupoEmpresaItem(g.Key);
                        // Only companies where the new user already has a level above Denegado get
                        // an invitation, and only if the source user has Sage Connect access
                        // there.
                        var codigosALaEmpresaConAcceso = gei.ObtenerUsuarios().Where(u => u.Codigo.Equals(this.Codigo) && u.Nivel > (int)Usuarios.UsuarioNivelAcceso.Denegado);
                        foreach (UsuarioItem d in codigosALaEmpresaConAcceso)
                        {
                            IAccesoMultigrupo daDestino = (IAccesoMultigrupo)g.First().Clone();
                            daDestino.CodigoUsuario = this.Codigo;
                            daDestino.CodigoEmpresa = d.Empresa;
                            ISXPUsuarioBU sxpUsuarioBU = new SXPUsuarioBU();
                            if (sxpUsuarioBU.UsuarioTieneAccesoSageConnect(usuarioOrigen, d.Empresa, daDestino))
                            {
                                try
                                {
                                    string idInvitacion = Task.Run(() =>
                                        sxpUsuarioBU.CrearInvitacionSageConnect(this.Codigo, daDestino)
                                    ).GetAwaiter().GetResult();
                                    if (!string.IsNullOrWhiteSpace(idInvitacion))
                                    {
                                        // Set when at least one invitation returned an identifier.
                                        // The notice below is shown only in that case.
                                        existenNoCreadas = true;
                                        LogProceso($"Creada invitación SXP para usuario {this.Codigo} en empresa {daDestino.CodigoEmpresa}");
                                    }
                                }
                                catch (Exception exInvitacion)
                                {
                                    LogProceso($"Error al crear invitación SXP para usuario {this.Codigo} en empresa {daDestino.CodigoEmpresa}: {exInvitacion.Message}");
                                    DB.Registrar_Error(exInvitacion);
                                }
                            }
                        }
                    }
                    if (existenNoCreadas)
                    {
                        _Mostrar_Aviso_Event?.Invoke(
                            "Para que el usuario pueda disfrutar de las funcionalidades de Sage Connect " +
                            "debe aceptar la invitación que se ha enviado al email configurado como Cuenta Sage del usuario. " +
                            "Es importante que se acepte la invitación recibida para cada empresa configurada " +
                            "a la mayor brevedad posible para poder completar el proceso satisfactoriamente",
                            MessageBoxIcon.Asterisk);
                    }
                }
            }

            // Both tables are re-read after the copy. When their row counts differ, some groups of
            // the source user are not authorized.
            DataTable gruposAutorizados = Usuario._This.ObtenerGruposConAcceso(usuarioOrigen);
            gruposAccesibles = Usuario._This.ObtenerGruposTodos(usuarioOrigen);
            if (gruposAccesibles.Rows.Count != gruposAutorizados.Rows.Count)
            {
                List<DataRow> listaRowGruposAutorizados = gruposAutorizados.AsEnumerable().Cast<DataRow>().ToList();
                List <DataRow> listaRowGruposNoAutorizados = new List<DataRow>();
                foreach(DataRow row in gruposAccesibles.Rows)
                {
                    // The code from the authorized table is trimmed at the end before it is
                    // compared, while the code from the full table is compared as it is.
                    if(!listaRowGruposAutorizados.Any(rca => rca.Field<string>("CODIGO")
                                                            .TrimEnd().Equals(row.Field<string>("CODIGO"))))
                    {
                        listaRowGruposNoAutorizados.Add(row);
                    }
                }

                // For each group the source user cannot access, the new user gets Denegado at
                // group level. The results of these calls do not change the return value.
                foreach (IAccesoMultigrupo acceso in Usuario._This.GenerarDatosAccesoDeGrupo(daOrigen, listaRowGruposNoAutorizados, false).ToList())
                {
                    acceso.CodigoUsuario = this.Codigo;
                    Usuario._This.EstablecerNivelAccesoGrupo(acceso, (int)Usuarios.UsuarioNivelAcceso.Denegado);
                }
            }

            // Companies without access inside otherwise authorized groups are also set to Denegado
            // for the new user. The descriptor of the matching group is changed in place.
            var gruposAutorizadosEmpresaDiferente = Usuario._This.ObtenerColeccionEmpresasSinAccesoEnGruposConAcceso(usuarioOrigen);

            if (gruposAutorizadosEmpresaDiferente.Any())
            {
                foreach (var empresaSinAcceso in gruposAutorizadosEmpresaDiferente)
                {
                    IAccesoMultigrupo daDestino = lstIAccesoMultigrupo.Where(a => a.CodigoGrupo.Equals(empresaSinAcceso.CodigoGrupo)).FirstOrDefault();
                    daDestino.CodigoUsuario = this.Codigo;
                    daDestino.CodigoEmpresa = empresaSinAcceso.CodigoEmpresa;
                    Usuario._This.EstablecerNivelAccesoEmpresa(daDestino, (int)Usuarios.UsuarioNivelAcceso.Denegado);
                }
            }

            // Only the copy loop decides the result. The invitation and deny steps are not part of
            // it.
            return wlOk;
        }

        /// <summary>
        /// Obtiene la lista de grupos existente
        /// </summary>
        private List<GrupoEmpresaItem> ObtenerListaDeGrupos()
        {
            List<GrupoEmpresaItem> grupos = new List<GrupoEmpresaItem>();
            // One GrupoEmpresaItem is built per common database name, in the order the list
            // returns them. An empty list gives an empty result.
            List<string> lstBbddComunes = GrupoEmpresa._DbComunesRealTodosGrupos();
            string bbddComunesActual = DB.DbComunes;

            if (lstBbddComunes.Any())
            {
                lstBbddComunes.ForEach(grp =>
                {
                    grupos.Add(new GrupoEmpresaItem(grp));
                });
            }

            return grupos;
        }

        /// <summary>
        /// Actualiza la tabla de Usuarios agrega los datos del usuario al alta
        /// </summary>
        private bool ActualizarDatosUsuarioEnTablaUsuarios()
        {
            // Upserts the user in every group's USUARIOS table as one batch and commits or rolls
            // back on the shared DB connection.
            List<GrupoEmpresaItem> grupos = ObtenerListaDeGrupos();

            string sentencias = string.Empty;

            var c = new Criptografia();

            string preguntaEncriptada = c.EncriptaSimetricaAES(this.Pregunta, "<AES_KEY_PLACEHOLDER>", "", true);
            string respuestaEncriptada = c.EncriptaSimetricaAES(this.Respuesta, "<AES_KEY_PLACEHOLDER>", "", true);

            // A blank Nombre falls back to NombrePersona before any SQL is built, so the stored
            // display name is never blank when a personal name exists.
            if (string.IsNullOrWhiteSpace(this.Nombre))
            {
                this.Nombre = this.NombrePersona;
            }

            foreach (GrupoEmpresaItem g in grupos)
            {
                LogProceso(string.Format("Preparando la creación del usuario {0} en el grupo {1} ", Codigo, g));
                sentencias += GetQueryActualizarDatosTablaUsuarioDelGrupo(g, preguntaEncriptada, respuestaEncriptada);
            }

            bool salida = false;
            try
            {
                // Commit on success and rollback on failure. An exception is recorded and rolled
                // back, and then false is returned.
                salida = DB.SQLExec(sentencias);
                if (salida)
                    DB.SQLCommit();
                else
                    DB.SQLRollback();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                DB.SQLRollback();
            }

            return salida;
        }

        /// <summary>
        /// Returns query para insertar en tabla usuarios en base de datos comunes
        /// </summary>
        private string GetQueryActualizarDatosTablaUsuarioDelGrupo(GrupoEmpresaItem grupo, string preguntaEncriptada, string respuestaEncriptada)
        {
            // The password goes through Usuario._This.TrataPassword before storage, and FECHAPWD
            // is set to today only when strong passwords are enforced.
            string clave = Usuario._This.TrataPassword(this.Password);
            string licencia = FUNCTIONS._Codigo_Licencia().Trim();
            string nombreGrupo = grupo.Nombre.Trim();
            // The creation time is formatted with the current culture. The same string feeds both
            // CREATED and the SHA-1 VALIDCHECK, so the two stay consistent. Each group gets its
            // own timestamp.
            string created = Convert.ToString(DateTime.Now);
            string validcheck = FUNCTIONS._SHA1(licencia + grupo.BaseDeDatos + Codigo + created);

            // Update when Codigo already exists and insert otherwise. The update leaves VISIBLE,
            // VALIDCHECK and CREATED unchanged. CLOUDID is always the opposite of SINCUENTA.
            return "IF EXISTS " + Environment.NewLine +
                    "      (SELECT CODIGO FROM " + DB.SQLDatabaseReal(grupo.BaseDeDatos, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(this.Codigo) + " )" + Environment.NewLine +
                    "BEGIN " + Environment.NewLine +
                    "      UPDATE " + DB.SQLDatabaseReal(grupo.BaseDeDatos, "USUARIOS") + " SET " + Environment.NewLine +
                        "      NOMBRE = " + DB.SQLString(this.Nombre) + ",CLAVE = " + DB.SQLString(clave) + ",PREGUNTA = " + DB.SQLString(preguntaEncriptada) +
                        ",RESPUESTA = " + DB.SQLString(respuestaEncriptada) + ",FECHAPWD = " + (UtilizarStrongPassword() ? DB.SQLString(DateTime.Today) : "NULL") +
                        ",VALIDEZPWD = " + DB.SQLString(this.ValidezDias) + ",NOMBREPER = " + DB.SQLString(this.NombrePersona) +
                        ",APELLIDOS = " + DB.SQLString(this.Apellidos) + ",TELEFONO = " + DB.SQLString(this.Telefono) +
                        ",FOTO = " + DB.SQLString(this.Foto) + ",IDUSUARIO = " + DB.SQLString(this.IdUsuario) +
                        ",DIRECCION = " + DB.SQLString(this.Direccion) + ",CODPOST = " + DB.SQLString(this.CodPostal) +
                        ",POBLACION = " + DB.SQLString(this.Poblacion) + ",PROVINCIA = " + DB.SQLString(this.Provincia) +
                        ",PAIS = " + DB.SQLString(this.Pais) + ",SINCUENTA = " + DB.SQLString(SinCuenta) + ",CLOUDID = " + DB.SQLString(!SinCuenta) + " " + Environment.NewLine +
                    "      WHERE CODIGO =  " + DB.SQLString(Codigo) + " " + Environment.NewLine +
                    "END " + Environment.NewLine +
                    "ELSE " + Environment.NewLine +
                    "BEGIN " + Environment.NewLine +
                    "      INSERT INTO " + DB.SQLDatabaseReal(grupo.BaseDeDatos, "USUARIOS") + "" +
                        "          (CODIGO, NOMBRE, CLAVE, PREGUNTA, RESPUESTA, FECHAPWD, VALIDEZPWD, NOMBREPER, APELLIDOS, TELEFONO, FOTO, " +
                        "IDUSUARIO, DIRECCION, CODPOST, POBLACION, PROVINCIA, PAIS, SINCUENTA, CLOUDID, VISIBLE, VALIDCHECK, CREATED) " + Environment.NewLine +
                    "      VALUES (" + DB.SQLString(Codigo) + ", " + DB.SQLString(this.Codigo) + "," + DB.SQLString(clave) + "," + DB.SQLString(preguntaEncriptada) +
                        "," + DB.SQLString(respuestaEncriptada) + "," + (UtilizarStrongPassword() ? DB.SQLString(DateTime.Today) : "NULL") + "," + DB.SQLString(this.ValidezDias) +
                        "," + DB.SQLString(this.NombrePersona) + "," + DB.SQLString(this.Apellidos) + "," + DB.SQLString(this.Telefono) + "," + DB.SQLString(this.Foto) +
                        "," + DB.SQLString(this.IdUsuario) + "," + DB.SQLString(this.Direccion) + "," + DB.SQLString(this.CodPostal) + "," + DB.SQLString(this.Poblacion) +
                        "," + DB.SQLString(this.Provincia) + "," + DB.SQLString(this.Pais) + "," + DB.SQLString(SinCuenta) + "," + DB.SQLString(!SinCuenta) + ", " + DB.SQLString(true) + ", " + DB.SQLString(validcheck) + ", " + DB.SQLString(created) + ") " + Environment.NewLine +
                    "END; " + Environment.NewLine;
        }

        /// <summary>
        /// Actualiza la tabla UNIUSERS con los datos del usuario
        /// </summary>
        private bool ActualizarTablaUniusers()
        {
            // Without a linked account the Email property itself is cleared, so any later reader
            // of this instance sees an empty Email.
            if(!_cuentaSageVinculada)
            {
                this.Email = "";
            }

            // Upsert keyed on IDSAGE50 plus IDUSUARIO. An existing row gets new IDCLOUDID, EMAIL
            // and ROL values.
            return DB.SQLExec("IF NOT EXISTS " + Environment.NewLine +
                              "      (SELECT IDUSUARIO FROM  " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " " + Environment.NewLine +
                              "              WHERE IDSAGE50 =  " + DB.SQLString(IdSage50) + " " + Environment.NewLine +
                              "              AND IDUSUARIO = " + DB.SQLString(IdUsuario) + " ) " + Environment.NewLine +
                              "BEGIN " + Environment.NewLine +
                              "       INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " (IDSAGE50, IDUSUARIO, IDCLOUDID, EMAIL, ROL) " + Environment.NewLine +
                              "       VALUES(" + DB.SQLString(IdSage50) + ", " +
                              "           " + DB.SQLString(IdUsuario) + ", " +
                              "           " + DB.SQLString(IdCloudId) + ", " +
                              "           " + DB.SQLString(Email) + ", " +
                              "           " + DB.SQLString(Rol) + ") " + Environment.NewLine +
                              "END " + Environment.NewLine +
                              "ELSE " + Environment.NewLine +
                              "BEGIN " + Environment.NewLine +
                              "       UPDATE " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " " + Environment.NewLine +
                              "       SET IDCLOUDID = " + DB.SQLString(IdCloudId) + ", " +
                              "            EMAIL = " + DB.SQLString(Email) + ", " +
                              "            ROL = " + DB.SQLString(Rol) + " " + Environment.NewLine +
                              "       WHERE IDSAGE50 = " + DB.SQLString(IdSage50) + " " + Environment.NewLine +
                              "       AND IDUSUARIO = " + DB.SQLString(IdUsuario) + "; " + Environment.NewLine +
                              "END; " + Environment.NewLine);
        }

        /// <summary>
        /// Actualiza la tabla USRCONFIGINI con los datos de Nombre de persona física seleccionado.
        /// </summary>
        private bool ActualizarTablaUsrConfigIni()
        {
            DataTable datosUSRConfig = new DataTable();
            // The rows to copy come from the user currently logged in (wc_usuario), not from
            // UsuarioOrigenPermisos. If that user has no IDUSUARIO, the lookup uses an empty
            // string.
            string idUsuarioActual = ObtenerIdUsuarioConfigINI(EW_GLOBAL._GetVariable("wc_usuario").ToString());
          
            // Reads every configuration value of the current user within this IdSage50. Each row
            // found becomes one insert for the new user.
            DB.SQLExec(" SELECT IDCONFIGINI, VALOR FROM  " + DB.SQLDatabase("ZALLAVIASYS", "USRCONFIGINI") + " " + Environment.NewLine +
                        " WHERE IDSAGE50 =  " + DB.SQLString(this.IdSage50) + " " + Environment.NewLine +
                        " AND IDUSUARIO = " + DB.SQLString(idUsuarioActual) + "  ",
                        ref datosUSRConfig);

            foreach(DataRow datosAInsertar in datosUSRConfig.Rows)
            {
                // The statement is parameterized. Each row is inserted without first checking
                // whether the new user already has that IDCONFIGINI.
                string queryInsertUSRCONFIGINI =
                      $"INSERT INTO {DB.SQLDatabase("ZALLAVIASYS", "USRCONFIGINI")}\r\n" +
                        @"                                        (IDUSUARIO, IDSAGE50, IDCONFIGINI, VALOR)
                                        VALUES (@idusuario, @idsage50, @idconfigini, @valor)";

                string idConfigini = datosAInsertar["IDCONFIGINI"].ToString().Trim();
                string valorConfigini = datosAInsertar["VALOR"].ToString().Trim();

                //Se pregunta por el ID 9 original de USRCONFIGINI (IDCONFIGINI=9 IDENTIFICACION	-Identificación de usuario en TPV que aparece en pantalla principal)
                //y no por el nuevo ID 18 (IDENTIFICACION	-FOTO, NOMBRE, APELLIDOS) porque en el proceso de firma con xades no se pasaban los parametros correctamente y el nombre del fichero se guardaba en la BD
                if (idConfigini == "9")
                {
                    valorConfigini = this.Nombre;
                }

                // IDCONFIGINI is bound as Int from its trimmed text form, and the other values as
                // NVarChar.
                List<DB.QueryParams> queryparams = new List<DB.QueryParams>()
                {
                    new DB.QueryParams("@idusuario",this.IdUsuario,System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@idsage50",this.IdSage50,System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@idconfigini",idConfigini,System.Data.SqlDbType.Int),
                    new DB.QueryParams("@valor",valorConfigini,System.Data.SqlDbType.NVarChar)
                };
                DB.SQLExecParams(queryInsertUSRCONFIGINI, queryparams);      
            }

            return true;
        }

        /// <summary>
        /// Looks up the IDUSUARIO of a user code in the USUARIOS table of the COMUNES alias. It
        /// returns an empty string when no row is found, and otherwise the trimmed value of the
        /// first row.
        /// </summary>
        private string ObtenerIdUsuarioConfigINI(string tcUsuario)
        {
            string query = $@"
            SELECT IDUSUARIO 
            FROM {DB.SQLDatabase("COMUNES", "USUARIOS")}
            WHERE codigo = @usuario";

            List<DB.QueryParams> queryParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@usuario",tcUsuario,System.Data.SqlDbType.NVarChar)
            };

            DataTable dtUsuario = new DataTable();
            DB.SQLExecParams(query, ref dtUsuario, queryParams, 0, false);

            if (dtUsuario == null || dtUsuario.Rows.Count <= 0)
                return string.Empty;

            return Convert.ToString(dtUsuario.Rows[0]["IDUSUARIO"]).Trim();
        }

        /// <summary>
        /// Actualiza la tabla ACCESOGRUP con los datos de Administrador de todos los grupos
        /// </summary>
        private bool ActualizarTablaAccesogrup()
        {
            // Builds one upsert per group with full access and runs them all as a single batch.
            List<GrupoEmpresaItem> grupos = ObtenerListaDeGrupos();

            string sentencias = string.Empty;

            foreach (GrupoEmpresaItem g in grupos)
            {
                sentencias += GetQueryEstablecerNivelAccesoEnAccesogrup(g, (int)Usuarios.UsuarioNivelAcceso.Completo);
            }

            return DB.SQLExec(sentencias);
        }

        /// <summary>
        /// Get query para establecer el acceso a acceso grupo
        /// </summary>
        private string GetQueryEstablecerNivelAccesoEnAccesogrup(GrupoEmpresaItem grupo, int nuevoNivelAcceso)
        {
            // SUPERVISOR always gets Completo, whatever level was passed in.
            if (Codigo.Equals("SUPERVISOR"))
            {
                nuevoNivelAcceso = (int)Usuarios.UsuarioNivelAcceso.Completo;
            }

            // Upsert on USUARIO, GRUPO and MODULO = 'SEL_GRUPO'. A new row also stores the current
            // IdSage50.
            return "IF EXISTS " + Environment.NewLine +
                    "      (SELECT NIVEL FROM ZALLAVIASYS..ACCESOGRUP " + Environment.NewLine +
                            "              WHERE USUARIO = " + DB.SQLString(this.Codigo) + " " + Environment.NewLine +
                            "                    AND GRUPO = '" + grupo.Codigo + "'  " + Environment.NewLine +
                            "                    AND MODULO = 'SEL_GRUPO' ) " + Environment.NewLine +
                    "BEGIN " + Environment.NewLine +
                    string.Format("      UPDATE ZALLAVIASYS..ACCESOGRUP SET NIVEL = {0} ", nuevoNivelAcceso) + Environment.NewLine +
                            "          WHERE USUARIO = " + DB.SQLString(this.Codigo) + " " + Environment.NewLine +
                            "          AND GRUPO = '" + grupo.Codigo + "' " + Environment.NewLine +
                            "          AND MODULO = 'SEL_GRUPO' " + Environment.NewLine +
                    "END " + Environment.NewLine +
                    "ELSE " + Environment.NewLine +
                    "BEGIN " + Environment.NewLine +
                    "      INSERT INTO ZALLAVIASYS..ACCESOGRUP (IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL) " + Environment.NewLine +
                    string.Format("      VALUES ('{0}','{1}','SEL_GRUPO',{2},{3}) ", this.IdSage50, grupo.Codigo, DB.SQLString(this.Codigo), nuevoNivelAcceso) + Environment.NewLine +
                    "END; ";
        }
        #endregion

        #region Métodos privados de información de datos
        /// <summary>
        /// True when Codigo contains at least one non-whitespace character.
        /// </summary>
        private bool CodigoDeUsuarioInformado()
        {
            return !string.IsNullOrWhiteSpace(Codigo);
        }
        private bool NombreUsuarioInformado()
        {
            return !string.IsNullOrWhiteSpace(Nombre);
        }
        private bool NombrePersonaInformado()
        {
            return !string.IsNullOrWhiteSpace(NombrePersona);
        }
        /// <summary>
        /// Both the question and the answer must be non-blank. One blank field is enough to fail.
        /// </summary>
        private bool PreguntaRespuestaInformados()
        {
            return !(string.IsNullOrWhiteSpace(Pregunta) || string.IsNullOrWhiteSpace(Respuesta));
        }
        private bool TengoPasswordInformado()
        {
            return !string.IsNullOrWhiteSpace(Password);
        }
        /// <summary>
        /// Exact, case-sensitive comparison. Two empty strings count as matching, so it is combined
        /// with TengoPasswordInformado.
        /// </summary>
        private bool LosPasswordsCoinciden()
        {
            return Password.Equals(Password2);
        }
        private bool EsElSupervisor()
        {
            // Reads the logged-in user's super-user flag, not the flag of the user being created.
            return Usuario._This._IsSuperUser;
        }
        private bool PasswordValido()
        {
            return TengoPasswordInformado() && LosPasswordsCoinciden();
        }

        #endregion
        #region Otros métodos privados
        /// <summary>
        /// Final check before Ejecutar. It stops at the first failing rule and sends only that
        /// message, unlike the step checks, which collect every message.
        /// </summary>
        private bool IsValid(Action<string> callback)
        {
            if (!TengoPasswordInformado())
            {
                callback?.Invoke("El password no puede estar en blanco");
                return false;
            }
            if (!LosPasswordsCoinciden())
            {
                callback?.Invoke("Los passwords no coinciden");
                return false;
            }
            // A source user is needed only when permissions are copied and this is not the first
            // run as SUPERVISOR.
            if (!_PrimeraEjecucion && CopiarPermisos && string.IsNullOrWhiteSpace(UsuarioOrigenPermisos))
            {
                callback?.Invoke("El usuario del que copiar los permisos no está definido");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Comprueba si está vinculada la cuenta Sage del usuario
        /// </summary>
        private bool EstaLaCuentaSageVinculada()
        {
            return this._cuentaSageVinculada.Equals(true);
        }

        /// <summary>
        /// Comprueba si se ha informado función para el nuevo usuario
        /// </summary>
        private bool TipoDeUsuarioInformado()
        {
            // Rol 0 means no function was chosen, and any other value counts as chosen.
            return !this.Rol.Equals(0);
        }

        /// <summary>
        /// Comprueba si en la configuración global de empresa (permisos) está activa la opción para exigir StrongPassword
        /// </summary>
        public bool UtilizarStrongPassword()
        {
            // Reads the global WL_STRONGPWD with false as the default, so strong-password rules
            // are off when the variable is absent.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STRONGPWD", false));
        }

        /// <summary>
        /// Comprueba si ya existe una cuenta Sage vinculada al email seleccionado
        /// </summary>
        private bool ExisteCuentaSageVinculada(string mail)
        {
            DataTable dt = new DataTable();
            DB.SQLExec(" SELECT COUNT(*) AS TOTAL " +
                          " FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") +
                          " WHERE LOWER(EMAIL) = " + DB.SQLString(mail.ToLower()) +
                          " AND IDSAGE50 = " + DB.SQLString(IdSage50)
                          , ref dt);

            // A missing table, no rows or a zero count all mean that the address is not linked
            // yet.
            if (dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["TOTAL"])>0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gestionar la notificación del progreso de la ejecución del proceso
        /// </summary>
        private void LogProceso(string mensaje)
        {
            // The UI is notified first. The file path is computed only on the first call, and then
            // the message is appended to it.
            this._Mostrar_Progreso_Async?.Invoke(mensaje);

            if (string.IsNullOrEmpty(this.LogFile))
            {
                this.LogFile = this.FicheroDeLog_ObtenerRuta();
            }
            this.SaveLogToFile(this.LogFile, mensaje);
        }

        /// <summary>
        /// Añadir una línea al fichero para tener un registro en disco de toda la operativa y poder revisar errores si se produjeran
        /// </summary>
        private void SaveLogToFile(string fichero, string mensaje)
        {
            try
            {
                // Multi-line messages are split on Environment.NewLine, and blank lines are
                // dropped. The file is opened in append mode once per line and written in
                // ISO-8859-1.
                string[] lineas = mensaje.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach(string linea in lineas)
                {
                    if (!string.IsNullOrWhiteSpace(linea))
                    {
                        using (StreamWriter sw = new StreamWriter(File.Open(fichero, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
                        {
                            sw.WriteLine("{0}", linea);
                        }
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Write errors are recorded and not rethrown, so a logging failure never stops the
                // user creation.
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Obtenemos la ruta para el fichero de log, que siempre se generará con la misma ruta, para poderlo consultar posteriormente
        /// </summary>
        private string FicheroDeLog_ObtenerRuta()
        {
            // The log goes into a LOGS folder under the server path from wc_iniservidor, which is
            // created if missing. The name has the form log_alta_usuario_<Codigo>_<yyyyMMdd>.txt,
            // so every run for the same code on the same day appends to one file.
            string rutaServidor = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            string nombreFichero = $"log_alta_usuario_{this.Codigo}_{DateTime.Today:yyyyMMdd}.txt";
            string ruta = Path.Combine(rutaServidor, "LOGS");
            if (!Directory.Exists(ruta))
            {
                Directory.CreateDirectory(ruta);
            }
            ruta = Path.Combine(ruta, nombreFichero);

            return ruta;
        }

        #endregion
    }
}
