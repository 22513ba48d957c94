/*
 * Decides, before an update, whether the installed version qualifies and whether terminals listed
 * in the zallaviasys FWORK table have an incompatible framework state or Windows version.
 * _ShowTerminalesCompatibles drives the check. ExistenTerminalesNoCompatibles first refreshes
 * FWORK from the licence's terminal list through ActualizarTerminalesNoCompatibles, which also
 * fills missing Windows data through ActualizarTerminalesSO. It then reads the flagged rows into
 * _dtTerminales through GetTerminalesNoCompatibles. Outside automatic mode the user is warned and
 * shown frmNoCompatible, which receives this instance. A Windows name maps to 0 or 19044 through a
 * fixed list, and stored numbers below 10240 count as incompatible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Instalador.Forms;
using System.ComponentModel;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class NoCompatible
    {
        /// <summary>
        /// Dialog created only in the interactive path of _ShowTerminalesCompatibles.
        /// </summary>
        private frmNoCompatible loFrmNoCompatible;
        /// <summary>
        /// Bound used by SOIncompatibleParam: stored numbers from 0 up to 10239 mean an
        /// incompatible Windows version.
        /// </summary>
        private const int nPrimeraVersionSOCompatible = 10240;
        /// <summary>
        /// Static cache behind _DiasMaximoSinAcceder; once filled, every instance shares it.
        /// </summary>
        private static int? _nDiasMax = null;
        /// <summary>
        /// Exact Windows names that EsSOCompatible treats as incompatible.
        /// </summary>
        private List<string> _lstSONoCompatbiles ;

        /// <summary>
        /// Rows shown to the user. ExistenTerminalesNoCompatibles fills it, and it is disposed
        /// after the dialog or when no incompatible terminal remains.
        /// </summary>
        public DataTable _dtTerminales;
        /// <summary>
        /// Tested by _ShowTerminalesCompatibles before the check and again after the dialog; true
        /// makes it return false.
        /// </summary>
        public bool _Actualizar;
        /// <summary>
        /// Download folder chosen in _VersionCorrectaInstalacion; stays empty unless an existing
        /// folder was picked.
        /// </summary>
        public string _RutaBase;
        public string _MsgError;

        /// <summary>
        /// Maximum age in days of a terminal's last access for it to be updated or listed; the
        /// getter always returns a non-null value.
        /// </summary>
        public static int? _DiasMaximoSinAcceder
        {
            get
            {
                if (_nDiasMax == null)
                {
                    //Configuramos la búsqueda de hace tres meses
                    int nDias;

                    // Configuration key 10 sets the limit. A value that does not parse as an
                    // integer, such as empty text, falls back to 90.
                    _nDiasMax = (int.TryParse(Functions._GetConfigFTP("10"), out nDias) ? nDias : 90);
                    
                }
                return _nDiasMax;
            }
        }


        public NoCompatible()
        {
            _RutaBase = string.Empty;
            _lstSONoCompatbiles = new List<string>() {
                "Windows 3.1",
                "Windows 95",
                "Windows 98",
                "Windows ME",
                "Windows NT 3.51",
                "Windows NT 4.0",
                "Windows 2000",
                "Windows XP",
                "Windows 2003",
                "Windows Vista / Windows 2008 Server",
                "Windows 7 / Windows 2008 Server R2",
                "Windows 8 / Windows 2012 Server",
                "Windows 8.1 / Windows 2012 Server R2"};
            _MsgError = string.Empty;

            _MsgError = string.Empty;
        }

        /// <summary>
        /// Returns true only for a non-Zallavia install where the new version's first part is at
        /// least 7810 and the installed version is at most 7740.3. In non-automatic mode it also
        /// asks for a download folder and keeps it only if the folder exists.
        /// </summary>
        public bool _VersionCorrectaInstalacion()
        {
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                return false;
            }

            if (Functions._GetVersionPart(Params._versionCd, 1) < 7810)
            {
                return false;
            }

            // Traced cutoff: installed 7740.3 or 7739.9 passes, while 7740.4 or 7741.0 returns
            // false.
            if (Functions._GetVersionPart(Params._versionInstalacion, 1) > 7740 ||
                (Functions._GetVersionPart(Params._versionInstalacion, 1) == 7740
                && Functions._GetVersionPart(Params._versionInstalacion, 2) > 3))
            {
                return false;
            }

            if (Params._Automatic)
            {
                return true;
            }

            // Interactive mode: the dialog is shown modally, and its chosen path is read before
            // the dialog is closed.
            frmMessageVersion loFrmMessageVersion = new frmMessageVersion();
            loFrmMessageVersion.ShowDialog();

            string lcSeleccionado = loFrmMessageVersion._RutaDescarga;
            loFrmMessageVersion.Close();
            // An empty or missing folder leaves _RutaBase unchanged, but the method still returns
            // true.
            if (!string.IsNullOrWhiteSpace(lcSeleccionado) && Functions._DirectorioExiste(lcSeleccionado))
            {
                _RutaBase = lcSeleccionado;
            }

            return true;
        }        

        /// <summary>
        /// Returns true only when the check applies, incompatible terminals remain and _Actualizar
        /// is still false at the end; every early exit returns false.
        /// </summary>
        public bool _ShowTerminalesCompatibles()
        {
            //No se permite la actualización desde versiones Zallavia          
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                return false;
            }

            if ( Functions._GetVersionPart(Params._versionCd, 1) < 7810 )
            {
                return false;
            }

            // The check applies only when going from an installed version below 7810 to a new
            // version of 7810 or more, e.g. 7740 to 7810 but not 7810 to 7820.
            if (Functions._GetVersionPart(Params._versionInstalacion, 1) >= 7810)
            {
                return false;
            }

            // Already flagged for update: the terminal check is skipped.
            if (_Actualizar)
            {
                return false;
            }

            //Comprobamos si existen terminales incompatibles
            if (!ExistenTerminalesNoCompatibles())
            {
                // Nothing incompatible: the table is released here because no dialog will use it.
                Functions._DisposeDatatable(_dtTerminales);
                return false;
            }

            // Automatic mode returns here without any dialog and without disposing _dtTerminales.
            if (Params._Automatic)
            {
                return true;
            }

            //Es necesario configurar los framework correctamente en todos los ordenadores de la red
            Functions._MessageBox(Params._GetMessage(Params.eTipoMensaje.terminales) + Environment.NewLine + Environment.NewLine + "Pulsa Aceptar para ver los ordenadores no compatibles y revisar las incompatibilidades detectadas.", "Ordenadores no compatibles", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // The dialog gets this instance, so it can read _dtTerminales and set the public
            // _Actualizar that is tested after it closes.
            loFrmNoCompatible = new frmNoCompatible(this);
            loFrmNoCompatible.ShowDialog(); 
            Functions._DisposeDatatable(_dtTerminales);
            
            if (this._Actualizar == true)
                return false;

           return true;
        }
         
        /// <summary>
        /// Merges the licence's web terminal list into FWORK. For each terminal name, upper-cased
        /// with duplicates merged, only the web entry with the latest ult_fecha is used. Example:
        /// entries pc1 dated day 1 and PC1 dated day 5 become one PC1 entry dated day 5.
        /// </summary>
        private void ActualizarTerminalesNoCompatibles()
        {
            _ = string.Empty;
            DataTable ldTerminalesSQL = new DataTable();
            List<TerminalJson> tlstTerminalesWeb = new List<TerminalJson>();

            //1.- Obtenemos los terminales sellados y los de la tabla
            if (!GetTerminalesNoCompatiblesWeb(ref tlstTerminalesWeb) || !GetTerminalesNoCompatiblesTabla (ref ldTerminalesSQL))
            {
                // Stops when the licence gives no terminals or FWORK cannot be read, so
                // ActualizarTerminalesSO does not run either.
                return;
            }


            //2.- Actualizar la versión del SO y su correspondiente valor numérico, Compatible/no Compatible
            ActualizarTerminalesSO(tlstTerminalesWeb, ldTerminalesSQL);

            //3.- Actualizar la información si corresponde de los terminales
            foreach (String lcTerm in tlstTerminalesWeb.Where(x=> !string.IsNullOrWhiteSpace(x.terminal)).Select(o => o.terminal.ToUpper()).Distinct().ToList())
            {
                TerminalJson loTerminal = tlstTerminalesWeb.AsEnumerable().Where(o=> !string.IsNullOrWhiteSpace(o.terminal) && o.terminal.ToUpper() == lcTerm ).OrderByDescending(x=> x.ult_fecha).FirstOrDefault();
                if (loTerminal == null)
                {
                    continue;
                }
               //Solo actualizamos si el dato del terminal es más nuevo que el que ya tenemos
                DateTime dtModifiedTerminal = loTerminal.ult_fecha;

                //Actualización del terminal no compatible:
                //   1.- Si han pasado más días de los permitidos sin acceder al ordenador, no hacemos nada
                //   2.- Si el ordenador no está en la tabla lo insertamos
                //   3.- Si el ordenador está en la tabla ponemos el terminal con la última actualización
                if ((DateTime.Now - dtModifiedTerminal).TotalDays <= (double) _DiasMaximoSinAcceder )
                {
                   // Only entries at most _DiasMaximoSinAcceder days old reach this point; with
                   // the default 90, an entry 91 days old is skipped entirely.
                   DataRow ldRowTerminal = ldTerminalesSQL.Select("terminal = " + DB.SQLString(lcTerm)).FirstOrDefault();
                   if (ldRowTerminal == null)
                   {
                        UpdateTerminalesNoCompatiblesTabla(true, lcTerm, loTerminal);
                   }
                   else
                   {
                        // An existing row is overwritten unless its modified date is strictly
                        // newer, so equal dates still update.
                        if (!(Convert.ToDateTime(ldRowTerminal["modified"]) > loTerminal.ult_fecha))
                        {
                           UpdateTerminalesNoCompatiblesTabla(false, lcTerm, loTerminal) ;                        
                        }
                   }
                }
            }
        } 

        /// <summary>
        /// Returns false without any web query when the licence is empty or contains DEMO in any
        /// letter case. Otherwise returns true only if the returned list has at least one terminal.
        /// </summary>
        private bool GetTerminalesNoCompatiblesWeb(ref List<TerminalJson> terminales)
        {
            string lcLicensed = Params._ObtenerLicencia(Params._ComunesPripal);

            //Vemos que es una licencia correcta
            if ( string.IsNullOrWhiteSpace(lcLicensed) || (lcLicensed.ToUpper().Contains("DEMO")))
            {
                return false;
            }

            ClassTerminal loTerminalesSellados = new ClassTerminal();

            string lcResult = string.Empty;
            //Aquí cargamos los terminales
            loTerminalesSellados._GetTerminales(lcLicensed, ref lcResult);


            // The list is taken from ClassTerminal after the call; the text in lcResult is not
            // examined.
            terminales = loTerminalesSellados._Terminales;

            return terminales.Any();
        }

        /// <summary>
        /// Reads every FWORK row with the columns that the update steps compare; returns true
        /// unless DB.SQLExec leaves the table null.
        /// </summary>
        private bool GetTerminalesNoCompatiblesTabla(ref DataTable ldTerminales)
        {
            string strSQL = $@"
                            SELECT terminal, valor, [message], manual, guid_id, created, modified, soversion, termversion, sonumversion 
                            FROM {DB.SQLDatabase("zallaviasys", "FWORK")}";

            // Starts empty so that the caller gets a table object even when DB.SQLExec adds no
            // rows.
            ldTerminales = new DataTable();
            DB.SQLExec(strSQL, ref ldTerminales);
            
            return ldTerminales != null;
        }

        /// <summary>
        /// Fills Windows data only for rows whose soversion is blank or whose sonumversion is 1 or
        /// less; other rows are left alone.
        /// </summary>
        private void ActualizarTerminalesSO(List<TerminalJson> tlstTermWeb, DataTable tldTermTabla)
        {
            if (tldTermTabla == null)
            {
                return;
            }

            String lcSoVersion = string.Empty, lcTerminal = string.Empty, lcTermVersion = string.Empty;
            int lnSoNumVersion = 0;
            DateTime ldModified = DateTime.Today;
            bool lSeModifica = false;
            String lcSql = string.Empty;

            foreach (DataRow ldRow in tldTermTabla.Rows)
            {
                lSeModifica = false;
                lcTerminal = ldRow["terminal"].ToString();

                //La primera vez que se recupera la version de Windows esta en blanco.
                lcSoVersion = ldRow["soversion"].ToString();
                lnSoNumVersion= Convert.ToInt16(ldRow["sonumversion"]);
                ldModified = Convert.ToDateTime(ldRow["modified"]);

                //Si el terminal no esta informado no hacemos nada
                if (string.IsNullOrWhiteSpace(lcTerminal))
                {
                    continue;
                }

                //La primera vez que se tiene que informar la versión de Windows
                if( string.IsNullOrWhiteSpace(lcSoVersion) || lnSoNumVersion <= 1)
                {
                    //Insertamos la versión del SO y la versión compatbile Si/no Compatible
                    if (string.IsNullOrWhiteSpace(lcSoVersion))
                    {
                        // The web entry is matched by trimmed, case-insensitive name; without a
                        // match the row is skipped.
                        TerminalJson terminal = tlstTermWeb.Where(x => x.terminal.ToUpper().Trim() == lcTerminal.ToUpper().Trim()).FirstOrDefault();
                        if (terminal == null)
                        {
                            continue;
                        }

                        lcSoVersion = terminal.so;
                        lSeModifica = true;
                    }

                    //Si no a verificar o el valor no era correcto se verifca
                    if (lnSoNumVersion <= 0 && EsSOCompatible(lcSoVersion, out lnSoNumVersion))
                    {
                        // Reached only for a stored number of 0 or less with a compatible name,
                        // which becomes 19044. A listed name sets 0 and marks nothing here, and a
                        // stored 1 is never rechecked.
                        lSeModifica = true;
                    }

                    if (lSeModifica)
                    {
                        // modified is written back with the value read, so the newer-than test in
                        // ActualizarTerminalesNoCompatibles still sees the original date. Trace:
                        // blank soversion, number 0 and web name Windows XP give soversion Windows
                        // XP and sonumversion 0.
                        lcSql = $@"
                            UPDATE {DB.SQLDatabaseReal("ZALLAVIASYS", "FWORK")} SET 
                                   soversion = { DB.SQLString(lcSoVersion)},
                                   sonumversion = { DB.SQLString(lnSoNumVersion) },
                                   modified = {DB.SQLString(ldModified)}
                                   WHERE terminal = {DB.SQLString(lcTerminal.ToUpper())}";


                        if (!DB.SQLExec(lcSql))
                        {
                            _ = DB.Error_Message;
                        }
                    }
                }
 
            }
        }

        /// <summary>
        /// Inserts the web entry when tlInsert is true, otherwise updates the row with the
        /// upper-cased name. It writes fwork48 to valor, fwork48_error to message, manual 1 as true
        /// and any other value as false, and ult_fecha to modified. It also writes the Windows
        /// name, its number from EsSOCompatible and the version from GetTermVersion, and returns
        /// false when the SQL fails.
        /// </summary>
        private bool UpdateTerminalesNoCompatiblesTabla(bool tlInsert, string tcTerm, TerminalJson loTerminal)
        {
            _ = string.Empty;
            string strSQL = string.Empty;
            string lcTermVersion = GetTermVersion();
            int lnSoNumVersion = 0;
            // The boolean result is ignored; only the number, 0 or 19044, is used.
            EsSOCompatible(loTerminal.so, out lnSoNumVersion);
            

            if (tlInsert)
            {
                strSQL = $@"
                            INSERT INTO {DB.SQLDatabaseReal("ZALLAVIASYS", "FWORK")} 
                            (terminal, valor, message, manual, soversion, modified, termversion, sonumversion)
                            values
                            (
                            {DB.SQLString(tcTerm.ToUpper())},
                            {DB.SQLString(loTerminal.fwork48)},
                            {DB.SQLString(loTerminal.fwork48_error)},
                            {( loTerminal.manual == 1? DB.SQLTrue() : DB.SQLFalse())},
                            {DB.SQLString(loTerminal.so)},
                            {DB.SQLString(loTerminal.ult_fecha)},
                            {DB.SQLString(lcTermVersion)},
                            {DB.SQLString(lnSoNumVersion)})";

            }
            else
            {
                strSQL = $@"
                            UPDATE {DB.SQLDatabaseReal("ZALLAVIASYS", "FWORK")} SET 
                                   valor = {DB.SQLString(loTerminal.fwork48)},
                                   message =  {DB.SQLString(loTerminal.fwork48_error)},
                                   manual = {(loTerminal.manual == 1 ?DB.SQLTrue() : DB.SQLFalse())},
                                   soversion = {DB.SQLString(loTerminal.so)},
                                   sonumversion = {DB.SQLString(lnSoNumVersion)},
                                   modified = {DB.SQLString(loTerminal.ult_fecha)},
                                   termversion = {DB.SQLString(lcTermVersion)}
                                   WHERE terminal = {DB.SQLString(tcTerm.ToUpper())}";
            }

            if (!DB.SQLExec(strSQL))
            {
                _ = DB.Error_Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calls DB._Crear_Tabla_FWork, refreshes FWORK, then reads the flagged rows. Errors while
        /// refreshing are caught, so the read still runs on whatever FWORK holds.
        /// </summary>
        private bool ExistenTerminalesNoCompatibles()
        {
            DB._Crear_Tabla_FWork();

            try
            {
                //Vamos a actualizar la tabla de terminales no compatibles
                ActualizarTerminalesNoCompatibles();
            }
            catch (Exception ex)
            {
                _ = ex.Message;
            }

            _dtTerminales = GetTerminalesNoCompatibles();
            //Si la tabla no existe o no tiene datos no hay terminales no compatibles
            bool tlCorrect = _dtTerminales == null || (_dtTerminales != null && _dtTerminales.Rows.Count == 0);

            //Si el único terminal de la lista es en el que estoy, no se consideran terminales no compatibles
            if (!tlCorrect && _dtTerminales != null && _dtTerminales.Rows.Count == 1 && Convert.ToString(_dtTerminales.Rows[0]["terminal"]).ToUpper().Trim() == Functions._GetNameMachine().ToUpper().Trim())
            {
                // Example: a single row PC1 on a machine named pc1 counts as no incompatibility,
                // while rows PC1 and PC2 do.
                tlCorrect = true;
            }

            return !tlCorrect;
        }

        // Devuelve el listado de terminales con versiones obsoletas
        private DataTable GetTerminalesNoCompatibles()
        {
            //1.- Recuperamos el estado del Framework
            //2.- Recuperamos la acción a realizar
            string sSQL = "";
            string sSQL2 = "";
            string sSQL3 = "";
            DataTable ldTerminales = new DataTable();

            // Base query with one row per FWORK terminal. CONFIRMAR starts false, and
            // EstFramework48 and EstadoAccion are placeholders filled later. DIAS_ULT_FECHA is the
            // whole days since the last known access, taken from the users' ULT_FECHA or else
            // FWORK.MODIFIED.
            sSQL = @"SELECT cast(0 as bit) as CONFIRMAR,
                               COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.NOMBRE, 'Usuario desconocido') AS NOMBRE,
	                           FWORK.TERMINAL AS TERMINAL ,
	                           COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.ULT_FECHA,FWORK.MODIFIED) AS ULT_FECHA,
                               FWORK.VALOR AS VALOR, 
                               FWORK.MODIFIED AS MODIFIED, 
                               FWORK.SOVERSION as VerWindows, 
                               FWORK.TERMVERSION as VerSage50,
                               FWORK.SONUMVERSION AS SONUMVERSION,
                               COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.NOMBRE, 'Usuario desconocido') as UltUsuario,  
                               USUARIOS_ULT_FECHA_UNICA_GRUPO.GRUPO as GRUPO, 
                               USUARIOS_ULT_FECHA_UNICA_GRUPO.UltGrupo AS UltGrupo, 
                               'EstFramework48' as EstFramework48, 
                               'EstadoAccion' as EstadoAccion,
	                           CONVERT(INT, GETDATE()) - CONVERT(INT,  COALESCE(USUARIOS_ULT_FECHA_UNICA_GRUPO.ULT_FECHA,FWORK.MODIFIED)) AS DIAS_ULT_FECHA
                        FROM [zallaviasys].dbo.FWORK FWORK  ";

            sSQL2 = "";
            sSQL3 = "";

            string lcUnion = "";

            //Lo tenemos que hacer en todos los grupos y empresas
            foreach (string s in DB._DbComunesRealTodosGrupos())
            {
                // Only group databases that also appear in DB._listaBaseDatos are queried. Each
                // name is escaped once for use inside brackets and once inside quotes.
                if (DB._listaBaseDatos.Contains(s, StringComparer.OrdinalIgnoreCase))
                {
                    string lcBdIdent = s.Replace("]", "]]");
                    string lcBdLiteral = s.Replace("'", "''");
                    sSQL2 += lcUnion + @"
                                 SELECT TERMINAL,
                                        ULT_FECHA
			   	                 FROM [" + lcBdIdent + @"].dbo.USUARIOS 
                                 ";
                    sSQL3 += lcUnion + @"
                                 SELECT USUARIOS.NOMBRE,
                                        USUARIOS.TERMINAL,
                                        USUARIOS.ULT_FECHA,                             
                                        '" + lcBdLiteral + @"' AS GRUPO
	                             FROM [" + lcBdIdent + @"].dbo.USUARIOS USUARIOS
                                 ";
                    // The first database adds no UNION, and later ones are joined with UNION,
                    // which also drops duplicate rows.
                    lcUnion = " UNION ";
                }
            }

            // Joins FWORK to the last access per terminal across the listed databases. MAX picks
            // the latest ULT_FECHA, the user rows at that date give the name and group, and
            // GRUPOSEMP is matched on the group's last four characters. The outer filter keeps
            // rows at most _DiasMaximoSinAcceder days old.
            sSQL = string.Format(@"SELECT * 
                       FROM ( {0}                        
                               LEFT JOIN (SELECT TERMINALULT_FECHA_UNICA.TERMINAL,
			                            MAX(TERMINALULT_FECHA_UNICA.ULT_FECHA) AS ULT_FECHA ,
			                            MAX(USUARIOS_GRUPO.NOMBRE) AS NOMBRE,
			                            MAX(GRUPOSEMP.NOMBRE) AS NOMBREGRUPO,
			                            MAX(USUARIOS_GRUPO.GRUPO) AS GRUPO,
			                            MAX(GRUPOSEMP.CODIGO) + ' ' + MAX(GRUPOSEMP.NOMBRE) as UltGrupo 
			                            FROM ({1}) TERMINALULT_FECHA_UNICA
                                           LEFT jOIN ( {2} ) USUARIOS_GRUPO ON TERMINALULT_FECHA_UNICA.TERMINAL = USUARIOS_GRUPO .TERMINAL AND TERMINALULT_FECHA_UNICA.ULT_FECHA = USUARIOS_GRUPO .ULT_FECHA 
                                           LEFT jOIN [zallaviasys].dbo.GRUPOSEMP GRUPOSEMP ON GRUPOSEMP.CODIGO  = RIGHT( LTRIM(RTRIM(USUARIOS_GRUPO.GRUPO)), 4)
                                           GROUP BY TERMINALULT_FECHA_UNICA.TERMINAL
                                       ) USUARIOS_ULT_FECHA_UNICA_GRUPO ON USUARIOS_ULT_FECHA_UNICA_GRUPO.TERMINAL COLLATE Modern_Spanish_CI_AS = FWORK.TERMINAL COLLATE Modern_Spanish_CI_AS                                                
                               ) RESULTADO 
                       WHERE CONVERT(INT, GETDATE()) - CONVERT(INT, RESULTADO.ULT_FECHA) <= {3} ", sSQL, sSQL2, sSQL3, _DiasMaximoSinAcceder);

            DB.SQLExec(sSQL, ref ldTerminales);


            if (ldTerminales != null && ldTerminales.Rows.Count > 0)
            {
                foreach (DataRow loTerminal in ldTerminales.Rows)
                {
                    // The same Valor integer is read both as a framework State and as the Action
                    // to suggest; e.g. 1 gives Framework no instalado and Reiniciar ordenador.
                    State eState = (State)Convert.ToInt32(loTerminal["Valor"]);

                    Action eAction = (Action)Convert.ToInt32(loTerminal["Valor"]);

                       loTerminal["EstFramework48"] = Functions._GetEnumDescription(eState);

                // A Windows number from 0 to 10239 overrides the action. Otherwise, terminals with
                // an installed framework are deleted and the rest get the action text. Example:
                // Valor 2 with 19044 is removed, while Valor 2 with 0 stays as an incompatible
                // Windows version.
                if (SOIncompatibleParam(Convert.ToInt16(loTerminal["SONUMVERSION"])))
                    {
                        loTerminal["EstadoAccion"] = Functions._GetEnumDescription( Action.VersionSONoCompatible);
                    }
                    else
                    {
                        if (eState == State.Installed)
                        {
                            loTerminal.Delete();
                        }
                        else
                        {
                            loTerminal["EstadoAccion"] = Functions._GetEnumDescription(eAction);
                        }
                    }
                }
            }

            //Confirmamos el borrado de los terminales con el framework instalado

            if (ldTerminales != null && ldTerminales.Rows.Count > 0)
            {
                // Commits the deletions so those rows leave the table and the Rows.Count in
                // ExistenTerminalesNoCompatibles counts only the rows that remain.
                ldTerminales.AcceptChanges();
            }

            if (ldTerminales == null)
            {
                return null;
            }

            return ldTerminales;
        }

        /// <summary>
        /// Negative numbers are not treated as incompatible; only 0 to 10239 are.
        /// </summary>
        private bool SOIncompatibleParam(int tcSO)
        {
            return (tcSO >= 0 && tcSO < nPrimeraVersionSOCompatible);
        }

        /// <summary>
        /// Drops the last dot-separated part of Params._versionInstalacion, e.g. 7810.2.15 gives
        /// 7810.2. With no dot, or with the last dot at position 0 or 1 as in 1.5, the result is
        /// empty.
        /// </summary>
        private string GetTermVersion()
        {
            string lcTerminVersion = string.Empty;

            if (String.IsNullOrWhiteSpace(Params._versionInstalacion))
            {
                return "";
            }

            int pos = Params._versionInstalacion.LastIndexOf(".");
            if ( pos > 1)
            {
                lcTerminVersion = Params._versionInstalacion.Substring(0, pos);
            }

            return lcTerminVersion;
        }

        /// <summary>
        /// Compares the trimmed name exactly and case-sensitively with the list: a listed name
        /// gives false and 0, any other name gives true and 19044. Example: Windows XP with a
        /// trailing space is listed, windows xp is not.
        /// </summary>
        private bool EsSOCompatible(string lcSo, out int tnSoNumVersion)
        {
            tnSoNumVersion = 0;
            if (_lstSONoCompatbiles.Contains(lcSo.Trim()))
            {
                return false;
            }
            else
            {
               tnSoNumVersion = 19044;

               return true;
            }
        }

        /// <summary>
        /// GetTerminalesNoCompatibles shows these Description texts as the suggested action for
        /// each Valor; 9 is set only from the Windows check.
        /// </summary>
        public enum Action
        {
            [Description("Instalar Framework 4.8")]
            UnInstalled = 0,
            [Description("Reiniciar ordenador")]
            PendingRestart = 1,
            [Description("")]
            Installed = 2,
            [Description("‘Instalar Framework 4.8")]
            NoAdministrador = 3,
            [Description("Framework no compatible")]
            Error = 4,
            [Description("Reiniciar ordenador.")]
            NewPendingRestart = 5,
            [Description("Versión Windows no compatible")]
            VersionSONoCompatible = 9
        }

        /// <summary>
        /// Description texts shown as the framework state for the same Valor; only Installed leads
        /// to a row being removed.
        /// </summary>
        public enum State
        {
            [Description("Framework no instalado")]
            UnInstalled = 0,
            [Description("Framework no instalado")]
            PendingRestart = 1,
            [Description("Framework instalado")]
            Installed = 2,
            [Description("Framework no instalado")]
            NoAdministrador = 3,
            [Description("Error en instalación Framework")]
            Error = 4,
            [Description("Framework no instalado")]
            NewPendingRestart = 5
        }
    }
}
