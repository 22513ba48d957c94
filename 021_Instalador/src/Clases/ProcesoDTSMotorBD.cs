/*
 * Checks the database side of an update: CFGCLISRV.XML must exist in the server folder, its
 * commons entry must point at SQL Server, and the server version and server collation must be
 * acceptable. It also checks the collation of the commons, ejercicio and add-on databases and of
 * their fields. _Validate chains the checks with &&, so the first one that returns false stops the
 * rest. Each problem is reported by adding an EstadoProcesoDTS to the shared controller. The two
 * string fields gather database and field names during one ValidateCollationCampos run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSMotorBD : ProcesoDTSValidacionBase
    {
        public override string _Proceso
        {
            get { return "Validación del fichero CFGCLISRV.XML, collation servidor SQL y el motor de base de datos"; }
        }

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.RequisitosMinimos;

        public override bool _Validate()
        {
            // Short-circuit order matters: a missing CFGCLISRV.XML or a non-SQL Server engine
            // skips all later checks. The version and collation checks only add states and still
            // let the chain continue.
            return ValidateCFGCLISRV() && ValidateMotorSQL() && ValidateVersionSQLSERVER() && ValidateCollation() && ValidateCollationCampos();
        }

        /// <summary>
        /// Comma-separated list of databases, each shown as "name collation X", whose collation
        /// differs from DB._CollationSqlBd. ValidateCollationCamposBDCampos fills it and
        /// ValidateCollationCampos reads it.
        /// </summary>
        private string _CollationBds = string.Empty;
        /// <summary>
        /// Comma-separated list of "Bd.Tabla.Campo" entries returned as wrong by
        /// DB._GetInfoCollationsError. It is filled the same way as _CollationBds.
        /// </summary>
        private string _CollationCampos = string.Empty;      
        private const string FICHEROCFGCLISRV = "CFGCLISRV.XML";

        private bool ValidateCFGCLISRV()
        {
            // Only the file's presence in the server folder is tested here; its content is read
            // later by ValidateMotorSQL.
            bool lValida = File.Exists(Path.Combine(_oProcesosActuaDTS._cRutaservidor, FICHEROCFGCLISRV));

            if (!lValida)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "No se ha encontrado el fichero CFGCLISRV.XML. Para poder actualizar a " + Params._NombreProducto + " antes deberá actualizar a la última versión de Zallavia."));
            }

            return lValida;
        }

        private bool ValidateMotorSQL()
        {
            bool lValida = false;
            // A null node list leaves lValida false, so the engine error is reported.
            var oXmlNodes = _oProcesosActuaDTS._XmlNodeListCFGCLISRV(_oProcesosActuaDTS._cRutaservidor);

            if (oXmlNodes!= null)
            {
                foreach (System.Xml.XmlElement item in oXmlNodes)
                {
                    // The node's commons name is upper-cased and _cBdComunes is compared as it is.
                    // The first matching node decides the result, and later duplicates are
                    // ignored.
                    if (Convert.ToString(item["comunes"].InnerText).ToUpper() == _oProcesosActuaDTS._cBdComunes)
                    {
                        // The engine name is upper-cased before comparing, so "SqlServer" also
                        // passes. If no node matches, the result stays false.
                        lValida = Convert.ToString(item["server"].InnerText).ToUpper() == "SQLSERVER";
                        break;
                    }
                }
            }

            if (!lValida)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "Para poder actualizar a " + Params._NombreProducto + " el servidor de Zallavia deberá ser un SQLSERVER."));
            }

            return lValida;
        }

        private bool ValidateVersionSQLSERVER()
        { 

            bool lValida = true;
            // VersionSQLServer returns 0 when the year cannot be read, and 0 falls into both
            // branches below.
            int lnVersion = VersionSQLServer();

            // Below 2008 an error is added, and because such a value is also below 2014, the
            // warning after it is added too. For 2008 to 2013 only the warning is added.
            if (lnVersion < 2008 )
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "Para poder actualizar a " + Params._NombreProducto + " antes deberá actualizar el SQLSERVER. La versión mínima para " + Params._NombreProducto + " es 2014."));
            }

            if (lnVersion < 2014)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "Los procesos como recálculo de stocks, renumeración de asientos no funcionarán si " + Params._NombreProducto + " se ejecuta en un SQLSERVER inferior a la versión 2014."));
            }

            return lValida;
        }

        private bool ValidateCollation()
        {
            bool lValida = true;

            // The server collation passes if it matches DB._CollationSql or this fixed name. Both
            // sides are trimmed and compared case-insensitively.
            string cSqlCollationAlternativo = "Modern_Spanish_CI_AI";
            string cCollation = DB._GetCollation();

            if (cCollation.Trim().ToLower() != DB._CollationSql.Trim().ToLower() && cCollation.Trim().ToLower() != cSqlCollationAlternativo.Trim().ToLower())
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "El collation del servidor SQLSERVER es incorrecto " + cCollation + ". Para poder actualizar el collation tiene que ser " + DB._CollationSql + " o " + cSqlCollationAlternativo + "."));
            }

            return lValida;
        }


        private bool ValidateCollationCampos()
        {
            // The lists are cleared so that a repeated _Validate does not carry over names from an
            // earlier run.
            _CollationBds = string.Empty;
            _CollationCampos = string.Empty;

            // Only the first group whose _comunes equals the current commons name is used. With no
            // such group, nothing is checked and the method returns true.
            var oGrupos = _oProcesosActuaDTS._listGrupoDetalle.Where(x => x._comunes == _oProcesosActuaDTS._cBdComunes).FirstOrDefault();

            if (oGrupos != null)
            {
                // Ejercicio connection names are trimmed, kept only if the database exists, and
                // sorted in descending order.
                var oEjercicios = oGrupos._ejercicios.AsEnumerable().Where(lin => ExisteBaseDatos(Convert.ToString(lin["conexion"]).Trim())).Select(lin => Convert.ToString(lin["conexion"]).Trim()).OrderByDescending(x => x).ToList();
                // Add-on database names are trimmed, upper-cased, filtered by existence and sorted
                // in ascending order.
                var oAddons = oGrupos._addons.Where(lin => ExisteBaseDatos(Convert.ToString(lin.Value).Trim())).Select(lin => Convert.ToString(lin.Value).Trim().ToUpper()).OrderBy(x => x).ToList();

                // The commons database goes first, wrapped in a one-item list so it uses the same
                // checking routine.
                if (ExisteBaseDatos(_oProcesosActuaDTS._cBdComunes))
                {
                    List<string> lista = new List<string>();
                    lista.Add(_oProcesosActuaDTS._cBdComunes);
                    ValidateCollationCamposBDCampos(lista);
                }

                ValidateCollationCamposBDCampos(oEjercicios);
                ValidateCollationCamposBDCampos(oAddons);

                // One error state covers all wrong databases, and a second, separate one covers
                // all wrong fields.
                if (!string.IsNullOrWhiteSpace(_CollationBds))
                {
                    string cMensaje = "El collation de las siguientes bases de datos es incorrecto:  " + _CollationBds + ". "
                                    + Environment.NewLine + "Para poder actualizar el collation tiene que ser " + DB._CollationSqlBd + ". "
                                    + Environment.NewLine + "Puede cambiar el collation con la instrucción: "
                                    + Environment.NewLine + " ALTER DATABASE [basedatos] COLLATE " + DB._CollationSqlBd;

                    _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, cMensaje));
                }

                if (!string.IsNullOrWhiteSpace(_CollationCampos))
                {
                    string cMensaje = "El collation de los siguientes campos es incorrecto:  " + _CollationCampos + ". "
                                    + Environment.NewLine + "Para poder actualizar el collation tiene que ser " + DB._CollationSqlCampos + ". "
                                    + Environment.NewLine + "Puede cambiar el collation con la instrucción: "
                                    + Environment.NewLine + " USE [basedatos]; "
                                    + Environment.NewLine + " ALTER TABLE 'tabla' ALTER COLUMN 'campo' 'tipocampo' " + DB._CollationSqlCampos;

                    _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, cMensaje));

                }

            }

            return true;
        }

        private void ValidateCollationCamposBDCampos(List<string> lista)
        {
            string cCollation = string.Empty;

            foreach (var tcBd in lista) 
            {
                // The database collation is looked up in DB._listaBaseDatosInfo by key, trimmed
                // and case-insensitively. No entry gives null, and then the database-level check
                // is skipped.
                cCollation = DB._listaBaseDatosInfo.AsEnumerable().Where(x => x.Key.ToLower().Trim() == tcBd.ToLower().Trim()).Select(y => y.Value._Collation).FirstOrDefault();

                if (!string.IsNullOrWhiteSpace(cCollation))
                {
                    if (cCollation.ToLower().Trim() != DB._CollationSqlBd.ToLower().Trim())
                    {
                        // The first entry has no separator and later ones are prefixed with ", ".
                        // For example, two bad databases produce "A collation X, B collation Y".
                        _CollationBds = _CollationBds + (string.IsNullOrWhiteSpace(_CollationBds) ? "" : ", ") + tcBd + " collation "+cCollation;
                    }
                }

                var oCampos = new List<string>();
                oCampos.Add(tcBd);
                // Fields are queried one database at a time, again with a one-item list.
                DataTable oRes = DB._GetInfoCollationsError(oCampos, true);

                if (oRes!= null && oRes.Rows.Count > 0)
                {
                    foreach (DataRow oLin in oRes.Rows)
                    {
                        // Each returned row adds "Bd.Tabla.Campo" to the field list, in the order
                        // the rows come back.
                        _CollationCampos = _CollationCampos + (string.IsNullOrWhiteSpace(_CollationCampos) ? "" : ", ") + Convert.ToString(oLin["Bd"]) + "." + Convert.ToString(oLin["Tabla"]) + "." + Convert.ToString(oLin["Campo"]);
                    }
                }

                Functions._DisposeDatatable(oRes);
            }
        }

        private bool ExisteBaseDatos(string tcBd)
        {
           // Existence is tested case-insensitively against DB._listaBaseDatos, so "emp1" matches
           // "EMP1".
           return DB._listaBaseDatos.ToArray().Contains(tcBd, StringComparer.OrdinalIgnoreCase);
        }

        private int VersionSQLServer()
        {
            DataTable res = new DataTable();
            int lnVersion = 0;

            // @@version returns a text that starts with "Microsoft SQL Server" followed by the
            // release year. If the query fails or returns no rows, the result stays 0.
            if (DB.SQLExec("SELECT @@version AS version", ref res))
            {
                if (res!= null && res.Rows.Count > 0)
                {
                    string lcVersion = Convert.ToString(res.Rows[0]["version"]).Trim();

                    // Removing the product prefix leaves the year first. For example, "Microsoft
                    // SQL Server 2019 (RTM)..." becomes "2019 (RTM)...", and the first four
                    // characters give 2019.
                    lcVersion = lcVersion.Replace("Microsoft SQL Server", "").Trim();

                    try
                    {
                       // Text shorter than four characters or not numeric throws, and the
                       // exception is swallowed, leaving 0.
                       lnVersion = Convert.ToInt16(lcVersion.Substring(0, 4));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            Functions._DisposeDatatable(res);
            return lnVersion;
        }

        public ProcesoDTSMotorBD(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {}
               
    }
}
