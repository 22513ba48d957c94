/*
 * Merges special-case rows from offline staging databases (a database name prefixed with
 * _cRaizDataBaseTemporal) into the real databases that clsOfflineUtils.ObtenerNombreBdReal
 * resolves, and logs a warning for unmatched company codes. Each merge fills a fixed-name scratch
 * table with SELECT ... INTO, then updates or inserts into the real table through joins, and drops
 * the scratch table before and after. Because the names are fixed, two merges into the same
 * staging database must not overlap. TratamientoEspecialTablas routes entries to
 * TratamientoEspecial_ASI once per linked table, or to TratamientoEspecial_Asientos. That method
 * calls ImportarAsientos and then TratamientoEspecial_ASI for OTRASIEN, which works because the
 * two use different scratch names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Clases;
using brinoria.db;
using Sage.Zip;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Descarga de datos offline
    /// </summary>
    partial class OfflineDownloader : OfflineUpAndDown
    {
        #region ESPECIALES

        /// <summary>
        /// Copies the fields staged in C_ALBVEN_ESPECIAL onto the real C_ALBVEN rows, limited to
        /// the (empresa, numero, letra) keys listed in the staging _Secundaria table. Only existing
        /// C_ALBVEN rows are updated; nothing is inserted, and nothing happens when the staging
        /// database has no C_ALBVEN_ESPECIAL table.
        /// </summary>
        private static void TratamientoEspecial_FacturasVenta(string lcDb, bool tlSobreescribir)
        {
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);
            string lcMensajes = string.Empty;

            // The existence check and the scratch work use the staging copy of lcDb, while the
            // UPDATE targets lcDbReal.
            if (clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]." + "dbo" + ".C_ALBVEN_ESPECIAL"))
            {
                // Removes any _Especial left by an earlier or interrupted run, since SELECT ...
                // INTO fails when the target table already exists.
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial]");

                // DISTINCT in the subquery keeps a key that _Secundaria lists several times from
                // copying the same special row into _Especial more than once.
                DB.SQLExec(
                    " SELECT a.* into [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial] " +
                    " FROM   [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".C_ALBVEN_ESPECIAL a " +
                    " INNER JOIN ( " +
                    " SELECT DISTINCT a.empresa, a.numero, a.letra " +
                    " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Secundaria] a " +
                    " ) b " +
                    "ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.LETRA "
                );

                // C_ALBVEN rows with no matching key in _Especial keep their values; only notes
                // that were both staged and listed are touched.
                DB.SQLExec(
                    " UPDATE [" + lcDbReal + "]" + "." + "dbo" + ".[C_ALBVEN] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_ALBVEN_ESPECIAL") +
                    " FROM  [" + lcDbReal + "]" + "." + "dbo" + ".[C_ALBVEN] a " +
                    " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra "
                );

                // Dropped again so the next merge, which reuses the same name, starts clean.
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial]");
            }
        }
        /// <summary>
        /// Same three steps as TratamientoEspecial_FacturasVenta, but for C_ALBCOM and keyed on
        /// (empresa, numero, proveedor) instead of letra.
        /// </summary>
        private static void TratamientoEspecial_FacturasCompra(string lcDb, bool tlSobreescribir)
        {
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);
            string lcMensajes = string.Empty;

            if (clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".C_ALBCOM_ESPECIAL"))
            {
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial]");

                DB.SQLExec(
                    " SELECT a.* into [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial] " +
                    " FROM   [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".C_ALBCOM_ESPECIAL a " +
                    " INNER JOIN ( " +
                    " SELECT DISTINCT a.empresa, a.numero, a.proveedor " +
                    " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Secundaria] a " +
                    " ) b " +
                    "ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.PROVEEDOR = B.PROVEEDOR "
                );

                // Only updates; C_ALBCOM rows that do not exist locally are not created here.
                DB.SQLExec(
                    " UPDATE [" + lcDbReal + "]" + "." + "dbo" + ".[C_ALBCOM] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_ALBCOM_ESPECIAL") +
                    " FROM  [" + lcDbReal + "]" + "." + "dbo" + ".[C_ALBCOM] a " +
                    " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.PROVEEDOR = B.PROVEEDOR "
                );

                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[_Especial]");
            }
        }

        // Serie de las compras
        private static void TratamientoEspecial_Compras(RegistroTabRel registro)
        {
            // Upserts the COMUNES COMPRAS rows staged in COMPRAS plus registro._Sufijo. Existing
            // rows are updated only when registro._Sobreescribir is set, while staged rows with no
            // local match are always inserted. The column named by registro._Compras is selected
            // as Serie only to learn whether the staged table has rows.
            string lcMensajes = string.Empty;
            DataTable ldtData = new DataTable();

            if (clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]." + "dbo" + ".COMPRAS" + registro._Sufijo))
            {
                DB.SQLExec(
                    " SELECT DISTINCT " + registro._Compras + " AS Serie " +
                    " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".COMPRAS" + registro._Sufijo, ref ldtData);

                // An empty staged table leaves the real COMPRAS untouched.
                if (ldtData.Rows.Count > 0)
                {
                    string lcCamposIns = ObtenerCamposSelect("COMUNES", "COMPRAS" + registro._Sufijo, "", false);
                    string lcSetUpsert = ObtenerCamposSet("COMUNES", "COMPRAS" + registro._Sufijo);
                    // lcCamposInd serves as the join condition between alias a (real COMPRAS) and
                    // alias b (staged table) in both the update and the insert selection.
                    string lcCamposInd = OfflineUpAndDown.ObtenerCamposIndices("COMUNES", "COMPRAS", false);

                    if (registro._Sobreescribir)
                    {
                        // Overwrite step: matching real rows take the staged values. Without
                        // _Sobreescribir, existing rows keep their values and only new rows are
                        // added.
                        DB.SQLExec(
               " UPDATE [" + clsOfflineUtils.ObtenerNombreBdReal("COMUNES") + "]" + "." + "dbo" + ".[COMPRAS] " +
               " SET " + lcSetUpsert +
               " FROM  [" + clsOfflineUtils.ObtenerNombreBdReal("COMUNES") + "]" + "." + "dbo" + ".[COMPRAS] a " +
               " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".[COMPRAS" + registro._Sufijo + "] b " +
               " ON " + lcCamposInd);
                    }

                    // Clears a leftover _Especial in staging COMUNES so the SELECT ... INTO below
                    // can create it.
                    DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".[_Especial] ");

                    string lcDato = lcCamposInd.Trim();
                    // lcDato becomes the left operand of the first comparison in the join. For a
                    // condition "a.EMPRESA = b.EMPRESA AND ...", IndexOf('=') is 10 and lcDato is
                    // "a.EMPRESA ". A condition with no '=' makes IndexOf return -1, and Substring
                    // then throws.
                    lcDato = lcDato.Substring(0, lcDato.IndexOf('='));
                    // The RIGHT JOIN keeps every staged row; a null real-side key means no
                    // counterpart in COMPRAS, so _Especial receives only the rows to insert. The
                    // update above does not change which rows match, so running it first is
                    // harmless.
                    DB.SQLExec(
                        "SELECT b.* into [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".[_Especial] " +
                        " FROM  [" + clsOfflineUtils.ObtenerNombreBdReal("COMUNES") + "]" + "." + "dbo" + ".[COMPRAS] a " +
                        " RIGHT JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".[COMPRAS" + registro._Sufijo + "] b " +
                        " ON " + lcCamposInd +
                        " WHERE " + lcDato + " is null ");

                    // The same explicit column list on both sides matches source and target
                    // columns by name.
                    DB.SQLExec("INSERT INTO [" + clsOfflineUtils.ObtenerNombreBdReal("COMUNES") + "]" + "." + "dbo" + ".[COMPRAS] (" + lcCamposIns + ") SELECT " + lcCamposIns + " " +
                               " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".[_Especial] ");

                    // Dropped after the insert so the scratch name is free for the next merge.
                    DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES" + "]" + "." + "dbo" + ".[_Especial] ");
                }
            }
        }

        /// <summary>
        /// Feeds TratamientoEspecial_Asientos with the entry numbers held in column lcCampo of the
        /// staged secondary table. The column is aliased asi so that method's column filter keeps
        /// it alongside empresa.
        /// </summary>
        private static void TratamientoEspecial_CriterioCaja(OfflineDatosComunicaciones datos, RegistroTabRel registro, string lcCampo, ILog_comoffRepository logRepository)
        {
            string lcMensajes = string.Empty;
            DataTable ldtData = new DataTable();

            DB.SQLExec(
                " SELECT empresa, " + lcCampo + " AS asi " +
                " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + registro._DBSecundaria + "]" + "." + "dbo" + "." + registro._TablaSecundaria + registro._Sufijo, ref ldtData);

            // No staged rows means there are no entries to merge.
            if (ldtData.Rows.Count > 0)
            {
                TratamientoEspecial_Asientos(datos, registro, ldtData, logRepository);
            }
        }
        #region TABLAS INTERNAS
        /// <summary>
        /// Dispatches the secondary table's merge. For ASIENTOS, each linked table with a
        /// configured field is merged against the entry list in ldtData. Each call trims its own
        /// copy of ldtData, so later calls still see all of its columns.
        /// </summary>
        private static void TratamientoEspecialTablas(OfflineDatosComunicaciones datos, RegistroTabRel registro, DataTable ldtData, ILog_comoffRepository logRepository)
        {
            if (registro._TablaSecundaria == "ASIENTOS")
            {
                // Each linked table is merged only when its field name is configured; the table
                // name passed is used both for the staged copy (with _Sufijo) and for the real
                // table.
                if (!String.IsNullOrWhiteSpace(registro._Otrasien))
                {
                    TratamientoEspecial_ASI(registro, "OTRASIEN", registro._Otrasien, ldtData);
                }

                if (!String.IsNullOrWhiteSpace(registro._Ivareper))
                {
                    TratamientoEspecial_ASI(registro, "IVAREPER", registro._Ivareper, ldtData);
                }

                if (!String.IsNullOrWhiteSpace(registro._Ivasopor))
                {
                    TratamientoEspecial_ASI(registro, "IVASOPOR", registro._Ivasopor, ldtData);
                }

                if (!String.IsNullOrWhiteSpace(registro._Iva_exen))
                {
                    TratamientoEspecial_ASI(registro, "IVA_EXEN", registro._Iva_exen, ldtData);
                }

                if (!String.IsNullOrWhiteSpace(registro._Retreper))
                {
                    TratamientoEspecial_ASI(registro, "RETREPER", registro._Retreper, ldtData);
                }

                if (!String.IsNullOrWhiteSpace(registro._Retsopor))
                {
                    TratamientoEspecial_ASI(registro, "RETSOPOR", registro._Retsopor, ldtData);
                }

                if (!String.IsNullOrWhiteSpace(registro._Eos))
                {
                    // The earlier calls trimmed only their own copies, so ldtData still holds all
                    // of its fields here.
                    TratamientoEspecial_ASI(registro, "EOS", registro._Eos, ldtData);
                }
            }
            else
            if (!String.IsNullOrWhiteSpace(registro._Asientos))
            {
                // For any other secondary table, a configured _Asientos field sends the merge
                // through the entry path.
                switch (registro._TablaSecundaria)
                {
                    case "IVACJREPER":
                    case "IVACJSOPOR":
                        // These two tables take their entry numbers from the staged ASIRECC
                        // column, so ldtData is not passed on this path.
                        TratamientoEspecial_CriterioCaja(datos, registro, "ASIRECC", logRepository);
                        break;
                    default:
                        // TratamientoEspecial_Asientos trims ldtData itself, leaving only its
                        // empresa and asi columns.
                        TratamientoEspecial_Asientos(datos, registro, ldtData, logRepository);
                        break;
                }
            }
        }
        /// <summary>
        /// Merges the staged ASIENTOS (plus _Sufijo) lines for the entries listed in tdtData into
        /// the real ASIENTOS, then merges linked OTRASIEN rows and rewrites CTRL_ASIEN control rows
        /// for the newly inserted entries. Lines already present locally are skipped, never
        /// updated. Returns at once, with tdtData unchanged, when the staged ASIENTOS table is
        /// missing.
        /// </summary>
        private static void TratamientoEspecial_Asientos(OfflineDatosComunicaciones datos, RegistroTabRel registro, DataTable tdtData, ILog_comoffRepository logRepository)
        {
            DataTable ldtReturn = new DataTable();
            DataTable ldtNewOrigen = new DataTable();
            string lcMensajes = string.Empty;

            string lcDbReal = string.Empty;
            string lcSqlDrop = string.Empty;
            string lcCamposOrigen = string.Empty;
            string lcJoinOrigen = " A.EMPRESA = B.EMPRESA And A.ASI = B.ASI ";
            string lcWhereOrigen = string.Empty;
            string lcDato = string.Empty;
            string lcSql = string.Empty;

            if (!DB._SQLExisteTablaBBDD(OfflineUpAndDown._cRaizDataBaseTemporal+"GESTION", "ASIENTOS" + registro._Sufijo))
            {
                return;
            }

            // Clears scratch tables from an interrupted run so the SELECT ... INTO statements
            // below can create them.
            lcSqlDrop = "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIORIGEN] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASITEMPORAL] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIINSERT] ";
            DB.SQLExec(lcSqlDrop);

            // elimino las columnas que no interesan   
            for (int i = tdtData.Columns.Count - 1; i >= 0; i--)
            {
                // Keeps only empresa and asi, compared case-insensitively, and removes the other
                // columns from tdtData itself, so the caller's table is changed. The loop runs
                // from the last column down so RemoveAt never shifts a column not yet checked.
                if ((tdtData.Columns[i].ColumnName.ToLower() != "empresa") && (tdtData.Columns[i].ColumnName.ToLower() != "asi"))
                {
                    tdtData.Columns.RemoveAt(i);
                }
                else
                {
                    // The first kept column found while scanning backwards sets lcCamposOrigen so
                    // that _ASIORIGEN gets the same column order as what remains in tdtData. With
                    // columns (empresa, nombre, asi), asi is found first and the list is "
                    // empresa, asi ". If tdtData has neither column, lcCamposOrigen stays empty.
                    if (String.IsNullOrWhiteSpace(lcCamposOrigen))
                    {
                        //el insert si saco NUMERO tiene que ser sin damero ya que es una lista de ASI.
                        if (tdtData.Columns[i].ColumnName.ToLower() == "empresa")
                        {
                            lcCamposOrigen = " asi, empresa ";
                        }
                        else
                        {
                            lcCamposOrigen = " empresa, asi ";
                        }
                    }
                }
            }

            // The staging GESTION database has to exist before _ASIORIGEN can be created in it.
            if (!clsOfflineUtils.ExisteDatabaseOffline(OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION"))
            {
                CrearDataTable("GESTION", OfflineUpAndDown._cRaizDataBaseTemporal);
            }

            if (!clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]." + "dbo" + ".[_ASIORIGEN]"))
            {
                // WHERE 1 = 2 copies the shape of the real ASIENTOS columns without copying any
                // rows.
                lcSql =
                    " Select " + lcCamposOrigen +
                    " INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIORIGEN] " +
                    " From " + DB.SQLDatabase("GESTION", "ASIENTOS") + " as A Where 1 = 2 ";
                DB.SQLExec(lcSql);
            }

            // After the bulk load, _ASIORIGEN holds the (empresa, asi) pairs to merge.
            OfflineUpAndDown.InsertarDatosBulkMode(tdtData, "[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIORIGEN]");

            // The inner subquery finds staged lines whose (empresa, asi) is listed. The outer join
            // widens this to every staged line sharing their (empresa, numero), so all lines of an
            // entry number come in together even when only one line's asi was listed.
            lcSql = " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[ASIENTOS" + registro._Sufijo + "] as c " +
            " inner join ( " +
            " Select A.*" +
            " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[ASIENTOS" + registro._Sufijo + "] as A" +
            " Where Exists ( " +
                "Select B.*" +
                " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIORIGEN] as B " +
                " Where A.EMPRESA=B.EMPRESA And A.ASI = B.ASI " +
            " ) " +
            " ) d ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO ";

            // ldtReturn is read back here and also feeds the OTRASIEN merge further down.
            DB.SQLExec(" Select c.* " + lcSql, ref ldtReturn);

            lcDbReal = clsOfflineUtils.ObtenerNombreBdReal("GESTION");

            lcJoinOrigen = " A.EMPRESA = B.EMPRESA And A.ASI = B.ASI ";
            // This index-field join between aliases a and b is used both to find lines already
            // present locally and to exclude them from the insert.
            lcWhereOrigen = OfflineUpAndDown.ObtenerCamposIndices("GESTION", "ASIENTOS", false);

            // When no staged lines match, only the scratch tables are dropped.
            if (ldtReturn != null && ldtReturn.Rows.Count > 0)
            {

                // The same row set as ldtReturn is stored as _ASITEMPORAL so that ImportarAsientos
                // and the SQL below can join on it.
                DB.SQLExec(" Select c.* " + " INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASITEMPORAL] " + lcSql);

                // insertamos el detalle de los asientos
                ImportarAsientos(datos, registro, logRepository, "_ASITEMPORAL");

                // Diferencia entre datos que llegan y los que hay actualmente en nuestra gestion local
                lcDato = lcJoinOrigen.Trim();
                lcDato = lcDato.Substring(0, lcDato.IndexOf('='));

                // _ASIINSERT collects the real ASIENTOS lines that match a staged line by index
                // fields and whose entry is listed in _ASIORIGEN, that is, the lines the local
                // data already has.
                lcSql =
                "SELECT a.* into [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIINSERT] " +
                " FROM  [" + lcDbReal + "]" + "." + "dbo" + ".[ASIENTOS] a " +
                " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[ASIENTOS" + registro._Sufijo + "] b" +
                " ON " + lcWhereOrigen +
                " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIORIGEN] c" +
                " ON  b.EMPRESA = c.EMPRESA And b.ASI = c.ASI";

                DB.SQLExec(lcSql);

                string lcCamposIns = ObtenerCamposSelect("GESTION", "ASIENTOS" + registro._Sufijo, "", false);
                string lcCamposIndA = ObtenerCamposSelect("GESTION", "ASIENTOS" + registro._Sufijo, "a.", false);

                // insertamos las nuevas
                lcSql =
                " INSERT INTO  [" + lcDbReal + "]" + "." + "dbo" + ".[ASIENTOS] (" + lcCamposIns + ") " +
                " SELECT " + lcCamposIndA + " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASITEMPORAL] a " +
                " LEFT JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIINSERT] b ON " + lcWhereOrigen +
                " where B.asi is null ";

                // Inserts the _ASITEMPORAL lines that have no index match in _ASIINSERT; a line
                // already present locally is neither inserted again nor updated.
                DB.SQLExec(lcSql);

                // Merges the staged OTRASIEN rows whose ASI matches ldtReturn's asi values.
                // TratamientoEspecial_ASI works on a copy, so ldtReturn keeps its columns.
                TratamientoEspecial_ASI(registro, "OTRASIEN", "ASI", ldtReturn);

                // con estos datos genera la tabla de control
                lcSql =
                " Select a.*, c.NUMERO as NUEVO_NUMERO " +
                " from [" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE" + "].dbo.CTRL_ASIEN" + registro._Sufijo + " a " +
                " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[ASIENTOS" + registro._Sufijo + "] b " +
                " ON a.EMPRESA = b.EMPRESA and a.NUMERO = b.NUMERO and a.LINEA = b.LINEA and a.EJERCICIO = " + DB.SQLString(OfflineUpAndDown._cAny) +
                " INNER JOIN (SELECT a.empresa, a.asi, a.numero " +
                " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASITEMPORAL] a " +
                " LEFT JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIINSERT] b ON a.empresa = b.empresa AND a.asi = b.asi " +
                " WHERE B.asi is null ) c" +
                " ON b.EMPRESA = c.empresa and b.asi = c.asi ";

                // The control query pairs each staged CTRL_ASIEN row for year _cAny with its
                // staged ASIENTOS line (empresa, numero, linea). It keeps only entries inserted
                // above, those in _ASITEMPORAL without an _ASIINSERT row for the same (empresa,
                // asi). NUEVO_NUMERO is the numero that _ASITEMPORAL holds for that entry.
                DB.SQLExec(lcSql, ref ldtNewOrigen);

                // Each row becomes a delete followed by an insert in the real OFFLINE CTRL_ASIEN.
                // Re-running the merge therefore replaces the (empresa, nuevo_numero, linea,
                // _cAny) row instead of duplicating it, and origen and idtabrel are carried over.
                foreach (DataRow r in ldtNewOrigen.Rows)
                {
                    // Field<Int32> throws on a DBNull value, so linea, nuevo_numero and idtabrel
                    // must be filled in every control row.
                    lcWhereOrigen = " WHERE EMPRESA = " + DB.SQLString(r.Field<string>("empresa")) + " AND LINEA = " + DB.SQLString(r.Field<Int32>("linea")) + " AND EJERCICIO = " + DB.SQLString(OfflineUpAndDown._cAny);
                    lcSql = " DELETE FROM " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + lcWhereOrigen + " AND NUMERO = " + DB.SQLString(r.Field<Int32>("nuevo_numero")) + ";" +
                        " INSERT INTO " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + " (empresa, numero, linea, ejercicio, origen, idtabrel) " +
                        " Values ( " + DB.SQLString(r.Field<string>("empresa")) + ", " + DB.SQLString(r.Field<Int32>("nuevo_numero")) + ", " + DB.SQLString(r.Field<Int32>("linea")) + ", " +
                        DB.SQLString(OfflineUpAndDown._cAny) + ", " + DB.SQLString(r.Field<string>("origen")) + ", " + DB.SQLString(r.Field<int>("idtabrel")) + ")";

                    DB.SQLExec(lcSql);
                }

            }

            // Runs on both the merge and the no-match path; the early return happens before any
            // scratch table exists.
            lcSqlDrop = "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIORIGEN] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASITEMPORAL] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIINSERT] ";
            DB.SQLExec(lcSqlDrop);
        }
        /// <summary>
        /// Merges the staged tcTabla (plus _Sufijo) rows linked to the entries in tdtData into the
        /// real GESTION tcTabla. Column tcCampo of tdtData supplies the entry numbers, which are
        /// matched against the same-named column of tcTabla. Existing rows are updated only when
        /// registro._Sobreescribir is set, and unmatched rows are inserted. Returns without change
        /// when the staged table is missing.
        /// </summary>
        private static void TratamientoEspecial_ASI(RegistroTabRel registro, string tcTabla, string tcCampo, DataTable tdtData)
        {
            DataTable ldtReturn = new DataTable();
            string lcSql = string.Empty;
            string lcDbReal = string.Empty;
            string lcCamposOrigen = string.Empty;
            string lcJoinOrigen = string.Empty;
            string lcWhereOrigen = string.Empty;
            string lcDato = string.Empty;

            string lcSqlDrop = string.Empty;

            if (!DB._SQLExisteTablaBBDD(OfflineUpAndDown._cRaizDataBaseTemporal+"GESTION", tcTabla+registro._Sufijo))
            {
                return;
            }
            // Clears scratch tables from an earlier call. These names differ from the ones
            // TratamientoEspecial_Asientos still holds while it calls this method.
            lcSqlDrop = "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASINUEVO] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIESPECIAL] ";
            DB.SQLExec(lcSqlDrop);

            if (!clsOfflineUtils.ExisteDatabaseOffline(OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION"))
            {
                CrearDataTable("GESTION", OfflineUpAndDown._cRaizDataBaseTemporal);
            }

            if (!clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]." + "dbo" + ".[_ASI]"))
            {
                // Creates an empty (empresa, asi) table shaped like the real ASIENTOS columns.
                DB.SQLExec(
                    " Select empresa, asi" +
                    " INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI] " +
                    " From " + DB.SQLDatabase("GESTION", "ASIENTOS") + " as A Where 1 = 2 ");
            }

            // elimino las columnas que no interesan   
            tdtData = tdtData.Copy();
            // The Copy above leaves the caller's DataTable intact, so TratamientoEspecialTablas
            // can pass the same ldtData for each linked table. Only empresa and the tcCampo column
            // survive, compared case-insensitively, and the loop scans backwards so RemoveAt skips
            // nothing.
            for (int i = tdtData.Columns.Count - 1; i >= 0; i--)
            {
                if ((tdtData.Columns[i].ColumnName.ToLower() != "empresa") && (tdtData.Columns[i].ColumnName.ToLower() != tcCampo.ToLower()))
                {
                    tdtData.Columns.RemoveAt(i);
                }
            }

            // After the load, _ASI holds the (empresa, entry) pairs that select which staged
            // tcTabla rows are merged.
            OfflineUpAndDown.InsertarDatosBulkMode(tdtData, "[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI]");

            // This result decides whether the update and insert below run at all.
            DB.SQLExec(
                " Select A.*" +
                " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[" + tcTabla + registro._Sufijo + "] as A" +
                " Where Exists ( " +
                    "Select B.*" +
                    " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI] as B " +
                    " Where A.EMPRESA=B.EMPRESA And A." + tcCampo + " = B.ASI " +
                " ) ", ref ldtReturn);

            lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);

            // A real row counts as already present when its EMPRESA matches and its ASI equals the
            // staged row's tcCampo value.
            lcJoinOrigen = " A.EMPRESA = B.EMPRESA And A.ASI = B." + tcCampo + " ";
            // The index-field join of tcTabla pairs staged rows with each other and real rows with
            // staged rows.
            lcWhereOrigen = OfflineUpAndDown.ObtenerCamposIndices("GESTION", tcTabla, false, false);

            if (ldtReturn != null && ldtReturn.Rows.Count > 0)
            {
                // With _Sobreescribir, real rows that match a linked staged row by index fields
                // take its values.
                if (registro._Sobreescribir)
                {
                    string lcSetUpsert = ObtenerCamposSet("GESTION", tcTabla + registro._Sufijo);
                    DB.SQLExec(
                    " UPDATE " + DB.SQLDatabase("GESTION", tcTabla) +
                    " SET " + lcSetUpsert +
                    " FROM " + DB.SQLDatabase("GESTION", tcTabla) + " a " +
                    " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[" + tcTabla + registro._Sufijo + "] b " +
                    " ON " + lcWhereOrigen +
                    " INNER JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI] c ON b.EMPRESA = c.EMPRESA And b." + tcCampo + " = c.ASI ");
                }

                // Diferencia entre datos que llegan y los que hay actualmente en nuestra gestion local
                lcDato = lcJoinOrigen.Trim();
                // Trim gives "A.EMPRESA = B.EMPRESA And A.ASI = B.<tcCampo>", where '=' is at
                // index 10, so lcDato is "A.EMPRESA ", the real-side column tested for null below.
                lcDato = lcDato.Substring(0, lcDato.IndexOf('='));

                // _ASINUEVO holds the staged rows linked to _ASI, joined back to the same table by
                // index fields.
                lcSql =
                    " SELECT a.* into [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASINUEVO] " +
                    " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[" + tcTabla + registro._Sufijo + "] as a" +
                    " inner join ( " +
                    " Select c.*" +
                    " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[" + tcTabla + registro._Sufijo + "] as c" +
                    " Where Exists ( " +
                        "Select d.*" +
                        " From [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI] as d " +
                        " Where c.EMPRESA = d.EMPRESA And c." + tcCampo + " = d.ASI " +
                    " ) " +
                    " ) b ON " + lcWhereOrigen;

                DB.SQLExec(lcSql);

                lcCamposOrigen = ObtenerCamposSelect("GESTION", tcTabla + registro._Sufijo, "", false);

                // The RIGHT JOIN keeps every _ASINUEVO row, and a null real-side EMPRESA marks
                // rows with no local counterpart under lcJoinOrigen. A single real row with that
                // (EMPRESA, ASI) is therefore enough to skip every staged row that shares it.
                lcSql =
                "SELECT b.* into [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIESPECIAL] " +
                " FROM " + DB.SQLDatabase("GESTION", tcTabla) + " a " +
                " RIGHT JOIN [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASINUEVO] b " +
                " ON " + lcJoinOrigen +
                " WHERE " + lcDato + " is null ";

                DB.SQLExec(lcSql);

                // The staged column list is used on both sides, so columns are matched by name.
                lcSql = " INSERT INTO " + DB.SQLDatabase("GESTION", tcTabla) + " (" + lcCamposOrigen + ") " +
                    " SELECT " + lcCamposOrigen + " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIESPECIAL] ";

                DB.SQLExec(lcSql);

            }

            // The scratch tables are removed on both the merge and the no-match path.
            lcSqlDrop = "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASI] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASINUEVO] ";
            lcSqlDrop += ";";
            lcSqlDrop += "DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "]" + "." + "dbo" + ".[_ASIESPECIAL] ";
            DB.SQLExec(lcSqlDrop);

        }
        #endregion
        /// <summary>
        /// Acts only when lcTaulaLocal is "EMPRESA". It lists companies whose codigo appears in
        /// staged table lcTaula but not in staged table lcTaulaTemp, and records them as a single
        /// warning log entry. No table is changed.
        /// </summary>
        private static void ActualizarDatosRecepcionEspecial(OfflineDatosComunicaciones datos, RegistroTabRel registro, string lcTaulaTemp, string lcTaulaLocal, string lcDb, string lcTaula, ILog_comoffRepository logRepository)
        {
            if (lcTaulaLocal == "EMPRESA")
            {
                DataTable ldt_Empresas_NO_COINCIDENTES = new DataTable();

                // Both tables are read from the staging copy of lcDb, and the comparison uses
                // codigo only.
                DB.SQLExec(
                    " SELECT a.CODIGO, a.NOMBRE " +
                    " FROM   [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[" + lcTaula + "] a " +
                    " WHERE a.codigo NOT IN ( " +
                    " SELECT b.codigo " +
                    " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + lcDb + "]" + "." + "dbo" + ".[" + lcTaulaTemp + "] b " +
                    " ) ", ref ldt_Empresas_NO_COINCIDENTES);

                // When every code matches, nothing is logged.
                if (ldt_Empresas_NO_COINCIDENTES != null && ldt_Empresas_NO_COINCIDENTES.Rows.Count > 0)
                {
                    string lcMensajeDetalle = "Se han detectado en el fichero datos de empresas que no existen en el grupo de empresa que recibe los datos." + Environment.NewLine + "Para poder recibir datos de dichas empresas, deberá crearlas en el grupo de empresa en el que desee recibir los datos." + Environment.NewLine + "Las empresas incluidas en fichero que no existen en el grupo de empresa son las siguientes: " + Environment.NewLine + Environment.NewLine;
                    // The detail built by ConstruirTextoDetalleEspecial from the codigo and nombre
                    // columns follows the fixed explanatory text.
                    lcMensajeDetalle += OfflineUpAndDown.ConstruirTextoDetalleEspecial(ldt_Empresas_NO_COINCIDENTES, "codigo", "nombre");

                    // The log record starts from GetDto(datos), and its data type is derived from
                    // registro._Clave before the result and detail are set.
                    Log_comoffDto reg = logRepository.GetDto(datos);
                    reg.TipoDato = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
                    reg.Resultado = 3; //warning
                    reg.Detalle = lcMensajeDetalle;
                    logRepository.Insert(reg);
                }
            }
        }
        #endregion
    }
}
