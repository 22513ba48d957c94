/*
 * Reads certification records and event-log rows for a company from the add-on's ESTVERICER,
 * EVENTOS, FCFACTUVEN and FCTICKETS tables, plus group-level company data, and turns them into
 * status codes, aggregates, DTOs or DataTables. Each method builds its own SQL text and runs it
 * through the base-class helpers SQLExec or SQLExecParams into a new DataTable, then uses only the
 * first row or the row count. When an exercise is blank, a company is null, or a method takes no
 * parameters, the code falls back to the session variables wc_any, wc_empresa and wc_terminal. The
 * event methods let a caller walk the EVENTOS log: ObtenerUltimoRegistroEventos gives a starting
 * row, and ObtenerSiguienteRegistroEvento and ObtenerAnteriorRegistroEvento step forward or back
 * in (FECHAREG, LINEA) order. ObtenerMaxLineaEventos yields the next free LINEA for a terminal and
 * company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace gardenix.factucert.DataAccess.Clases
{
    /// <summary>   Certification data access.  </summary>
    public partial class CertificationDA : BaseDA , ICertificationDA
    {       
        /// <summary>
        /// Indica si debemos certificar los registros antiguos de la aplicacion. 
        /// La opccion más optima para este caso es verif*actu.
        /// </summary>
        /// <param name="empresa">  The empresa. </param>
        /// <param name="ejercicio"> (Opcional) El ejercicio. </param>
        /// <returns>   
        /// 0 no hay registros
        /// 3 hay algunos registros de verif*actu
        /// 2 todos los registros son de verif*actu
        /// 1 hay registros de factucert y verif*actu   
        /// </returns>
        public int ObtenerRegistroEstvericert(string empresa, string  ejercicio = "")
        {
            // Three flags decide the return code: every row has SISTEMA 2, every row has SISTEMA
            // 3, or the rows mix 2 and 3.
            bool vbHayVerifactuFer = false;
            bool vbHayVerifactuFactusol = false;
            bool vbHayFactuCert = false;

            // A null or blank exercise falls back to the trimmed session variable wc_any. The
            // three methods below use the same rule.
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }            

            // Company and exercise are passed as parameters here, while the later methods inline
            // their values through SQLString.
            List<IQueryParams> loParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.Char),
                new QueryParams("@ejercicio",ejercicio,SqlDbType.Char)
            };

            DataTable lodt = new System.Data.DataTable();

            string lcQuery = "SELECT * " + Environment.NewLine +
                "FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                " WHERE EMPRESA = @empresa AND EJERCICIO = @ejercicio ";

           // A failed query and an empty result both fall through to return 0.
           if( SQLExecParams(lcQuery, ref lodt , loParams) && lodt.Rows.Count > 0 )
            {
                // This is true only when every row has SISTEMA 2, and it leads to return 2.
                vbHayVerifactuFer = lodt.AsEnumerable().All(x => Convert.ToInt32(x["SISTEMA"]) == 2);

                // This is evaluated only when not every row is 2. When every row is 3, no branch
                // below matches it specifically, so it ends in return 3.
                vbHayVerifactuFactusol = !vbHayVerifactuFer && lodt.AsEnumerable().All(x => Convert.ToInt32(x["SISTEMA"]) == 3);
                
                // For mixed rows, the loop records which SISTEMA values appear.
                if(!vbHayVerifactuFer && ! vbHayVerifactuFactusol)
                {
                    bool vbHayVerifatuFerEnLista = false;
                    bool vbHayVerifatuFactusolEnLista = false;
                    bool vbHayAlgunotroRegistroEnLista = false;

                    foreach (DataRow lor in lodt.Rows)
                    {
                        // The loop stops early once all three kinds have been seen, because no
                        // further row can change any flag.
                        if (vbHayVerifatuFerEnLista && vbHayVerifatuFactusolEnLista && vbHayAlgunotroRegistroEnLista)
                            break;
                        // Any SISTEMA value other than 2 or 3 counts as "other".
                        switch(Convert.ToInt32(lor["SISTEMA"]))
                        {
                            case 2:
                                vbHayVerifatuFerEnLista = true;
                                break;
                            case 3:
                                vbHayVerifatuFactusolEnLista = true;
                                break;
                            default:
                                vbHayAlgunotroRegistroEnLista = true;
                                break;
                        }
                    }
                    // Code 1 needs both 2 and 3 to be present. Rows with other values do not
                    // affect it. For example, SISTEMA values {2, 3, 0} give 1, while {2, 0} give
                    // 3.
                    if(vbHayVerifatuFerEnLista && vbHayVerifatuFactusolEnLista)
                    {
                        vbHayFactuCert = true;
                    }
                }

                // The checks run in this order: a mix of 2 and 3 gives 1, all rows 2 gives 2, and
                // anything else with rows gives 3. That covers all rows 3, 2 or 3 alone mixed with
                // other values, or only other values.
                if(vbHayFactuCert)
                {
                    return 1;
                }    
                else if(vbHayVerifactuFer)
                {
                    return 2;
                }
                else
                {
                    return 3;
                }     
            }

            // This is reached only when the query failed or found no rows for the company and
            // exercise.
            return 0;
        }

        /// <summary>   Numero de registros de facturacion generados desde una fecha determinada.  </summary>
        /// <param name="ejercicio">        (Opcional) El ejercicio. </param>
        /// <param name="sistema">          (Opcional) Sistema de certificacion. </param>
        /// <param name="fechaDesde">       (Opcional) Fecha desde. </param>
        /// <param name="husoHora">         (Opcional) Huso horario. </param>
        /// <param name="TiposReg">         (Opcional) Tipos de registro. </param>
        /// <returns>   Numero de registros de facturacion generados desde una fecha determinada.  </returns>
        public DataRow NumeroDeRegistrosFacturacionGeneradosYsumaImportes(string empresa, string  ejercicio = "", int sistema = 0, DateTime? fechaDesde = null, string husoHora = "", int[] TiposReg = null)
        {
            // r stays null only if the query does not return a row.
            DataRow r = null;
            string lCWhereSistema = "";
            string lCWhereFecha = "";
            string lCWhereTipoRegistro = "";

            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            // A sistema of 0 or less adds no SISTEMA filter.
            if(sistema > 0)
            {
                lCWhereSistema = " AND SISTEMA = " + SQLString(sistema, 0) + " ";
            }

            // Without husoHora, FECHAREG is compared as stored. With it, SQL Server's SWITCHOFFSET
            // shifts FECHAREG to that offset first, so the comparison is made in that local time.
            if (fechaDesde != null)
            {
                if(string.IsNullOrWhiteSpace(husoHora))
                {
                    lCWhereFecha = " AND FECHAREG >= " + SQLString(fechaDesde, 0) + " ";
                }
                else
                {
                    lCWhereFecha = " AND SWITCHOFFSET(FECHAREG , " + SQLString(husoHora, 0) + ") >= " + SQLString(fechaDesde, 0) + " ";
                }
                
            }

            // The integer codes are written straight into an IN list. For example, {0, 1, 4}
            // becomes " AND TIPOREG IN ( 0, 1, 4 ) ". A null or empty array adds no filter.
            if(TiposReg != null && TiposReg.Length > 0)
            {
                lCWhereTipoRegistro = " AND TIPOREG IN ( " + TiposReg[0].ToString();
                foreach(int i in TiposReg.Skip(1))
                {
                    lCWhereTipoRegistro = lCWhereTipoRegistro + ", " + i.ToString();
                }
                lCWhereTipoRegistro = lCWhereTipoRegistro + " ) ";
            }

            DataTable lodt = new System.Data.DataTable();

            // These are aggregates with no GROUP BY, so a successful query yields exactly one row.
            // When nothing matches, TOTALREGISTROS is 0 and both SUM columns are DBNull, which
            // callers must handle.
            string lcQuery = "SELECT COUNT(*) AS TOTALREGISTROS, SUM(CUOTATOTAL) AS SUMACUOTAS, SUM(IMPORTETOT) AS SUMAIMPORTES " + Environment.NewLine +
                "FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                " WHERE EMPRESA = " + SQLString(empresa, 0) + " AND " +
                "       EJERCICIO = " + SQLString(ejercicio, 0) + " " +
                "       " + lCWhereSistema + " " +
                "       " + lCWhereFecha + " " +
                "       " + lCWhereTipoRegistro + " ";

            // Because of the aggregate, a null result effectively means SQLExec reported failure.
            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                r = lodt.Rows[0];
            }

            return r;
        }

        /// <summary>   Primer registro en la tabla estvericer.     </summary>
        /// <param name="ejercicio">        (Optional) El ejercicio. </param>
        /// <param name="sistema">          (Optional) Sistema de certificacion. </param>
        /// <param name="fechaDesde">       (Optional) Fecha desde. </param>
        /// <param name="husoHora">         (Optional) Huso horario. </param>
        /// <returns>   Primer registro en la tabla estvericer.     </returns>
        public EstvericerDTO ObtenerPrimerRegistroEstvericert(string empresa, string ejercicio = "", int sistema = 0, DateTime? fechaDesde = null, string husoHora = "")
        {
            // The sistema, fechaDesde and husoHora filters are built exactly as in
            // NumeroDeRegistrosFacturacionGeneradosYsumaImportes. This method has no TIPOREG
            // filter.
            string lCWhereSistema = "";
            string lCWhereFecha = "";
            EstvericerDTO r = null;

            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            if (sistema > 0)
            {
                lCWhereSistema = " AND SISTEMA = " + SQLString(sistema, 0) + " ";
            }

            if (fechaDesde != null)
            {
                if (string.IsNullOrWhiteSpace(husoHora))
                {
                    lCWhereFecha = " AND FECHAREG >= " + SQLString(fechaDesde, 0) + " ";
                }
                else
                {
                    lCWhereFecha = " AND SWITCHOFFSET(FECHAREG , " + SQLString(husoHora, 0) + ") >= " + SQLString(fechaDesde, 0) + " ";
                }

            }

            DataTable lodt = new System.Data.DataTable();

            // The query loads every matching row in ascending FECHAREG order, and only the first
            // is kept. Rows that share the earliest FECHAREG leave the pick to the database.
            string lcQuery = "SELECT * " + Environment.NewLine +
                "FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                " WHERE EMPRESA = " + SQLString(empresa, 0) + " AND " +
                "       EJERCICIO = " + SQLString(ejercicio, 0) + " " +
                "       " + lCWhereSistema + " " +
                "       " + lCWhereFecha + " " +
                " ORDER BY FECHAREG ";

            // A null return means either no matching rows or a failed query. Callers cannot tell
            // the two apart.
            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                r = new EstvericerDTO(lodt.Rows[0]);
            }

            return r;
        }

        /// <summary>   Obtiene el ultimo registro de la tabla estvericer.  </summary>
        /// <param name="ejercicio">        (Optional) El ejercicio. </param>
        /// <param name="sistema">          (Optional) Sistema de certificacion. </param>
        /// <param name="fechaDesde">       (Optional) Fecha desde. </param>
        /// <param name="husoHora">         (Optional) Huso horario. </param>
        /// <returns>   Ultimo registro de la tabla estvericer      </returns>
        public EstvericerDTO ObtenerUltimoRegistroEstvericert(string empresa, string ejercicio = "", int sistema = 0, DateTime? fechaDesde = null, string husoHora = "")
        {
            // The filters match ObtenerPrimerRegistroEstvericert. Only the sort direction differs.
            string lCWhereSistema = "";
            string lCWhereFecha = "";
            EstvericerDTO r = null;

            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            if (sistema > 0)
            {
                lCWhereSistema = " AND SISTEMA = " + SQLString(sistema, 0) + " ";
            }

            if (fechaDesde != null)
            {
                if (string.IsNullOrWhiteSpace(husoHora))
                {
                    lCWhereFecha = " AND FECHAREG >= " + SQLString(fechaDesde, 0) + " ";
                }
                else
                {
                    lCWhereFecha = " AND SWITCHOFFSET(FECHAREG , " + SQLString(husoHora, 0) + ") >= " + SQLString(fechaDesde, 0) + " ";
                }

            }

            DataTable lodt = new System.Data.DataTable();

            // The sort is descending by FECHAREG, so row 0 is the latest record matching the
            // filters.
            string lcQuery = "SELECT * " + Environment.NewLine +
                "FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                " WHERE EMPRESA = " + SQLString(empresa, 0) + " AND " +
                "       EJERCICIO = " + SQLString(ejercicio, 0) + " " +
                "       " + lCWhereSistema + " " +
                "       " + lCWhereFecha + " " +
                " ORDER BY FECHAREG DESC ";

            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                r = new EstvericerDTO(lodt.Rows[0]);
            }

            return r;
        }

        /// <summary>   Obtiene el ultimo registro de la tabla estvericer.  </summary>
        /// <returns>   Ultimo registro de la tabla estvericer.             </returns>
        public EstvericerDTO ObtenerUltimoRegistroEstvericert()
        {
            // This overload takes company and terminal from the session and filters by terminal
            // instead of exercise. That makes it the latest row across all exercises for this
            // terminal.
            string terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).TrimEnd();
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            DataTable lodt = new System.Data.DataTable();

            // TOP 1 with a descending FECHAREG sort returns at most the newest row.
            string lcQuery = "SELECT TOP 1 * FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + "  WHERE EMPRESA = " + SQLString(empresa, 0) + " AND TERMINAL = " + SQLString(terminal, 0) + "  ORDER BY FECHAREG DESC ";

            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                return new EstvericerDTO(lodt.Rows[0]);

            }

            return null;
        }


        /// <summary>   Comprueba si hay alguna factura en el registro de estvericert en pro (envio masivo).    </summary>
        /// <param name="empresa">      The empresa. </param>
        /// <returns>   Hay factura en el registro.               </returns>
        public bool comprobarSiHayDocuemtosEnPro(string empresa)
        {
            // TIPOENVIO is fixed to 2, so only rows with that send type count.
            int _tipoEnvio = 2;     //Facturas generadas por compras o ventas.

            // Only null falls back to the session company. An empty string is used as given.
            if (empresa == null)
            {
                empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            }
            DataTable lodt = new System.Data.DataTable();
            // TOP 1 is enough because only the existence of a row matters.
            string lcQuery = "SELECT TOP 1 * FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + "  WHERE EMPRESA = " + SQLString(empresa, 0) + " AND TIPOENVIO = " + SQLString(_tipoEnvio, 0) + " ";




            // A failed query returns false, the same as finding no row.
            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                return true;
            }

            return false;

        }


        /// <summary>   Facturas certificadas pendientes pendientes por teminal.   </summary>
        /// <param name="codigoEmpresa">    The codigo empresa. </param>
        /// <param name="incluirSinFichero">    True to include, false to exclude the sin fichero. </param>
        /// <returns>   An array of data table.                                     </returns>
        public DataTable FacturasCertificadasPendientesPorTeminal(string codigoEmpresa, bool incluirSinFichero)
        {

            // The terminal comes from the session. The company's GUID, fetched through SQLValor
            // from the empresa table in GESTION, is matched against GUID_EMP.
            string terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).TrimEnd();
            string GuiIdDeEmpresa = Convert.ToString(SQLValor("empresa", "codigo", codigoEmpresa, "GUID_ID", "GESTION"));

            string lcCampoExtraSelect = "";
            string lcWhereExtra = "";

            // With incluirSinFichero, rows with ESTADO 2 and ESTADOADM 0 are also listed, and a
            // bit column SINFICHERO marks them. Without it, only ESTADO 0 rows are returned and
            // that column is absent.
            if (incluirSinFichero)
            {
                lcCampoExtraSelect = ", (CASE WHEN (ESTVERICER.ESTADO = 2 AND ESTVERICER.ESTADOADM = 0) " +
                                   "THEN CAST(1 as bit) ELSE CAST(0 as bit) END) AS SINFICHERO ";
                lcWhereExtra = " OR (ESTVERICER.ESTADO = 2 AND ESTVERICER.ESTADOADM = 0) ";
            }

            DataTable lodt = new System.Data.DataTable();
            // The numeric TIPOREG is replaced by a text label, and codes outside 0-7 become NULL.
            // DOCUMENTO joins LETRA, with NULL treated as empty, and NUMERO. Only SISTEMA 2 rows
            // for this terminal and company are listed, oldest FECHAREG first.
            string lcQuery =
                "SELECT " +
                "CASE WHEN ESTVERICER.TIPOREG = 0 THEN 'Factura' " +
                "     WHEN ESTVERICER.TIPOREG = 1 THEN 'Factura modificada' " +
                "     WHEN ESTVERICER.TIPOREG = 2  THEN 'Factura anulada' " +
                "     WHEN ESTVERICER.TIPOREG = 3  THEN 'Factura anulada modificada' " +
                "     WHEN ESTVERICER.TIPOREG = 4  THEN 'Ticket' " +
                "     WHEN ESTVERICER.TIPOREG = 5 THEN 'Ticket modificado' " +
                "     WHEN ESTVERICER.TIPOREG = 6 THEN 'Ticket anulado' " +
                "     WHEN ESTVERICER.TIPOREG = 7 THEN 'Ticket anulado modificado' " +
                "     END AS TIPOREG, " +
                "(COALESCE(ESTVERICER.LETRA,'') + ESTVERICER.NUMERO) AS DOCUMENTO, " +
                "ESTVERICER.FECHAEXPED AS FECHA_FAC, " +
                "ESTVERICER.FECHAOPER AS FECHA_OPER, " +
                "ESTVERICER.SIIFRAMOD AS FAC_EXP, " +
                "ESTVERICER.CODIGO_CLI AS CLIENTE, " +
                "ESTVERICER.NOMBRE_CLI AS NOMBRE, " +
                "ESTVERICER.TOTALDIV as TOTALDOC, " +
                "ESTVERICER.DIVISA, " +
                "ESTVERICER.EJERCICIO " +
                lcCampoExtraSelect + Environment.NewLine +
                "FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " ESTVERICER " + Environment.NewLine +
                "WHERE (ESTVERICER.ESTADO = 0 " + lcWhereExtra + ") " +
                "AND ESTVERICER.SISTEMA = 2 " +
                "AND ESTVERICER.TERMINAL = " + SQLString(terminal, 0) + " " +
                "AND ESTVERICER.GUID_EMP = " + SQLString(GuiIdDeEmpresa, 0) + " " + Environment.NewLine +
                "ORDER BY ESTVERICER.FECHAREG ASC";


            // The SQLExec result is not checked, so the caller gets whatever the table holds,
            // which is empty when nothing matched.
            SQLExec(lcQuery, ref lodt);
            return lodt;
        }

        /// <summary>   Obtener la huella del registro de alta estvericert   </summary>
        /// <param name="registro">         Registro. </param>
        /// <returns>   La huella de factucert o null si no existe.         </returns>
        public HuellaDetalle ObtenerHuella(EstvericerDTO registro)
        {
            // A null record or blank Id_fc returns null without querying.
            if (registro == null || string.IsNullOrWhiteSpace(registro.Id_fc))
            {
                return null;
            }

            DataTable lodt = new System.Data.DataTable();

            // The query searches both the invoice and the ticket table by the same GUID_ID with
            // UNION ALL. Whichever row comes back first is the one deserialized.
            string lcQuery = "SELECT HUELLA FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") +
                " WHERE GUID_ID = " + SQLString(registro.Id_fc, 0) + " UNION ALL " +
                "SELECT HUELLA FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") +
                " WHERE GUID_ID = " + SQLString(registro.Id_fc, 0) + " ";

            if(SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                // The stored HUELLA text is trimmed and handed to
                // FunctionsFactuCert._HuellaDeserializar to build the HuellaDetalle.
                return FunctionsFactuCert._HuellaDeserializar(Convert.ToString(lodt.Rows[0]["HUELLA"]).TrimEnd());
            }

            return null;
            
        }

        /// <summary>   Obtener los distintos CIF de las empresas del grupo.    </summary>
        /// <returns>   Cantidad CIF distintos del grupo.                       </returns>
        public int CantidadDeEmpresaDistintasDelGrupo(bool excluirEmpresasDePrueba = true)
        {
            DataTable lodt = new System.Data.DataTable();
            // DISTINCT CIF with blank CIFs excluded means the row count equals the number of
            // distinct tax IDs in the current group.
            string lcQuery = "SELECT DISTINCT CIF FROM " + SQLDatabase("GESTION", "EMPRESA") + " WHERE CIF != '' ";

            // By default, the company code returned by FunctionsFactuCert._GetEmpresaPruebas is
            // left out of the count.
            if(excluirEmpresasDePrueba)
            {
                lcQuery = lcQuery + " AND codigo != " + SQLString(FunctionsFactuCert._GetEmpresaPruebas(), 0);
            }

            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                return lodt.AsEnumerable().Count();
            }

            // A failed query or no CIFs returns 1 rather than 0, so callers always get at least
            // one company.
            return 1; //Por precaución
        }

        /// <summary>   Obtener los distintos CIF de las empresas del grupo para todos los grupos existentes en el sistema.   </summary>
        /// <returns></returns>      
        public int CantidadDeEmpresaDistintasDeTodosLosGrupos(bool excluirEmpresasDePrueba = true)
        {
            DataTable lodt = new System.Data.DataTable();
            string lcUnion = "";
            // Characters 5-8 of the common-database name are taken as the current company code.
            // For example, "COMU0001" yields "0001", matching the "COMU" + code names built below.
            // A name shorter than 8 characters makes Substring throw.
            string lcDBComunes = BaseDA.DbComunes.Trim();
            string lcEmpresa = lcDBComunes.Substring(4, 4);

            // The self-join on gruposemp returns every company sharing CODPRIPAL with the current
            // one, the current one included.
            string lcQuery = "SELECT GR1.CODIGO AS CODIGO, GR1.CODPRIPAL FROM ZALLAVIASYS..gruposemp GR1 INNER JOIN ZALLAVIASYS..gruposemp GR2 " +
                            "ON GR2.CODPRIPAL = GR1.CODPRIPAL " +
                            "AND GR2.CODIGO = " + SQLString(lcEmpresa, 0) + " ";

            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {
                DataTable lodt1 = new System.Data.DataTable();
                String lcQuery1 = "";
                lcUnion = String.Empty;

                // One SELECT is built per group company against its COMU<code> database's EJERCICI
                // table, keeping the PREDET = 1 row and its CONEXION value as the management
                // database. lcUnion is empty for the first company and "UNION ALL" afterwards, so
                // two companies give "SELECT … UNION ALL SELECT …".
                foreach (DataRow lndr in lodt.Rows)
                {
                    var lcCodigoEmpresa = System.Convert.ToString(lndr.Field<System.String>("CODIGO")).TrimEnd();
                    var lcDatabase = "COMU" + lcCodigoEmpresa;

                    lcQuery1 = lcQuery1 + lcUnion +
                                "SELECT " + SQLString(lcCodigoEmpresa, 0) + " AS CODIGO, " + SQLString(lcDatabase, 0) + " AS COMUNES, CONEXION AS GESTION FROM " + SQLDatabaseReal(lcDatabase, "EJERCICI") + " WHERE PREDET = 1 " + Environment.NewLine;

                    lcUnion = "UNION ALL " + Environment.NewLine;                    
                }

                // The second step turns each company's management database into a query over its
                // MODCONFI NIFs.
                if (SQLExec(lcQuery1, ref lodt1) && lodt1.Rows.Count > 0)
                {
                    DataTable lodt2 = new System.Data.DataTable();
                    // The query text and separator are reset so the second union starts fresh.
                    lcQuery1 = "";
                    lcUnion = "";

                    foreach (DataRow lndr in lodt1.Rows)
                    {

                        var lcCodigoEmpresa = System.Convert.ToString(lndr.Field<System.String>("CODIGO")).TrimEnd();
                        var lcDatabaseGestion = System.Convert.ToString(lndr.Field<System.String>("GESTION")).TrimEnd();
                        var lcDatabaseComunes = System.Convert.ToString(lndr.Field<System.String>("COMUNES")).TrimEnd();

                        // EMPRESA and non-blank NIF are selected from each management database's
                        // MODCONFI table.
                        lcQuery1 = lcQuery1 + lcUnion +
                            "SELECT EMPRESA, NIF FROM " + SQLDatabase(lcDatabaseGestion, "MODCONFI") + " WHERE NIF != '' ";

                        if (excluirEmpresasDePrueba)
                        {
                            // This drops the companies named by the EMPRESATEST_LAF variable in
                            // that company's common database. The COLLATE clause fixes the
                            // collation of the cast value for the comparison against EMPRESA.
                            lcQuery1 = lcQuery1 + " AND EMPRESA NOT IN (SELECT CAST(VALOR as varchar) collate Modern_Spanish_CS_AI FROM " + SQLDatabase(lcDatabaseComunes, "VARIABLE") + " WHERE VARIABLE = " + SQLString("EMPRESATEST_LAF", 0) + ") ";
                        }
                        //Excluimos las empresas con TIPOENVIO = 1
                        lcQuery1 = lcQuery1 + " AND EMPRESA NOT IN (SELECT EMPRESA FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON") + " WHERE TIPOENVIO = 1) ";


                        lcUnion = "UNION ALL " + Environment.NewLine;

                    }

                    // All per-company selects are wrapped so that DISTINCT counts each NIF once
                    // across every database. For example, the same NIF in two companies counts as
                    // 1.
                    lcQuery1 = "SELECT DISTINCT DATOS.NIF FROM (" + lcQuery1 + ") AS DATOS ";

                    if (SQLExec(lcQuery1, ref lodt2) && lodt2.Rows.Count > 0)
                    {
                        return lodt2.AsEnumerable().Count();

                    }

                }


            }



            // If any of the three queries fails or returns nothing, the result is 1 rather than 0.
            return 1; //Por precaución
        }


        /// <summary>   Obtiene el mayor numero de linea en eventos +1.    </summary>
        /// <param name="terminal">     The terminal. </param>
        /// <param name="guid_emp">     Identificador unico de empresa.  </param>
        /// <returns>   The maximum line eventos.   </returns>
        public int ObtenerMaxLineaEventos(string terminal,string guid_emp)
        {
            int tnLinea;

            // The highest LINEA is read for this terminal and company GUID through
            // GetValoresTabla.
            var loValor = GetValoresTabla(new string[] {
                "MAX(LINEA)"
                }, FACTUCERT._NombreAddOn, "EVENTOS", "TERMINAL = " + SQLString(terminal, 0) + " AND GUID_EMP = " + SQLString(guid_emp, 0), true);
            // No rows gives a NULL MAX, so numbering starts at 1. Otherwise it is max + 1, for
            // example MAX(LINEA) 41 gives 42.
            if (loValor == null || loValor.Length != 1 || loValor[0] == null || loValor[0] == DBNull.Value)
            {
                tnLinea = 1;
            }
            else
            {
                tnLinea = Convert.ToInt32(loValor[0]) + 1;
            }

            return tnLinea;
        }

        /// <summary>   Obtener los datos del registro eventos por identificador unico global.   </summary>
        /// <param name="tcGuid_Id">         The global Id. </param>
        /// <param name="toEventoDto">       DTO Eventos. </param>
        public void ObtenerRegistroEventoPorGuid(string tcGuid_Id, EventosDTO toEventoDto)
        {

            DataTable lodt = new System.Data.DataTable();

            List<IQueryParams> loParams = new List<IQueryParams>
            {
                new QueryParams("@guid_Id", tcGuid_Id, SqlDbType.Char)
            };


            // The DTO passed in is filled in place. When no row matches, it is left exactly as the
            // caller supplied it.
            string lcQuery = "SELECT * FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + "  WHERE GUID_ID=@guid_id";
            if (SQLExecParams(lcQuery, ref lodt, loParams) && lodt.Rows.Count > 0)
            {
                toEventoDto.Usuario = Convert.ToString(lodt.Rows[0]["USUARIO"]).TrimEnd();
                toEventoDto.Empresa = Convert.ToString(lodt.Rows[0]["EMPRESA"]).TrimEnd();
                toEventoDto.Cif_emp = Convert.ToString(lodt.Rows[0]["CIF_EMP"]).TrimEnd();
                // LINEA and TIPOENVIO are stored in the DTO as 16-bit integers, while every text
                // column is right-trimmed.
                toEventoDto.Linea = Convert.ToInt16(lodt.Rows[0]["LINEA"]);
                toEventoDto.Fechareg = Convert.ToDateTime(lodt.Rows[0]["FECHAREG"]);
                toEventoDto.Husohora = Convert.ToString(lodt.Rows[0]["HUSOHORA"]).TrimEnd();
                toEventoDto.Guid_emp = Convert.ToString(lodt.Rows[0]["GUID_EMP"]).TrimEnd();
                toEventoDto.Ejercicio = Convert.ToString(lodt.Rows[0]["EJERCICIO"]).TrimEnd();
                toEventoDto.Tipoenvio = Convert.ToInt16(lodt.Rows[0]["TIPOENVIO"]);
                toEventoDto.Terminal = Convert.ToString(lodt.Rows[0]["TERMINAL"]).TrimEnd();
                toEventoDto.Tipoevento = Convert.ToString(lodt.Rows[0]["TIPOEVENTO"]).TrimEnd();
                toEventoDto.Detalle = Convert.ToString(lodt.Rows[0]["DETALLE"]).TrimEnd();
                toEventoDto.Nif_si = Convert.ToString(lodt.Rows[0]["NIF_SI"]).TrimEnd();
                toEventoDto.Id_si = Convert.ToString(lodt.Rows[0]["ID_SI"]).TrimEnd();
                toEventoDto.Version_si = Convert.ToString(lodt.Rows[0]["VERSION_SI"]).TrimEnd(); ;
                toEventoDto.Numero_si = Convert.ToString(lodt.Rows[0]["NUMERO_SI"]).TrimEnd(); ;
                toEventoDto.Encadena = Convert.ToString(lodt.Rows[0]["ENCADENA"]).TrimEnd(); ;
                toEventoDto.Huella = Convert.ToString(lodt.Rows[0]["HUELLA"]).TrimEnd(); ;
                toEventoDto.Firma = Convert.ToString(lodt.Rows[0]["FIRMA"]).TrimEnd(); ;
                toEventoDto.Xml = Convert.ToString(lodt.Rows[0]["XML"]).TrimEnd(); ;
                toEventoDto.Guid_reg = Convert.ToString(lodt.Rows[0]["GUID_REG"]).TrimEnd(); ;
                toEventoDto.Guid_Id = Convert.ToString(lodt.Rows[0]["GUID_ID"]).TrimEnd(); ;

            }

            // The table is released after its values have been copied into the DTO.
            FUNCTIONS._DisposeDatatable(lodt);
        }



        /// <summary>   Obtiene ultimo registro de la tabla eventos.    </summary>
        /// <param name="terminal">     The terminal. </param>
        /// <param name="tipoenvio">     The Tipo de envio. </param>
        /// <param name="guid_emp">     The guid_emp. </param>
        /// <returns>   Registro o null si no existe    </returns>
        public EventosDTO ObtenerUltimoRegistroEventos(string terminal, int tipoenvio, string guid_emp)
        {
            DataTable lodt = new System.Data.DataTable();

            // "Last" here means highest LINEA, not latest FECHAREG, within the given terminal,
            // send type and company GUID.
            string lcQuery = "SELECT  TOP 1 * FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + "  WHERE TERMINAL = " + SQLString(terminal, 0) + " AND TIPOENVIO = " + SQLString(tipoenvio, 0) + " AND GUID_EMP = " + SQLString(guid_emp, 0) + " ORDER BY LINEA DESC ";

            if (SQLExec(lcQuery, ref lodt) && lodt.Rows.Count > 0)
            {

                return new EventosDTO(lodt.Rows[0]);
            }

            return null;
        }

        /// <summary>   Obtener siguiente registro evento  </summary>
        /// <param name="toEvento">     El evento.</param>
        /// <returns>   Siguiente registro o null si no hay mas.         </returns>
        public EventosDTO ObtenerSiguienteRegistroEvento(EventosDTO toEvento)
        {

            // The key fields of the current event become the parameters. FECHAREG is sent as text
            // in "dd/MM/yyyy HH:mm:ss", so fractional seconds are dropped, and 10:15:30.750 is
            // compared as 10:15:30.
            List<IQueryParams> loParams = new List<IQueryParams>
            {
                new QueryParams("@terminal", toEvento.Terminal, SqlDbType.Char),
                new QueryParams("@tipoenvio", toEvento.Tipoenvio.ToString(), SqlDbType.Int),
                new QueryParams("@guid_emp", toEvento.Guid_emp, SqlDbType.Char),
                new QueryParams("@guid_id", toEvento.Guid_Id, SqlDbType.Char),
                new QueryParams("@fechareg", toEvento.Fechareg.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime),
            };

            DataTable lodt = new System.Data.DataTable();

            // Candidates share terminal, send type and company, have a different GUID, and have
            // FECHAREG at or after the current one. NOT EXISTS removes any row that the current
            // event X follows in (FECHAREG, LINEA) order, and the ascending sort picks the
            // immediate successor. For a current event of (10:00, 5), (10:00, 4) is excluded and
            // (10:00, 6) is kept.
            string lcQuery = "SELECT TOP 1 * FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + " E WHERE TERMINAL=@terminal AND TIPOENVIO=@tipoenvio AND GUID_EMP=@guid_emp " +
                " AND GUID_ID!=@guid_id AND FECHAREG>=@fechareg AND NOT EXISTS (SELECT 1 FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + " X WHERE X.GUID_ID=@guid_id AND (X.FECHAREG > E.FECHAREG OR (X.FECHAREG = E.FECHAREG AND X.LINEA > E.LINEA))) ORDER BY FECHAREG ASC, LINEA ASC";

            EventosDTO resultado = null;

            // Null is returned when no later event exists or the query fails.
            if (SQLExecParams(lcQuery, ref lodt, loParams) && lodt.Rows.Count > 0)
            {

                resultado = new EventosDTO(lodt.Rows[0]);
            }

            // The parameters are cleared and the table disposed before returning, so only the DTO
            // outlives the call.
            loParams.Clear();
            loParams = null;


            FUNCTIONS._DisposeDatatable(lodt);

            return resultado;
        }


        /// <summary>   Obtiene registro anterior de la tabla eventos.  </summary>
        /// <param name="toEvento">     El evento.</param>
        /// <returns>   Anterior Registro o null si no hay mas.         </returns>
        public EventosDTO ObtenerAnteriorRegistroEvento(EventosDTO toEvento)
        {

            List<IQueryParams> loParams = new List<IQueryParams>
            {
                new QueryParams("@terminal", toEvento.Terminal, SqlDbType.Char),
                new QueryParams("@tipoenvio", toEvento.Tipoenvio.ToString(), SqlDbType.Int),
                new QueryParams("@guid_emp", toEvento.Guid_emp, SqlDbType.Char),
                new QueryParams("@guid_id", toEvento.Guid_Id, SqlDbType.Char),
                new QueryParams("@fechareg", toEvento.Fechareg.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime),
            };

            DataTable lodt = new System.Data.DataTable();

            // This mirrors the next-event query. It takes rows at or before the current FECHAREG
            // and drops any row that X precedes in (FECHAREG, LINEA), then sorts descending so the
            // nearest earlier event comes first. For a current event of (10:00, 5), (10:00, 6) is
            // excluded, and (10:00, 4) wins over (09:59, 9).
            string lcQuery = "SELECT TOP 1 * FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + " E WHERE TERMINAL=@terminal AND TIPOENVIO=@tipoenvio AND GUID_EMP=@guid_emp " +
                " AND GUID_ID!=@guid_id AND FECHAREG<=@fechareg AND NOT EXISTS (SELECT 1 FROM " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + " X WHERE X.GUID_ID=@guid_id AND (X.FECHAREG < E.FECHAREG OR (X.FECHAREG = E.FECHAREG AND X.LINEA < E.LINEA))) ORDER BY FECHAREG DESC, LINEA DESC ";

            EventosDTO resultado = null;
            // Null means there is no earlier event in the same terminal, send type and company, or
            // the query failed.
            if (SQLExecParams(lcQuery, ref lodt, loParams) && lodt.Rows.Count > 0)
            {

                resultado = new EventosDTO(lodt.Rows[0]);
            }

            loParams.Clear();
            loParams = null;

            FUNCTIONS._DisposeDatatable(lodt);

            return resultado;
        }


    }
}
