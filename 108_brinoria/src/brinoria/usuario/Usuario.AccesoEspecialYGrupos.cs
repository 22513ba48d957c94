using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using static brinoria.db.DB;
using static brinoria.ewbase.ewMante;

namespace brinoria.usuario
{
    public partial class Usuario : brinoria.ewbase.ewMante, brinoria.interficies.IManteEntidadComunicados, brinoria.usuario.IUsuario
    {
        #region ControlAccesoEspecial
        
        /// <summary>
        /// Control de cambios de los accesos especiales del usuario.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task<bool> ControlAccesoEspecial(string tcGrupoEmp, string tcUsuario, string tcOpcesp, formul._TiposAccesosPantalla tlAcceso)
        {
            // Only the "full user management" special option is kept in step with the cloud
            // account. Every other option is accepted unchanged.
            if (tcOpcesp != _cOpespGestionUsuarioso)
            {
                return true;
            }
            
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // 50spt032 - Optimizar el tiempo de ejecución de la pantalla del usuario.
            if (EsUsuarioSXPAdmin(tcUsuario, lcEmpresa))
            {                
                // The set is created lazily and lives on this object, so repeated saves of the
                // same screen share it.
                if(_hashUsuarioMsgMostrado == null)
                {
                    _hashUsuarioMsgMostrado = new HashSet<string>();
                }

                // HashSet.Add returns false for a user already reported, so each user gets at most
                // one message in the accumulated text even when several groups fail.
                if (_hashUsuarioMsgMostrado.Add(tcUsuario))
                {
                    // Separate a new message from earlier ones with a line break, and never start
                    // the text with a blank line.
                    _Error_Message = string.IsNullOrWhiteSpace(_Error_Message) ? string.Empty : _Error_Message + Environment.NewLine;
                    _Error_Message = _Error_Message + "No se ha podido cambiar la opción especial de usuario 'Permitir la gestión completa de usuarios' porque el usuario " + tcUsuario + " es propietario de datos de Servicios cloud y es obligatorio que dicho usuario pueda gestionar usuarios en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ".";
                }
                 
                // The owner of the cloud data must keep full user management, so the change is
                // refused and the caller receives false.
                return false;
            }

            // 50spt032 - Optimizar el tiempo de ejecución de la pantalla del usuario.
            DataTable registrosUsuario = new DataTable();
            // The first lookup for a user caches the cloud records for all groups. Later calls for
            // the same user within this object reuse them, so records the service changes
            // afterwards are not seen here.
            if (EsUsuarioSXPEnviado(tcUsuario, ref registrosUsuario) == false) 
            {
                return true;
            }

            CallaBex.S50.TalteTix.Negocio.UpdateSXPAccountParams loParams = new CallaBex.S50.TalteTix.Negocio.UpdateSXPAccountParams();

            // Any level other than Completo, such as read-only or none, maps to the standard cloud
            // role. Only Completo maps to the admin role.
            if (tlAcceso != formul._TiposAccesosPantalla.Completo)
            {
                loParams.RoleNameAdded = CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU.enumRolesNames.RoleStandard.__GetDescription();
                loParams.RoleNameRemoved = CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU.enumRolesNames.RoleAdmin.__GetDescription();
            }
            else
            {
                loParams.RoleNameAdded = CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU.enumRolesNames.RoleAdmin.__GetDescription();
                loParams.RoleNameRemoved = CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU.enumRolesNames.RoleStandard.__GetDescription();
            }

            // Keep only the rows of this company group that still carry the role being removed. If
            // none are left, the cloud account already matches and the method returns true without
            // calling the service.
            var dtRegistrosUsuarioFiltrados = registrosUsuario.AsEnumerable().Where(x => x.Field<string>("GRUPO_EMPRESA") == tcGrupoEmp && x.Field<string>("ROLENAME") == loParams.RoleNameRemoved).__CopyToDataTable();

            if (dtRegistrosUsuarioFiltrados == null || dtRegistrosUsuarioFiltrados.Rows.Count == 0)
            {
                //No hay registros en la API tras el filtrado
                return true;
            }

            // Only continue when the removed role matches the direction of the change: Admin is
            // taken away when access drops below Completo, Standard when it becomes Completo.
            // Anything else means the cloud account already holds the target role.
            if (!(tlAcceso != formul._TiposAccesosPantalla.Completo && string.Equals(loParams.RoleNameRemoved, CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU.enumRolesNames.RoleAdmin.__GetDescription(), StringComparison.OrdinalIgnoreCase)
                 || tlAcceso == formul._TiposAccesosPantalla.Completo && string.Equals(loParams.RoleNameRemoved, CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU.enumRolesNames.RoleStandard.__GetDescription(), StringComparison.OrdinalIgnoreCase)))
            {
                //No hay cambios en los registros del usuario en la API
                return true;
            }

            loParams.CodigoUsuario = tcUsuario;

            // A separate Usuario instance resolves the target user's id so that the cloud account
            // can be looked up. _This supplies the email of the administrator making the change.
            IUsuario loUsuario = new Usuario();
            loUsuario._Codigo = tcUsuario;

            loParams.cuentaSage = ObtenerCuentaSage(loUsuario._IdUsuario);
            loParams.adminEmail = ObtenerCuentaSage(_This._IdUsuario);
            loParams.RegistrosUsuarios = dtRegistrosUsuarioFiltrados;
            loParams.TipoAcceso = tlAcceso;

            bool isSucessful = false;

            // A thrown exception and a false result produce the same message. Either way the local
            // change is refused.
            try
            {
                isSucessful = await _sxpUsuarioBU.ActualizarRolesUsuarioSXP(loParams);

            }
            catch (Exception)
            {
                // The catch block and the false-result block are reported in the same way, so any
                // change to the text must be made in both.
                if(_hashUsuarioMsgMostrado == null)
                {
                    _hashUsuarioMsgMostrado = new HashSet<string>();
                }

                if (_hashUsuarioMsgMostrado.Add(tcUsuario))
                {
                    string action = (tlAcceso == formul._TiposAccesosPantalla.Completo) ? "activar" : "desactivar";
                    // In these messages a double line break separates them from earlier text,
                    // while the owner message above uses a single one.
                    _Error_Message = string.IsNullOrWhiteSpace(_Error_Message) ? string.Empty : _Error_Message + Environment.NewLine + Environment.NewLine;
                    _Error_Message = _Error_Message + "No se ha podido " + action + " la opción especial de usuario 'Permitir la gestión completa de usuarios' para el usuario " + tcUsuario + ". " + Environment.NewLine + "Comprueba tu conexión a internet e inténtalo de nuevo más tarde. Si el problema persiste contacta con el Servicio técnico.";
                }

                return false;
            }

            if (!isSucessful)
            {
                if(_hashUsuarioMsgMostrado == null)
                {
                    _hashUsuarioMsgMostrado = new HashSet<string>();
                }

                if (_hashUsuarioMsgMostrado.Add(tcUsuario))
                {
                    string action = (tlAcceso == formul._TiposAccesosPantalla.Completo) ? "activar" : "desactivar";
                    _Error_Message = string.IsNullOrWhiteSpace(_Error_Message) ? string.Empty : _Error_Message + Environment.NewLine + Environment.NewLine;
                    _Error_Message = _Error_Message + "No se ha podido " + action + " la opción especial de usuario 'Permitir la gestión completa de usuarios' para el usuario " + tcUsuario + ". " + Environment.NewLine + "Comprueba tu conexión a internet e inténtalo de nuevo más tarde. Si el problema persiste contacta con el Servicio técnico.";

                }
            }

            // False here also blocks the local change. The caller must read _Error_Message for the
            // reason.
            return isSucessful;
        }

        private bool ExistenEmpresasConectadasSXP()
        {
            // 50spt032 - Optimizar el tiempo de ejecución de la pantalla del usuario.
            return _sxpUsuarioBU.ExistenEmpresasConectadasSXP();
        }

        /// <summary>
        /// Results are cached per user code only. A later call for the same user with a different
        /// company returns the first result without asking the service again.
        /// </summary>
        private bool EsUsuarioSXPAdmin(string tcCodigo, string empresa = null) // empresa es por CAUSPT-1105
        {
            // 50spt032 - Optimizar el tiempo de ejecución de la pantalla del usuario.
            if (_dicUsuarioSXPAdmin == null) 
            {
                _dicUsuarioSXPAdmin = new Dictionary<string, bool>();
            }

            bool EsAdmin;

            if (_dicUsuarioSXPAdmin.ContainsKey(tcCodigo))
            {
                EsAdmin=_dicUsuarioSXPAdmin[tcCodigo];
            }
            else
            {
                EsAdmin = _sxpUsuarioBU.EsAdministradorSXP(tcCodigo, empresa);
                // This dictionary was created above, so the null check always passes. The key
                // check stops a duplicate Add from throwing.
                if (_dicUsuarioSXPAdmin != null && !_dicUsuarioSXPAdmin.ContainsKey(tcCodigo))
                {
                    _dicUsuarioSXPAdmin.Add(tcCodigo, EsAdmin);
                }
            }

            return EsAdmin;
        }

        private bool EsUsuarioSXPEnviado(string tcCodigo, ref DataTable ldtRegistros)
        {
            // 50spt032 - Optimizar el tiempo de ejecución de la pantalla del usuario.
            if (_dicUsuarioSXPEnviado == null)
            {
                _dicUsuarioSXPEnviado = new Dictionary<string, DataTable>();
            }

            if (!_dicUsuarioSXPEnviado.ContainsKey(tcCodigo))
            {
                // A null result is cached as it is, and the method then reports the user as not
                // sent.
                ldtRegistros = _sxpUsuarioBU.ObtenerRegistrosUsuarioSXPTodosGrupos(tcCodigo);
                _dicUsuarioSXPEnviado.Add(tcCodigo, ldtRegistros);
            }
            else
            {
                ldtRegistros = _dicUsuarioSXPEnviado[tcCodigo];
            }

            // Null and empty tables both count as "not sent to the cloud".
            if (ldtRegistros != null && ldtRegistros.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Acceso Multigrupo

        /// <summary>
        /// Justo antes de guardar la configuración de accesos del usuario, se muestra una rejilla de selección con todos los grupos en los que actualmente tiene acceso
        /// el código de usuario del parámetro tcUsuario. El usuario deberá seleccionar en cuáles de ellos quiere replicar la configuración de accesos en ese mismo instante.
        /// Únicamente tendrán acceso aquellos usuarios que pertenezcan a estas bases de datos de grupo.
        /// </summary>
        /// <returns>True si el usuario ha pulsado el botón "Copiar".</returns>
        private bool MostrarSeleccionarGrupoParaCopia(usuario.interficies.IAccesoMultigrupo datosAcceso, out IEnumerable<brinoria.usuario.interficies.IAccesoMultigrupo> datosGrupos)
        {
            // The row of the current group is marked as selected but kept out of the grid, so it
            // is always copied whatever the user picks.
            DataTable grupos = ObtenerGruposConAcceso(datosAcceso.CodigoUsuario);

            var _List = grupos.AsEnumerable().Cast<DataRow>();
            // Group codes are compared after TrimEnd because the values may be padded. If the
            // current group is not in the list, GrupoEmpresaUnificado is null and SetField throws.
            var GrupoEmpresaUnificado = _List.FirstOrDefault(r => r.Field<string>("CODIGO").TrimEnd().Equals(datosAcceso.CodigoGrupo.TrimEnd()));

            var rowsToUpdate = _List.Except(new List<DataRow> { GrupoEmpresaUnificado }).ToList();

            GrupoEmpresaUnificado.SetField("SEL", true);

            if (rowsToUpdate.Count == 0)
            {
                // No other group to copy to, so only the current group is saved.
                datosGrupos = new List<brinoria.usuario.interficies.IAccesoMultigrupo>()
                {
                    datosAcceso
                };

                return false;
            }

            //Preparamos la tabla columnas que quedaran visibles
            var dtParaRejilla = rowsToUpdate.CopyToDataTable();
            // USUARIO and CODIGO are hidden from the grid. Rows are matched back later by
            // GRUPOEMPRESA, which holds "code - name".
            dtParaRejilla.Columns.Remove("USUARIO");
            dtParaRejilla.Columns.Remove("CODIGO");
            dtParaRejilla.Columns["GRUPOEMPRESA"].Caption = "Grupo empresa";

            var mostrarvuGrupos = new formul.Forms.Seleccionar
            {
                _Titulo = "Copiar accesos a grupos",
                _Boto_Aceptar = true,
                _Width = 480,
                _Height = 300,
                _Texto_Aceptar = "Copiar",
                _Texto_Cancelar = "Cancelar",
                _Solo_lectura = true,
                _Redimensionable = true,
                _MostrarColumnaSeleccion = true,
                _ValorSeleccionarTodosDefecto = true,
                _CampoSeleccion = "SEL",
                _Info = "Seleccione a que grupos de empresa quiere copiar los accesos definidos",
                _DataTable = dtParaRejilla,
                _FilasMinimasSeleccionadas = 1
            };

            mostrarvuGrupos._ShowDialog();

            if (mostrarvuGrupos.DialogResult.Equals(DialogResult.OK))
            {
                // Actualizamos el DataTable de los grupos que se han seleccionado y no deseleccionado
                // rowsDatosFiltrados = los grupos que el usuario tenia accesos asignados por defecto
                foreach (DataRow rowSeleccion in dtParaRejilla.Rows)
                {
                    // The grid works on a copy, so each choice has to be written back to the
                    // original table. The row for the current group is not in the grid and keeps
                    // SEL = true.
                    grupos.AsEnumerable().Cast<DataRow>().FirstOrDefault(r => r.Field<string>("GRUPOEMPRESA").TrimEnd().Equals(rowSeleccion.Field<string>("GRUPOEMPRESA").TrimEnd())).SetField("SEL", rowSeleccion.Field<bool>("SEL"));
                }

                var rowsDatosFiltrados = grupos.AsEnumerable().Cast<DataRow>().Where(r => r.Field<bool>("SEL").Equals(true)).ToList();

                List<brinoria.usuario.interficies.IAccesoMultigrupo> lstDatosAcceso_Nuevo = new List<brinoria.usuario.interficies.IAccesoMultigrupo>();

                // Generamos la lista de datos de acceso para cada grupo seleccionado y además acceso por defecto                
                lstDatosAcceso_Nuevo.AddRange(GenerarDatosAccesoDeGrupo(datosAcceso, rowsDatosFiltrados, true));

                datosGrupos = lstDatosAcceso_Nuevo;
                return true;
            }
            else
            {
                // On cancel, only the current group's access data is returned, so the caller still
                // saves the current group.
                datosGrupos = new List<brinoria.usuario.interficies.IAccesoMultigrupo>()
                {
                    datosAcceso
                };

                return false;
            }
        }

        internal IEnumerable<brinoria.usuario.interficies.IAccesoMultigrupo> GenerarDatosAccesoDeGrupo(usuario.interficies.IAccesoMultigrupo datosAcceso, IEnumerable<DataRow> rowDatos, bool incluirRegistroDefecto = true)
        {
            DataTable dtDatosCodigoComunes = new DataTable();
            string baseDeDatosComunesGrupoEspecifico = string.Empty;
            
            string unionAll = "";
            
            // The first four characters of the management database name are taken as the fiscal
            // year. They select the matching EJERCICI row in each group's common database.
            string sqlAnyActual = datosAcceso.BaseDeDatosGestion.Substring(0, 4);
            
            foreach (DataRow row in rowDatos)
            {
                if (row.Field<bool>("SEL").Equals(true))
                {
                    string grupo = Convert.ToString(row.Field<string>("CODIGO")).TrimEnd();
                    // Each group's common database is named "COMU" followed by the group code.
                    string baseDatosComunesConcretoDeListado = "COMU" + grupo;

                    // One SELECT is built per selected group and joined with UNION ALL. unionAll
                    // is empty before the first part, so the statement never begins with UNION
                    // ALL.
                    baseDeDatosComunesGrupoEspecifico = baseDeDatosComunesGrupoEspecifico + unionAll +
                        "SELECT " + SQLString(grupo) +
                        " AS CODIGO, " + SQLString(baseDatosComunesConcretoDeListado) +
                        " AS COMUNES, " +
                        "CONEXION AS GESTION " +
                        "FROM " + SQLDatabaseReal(baseDatosComunesConcretoDeListado, "EJERCICI") +
                        " WHERE [ANY] = " + SQLString(sqlAnyActual) +
                        " " +
                        Environment.NewLine;

                    // From the second selected group onward, each part is prefixed with UNION ALL.
                    unionAll = "UNION ALL " + Environment.NewLine;
                }
            }

            List<brinoria.usuario.interficies.IAccesoMultigrupo> lstDatosAcceso_Nuevo = null;

            if (incluirRegistroDefecto)
            {
                lstDatosAcceso_Nuevo = new List<brinoria.usuario.interficies.IAccesoMultigrupo>()
                {
                    datosAcceso
                };
            }
            else
            {
                lstDatosAcceso_Nuevo = new List<brinoria.usuario.interficies.IAccesoMultigrupo>();
            }

            // If no row is selected, the SQL is empty and nothing is added beyond the default
            // entry, when that entry is included.
            if (SQLExec(baseDeDatosComunesGrupoEspecifico, ref dtDatosCodigoComunes))
            {
                foreach (DataRow rowDatosNuevos in dtDatosCodigoComunes.Rows)
                {
                    string grupoNuevo = Convert.ToString(rowDatosNuevos["CODIGO"]).TrimEnd();
                    string baseDeDatosComunesGrupoNuevo = Convert.ToString(rowDatosNuevos["COMUNES"]).TrimEnd();
                    string baseDeDatosGestionGrupoNuevo = Convert.ToString(rowDatosNuevos["GESTION"]).TrimEnd();
                    
                    // When the default entry is already in the list, the same group coming back
                    // from the query is skipped, so it is not listed twice.
                    if (!incluirRegistroDefecto || !baseDeDatosComunesGrupoNuevo.Equals(datosAcceso.BaseDeDatosComunes))
                    {
                        usuario.Usuario.AccesoMultigrupo accesoMultigrupo_Nuevo = new usuario.Usuario.AccesoMultigrupo
                        {
                            BaseDeDatosComunes = baseDeDatosComunesGrupoNuevo,
                            BaseDeDatosGestion = baseDeDatosGestionGrupoNuevo,
                            CodigoGrupo = grupoNuevo,
                            CodigoUsuario = datosAcceso.CodigoUsuario,
                            CodigoEmpresa = datosAcceso.CodigoEmpresa
                        };

                        lstDatosAcceso_Nuevo.Add(accesoMultigrupo_Nuevo);
                    }
                }
            }
            return lstDatosAcceso_Nuevo;
        }

        /// <summary>
        /// Obtiene todos los grupos de empresa disponibles
        /// </summary>
        /// <param name="codigoUsuario">Usuario que tiene acceso.</param>
        /// <returns>Retorna una tabla de grupos de empresas con los accesos que tiene el usuario.</returns>
        internal DataTable ObtenerGruposTodos(string codigoUsuario)
        {
            var dt = new DataTable();

            //Obtenemos el listado de registros a mostrar en el listado selección

            string sql = string.Empty;
            string idSage50 = ObtenerIdSage50();

            // Returns every group this installation can reach and marks all of them as selected.
            // MAX merges duplicate access rows into one row per group code.
            SQLExec(
                "SELECT " + SQLString(codigoUsuario) + " AS USUARIO, GRUPOSEMP.CODIGO, CAST(1 AS BIT) AS SEL, MAX(GRUPOSEMP.CODIGO + ' - ' + GRUPOSEMP.NOMBRE) AS GRUPOEMPRESA " + Environment.NewLine +
                "FROM [ZALLAVIASYS].[dbo].[gruposemp] GRUPOSEMP " + Environment.NewLine +
                "INNER JOIN [ZALLAVIASYS].[dbo].[accesogrup] ACCESOGRUP " +
                "   ON  ACCESOGRUP.GRUPO = GRUPOSEMP.CODIGO COLLATE Modern_Spanish_CS_AI " + Environment.NewLine +
                "WHERE ACCESOGRUP.IDSAGE50 = " + SQLString(idSage50) + " " + Environment.NewLine +
                "GROUP BY CODIGO "
                , ref dt);

            return dt;
        }

        public bool TengoAccesoAlGrupoDeEmpresa(string tcGrupo)
        {
            return ConAccesoAlGrupoDeEmpresa(tcGrupo);
        }

        public bool TengoAccesoAlGrupoDeEmpresa()
        {
            return ConAccesoAlGrupoDeEmpresa();
        }

        bool ConAccesoAlGrupoDeEmpresa(string tcGrupo = "")
        {
            usuario.interficies.IAccesoMultigrupo datosAcceso = null;

            if (string.IsNullOrWhiteSpace(tcGrupo))
            {
                datosAcceso = GetDatosAccesoPorDefecto();
            }
            else
            {
                datosAcceso = GetDatosAccesoGrupo(tcGrupo);
            }

            // With the cloud id active, access is decided by the group item rather than by a
            // USUARIOS row in the common database.
            if (CloudIdActivo())
            {
                var lGrupo = new brinoria.usuario.Clases.GrupoEmpresaItem(datosAcceso.BaseDeDatosComunes);

                // Comprobamos si el usuario tiene accesp o no a la BD de Comunes
                return lGrupo.UsuarioConAccesoAlGrupo(datosAcceso.CodigoUsuario).Equals(true);
            }
            else
            {
                DataTable dt = new DataTable();
                // CAUSPT-291 Se añaden distintas comprobaciones de accesos en función de los servicios cloud activos.
                // Comprobamos si el usuario tiene accesp o no a la BD de Comunes
                if (SQLExec("SELECT TOP(1) CODIGO FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USUARIOS") + " WHERE CODIGO = " + SQLString(datosAcceso.CodigoUsuario) + " ", ref dt) && dt.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        internal DataTable ObtenerGruposConAcceso(string codigoUsuario)
        {
            DataTable dt = new DataTable();

            // Obtenemos el listado de registros a mostrar en el listado selección
            string sql =           string.Empty;
            string idSage50 = ObtenerIdSage50();

            // SUPERVISOR always sees every group. The missing ACCESOGRUP rows are added first so
            // that the join below can find them.
            if (codigoUsuario.Equals(_CodigoUsuarioSupervisor))
            {
                GarantizarRegistrosEnAccesogrupParaSupervisor(idSage50);

                sql = "SELECT 'SUPERVISOR' AS USUARIO, GRUPOSEMP.CODIGO, CAST(1 AS BIT) AS SEL, MAX(GRUPOSEMP.CODIGO + ' - ' + GRUPOSEMP.NOMBRE) AS GRUPOEMPRESA " + Environment.NewLine +
                      "FROM [ZALLAVIASYS].[dbo].[gruposemp] GRUPOSEMP " + Environment.NewLine +
                      "INNER JOIN [ZALLAVIASYS].[dbo].[accesogrup] ACCESOGRUP " +
                      "   ON  ACCESOGRUP.GRUPO = GRUPOSEMP.CODIGO COLLATE Modern_Spanish_CS_AI " + Environment.NewLine +
                      "WHERE ACCESOGRUP.IDSAGE50 = " + SQLString(idSage50) + " " + Environment.NewLine +
                      "GROUP BY CODIGO ";
            }
            else if (TengoAccesoAlGrupoDeEmpresa())
            {
                // Si el usuario es miembro del grupo global obtendrá todos los grupos de empresa disponibles
                sql = "SELECT ACCESOGRUP.USUARIO, GRUPOSEMP.CODIGO, CAST(1 AS BIT) AS SEL, GRUPOSEMP.CODIGO + ' - ' + GRUPOSEMP.NOMBRE AS GRUPOEMPRESA " + Environment.NewLine +
                      "FROM [ZALLAVIASYS].[dbo].[gruposemp] GRUPOSEMP " + Environment.NewLine +
                      "INNER JOIN [ZALLAVIASYS].[dbo].[accesogrup] ACCESOGRUP " +
                      "   ON  ACCESOGRUP.GRUPO = GRUPOSEMP.CODIGO COLLATE Modern_Spanish_CS_AI AND ACCESOGRUP.NIVEL = 2 " + Environment.NewLine +
                      "WHERE ACCESOGRUP.USUARIO = " + SQLString(codigoUsuario) + " " + Environment.NewLine +
                      "  AND ACCESOGRUP.IDSAGE50 = " + SQLString(idSage50) + "";
            }
            else
            {
                // Si no es miembro del grupo global únicamente obtendrá sus accesos
                sql = "SELECT ACCESOGRUP.USUARIO, GRUPOSEMP.CODIGO, CAST(1 AS BIT) AS SEL, GRUPOSEMP.CODIGO + ' - ' + GRUPOSEMP.NOMBRE AS GRUPOEMPRESA " + Environment.NewLine +
                      "FROM [ZALLAVIASYS].[dbo].[gruposemp] GRUPOSEMP " + Environment.NewLine +
                      "INNER JOIN [ZALLAVIASYS].[dbo].[accesogrup] ACCESOGRUP " +
                      "   ON  ACCESOGRUP.GRUPO = GRUPOSEMP.CODIGO COLLATE Modern_Spanish_CS_AI " + Environment.NewLine +
                      "WHERE ACCESOGRUP.USUARIO = " + SQLString(codigoUsuario) + " " + Environment.NewLine +
                      "  AND ACCESOGRUP.IDSAGE50 = " + SQLString(idSage50) + "";
            }

            SQLExec(sql, ref dt);

            return dt;
        }

        /// <summary>
        /// Gestiona la inserción de registros necesaria en la tabla ACCESOGRUP para el usuario piloto (SUPERVISOR), para cada grupo de empresa que no tenga ya accesos asignados, de forma que siempre el usuario piloto tendrá accesos a todos los grupos de empresa.
        /// </summary>
        /// <param name="idSage50">Identificador del Sage 50 contra el que se actualizarán los registros.</param>
        private void GarantizarRegistrosEnAccesogrupParaSupervisor(string idSage50)
        {
            // Nothing is inserted without an installation id, so no rows are left without an
            // owning installation.
            if (string.IsNullOrWhiteSpace(idSage50))
            {
                return;
            }

            string sql = string.Empty;

            // The LEFT JOIN with NIVEL IS NULL adds only the groups that have no SEL_GRUPO row for
            // SUPERVISOR, so running this again creates no duplicates.
            SQLExec(
                "INSERT INTO ZALLAVIASYS..ACCESOGRUP(IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL) " + Environment.NewLine +
                "  (SELECT " + SQLString(idSage50) + " AS IDSAGE50, GRUPOSEMP.CODIGO, 'SEL_GRUPO', 'SUPERVISOR', 2 " + Environment.NewLine +
                "   FROM [ZALLAVIASYS].[dbo].[gruposemp] GRUPOSEMP " + Environment.NewLine +
                "   LEFT JOIN ZALLAVIASYS..ACCESOGRUP ACCESOGRUP ON GRUPOSEMP.CODIGO COLLATE Modern_Spanish_CS_AI = ACCESOGRUP.GRUPO " + Environment.NewLine +
                "                                               AND ACCESOGRUP.MODULO = 'SEL_GRUPO' AND ACCESOGRUP.USUARIO = 'SUPERVISOR' " + Environment.NewLine +
                "   WHERE GRUPOSEMP.IDSAGE50 = " + SQLString(idSage50) + " AND ACCESOGRUP.NIVEL IS NULL); ");
        }

        /// <summary>
        /// Comprueba si el usuario tiene acceso a una base de datos de empresa
        /// </summary>
        /// <param name="codigoUsuario">Usuario que tiene acceso la base de datos</param>
        /// <param name="codigoGrupo">Codigo del grupo de base de datos</param>
        /// <returns></returns>
        public bool UsuarioUnificadoTieneAccesoAGrupo(string codigoUsuario, string codigoGrupo)
        {
            // SUPERVISOR reaches every group without any lookup.
            if (codigoUsuario.TrimEnd().Equals(_CodigoUsuarioSupervisor))
            {
                return true;
            }

            DataTable dtGrupos = ObtenerGruposConAcceso(codigoUsuario);
            // Retornamoso el resultado
            return dtGrupos.AsEnumerable().Count(U => U["CODIGO"].ToString() == codigoGrupo) > 0;
        }
        #endregion

        #region _Acceso_Especial

        /// <summary>
        /// Control de los accesos especiales del usuario actual/propietario de la tabla.
        /// </summary>
        /// <param name="tcCodEspecial">Código en la tabla</param>
        /// <param name="tnTipoAcceso"></param>
        /// <returns></returns>
        public bool _Acceso_Especial(string tcCodEspecial, formul._TiposAccesosPantalla tnTipoAcceso)
        {
            return _Acceso_Especial(null, tcCodEspecial, tnTipoAcceso);
        }

        /// <summary>
        /// Control de los accesos especiales del usuario actual/propietario de la tabla.
        /// </summary>
        /// <param name="tcCodEspecial">Código en la tabla</param>
        public bool _Acceso_Especial(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string tcCodEspecial, formul._TiposAccesosPantalla tnTipoAcceso)
        {
            //Obtenemos los datos por defecto del usuario
            if (datosAcceso == null)
            {
                // With no group data given, the option is saved in the default common database of
                // the current user.
                datosAcceso = GetDatosAccesoPorDefecto();
            }

            //Generamos el registro de Opciones especiales
            return SQLExec(
                "IF EXISTS " + Environment.NewLine +
            "      (SELECT OPCESP FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPUS") + " " + Environment.NewLine +
            "              WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " " + Environment.NewLine +
            "              AND OPCESP = " + SQLString(tcCodEspecial) + " ) " + Environment.NewLine +
            "BEGIN " + Environment.NewLine +
            string.Format("      UPDATE {0} SET VALOR = {1} ", SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPUS"), (int)tnTipoAcceso) + Environment.NewLine +
            "      WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " AND OPCESP = " + SQLString(tcCodEspecial) + Environment.NewLine +
            "END " + Environment.NewLine +
            "ELSE " + Environment.NewLine +
            "BEGIN " + Environment.NewLine +
            "      INSERT INTO " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPUS") + " (USUARIO, OPCESP, VALOR) " + Environment.NewLine +
            string.Format("      VALUES ({0},{1},{2}) ", SQLString(datosAcceso.CodigoUsuario), SQLString(tcCodEspecial), (int)tnTipoAcceso) + Environment.NewLine +
            "END ");
        }


        /// <summary>
        /// A row in USRWIDGET marks a widget as hidden. Granting access deletes the row and denying
        /// inserts it, so both calls can be repeated safely. The result is always true, even when
        /// the SQL fails.
        /// </summary>
        public bool _Acceso_Widgets(int tnIdEscritorio, string tcIdWidget, bool tbAcceso)
        {
            DataTable lDTUsrWidget = new DataTable();
            SQLExec("SELECT usuario " +
                    " FROM " + SQLDatabase("COMUNES", "USRWIDGET") +
                    " WHERE usuario = " + SQLString(_Codigo) + " AND iddesktop = " + tnIdEscritorio.ToString() + " AND idwidget = " + SQLString(tcIdWidget) + "", ref lDTUsrWidget);

            /*
             * Validación: Solo se hará Insert o Delete si la validación supera el control.
             * Primero se ejecuta el select para comprobar los registros que existen con el código de usuario , iddesktop y idWidget pasado por parametro.
             * Si hay registros y tbAcceso = true, se eliminaran estos registros, en caso de que tbAcceso = false, no pasa nada.
             * Si no hay registros aunque se pase el parámetro con el código de usuario , iddesktop y idWidget, se hace un Insert de estos valores.
             */

            if (lDTUsrWidget != null && lDTUsrWidget.Rows.Count > 0)
            {
                if (tbAcceso)
                {
                    SQLExec("DELETE FROM " + SQLDatabase("COMUNES", "USRWIDGET") + " WHERE usuario = " + SQLString(_Codigo) + " AND iddesktop = " + tnIdEscritorio.ToString() + " AND idwidget = " + SQLString(tcIdWidget) + "");
                }
            }
            else if (lDTUsrWidget != null && lDTUsrWidget.Rows.Count == 0 && tbAcceso == false)
            {
                SQLExec("INSERT INTO " + SQLDatabase("COMUNES", "USRWIDGET") + " (usuario, iddesktop, idwidget) " +
                        " VALUES (" + SQLString(_Codigo) + "," + tnIdEscritorio.ToString() + "," + SQLString(tcIdWidget) + ")");
            }

            return true;
        }


        #endregion

        #region Copiar accesos

        public bool _Copiar_Accesos(Usuario toUsuarioOrigen, string tcEmpresa = "")
        {
            bool llCopiado_correcto = true;
            string lcSQL = string.Empty;

            // An empty company means the active company.
            if (string.IsNullOrWhiteSpace(tcEmpresa))
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Borramos los accesos anteriores por si acaso
            llCopiado_correcto = _DeleteAccesos(tcEmpresa);

            // A superuser source copies no real rows. The target gets Completo on every module and
            // indicator option for the company.
            if (toUsuarioOrigen._IsSuperUser)
            {
                // Marcamos todos los accesos como autorizados
                lcSQL = string.Format("INSERT INTO {0} (EMPRESA, MODULO, USUARIO, NIVEL) SELECT {2}, NOMBRE, {1}, {4}  FROM {3}  ",
                                              SQLDatabase("GESTION", "ACCESOS"), // que existan solo los accesos necesarios para la empresa activa
                                              SQLString(_Codigo),
                                              SQLString(tcEmpresa),
                                              SQLDatabase("GESTION", "MODULOS"),
                                              Convert.ToInt16(formul._TiposAccesosPantalla.Completo));
                // Each step runs only while every earlier step has succeeded. The first failure
                // stops the remaining inserts, and the rows already written stay.
                llCopiado_correcto = llCopiado_correcto && SQLExec(lcSQL);

                // Creamos los accesos de Barra de menú/Herramientas SSRS
                llCopiado_correcto = llCopiado_correcto && crearAccesoMenus(tcEmpresa);

                // Copiamos todos los accesos Indicativos
                lcSQL = string.Format("INSERT INTO {0} (EMPRESA, USUARIO, OPCINDICA, ACCESO) " +
                                              "SELECT DISTINCT {1}, {2}, CODIGO, {3} " +
                                              "FROM {4} ",
                                                    SQLDatabase("COMUNES", "OPCINDUSER"),
                                                    SQLString(tcEmpresa),
                                                    SQLString(_Codigo),
                                                    Convert.ToInt16(formul._TiposAccesosPantalla.Completo),
                                                    SQLDatabase("COMUNES", "OPCINDICA"));
                llCopiado_correcto = llCopiado_correcto && SQLExec(lcSQL);
            }
            else
            {
                // Copiamos los accesos del otro usuario de la MISMA EMPRESA
                lcSQL = string.Format("INSERT INTO {0} (EMPRESA, MODULO, USUARIO, NIVEL) " +
                                               "SELECT EMPRESA, MODULO, {2}, NIVEL FROM {0} WHERE USUARIO = {1} AND EMPRESA = {3} ",
                                                    SQLDatabase("GESTION", "ACCESOS"),
                                                    SQLString(toUsuarioOrigen._Codigo),
                                                    SQLString(_Codigo), SQLString(tcEmpresa));
                llCopiado_correcto = llCopiado_correcto && SQLExec(lcSQL);

                // Copiamos los accesos Barra de menú/Herramientas SSRS del otro usuario SOLO PARA LA EMPRESA ACTUAL
                llCopiado_correcto = llCopiado_correcto && copiarAccesoMenus(toUsuarioOrigen, tcEmpresa);

                // Copiamos los accesos Indicativos del otro usuario
                lcSQL = string.Format("INSERT INTO {0} (EMPRESA, USUARIO, OPCINDICA, ACCESO, VISTA) " +
                                     "SELECT EMPRESA, {2}, OPCINDICA, ACCESO, VISTA FROM {0} WHERE USUARIO = {1} AND EMPRESA = {3} ",
                                            SQLDatabase("COMUNES", "OPCINDUSER"),
                                            SQLString(toUsuarioOrigen._Codigo),
                                            SQLString(_Codigo),
                                            SQLString(tcEmpresa));
                llCopiado_correcto = llCopiado_correcto && SQLExec(lcSQL);

                // Copiamos los widgets que tiene el usuario origen en el usuario a crear
                lcSQL = string.Format("INSERT INTO {0} (USUARIO, IDDESKTOP, IDWIDGET) " +
                                                "SELECT {2}, IDDESKTOP, IDWIDGET FROM {0} WHERE USUARIO = {1} ",
                                                        SQLDatabase("COMUNES", "USRWIDGET"),
                                                        SQLString(toUsuarioOrigen._Codigo),
                                                        SQLString(_Codigo));
                llCopiado_correcto = llCopiado_correcto && SQLExec(lcSQL);

            }

            // Copiamos los accesos Especiales del otro usuario
            lcSQL = string.Format("INSERT INTO {0} (USUARIO, OPCESP, VALOR, VISTA) " +
                                              "SELECT {2}, OPCESP, VALOR, VISTA FROM {0} WHERE USUARIO = {1} ",
                                                    SQLDatabase("COMUNES", "OPCESPUS"),
                                                    SQLString(toUsuarioOrigen._Codigo),
                                                    SQLString(_Codigo));
            llCopiado_correcto = llCopiado_correcto && SQLExec(lcSQL);

            return llCopiado_correcto;
        }


        #endregion

    }
}
