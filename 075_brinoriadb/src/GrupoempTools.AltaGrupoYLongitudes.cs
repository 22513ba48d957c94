/*
 * Helpers for creating groups and exercises in GrupoempTools. They check an input parameter
 * dictionary and copy it into the class's static fields. They register the new group in gruposemp,
 * and add or remove its COMUNES connection entry in the cfgclisrv XML and DBF files under the
 * _Euroserv path. They also back up and restore an exercise database, register it in EJERCICI, and
 * adjust key field lengths in a new group. The methods share static fields such as _Error_Message,
 * _Log, _Euroserv and the _Db… database names instead of passing values, so the validating and
 * assigning steps must run before the steps that read those fields. Most failures set
 * _Error_Message, write it to the log when _Log is on, and return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Data.Odbc;
using System.Linq;

namespace brinoria.db
{
    /// <summary>
    /// Clase tools para grupoemp
    /// </summary>
    public static partial class GrupoempTools
    {
        /// <summary>
        /// Inserts or updates the gruposemp row for tcGrupo. The first two columns read here are
        /// copied from the row whose codigo is _GrupoPrincipal. If that principal row is missing,
        /// an empty string and 0 are written instead. codpripal is set only when the row is
        /// inserted; an existing row keeps its codpripal and has the other three columns
        /// overwritten.
        /// </summary>
        private static void CrearGrupo_AnadirGrupo_Gruposemp(string tcGrupo, string tcNombreGrupo)
        {
            DataTable dt = new DataTable();
            string cIdSx50 = "";
            int nSxpLogin = 0;

            // A blank or whitespace name becomes a fixed placeholder, so nombre never receives an
            // empty value.
            tcNombreGrupo = (!String.IsNullOrWhiteSpace(tcNombreGrupo)) ? tcNombreGrupo : "NOMBRE GRUPO";

            DB.SQLExec("select idsage50, sxplogin from " + DB.SQLDatabaseReal("zallaviasys", "gruposemp") + " where codigo = " + DB.SQLString(_GrupoPrincipal), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                cIdSx50 = Convert.ToString(dt.Rows[0]["idsage50"]);
                nSxpLogin = Convert.ToInt32(dt.Rows[0]["sxplogin"]);
            }

            // A fresh table keeps the principal group's row out of the existence check below.
            dt = new DataTable();

            DB.SQLExec("select codigo from " + DB.SQLDatabaseReal("zallaviasys", "gruposemp") + " where codigo=" + DB.SQLString(tcGrupo), ref dt);

            // Zero rows means the code is new, so it is inserted. Otherwise the existing row is
            // updated, so a second call for the same code does not add a duplicate.
            if (dt.Rows.Count == 0)
            {
                if (_Log) { Guardar_Mensaje("Creando registro de grupo en la tabla de grupos."); }
                DB.SQLExec("insert into " + DB.SQLDatabaseReal("zallaviasys", "gruposemp") +
                           " (codigo,nombre,codpripal,idsage50,sxplogin) values (" +
                           DB.SQLString(tcGrupo) + ", " + DB.SQLString(tcNombreGrupo) + ", " + DB.SQLString(_GrupoPrincipal) + ", " + DB.SQLString(cIdSx50) + ", " + DB.SQLString(nSxpLogin) + ")");
            }
            else
            {
                DB.SQLExec("update " + DB.SQLDatabaseReal("zallaviasys", "gruposemp") + " set nombre = " + DB.SQLString(tcNombreGrupo) + ", idsage50 = " + DB.SQLString(cIdSx50) + ", sxplogin = " + DB.SQLString(nSxpLogin) + " where codigo=" + DB.SQLString(tcGrupo));
            }
        }

        /// <summary>
        /// Clones the cfgclisrv entry whose comunes is the origin group's database
        /// (_DbComunesGrOrigen) into a new entry for _DbComunesGrNuevo, copying user, password, ip
        /// and autwin. It then mirrors that entry into cfgclisrv.dbf when the DBF exists. Any
        /// failure up to and including saving the XML returns false with _Error_Message set. A DBF
        /// failure is only logged, and the method still returns true.
        /// </summary>
        private static bool CrearGrupo_AnadirGrupo_CfgCliSrv()
        {
            string cRutaEursv = _Euroserv.Trim();

            if (String.IsNullOrWhiteSpace(cRutaEursv))
            {
                _Error_Message = "No se ha podido añadir la conexión a COMUNES del nuevo grupo al fichero cfgclisrv.xml, no se ha detectado la ruta hacia el servidor (euroserv).";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            // Path.Combine adds the directory separator between the path and the file name when it
            // is missing.
            string cfinalXmlCliSrv = System.IO.Path.Combine(cRutaEursv, "cfgclisrv.xml");

            if (!File.Exists(cfinalXmlCliSrv))
            {
                _Error_Message = "No se ha podido añadir la conexión a COMUNES del nuevo grupo al fichero " + cfinalXmlCliSrv + ", no existe el fichero en dicha ruta.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            XmlDocument xmlCliSrv = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities referenced by the
            // file.
            xmlCliSrv.XmlResolver = null;

            try
            {
                xmlCliSrv.Load(cfinalXmlCliSrv);
            }
            catch (Exception e)
            {
                _Error_Message = "Ha habido un problema al abrir el fichero " + cfinalXmlCliSrv + ". Mensaje de error: " + e.Message;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            XmlNode xmlNodoPrincipal = null;

            try
            {
                xmlNodoPrincipal = xmlCliSrv["VFPData"];
            }
            catch (Exception e)
            {
                _Error_Message = "El fichero " + cfinalXmlCliSrv + " no tiene el nodo VFPData. Mensaje de error: " + e.Message;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            string cUser = "", cPassw = "", cIpServi = "", cAutWin = "";
            bool lEncontrado = false;

            try
            {
                // The match trims and ignores case, so comunes "Comu0001 " matches an origin of
                // "COMU0001". Only the first matching entry is used. An element that lacks
                // comunes, user, password or ip gets null from the indexer, and the resulting
                // exception is reported as a structure problem.
                foreach (XmlNode childNoce in xmlNodoPrincipal.ChildNodes)
                {
                    if (childNoce.Name.ToLower().Trim() == "cfgclisrv" && childNoce["comunes"].InnerText.Trim().ToLower() == _DbComunesGrOrigen.Trim().ToLower())
                    {
                        cUser = childNoce["user"].InnerText;
                        cPassw = childNoce["password"].InnerText;
                        cIpServi = childNoce["ip"].InnerText;
                        // A missing autwin element is treated as "false", so older entries without
                        // it can still be cloned.
                        if (childNoce["autwin"] != null) { cAutWin = childNoce["autwin"].InnerText; } else { cAutWin = "false"; }
                        lEncontrado = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                _Error_Message = "Ha habido un problema en la estructura del fichero " + cfinalXmlCliSrv + ". Mensaje de error: " + e.Message;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            // Reaching here without a match means the origin database has no connection entry to
            // copy from, so nothing is added.
            if (!lEncontrado)
            {
                _Error_Message = "No se ha detectado el registro correspondiente a la base de datos de COMUNES " + _DbComunesGrOrigen + " en " + cfinalXmlCliSrv;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            // The new entry always gets port 0, server SQLSERVER and a fixed ODBC driver name.
            // User and ip are trimmed, while the password is copied as read. The entry is appended
            // after the existing children without checking whether one for the new database is
            // already there.
            try
            {
                XmlNode xmlNuevoRegComu = xmlCliSrv.CreateElement("cfgclisrv");

                XmlNode xmlUsKey = xmlCliSrv.CreateElement("user");
                xmlUsKey.InnerText = cUser.Trim();
                xmlNuevoRegComu.AppendChild(xmlUsKey);

                XmlNode xmlPassKey = xmlCliSrv.CreateElement("password");
                xmlPassKey.InnerText = cPassw;
                xmlNuevoRegComu.AppendChild(xmlPassKey);

                XmlNode xmlIpKey = xmlCliSrv.CreateElement("ip");
                xmlIpKey.InnerText = cIpServi.Trim();
                xmlNuevoRegComu.AppendChild(xmlIpKey);

                XmlNode xmlPortKey = xmlCliSrv.CreateElement("port");
                xmlPortKey.InnerText = "0";
                xmlNuevoRegComu.AppendChild(xmlPortKey);

                XmlNode xmlCommunesKey = xmlCliSrv.CreateElement("comunes");
                xmlCommunesKey.InnerText = _DbComunesGrNuevo.Trim();
                xmlNuevoRegComu.AppendChild(xmlCommunesKey);

                XmlNode xmlServerKey = xmlCliSrv.CreateElement("server");
                xmlServerKey.InnerText = "SQLSERVER";
                xmlNuevoRegComu.AppendChild(xmlServerKey);

                XmlNode xmlAutWinKey = xmlCliSrv.CreateElement("autwin");
                xmlAutWinKey.InnerText = cAutWin.Trim();
                xmlNuevoRegComu.AppendChild(xmlAutWinKey);

                XmlNode xmlAutOdbK = xmlCliSrv.CreateElement("odbc");
                xmlAutOdbK.InnerText = "SQL Server Native Client 11.0";
                xmlNuevoRegComu.AppendChild(xmlAutOdbK);

                xmlNodoPrincipal.AppendChild(xmlNuevoRegComu);

                // The XML is saved before the DBF step, so the XML change stands even if the DBF
                // update below fails.
                xmlCliSrv.Save(cfinalXmlCliSrv);
            }
            catch (Exception e)
            {
                _Error_Message = "Ha habido un problema al añadir la base de datos de COMUNES del nuevo grupo " + _DbComunesGrNuevo + " al fichero cfgclisrv.xml en euroserv. Mensaje de error: " + e.Message;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            try
            {
                // This DBF step is optional: a missing file is skipped silently, and any exception
                // is only logged. The return value therefore reflects the XML step alone.
                string cRutaCliSrvDbf = System.IO.Path.Combine(cRutaEursv, "cfgclisrv.dbf");

                if (File.Exists(cRutaCliSrvDbf))
                {
                    DataTable dt = new DataTable();
                    OdbcConnection myConnection = new OdbcConnection();
                    OdbcCommand objCommand = myConnection.CreateCommand();

                    myConnection.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + cRutaEursv + ";";

                    // The backslash is added after the connection string is built and only shapes
                    // the table path in the SELECT; for example, X:\srv becomes
                    // X:\srv\CFGCLISRV.DBF.
                    if (!cRutaEursv.Trim().EndsWith("\\")) { cRutaEursv = cRutaEursv.Trim() + "\\"; }

                    myConnection.Open();

                    // Looks for an undeleted row that already points at the new database on the
                    // same ip. The ODBC placeholders are positional, so the parameters must be
                    // added in the order comunes, ip.
                    objCommand.CommandText = "SELECT * FROM " + cRutaEursv + "CFGCLISRV.DBF WHERE !deleted() and comunes = ? and ip = ?";
                    objCommand.Parameters.AddWithValue("comunes", _DbComunesGrNuevo.Trim());
                    objCommand.Parameters.AddWithValue("ip", cIpServi.Trim());
                    dt.Load(objCommand.ExecuteReader());

                    // DataTable.Load takes its columns from the reader schema even when no rows
                    // come back. This check therefore tells whether this DBF has the optional
                    // autwin and odbc columns.
                    bool lAutWin = dt.Columns.Contains("autwin");
                    String cCampos = "", cValores = "";

                    if (lAutWin)
                    {
                        cCampos = " , autwin";
                        // Only the exact trimmed text "true" becomes the true literal; "True" or
                        // "1" write false.
                        cValores = " , " + ((cAutWin.Trim() == "true") ? DB.SQLTrue() : DB.SQLFalse());
                    }

                    if (dt.Columns.Contains("odbc"))
                    {
                        cCampos = cCampos + ", odbc";
                        cValores = cValores + ", " + DB.SQLString("SQL Server Native Client 11.0");
                    }

                    // Inserts only when no row matched, so a rerun does not duplicate the DBF row.
                    // The placeholders are filled in the order user, password, ip, comunes. Port
                    // and server are literals, and the optional columns come from cCampos and
                    // cValores.
                    if (dt.Rows.Count == 0)
                    {
                        objCommand.Parameters.Clear();
                        objCommand.CommandText = "INSERT INTO cfgclisrv (user, password, ip, port, comunes, server " + cCampos + ") VALUES (?, ?, ?, 0, ?, 'SQLSERVER'" + cValores + ")";
                        objCommand.Parameters.AddWithValue("user", cUser.Trim());
                        objCommand.Parameters.AddWithValue("password", cPassw.Trim());
                        objCommand.Parameters.AddWithValue("ip", cIpServi.Trim());
                        objCommand.Parameters.AddWithValue("comunes", _DbComunesGrNuevo);
                        objCommand.ExecuteNonQuery();
                    }

                    myConnection.Close();
                    dt.Dispose();
                }
            }
            catch (Exception e)
            {
                if (_Log) { Guardar_Mensaje("Ha habido un problema al añadir la base de datos de COMUNES del nuevo grupo " + _DbComunesGrNuevo + " al fichero cfgclisrv.dbf en euroserv. Mensaje de error: " + e.Message); }
            }

            return true;
        }

        /// <summary>
        /// Borrar el registro del XML correspondiente al grupo que están borrando 
        /// </summary>
        /// <param name="tcGrupo"> código de grupo que están borrando</param>
        /// <returns></returns>
        public static bool _BorrarGrupo_QuitarGrupo_CfgCliSrv(string tcGrupo)
        {
            // Removes the entry whose database name is "COMU" plus tcGrupo (group 0005 gives
            // COMU0005) from cfgclisrv.xml and cfgclisrv.dbf. It returns false only when the
            // _Euroserv path is blank or the XML file is missing. A missing XML entry, a failed
            // XML save, a missing DBF or a DBF error only set or log a message, and the method
            // still returns true. Loading and searching the XML happen outside any try, so a
            // malformed file throws to the caller.
            string cRutaEursv = _Euroserv.Trim();

            if (String.IsNullOrWhiteSpace(cRutaEursv))
            {
                _Error_Message = "No se ha podido borrar la conexión a COMUNES del grupo del fichero cfgclisrv.xml y dbf, no se ha detectado la ruta hacia el servidor (euroserv).";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            string cfinalXmlCliSrv = System.IO.Path.Combine(cRutaEursv, "cfgclisrv.xml");

            if (!File.Exists(cfinalXmlCliSrv))
            {
                _Error_Message = "No se ha podido borrar la conexión a COMUNES del grupo del fichero " + cfinalXmlCliSrv + ", no existe el fichero en dicha ruta.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            XmlDocument xmlCliSrv = new XmlDocument();
            xmlCliSrv.XmlResolver = null;
            xmlCliSrv.Load(cfinalXmlCliSrv);

            XmlNode xmlNodoPrincipal = xmlCliSrv["VFPData"];
            bool lEncontrado = false;

            String cNombreBdCom = "COMU" + tcGrupo;
            XmlNode xmlNodoBorrar = null;

            // Same trimmed, case-insensitive match as the add path; only the first matching entry
            // is removed.
            foreach (XmlNode childNoce in xmlNodoPrincipal.ChildNodes)
            {
                if (childNoce.Name.ToLower().Trim() == "cfgclisrv" && childNoce["comunes"].InnerText.Trim().ToLower() == cNombreBdCom.Trim().ToLower())
                {
                    xmlNodoBorrar = childNoce;
                    lEncontrado = true;
                    break;
                }
            }

            // A missing XML entry is not fatal; the DBF cleanup below still runs.
            if (!lEncontrado)
            {
                _Error_Message = "No se ha detectado el registro correspondiente a la base de datos de COMUNES " + cNombreBdCom + " en " + cfinalXmlCliSrv;

                if (_Log) { Guardar_Mensaje(_Error_Message); }
            }
            else
            {
                try
                {
                    xmlNodoPrincipal.RemoveChild(xmlNodoBorrar);
                    xmlCliSrv.Save(cfinalXmlCliSrv);
                }
                catch (Exception e)
                {
                    _Error_Message = "Ha habido un problema al borrar la base de datos de COMUNES del grupo " + tcGrupo + " del fichero cfgclisrv.xml en euroserv. Mensaje de error: " + e.Message;

                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                }
            }

            try
            {
                DataTable dt = new DataTable();
                OdbcConnection myConnection = new OdbcConnection();
                OdbcCommand objCommand = myConnection.CreateCommand();

                string cRutaCliSrvDbf = System.IO.Path.Combine(cRutaEursv, "cfgclisrv.dbf");

                if (!File.Exists(cRutaCliSrvDbf))
                {
                    _Error_Message = "No se ha podido actualizar el fichero " + cRutaCliSrvDbf + ", no existe el fichero en dicha ruta.";

                    if (_Log) { Guardar_Mensaje(_Error_Message); }

                    // Returning true keeps a missing DBF non-fatal, even though _Error_Message is
                    // set.
                    return true;
                }

                myConnection.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + cRutaEursv + ";";

                // As in the add path, the trailing backslash only affects the table path in the
                // SELECT.
                if (!cRutaEursv.Trim().EndsWith("\\")) { cRutaEursv = cRutaEursv.Trim() + "\\"; }
                myConnection.Open();

                objCommand.CommandText = "SELECT * FROM " + cRutaEursv + "CFGCLISRV.DBF WHERE !deleted() and comunes = ? ";
                // The name is passed uppercased, for example COMU0005, whereas the XML search
                // above ignored case.
                objCommand.Parameters.AddWithValue("comunes", cNombreBdCom.Trim().ToUpper());
                dt.Load(objCommand.ExecuteReader());

                // The DELETE runs only after the SELECT finds a row, and it targets every
                // undeleted row for that database, not just one.
                if (dt.Rows.Count > 0)
                {
                    objCommand.Parameters.Clear();
                    objCommand.CommandText = "DELETE FROM cfgclisrv WHERE !deleted() and comunes = ?";
                    objCommand.Parameters.AddWithValue("comunes", cNombreBdCom.Trim().ToUpper());
                    objCommand.ExecuteNonQuery();
                }

                myConnection.Close();
                dt.Dispose();
            }
            catch (Exception e)
            {
                if (_Log) { Guardar_Mensaje("Ha habido un problema al eliminar el registro del grupo " + cNombreBdCom + " del fichero cfgclisrv.dbf en euroserv. Mensaje de error: " + e.Message); }
            }

            return true;
        }

        /// <summary>
        /// Copies the creation parameters from the dictionary into the static fields read by the
        /// later creation steps. It relies on CrearGrupo_Comprobar_Parametros having passed
        /// already, and a missing key throws KeyNotFoundException.
        /// </summary>
        private static void CrearGrupo_AsignarPropiedades(Dictionary<string, object> loDicParametros)
        {
            // A blank owner user for the new databases gets a fixed default name.
            if (String.IsNullOrWhiteSpace(_UserPropBdGrNuevo)) { _UserPropBdGrNuevo = "Sage50"; }

            string cEjercicio = Convert.ToString(loDicParametros["tcejercicio"]);
            bool lEjerPartido = Convert.ToBoolean(loDicParametros["tlejerpartido"]);
            DateTime? dFechaIni = null, dFechaFin = null;

            // Null dates stay null; they are only used in split-year mode.
            if (loDicParametros["tdejerpartifini"] != null) { dFechaIni = Convert.ToDateTime(loDicParametros["tdejerpartifini"]); }
            if (loDicParametros["tdejerpartiffin"] != null) { dFechaFin = Convert.ToDateTime(loDicParametros["tdejerpartiffin"]); }

            bool lConsClientes = Convert.ToBoolean(loDicParametros["tlconservarclientes"]);
            bool lConsUsuarios = Convert.ToBoolean(loDicParametros["tlconservarusuarios"]);
            string cNombreEmpresa = Convert.ToString(loDicParametros["tcnombreempresa"]);
            string cCifEmpresa = Convert.ToString(loDicParametros["tccifempresa"]);

            //ASIGNACIÓN PROPIEDADES CLASE
            _EjerNuevo = cEjercicio;
            _CfgEjerPartiGrNuevo = lEjerPartido;

            // Split-year mode keeps the given dates. Otherwise the exercise spans the calendar
            // year: "2024" builds the strings 01/01/2024 and 31/12/2024, which are parsed with the
            // current culture.
            if (lEjerPartido)
            {
                _FechaIniEjerNuevo = dFechaIni;
                _FechaFinEjerNuevo = dFechaFin;
            }
            else
            {
                _FechaIniEjerNuevo = Convert.ToDateTime("01/01/" + cEjercicio);
                _FechaFinEjerNuevo = Convert.ToDateTime("31/12/" + cEjercicio);
            }

            _ConservarClientes = lConsClientes;
            _ConservarUsuarios = lConsUsuarios;
            _NombreEmpresa = (!String.IsNullOrWhiteSpace(cNombreEmpresa)) ? cNombreEmpresa : "NOMBRE EMPRESA";
            _CifEmpresa = cCifEmpresa;
            // The new exercise is always flagged as the default; CrearEjercicio_AjustarDatosBd
            // uses this flag to clear the default on the other years.
            _EjerNuevoMarcarPredet = true;

            _LongitudesEstandar = Convert.ToBoolean(loDicParametros["tlLongitudesEstandar"]);
        }

        /// <summary>
        /// Checks the parameters for creating an exercise from an existing one. It requires a SQL
        /// connection and a 4-character origin group code. Origin and new exercise must each be 4
        /// characters, not below 1980, and different from each other. Start and end dates must be
        /// from 1980 on, with start strictly before end. It stops at the first failure, with
        /// _Error_Message set and logged.
        /// </summary>
        private static bool CrearEjercicio_Comprobar_Parametros(Dictionary<string, object> loDicParametros)
        {
            // Cleared first so a successful call leaves no message from an earlier run.
            _Error_Message = "";

            if (String.IsNullOrWhiteSpace(DB.Conexion) || String.IsNullOrWhiteSpace(DB.DbComunes))
            {
                _Error_Message = "No se ha detectado conexión al servidor SQL, no se creará el grupo.";
                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            //COMPROBACIONES PARÁMETROS -> tcGrupoOrigen
            string tcGrupoOrigen = Convert.ToString(loDicParametros["tcgrupoorigen"]);

            if (String.IsNullOrWhiteSpace(tcGrupoOrigen))
            {
                _Error_Message = "Error en los parámetros de entrada. No se ha especificado el parámetro 'Código de grupo origen' (tcGrupoOrigen)";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            if (tcGrupoOrigen.Trim().Length != 4)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Código de grupo origen' (tcGrupoOrigen) debe tener 4 dígitos.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            //COMPROBACIONES PARÁMETROS -> tcEjerOrigen
            string tcEjerOrigen = Convert.ToString(loDicParametros["tcejerorigen"]);

            if (String.IsNullOrWhiteSpace(tcEjerOrigen))
            {
                _Error_Message = "Error en los parámetros de entrada. No se ha especificado el parámetro 'Ejercicio origen' (tcEjerOrigen).";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            if (tcEjerOrigen.Trim().Length != 4)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Código de ejercicio origen' (tcEjerOrigen) debe tener 4 dígitos.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            // Only the trimmed length was checked, so a four-character value that is not a number,
            // such as "20A4", throws FormatException here instead of returning false.
            int nEjeOrigen = Convert.ToInt32(tcEjerOrigen);
            // Rejects years under 1980; for example, "1979" fails.
            if (nEjeOrigen == 0 || nEjeOrigen < 1980)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Código de ejercicio origen' (tcEjerOrigen) no tiene el formato correcto, debe tener 4 dígitos: " + tcEjerOrigen;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            //COMPROBACIONES PARÁMETROS -> tcEjerNuevo
            string tcEjerNuevo = Convert.ToString(loDicParametros["tcejernuevo"]);

            if (String.IsNullOrWhiteSpace(tcEjerNuevo))
            {
                _Error_Message = "Error en los parámetros de entrada. No se ha especificado el parámetro 'Ejercicio a crear' (tcEjerNuevo).";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            if (tcEjerNuevo.Trim().Length != 4)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Código de ejercicio a creear' (tcEjerNuevo) debe tener 4 dígitos.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            int nEjeNuevo = Convert.ToInt32(tcEjerNuevo);
            if (nEjeNuevo == 0 || nEjeNuevo < 1980)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Código de ejercicio a crear' (tcEjerNuevo) no tiene el formato correcto, debe tener 4 dígitos: " + tcEjerNuevo;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            // Exact string comparison, so "2024" against "2024" is rejected.
            if (!String.IsNullOrWhiteSpace(tcEjerOrigen) && !String.IsNullOrWhiteSpace(tcEjerNuevo) && tcEjerNuevo == tcEjerOrigen)
            {
                _Error_Message = "Error en los parámetros de entrada. Ejercicio origen (tcEjerOrigen) y ejercicio a crear (tcEjerNuevo) no pueden ser iguales.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            //COMPROBACIONES PARÁMETROS -> tdFIniEjerNuevo
            DateTime dFIniEjerNuevo = Convert.ToDateTime(loDicParametros["tdfiniejernuevo"]); ;
            // Convert.ToDateTime returns DateTime.MinValue (year 1) for a null entry, so a missing
            // date fails the 1980 check below.
            DateTime dFFinEjerNuevo = Convert.ToDateTime(loDicParametros["tdffinejernuevo"]); ;

            if (dFIniEjerNuevo.Year < 1980 || dFFinEjerNuevo.Year < 1980)
            {
                _Error_Message = "Error en los parámetros de entrada. La fecha de inicio de ejercicio o la fecha fin de ejercicio no parecen ser correctas.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            // Equal start and end dates are also rejected, because the test is >=.
            if (dFIniEjerNuevo >= dFFinEjerNuevo)
            {
                _Error_Message = "Error en los parámetros de entrada. La fecha final del nuevo ejercicio no puede ser inferior a la fecha inicial.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the group creation parameters and stops at the first failure, with _Error_Message
        /// set and logged. It requires a SQL connection, a non-blank _Euroserv path and a non-blank
        /// new group code. An origin group is optional, but if given it must be 4 characters and
        /// differ from the new code. The exercise must be 4 characters and not below 1980, and
        /// split-year mode needs both dates.
        /// </summary>
        private static bool CrearGrupo_Comprobar_Parametros(Dictionary<string, object> loDicParametros)
        {
            _Error_Message = "";

            if (String.IsNullOrWhiteSpace(DB.Conexion) || String.IsNullOrWhiteSpace(DB.DbComunes))
            {
                _Error_Message = "No se ha detectado conexión al servidor SQL, no se creará el grupo.";
                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            if (String.IsNullOrWhiteSpace(_Euroserv))
            {
                _Error_Message = "No se ha dado valor a la propiedad _Euroserv de la clase GrupoempTools y es necesaria para la creación del grupo, no se creará el grupo.";
                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            //COMPROBACIONES PROPIEDADES COLECCIÓN
            string tcGrupo = Convert.ToString(loDicParametros["tcgrupo"]);
            // Only the presence of the new group code is checked here; its length is not.
            if (String.IsNullOrWhiteSpace(tcGrupo))
            {
                _Error_Message = "Error en los parámetros de entrada. No se ha especificado el parámetro 'Código de grupo a crear'.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            //COMPROBACIONES PROPIEDADES COLECCIÓN
            string tcGrOrigen = Convert.ToString(loDicParametros["tcgrorigen"]);
            if (!String.IsNullOrWhiteSpace(tcGrOrigen))
            {
                if (tcGrOrigen.Trim().Length != 4)
                {
                    _Error_Message = "Error en los parámetros de entrada. El parámetro tcGrOrigen (grupo origen es opcional pero caso de pasarse debe tener 4 dígitos";

                    if (_Log) { Guardar_Mensaje(_Error_Message); }

                    return false;
                }

                // Exact comparison with no trimming or case folding.
                if (tcGrupo == tcGrOrigen)
                {
                    _Error_Message = "Error en los parámetros de entrada. El parámetro tcGrOrigen (grupo origen) es opcional pero caso de pasarse debe ser diferente al código de grupo a crear.";

                    if (_Log) { Guardar_Mensaje(_Error_Message); }

                    return false;
                }
            }

            string tcEjercicio = Convert.ToString(loDicParametros["tcejercicio"]);
            if (String.IsNullOrWhiteSpace(tcEjercicio))
            {
                _Error_Message = "Error en los parámetros de entrada. No se ha especificado el parámetro 'Ejercicio' en el nuevo grupo.";

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            if (tcEjercicio.Trim().Length != 4)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Ejercicio' debe tener 4 dígitos: " + tcEjercicio;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }
            // As in the exercise check, a non-numeric four-character value throws here.
            int nEjercicio = Convert.ToInt32(tcEjercicio);
            if (nEjercicio == 0 || nEjercicio < 1980)
            {
                _Error_Message = "Error en los parámetros de entrada. El parámetro 'Ejercicio' no tiene el formato correcto, debe tener 4 dígitos: " + tcEjercicio;

                if (_Log) { Guardar_Mensaje(_Error_Message); }

                return false;
            }

            // Convert.ToBoolean returns false for a null entry, so a null flag means a
            // calendar-year exercise.
            bool tlEjerPartido = Convert.ToBoolean(loDicParametros["tlejerpartido"]);
            if (tlEjerPartido)
            {
                DateTime? dFFin = null, dFIni = null;
                if (loDicParametros["tdejerpartifini"] != null) { dFIni = Convert.ToDateTime(loDicParametros["tdejerpartifini"]); }
                if (loDicParametros["tdejerpartiffin"] != null) { dFFin = Convert.ToDateTime(loDicParametros["tdejerpartiffin"]); }

                if (!dFIni.HasValue || !dFFin.HasValue)
                {
                    _Error_Message = "Error en los parámetros de entrada. Se ha recibido el parámetro para la configuración de modo de trabajo con ejercicio partido en el nuevo grupo, pero no se han especificado los parámetros de fecha inicial y final del ejercicio.";

                    if (_Log) { Guardar_Mensaje(_Error_Message); }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Backs up the origin exercise database through Backup_Bd; the closing message is logged
        /// only when that call succeeds.
        /// </summary>
        private static bool CrearEjercicio_BackupBd()
        {
            if (_Log) { Guardar_Mensaje("INICIO PROCESO DE COPIA DE BASE DE DATOS DE EJERCICIO" + Environment.NewLine); }
            
            if (!Backup_Bd(_DbEjerGrOrigen, "EJERCICIO")) { return false; }
            
            if (_Log) { Guardar_Mensaje(Environment.NewLine); Guardar_Mensaje("PROCESO DE COPIA DE BASE DE DATOS DE EJERCICIO FINALIZADO CORRECTAMENTE." + Environment.NewLine); }

            return true;
        }

        /// <summary>
        /// Runs Restore_Bd from _DbEjerGrOrigen into _DbEjerGrNuevo and returns false as soon as it
        /// fails.
        /// </summary>
        private static bool CrearEjercicio_RestoreBd()
        {
            if (_Log) { Guardar_Mensaje("INICIO PROCESO DE RESTAURACIÓN DE BASE DE DATOS DE EJERCICIO." + Environment.NewLine); }
            
            if (!Restore_Bd(_DbEjerGrOrigen, _DbEjerGrNuevo, "EJERCICIO")) { return false; }
            
            if (_Log) { Guardar_Mensaje(Environment.NewLine); Guardar_Mensaje("PROCESO DE RESTAURACIÓN DE BASE DE DATOS FINALIZADO CORRECTAMENTE." + Environment.NewLine); }
            return true;
        }

        /// <summary>
        /// Adjusts the new exercise database, then registers it in the EJERCICI table of
        /// _DbComunesGrOrigen. The new row links to the latest earlier exercise and may become the
        /// default. The method then runs AjustarTablaCuentas_Paso2. Only a failure of
        /// AjustarDatos_Bd returns false.
        /// </summary>
        private static bool CrearEjercicio_AjustarDatosBd()
        {
            string cEjerPrev = "";

            if (!AjustarDatos_Bd(_DbEjerGrNuevo, "GESTION", "")) { return false; }

            DataTable dt = new DataTable();

            // [any] is compared with a string literal, which for four-digit years orders like
            // numbers. With 2022 and 2023 present and a new 2024, the row found is 2023. With no
            // earlier year, ANTERIOR is written as an empty string.
            DB.SQLExec("select top 1 * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "EJERCICI") + " where [any]<" + DB.SQLString(_EjerNuevo) + " order by [any] desc", ref dt);

            if (dt.Rows.Count > 0) { cEjerPrev = Convert.ToString(dt.Rows[0]["any"]); }

            DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "EJERCICI") +
                       " ([ANY], RUTA, RUTASER, CONEXION, PERIODOINI, PERIODOFIN, PREDET, ANTERIOR) VALUES (" + DB.SQLString(_EjerNuevo) + ", " + DB.SQLString(_DbEjerGrNuevo) + ", " +
                       DB.SQLString(_DbEjerGrNuevo) + ", " + DB.SQLString(_DbEjerGrNuevo) + ", " + DB.SQLString(_FechaIniEjerNuevo) + ", " + DB.SQLString(_FechaFinEjerNuevo) + ", " + ((_EjerNuevoMarcarPredet) ? DB.SQLTrue() : DB.SQLFalse()) + " , " + DB.SQLString(cEjerPrev) + ")");

            // Clearing PREDET on every other year after the insert leaves the new exercise as the
            // only default.
            if (_EjerNuevoMarcarPredet)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "EJERCICI") + " SET PREDET=" + DB.SQLFalse() + "WHERE [ANY] != " + DB.SQLString(_EjerNuevo));
            }

            AjustarTablaCuentas_Paso2();

            return true;
        }

        /// <summary>
        /// Adjusts key lengths against the new group's databases by temporarily swapping DB's alias
        /// dictionaries and schema cache. A snapshot is taken first, then the new group's aliases
        /// and the module aliases are loaded and the lengths are changed. Finally the snapshot is
        /// put back, so DB resolves table names as it did before.
        /// </summary>
        private static bool CrearGrupo_Longitudes()
        {
            //COPIAR DICCIONARIOS DB
            CopiaDiccionarios(true);

            //CARGAR TABLAS DEL GRUPO
            DB._Cargar_Alias_DB(_DbComunesGrNuevo);

            //CARGAR BDS MODULOS
            CargarBDs_modulos();

            //PROCEDEMOS A CAMBIAR LAS LONGITUDES SI PROCEDE
            bool lResultado = CrearGrupo_Longitudes_Grupo();

            //VOLVER A ASIGNAR DICCIONARIOS BD
            CopiaDiccionarios(false);

            return lResultado;
        }

        private static bool CrearGrupo_Longitudes_Grupo()
        {
            // Changes each extended key field reported by DB._ObtenerCamposAmpliados to its
            // allowed length. It returns false if the list cannot be read or any change fails. An
            // empty list counts as success with nothing changed.
            bool lResultado = false;
            string cClave = string.Empty;
            int nLongitudPermitida = 0;
            int nLongitudActual = 0;
            string cError = string.Empty;

            if (_Log) { Guardar_Mensaje("INICIO PROCESO AJUSTE LONGITUDES ESTÁNDAR EN EL NUEVO GRUPO." + Environment.NewLine); }

            // OBTENER CAMPOS AMPLIADOS
            Dictionary<string, int> _dicCamposAmplia = new Dictionary<string, int>();
            lResultado = DB._ObtenerCamposAmpliados(ref _dicCamposAmplia);
            if (!lResultado) { return false; }
            // Returning here leaves the CUENTAS table untouched, since it is emptied only when
            // there are fields to widen.
            if (_dicCamposAmplia.Count() == 0)
            {
                if (_Log) { Guardar_Mensaje("NO SE HAN DETECTADO CAMPOS AMPLIADOS." + Environment.NewLine); }
                return true;
            }
            lResultado = true;

            // VACIAR TABLAS
            CrearGrupo_Longitudes_Antes(_dicCamposAmplia);

            //PROCESAR LAS CLAVES
            foreach (var oDicRegistroAmplia in _dicCamposAmplia)
            {
                cClave = oDicRegistroAmplia.Key;
                nLongitudPermitida = oDicRegistroAmplia.Value;
                nLongitudActual = 0;

                // For the CUENTAS key the current length passed is 4; for every other key it is 0.
                if (cClave.Trim().ToUpper() == "CUENTAS") { nLongitudActual = 4; }

                if (_Log) { Guardar_Mensaje("CAMBIAR LA LONGITUD CLAVE " + cClave + " A " + nLongitudPermitida.ToString() + " DÍGITOS."); }

                // cError is passed by value and stays empty, so the failure text is read from
                // DB.Error_Message instead.
                lResultado = DB._CambiarLongitudCampo(cClave, nLongitudPermitida, cError, nLongitudActual, 1);
                if (!lResultado)
                {
                    if (_Log) { Guardar_Mensaje("Error al cambiar longitud de la clave " + cClave + ": " + DB.Error_Message + Environment.NewLine); }
                    // The loop stops at the first failed key, leaving later keys unchanged, and
                    // false is returned.
                    break;
                }

                if (_Log) { Guardar_Mensaje("CAMBIADA CORRECTAMENTE LA LONGITUD CLAVE " + cClave + " A " + nLongitudPermitida.ToString() + " DÍGITOS." + Environment.NewLine); }
            }

            if (_Log) { Guardar_Mensaje("FIN PROCESO AJUSTE AJUSTE LONGITUDES ESTÁNDAR EN EL NUEVO GRUPO." + Environment.NewLine); }

            return lResultado;
        }

        /// <summary>
        /// Cargar en el diccionario de alias las bases de datos de los módulos
        /// </summary>
        public static void CargarBDs_modulos()
        {
            // Each module with a connection name becomes an alias from its upper-cased name to a
            // bracketed, lower-cased database prefix. For example, nombre conta with nom_conex
            // Mod01 gives CONTA → [mod01].dbo.. Modules with an empty nom_conex are skipped, and
            // the query already excludes EWTOOLS.
            DataTable _dtModulos = new DataTable();
            string _cModulo_nombre = string.Empty;
            string _cModulo_bd = string.Empty;

            DB.SQLExec("SELECT nombre, nombre2, nom_conex, activo, visible, instalado " +
                " FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE nombre != 'EWTOOLS' " +
                " Order by nombre ", ref _dtModulos);

            foreach (DataRow oModulo in _dtModulos.Rows)
            {
                _cModulo_nombre = oModulo["nombre"].ToString().ToUpper().Trim();
                _cModulo_bd = oModulo["nom_conex"].ToString().ToLower().Trim();

                if (!string.IsNullOrEmpty(_cModulo_bd))
                {
                    _cModulo_bd = "[" + _cModulo_bd + "].dbo.";
                    // Dictionary.Add throws ArgumentException when the module name is already a
                    // key in DB._oAliasDB.
                    DB._oAliasDB.Add(_cModulo_nombre, _cModulo_bd);
                }
            }
        }

        private static void CopiaDiccionarios(bool tlCopia)
        {
            // With true, snapshots DB's two alias dictionaries and schema cache into the class's
            // copy fields; with false, restores them from those copies. The true call must come
            // first, or the restore reads copy fields this method never filled.
            if (tlCopia)
            {
                _oAliasDBCopia = new Dictionary<string, string>(DB._oAliasDB);
                _oAliasDBEjerCopia = new Dictionary<string, string>(DB._oAliasDBEjer);
                _dicCacheSchemaCopia = new Dictionary<string, DB._TableInformationSchema>(DB._dicCacheSchema);
            }
            else
            {
                // The current instances are emptied before new dictionaries built from the
                // snapshot replace them, so any other holder of the old instances sees them empty.
                DB._oAliasDB.Clear();
                DB._oAliasDBEjer.Clear();
                DB._dicCacheSchema.Clear();

                DB._oAliasDB = new Dictionary<string, string>(_oAliasDBCopia);
                DB._oAliasDBEjer = new Dictionary<string, string>(_oAliasDBEjerCopia);
                DB._dicCacheSchema = new Dictionary<string, DB._TableInformationSchema>(_dicCacheSchemaCopia);
            }
        }

        private static void CrearGrupo_Longitudes_Antes(Dictionary<string, int> _dicCamposAmplia)
        {
            // Empties the CUENTAS table of the new exercise database before its key length is
            // changed, and only when CUENTAS is one of the extended fields.
            if (_dicCamposAmplia.ContainsKey("CUENTAS")) { DB.SQLExec("TRUNCATE TABLE  " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "CUENTAS")); }
        }
    }
}
