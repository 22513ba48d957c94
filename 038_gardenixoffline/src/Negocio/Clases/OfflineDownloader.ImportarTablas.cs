/*
 * Prepares the temporary copies of synchronized tables and adjusts them before their rows are
 * merged into the live databases. CrearTablaTemporal builds a working table named _Principal or
 * _Secundaria inside the temporary database for a source table, keeping only rows for companies
 * that exist locally. The Importar* methods then act on those working tables, each for its own
 * kind of table: renumbering accounting entries, keeping local column values, stamping group
 * identifiers, dropping document rows, or turning incoming lot stock into dated regularizations.
 * Temporary tables are reached by prefixing _cRaizDataBaseTemporal to a logical database name,
 * while live tables are reached through DB.SQLDatabase or the name returned by
 * clsOfflineUtils.ObtenerNombreBdReal. Several methods return the result of their final SQLExec,
 * and the others return true.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using brinoria.functions;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        /// <summary>
        /// Returns false without touching anything when the temporary database for tcDB does not
        /// exist, and otherwise rebuilds the working table and returns true. tlPrincipal chooses
        /// whether the working table is _Principal or _Secundaria, and the staged table
        /// tcTabla+tcSufijo supplies its rows.
        /// </summary>
        private static bool CrearTablaTemporal(string tcDB, string tcTabla, string tcSufijo, string tcEmpresa, bool tlPrincipal)
        {
            string lcWhere      = string.Empty;
            string lcSepara     = string.Empty;
            string lcSufijoTabl = string.Empty;

            lcSufijoTabl = tlPrincipal ? "_Principal" : "_Secundaria";

            if (DB._SQLExisteBBDD(_cRaizDataBaseTemporal + tcDB) == false) return false;

            // The working table is dropped first because SELECT INTO fails when its target already
            // exists. This also discards whatever a previous table left under the same name.
            DB.SQLExec("DROP TABLE IF EXISTS [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + lcSufijoTabl + "] ");

            if (string.IsNullOrWhiteSpace(tcEmpresa) == false)
            {
                lcSepara = "";
                string lcEmpresaReal = tcEmpresa;

                // RevisarTablasCampoEmpresa may change the company column name through the ref
                // argument. When it comes back blank, no company filter is built and every staged
                // row is copied.
                clsOfflineUtils.RevisarTablasCampoEmpresa(tcTabla, ref lcEmpresaReal);

                if (string.IsNullOrWhiteSpace(lcEmpresaReal) == false)
                {
                    DataTable ldtEmpresa = new DataTable();

                    DB.SQLExec("SELECT CODIGO as EMPRESA FROM " + DB.SQLDatabase("GESTION", "EMPRESA"), ref ldtEmpresa);

                    foreach (DataRow ldrFila in ldtEmpresa.Rows)
                    {
                        // Builds one equality per company code in GESTION's EMPRESA table and
                        // joins them with Or. For codes 01 and 02 and column EMPRESA, this gives
                        // EMPRESA = 01 Or EMPRESA = 02, with each value formatted by SQLString.
                        lcWhere += lcSepara + lcEmpresaReal + " = " + DB.SQLString(ldrFila.Field<string>("empresa"), 0, ' ', false) + " ";
                        lcSepara = " Or ";
                    }

                    // For REFERPRO, rows whose company column holds the empty value are also kept.
                    // If the EMPRESA table returned no rows, lcSepara is still empty, so this
                    // becomes the only condition.
                    if (tcTabla.ToUpper() == "REFERPRO")
                    {
                        lcWhere += lcSepara + lcEmpresaReal + " = " + DB.SQLString("", 0, ' ', false) + " ";
                    }
                }
            }

            // The Where keyword is added only when at least one condition was built. An empty
            // lcWhere therefore copies every staged row.
            lcWhere = ((string.IsNullOrWhiteSpace(lcWhere) == false) ? " Where " : "") + lcWhere;

            // Si no existe, creo la tabla copia de la tabla principal
            if (DB._SQLExisteTablaBBDD(_cRaizDataBaseTemporal + tcDB, tcTabla + tcSufijo) == false)
            {
                // WHERE 1=2 makes SELECT INTO create the table with the live table's columns but
                // no rows. This gives the copy below a source even when nothing was staged for
                // this table.
                DB.SQLExec("SELECT * " +
                           "INTO [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + tcSufijo + "] " +
                           " FROM " + DB.SQLDatabase(tcDB, tcTabla) + " WHERE 1=2 ");
            }

            // Creo la tabla para no modificar la anterior y conservarla integra
            DB.SQLExec("SELECT * " +
                       "INTO [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + lcSufijoTabl + "] " +
                       " FROM [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + tcSufijo + "] " + lcWhere);

            return true;
        }


        /// <summary>
        /// Actualizar los asientos para que no haya duplicado.
        /// Hay que cambiar de empresa y asiento porque las bbdd sincronizadas pueden tener empresas con ampliaciones otras
        /// </summary>
        private static bool ImportarAsientos(OfflineDatosComunicaciones datos, RegistroTabRel registro, ILog_comoffRepository logRepository, string tcTabla = "_Secundaria")
        {
            // Renumbers the staged accounting entries in the working table tcTabla so they do not
            // clash with entry numbers already used locally, and carries the matching control rows
            // along. It then deletes the local entries that the staged data replaces. The method
            // returns true, and returns early when nothing is staged.
            int lnAsien   = 0;
            int lnAsienCe = 0;
            string lcSql  = string.Empty;
            string lcJoin = string.Empty;
            DataTable ldtEmpresa = new DataTable();

            lcSql = "SELECT DISTINCT empresa, numero " +
                    "FROM [" + _cRaizDataBaseTemporal + "GESTION].dbo.[" + tcTabla + "] ";
            DB.SQLExec(lcSql, ref ldtEmpresa);

            // Each row of ldtEmpresa is one distinct company and entry number pair. An empty table
            // means nothing was staged, so the method stops before building _ControlAsientos.
            if (ldtEmpresa.Rows.Count == 0) return true;

            DB.SQLExec("DROP TABLE IF EXISTS [" + _cRaizDataBaseTemporal + "OFFLINE].dbo.[_ControlAsientos] ");

            // When the staged CTRL_ASIEN table with the registro suffix exists, only its rows for
            // the wc_any year that match a staged line by company, number and line are copied.
            // Otherwise an empty table with CTRL_ASIEN's columns is created, so the updates below
            // still find _ControlAsientos.
            if (DB._SQLExisteTablaBBDD(_cRaizDataBaseTemporal + "OFFLINE", "CTRL_ASIEN" + registro._Sufijo))
            {
                string  lcWcAny = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
                lcSql = "SELECT a.* " +
                        "INTO [" + _cRaizDataBaseTemporal + "OFFLINE].dbo.[_ControlAsientos] " +
                        " FROM [" + _cRaizDataBaseTemporal + "OFFLINE].dbo.[CTRL_ASIEN" + registro._Sufijo + "] a " +
                        " INNER JOIN [" + _cRaizDataBaseTemporal + "GESTION].dbo.[" + tcTabla + "] b " +
                        " ON A.EMPRESA = b.EMPRESA " +
                        " AND a.NUMERO = b.NUMERO " +
                        " and a.LINEA = b.LINEA " +
                        " AND a.EJERCICIO = " + DB.SQLString(lcWcAny);
            }
            else
            {
                lcSql = "SELECT * " +
                        "INTO [" + _cRaizDataBaseTemporal + "OFFLINE].dbo.[_ControlAsientos] " +
                        " FROM " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + " WHERE 1=2 ";
            }
            DB.SQLExec(lcSql);


            // La sincronización de las contabilidades, tienen los asientos en las bd de la sage que no se pueden borrar
            // El método para evitar la duplicidad consiste en cambiar el número de asiento de la BD Contab. A negativos,
            // con ello ya tenemos los asientos -seran diferentes en le otra bd- este el que cargamos
            // Luego utiliza la función _SumaNumero que devuelve el nuevo asiento posible

            DB.SQLBegin();

            // Every staged number is negated first to keep old and new numbers apart. With staged
            // entries 5 and 7, a direct update that gave entry 5 the number 7 would merge the two
            // entries. Here -5 becomes 7 while -7 stays distinct and is renumbered on its own.
            lcSql = "UPDATE [" + _cRaizDataBaseTemporal + "GESTION].dbo.[" + tcTabla + "] " +
                    " SET NUMERO = NUMERO * (-1) ";
            DB.SQLExec(lcSql);

            // The control rows are negated the same way, so the per-entry updates below match them
            // by the same negative number.
            lcSql = "UPDATE [" + _cRaizDataBaseTemporal + "OFFLINE].dbo.[_ControlAsientos] " +
                    " SET NUMERO = NUMERO * (-1) ";
            DB.SQLExec(lcSql);

            foreach (DataRow ldrEmpresa in ldtEmpresa.Rows)
            {
                // numero was read before the negation, so multiplying it by -1 gives the value the
                // staged rows now carry.
                lnAsienCe = (ldrEmpresa.Field<int>("numero") * -1);

                lnAsien = Convert.ToInt32(FUNCTIONS._SumaNumero(ldrEmpresa.Field<string>("empresa"), "ASIENTO", "EMPRESA", "GESTION", "CODIGO"));

                // Numbers are drawn again until the lookup in ASIENTOS for this company and number
                // returns blank, so the chosen number is not already in use locally.
                while (!string.IsNullOrWhiteSpace(DB.SQLValor("ASIENTOS", "EMPRESA = " + DB.SQLString(ldrEmpresa.Field<string>("empresa")) + " AND NUMERO",
                                                                                                     lnAsien.ToString(), "EMPRESA", "GESTION").ToString()))
                {
                    lnAsien = Convert.ToInt32(FUNCTIONS._SumaNumero(ldrEmpresa.Field<string>("empresa"), "ASIENTO", "EMPRESA", "GESTION", "CODIGO"));
                }

                // The staged lines and control rows of one entry both receive the same new number,
                // matched by company and the negated old number.
                lcSql = "UPDATE [" + _cRaizDataBaseTemporal + "GESTION].dbo.[" + tcTabla + "] " +
                        " SET NUMERO = " + DB.SQLString(lnAsien) +
                        " WHERE NUMERO = " + DB.SQLString(lnAsienCe) +
                        " AND EMPRESA = " + DB.SQLString(ldrEmpresa.Field<string>("empresa"));
                DB.SQLExec(lcSql);

                lcSql = "UPDATE [" + _cRaizDataBaseTemporal + "OFFLINE].dbo.[_ControlAsientos] " +
                        " SET NUMERO = " + DB.SQLString(lnAsien) +
                        " WHERE NUMERO = " + DB.SQLString(lnAsienCe) +
                        " AND EMPRESA = " + DB.SQLString(ldrEmpresa.Field<string>("empresa"));
                DB.SQLExec(lcSql);
            }

            // This commits the transaction opened before the negation. The deletions below run
            // outside it.
            DB.SQLCommit();

            // Borro los asientos exiatentes en local
            lcSql = "SELECT DISTINCT empresa, asi " +
                    "FROM [" + _cRaizDataBaseTemporal + "GESTION].dbo.[" + tcTabla + "] ";
            // ldtEmpresa is reused and now holds the distinct company and asi pairs from the
            // renumbered staging table.
            DB.SQLExec(lcSql, ref ldtEmpresa);

            lcJoin = string.Empty;
            // The join limits which local entries are deleted. For ASIENTOS there is no join. For
            // IVACJREPER and IVACJSOPOR the live secondary table is matched through asirecc, and
            // for any other table through asi, so only entries that also appear in that table are
            // removed.
            switch (registro._TablaSecundaria)
            {
                case "ASIENTOS":
                    break;

                case "IVACJREPER":
                case "IVACJSOPOR":
                    lcJoin = " INNER JOIN " + DB.SQLDatabase(registro._DBSecundaria, registro._TablaSecundaria) + 
                             " b ON  a.empresa = b.empresa AND a.asi = b.asirecc ";
                    break;

                default:
                    lcJoin = " INNER JOIN " + DB.SQLDatabase(registro._DBSecundaria, registro._TablaSecundaria) + 
                             " b ON  a.empresa = b.empresa AND a.asi = b.asi ";
                    break;
            }

            foreach (DataRow ldrEmpresa in ldtEmpresa.Rows)
            {
                // Control rows for the current year _cAny are deleted first. Their subquery reads
                // entry numbers from ASIENTOS and would find nothing once those rows were gone.
                lcSql = " DELETE FROM " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + 
                        " WHERE EMPRESA = " + DB.SQLString(ldrEmpresa.Field<string>("empresa")) + 
                        " AND EJERCICIO = " + DB.SQLString(_cAny) + 
                        " AND NUMERO IN ( SELECT a.NUMERO FROM " + 
                        DB.SQLDatabase("GESTION", "ASIENTOS") + " a " + lcJoin + " WHERE a.EMPRESA = " + 
                        DB.SQLString(ldrEmpresa.Field<string>("empresa")) + 
                        " AND a.ASI = " + DB.SQLString(ldrEmpresa.Field<string>("asi")) + " ) ";
                DB.SQLExec(lcSql);

                // Deletes every local ASIENTOS row of the company whose number belongs to an entry
                // with the staged asi value.
                lcSql = " DELETE FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + 
                        " WHERE EMPRESA = " + DB.SQLString(ldrEmpresa.Field<string>("empresa")) + 
                        " AND NUMERO IN ( SELECT a.NUMERO FROM " + 
                        DB.SQLDatabase("GESTION", "ASIENTOS") + " a " + lcJoin + " WHERE a.EMPRESA = " + 
                        DB.SQLString(ldrEmpresa.Field<string>("empresa")) + 
                        " AND a.ASI = " + DB.SQLString(ldrEmpresa.Field<string>("asi")) + " ) ";
                DB.SQLExec(lcSql);
            }

            return true;
        }


        /// <summary>
        /// Keeps the local CARTAPAG value. Each staged row in _Principal takes the value from the
        /// live row with the same CODIGO, and rows with no live match get an empty string through
        /// the left join and COALESCE, replacing the incoming value.
        /// </summary>
        private static bool ImportarEntidad(RegistroTabRel registro)
        {
            // ObtenerNombreBdReal gives the live database name for the logical name, which is
            // placed directly in brackets instead of going through DB.SQLDatabase.
            string lcBDPpal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);

            return DB.SQLExec("Update" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal]" +
                              " Set CARTAPAG = " + "COALESCE(B.CARTAPAG, '')" +
                              " From" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal] " + " A" +
                              " Left Join [" + lcBDPpal + "].dbo.[" + registro._TablaPrincipal + "] B" +
                              " On A.CODIGO = B.CODIGO ");
        }


        /// <summary>
        /// Follows the same pattern as ImportarEntidad for the nine listed columns. They take the
        /// live values matched by CODIGO, or empty strings when the code does not exist locally.
        /// </summary>
        private static bool ImportarCajas(RegistroTabRel registro)
        {
            string lcBDPpal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);

            return DB.SQLExec("Update" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal]" +
                              " Set PTICKETS = " + "COALESCE(B.PTICKETS, '')" +
                              ", PDISPLAY = " + "COALESCE(B.PDISPLAY, '')" +
                              ", PCAJA = " + "COALESCE(B.PCAJA, '')" +
                              ", NOMPCAJA = " + "COALESCE(B.NOMPCAJA, '')" +
                              ", NOMPDISP = " + "COALESCE(B.NOMPDISP, '')" +
                              ", IMPRESORA2 = " + "COALESCE(B.IMPRESORA2, '')" +
                              ", IMPRESORA = " + "COALESCE(B.IMPRESORA, '')" +
                              ", IMP_COCI = " + "COALESCE(B.IMP_COCI, '')" +
                              ", IMP_RESUM = " + "COALESCE(B.IMP_RESUM, '')" +
                              " From" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal] " + " A" +
                              " Left Join [" + lcBDPpal + "].dbo.[" + registro._TablaPrincipal + "] B" +
                              " On A.CODIGO = B.CODIGO ");
        }


        /// <summary>
        /// Follows the same pattern for GUID_ID. A company keeps its local GUID_ID, and a company
        /// not present locally gets an empty one.
        /// </summary>
        private static bool ImportarEmpresas(RegistroTabRel registro)
        {
            string lcBDPpal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);

            return DB.SQLExec("Update" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal]" +
                              " Set GUID_ID = " + "COALESCE(B.GUID_ID, '')" +
                              " From" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal] " + " A" +
                              " Left Join [" + lcBDPpal + "].dbo.[" + registro._TablaPrincipal + "] B" +
                              " On A.CODIGO = B.CODIGO ");
        }

        /// <summary>
        /// Stamps every staged row with the current group's IDSAGE50, then rebuilds _Secundaria
        /// from a SELECT DISTINCT so rows identical over the selected columns are kept once.
        /// Returns true whatever the SQL results are.
        /// </summary>
        private static bool ImportarUniUsers(RegistroTabRel registro)
        {
            // The IDSAGE50 of the current company group, read from ZALLAVIASYS GRUPOSEMP.
            string lcCodigoSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString();

            // The stamp comes before the DISTINCT copy, so the rebuilt rows carry the local value.
            DB.SQLExec("Update " + "[" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria]" + " Set IDSAGE50 = " + DB.SQLString(lcCodigoSage50));

            DB.SQLExec("DROP TABLE IF EXISTS [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Especial]");

            // _Especial holds the distinct rows. Its column list comes from ObtenerCamposSelect
            // for the suffixed secondary table, using the a. alias.
            DB.SQLExec(" SELECT DISTINCT " + ObtenerCamposSelect(registro._DBSecundaria, registro._TablaSecundaria + registro._Sufijo, "a.", false) + " INTO [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Especial]" + " " + " FROM [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria] a ");

            // The old _Secundaria must be dropped before SELECT INTO can recreate it from
            // _Especial. _Especial is then dropped.
            DB.SQLExec("DROP TABLE IF EXISTS [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria]");

            DB.SQLExec(" SELECT * " + "INTO [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria]" + " " + " FROM [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Especial] ");

            DB.SQLExec("DROP TABLE IF EXISTS [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Especial]");

            return true;
        }

        /// <summary>
        /// Overwrites IDSAGE50 and GRUPO on every staged row with the current group code and that
        /// group's IDSAGE50, read from GRUPOSEMP in ZALLAVIASYS.
        /// </summary>
        private static bool ImportarAccesoGrup(RegistroTabRel registro)
        {
            string lcGrupo        = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual().ToString().Trim();
            string lcCodigoSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", lcGrupo, "IDSAGE50", "ZALLAVIASYS").ToString();

            return DB.SQLExec("Update" +
                              " [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria]" +
                              " Set IDSAGE50 = " + DB.SQLString(lcCodigoSage50) +
                              ", GRUPO = " + DB.SQLString(lcGrupo));
        }

        /// <summary>
        /// Deletes every row of the live principal table, with no condition, and returns the
        /// SQLExec result.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private static bool Importar(RegistroTabRel registro)
        {
            string lcBDPpal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);

            return DB.SQLExec("DELETE" +
                              " FROM [" + lcBDPpal + "].dbo.[" + registro._TablaPrincipal + "] ");
        }

        /// <summary>
        /// For staged rows whose EMPRESA exists in the live table, copies the four listed columns
        /// from it. Because the join is inner, rows for companies absent locally keep their
        /// incoming values.
        /// </summary>
        private static bool ImportarConfTick(RegistroTabRel registro)
        {
            string lcBDPpal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);

            return DB.SQLExec("Update" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal]" +
                              " Set TICKETS = B.TICKETS, ARQUEO = B.ARQUEO, FACTICK = B.FACTICK, PEDINT = B.PEDINT" +
                              " From" +
                              " [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal] " + " A" +
                              " Inner Join [" + lcBDPpal + "].dbo.[" + registro._TablaPrincipal + "] B" +
                              " On A.EMPRESA = B.EMPRESA ");
        }

        /// <summary>
        /// Deletes staged document rows according to registro._Clave. For C_ALBVEN and C_ALBCOM,
        /// rows with a non-empty FACTURA are removed. For FACTURAS and FACTURAC, rows with an empty
        /// FACTURA are removed. Any other key leaves the table unchanged.
        /// </summary>
        private static bool ImportarAlbaranesFacturas(RegistroTabRel registro)
        {
            string lcWhere = " DELETE FROM [" + _cRaizDataBaseTemporal + registro._DBPrincipal + "].dbo.[_Principal] ";

            switch (registro._Clave)
            {
                case "C_ALBVEN":
                case "C_ALBCOM":
                    lcWhere += " WHERE FACTURA != '' ";
                    break;

                case "FACTURAS":
                case "FACTURAC":
                    lcWhere += " WHERE FACTURA = '' ";
                    break;

                default:
                    lcWhere = "";
                    break;
            }

            // The default case clears lcWhere, so the method returns true without running any SQL.
            if (string.IsNullOrWhiteSpace(lcWhere)) return true;

            return DB.SQLExec(lcWhere);
        }

        /// <summary>
        /// Acts only when the principal table is STOCKS2. It turns the staged lot stock rows in
        /// _Secundaria into regularizations dated yesterday: one REGULARI line per article, size
        /// and color, and one LTREGUL row per staged row. Always returns true.
        /// </summary>
        private static bool ImportarStocklotes(RegistroTabRel registro)
        {
            string lcBDPpal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);
            string lcBDSec  = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);

            if (registro._TablaPrincipal == "STOCKS2")
            {
                DataTable ldtRevisar = new DataTable();

                // The sort order is required because the loop below detects a change of warehouse
                // or article by comparing each row with the previous one. Rows of one group must
                // therefore be adjacent.
                DB.SQLExec("SELECT *" +
                           " FROM [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria] " +
                           " ORDER BY EMPRESA, ALMACEN, ARTICULO, TALLA, COLOR ", ref ldtRevisar);

                if (ldtRevisar.Rows.Count == 0) return true;

                // Regularizations are dated the day before today, and the deletes here and at the
                // end use this same date as their boundary.
                DateTime ldFecha = DateTime.Today.AddDays(-1);

                DataTable ldtFichasReg = new DataTable();


                // ldtFichasReg lists each company and warehouse present in the staged rows and
                // drives the clean-up before and after the load.
                DB.SQLExec("SELECT DISTINCT empresa, almacen" +
                           " FROM [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria] " +
                           " ORDER BY EMPRESA, ALMACEN ", ref ldtFichasReg);


                // Borro las regularizaciones anteriores
                string lcEmpresa = string.Empty;
                foreach (DataRow ldrFila in ldtFichasReg.Rows)
                {
                    lcEmpresa = " EMPRESA = " + DB.SQLString(ldrFila.Field<string>("empresa")) +
                                " AND ALMACEN = " + DB.SQLString(ldrFila.Field<string>("almacen"));

                    // Regularizations already stored for this date under either document name are
                    // removed for the warehouse before new ones are written.
                    DB.SQLExec("DELETE" +
                               " FROM " + DB.SQLDatabase("GESTION", "REGULARI") +
                               " WHERE (DOCUMENTO='SINCRONIZACION' OR DOCUMENTO='STOCKSOFFLINE') " +
                               " AND " + lcEmpresa +
                               " AND FECHA = " + DB.SQLString(ldFecha));

                    DB.SQLExec("DELETE" +
                               " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                               " WHERE (DOCUMENTO='SINCRONIZACION' OR DOCUMENTO='STOCKSOFFLINE') " +
                               " AND " + lcEmpresa +
                               " AND FECHA = " + DB.SQLString(ldFecha));
                }

                DataTable ldtReg = new DataTable();
                // WHERE 1=2 gives empty DataTables with the REGULARI and LTREGUL columns, ready
                // for NewRow.
                DB.SQLExec(" SELECT * " +
                           " FROM " + DB.SQLDatabase("GESTION", "REGULARI") + " WHERE 1=2 ", ref ldtReg);

                DataTable ldtReg2 = new DataTable();
                DB.SQLExec(" SELECT * " +
                           " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " WHERE 1=2 ", ref ldtReg2);

                // lcEmpresaT and lcArticuloT start as marker values that keys built from real rows
                // are not expected to equal, so the first row opens both a warehouse group and an
                // article group.
                string lcEmpresaT  = "##@@";
                string lcArticuloT = "%&/(";
                string lcDocumento = "STOCKSOFFLINE";

                int lnLinia = 0;
                foreach (DataRow ldrFila in ldtRevisar.Rows)
                {
                    // When the company and warehouse key changes, the REGULARI rows gathered for
                    // the previous warehouse are written first. This step is skipped on the first
                    // row, while lcEmpresaT still holds its marker.
                    if (lcEmpresaT != ldrFila.Field<string>("EMPRESA") + ldrFila.Field<string>("ALMACEN"))
                    {
                        if (lcEmpresaT != "##@@")
                        {
                            foreach (DataRow ldrRegulari in ldtReg.Rows)
                            {
                                ImportarStocklotesRegulari(ldrRegulari);
                            }
                        }

                        // ldtReg is reloaded with the rows already stored for this warehouse, date
                        // and document. Line numbers then continue after their highest LINIA, or
                        // start from 0 when there are none.
                        DB.SQLExec(" SELECT * " +
                                   " FROM " + DB.SQLDatabase("GESTION", "REGULARI") +
                                   " WHERE EMPRESA = " + DB.SQLString(ldrFila.Field<string>("empresa")) +
                                   " AND ALMACEN = " + DB.SQLString(ldrFila.Field<string>("almacen")) +
                                   " AND FECHA = " + DB.SQLString(ldFecha) +
                                   " AND DOCUMENTO = " + DB.SQLString(lcDocumento), ref ldtReg);

                        if (ldtReg.Rows.Count == 0)
                        {
                            lnLinia = 0;
                        }
                        else
                        {
                            lnLinia = Convert.ToInt32(ldtReg.Compute("MAX(LINIA)", ""));
                        }

                        lcEmpresaT = ldrFila.Field<string>("empresa") + ldrFila.Field<string>("almacen");
                        // Resetting the article marker makes the first article of the new
                        // warehouse open a new line, even if it matches the last article of the
                        // previous warehouse.
                        lcArticuloT = "%&/(";
                    }

                    if (lcArticuloT != ldrFila.Field<string>("ARTICULO") + ldrFila.Field<string>("TALLA") + ldrFila.Field<string>("COLOR"))
                    {
                        lnLinia += 1;
                        DataRow ldrFilaR = ldtReg.NewRow();
                        ldrFilaR["EMPRESA"] = ldrFila.Field<string>("empresa");
                        ldrFilaR["ALMACEN"] = ldrFila.Field<string>("ALMACEN");
                        ldrFilaR["FECHA"] = ldFecha;
                        ldrFilaR["FECHASTOCK"] = ldFecha;
                        ldrFilaR["ARTICULO"] = ldrFila.Field<string>("ARTICULO");
                        ldrFilaR["UNIDADES"] = ldrFila.Field<decimal>("UNIDADES");
                        ldrFilaR["PESO"] = ldrFila.Field<decimal>("PESO");
                        ldrFilaR["LINIA"] = lnLinia;
                        ldrFilaR["TALLA"] = ldrFila.Field<string>("TALLA");
                        ldrFilaR["COLOR"] = ldrFila.Field<string>("COLOR");
                        // The average cost fields are set to zero on these lines.
                        ldrFilaR["PMCOM"] = 0M;
                        ldrFilaR["PMSTOCK"] = 0M;
                        ldrFilaR["DOCUMENTO"] = lcDocumento;
                        ldtReg.Rows.Add(ldrFilaR);

                        lcArticuloT = ldrFila.Field<string>("ARTICULO") + ldrFila.Field<string>("TALLA") + ldrFila.Field<string>("COLOR");
                        // Before the new line fills, the LTREGUL rows gathered so far are written.
                        // ldtReg2 is then reloaded with the stored rows for this warehouse, date,
                        // document and new line number.
                        if (lcArticuloT != "%&/(")
                        {
                            foreach (DataRow ldrRegLote in ldtReg2.Rows)
                            {
                                ImportarStocklotesLtregul(ldrRegLote);
                            }
                        }

                        DB.SQLExec(" SELECT * " +
                                   " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                                   " WHERE EMPRESA = " + DB.SQLString(ldrFila.Field<string>("empresa")) +
                                   " AND ALMACEN = " + DB.SQLString(ldrFila.Field<string>("almacen")) +
                                   " AND FECHA = " + DB.SQLString(ldFecha) +
                                   " AND DOCUMENTO = " + DB.SQLString(lcDocumento) +
                                   " AND LINIA = " + DB.SQLString(lnLinia), ref ldtReg2);
                    }
                    else
                    {
                        // For a repeated combination, the existing line is found in ldtReg, with
                        // single quotes doubled so the filter expression parses, and the units and
                        // weight are added to it. Nothing is added unless exactly one row matches.
                        DataRow[] ldrFilaR = ldtReg.Select("articulo = '" + (ldrFila.Field<string>("ARTICULO") ?? "").Replace("'", "''") +
                                                           "' and talla ='" + (ldrFila.Field<string>("TALLA") ?? "").Replace("'", "''") +
                                                           "' and color = '" + (ldrFila.Field<string>("COLOR") ?? "").Replace("'", "''") + "'");
                        if (ldrFilaR.Length == 1)
                        {
                            ldrFilaR[0]["UNIDADES"] = Convert.ToDecimal(ldrFilaR[0]["UNIDADES"]) +
                                                       ldrFila.Field<decimal>("UNIDADES");

                            ldrFilaR[0]["PESO"] = Convert.ToDecimal(ldrFilaR[0]["PESO"]) +
                                                   ldrFila.Field<decimal>("PESO");
                        }
                    }

                    // Every staged row yields its own LTREGUL row under the current line number,
                    // keeping that row's lot and units.
                    DataRow ldrFilaL = ldtReg2.NewRow();
                    ldrFilaL["EMPRESA"] = ldrFila.Field<string>("EMPRESA");
                    ldrFilaL["ALMACEN"] = ldrFila.Field<string>("ALMACEN");
                    ldrFilaL["FECHA"]   = ldFecha;
                    ldrFilaL["LINIA"]   = lnLinia;
                    ldrFilaL["DOCUMENTO"] = lcDocumento;
                    ldrFilaL["ARTICULO"] = ldrFila.Field<string>("ARTICULO");
                    ldrFilaL["LOTE"] = ldrFila.Field<string>("LOTE");
                    ldrFilaL["UNIDADES"] = ldrFila.Field<decimal>("UNIDADES");

                    // CADUCIDAD is assigned only when present, so a missing expiry date stays
                    // DBNull in the new row.
                    if (ldrFila.Field<DateTime?>("CADUCIDAD") != null)
                    {
                        ldrFilaL["CADUCIDAD"] = ldrFila.Field<DateTime?>("CADUCIDAD");
                    }
                    ldrFilaL["FECHA2"] = ldFecha;
                    ldrFilaL["PESO"] = ldrFila.Field<decimal>("PESO");
                    ldrFilaL["TALLA"] = ldrFila.Field<string>("TALLA");
                    ldrFilaL["COLOR"] = ldrFila.Field<string>("COLOR");
                    ldtReg2.Rows.Add(ldrFilaL);
                }

                // The loop leaves the last warehouse's lines and the last article's lot rows
                // unwritten, so they are written here.
                foreach (DataRow ldrFila in ldtReg.Rows)
                {
                    ImportarStocklotesRegulari(ldrFila);
                }

                foreach (DataRow ldrFila in ldtReg2.Rows)
                {
                    ImportarStocklotesLtregul(ldrFila);
                }

                // ImportarStocklotesRevisarRegularizacion is called with the same date once all
                // rows are written.
                ImportarStocklotesRevisarRegularizacion(ldFecha);

                // Borro los stocks por lote y las regularizaciones de días anteriores
                foreach (DataRow ldrFila in ldtFichasReg.Rows)
                {
                    lcEmpresa = " EMPRESA = " + DB.SQLString(ldrFila.Field<string>("empresa")) +
                                    " AND ALMACEN = " + DB.SQLString(ldrFila.Field<string>("almacen"));

                    // For each warehouse in the staged data, all STOCKLOTES rows are then deleted,
                    // along with synchronization regularizations dated before ldFecha. Only the
                    // ones dated ldFecha remain.
                    DB.SQLExec("DELETE" +
                               " FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") +
                               " WHERE " + lcEmpresa);

                    DB.SQLExec("DELETE" +
                               " FROM " + DB.SQLDatabase("GESTION", "REGULARI") +
                               " WHERE (DOCUMENTO='SINCRONIZACION' OR DOCUMENTO='STOCKSOFFLINE') " +
                               " AND " + lcEmpresa +
                               " AND FECHA < " + DB.SQLString(ldFecha));

                    DB.SQLExec("DELETE" +
                               " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                               " WHERE (DOCUMENTO='SINCRONIZACION' OR DOCUMENTO='STOCKSOFFLINE') " +
                               " AND " + lcEmpresa +
                               " AND FECHA < " + DB.SQLString(ldFecha));
                }
            }

            return true;
        }
    }
}
