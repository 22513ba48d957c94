/*
 * Runs setup and maintenance steps on the OFFLINE, COMUNES and GESTION databases through the
 * static DB helper, mostly by building SQL text in which DB.SQLDatabase qualifies each table name.
 * AjustesProcesoInstalacionNet ties several steps together. It acts only when
 * ValidarVariablesPreexistentes reports that the variables table is empty or incomplete. It then
 * stores three variables through an IOfflineUnitOfWork and calls UpdateMultConfCodigoTo00 and
 * CambiarPKMultconf in that order. The other methods recalculate customer risk for each company,
 * seed EJERCICIOS from COMUNES and read single configuration values. DB._oAliasDB is shared state:
 * ValidarVariablesPreexistentes adds the OFFLINE alias when it is missing, and CambiarPKMultconf
 * reads that entry directly.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.global.DependencyInjection;
using gardenix.offline.DataAccess.UnitOfWork;
using System.Windows.Forms;
using gardenix.offline.DataAccess.Repository;
using brinoria.cliente.Clases;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess
{
    /// <summary>
    /// Declares no fields of its own; each method works through the static DB helper, or through an
    /// OfflineConfig or unit of work that it creates and disposes itself.
    /// </summary>
    public class OfflineDA : BaseDA, IOfflineDA
    {
        /// <summary>
        /// proceso para la actualización del proceso de instalación a NET 
        /// </summary>
        public bool UpdateMultConfCodigoTo00()
        {
            //eliminar antes el constraint de FAC_NODIV de la tabla RIESGOCEN

            if (DB.SQLExisteCampo("OFFLINE", "RIESGOCEN", "FAC_NODIV"))
            {
                DataTable rowsResult = new DataTable();
                // Reads the SQL Server catalog views of the OFFLINE database to find the name of
                // the default constraint bound to RIESGOCEN.FAC_NODIV. SQL Server will not drop a
                // column while a default constraint still references it, so the constraint has to
                // go first.
                string sentSql = " select i.name from " + DB.SQLDatabase("OFFLINE", "default_constraints", true) + " i " + Environment.NewLine +
                     " INNER JOIN " + DB.SQLDatabase("OFFLINE", "columns", true) + " c ON c.default_object_id = i.object_id AND c.name = 'FAC_NODIV' " + Environment.NewLine +
                     " INNER JOIN " + DB.SQLDatabase("OFFLINE", "tables", true) + " t ON t.object_id = i.parent_object_id AND t.name = 'RIESGOCEN' " + Environment.NewLine;
                
                DB.SQLExec(sentSql, ref rowsResult);
                if (rowsResult.Rows.Count > 0)
                {
                    foreach (DataRow item in rowsResult.Rows)
                    {
                        // The batch drops the named constraint and then the column in a single
                        // statement string, so both are sent in one SQLExec call.
                        sentSql = " ALTER TABLE " + DB.SQLDatabase("OFFLINE", "RIESGOCEN") +
                            " DROP CONSTRAINT " +
                            item.Field<string>("name").Trim() + ";";
                        
                        sentSql += " ALTER TABLE " + DB.SQLDatabase("OFFLINE", "RIESGOCEN") + " DROP COLUMN FAC_NODIV ";
                    }
                    // Runs only when a constraint row was found; a FAC_NODIV column that has no
                    // default constraint stays in place.
                    DB.SQLExec(sentSql);
                }
            }
            // resp stays true when no update is needed, so the result reflects only the MULTCONF
            // update; the earlier constraint and column drops do not change it.
            bool resp = true;
            DataTable rows = new DataTable();
            DB.SQLExec("select CODIGO from " + DB.SQLDatabase("OFFLINE", "MULTCONF") + " where idconf = 0 ", ref rows);
            // Only the first row is inspected. A NULL codigo comes back as DBNull, whose ToString
            // is empty, so both NULL and blank codes are set to '00'.
            if (rows.Rows.Count > 0 && string.IsNullOrWhiteSpace(rows.Rows[0]["codigo"].ToString()))
            {
                resp = DB.SQLExec(" UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF") + " SET codigo = '00' WHERE idconf = 0 ");
            }
            return resp;
        }

        public bool UpdateOrdenCargaTo100()
        {
            // Moves the OFFLINE module to load order 100 in COMUNES.MODULOS and returns whatever
            // SQLExec reports.
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET ordencarga = 100 WHERE nombre = 'OFFLINE'");
        }

        /// <summary>
        /// proceso de calcular el riesgo de clientes
        /// </summary>
        public void CalcularRiesgoClienteOffline()
        {
            DataTable rows = new DataTable();
            // Selects every 'Normal' company that is not listed in OFFLINE.EMPEXCLU, so companies
            // in that list never get their risk recalculated here.
            DB.SQLExec("SELECT codigo " + Environment.NewLine
                            + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE tipo = 'Normal'  AND codigo NOT IN ( Select EMPRESA FROM " + DB.SQLDatabase("OFFLINE", "EMPEXCLU") + " ) ", ref rows);
            if (rows != null && rows.Rows.Count > 0)
            {
                // One clsLimiteCredito instance is reused for all companies. Convert.ToString
                // turns a DBNull code into an empty string rather than throwing.
                clsLimiteCredito limitecredito = new clsLimiteCredito();
                foreach (DataRow item in rows.Rows)
                {
                    limitecredito._RecalcularRiesgoClienteOffline(Convert.ToString(item["codigo"]));
                }
            }
        }

        /// <summary>
        /// proceso de crear los ejercicios de la central
        /// </summary>

        public bool UpdateEjercicios()
        {
            bool resp = true;
            // The using block disposes the OfflineConfig afterwards; its SQLString also quotes the
            // values in the INSERT below.
            using (OfflineConfig config = new OfflineConfig())
            {
                //Solo si soy sucursal hago la carga de datos SINO deberá existir la tabla por transfer desde la central
                if (config._ComprobarConfigCentralSucursal())
                {
                    DataTable rows = new DataTable();
                    DB.SQLExec("SELECT ejercicio FROM " + DB.SQLDatabase("OFFLINE", "EJERCICIOS"), ref rows);
                    // Seeds the table only when it is empty, so once any year exists, repeated
                    // calls add nothing.
                    if (rows.Rows.Count == 0)
                    {
                        using (IOfflineUnitOfWork _offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                        {
                            DataTable ejercicio = new DataTable();
                            // tipoOff is 'CENTRAL' when EsCentral(0) is true, otherwise the
                            // CODIGOSUCURSAL variable. For example, a branch whose code variable
                            // holds '02' writes '02' beside every year.
                            string tipoOff = _offlineUnitOfWork.VariablesRepository.EsCentral(0) ? "CENTRAL" : _offlineUnitOfWork.VariablesRepository.GetValorVariable(EnumVariables.CODIGOSUCURSAL);
                            // The brackets around any are needed because ANY is a reserved word in
                            // SQL Server.
                            DB.SQLExec("SELECT [any] FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref ejercicio);
                            foreach (DataRow item in ejercicio.Rows)
                            {
                                // Each year row from COMUNES.EJERCICI becomes one EJERCICIOS row,
                                // with the year quoted and trimmed before it is written.
                                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("OFFLINE", "EJERCICIOS") + " (EJERCICIO, TIPOOFF)" + Environment.NewLine +
                                 @"                                    VALUES( " + config.SQLString(item["any"]).Trim() + ", " + config.SQLString(tipoOff) + ")");
                            }
                        }
                    }
                }
            }
            return resp;
        }
        /// <summary>
        /// recuperamos la db de comunes
        /// </summary>
        /// <returns></returns>
        public string GetComunes()
        {
            return DB.DbComunes;
        }

        /// <summary>
        /// Recuperamos el activo o no del envio de artículos, en caso 
        /// que este activo se actualize hacia central el stock de artículos 
        /// </summary>
        /// <returns></returns>
        public bool GetActivoEnvioArticulos()
        {
            bool seEnvia = false;
            DataTable rows = new DataTable();
            DB.SQLExec("select valor from " + DB.SQLDatabase("OFFLINE", "variables") + " where variable = 'ENVIOARTICULOS' and idconf = 0 ", ref rows);
            if (rows.Rows.Count > 0)
            {
                // Trims right-hand padding from fixed-width columns. Only the exact text '.T.'
                // counts as active; any other value, or no row with idconf 0, yields false.
                seEnvia = rows.Rows[0]["valor"].ToString().TrimEnd() == ".T.";
            }
            return seEnvia;
        }

        /// <summary>
        /// Método para crear el campo tipoof en empleado con valor CENTRAL
        /// Creación de variable de BACKUP_RECPCEN en las sucursales
        /// </summary>
        public void AjustesProcesoInstalacionNet()
        {
            // Every step below, including the MULTCONF changes, is skipped when the variables
            // table already looks like a finished installation.
            if (ValidarVariablesPreexistentes())
            {
                using (var uow = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    try
                    {
                        // SaveChanges runs after each variable, so if a later one fails, the
                        // earlier ones stay stored. The exception is logged and the method carries
                        // on.
                        uow.VariablesRepository.InsertOrUpdateVariable(EnumVariables.TIPOOFFLINE, string.Empty, "C");
                        uow.SaveChanges();
                        uow.VariablesRepository.InsertOrUpdateVariable(EnumVariables.BACKUP_RECEP, string.Empty, "C");
                        uow.SaveChanges();
                        uow.VariablesRepository.InsertOrUpdateVariable(EnumVariables.COMUNICAOFFLINE, "NET", "C");
                        uow.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    }
                    // Runs even when saving the variables failed. The order matters: the idconf 0
                    // row gets a non-blank code before CODIGO becomes the primary key.
                    UpdateMultConfCodigoTo00();
                    CambiarPKMultconf();
                }
            }
        }

        /// <summary>
        /// Counts the rows in OFFLINE.variables. With 0 rows the result is true. With exactly 1 row
        /// it is true only if that row is ENVIOARTICULOS. With more rows it is true when
        /// TIPOOFFLINE is absent or COMUNICAOFFLINE equals 'FOX', and false otherwise.
        /// </summary>
        private bool ValidarVariablesPreexistentes()
        {
            bool actualizacion = false;
            DataTable rows = new DataTable();
            // Registers the alias as '[<NOM_CONEX of the MODULOS row named OFFLINE>].dbo.' when it
            // is absent, because CambiarPKMultconf later reads this entry directly.
            if (!brinoria.db.DB._oAliasDB.ContainsKey("OFFLINE"))
            {
                string BDComunes = DB.SQLValor("MODULOS", "NOMBRE", "OFFLINE", "NOM_CONEX", "COMUNES").ToString();
                brinoria.db.DB._oAliasDB.Add("OFFLINE", "[" + BDComunes + "].dbo.");
            }
            if (DB.SQLExec("SELECT count(*) AS CONTA FROM " + DB.SQLDatabase("OFFLINE", "variables"), ref rows))
            {
                if (rows.Rows.Count > 0)
                {
                    switch (Convert.ToInt32(rows.Rows[0]["CONTA"]))
                    {
                        case 0:
                            actualizacion = true;
                            break;
                        case 1:
                            //si solo existe la variable de ENVIOARTICULOS es una actualizacion
                            if (DB.SQLExec("SELECT VARIABLE FROM " + DB.SQLDatabase("OFFLINE", "variables"), ref rows))
                            {
                                if (rows.Rows.Count > 0)
                                {
                                    // The stored name is right-trimmed before the comparison, so a
                                    // padded 'ENVIOARTICULOS   ' still matches the enum name.
                                    actualizacion = EnumVariables.ENVIOARTICULOS.ToString().Equals(Convert.ToString(rows.Rows[0]["VARIABLE"]).TrimEnd());
                                }
                            }
                            break;
                        default:
                            //si no existe la variable de tipo de offline
                            if (DB.SQLExec("SELECT VARIABLE FROM " + DB.SQLDatabase("OFFLINE", "variables") + " WHERE VARIABLE = " + DB.SQLString(EnumVariables.TIPOOFFLINE.ToString(), 0, ' ', false), ref rows))
                            {
                                if (rows.Rows.Count == 0)
                                {
                                    return true;
                                }
                            }

                            //si la comunicación es del tipo FOX
                            if (DB.SQLExec("SELECT VARIABLE FROM " + DB.SQLDatabase("OFFLINE", "variables") + " WHERE VARIABLE = " + DB.SQLString(EnumVariables.COMUNICAOFFLINE.ToString(), 0, ' ', false) + " AND VALOR = 'FOX' ", ref rows))
                            {
                                // Requires exactly one matching row; with zero rows this branch
                                // leaves the result false.
                                if (rows.Rows.Count == 1)
                                {
                                    return true;
                                }
                            }

                            break;
                    }
                }
            }
            return actualizacion;
        }

        internal bool CambiarPKMultconf()
        {
            DataTable rows = new DataTable();
            string nameBD = brinoria.db.DB._oAliasDB["OFFLINE"];
            // The alias has the form '[name].dbo.'; removing '.dbo.' leaves '[name]', which
            // prefixes INFORMATION_SCHEMA for a cross-database query.
            nameBD = nameBD.Replace(".dbo.", "");
            if (DB.SQLExec("SELECT CONSTRAINT_NAME FROM " + nameBD + ".INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE TABLE_NAME = 'multconf' and CONSTRAINT_TYPE = 'PRIMARY KEY' ", ref rows))
            {
                if (rows.Rows.Count > 0)
                {
                    // DROP CONSTRAINT
                    string constraint = Convert.ToString(rows.Rows[0]["CONSTRAINT_NAME"]).TrimEnd(Array.Empty<char>());
                    // A table has at most one primary key, so dropping the first row found clears
                    // the way for the new key on CODIGO.
                    DB.SQLExec("ALTER TABLE " + DB.SQLDatabase("OFFLINE", "multconf") + " DROP CONSTRAINT [" + constraint + "] WITH (ONLINE = OFF) ");
                }
            }
            nameBD = nameBD.Replace("[", "").Replace("]", "");
            // Builds the new key name. For example, '[Offline_DB].dbo.' becomes '[Offline_DB]',
            // then 'Offline_DB', then 'pk__offline_db__multconf__cod'. The key is then created as
            // a clustered primary key on CODIGO, and the method returns that ALTER's result.
            string new_consrt = "pk__" + nameBD.ToLower() + "__multconf__cod";


            // ADD CONSTRAINT CODIGO

            return DB.SQLExec("ALTER TABLE " + DB.SQLDatabase("OFFLINE", "multconf") + " ADD CONSTRAINT[" + new_consrt + "] PRIMARY KEY CLUSTERED ([CODIGO] ASC) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON, OPTIMIZE_FOR_SEQUENTIAL_KEY = OFF) ON [zallaviad]");
        }
    }
}
