/*
 * Restores a demo company from the packaged Backup.zip onto a server. Validaciones connects as sa,
 * unpacks the zip into tablas\backup and reads copia.ini to get the source databases and the
 * fiscal year. It also checks that the SQL Server version suits the backup. Each of COMUNES,
 * GESTION and every base add-on is then restored under a new name, with default values and
 * checksums rebuilt. Afterwards, the comunes tables are repointed to the new databases. The backup
 * paths, the year and the new database names are held in instance fields that earlier steps fill
 * and later steps read, so the steps must run in the order _InstalServerDemo calls them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;

namespace Instalador.ClasesInstalar
{
    public class InstalarServerDemo : InstalarBase
    {
        /// <summary>
        /// Created lazily on first use through _CreateBDChecksums, and then reused for every
        /// database this instance restores.
        /// </summary>
        private Clases.CreateBDChecksums _oCreateBDChecksums = null;
        private Clases.CreateBDChecksums _CreateBDChecksums
        {
            get {
                if (_oCreateBDChecksums == null)
                {
                    _oCreateBDChecksums = new Clases.CreateBDChecksums();
                }
                return _oCreateBDChecksums;
            }
        }

        /// <summary>
        /// Validaciones fills these and the _Ejercicio field; CrearBaseDatosDemo and AjustarDatos
        /// read them.
        /// </summary>
        private string _BackupFolder = "";
        private string _BackupFile="";

        /// <summary>
        /// _InstalServerDemo sets these before the add-on and adjustment steps that build SQL
        /// against them.
        /// </summary>
        private string _BdComunes = "";
        private string _BdGestion = "";
        private string _Ejercicio = "";

        public InstalarServerDemo()
        {
        }

        public bool _InstalServerDemo()
        {
            _NotificarProgresoBarra("Instalando empresa demo ...");

            if (!Validaciones()) { return false; }

            _BdComunes = _ObtenerBdComunes();
            NotificarProgreso("Instalando empresa demo, creando base de datos comunes (" + _BdComunes + ") ...", false, 10);
            // "COMUNES" and "GESTION" are also the copia.ini [CONFIG] keys that CrearBaseDatosDemo
            // uses to find the source database.
            if (!CrearBaseDatosDemo("COMUNES", _BdComunes)) { return false; }

            _BdGestion = _ObtenerBdGestion();
            NotificarProgreso("Instalando empresa demo, creando base de datos gestión (" + _BdGestion + ") ...", false, 30);
            if (!CrearBaseDatosDemo("GESTION", _BdGestion)) { return false; }

            NotificarProgreso("Instalando empresa demo, creando add-ons ...", false, 60);
            if (!CrerServidorDemoAddons()) { return false; }

            NotificarProgreso("Instalando empresa demo, ajustando datos ...", false, 80);
            if (!AjustarDatos()) { return false; }

            NotificarProgreso("Finalizando instalación empresa demo ...", false, 90);

            // The demo-specific CODCOM update runs after the shared server adjustment. Its own
            // return value and the three group calls after it are not checked.
            _AjustarDatosServer(_BdComunes, _BdGestion);
            _AjustarDatosServerDemo(_BdComunes, _BdGestion);
            _CrearCfgclisrv(_BdComunes);

            // The demo group code is found the same way as in InstalarServer: the first four
            // characters of the comunes name are dropped and the rest is trimmed.
            string lcGrupoEmpresaDemo = _BdComunes.Substring(4).Trim();
            _InsertarCtrlGrupos(lcGrupoEmpresaDemo);
            _AddValidCheckGruposEmpresa(lcGrupoEmpresaDemo);
            _ActualizarValidCheckUsuarios(lcGrupoEmpresaDemo);

            // This runs last, and any error in it is only reported, so it never changes the
            // method's result.
            AjustarTablasGestion();

            return true;
        }

        /// <summary>
        /// Blanks VERSION and VERSION_TM in every CODCOM row, since there is no WHERE clause. It
        /// always returns true, whatever SQLExecTabla does.
        /// </summary>
        public bool _AjustarDatosServerDemo(string tcComunes, string tcGestion)
        {
            string lcSql = "UPDATE " + Clases.DB.SQLDatabaseReal(tcComunes, "CODCOM") + " SET VERSION = '', VERSION_TM = ''";
            SQLExecTabla(lcSql, "CODCOM");
            return true;
        }

        private bool Validaciones()
        {
            // Unlike the full server install, this connects as sa with false as the last argument,
            // even when the password is empty.
            if (!Clases.DB.SQLConnect(Clases.Params._SqlInstancia, "sa", Clases.Params._SqlPassword, "", "master", 0, "sqlserver", "", 1800, false))
            {
                NotificarProgreso("(ERROR) No se ha podido conectar a SQLSERVER (" + Clases.DB.Error_Message + ").");
                return false;
            }

            //Comprobar si existe el fichero.
            string lcFileBak = Path.Combine(Clases.Params._Rutainstall, "Extras\\Backup\\Backup.zip");
            if (!File.Exists(lcFileBak))
            {
                NotificarProgreso("(ERROR) No existe fichero para crear servidor demo.");
                return false;
            }

            //Descomprimir el backup en la carpeta 'tablas'
            string lcCarpetaLibrerias = Path.Combine(Clases.Params._Rutaservidor, Clases.Params._ObtenerCarpetaLibreriasServidor());
            _BackupFolder = Path.Combine(Clases.Params._Rutaservidor, "tablas", "backup");
            // Any previous extraction is removed first, so files from an older backup cannot mix
            // with this one.
            Clases.Functions._EliminarCarpeta(_BackupFolder);
            // Decompression gets the path of the server's library folder as its first argument. On
            // failure, the message comes from Clases.Functions._MsgError.
            if (!Clases.Functions._Decompress_IC(lcCarpetaLibrerias, lcFileBak, _BackupFolder))
            {
                NotificarError(Clases.Functions._MsgError);
                return false;
            }

            _BackupFile = Path.Combine(_BackupFolder, "copia.ini");
            if (!File.Exists(_BackupFile))
            {
                NotificarProgreso("(ERROR) No existe fichero 'copia.ini' para crear servidor demo.");
                return false;
            }

            // The year read here is later used as the [any] filter when AjustarDatos repoints
            // EJERCICI. A blank value stops the install.
            _Ejercicio = Clases.Functions.LeerConfigIni("[CONFIG]", "EJERCICIO", _BackupFolder, _BackupFile);
            if (string.IsNullOrWhiteSpace(_Ejercicio))
            {
                NotificarProgreso("(ERROR) No existe el ejercicio en el fichero 'copia.ini' para crear servidor demo.");
                return false;
            }

            Clases.Sqlserver loSqlserver = new Clases.Sqlserver();
            // An incompatible SQL Server version is reported as a warning, not an error, but it
            // still returns false and so stops the demo install.
            if (!loSqlserver._VersionSqlServerDemoValida(Clases.DB.VersionSQLServer))
            {
                string lcMsgError = "La versión del servidor de SQL Server (" + Clases.DB.VersionSQLServer + ") no es compatible con la versión de SQL Server de la empresa con datos. No se realizará la instalación de la empresa con datos.";
                NotificarProgreso("(AVISO) " + lcMsgError);
                return false;
            }

            return true;
        }

        private bool CrerServidorDemoAddons()
        {
            string lcSql = "";
            bool llExito = true;
            // Progress starts at 60 and rises by 3 for each add-on. With five add-ons it reports
            // 60, 63, 66, 69 and 72 before AjustarDatos reports 80.
            int lnPorcentaje = 60;

            foreach (Clases.ClassAddon loAddon in Clases.Params._Instalar._AddonsBase)
            {
                // The trimmed name is used for messages, the new database name and the SQL below.
                // The untrimmed Nombre is the copia.ini key that CrearBaseDatosDemo uses.
                string lcNomAddon = loAddon.Nombre.Trim();
                string lcNomBd = _ObtenerNombreBdAddon(lcNomAddon, Clases.Params._Instalar._Sufijo);

                NotificarProgreso("Instalando empresa demo, creando add-on " + lcNomAddon + " ...", false, lnPorcentaje);
                lnPorcentaje += 3;
                // A failed restore of an add-on database stops the loop and fails the demo install.
                if (!CrearBaseDatosDemo(loAddon.Nombre, lcNomBd))
                {
                    llExito = false;
                    break;
                }

                //Cambiar alias en modulos.
                lcSql = "UPDATE " + Clases.DB.SQLDatabaseReal(_BdComunes, "MODULOS") + " SET " + Environment.NewLine +
                    " NOM_CONEX = " + Clases.DB.SQLString(lcNomBd) + "," +
                    " TABLAS = " + Clases.DB.SQLString(lcNomBd) + "," +
                    " VISTAS = " + Clases.DB.SQLString(lcNomBd + "_V") + " ";

                // With a licence starting "SY", the TPV and LOTES modules are also marked not
                // visible and not installed. The name comparison is exact and case-sensitive.
                if (!string.IsNullOrWhiteSpace(Clases.Params._Licencia) && Clases.Params._Licencia.StartsWith("SY"))
                {
                    if (lcNomAddon == "TPV" || lcNomAddon == "LOTES")
                    {
                        lcSql += ", VISIBLE = " + Clases.DB.SQLFalse() + ", INSTALADO = " + Clases.DB.SQLFalse() + " ";
                    }
                }

                lcSql += " where nombre = " + Clases.DB.SQLString(lcNomAddon) + " ";
                // A failed MODULOS update is reported, but the loop goes on and llExito is not
                // changed.
                if (!Clases.DB.SQLExec(lcSql))
                {
                    NotificarError("Error al cambiar la conexión (" + Clases.DB.Error_Message + ")");
                }
            }
            return llExito;
        }

        private bool CrearBaseDatosDemo(string tcAlias, string tcBd)
        {
            //Obtener la base de datos del fichero a restaurar.
            string lcBdOri = Clases.Functions.LeerConfigIni("[CONFIG]", tcAlias, _BackupFolder, _BackupFile);
            // A source database missing from copia.ini is reported, and false is returned, so
            // the install stops without that database.
            if (string.IsNullOrWhiteSpace(lcBdOri))
            {
                NotificarProgreso("(ERROR) No está definido la base de datos origen de '" + tcAlias + "'.");
                return false;
            }

            //Restaurar base de datos origen, crear base de datos destino.
            if (!Clases.DB._DbRestore(lcBdOri, tcBd, _BackupFolder, "Sage50", ""))
            {
                NotificarProgreso("(ERROR) Se ha producido un error al restaurar la base de datos '" + tcAlias + "' (" + Clases.DB.Error_Message + ")");
                return false;
            }

            //Backupsql. Conseguir los indices and valores
            Clases.DB.Restore_Indices_ValoresDefecto(lcBdOri, tcBd);
            // Checksums are computed for the restored database under its alias, after indexes and
            // default values have been restored.
            _CreateBDChecksums._CalcularChecksums(tcAlias, tcBd, null);
            return true;
        }

        private bool AjustarDatos()
        {
            //Cambiar el ejercicio
            string lcSql = "UPDATE " + Clases.DB.SQLDatabaseReal(_BdComunes, "EJERCICI") + " SET " + Environment.NewLine + 
                " RUTA      = " + Clases.DB.SQLString(_BdGestion) + "," + 
                " RUTASER   = " + Clases.DB.SQLString(_BdGestion) + "," +
                " CONEXION   = " + Clases.DB.SQLString(_BdGestion) + " "+
                " where [any] = "+Clases.DB.SQLString(_Ejercicio);
            // The EJERCICI rows for the year read from copia.ini have their path, server path and
            // connection all set to the new gestion database.
            if (!Clases.DB.SQLExec(lcSql))
            {
                NotificarError("Error al cambiar el ejercicio (" + Clases.DB.Error_Message + ")");
                return false;
            }

            //Si SY devolver el control de series a la gestión.
            if (!string.IsNullOrWhiteSpace(Clases.Params._Licencia) && Clases.Params._Licencia.StartsWith("SY"))
            {
                // Both statements go in one SQLExec call, separated by a semicolon. SERIES is
                // reset on every CONTADOR row.
                lcSql = "UPDATE " + Clases.DB.SQLDatabaseReal(_BdGestion, "CONTADOR") + " SET SERIES = 0 ;" +
                    "UPDATE " + Clases.DB.SQLDatabaseReal(_BdComunes, "OPCEMP") + " SET ESTADO = 0 WHERE TIPO_OPC = 9004";
                if (!Clases.DB.SQLExec(lcSql))
                {
                    NotificarError("Error al realizar adaptaciones para el Asesor Contable (" + Clases.DB.Error_Message + ")");
                    return false;
                }
            }

            //Cambiar la clave de USUARIOS.
            lcSql = "UPDATE " + Clases.DB.SQLDatabaseReal(_BdComunes, "USUARIOS") + " SET " +
                " CLAVE = " + Clases.DB.SQLString("06679F945C20D419FB7AEED11D68ED01") + ", PREGUNTA = '', RESPUESTA = ''";
            // Every USUARIOS row gets the same fixed CLAVE written in the statement, and its
            // question and answer are cleared.
            if (!Clases.DB.SQLExec(lcSql))
            {
                NotificarError("Error al actualizar tabla USUARIOS (" + Clases.DB.Error_Message + ")");
                return false;
            }

            //Incluir la variable GRUPO_DEMO a '.T.'
            Clases.DB.SQLExec("INSERT INTO " + Clases.DB.SQLDatabaseReal(_BdComunes, "VARIABLE") + " (TIPO, VARIABLE, VALOR) VALUES ('L', "+ Clases.DB.SQLString("GRUPO_DEMO") + ", " + Clases.DB.SQLString(".T.")+ ")");

            //Incluir la línea en gruposemp
            string lcNombreGrupo = _BdComunes.Substring(4).Trim();
            // The demo group is added with the main group code from
            // Clases.Params._Instalar._GrupoEmpresa as its last argument. The GRUPO_DEMO insert
            // just above is not checked.
            if (!_AddGruposEmpresa(lcNombreGrupo, "GRUPO DEMO", false, Clases.Params._Instalar._GrupoEmpresa))
            {
                NotificarError("Error al actualizar la tabla 'GRUPOSEMP'");
                return false;
            }

            //Crear fichero de configuracion 'config.ini' Bases de datos.
            if (string.IsNullOrWhiteSpace(Clases.Params._Licencia))
            {
                // config.ini gets the comunes name only when no licence is set.
                Clases.Functions.GuardarConfigIni("[COMUNES]", _BdComunes, Clases.Params._Rutaterminal, "config.ini");
            }

            return true;
        }

        private void AjustarTablasGestion()
        {
            // Returns at once unless the version part that _GetVersionPart returns for 2 equals
            // 7790.
            if (Clases.Functions._GetVersionPart(Clases.Params._versionCd, 2) != 7790)
            {
                return;
            }

            //Recorrer las tablas, para añadir campos.
            List<Clases.Tabla> tclist_Tablas = new List<Clases.Tabla>();
            // Only the cuentas table is listed, so the comparison is limited to that table.
            Clases.Tabla tabla_cuentas = new Clases.Tabla("", "cuentas", true, false, false, false);
            tclist_Tablas.Add(tabla_cuentas);

            Clases.ComparaBd compaBd = new Clases.ComparaBd();
            Clases.InfoBd pInfoBd = new Clases.InfoBd();
            pInfoBd._bd = _BdGestion;
            try
            {
                // The demo gestion database goes in through pInfoBd. The name held in
                // Clases.Params._Instalar._BdGestion is passed as the fourth argument.
                compaBd._CompareBds(pInfoBd, null, tclist_Tablas, Clases.Params._Instalar._BdGestion);
            }
            catch (Exception lex)
            {
                // Exceptions are reported and not rethrown, so the demo install still succeeds.
                NotificarError("Error al ajustar tabla CUENTAS " + lex.Message);
            }
        }

    }
}
