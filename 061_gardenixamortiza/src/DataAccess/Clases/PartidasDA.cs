/*
 * Reads and writes fixed-asset line records ("partidas") and their related rows through the BaseDA
 * query helpers. Each query is built as SQL text with SQLDatabase table names and bound through
 * QueryParams lists. Most queries filter by the company code held in _lcEmpresa. The methods keep
 * the PARTINVE header, the TABLA_AM and TABLA_FI plan rows and the PI_SECUN secondary rows in step
 * for one cuenta/referencia pair. The CFG_ADDON methods keep a per-company asset-key counter, read
 * as a 3-character prefix plus a 7-digit number. The year-based lookups pass a list of years to
 * SQLExecEjerParams instead of naming a concrete database.
 */
using brinoria.ewbase.DataAccess;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using gardenix.amortiza.DataAccess.Interfaz;

namespace gardenix.amortiza.DataAccess.Clases
{
    public class PartidasDA : BaseDA, IPartidasDA
    {
        /// <summary>
        /// Both values are read once, when the instance is created, so a later change to the global
        /// company or year is not seen by an existing instance.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        /// <summary>
        /// Only _ObtenerHistoricoRegularizacion uses this; it must hold an integer text or that
        /// method throws in Convert.ToInt32.
        /// </summary>
        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

        /// <summary>
        /// Returns the highest stored referencia for the account in the current company,
        /// left-padded with zeros to 10 characters. For example, a max of "123" gives "0000000123",
        /// and an account with no rows gives "0000000000". If the query call reports failure or
        /// returns no rows, the result is string.Empty rather than a padded value.
        /// </summary>
        public string _Obtener_Numero_Referencia(string tcCuenta)
        {
            DataTable dt_AmortizaIns = new DataTable();
            string resultado = string.Empty;
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char) // Nuevo parámetro para la empresa
            };
 
            string sqlSelect = " Select max(referencia) as referencia from " + SQLDatabase("AMORTIZA", "PARTINVE") 
             + @"
                                WHERE cuenta = @cuenta AND empresa = @empresa";  


            if (SQLExecParams(sqlSelect, ref dt_AmortizaIns, lpParams) && dt_AmortizaIns.Rows.Count > 0)
            {
                // MAX over no rows yields a single NULL row, which ToString turns into an empty
                // string; that case is mapped to "0" so padding still gives a ten-digit value.
                if (string.IsNullOrWhiteSpace(dt_AmortizaIns.Rows[0]["referencia"].ToString()))
                { 
                    resultado = "0";
                }
                else
                {
                    resultado = Convert.ToString(dt_AmortizaIns.Rows[0]["referencia"]);
                }
                // PadLeft only adds characters, so a value already 10 or more characters long is
                // returned unchanged.
                resultado = resultado.PadLeft(10, '0');
            }

            return resultado;
        } 

        /// <summary>
        /// Removes the accounting plan rows (tabla_am) first and then the fiscal plan rows
        /// (tabla_fi) for one partida, sharing a single parameter list. The results of both deletes
        /// are ignored, so the method returns true whether or not any row matched or a call failed.
        /// The PARTINVE header itself is not touched here.
        /// </summary>
        public bool _Delete(string tcCuenta, string tcReferencia)
        {
            List<IQueryParams> lpParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };
            var sqlDeleteAmortizaIns = "DELETE FROM " + SQLDatabase("amortiza", "tabla_am")
                                        + " WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia"; // Añadir empresa
            SQLExecParams(sqlDeleteAmortizaIns, lpParams);

            var sqlDeleteFiscalIns = "DELETE FROM " + SQLDatabase("amortiza", "tabla_fi")
                                        + " WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia"; // Añadir empresa
            SQLExecParams(sqlDeleteFiscalIns, lpParams);

            return true;
        }

        /// <summary>
        /// Writes the disposal reason onto the PARTINVE header for the given account and reference
        /// in the current company; returns SQLExecParams' result directly.
        /// </summary>
        public bool _SaveMotivoBaja(string tcCuenta, string tcReferencia, string tcMotivoBaja)
        {
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@motivoBaja", tcMotivoBaja, SqlDbType.Char),
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };

            string sqlUpdate = @" UPDATE " + SQLDatabase("AMORTIZA", "PARTINVE") + 
                               @" SET MOT_BAJA = @motivoBaja WHERE EMPRESA = @empresa AND CUENTA = @cuenta AND REFERENCIA = @referencia "; // Añadir EMPRESA

            return SQLExecParams(sqlUpdate, lpParams);
        }
        /// <summary>
        /// Sets PORCONT to 0 on the matching PARTINVE row; the value is fixed in the SQL text, not
        /// taken from a parameter.
        /// </summary>
        public bool _EstablecerPorcentajeContable(string tcCuenta, string tcReferencia)
        {
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };

            string sqlUpdate = @" UPDATE " + SQLDatabase("AMORTIZA", "PARTINVE") + 
                               @" SET PORCONT = 0 WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia"; // Añadir empresa
            return SQLExecParams(sqlUpdate, lpParams);
        }

        /// <summary>
        /// Stores the numeric part of an asset key as the company's current counter in CFG_ADDON.
        /// The key must be at least 10 characters, because Substring(3, 7) throws otherwise. For
        /// example, "ABC0000042" stores counter 42, and prefix "ABC" when a row is inserted.
        /// </summary>
        public bool _UpdateCfgAddon(string tcClaveIdBien)
        {
            DataTable dtQueryAddon = new DataTable();

            List<IQueryParams> _lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char)
            };

            string selectAddon = "SELECT prefi_bien as prefijo, cont_bien as contador FROM " + SQLDatabase("AMORTIZA", "CFG_ADDON") +
                                 " WHERE empresa = @empresa";
            
            // The result of this read is not checked; an empty table sends the method to the
            // INSERT branch.
            SQLExecParams(selectAddon, ref dtQueryAddon, _lpParams);

            string updateIns; 
            List<IQueryParams> _lpParams2;
            
            // When a row exists, only the counter and MODIFIED change and the stored prefix is
            // kept. The INSERT branch writes prefix and counter but leaves MODIFIED unset.
            if (dtQueryAddon != null && dtQueryAddon.Rows.Count > 0)
            {
                // Si existe configuración para esta empresa, actualizar
                _lpParams2 = new List<IQueryParams>{
                    new QueryParams("@contador", tcClaveIdBien.Substring(3, 7), SqlDbType.Int),
                    new QueryParams("@modified", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                    new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char)
                };
                
                updateIns = @"UPDATE " + SQLDatabase("AMORTIZA", "CFG_ADDON") + 
                            " SET CONT_BIEN = @contador, MODIFIED = @modified WHERE EMPRESA = @empresa";
            }
            else
            {
                // Si no existe, insertar nueva configuración para esta empresa
                _lpParams2 = new List<IQueryParams>{
                    new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char),
                    new QueryParams("@prefijo", tcClaveIdBien.Substring(0, 3), SqlDbType.Char),
                    new QueryParams("@contador", tcClaveIdBien.Substring(3, 7), SqlDbType.Int),
                };
                
                updateIns = @"INSERT INTO " + SQLDatabase("AMORTIZA", "CFG_ADDON") + 
                            " (EMPRESA, PREFI_BIEN, CONT_BIEN) VALUES (@empresa, @prefijo, @contador)";
            }
            
            // Returns the outcome of whichever statement was chosen; the select above cannot make
            // this method return false on its own.
            return SQLExecParams(updateIns, _lpParams2);
        }
        /// <summary>
        /// Lists the secondary cost codes of one partida with their percentage, plan and
        /// second-level code. The secondary name comes from gestion.secundar. Rows whose o.secun
        /// has no match there are dropped by the INNER JOIN. A missing second-level name becomes ''
        /// through the LEFT JOIN and ISNULL.
        /// </summary>
        public DataTable _SecundariasPartidaLinea(string tcCuenta, string tcRefencia)
        {
            DataTable _dt = new DataTable();
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcRefencia, SqlDbType.Char)
            };

            // The literal 00000.0000 columns and "0 as exis" add debit, credit and grouped or
            // divided amount columns to the result, each starting at zero, alongside the stored
            // data.
            string sql = "SELECT o.secun AS secundaria, s.nombre, o.porcen AS porcentaje, 00000.0000 as debe, "+
                "00000.0000 as haber, o.secnivel2, ISNULL(s2.nombre, '') as nombreNA2, "+
                "o.plancont, 00000.0000 as debeagrup, 00000.0000 as haberagrup, 00000.0000 as debediv, "+
                "00000.0000 as haberdiv, 00000.0000 as debeagrupdiv, 00000.0000 as haberagrupdiv, "+
                "0 as exis FROM " + SQLDatabase("amortiza", "pi_secun") + " o " +
                "INNER JOIN " + SQLDatabase("gestion", "secundar") + " s ON o.secun = s.codigo " +
                "LEFT JOIN " + SQLDatabase("gestion", "secundar") + " s2 ON o.secnivel2 = s2.codigo " +
                "WHERE empresa = @empresa AND o.cuenta = @cuenta AND referencia = @referencia ORDER BY 1"; // Añadir filtro por empresa
            SQLExecParams(sql, ref _dt, lpParams);
            return _dt;
        }

        /// <summary>
        /// Steps the company counter back by one, but only when the given key is the one the
        /// counter currently points at. For example, key "ABC0000042" with a stored prefix "ABC"
        /// and counter 42 writes counter 41. Any other stored number leaves the row unchanged. The
        /// method returns true in every path, including a non-numeric number part or no CFG_ADDON
        /// row.
        /// </summary>
        public bool _Resta_Numero_UpdateCfgAddon(string tcClaveIdBien)
        {
            // Extraer prefijo y contador del tcClaveIdBien
            string lcPrefijo = tcClaveIdBien.Substring(0, 3); // Primeros 3 caracteres como prefijo
            string lcNumeroActual = tcClaveIdBien.Substring(3, 7); // 7 caracteres restantes como número

            DataTable _dt = new DataTable();
            int ln_Numero = 0;
            if (int.TryParse(lcNumeroActual, out ln_Numero))
            {
                List<IQueryParams> lpParams = new List<IQueryParams> {
                    new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char) // Añadir empresa
                };
                
                // Verificar el valor actual en la tabla para esta empresa
                String sql_query_addon = "SELECT prefi_bien as prefijo, cont_bien as contador FROM " + SQLDatabase("AMORTIZA", "CFG_ADDON") + 
                                         " WHERE empresa = @empresa";
                SQLExecParams(sql_query_addon, ref _dt, lpParams);
                
                // Without a configuration row there is nothing to step back, so the method falls
                // through to return true.
                if (_dt != null && _dt.Rows.Count > 0)
                {
                    string prefijoActual = _dt.Rows[0]["prefijo"].ToString().Trim();
                    int numeroActual = Convert.ToInt32(_dt.Rows[0]["contador"]);
                    
                    // Solo proceder si los valores coinciden con lo que se está extrayendo
                    // Esto evita que una regeneración pueda "romper" el orden correlativo
                    if (lcPrefijo.Substring(0, prefijoActual.Length).ToUpper() == prefijoActual.ToUpper() && 
                        Convert.ToInt32(lcNumeroActual) == numeroActual)
                    {
                        // The update runs between SQLBegin and SQLCommit; the result of
                        // SQLExecParams is not checked before committing.
                        this.SQLBegin();
                        List<IQueryParams> lpParams2 = new List<IQueryParams>{
                            new QueryParams("@prefijo", tcClaveIdBien.Substring(0, prefijoActual.Length), SqlDbType.Char),
                            new QueryParams("@contador", (Convert.ToInt32(tcClaveIdBien.Substring(3, 7)) - 1).ToString(), SqlDbType.Int),
                            new QueryParams("@modified", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                            new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char) // Añadir empresa
                        };
                        
                        string updateIns = @"UPDATE " + SQLDatabase("AMORTIZA", "CFG_ADDON") + 
                                            " SET PREFI_BIEN = @prefijo, CONT_BIEN = @contador, MODIFIED = @modified WHERE EMPRESA = @empresa"; // Añadir EMPRESA
                        SQLExecParams(updateIns, lpParams2);
                        this.SQLCommit();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reports whether an accounting entry number appears on more than one tabla_am row in the
        /// column for the given month. For example, tnMes 3 reads column asi_3. The entry counts as
        /// grouped when GROUP BY ... HAVING count(*) &gt; 1 returns a row with a non-blank value.
        /// This query has no company filter.
        /// </summary>
        public bool _PerteneceAsientoAgrupado(string tcAsi, int tnMes)
        {
            DataTable _dt = new DataTable();

            List<IQueryParams> _lpParams = new List<IQueryParams> {
                new QueryParams("@asi", tcAsi, SqlDbType.Char)
            };

            // Usar tabla dinámica con el mes en el nombre de la columna asi_X
            string sqlQuery = string.Format("SELECT asi_{0} AS asi ", tnMes) +
                            "FROM " + SQLDatabase("amortiza", "tabla_am") + " " +
                            string.Format("WHERE asi_{0} = @asi ", tnMes) +
                            string.Format("GROUP BY asi_{0} ", tnMes) +
                            "HAVING count(*) > 1";

            SQLExecParams(sqlQuery, ref _dt, _lpParams);

            return (_dt != null && _dt.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(_dt.Rows[0]["asi"])));
        }

        /// <summary>
        /// Deletes only the fiscal plan rows (TABLA_FI) of one partida and returns the delete's
        /// result; _Delete clears both plans.
        /// </summary>
        public bool _BorrarPlanAmortizacionFiscal(string tcCuenta, string tcReferencia)
        {
            List<IQueryParams> lpParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };
            string sqlDelete = "DELETE FROM " + SQLDatabase("AMORTIZA", "TABLA_FI")
                                     + " WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia"; // Añadir empresa
            return SQLExecParams(sqlDelete, lpParams);
        }

        /// <summary>
        /// Counterpart of _BorrarPlanAmortizacionFiscal for the accounting plan rows in TABLA_AM.
        /// </summary>
        public bool _BorrarPlanAmortizacionContable(string tcCuenta, string tcReferencia)
        {
            List<IQueryParams> lpParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };
            string sqlDelete = "DELETE FROM " + SQLDatabase("AMORTIZA", "TABLA_AM")
                                     + " WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia"; // Añadir empresa
            return SQLExecParams(sqlDelete, lpParams);
        }

        /// <summary>
        /// Devuelve el registro de configuración de AddOn (CFG_ADDON) para la empresa actual.
        /// </summary>
        public DataTable _ObtenerCfgAddon()
        {
            // Returns an empty DataTable when the company has no CFG_ADDON row; callers read the
            // "prefijo" and "contador" aliases.
            DataTable dtQueryAddon = new DataTable();
            List<IQueryParams> lpParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char)
            };
            string sql = "SELECT prefi_bien as prefijo, cont_bien as contador FROM " +
                SQLDatabase("AMORTIZA", "CFG_ADDON") +
                " WHERE empresa = @empresa";
            SQLExecParams(sql, ref dtQueryAddon, lpParams);
            return dtQueryAddon;
        }

        /// <summary>
        /// Devuelve las partidas cuya claveidbie coincide con el prefijo indicado (LIKE prefijo + '%').
        /// Si prefijo es vacío, devuelve todas las partidas de la empresa.
        /// </summary>
        public DataTable ObtenerPartidasPorClaveId(string lcPrefijoLike = "")
        {
            DataTable dt = new DataTable();
            List<IQueryParams> lpParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char)
            };
            string sql = "SELECT cuenta, referencia, claveidbie FROM " +
                SQLDatabase("AMORTIZA", "PARTINVE") +
                " WHERE empresa = @empresa";
            if (!string.IsNullOrWhiteSpace(lcPrefijoLike))
            {
                sql += " AND claveidbie LIKE @prefijoLike";
                lpParams.Add(new QueryParams("@prefijoLike", lcPrefijoLike, SqlDbType.Char));
            }
            SQLExecParams(sql, ref dt, lpParams);
            return dt;
        }

        /// <summary>
        /// Renames a partida's cuenta and referencia in tabla_am, tabla_fi, partinve and pi_secun,
        /// in that order, reusing one parameter list for all four. The result of each update is
        /// ignored and the method always returns true. Because every update matches on the old
        /// pair, calling it again with the same arguments finds no rows once the first run has
        /// completed.
        /// </summary>
        public bool _Cambio_Cuenta(string lcOldCuenta, string lcNewCuenta, string lcOldReferencia, string lcNewReferencia)
        {
            List<IQueryParams> _lpParams = new List<IQueryParams> {
                new QueryParams("@newCuenta", lcNewCuenta, SqlDbType.Char),
                new QueryParams("@newReferencia", lcNewReferencia, SqlDbType.Char),
                new QueryParams("@oldCuenta", lcOldCuenta, SqlDbType.Char),
                new QueryParams("@oldReferencia", lcOldReferencia, SqlDbType.Char),
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char) // Añadir empresa
            };
            string sqlInsert = "UPDATE " + SQLDatabase("amortiza", "tabla_am") + " SET cuenta = @newCuenta, " + 
                               "referencia = @newReferencia WHERE cuenta = @oldCuenta AND referencia = @oldReferencia AND empresa = @empresa"; // Añadir filtro por empresa
            SQLExecParams(sqlInsert, _lpParams);
            
            sqlInsert = "UPDATE " + SQLDatabase("amortiza", "tabla_fi") + " SET cuenta = @newCuenta, " + 
                        "referencia = @newReferencia WHERE cuenta = @oldCuenta AND referencia = @oldReferencia AND empresa = @empresa"; // Añadir filtro por empresa
            SQLExecParams(sqlInsert, _lpParams);
            
            sqlInsert = "UPDATE " + SQLDatabase("amortiza", "partinve") + " SET cuenta = @newCuenta, " + 
                        "referencia = @newReferencia WHERE cuenta = @oldCuenta AND referencia = @oldReferencia AND empresa = @empresa"; // Añadir filtro por empresa
            SQLExecParams(sqlInsert, _lpParams);
            
            sqlInsert = "UPDATE " + SQLDatabase("amortiza", "pi_secun") + " SET cuenta = @newCuenta, " + 
                        "referencia = @newReferencia WHERE cuenta = @oldCuenta AND referencia = @oldReferencia AND empresa = @empresa"; // Añadir filtro por empresa
            SQLExecParams(sqlInsert, _lpParams);
            return true;
        }

        /// <summary>
        /// Returns the matching PARTINVE key columns; an empty table means the partida does not
        /// exist in the current company.
        /// </summary>
        public DataTable _Existe_Partida(string tcCuenta, string tcReferencia)
        {
            DataTable _dt = new DataTable();
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };
            string sql = "SELECT empresa, cuenta, referencia FROM " + SQLDatabase("AMORTIZA", "PARTINVE") +
                " WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia"; // Añadir filtro por empresa
            SQLExecParams(sql, ref _dt, lpParams);
            return _dt;
        }

        /// <summary>
        /// Collects the closing entries recorded in ASICIERRE for one partida, joined to ASIENTOS
        /// for their number, date and total. The total is DEBE plus HABER. The query runs through
        /// SQLExecEjerParams over the years found in EJERCICI, from ten years before the current
        /// year onwards.
        /// </summary>
        public DataTable _ObtenerHistoricoRegularizacion(string tcCuenta, string tcReferencia)
        {
            DataTable _dt = new DataTable();
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char), // Añadir empresa
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };
            string sql = "SELECT a.ejercicio, b.numero as asiento, b.fecha, b.DEBE+b.HABER as importe FROM " +
                SQLDatabase("AMORTIZA", "ASICIERRE") + " a INNER JOIN " + SQLDatabase("", "ASIENTOS") + " b ON " +
                "a.EMPRESA = b.EMPRESA AND a.ASI = b.ASI WHERE a.empresa = @empresa AND a.cuenta = @cuenta AND a.referencia = @referencia"; // Añadir filtro por empresa

            DataTable dtEjercicios = new DataTable();
            // Throws if wc_any is not an integer. For example, a current year value of N makes the
            // lower bound N - 10.
            string lcAnyAnt = Convert.ToString(Convert.ToInt32(_lcAny) - 10);
            List<IQueryParams> lpParamsEjercicio = new List<IQueryParams>() {
                new QueryParams("@anyAnt", lcAnyAnt, SqlDbType.Int)
            };
            // Years come back newest first, and that order is kept in the array passed to
            // SQLExecEjerParams.
            string sqlEjercicios = "SELECT * FROM " + SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] >= @anyAnt ORDER BY [any] DESC";
            SQLExecParams(sqlEjercicios, ref dtEjercicios, lpParamsEjercicio);

            // The array is sized from the row count, so an empty EJERCICI result passes a
            // zero-length year list.
            string[] lcEjercicios = new string[dtEjercicios.Rows.Count];
            int x = 0;
            foreach (DataRow _dr in dtEjercicios.Rows)
            {
                lcEjercicios[x] = Convert.ToString(_dr["any"]).Trim();
                x++;
            }

            SQLExecEjerParams(sql, ref _dt, lcEjercicios, lpParams);
            return _dt;
        }

        /// <summary>
        /// Looks up supplier VAT lines for one invoice in a single year, joined to the entry that
        /// shares both its asi and invoice number. A line without such an entry does not appear.
        /// The year goes to SQLExecEjerParams as a one-element array.
        /// </summary>
        public DataTable _ObtenerDatosIVASopor(string tcEjercicio, string tcProveedor, string tcFactura)
        {
            DataTable _dt = new DataTable();
            string[] lcEjercicio = new string[] { tcEjercicio };
            
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char),
                new QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new QueryParams("@factura", tcFactura, SqlDbType.Char)
            };
            string sql = @"SELECT i.numfra AS factura, i.fecha AS fecha, i.cuenta AS cuenta, " +
                        "i.asi AS asi, i.tipo_iva as tipo_iva, i.proaplicar as proaplicar, " +
                        "i.pronodeduc as pronodeduc, a.numero AS numasi, i.bimpo as bimpo, " +
                        "i.iva AS iva, i.recargo AS recargo " +
                        "FROM [multiples_ejercicios].dbo.ivasopor i " +
                        "INNER JOIN [multiples_ejercicios].dbo.asientos a ON i.asi = a.asi and i.numfra = a.factura " +
                        "WHERE i.empresa = @empresa AND i.cuenta = @proveedor AND i.numfra = @factura";
            
            SQLExecEjerParams(sql, ref _dt, lcEjercicio, lpParams);
            return _dt;
        }

        /// <summary>
        /// Returns account and internal entry id for an entry number within one year and the
        /// current company. The int is passed as text with SqlDbType.Int.
        /// </summary>
        public DataTable _ObtenerAsiCompra(string tcEjercicio, int tnNumeroAsiento)
        {
            DataTable _dt = new DataTable();
            string[] lcEjercicio = new string[] { tcEjercicio };
            
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char),
                new QueryParams("@numero", tnNumeroAsiento.ToString(), SqlDbType.Int)
            };
            string sql = @"SELECT a.cuenta AS cuenta, a.asi AS asi " +
                        "FROM [multiples_ejercicios].dbo.asientos a " +
                        "WHERE a.empresa = @empresa AND a.numero = @numero";
            
            SQLExecEjerParams(sql, ref _dt, lcEjercicio, lpParams);
            return _dt;
        }

        /// <summary>
        /// Customer-side counterpart of _ObtenerDatosIVASopor over ivareper. It selects the same
        /// fields except the two proportion columns (proaplicar, pronodeduc).
        /// </summary>
        public DataTable _ObtenerDatosIVAReper(string tcEjercicio, string tcCliente, string tcFactura)
        {
            DataTable _dt = new DataTable();
            string[] lcEjercicio = new string[] { tcEjercicio };
            
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char),
                new QueryParams("@cliente", tcCliente, SqlDbType.Char),
                new QueryParams("@factura", tcFactura, SqlDbType.Char)
            };
            string sql = @"SELECT i.numfra AS factura, i.fecha AS fecha, i.cuenta AS cuenta, " +
                        "i.asi AS asi, i.tipo_iva as tipo_iva, i.bimpo as bimpo, " +
                        "i.iva AS iva, i.recargo AS recargo " +
                        "FROM [multiples_ejercicios].dbo.ivareper i " +
                        "INNER JOIN [multiples_ejercicios].dbo.asientos a ON i.asi = a.asi and i.numfra = a.factura " +
                        "WHERE i.empresa = @empresa AND i.cuenta = @cliente AND i.numfra = @factura";
            
            SQLExecEjerParams(sql, ref _dt, lcEjercicio, lpParams);
            return _dt;
        }

        /// <summary>
        /// Verifica si existe un asiento contable en el ejercicio y asiento indicado para la empresa en curso
        /// </summary>
        /// <param name="empresa">ID de la empresa</param>
        /// <param name="ejercicio">Año del ejercicio</param>
        /// <param name="idAsiento">ID del asiento a validar</param>
        /// <returns>True si el asiento existe, False si no existe</returns>
        public bool ExisteAsiento(string empresa, string ejercicio, string idAsiento)
        {
            DataTable _dt = new DataTable();
            
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", empresa, SqlDbType.Char),
                new QueryParams("@asiento", idAsiento, SqlDbType.Char)
            };
            
            string[] lcEjercicio = new string[] { ejercicio.ToString() };

            string sql = @"SELECT a.cuenta AS cuenta, a.asi AS asi 
                              FROM [multiples_ejercicios].dbo.asientos a 
                              WHERE a.empresa = @empresa AND a.asi = @asiento";
            
            // A failed query call counts as not found, because the row count is only checked after
            // SQLExecParams succeeds.
            return SQLExecEjerParams(sql, ref _dt, lcEjercicio, lpParams) && _dt.Rows.Count > 0;
        }

        /// <summary>
        /// Verifica si una factura de compra está repetida en la tabla de partidas de inversión
        /// </summary>
        /// <param name="tcFacturaCompra">Número de la factura de compra</param>
        /// <param name="tcProveedor">Código del proveedor</param>
        /// <returns>True si la factura está repetida, False si no</returns>
        public bool EsFacturaDuplicada(string tcFacturaCompra, string tcProveedor)
        {
            // A count of 1 returns false and 2 or more returns true, so a single stored row with
            // this invoice and supplier is not reported as a duplicate.
            DataTable _dt = new DataTable();
            bool lbSonIguales = false;
            
            List<IQueryParams> lpParams = new List<IQueryParams> {
                new QueryParams("@empresa", _lcEmpresa, SqlDbType.Char),
                new QueryParams("@facturacom", tcFacturaCompra, SqlDbType.Char),
                new QueryParams("@proveedor", tcProveedor, SqlDbType.Char)
            };
            
            string sql = @"SELECT COUNT(*) as total
                              FROM " + SQLDatabase("AMORTIZA", "PARTINVE") + @"
                              WHERE EMPRESA = @empresa 
                                AND FACTURACOM = @facturacom 
                                AND PROVEEDOR = @proveedor";
            
            // A failed query leaves lbSonIguales false, so errors read as "not duplicated".
            if (SQLExecParams(sql, ref _dt, lpParams) && _dt.Rows.Count > 0)
            {
                // Si el conteo es mayor a 1, es que la factura está duplicada
                lbSonIguales = Convert.ToInt32(_dt.Rows[0]["total"]) > 1;
            }
            
            return lbSonIguales;
        }
    }
}
