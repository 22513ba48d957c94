/*
 * Provides helpers for offline data exchange, run through the DB helper against SQL Server
 * databases. One group makes sure that every main table listed in OFFLINE's TABREL has the
 * COM_ESTADO, COM_FECHA, COM_INI and SUCURSAL columns, then fills COM_INI and SUCURSAL. It reports
 * progress through ReportProgress, first with a status and a total, then with null status and
 * total and an increasing step. Other helpers map table keys to two-digit codes, check that
 * tables, databases and columns exist, and build timestamped names. AmplitudCampos merges the
 * CONFIG field definitions, keeps one row per key and adds each field's width.
 * GenerarAmplitudCampos writes that result as config.xml.
 */
using System;
using System.Data;
using System.IO;
using brinoria.objetos;
using brinoria.@global;
using System.Globalization;
using brinoria.db;

namespace gardenix.offline.Negocio.Clases
{
    public class clsOfflineUtils
    {
        #region -------=== Delegate ===-------------

        /// <summary>
        /// Delegate to report on progress.
        /// </summary>
        public delegate void ReportProgress(
            string status, int? maxSteps, int currentStep);

        #endregion

        // Conv_Propag
        internal static bool ActualizarCamposComIniSucursal(ReportProgress progressReporter, bool IsSucursal, string sucursal, int IdConf)
        {
            DataTable oTablaRelRegistro = new DataTable();
            // DISTINCT means a main table shared by several relations is updated only once. Only
            // relations marked selenviar = 1 in configuration IdConf are included. The UPDATE
            // statements below assume the columns that RevisarCamposOffline adds.
            DB.SQLExec(String.Format("SELECT distinct aaa.principal FROM {0} aaa INNER JOIN {1} bbb ON aaa.ID = bbb.IDTABREL WHERE aaa.principal != '' AND bbb.selenviar = 1  AND bbb.IDCONF = {2} ORDER BY aaa.principal ", DB.SQLDatabase("OFFLINE", "TABREL"), DB.SQLDatabase("OFFLINE", "TABRELCONF"), IdConf), ref oTablaRelRegistro);

            int step = 0;
            if (progressReporter != null) progressReporter("Actualizando COM_INI y SUCURSAL...", oTablaRelRegistro.Rows.Count, step);
            foreach (DataRow principal in oTablaRelRegistro.Rows)
            {
                // principal holds "database!table", so "GESTION!ARTICULO" gives bbdd "GESTION" and
                // tabla "ARTICULO". A value without '!' throws when index 1 is read.
                string bbdd = principal[0].ToString().Trim().Split('!')[0];
                string tabla = principal[0].ToString().Trim().Split('!')[1];

                if (DB.SQLDatabaseExist(bbdd))
                {
                    // When IsSucursal is set, every row of the table is overwritten with the
                    // branch code, with quotes doubled so the value stays inside the literal.
                    if (IsSucursal)
                    {
                        // Actualización SUCURSAL.
                        DB.SQLExec(@"UPDATE " + DB.SQLDatabase(bbdd, tabla) + " SET sucursal = '" + (sucursal ?? "").Replace("'", "''") + "'");
                    }

                    // Actualización COM_INI.
                    DB.SQLExec(@"UPDATE " + DB.SQLDatabase(bbdd, tabla) + " SET com_ini = GetDate() WHERE com_ini is null");
                    // step only advances for databases that exist, so the last step reported can
                    // be lower than the total announced first.
                    if (progressReporter != null) progressReporter(null, null, ++step);
                }
            }

            return true;
        }

        internal static bool RevisarCamposOffline(ReportProgress progressReporter)
        {
            DataTable oTablaRelRegistro = new DataTable();
            // Unlike the update, this covers every main table in TABREL, whatever its
            // configuration or send flag.
            DB.SQLExec(String.Format("SELECT distinct principal FROM {0} WHERE principal != '' ", DB.SQLDatabase("OFFLINE", "TABREL")), ref oTablaRelRegistro);

            int step = 0;
            if (progressReporter != null) progressReporter("Revisando COM_FECHA y COM_ESTADO...", oTablaRelRegistro.Rows.Count, step);
            foreach (DataRow principal in oTablaRelRegistro.Rows)
            {
                string bbdd = principal[0].ToString().Trim().Split('!')[0];
                string tabla = principal[0].ToString().Trim().Split('!')[1];

                string campo = "COM_ESTADO";
                if (DB.SQLDatabaseExist(bbdd))
                {
                    if (!DB.SQLExisteCampo(bbdd, tabla, campo))
                    {
                        // COM_ESTADO and COM_FECHA are added as NOT NULL with defaults, so
                        // existing rows get 0 and the current time. COM_INI is nullable with no
                        // default, which is what the "com_ini is null" fill relies on.
                        CreateDBCampo(bbdd, tabla, campo, "INT", "0");
                    }

                    campo = "COM_FECHA";
                    if (!DB.SQLExisteCampo(bbdd, tabla, campo))
                    {
                        CreateDBCampo(bbdd, tabla, campo, "SMALLDATETIME", "GetDate()");
                    }

                    campo = "COM_INI";
                    if (!DB.SQLExisteCampo(bbdd, tabla, campo))
                    {
                        CreateDBCampo(bbdd, tabla, campo, "DATETIME", null);
                    }

                    campo = "SUCURSAL";
                    if (!DB.SQLExisteCampo(bbdd, tabla, campo))
                    {
                        CreateDBCampo(bbdd, tabla, campo, "CHAR(4)", "''");
                    }
                    if (progressReporter != null) progressReporter(null, null, ++step);
                }
            }

            return true;
        }

        /// <summary>
        /// Changes tcCampoEmpresa in place for a few tables and leaves it as passed for all others.
        /// An empty string means the table has no company column. The table name is compared in
        /// upper case.
        /// </summary>
        internal static void RevisarTablasCampoEmpresa(string tcTabla, ref string tcCampoEmpresa)
        {
            if (tcTabla.ToUpper() == "MODCONFI")
            {
                tcCampoEmpresa = "EMPRESA";
            }

            if (tcTabla.ToUpper() == "COLORES" && !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro"))))
            {
                tcCampoEmpresa = "";
            }

            if (tcTabla.ToUpper() == "CAJAS")
            {
                tcCampoEmpresa = "";
            }
        }

        /// <summary>
        /// Looks the alias up in DB._oAliasDB as given, then trimmed and upper-cased. An unknown
        /// alias gives "". If the value holds brackets, only the text inside the last [...] pair is
        /// returned, so "[srv].[GESTION2]" gives "GESTION2". Otherwise the whole value is returned.
        /// </summary>
        internal static string ObtenerNombreBdReal(string tcBd)
        {
            DB._oAliasDB.TryGetValue(tcBd, out string tcRetorno);
            if (string.IsNullOrEmpty(tcRetorno))
            {
                DB._oAliasDB.TryGetValue(tcBd.Trim().ToUpper(), out tcRetorno);
            }

            if (string.IsNullOrEmpty(tcRetorno)) return "";

            int lnPosA = tcRetorno.LastIndexOf("[");
            int lnPosC = tcRetorno.LastIndexOf("]");
            if (lnPosA >= 0 && lnPosC > 0 && lnPosC > lnPosA)
            {
                tcRetorno = tcRetorno.Substring(lnPosA + 1, lnPosC - lnPosA - 1);
            }
            return tcRetorno;
        }

        internal static string ObtenerTipoFichero(string tcFichero)
        {
            if (string.IsNullOrWhiteSpace(tcFichero)) return "";
            // Returns only the final character, so "DATOSX" gives "X".
            return tcFichero.Substring(tcFichero.Length - 1, 1); // último caracter.
        }

        internal static string ObtenerTipoDatoImagen(int tnTipoImagen)
        {
            // Only 5 and 6 have their own codes. Every other value falls back to "01".
            string cTipoDatoImagen = "01";
            switch (tnTipoImagen)
            {
                case 5:
                    cTipoDatoImagen = "02";
                    break;
                case 6:
                    cTipoDatoImagen = "05";
                    break;
            }
            return cTipoDatoImagen;
        }

        /// <summary>
        /// Keys in the first list return true. The second list returns false explicitly, and so
        /// does any other key, including a key that differs only in case.
        /// </summary>
        internal static bool EsTipoDatoDocumento(string tcClaveTab)
        {
            switch (tcClaveTab)
            {
                case "C_ALBARE":
                case "REGULARI":
                case "C_ALBATR":
                case "C_ALBCOM":
                case "C_DEPCOM":
                case "C_ALBDEP":
                case "C_ALBVEN":
                case "FACTURAC":
                case "FACTURAS":
                case "STOCKINI":
                case "C_PROD":
                case "C_TRANS":
                case "TPVCONARQUEO":
                case "TPVSINARQUEO":
                    return true;

                case "CONTADOR":
                case "CLIENTES":
                case "PERFILES":
                case "ARTICULO":
                case "PEDINT_C":
                case "C_PRESUV":
                case "C_PEDIVE":
                case "C_PEDICO":
                case "STOCKS":
                case "USUARIO":
                case "PROVEED":
                case "CONFTPV":
                case "C_PLANT":
                case "PARTESCOSTES":
                case "_DATOSEMP":
                case "CONFIGURA":
                case "CONFLOTES":
                case "MANTENIMIENTOS":
                case "CONFFACTUCERT":
                case "C_TRANSDUA":
                    return false;
            }

            return false;
        }

        internal static string ObtenerTipoDato(string tcClaveTab)
        {
            // No key maps to "01", so this result means the key is not in the list. The match is
            // case-sensitive.
            string cTipoDatoArchivo = "01";

            switch (tcClaveTab)
            {
                case "_DATOSEMP":
                    cTipoDatoArchivo = "02";
                    break;
                case "CONFIGURA":
                    cTipoDatoArchivo = "03";
                    break;
                case "CONTADOR":
                    cTipoDatoArchivo = "04";
                    break;
                case "USUARIO":
                    cTipoDatoArchivo = "05";
                    break;
                case "ARTICULO":
                    cTipoDatoArchivo = "06";
                    break;
                case "CLIENTES":
                    cTipoDatoArchivo = "07";
                    break;
                case "PROVEED":
                    cTipoDatoArchivo = "08";
                    break;
                case "MANTENIMIENTOS":
                    cTipoDatoArchivo = "09";
                    break;
                case "STOCKINI":
                    cTipoDatoArchivo = "10";
                    break;
                case "STOCKS":
                    cTipoDatoArchivo = "11";
                    break;
                case "C_ALBATR":
                    cTipoDatoArchivo = "12";
                    break;
                case "C_ALBARE":
                    cTipoDatoArchivo = "13";
                    break;
                case "REGULARI":
                    cTipoDatoArchivo = "14";
                    break;
                case "PEDINT_C":
                    cTipoDatoArchivo = "15";
                    break;
                case "C_PRESUV":
                    cTipoDatoArchivo = "16";
                    break;
                case "C_PEDIVE":
                    cTipoDatoArchivo = "17";
                    break;
                case "C_ALBDEP":
                    cTipoDatoArchivo = "18";
                    break;
                case "C_ALBVEN":
                    cTipoDatoArchivo = "19";
                    break;
                case "FACTURAS":
                    cTipoDatoArchivo = "20";
                    break;
                case "C_PEDICO":
                    cTipoDatoArchivo = "21";
                    break;
                case "C_DEPCOM":
                    cTipoDatoArchivo = "22";
                    break;
                case "C_ALBCOM":
                    cTipoDatoArchivo = "23";
                    break;
                case "FACTURAC":
                    cTipoDatoArchivo = "24";
                    break;
                case "C_TRANSDUA":
                    cTipoDatoArchivo = "25";
                    break;
                case "CONFTPV":
                    cTipoDatoArchivo = "26";
                    break;
                case "PERFILES":
                    cTipoDatoArchivo = "27";
                    break;
                case "TPVCONARQUEO":
                    cTipoDatoArchivo = "28";
                    break;
                case "TPVSINARQUEO":
                    cTipoDatoArchivo = "29";
                    break;
                case "C_PROD":
                    cTipoDatoArchivo = "30";
                    break;
                case "C_TRANS":
                    cTipoDatoArchivo = "31";
                    break;
                case "PARTESCOSTES":
                    cTipoDatoArchivo = "32";
                    break;
                case "CONFLOTES":
                    cTipoDatoArchivo = "33";
                    break;
                case "CONFFACTUCERT":
                    cTipoDatoArchivo = "34";
                    break;
            }
            return cTipoDatoArchivo;
        }

        internal static bool EvaluarCondicion(string tcCondicion)
        {
            bool lcRetorno = true;

            // An empty condition counts as met.
            if (tcCondicion != "")
            {
                try
                {
                    // "wl_tpv" skips the general evaluator. Because it contains "wl_", its result
                    // comes only from whether module "tpv" is active.
                    if (tcCondicion == "wl_tpv")
                    {
                        lcRetorno = false;
                    }
                    else
                    {
                        lcRetorno = Menu50._EvaluarCondicion(tcCondicion);//funciones de sage
                    }

                    if (!lcRetorno)
                    {
                        if (tcCondicion.Contains("wl_"))
                        {
                            // The first three characters are dropped wherever "wl_" appears, so
                            // "wl_ventas" checks module "ventas".
                            tcCondicion = tcCondicion.Substring(3);
                            lcRetorno = EW_GLOBAL._ModuloActivo(tcCondicion); // módulo activo
                        }
                    }
                }
                catch
                {
                    // Any failure while evaluating counts as the condition being met.
                    lcRetorno = true;
                }
            }

            return lcRetorno;
        }

        internal static string CrearDbNameTemporal(string tcCodigoSucursal)
        {
            DateTime oDate = DateTime.Now;

            // The result is "ew_offline" + branch + "_" + yyyyMMddHHmmss + "_", with a trailing
            // underscore. Two calls in the same second give the same name.
            return "ew_offline" + tcCodigoSucursal + "_" + oDate.Year.ToString() +
                oDate.Month.ToString().PadLeft(2, '0') + oDate.Day.ToString().PadLeft(2, '0') + oDate.Hour.ToString().PadLeft(2, '0') +
                oDate.Minute.ToString().PadLeft(2, '0') + oDate.Second.ToString().PadLeft(2, '0') + "_";
        }     

        internal static bool ExisteTablaOffline(string tcTabla)
        {
            DataTable oDtView = new DataTable();
            // OBJECT_ID returns NULL for an unknown name, so exactly one row with a non-null ID
            // means the object exists in the connection's current database.
            DB.SQLExec(@" SELECT OBJECT_ID('" + (tcTabla ?? "").Replace("'", "''") + "') AS 'ID' ", ref oDtView);
            return (oDtView != null && oDtView.Rows.Count == 1 && !(oDtView.Rows[0]["ID"] == DBNull.Value));
        }

        internal static bool ExisteDatabaseOffline(string tcDataBase)
        {
            DataTable oDtView = new DataTable();
            // Requires exactly one sysdatabases row with that exact name.
            DB.SQLExec(@" select * from sysdatabases where name = '" + (tcDataBase ?? "").Replace("'", "''") + "' ", ref oDtView);
            return (oDtView != null && oDtView.Rows.Count == 1);
        }

        internal static bool ExisteCampoTabla(string tcDatabase, string tcTabla, string tcCampo)
        {
            DataTable oDtView = new DataTable();
            // The table and column names are trimmed and lower-cased, so matching mixed-case names
            // depends on the database collation.
            DB.SQLExec(@"SELECT column_name, data_type FROM [" + (tcDatabase ?? "").Replace("]", "]]") + "].INFORMATION_SCHEMA.COLUMNS WHERE table_name = '" + tcTabla.Trim().ToLower().Replace("'", "''") + @"' AND column_name = '" + tcCampo.Trim().ToLower().Replace("'", "''") + @"' ", ref oDtView);
            return (oDtView != null && oDtView.Rows.Count == 1);
        }

        internal static DataTable ListaTablasDatabaseOffline(string tcDataBase)
        {
            DataTable oDtView = new DataTable();
            DB.SQLExec(@" SELECT table_name, table_type FROM [" + (tcDataBase ?? "").Replace("]", "]]") + "].INFORMATION_SCHEMA.TABLES ORDER BY table_name ", ref oDtView);
            // Callers always get a table back, never null, so an empty listing can be iterated
            // directly.
            if (oDtView == null)
            {
                oDtView = new DataTable();
            }
            return oDtView;
        }

        internal static string CrearNombreFicheroDatos(string tcCodigoSucursal, int tnidConf)
        {
            DateTime oDate = DateTime.Now;

            // The format is yyyyMMddHHmmss_branch_conf, with the configuration id padded to two
            // digits: 1 gives "01", and 123 stays "123". ObtenerFechaFicheroDatos reads the first
            // 14 characters of this name back.
            return oDate.Year.ToString() +
                oDate.Month.ToString().PadLeft(2, '0') +
                oDate.Day.ToString().PadLeft(2, '0') +
                oDate.Hour.ToString().PadLeft(2, '0') +
                oDate.Minute.ToString().PadLeft(2, '0') +
                oDate.Second.ToString().PadLeft(2, '0') + "_" +
                tcCodigoSucursal + "_" + tnidConf.ToString().TrimEnd().PadLeft(2, '0');
        }

        internal static DateTime ObtenerFechaFicheroDatos(string tcFicheroZip)
        {
            // 20240612142434_TIENDA1_01.zip
            var year = tcFicheroZip.Substring(0, 4);
            // A name shorter than 14 characters throws here, before the try below can catch it.
            var mes = tcFicheroZip.Substring(4, 2);
            var dia = tcFicheroZip.Substring(6, 2);
            var hora = tcFicheroZip.Substring(8, 2);
            var minuto = tcFicheroZip.Substring(10, 2);
            var segundo = tcFicheroZip.Substring(12, 2);

            try
            {
                // Digits that form no valid date or time, such as month "13", are caught and give
                // DateTime.MinValue.
                return DateTime.ParseExact(dia + "/" + mes + "/" + year + " " + hora + ":" + minuto + ":" + segundo, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            }
            catch
            {
                return Convert.ToDateTime(DateTime.MinValue);
            }
        }

        // Métodos agrupados.
        private static bool CreateDBCampo(string bbdd, string tabla, string nuevoCampo, string typeCampo, string defaultValue)
        {
            // With a default value, the column is NOT NULL with a named constraint, so SQL Server
            // fills the existing rows. For example, ("GESTION","ARTICULO","COM_ESTADO","INT","0")
            // adds "COM_ESTADO INT NOT NULL CONSTRAINT [df__GESTION__ARTICULO__COM_ESTADO] DEFAULT
            // (0)". With no default, the column is nullable.
            string lcSentencia = " ALTER TABLE " + DB.SQLDatabase(bbdd, tabla) + " ADD " + nuevoCampo + " " + typeCampo;

            if (string.IsNullOrWhiteSpace(defaultValue))
            {
                lcSentencia += " NULL";
            }
            else
            {
                lcSentencia = lcSentencia + " NOT NULL CONSTRAINT [df__" + bbdd + "__" + tabla + "__" + nuevoCampo + "] DEFAULT (" + defaultValue + ")";
            }

            return DB.SQLExec(lcSentencia);
        }

        // ConfiguracionAmplitudCampos
        internal static bool GenerarAmplitudCampos(string TempFolderName)
        {
            DataTable oTablaIdiomaGeneral = AmplitudCampos();
            string cPathXml = Path.Combine(TempFolderName, "config.xml");
            // The schema is written with the data, so a reader can rebuild the column types,
            // including ancho as an integer.
            oTablaIdiomaGeneral.WriteXml(cPathXml, XmlWriteMode.WriteSchema);

            return true;
        }

        internal static DataTable AmplitudCampos()
        {
            // Rows from COMUNES carry borrar 0. Rows read from each existing module database carry
            // borrar 1, so on a shared clave the COMUNES row sorts first.
            string lcSql = "SELECT clave, db, fichero, nombre, 0 AS ancho, cast(0 as bit) as borrar FROM " +
                DB.SQLDatabase("COMUNES", "CONFIG") + " WHERE principal = 1";

            string lcClaveRepeticion = string.Empty;

            DataTable laModulos = new DataTable();
            DB.SQLExec(lcSql, ref laModulos);

            string lcSqlModulos = "SELECT nombre, nom_conex FROM " +
                DB.SQLDatabase("COMUNES", "MODULOS");

            DataTable laModulosExiste = new DataTable();
            DB.SQLExec(lcSqlModulos, ref laModulosExiste);

            if (laModulosExiste != null && laModulosExiste.Rows.Count > 0)
            {
                foreach (DataRow modulo in laModulosExiste.Rows)
                {
                    if (DB.SQLDatabaseExist(modulo["nombre"].ToString().Trim()))
                    {
                        DB.SQLExec("SELECT clave, db, fichero, nombre, 0 AS ancho, cast(1 as bit) as borrar FROM " +
                            DB.SQLDatabase(modulo["nombre"].ToString().Trim(), "CONFIG") + " WHERE principal = 1", ref laModulos, 0, true);
                    }
                }
            }

            laModulos.DefaultView.Sort = "clave ASC, borrar ASC";
            // ToTable copies the rows in sorted order, so the index loops below see the rows of
            // each clave next to each other.
            laModulos = laModulos.DefaultView.ToTable();

            for (int i = 0; i < laModulos.Rows.Count; i++)
            {
                // Every row after the first of each trimmed clave is marked for removal. For clave
                // "X" found in COMUNES (0) and in a module (1), the COMUNES row is kept.
                if (lcClaveRepeticion == laModulos.Rows[i]["clave"].ToString().Trim())
                {
                    laModulos.Rows[i]["borrar"] = true;
                }
                else
                {
                    laModulos.Rows[i]["borrar"] = false;
                }

                lcClaveRepeticion = laModulos.Rows[i]["clave"].ToString().Trim();
            }

            // The loop runs backwards because deleting a row in the copied table can remove it
            // from Rows, which would shift later indexes.
            for (int i = laModulos.Rows.Count - 1; i >= 0; i--)
            {
                if (Convert.ToBoolean(laModulos.Rows[i]["borrar"]))
                {
                    laModulos.Rows[i].Delete();
                }
            }

            foreach (DataRow lrModulo in laModulos.Rows)
            {
                // The width is looked up for each field that remains, using its db, fichero and
                // nombre.
                int lnAnchuraCampo = DB.SQLAnchuraCampo(
                    lrModulo["db"].ToString().Trim(),
                    lrModulo["fichero"].ToString().Trim(),
                    lrModulo["nombre"].ToString().Trim());

                lrModulo.BeginEdit();
                lrModulo["ancho"] = lnAnchuraCampo;
                lrModulo.EndEdit();
                lrModulo.AcceptChanges();
            }

            // "config" becomes the table name written to config.xml.
            laModulos.TableName = "config";

            // borrar is only needed for removing duplicates, so it is dropped before the table is
            // returned or written.
            laModulos.Columns.Remove("borrar");

            return laModulos;
        }
    }
}
