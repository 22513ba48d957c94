/*
 * Reads invoicing and certification data from the FACTUCERT add-on tables (MODOCERT, ESTVERICER)
 * and the GESTION tables (C_ALBVEN, MODTIPO). Every method follows the same steps: build
 * DB.QueryParams, run a parameterized query through DB.SQLExecParams into a DataTable, then map
 * the first row or build a list. If nothing is found, each method returns a fallback value: null,
 * DateTime.MinValue, false or an empty list. The methods share no state and can be called in any
 * order. The only instance-level context comes from the CertificationDA base class.
 */
using System;
using System.Collections.Generic;
using System.Data;

using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.functions;

namespace gardenix.factucert.DataAccess.Clases
{

    public class DatosAdicionalesFacturarAlbaranDA : CertificationDA, IDatosAdicionalesFacturarAlbaranDA
    {

        /// <summary>
        /// Returns only the newest MODOCERT record for the company, fiscal year and number; the
        /// ORDER BY created desc is what puts that record in row 0. Returns null if the query fails
        /// or no row matches. Empresa is copied from the argument, not read from the row. Text
        /// columns are trimmed at the end to remove Char padding. HORA is the only column checked
        /// for DBNull, and it maps to null.
        /// </summary>
        public RegistroModocertDTO GetUltimoIdentificadorFacturaModificada(string empresa, string ejercicio, string numero)
        {
            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>();
            listQueryParams.Add(new DB.QueryParams("@empresa", empresa, SqlDbType.Char));
            listQueryParams.Add(new DB.QueryParams("@ejercicio", ejercicio, SqlDbType.Char));
            listQueryParams.Add(new DB.QueryParams("@numero", numero, SqlDbType.Char));

            string sqlSelect = $@"SELECT *
                              FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "MODOCERT")}
                              WHERE empresa = @empresa AND ejercicio = @ejercicio AND numero = @numero
                              ORDER BY created desc";

            DataTable datatable = new DataTable();

            // Both checks are needed: the call's boolean result covers a failed query, and the row
            // count covers a query that succeeded with no match.
            if (DB.SQLExecParams(sqlSelect, ref datatable, listQueryParams) && datatable.Rows.Count > 0)
            {
                RegistroModocertDTO registroModocertDTO  = new RegistroModocertDTO {
                    Guid_Id = Convert.ToString(datatable.Rows[0]["GUID_ID"]).TrimEnd(),
                    Usuario = Convert.ToString(datatable.Rows[0]["USUARIO"]).TrimEnd(),
                    Empresa = empresa,
                    Ejercicio = Convert.ToString(datatable.Rows[0]["EJERCICIO"]).TrimEnd(),
                    Numero = Convert.ToString(datatable.Rows[0]["NUMERO"]).TrimEnd(),
                    Modanula = Convert.ToBoolean(datatable.Rows[0]["MODANULA"]),
                    Modificado = Convert.ToInt32(datatable.Rows[0]["MODIFICADO"]),
                    Fecha = Convert.ToDateTime(datatable.Rows[0]["FECHA"]),
                    Cliente = Convert.ToString(datatable.Rows[0]["CLIENTE"]).TrimEnd(),
                    Nombre_cli = Convert.ToString(datatable.Rows[0]["NOMBRE_CLI"]).TrimEnd(),
                    Divisa = Convert.ToString(datatable.Rows[0]["DIVISA"]).TrimEnd(),
                    Totaldoc = Convert.ToDecimal(datatable.Rows[0]["TOTALDOC"]),
                    Totaldiv = Convert.ToDecimal(datatable.Rows[0]["TOTALDIV"]),
                    Detalle = Convert.ToString(datatable.Rows[0]["DETALLE"]).TrimEnd(),
                    Portes = Convert.ToString(datatable.Rows[0]["PORTES"]).TrimEnd(),
                    Sistema = Convert.ToInt32(datatable.Rows[0]["SISTEMA"]),
                    Territorio = Convert.ToInt32(datatable.Rows[0]["TERRITORIO"]),
                    Tipo_cert = Convert.ToInt32(datatable.Rows[0]["TIPO_CERT"]),
                    Firma = Convert.ToString(datatable.Rows[0]["FIRMA"]).TrimEnd(),
                    Huella = Convert.ToString(datatable.Rows[0]["HUELLA"]).TrimEnd(),
                    Estado = Convert.ToInt32(datatable.Rows[0]["ESTADO"]),
                    Huella_ant = Convert.ToString(datatable.Rows[0]["HUELLA_ANT"]).TrimEnd(),
                    Hora = datatable.Rows[0]["HORA"] == DBNull.Value ? null : Convert.ToDateTime(datatable.Rows[0]["HORA"]),
                    HusoHora = Convert.ToString(datatable.Rows[0]["HUSOHORA"]).TrimEnd(),
                    Idfcfactu = Convert.ToString(datatable.Rows[0]["IDFCFACTU"]).TrimEnd(),
                    Siiframod = Convert.ToString(datatable.Rows[0]["SIIFRAMOD"]).TrimEnd(),
                    Siinumder = Convert.ToString(datatable.Rows[0]["SIINUMDER"]).TrimEnd(),
                    Operacion = Convert.ToInt32(datatable.Rows[0]["OPERACION"]),
                    Datosadici = Convert.ToString(datatable.Rows[0]["DATOSADICI"]).TrimEnd(),
                    QR_verifac = Convert.ToString(datatable.Rows[0]["QR_VERIFAC"]).TrimEnd(),
                    Terminal = Convert.ToString(datatable.Rows[0]["TERMINAL"]).TrimEnd(),
                    Tipoenvio = Convert.ToInt32(datatable.Rows[0]["TIPOENVIO"]),
                    Datosmod = Convert.ToString(datatable.Rows[0]["DATOSMOD"]).TrimEnd()
                };
                return registroModocertDTO;
            }
            FUNCTIONS._DisposeDatatable(datatable);
            return null;
        }

        /// <summary>
        /// Returns the first ESTVERICER row for the id_fc identifier, mapped by the EstvericerDTO
        /// constructor, or null if the query fails or no row matches.
        /// </summary>
        public EstvericerDTO GetRegistroEstVeriCert(string id_fc)
        {
            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@id_fc", id_fc, SqlDbType.Char)
            };
            string sqlSelect = $@"SELECT *
                           FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")}
                           WHERE id_fc = @id_fc ";

            DataTable datatable = new DataTable();

            if (DB.SQLExecParams(sqlSelect, ref datatable, listQueryParams) && datatable.Rows.Count > 0)
            {
                return new EstvericerDTO(datatable.Rows[0]);
            }
            FUNCTIONS._DisposeDatatable(datatable);
            return null;
        }

        /// <summary>
        /// Obtiene la fecha de factura/albaran en la Tabla C_ALBVEN
        /// </summary>
        /// <param name="empresa">Codigo de empresa</param>
        /// <param name="numero"> Numero de la factura</param>
        /// <returns>La fecha de la factura/albaran</returns>
        public DateTime GetFechaFactura(string empresa, string numero)
        {
            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@numero", numero, SqlDbType.Char)
            };

            // ISNULL picks the invoice date FECHA_FAC when it is set, otherwise the document date
            // FECHA. The match is on the factura column, so numero is an invoice number, not a
            // delivery note number.
            string sqlSelect = $@"SELECT ISNULL(FECHA_FAC, FECHA) AS FECHA
                              FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")}
                              WHERE empresa = @empresa AND factura = @numero";

            DataTable datatable = new DataTable();
            // DateTime.MinValue is returned unchanged when the query fails or no row matches, so
            // it is the "not found" value.
            DateTime fecha = DateTime.MinValue;
            if (DB.SQLExecParams(sqlSelect, ref datatable, listQueryParams) && datatable.Rows.Count > 0)
            {
                fecha = Convert.ToDateTime(datatable.Rows[0]["FECHA"]);
            }

            FUNCTIONS._DisposeDatatable(datatable);
            return fecha;
        }

        /// <summary>
        /// Returns true if MODTIPO has a row for the company, VAT type and configuration type whose
        /// model is one of 303, 340 or 417. Requested models outside those three are silently
        /// dropped before the query is built.
        /// </summary>
        public bool TieneTipoIvaConfiguradoEnModelo(string empresa, string tipoIva, string tipoConfiguracion, List<string> listaTipoModelos = null)
        {
            List<string> listaModelosValidos = new List<string> { "303", "340", "417" };
            bool encontrado = false;

            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@tipoIva", tipoIva, SqlDbType.Char),
                new DB.QueryParams("@tipoConf", tipoConfiguracion, SqlDbType.Char)
            };

            string sqlSelect = $@"SELECT tipo_iva FROM {DB.SQLDatabase("GESTION", "MODTIPO")} 
                              WHERE empresa = @empresa 
                              AND tipo_iva = @tipoIva AND tipo = @tipoConf";

            if (listaTipoModelos != null && listaTipoModelos.Count > 0)
            {
                List<string> modelosParametrizados = new List<string>();
                // The counter i advances for every requested model, including rejected ones, so
                // parameter names can have gaps. For example, ["303","999","417"] produces
                // @modelo0 and @modelo2, which are still unique and both bound.
                int i = 0;
                foreach (string modelo in listaTipoModelos)
                {
                    if (listaModelosValidos.Contains(modelo))
                    {
                        string paramModelo = $"@modelo{i}";
                        modelosParametrizados.Add(paramModelo);
                        listQueryParams.Add(new DB.QueryParams(paramModelo, modelo, SqlDbType.Char));
                    }
                    i++;
                }
                if (modelosParametrizados.Count > 0)
                {
                    sqlSelect += " AND modelo IN (" + string.Join(",", modelosParametrizados) + ")";
                }
                else
                {
                    // If none of the requested models is valid, the filter falls back to all three
                    // valid models, the same as when no list is given. These values are inlined
                    // because they are fixed constants, not caller input.
                    sqlSelect += " AND modelo IN ('" + string.Join("','", listaModelosValidos) + "')";
                }
            }
            else
            {
                sqlSelect += " AND modelo IN ('" + string.Join("','", listaModelosValidos) + "')";
            }

            DataTable dtModtipo = new DataTable();
            // The boolean result is ignored here. A failed query leaves the table without rows,
            // and the method then returns false.
            DB.SQLExecParams(sqlSelect, ref dtModtipo, listQueryParams);

            if (dtModtipo != null && dtModtipo.Rows.Count > 0)
            {
                // A row only counts as found when its tipo_iva is not blank after trimming.
                encontrado = !string.IsNullOrWhiteSpace(dtModtipo.Rows[0]["tipo_iva"].ToString().Trim());
            }
            FUNCTIONS._DisposeDatatable(ref dtModtipo);
            return encontrado;
        }

        /// <summary>
        /// Obtiene la lista de modelos excluidos en la empresa indicada. Devuelve un Modelo cada vez (ya que la excepción afecta a todo el modelo)
        /// Si la empresa es acogida al SII, excluye el 303 de la lista para evitar que salgan simultáneamente dos operaciones (el 303 automático y el XDIARIO)
        /// </summary>
        /// <param name="empresa">Código de empresa</param>
        /// <returns>Lista de modelos</returns>
        public List<string> GetListaModelosExcluidos(string empresa)
        {
            // A null or blank company returns an empty list without touching the database.
            if (string.IsNullOrWhiteSpace(empresa))
            {
                return new List<string>();
            }

            List<string> retorno = new List<string>();

            List<DB.QueryParams> queryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams($"@tipo", "EXCLUI", SqlDbType.Char)
            };

            // DISTINCT removes duplicate models that appear in several MODTIPO rows marked EXCLUI
            // for the same company.
            string sqlSelect = $@"SELECT DISTINCT modelo
                              FROM {DB.SQLDatabase("GESTION", "MODTIPO")}
                              WHERE empresa = @empresa AND tipo = @tipo";

            DataTable dtExc = new DataTable();
            if (DB.SQLExecParams(sqlSelect, ref dtExc, queryParams) && dtExc.Rows.Count > 0)
            {
                foreach (DataRow row in dtExc.Rows)
                {
                    // A DBNull model becomes an empty string, which the next check then skips.
                    string modelo = row["modelo"] != DBNull.Value
                        ? Convert.ToString(row["modelo"]).Trim()
                        : string.Empty;
                    // The Contains check keeps each trimmed model only once, even if raw values
                    // differed only in padding.
                    if (!string.IsNullOrWhiteSpace(modelo) && !retorno.Contains(modelo))
                    {
                        // The SII lookup only runs when the model is 303. All other models are
                        // added without calling it.
                        if (modelo == "303" && FunctionsFactuCert._EsEmpresaAcogidaSII(empresa))
                        {
                            continue;
                        }
                        retorno.Add(modelo);
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(ref dtExc);

            return retorno;
        }
    }
}
