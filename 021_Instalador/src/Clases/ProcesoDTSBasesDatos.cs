/*
 * Carries out the final installation step for the server. It writes the terminal file when running
 * on the server machine, adds registry keys and fetches new.exe into the terminal folder. It then
 * connects as sa to reassign ownership and user rights on every group's databases, and finally
 * renames an old Multiempresa folder. The database phase creates the Sage50 login, makes it owner
 * of each existing database and grants the ZallaVia user access. The client connection files
 * (cfgclisrv.dbf and .xml) are switched to Sage50 only when all groups succeed. Each step reports
 * its own failures, and _Execute returns true regardless.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Instalador.ClasesInstalar;

namespace Instalador.Clases
{
    public class ProcesoDTSBasesDatos: ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseComunes
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }
        
        /// <summary>
        /// Helper that performs the registry and terminal-file work; one is created per instance.
        /// </summary>
        private InstalarBase _oInstalarBase = new InstalarBase();

        #region -- Get/Set --
        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> laAccionProcesoAdicional = new List<AccionProcesoAdicional>();
                laAccionProcesoAdicional.Add(AccionProcesoAdicional.Final);
                return laAccionProcesoAdicional;
            }
        }

        public override string _Descripcion
        {
            get { return "Conversión bases de datos"; }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Whatever value is assigned, the setter stores 10 in the base order; the getter returns
        /// the base value.
        /// </summary>
        public override short _Orden
        {
            get
            {
                return base._Orden;
            }
            set
            {
                base._Orden = 10;
            }
        }
        #endregion -- Get/Set --

        #region -- Métodos públicos --
        /// <summary>
        /// The steps run in this order, and none of them depends on the result of an earlier one.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            bool llReturn = true;

            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;

            this.CrearFicheroTerminal();
            this.RevisarRegistro();
            this.DownloadFileNew();
            this.RevisarBasesDatos();

            this.RevisarMultiempresa();

            return llReturn;
        }
        #endregion -- Métodos públicos --

        #region -- Métodos privados --

        #region -- RevisarRegistro --
        private void RevisarRegistro()
        {
            this._oInstalarBase._AddClavesRegistro();
        }

        #endregion -- RevisarRegistro --

        #region -- CrearFicheroTerminal --
        /// <summary>
        /// The terminal file is only created when this machine is the one named by
        /// Params._Rutaservidor.
        /// </summary>
        private void CrearFicheroTerminal()
        {
            if (Functions._EsMaquinaServidor(Params._Rutaservidor))
            {
                this._oInstalarBase._CrearFicheroTerminal();
            }
        }
        #endregion -- CrearFicheroTerminal --

        #region -- DownloadFileNew --
        /// <returns></returns>
        private bool DownloadFileNew()
        {
            // Any earlier temp copy is deleted first, so the existence check below sees only the
            // file just downloaded. The file is fetched into a temp subfolder and then copied over
            // terminal\new.exe under the server path. If the download reports success but the
            // final file does not exist, nothing is copied and true is returned.
            Download loDonwload = new Download();
            string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CallevanActualizar");
            string lcFileName = "new.exe";
            string lcPath;
            string lcFileFinal = string.Empty;

            Functions._EliminarFichero(System.IO.Path.Combine(tempPath, lcFileName));
            lcPath = "librerias//actualizar//migrar";
            if (!loDonwload._DownloadFile(lcPath, lcFileName, tempPath, ref lcFileFinal, false))
            {
                NotificarError("ERROR Se ha producido un error al descargar el fichero 'new.exe'. " + Environment.NewLine + loDonwload._MsgError + ".");
                return false;
            }
            if (System.IO.File.Exists(lcFileFinal))
            {
                if (!Functions._CopyFile(lcFileFinal, System.IO.Path.Combine(Params._Rutaservidor, "terminal", "new.exe"), overwrite: true))
                {
                    NotificarError("ERROR Se ha producido al copiar el fichero 'new.exe'. " + Environment.NewLine + Functions._MsgError + ".");
                    return false;
                }
            }
            return true;
        }

        #endregion -- DownloadFileNew

        #region -- RevisarBasesDatos --
        private bool RevisarBasesDatos()
        {
            // Every later permission change needs an sa session; without one, no group is
            // processed.
            if (!DB.SQLConnect(main_s50._SqlInstancia, "sa", Params._PasswordUsuarioSA))
            {
                //No se ha podido conectar al servidor de datos con el usuario 'sa'
                NotificarError("ERROR No se ha podido conectar al servidor de datos con el usuario 'sa' (" + DB.Error_Message + ")");
                return false;
            }
            if (!CrearUsuario())
            {
                return false;
            }

            bool lcReturn = true;
            // Each group is checked even after an earlier group failed, because the call is
            // written before && lcReturn.
            foreach (GrupoDetalle toGrupo in Params._GruposDetalle)
            {
                lcReturn = this.RevisarBasesDatosGrupo(toGrupo) && lcReturn;
            }

            // The connection files are switched to Sage50 only when every database in every group
            // was updated; the method returns true either way.
            if (lcReturn)
            {
                CambiarUsuarioConexionDBF();
                CambiarUsuarioConexionXML();
            }
            return true;
        }

        private bool RevisarBasesDatosGrupo(GrupoDetalle toGrupo)
        {
            // Within a group, each database is evaluated first, so the remaining year and
            // add-on databases are still processed after a failure. "zallaviasys" is handled regardless, and its
            // result is ignored.
            bool lcReturn = PermisosBd(toGrupo._comunes);

            // Year database names come from the conexion column of the group's table, and add-on
            // database names from each entry's _Nom_Conex.
            List<string> laBdEjercicios = toGrupo._ejercicios.AsEnumerable().Select(lin => Convert.ToString(lin["conexion"]).Trim()).ToList();
            if (laBdEjercicios != null && laBdEjercicios.Count > 0)
            {
                foreach (string lcBdEjercicio in laBdEjercicios)
                {
                    lcReturn = PermisosBd(lcBdEjercicio) && lcReturn;
                }
            }

            var laBdAddons = toGrupo._dicAddons.AsEnumerable().Select(lin => lin.Value._Nom_Conex.Trim()).ToList();
            if (laBdAddons != null && laBdAddons.Count > 0)
            {
                foreach (string lcBdAddon in laBdAddons)
                {
                    lcReturn = PermisosBd(lcBdAddon) && lcReturn;
                }
            }
            PermisosBd("zallaviasys");

            return lcReturn;
        }

        /// <summary>
        /// A database that does not exist counts as success. The user grant is attempted even if
        /// the owner change fails.
        /// </summary>
        private bool PermisosBd(string tcBd)
        {
            if (!DB._SQLDatabaseExist(tcBd))
            {
                return true;
            }
            bool lcReturn = CambiarOwnerBd(tcBd);
            lcReturn = PermisoUsuarioBd(tcBd) && lcReturn;
            return lcReturn;
        }
        private bool CambiarOwnerBd(string tcBd)
        {
            if (!DB._SQLChangeOwnerBd(tcBd, "Sage50"))
            {
                NotificarError("ERROR No se ha podido cambiar el owner de la base de datos '" + tcBd + "' ( " + DB.Error_Message + ")");
                return false;
            }
            return true;
        }
        /// <summary>
        /// The callers in this class always use the default user ZallaVia.
        /// </summary>
        private bool PermisoUsuarioBd(string tcBd, string tcUsuario = "ZallaVia")
        {
            if (!DB._SQLAssignUser(tcBd, tcUsuario))
            {
                NotificarError("ERROR al dar permiso usuario " + tcUsuario + " a la base de datos " + tcBd + " + " + Environment.NewLine + " + " + DB.Error_Message + ")");
                return false;
            }
            return true;
        }
        private bool CrearUsuario()
        {
            // Creates the Sage50 login with main_s50._SqlPassword; the owner changes that follow
            // assign databases to this login.
            if (!DB._CrearUsuarioSql("Sage50", main_s50._SqlPassword))
            {
                NotificarError("ERROR No se ha podido crear el usuario 'Sage50' (" + DB.Error_Message + ")");
                return false;
            }

            return true;
        }

        /// <returns></returns>
        private bool CambiarUsuarioConexionDBF()
        {
            try
            {
                // Acts only when the DBF exists in the server folder. The ODBC connection string
                // is built from the path before Functions._AddBS is applied. The reassigned
                // Params._Rutaservidor stays changed for every later reader, including the XML and
                // Multiempresa steps.
                if (System.IO.File.Exists(System.IO.Path.Combine(Params._Rutaservidor, "cfgclisrv.dbf")))
                {
                    DataTable lDtUsuario = new DataTable();
                    System.Data.Odbc.OdbcConnection lcExplotadorConn = new System.Data.Odbc.OdbcConnection();
                    System.Data.Odbc.OdbcCommand lcExplotadorComm;
                    lcExplotadorComm = lcExplotadorConn.CreateCommand();
                    lcExplotadorConn.ConnectionString = @"Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + Params._Rutaservidor + ";";
                    Params._Rutaservidor = Functions._AddBS(Params._Rutaservidor);
                    lcExplotadorConn.Open();

                    // Sets the user field of every row to Sage50; the reader is loaded into a
                    // DataTable only to execute the command.
                    lcExplotadorComm.CommandText = "update " + Params._Rutaservidor + "CFGCLISRV.DBF set user = 'Sage50'";
                    lDtUsuario.Load(lcExplotadorComm.ExecuteReader());
                    lcExplotadorConn.Close();
                    lDtUsuario.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Failures here are sent through NotificarProgreso rather than NotificarError.
                this.NotificarProgreso("No se ha podido modificar el fichero 'cfgclisrv.dbf' (" + ex.Message + ")", false, 0, true, 0, false);
                return false;
            }

            return true;
        }

        private bool CambiarUsuarioConexionXML()
        {
            try
            {
                string origenCFGCLISRV = System.IO.Path.Combine(Params._Rutaservidor, "cfgclisrv.xml");
                string lcFileCFGCLISRV = Functions._ReadFile(origenCFGCLISRV);
                // The search ignores case, but only the two spellings Zallavia and ZallaVia are
                // replaced. The original file is deleted and rewritten with the new text through
                // _SaveLog.
                if (lcFileCFGCLISRV.IndexOf("<user>Zallavia</user>", StringComparison.CurrentCultureIgnoreCase) > 0)
                {
                    lcFileCFGCLISRV = lcFileCFGCLISRV.Replace("<user>Zallavia</user>", "<user>Sage50</user>")
                        .Replace("<user>ZallaVia</user>", "<user>Sage50</user>");

                    Functions._EliminarFichero(origenCFGCLISRV);
                    Functions._SaveLog(origenCFGCLISRV, lcFileCFGCLISRV, false, false, eTiposAviso.SinAviso);
                }
            }
            catch (Exception ex)
            {
                this.NotificarError("ERROR No se ha podido modificar el fichero 'cfgclisrv.xml' ' (" + ex.Message + ")");
                return false;
            }
            return true;
        }

        #endregion RevisarBasesDatos

        #region -- RevisarMultiEmpresa --
        private void RevisarMultiempresa()
        {
            // An existing Multiempresa folder is moved aside as Multiempresa_old.
            if (System.IO.Directory.Exists(System.IO.Path.Combine(Params._Rutaservidor, "Multiempresa")))
            {
                Functions._RenameFolder(
                    System.IO.Path.Combine(Params._Rutaservidor, "Multiempresa")
                    , System.IO.Path.Combine(Params._Rutaservidor, "Multiempresa_old")
                    );
            }
        }

        #endregion -- RevisarMultiEmpresa --

        #endregion -- Métodos privados --
    }
}
