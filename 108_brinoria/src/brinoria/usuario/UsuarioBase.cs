namespace brinoria.usuario
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Web.Script.Serialization;
    using System.Linq;
    using brinoria.usuario.interficies;
    using brinoria.empresa;
    using brinoria.usuario.Clases;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.db;
    using brinoria.usuario.Forms;
    using brinoria.@global;
    using brinoria.botones;



    /// <summary>
    /// Clase que representa a un Usuario
    /// </summary>
    public partial class Usuario : ewMante, IManteEntidadComunicados, IUsuario
    {
        /// <summary>
        /// Obtiene la sentencia de actualización de la Clave, Pregunta, Respuesta de un usuario.
        /// Partimos que el usuario existe en todos los grupos empresa A y B.
        /// </summary>
        /// <param name="comunesOrigen">Base de Datos COMUNES del grupo Origen</param>
        /// <param name="comunesDestino">Base de Datos COMUNES del grupo destino</param>
        /// <param name="codigoUsuario">Código del usuario que se copiaran los datos en comunes.USUARIOS</param>
        /// <returns>Sentencia de actualización generada</returns>
        private string GetQueryCopiarPasswordEntreGrupos(string comunesOrigen, string comunesDestino, string codigoUsuario)
        {
            //Actualizar Usuario comunes con le password del grupo A en el grupo B
            string sentenciaComunesUpdate = "UPDATE A SET A.CLAVE = B.CLAVE, A.PREGUNTA = B.PREGUNTA, A.RESPUESTA = B.RESPUESTA, A.FECHAPWD = B.FECHAPWD, A.ValidezPwd = B.ValidezPwd, A.oldPwds = B.oldPwds, A.sinCuenta = B.sinCuenta, A.cloudId = B.cloudId " + Environment.NewLine;
            // The derived table B reads the row of the same user code from the origin COMUNES. If
            // that user has no row there, no destination row is updated.
            sentenciaComunesUpdate += $"FROM {DB.SQLDatabaseReal(comunesDestino, "USUARIOS")} A, " + Environment.NewLine
                    + $"(SELECT CLAVE, PREGUNTA, RESPUESTA, FECHAPWD, ValidezPwd, oldPwds, sinCuenta, cloudId FROM {DB.SQLDatabaseReal(comunesOrigen, "USUARIOS")} WHERE CODIGO = {DB.SQLString(codigoUsuario)}) AS B " + Environment.NewLine
                    + $"WHERE A.CODIGO = {DB.SQLString(codigoUsuario)}; " + Environment.NewLine;

            // Only the statement text is returned. Running it is left to the caller.
            return sentenciaComunesUpdate;
        }

        /// <summary>
        /// Restablecer la cuenta del usuario, pregunta secreta y respuesta, acción ejecutable solo por el SuperUser. 
        /// </summary>
        /// <returns></returns>
        public virtual bool _Show_Restablecer_PreguntaControl()
        {
            frmNuevoUsuario nuevousuario = new frmNuevoUsuario(this, ePasswordOperationsMode.RestablecerPreguntaControl);
            nuevousuario._ShowDialog();
            // True only when the reset form was closed with OK.
            return nuevousuario.DialogResult.Equals(DialogResult.OK);
        }

       

          /// <summary>
        /// Lanza los asistentes de configuración de productos cuando es necesario hacerlo y el modo de acceso del usuario y el producto lo permiten.
        /// </summary>
        private void LanzarAsistenteCuentaSagePostLogin()
        {
            // Users who logged in with their online identity are already linked, so none of the
            // prompts below apply.
            if(_LoggedInWithSageID)
                return;

            if (FUNCTIONS.CloudIdActivo())
            {
                //Si estamos en carencia de cuenta Sage no mostramos la carencia del IdUsuario ni el aviso de conexion al portal
                if (!EsCarenciaInstalacionCuentaSage())
                {
                    //Validamos los datos de unificación incorrentos, pero empezar en cuenta sage no visible por problemas del CloudId \ Portal de Sage
                    if (this.DatosUnificacionIncorrectos())
                    {
                        frmAyudaUnificacion frmAyudaUnificacion = new frmAyudaUnificacion()
                        {
                            Titulo = "Problema configuración de usuario",
                            URL = @"https://grupo.example/comunicados/producto/S50/Problema-configuracion-usuario.html",
                            EmpezarCuentaSageVisible = true,
                            BtnCuentaSageText = "Vincular Cuenta Sage",
                            DesunificarUsuario = true,
                            SalirVisible = true
                        };

                        frmAyudaUnificacion._ShowDialog();
                    }
                }

                DataTable _dtiduser = new DataTable();
                // The stored user id is re-read from COMUNES before deciding which prompt to show.
                // If no row is found, the value already in memory is kept.
                DB.SQLExec($"select idusuario from {DB.SQLDatabase("COMUNES", "USUARIOS")} where codigo = {DB.SQLString(_This._Codigo)}", ref _dtiduser);

                if (_dtiduser != null && _dtiduser.Rows.Count > 0)
                {
                    _This._IdUsuario = Convert.ToString(_dtiduser.Rows[0]["idusuario"]);
                }
                
                if (string.IsNullOrWhiteSpace(_This._IdUsuario))
                {
                    //Para validar la licencia de forma sincrona y evitar que se abra la ayuda de Cs antes de asignar el SageID.
                    LICENCIAS._DescargarSagelicSincronicamente = true;
                    LICENCIAS._Validar_Licencia_Suscripcion(true);

                    if (!LICENCIAS._LicenciaCaducada)
                    {
                        DateTime fechaActualizacion = FUNCTIONS._GetUpdateSage50DateForCloudId();
                        int diasCaducidad = 15;

                        // Only an update date strictly before today starts the countdown. A date
                        // of today or later goes to the other branch instead.
                        if (fechaActualizacion < DateTime.Today)
                        {
                            bool empezarDespuesVisible = false;
                            int diasRestantesCuentaSage = 0;

                            // The "start later" option is offered only inside the 15-day window
                            // after the update date. From day 15 onwards the form can no longer be
                            // postponed.
                            if (fechaActualizacion.AddDays(diasCaducidad) > DateTime.Today)
                            {
                                empezarDespuesVisible = true;
                                // Worked example: an update 10 days ago gives 15 - 10 = 5 days
                                // left. Because of the strict check above, the value here is
                                // always between 1 and 14.
                                diasRestantesCuentaSage = diasCaducidad - ((int)(DateTime.Today - fechaActualizacion).TotalDays);
                            }
                            formularioAyudaUnificacionConfiguraCuentaSage(empezarDespuesVisible, diasRestantesCuentaSage);
                        }
                        else
                        {
                            //Caducada diria con certeza
                            if(!EsCarenciaUsuarioCuentaSage())
                                formularioAyudaUnificacionConfiguraCuentaSage(false, 0);
                        }                            
                    }
                        
                    // The flag is reset even when the licence has expired, so it never stays set
                    // after this step.
                    LICENCIAS._DescargarSagelicSincronicamente = false;
                }
                else if (!string.IsNullOrWhiteSpace(_This._IdUsuario) && _This.ExisteRegistroUniusers(_This._IdUsuario) && _This._CloudId && !_This._SinCuenta)
                {
                    if(string.IsNullOrWhiteSpace(_This.ObtenerCuentaSage(_This._IdUsuario)))
                    {
                        // A non-supervisor is not offered any grace period. Only the supervisor
                        // can postpone linking, and only while the grace period lasts.
                        if (!_This._IsSuperUser)
                        {
                            formularioAyudaUnificacionConfiguraCuentaSage(false, 0);
                        }
                        else
                        {
                            // The initial 15 is overwritten by the out parameter before it is
                            // read.
                            int diasRestantesCuentaSage = 15;
                            if (EsCarenciaUsuarioCuentaSage(out diasRestantesCuentaSage))
                            {
                                formularioAyudaUnificacionConfiguraCuentaSage(true, diasRestantesCuentaSage);
                            }
                            else
                            {
                                formularioAyudaUnificacionConfiguraCuentaSage(false, 0);
                            }
                        }
                    }
                }
            }


            // This notice is independent of the cloud-id block above. It can appear even when no
            // linking form was shown.
            if (_FaceB2B_Activo() && EsCarenciaCuentaSage())
            {
                FUNCTIONS._MessageBox("A partir del 19 de febrero de 2026 se ha desactivado el acceso a FacturaE, Contasimple y grabación de facturas.\n" +
                "Por favor para poder acceder a estos servicios por favor sincroniza Sage 50 con tu Cuenta Sage.\n\n" +
                "Para cualquier duda puedes ponerte en contacto con tu distribuidor, o bien a través de nuestro servicio de atención al cliente en el siguiente enlace (https://soporte.example/helpdesk/tickets/new) o el +34 900 000 000..", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }                           
        }

        // Written from the caller above: the electronic-invoice module (FACEB2B) is active, and
        // the current user has no Cuenta Sage linked.
        private static bool _FaceB2B_Activo()
        {
            return EW_GLOBAL._ModuloActivo("FACEB2B");
        }

        private static bool EsCarenciaCuentaSage()
        {
            return string.IsNullOrWhiteSpace(_This._IdUsuario) || string.IsNullOrWhiteSpace(_This.ObtenerCuentaSage(_This._IdUsuario));
        }

        private void formularioAyudaUnificacionConfiguraCuentaSage(bool empezarDespuesVisible, int diasRestantes)
        {
            frmAyudaUnificacion frmAyudaUnificacion = new frmAyudaUnificacion()
            {
                Titulo = "Configura tu Cuenta Sage",
                URL = @"https://grupo.example/comunicados/producto/S50/Cuenta-Usuario4.html",
                EmpezarCuentaSageVisible = true,
                EmpezarCuentaSageDespuesVisible = empezarDespuesVisible,
                DiasRestantesCuentaSage = diasRestantes,
                SalirVisible = false
            };

            frmAyudaUnificacion._ShowDialog();
        }

        /// <summary>
        /// Busca si en tablas los datos de unificación no son correctos.
        /// </summary>
        private bool DatosUnificacionIncorrectos()
        {
            //Solo S50 deberá comprobar todos los grupos
            UnificacionUsuarios unificacionUsuarios = new UnificacionUsuarios();
            // Groups not yet updated are checked before the unification data is validated.
            unificacionUsuarios.ComprobarGruposNoActualizados(_CodigoUsuarioSupervisor, false);

            DesunificacionUsuarios desunificacion = new DesunificacionUsuarios(this);
            
            return desunificacion.ComprobarDatosInCorrectosUnificacion();
        }

        /// <summary>
        /// Proceso de desunificación del usuario.
        /// </summary>
        public void ProcesoDesunificacionUsuario()
        {
            DesunificacionUsuarios desunificacion = new DesunificacionUsuarios(this);
            desunificacion.DesunificarUsuario();
        }

        /// <summary>
        /// Obtiene la configuración de los addons en FTP.
        /// </summary>
        /// <param name="tcId">Config en FTP</param>
        /// <returns></returns>
        private AddonsFox ObtenerConfigAddonsFOX(string tcId)
        {
            string lcGetFTP = FUNCTIONS._GetConfigFTP(tcId);

            if (string.IsNullOrWhiteSpace(lcGetFTP))
            {
                // An empty configuration means there is no notice to show.
                return null;
            }

            AddonsFox addonReturn = new AddonsFox();

            //Convertimos a objeto AddonsFox
            try
            {
                addonReturn = new JavaScriptSerializer().Deserialize<AddonsFox>(lcGetFTP);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception("Consulta Addons discontinuados " + ex.Message));
                // A deserialization failure is logged and treated like a missing configuration.
                return null;
            }
                            
            return addonReturn;
        }

        /// <summary>
        /// Lanza los asistentes de configuración de productos cuando es necesario hacerlo y el modo de acceso del usuario y el producto lo permiten.
        /// </summary>
        private void LanzarAsistenteAddonsPostLogin()
        {
            //offline Addon Central
            if (EW_GLOBAL._ModuloActivo("OFFLINE"))
            {
                if (GrupoEmpresaConfiguradoComoCentraloSucursalOffline() && GrupoEmpresaConfiguradoEnFoxOffline())
                {
                    AddonsFox addonOffLine = ObtenerConfigAddonsFOX("12");

                    // Fecha is parsed with Convert.ToDateTime. The notice appears only once that
                    // date has been reached, and a missing or unreadable configuration shows
                    // nothing.
                    if (addonOffLine != null && Convert.ToDateTime(addonOffLine.Fecha) <= DateTime.Today)
                    {
                        frmAddonsPostLogin frmAddonsPostLogin = new frmAddonsPostLogin()
                        {
                            Titulo = "Addon Offline",
                            URL = addonOffLine.Url
                        };

                        frmAddonsPostLogin._ShowDialog();
                    }
                }
            }

            //Servei oberts Addon discontinuar Maestro Servicios
            if (EW_GLOBAL._ModuloActivo("SERVEIS"))
            {
                if (EW_GLOBAL._ModuloActivo("SERVICES"))
                {
                    // The notice applies only when the new services master has no records while
                    // the old module still has orders or services.
                    if (GrupoEmpresaConfiguradoEnFoxServicios() && !GrupoEmpresaTieneRegistrosServicios("SERVICES", "C_SERVICIOS") && (GrupoEmpresaTieneRegistrosServicios("SERVEIS", "ORDRES") || GrupoEmpresaTieneRegistrosServicios("SERVEIS", "SERVEIS")))
                    {
                        AddonsFox addonServicios = ObtenerConfigAddonsFOX("13");

                        if (addonServicios != null && Convert.ToDateTime(addonServicios.Fecha) <= DateTime.Today)
                        {
                            frmAddonsPostLogin frmAddonsPostLogin = new frmAddonsPostLogin()
                            {
                                Titulo = "Addon Servicios",
                                URL = addonServicios.Url
                            };

                            frmAddonsPostLogin._ShowDialog();
                        }
                    }
                }
                else
                {
                    // Without the SERVICES module, any old services data is enough to show notice
                    // "14".
                    if (GrupoEmpresaTieneRegistrosServicios("SERVEIS", "ORDRES") || GrupoEmpresaTieneRegistrosServicios("SERVEIS", "SERVEIS"))
                    {
                        AddonsFox addonServEmpty = ObtenerConfigAddonsFOX("14");

                        if (addonServEmpty != null && Convert.ToDateTime(addonServEmpty.Fecha) <= DateTime.Today)
                        {
                            frmAddonsPostLogin frmAddonsPostLogin = new frmAddonsPostLogin()
                            {
                                Titulo = "Addon Servicios",
                                URL = addonServEmpty.Url
                            };

                            frmAddonsPostLogin._ShowDialog();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Obtiene si el grupo está configurado como Central OffLine
        /// </summary>
        /// <returns></returns>
        private bool GrupoEmpresaConfiguradoComoCentraloSucursalOffline()
        {
            // Any non-blank value in TIPOOFFLINE counts as central or branch.
            return !string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "TIPOOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper());
        }

        /// <summary>
        /// Obtiene si el grupo empresa la herramienta de comunicación online está configurado como Fox
        /// </summary>
        /// <returns></returns>
        private bool GrupoEmpresaConfiguradoEnFoxOffline()
        {
            // The comparison is case-insensitive and ignores surrounding blanks, so " fox" also
            // matches.
            return Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "COMUNICAOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper() == "FOX";
        }

        /// <summary>
        /// Obtiene si el grupo empresa la herramienta de comunicación Servicios está configurado como Fox
        /// </summary>
        /// <returns></returns>
        private bool GrupoEmpresaConfiguradoEnFoxServicios()
        {
            return Convert.ToBoolean(DB.SQLValor("MODULOS", "VISIBLE = 1 AND NOMBRE","SERVEIS", "ACTIVO", "COMUNES"));
        }

        /// <summary>
        /// Obtiene si el grupo tiene registros del maestro de servicios
        /// </summary>
        /// <param name="tcBaseDatos">Bases de datos</param>
        /// <param name="tcTabla">Tabla</param>
        /// <returns></returns>
        private bool GrupoEmpresaTieneRegistrosServicios(string tcBaseDatos, string tcTabla)
        {
            DataTable dtDatosServicios = new DataTable();
            // A single row in the table is enough to return true.
            DB.SQLExec($"select empresa from {DB.SQLDatabase(tcBaseDatos, tcTabla)}", ref dtDatosServicios);
            if (dtDatosServicios != null && dtDatosServicios.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Presenta la pantalla de copiado de accesos del usuario indicado o se solicita cuando no se indica ninguno.
        /// </summary>
        /// <param name="tcCodUsuario"></param>
        /// <param name="tcCodEmpresa"></param>
        public virtual void _Show_Copiar_Accesos(string tcCodUsuario = "", string tcCodEmpresa = "")
        {
            usuario.Forms.frmCopiarAccesosUsuarios copiarPermiso = new usuario.Forms.frmCopiarAccesosUsuarios(tcCodUsuario,tcCodEmpresa);
            copiarPermiso.ShowDialog();
        }

        internal void CopiarAccesosUsuariosMultigrupo(IAccesoMultigrupo datosAcceso)
        {
            var codUsuarioOrigen = datosAcceso.CodigoUsuario;

            // The incoming object is replaced by the defaults. Only the user code chosen by the
            // operator is carried over from it.
            datosAcceso = this.GetDatosAccesoPorDefecto();
            datosAcceso.CodigoUsuario = codUsuarioOrigen;//sobreescribimos el código de usuario con el escogido por el operador

            var datosUsuariosUnificados = ObtenerUsuariosUnificados(datosAcceso).ToList();
            // If the chosen code is not among the unified users, null is passed to the form.
            var usuarioOrigen = datosUsuariosUnificados.Where(u => u.Usuario.Equals(datosAcceso.CodigoUsuario)).FirstOrDefault();

            var existenUsuariosSinUnificar = CentroUsuarios.ExistenUsuariosSinUnificar();

            var copiarPermisGrupoPanel1 = new usuario.Forms.frmCopiarAccesosUsuariosMultigrupo(usuarioOrigen, datosUsuariosUnificados, existenUsuariosSinUnificar)
            {
                UsuarioOrigen = usuarioOrigen,
                UsuariosUnificados = new BindingList<UsuarioSeleccionableDTO>(datosUsuariosUnificados),
            };

            var resultado = copiarPermisGrupoPanel1.ShowDialog();

            if (resultado == DialogResult.OK)
            {
                datosAcceso.CodigoUsuario = copiarPermisGrupoPanel1.UsuarioOrigen.Usuario;

                var usuariosDestino = copiarPermisGrupoPanel1.UsuariosUnificados.Where(r => r.Seleccionado.Equals(true)).ToList();

                var gruposConAcceso = ObtenerGruposConAcceso(copiarPermisGrupoPanel1.UsuarioOrigen.Usuario);
                var gruposConAccesoSeleccionados = gruposConAcceso.AsEnumerable().Cast<DataRow>().Where(r => r.Field<bool>("SEL").Equals(true)).ToList();

                var datosAccesoGrupo = new List<IAccesoMultigrupo>();
                datosAccesoGrupo.AddRange(this.GenerarDatosAccesoDeGrupo(datosAcceso, gruposConAccesoSeleccionados));

                //#1 Primero hacemos nivel mantenimiento igual al tipo de usuario y replicamos accesos acotados al grupo activo.
                var resultadoCopiaAccesos = true;
                foreach (var datosAccesoGrupoCopiar in datosAccesoGrupo)
                {
                    foreach (var usuarioDestino in usuariosDestino)
                    {
                        // Each destination gets its own clone. The per-group template then keeps
                        // its original user code for the next destination.
                        var datosAccesoEmpresaDestinoIndividual = (IAccesoMultigrupo)datosAccesoGrupoCopiar.Clone();
                        datosAccesoEmpresaDestinoIndividual.CodigoUsuario = usuarioDestino.Usuario;

                        // Because of the short-circuit, once one copy or level update fails, the
                        // remaining calls in both loops are skipped.
                        resultadoCopiaAccesos = resultadoCopiaAccesos && this._Copiar_Accesos(datosAccesoGrupoCopiar, datosAccesoEmpresaDestinoIndividual);
                        // Level 2 is applied to both company and group after the accesses are
                        // copied.
                        resultadoCopiaAccesos = resultadoCopiaAccesos && this.EstablecerNivelAccesoEmpresa(datosAccesoEmpresaDestinoIndividual, 2);
                        resultadoCopiaAccesos = resultadoCopiaAccesos && this.EstablecerNivelAccesoGrupo(datosAccesoEmpresaDestinoIndividual, 2);
                    }                
                }

                //#2 Procedemos a descartar los grupos con autorizaciones en el grupo activo; establecemos el nivel de acceso a cero (file CODIGO linea 3135).
                //con esto elimínamos del multigrupo también los grupos-empresas sin acceso; caso de un mismo usuario que tiene el mismo codigo en todos los grupos multigrupo.
                var gruposTotales = ObtenerGruposTodos(copiarPermisGrupoPanel1.UsuarioOrigen.Usuario);
                // The group-level reset to zero only runs when the user lacks access to some
                // groups. Equal row counts skip it.
                if (gruposTotales.Rows.Count != gruposConAcceso.Rows.Count)
                {
                    var gruposConAccesoCaduco = gruposConAcceso.AsEnumerable().Cast<DataRow>().ToList();
                    var grupoConPermisoEliminar = new List<DataRow>();

                    //íteramos por los grupos del panel 2, ajustamos los grupos que no están el panel 1 (destino) y ajustamos el nivel de acceso sin acceso
                    foreach (DataRow row in gruposTotales.Rows)
                    {
                        // Codes from the access list are trimmed at the end before comparing.
                        // Codes from the full list are compared as read.
                        if (!gruposConAccesoCaduco.Any(rca => rca.Field<string>("CODIGO").TrimEnd().Equals(row.Field<string>("CODIGO"))))
                        {
                            grupoConPermisoEliminar.Add(row);
                        }
                    }

                    //Solo almacenmamos los grupos que han caducado
                    foreach (var datosAccesoGrupoCopiar in GenerarDatosAccesoDeGrupo(datosAcceso, grupoConPermisoEliminar).ToList())
                    {
                        foreach (var usuarioDestino in usuariosDestino)
                        {
                            // The same generated object is reused for each destination user, with
                            // its user code overwritten before each call.
                            datosAccesoGrupoCopiar.CodigoUsuario = usuarioDestino.Usuario;
                            // Level 0 removes access to the group for every destination user.
                            this.EstablecerNivelAccesoGrupo(datosAccesoGrupoCopiar, 0);
                        }
                    }
                }

                //#3 Ajustamos las que no estén asignadas a los usuarios que participan en la copia con el nivel de acceso a cero.
                var empresasSinAcceso = ObtenerColeccionEmpresasSinAccesoEnGruposConAcceso(copiarPermisGrupoPanel1.UsuarioOrigen.Usuario);

                //Ajuste encadenado
                if (empresasSinAcceso.Any())
                {
                    foreach (var empresaSinAcceso in empresasSinAcceso)
                    {
                        // The access data is matched to the company's group from the groups
                        // selected in step 1.
                        var datosAccesoNuevo = datosAccesoGrupo.Where(a => a.CodigoGrupo.Equals(empresaSinAcceso.CodigoGrupo)).FirstOrDefault();
                        foreach (var usuarioDestino in usuariosDestino)
                        {
                            datosAccesoNuevo.CodigoUsuario = usuarioDestino.Usuario;
                            datosAccesoNuevo.CodigoEmpresa = empresaSinAcceso.CodigoEmpresa;

                            // Level 0 is set per company, for each destination user.
                            this.EstablecerNivelAccesoEmpresa(datosAccesoNuevo, 0);
                        }
                    }
                }
            }
        }


		/// <summary>
		/// Presenta la pantalla de copiado de accesos del usuario indicado o se solicita cuando no se indica ninguno.
		/// </summary>
		/// <param name="tcCodEmp"></param>
		public virtual void _Show_Copiar_Accesos_Empresas(string tcCodEmp = "")
        {
            usuario.Forms.frmCopiarAccesosEmpresa copiarPermiso = new usuario.Forms.frmCopiarAccesosEmpresa(this, tcCodEmp);
            copiarPermiso._ShowDialog();
        }

        internal void CopiarAccesosEmpresasMultigrupo(IAccesoMultigrupo datosAcceso, string nombreGrupo, string nombreEmpresa)
        {
            if (datosAcceso == null)
                datosAcceso = this.GetDatosAccesoPorDefecto();

            var datosUsuariosUnificados = ObtenerUsuariosUnificados(datosAcceso).ToList();
            var usuarioOrigen = datosUsuariosUnificados.Where(u => u.Usuario.Equals(datosAcceso.CodigoUsuario)).FirstOrDefault();
            // The source user starts preselected in the origin list.
            if (usuarioOrigen != null)
                usuarioOrigen.Seleccionado = true;

            var datosEmpresasEnGrupos = ObtenerColeccionEmpresasEnGrupos(datosAcceso.CodigoUsuario).ToList();
            // All destination companies start unselected.
            datosEmpresasEnGrupos.ForEach(e => e.Seleccionado = false);

            var datosEmpresaOrigen = datosEmpresasEnGrupos
                .Where(emp => emp.CodigoGrupo.Equals(datosAcceso.CodigoGrupo) && emp.CodigoEmpresa.Equals(datosAcceso.CodigoEmpresa));

            // The source company itself is removed, so it can never be its own copy target.
            datosEmpresasEnGrupos = datosEmpresasEnGrupos.Except(datosEmpresaOrigen).ToList();

            var copiarPermisEmpresaPanel1 = new usuario.Forms.frmCopiarAccesosEmpresaMultigrupo
            {
                NombreGrupo = nombreGrupo,
                NombreEmpresa = nombreEmpresa,
                DatosOrigen = new BindingList<UsuarioSeleccionableDTO>(datosUsuariosUnificados),
                DatosDestino = new BindingList<EmpresaMultigrupoSeleccionableDTO>(datosEmpresasEnGrupos),
            };

            var resultado = copiarPermisEmpresaPanel1.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                var usuariosOrigen = copiarPermisEmpresaPanel1.DatosOrigen.Where(r => r.Seleccionado.Equals(true)).ToList();
                var usuariosDestino = copiarPermisEmpresaPanel1.DatosDestino.Where(r => r.Seleccionado.Equals(true)).ToList();

                var datosAccesoUsuariosOrigen = new List<IAccesoMultigrupo>();
                foreach (var usuario in usuariosOrigen)
                {
                    var datosAccesoEmpresaOrigenIndividual = (IAccesoMultigrupo)datosAcceso.Clone();
                    datosAccesoEmpresaOrigenIndividual.CodigoUsuario = usuario.Usuario;
                    datosAccesoUsuariosOrigen.Add(datosAccesoEmpresaOrigenIndividual);
                }

                var datosAccesoEmpresasDestino = new List<IAccesoMultigrupo>();
                datosAccesoEmpresasDestino.AddRange(this.GenerarDatosAccesoDeEmpresa(datosAcceso, usuariosDestino));


                var resultadoCopiaAccesos = true;
                foreach (var datosAccesoEmpresaOrigen in datosAccesoUsuariosOrigen)
                {
                    foreach (var datosAccesoEmpresaDestino in datosAccesoEmpresasDestino)
                    {
                        // The short-circuit stops the remaining company copies after the first
                        // failure.
                        resultadoCopiaAccesos = resultadoCopiaAccesos && this._Copiar_Accesos_Empresa(datosAccesoEmpresaOrigen, datosAccesoEmpresaDestino);
                    }
                }
            }
        }

        /// <summary>
		/// Presenta la pantalla de las empresas.
		/// </summary>
		/// <returns></returns>
		public virtual bool _Show_Usuarios()
        {
            bool _Show_Usuarios_result = true;
            // Access is granted to the supervisor, or to users with special option "0049".
            _Show_Usuarios_result = (this._IsSuperUser || this._Opcesp("0049"));
            if (_Show_Usuarios_result)
            {
                this._Error_Message = "";
                usuario.Forms.frmUsuarios usuarios = new usuario.Forms.frmUsuarios();
                usuarios._ShowDialog();
            }
            else
            {
                // The message is stored for the caller to show. This method displays nothing on
                // denial.
                _Error_Message = "ACCESO DENEGADO." + Environment.NewLine + Environment.NewLine + "No tiene acceso al centro de usuarios." + Environment.NewLine + "Si desea acceder a esta pantalla consulte con su Supervisor.";
            }

            return _Show_Usuarios_result;
        }

        /// <summary>
        /// Entrega las empresas la os que tiene acceso el usuario
        /// </summary>
        /// <param name="tlFiltraActual">False = No Filtrar por la empresa Actual. True = Filtrar por la empresa actual.</param>
        /// <param name="tlFiltrarPassword">False = No Filtrar por contraseña. True = No se ven las que usen contraseña.</param>
        /// <returns>Datatable con el listado de las empresas filtradas</returns>
        public DataTable _GetEmpresasUsuario(bool tlFiltraActual = true, bool tlFiltrarPassword = true)
        {
            string usuario = _Codigo;
            string tcWhere = "";
            string lcEmpActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable lcdata = new DataTable();

            String tcSQL = "SELECT e.CODIGO,e.NOMBRE, e.ACRONIMO, e.CIF,e.NOMBRE2,e.CODPOS,e.DIRECCION,e.POBLACION,e.PROVINCIA,e.TELEFONO,e.MOBIL,e.EMAIL,f.EMP_STOCK,cast((CASE WHEN TIPO = 'Normal' THEN 0 ELSE 1 END) as bit) AS consolidada ";
            tcSQL += " FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " AS e Left Join " + DB.SQLDatabase("factucnf") + " AS f on e.codigo = f.empresa ";

            if (tlFiltraActual)
                tcWhere = " codigo <> " + DB.SQLString(lcEmpActual);

		
            if (tlFiltrarPassword)
                tcWhere = tcWhere + (!string.IsNullOrWhiteSpace(tcWhere) ? " AND " : "") + " pasword = ''";
                
            if (!string.IsNullOrWhiteSpace(tcWhere))
                tcSQL += " where " + tcWhere;
            
            tcSQL += " order by codigo";
            DB.SQLExec(tcSQL, ref lcdata);
            // The result is further filtered by the user's company permissions after the query.
            _Filtrar_Empresas(lcdata);

            return lcdata;
        }

        /// <summary>
        /// Presenta la pantalla de empresas y realiza su cambio actual
        /// </summary>
        /// <returns>TRUE si todo ha ido bien</returns>
        public bool _Show_Empresas()
        {
            //Obtenemos una lista con todas las empresas

            DataTable lcData = new DataTable();
            lcData = brinoria.empresa.Empresa._GetEmpresas();
            // With exactly one company in the group there is nothing to switch to.
            if (lcData != null && lcData.Rows.Count == 1)
            {
                FUNCTIONS._MessageBox("Está trabajando con la única empresa del grupo.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }

            //Obtenemos el listado de las empresas filtradas con el filtro de _GetEmpresasUsuario
            lcData = _GetEmpresasUsuario(true, true);

            // An empty filtered list means the current company is the only one this user can open.
            if (lcData == null || lcData.Rows.Count <= 0)
            {
                FUNCTIONS._MessageBox("Está trabajando con la única empresa a la que su usuario tiene acceso.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                return false;
            }

            btBrowser browser = new btBrowser();
            EventArgs e = new EventArgs();
            browser._Titulo = "Selección de empresas";

            browser._DataBase = "GESTION";
            browser._Tabla = "empresa e Left Join " + DB.SQLDatabase("factucnf") + " f on e.codigo = f.empresa ";
            browser._Campo_Predet = "CODIGO";
            browser._Campos = "e.CODIGO,e.NOMBRE, e.ACRONIMO, e.CIF,e.NOMBRE2,e.CODPOS,e.DIRECCION,e.POBLACION,e.PROVINCIA,e.TELEFONO,e.MOBIL,e.EMAIL,f.EMP_STOCK,cast((CASE WHEN TIPO = 'Normal' THEN 0 ELSE 1 END) as bit) AS consolidada "; ;
            browser._Clave = "CODIGO";
            browser._Titulos_Campos = "Código, Nombre, Identificador, NIF, Razón social, Código postal, Dirección, Población, Provincia, Teléfono, Móvil, Email, Empresa stock, Consolidada";
            browser._DatatablePersonalizado = lcData;
            browser.Show();
            // The code is cleared before browsing, so an empty value afterwards means nothing was
            // chosen.
            browser._Codigo = "";
            browser.btBrowser_Click(this, e);
            string codigoEmpresaSel = browser._Codigo;
            // An empty selection is not treated as an error, and the method still returns true.
            if (!string.IsNullOrWhiteSpace(codigoEmpresaSel) && !this._Cambiar_Empresa(codigoEmpresaSel))
            {
                FUNCTIONS._MessageBox($"Se ha producido un error intentando cambiar a la empresa {codigoEmpresaSel}.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }

            return true;
        }

    }
}
