/*
 * Reads and writes the add-on's event log (EVENTOS), certified invoice records (MODOCERT) and
 * submission tables, and runs a few lookups against the GESTION and COMUNES databases. Each method
 * builds SQL with table names resolved through SQLDatabase, runs it with SQLExec or SQLExecParams,
 * and maps the first row or every row to a DTO. The "last event of a type" helpers chain together:
 * the counting and first-event methods call numeroLineaUltimoEventoDelTipoPasado, which calls
 * UltimoEventoDelTipoPasado. Most reads return null, an empty string, an empty list or false both
 * when the query fails and when nothing matches, so callers cannot tell the two apart.
 */
using gardenix.factucert;
using gardenix.factucert.DataAccess.Dto;

using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.tools;


using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;


namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, gardenix.factucert.DataAccess.Interfaz.ICertificationDA
    {
        /// <summary>
        /// Returns the event that comes right after the event tcGuid_Id_Evento in (FECHAREG, LINEA)
        /// order, among events with the same terminal, send type and company. The event itself is
        /// excluded. Returns null when nothing follows or the query fails.
        /// </summary>
        public EventosDTO ObtenerSiguienteRegistroEvento(string tcGuid_Id_Evento, DateTime dtFechaEvento, string tcTerminal, int tnTipoEnvio, string tcGuid_emp)
        {
            List<IQueryParams> queryParams = new List<IQueryParams>();
            queryParams.Add(new QueryParams("@terminal", tcTerminal, SqlDbType.Char));
            queryParams.Add(new QueryParams("@tipoenvio", tnTipoEnvio.ToString(), SqlDbType.Int));
            queryParams.Add(new QueryParams("@guid_emp", tcGuid_emp, SqlDbType.Char));
            queryParams.Add(new QueryParams("@guid_id", tcGuid_Id_Evento, SqlDbType.Char));
            // The date is sent as day-first text with whole seconds, so milliseconds of
            // dtFechaEvento are not part of the FECHAREG filter.
            queryParams.Add(new QueryParams("@fechareg", dtFechaEvento.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));

            DataTable toTable = new DataTable();

            string sqlCommand = $@"SELECT TOP 1 * FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")} E WHERE TERMINAL=@terminal AND TIPOENVIO=@tipoenvio AND GUID_EMP=@guid_emp  AND GUID_ID!=@guid_id AND FECHAREG>=@fechareg AND NOT EXISTS (SELECT 1 FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")} X WHERE X.GUID_ID=@guid_id AND (X.FECHAREG > E.FECHAREG OR (X.FECHAREG = E.FECHAREG AND X.LINEA > E.LINEA))) ORDER BY FECHAREG ASC, LINEA ASC";

            EventosDTO eventosDTO = null;

            if (SQLExecParams(sqlCommand, ref toTable, queryParams) && toTable.Rows.Count > 0)
            {
                eventosDTO = new EventosDTO(toTable.Rows[0]);
            }

            // Clears the parameter list and releases the table once the row has been copied into
            // the DTO, which no longer depends on it.
            queryParams.Clear();
            queryParams = null;
            FUNCTIONS._DisposeDatatable(toTable);
            return eventosDTO;
        }

        /// <summary>
        /// Mirror of ObtenerSiguienteRegistroEvento: returns the nearest event before
        /// tcGuid_Id_Evento in (FECHAREG, LINEA) order, with the same terminal, send type and
        /// company filters, or null.
        /// </summary>
        public EventosDTO ObtenerAnteriorRegistroEvento(string tcGuid_Id_Evento, DateTime dtFechaEvento, string tcTerminal, int tnTipoEnvio, string tcGuid_emp)
        {
            List<IQueryParams> queryParams = new List<IQueryParams>();
            queryParams.Add(new QueryParams("@terminal", tcTerminal, SqlDbType.Char));
            queryParams.Add(new QueryParams("@tipoenvio", tnTipoEnvio.ToString(), SqlDbType.Int));
            queryParams.Add(new QueryParams("@guid_emp", tcGuid_emp, SqlDbType.Char));
            queryParams.Add(new QueryParams("@guid_id", tcGuid_Id_Evento, SqlDbType.Char));
            queryParams.Add(new QueryParams("@fechareg", dtFechaEvento.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));

            DataTable toTable = new DataTable();

            string sqlCommand = $@"SELECT TOP 1 * FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")} E WHERE TERMINAL=@terminal AND TIPOENVIO=@tipoenvio AND GUID_EMP=@guid_emp  AND GUID_ID!=@guid_id AND FECHAREG<=@fechareg AND NOT EXISTS (SELECT 1 FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")} X WHERE X.GUID_ID=@guid_id AND (X.FECHAREG < E.FECHAREG OR (X.FECHAREG = E.FECHAREG AND X.LINEA < E.LINEA))) ORDER BY FECHAREG DESC, LINEA DESC ";

            EventosDTO eventosDTO = null;

            if (SQLExecParams(sqlCommand, ref toTable, queryParams) && toTable.Rows.Count > 0)
            {
                eventosDTO = new EventosDTO(toTable.Rows[0]);
            }

            queryParams.Clear();
            queryParams = null;
            FUNCTIONS._DisposeDatatable(toTable);
            return eventosDTO;
        }

        /// <summary>
        /// Insert un registro en la tabla de eventos
        /// </summary>
        /// <param name="registro"></param>
        /// <returns></returns>
        public bool InsertarRegistroEventos(EventosDTO registro)
        {
            // Values are embedded as literals through SQLString, not passed as parameters. Each
            // VALUES entry matches the column in the same position, so a new column must be added
            // to both lists at the same index. LINEA is taken from the DTO as given and is not
            // computed here. Returns the success flag of SQLExec.
            string sqlCommand = @"INSERT INTO " + SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + Environment.NewLine +
              " (USUARIO, EMPRESA, CIF_EMP, LINEA, FECHAREG, HUSOHORA, GUID_EMP, EJERCICIO, TIPOENVIO, TERMINAL, TIPOEVENTO, DETALLE, NIF_SI, ID_SI, VERSION_SI, NUMERO_SI, ENCADENA, HUELLA, FIRMA, XML, GUID_REG)" + Environment.NewLine +
              " VALUES(" +
                   SQLString(registro.Usuario) + "," +
                   SQLString(registro.Empresa) + "," +
                   SQLString(registro.Cif_emp) + "," +
                   SQLString(registro.Linea) + "," +
                   SQLString(registro.Fechareg) + "," +
                   SQLString(registro.Husohora) + "," +
                   SQLString(registro.Guid_emp) + "," +
                   SQLString(registro.Ejercicio) + "," +
                   SQLString(registro.Tipoenvio) + "," +
                   SQLString(registro.Terminal) + "," +
                   SQLString(registro.Tipoevento) + "," +
                   SQLString(registro.Detalle) + "," +
                   SQLString(registro.Nif_si) + "," +
                   SQLString(registro.Id_si) + "," +
                   SQLString(registro.Version_si) + "," +
                   SQLString(registro.Numero_si) + "," +
                   SQLString(registro.Encadena) + "," +
                   SQLString(registro.Huella) + "," +
                   SQLString(registro.Firma) + "," +
                   SQLString(registro.Xml) + "," +
                   SQLString(registro.Guid_reg) + ") ";

            return SQLExec(sqlCommand);
        }


        /// <summary>
        /// Insert un registro en la tabla de MODOCERT
        /// </summary>
        /// <param name="registro"></param>
        /// <returns></returns>
        public bool InsertarRegistroModoCert(RegistroModocertDTO registro)
        {
            // Builds the MODOCERT insert in the same positional way: 32 columns and 32 values in
            // matching order. Some DTO properties differ in name from their columns, for example
            // Modificado goes to MODIFICA and QR_verifac to QR_VERIFAC.
            string sqlCommand = @"INSERT INTO " + SQLDatabase(FACTUCERT._NombreAddOn, "MODOCERT") + Environment.NewLine +
              @" (USUARIO, EMPRESA, EJERCICIO, NUMERO, MODANULA, MODIFICA, FECHA, CLIENTE, NOMBRE_CLI, DIVISA, TOTALDOC, TOTALDIV, DETALLE, PORTES, SISTEMA, TERRITORIO, TIPO_CERT, " + Environment.NewLine +
              @" FIRMA, HUELLA, ESTADO, HUELLA_ANT, HORA, HUSOHORA, IDFCFACTU, SIIFRAMOD, SIINUMDER, OPERACION, DATOSADICI, QR_VERIFAC, TERMINAL, DATOSMOD, TIPOENVIO)" + Environment.NewLine +
              " VALUES(" +
                   SQLString(registro.Usuario) + "," +
                   SQLString(registro.Empresa) + "," +
                   SQLString(registro.Ejercicio) + "," +
                   SQLString(registro.Numero) + "," +
                   SQLString(registro.Modanula) + "," +
                   SQLString(registro.Modificado) + "," +
                   SQLString(registro.Fecha) + "," +
                   SQLString(registro.Cliente) + "," +
                   SQLString(registro.Nombre_cli) + "," +
                   SQLString(registro.Divisa) + "," +
                   SQLString(registro.Totaldoc) + "," +
                   SQLString(registro.Totaldiv) + "," +
                   SQLString(registro.Detalle) + "," +
                   SQLString(registro.Portes) + "," +
                   SQLString(registro.Sistema) + "," +
                   SQLString(registro.Territorio) + "," +
                   SQLString(registro.Tipo_cert) + "," +
                   SQLString(registro.Firma) + "," +
                   SQLString(registro.Huella) + "," +
                   SQLString(registro.Estado) + "," +
                   SQLString(registro.Huella_ant) + "," +
                   SQLString(registro.Hora) + "," +
                   SQLString(registro.HusoHora) + "," +
                   SQLString(registro.Idfcfactu) + "," +
                   SQLString(registro.Siiframod) + "," +
                   SQLString(registro.Siinumder) + "," +
                   SQLString(registro.Operacion) + "," +
                   SQLString(registro.Datosadici) + "," +
                   SQLString(registro.QR_verifac) + "," +
                   SQLString(registro.Terminal) + "," +
                   SQLString(registro.Datosmod) + "," +
                   SQLString(registro.Tipoenvio) + ") ";

            return SQLExec(sqlCommand);
        }

        /// <summary>
        /// Obtiene el ultimo registro del tipo de evento pasado
        /// </summary>
        public EventosDTO UltimoEventoDelTipoPasado(string tipoevento, string terminal, string guid_emp)
        {
            DataTable toTable = new DataTable();

            // "Last" means the highest LINEA for this event type, terminal and company, not the
            // latest FECHAREG. Returns null when none exists or the query fails.
            string sqlCommand = $@"SELECT TOP 1 * FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")}  WHERE TIPOEVENTO = {SQLString(tipoevento)} AND TERMINAL = {SQLString(terminal)} AND GUID_EMP = {SQLString(guid_emp)} ORDER BY LINEA DESC ";

            EventosDTO eventosDTO = null;
            if (SQLExec(sqlCommand, ref toTable) && toTable.Rows.Count > 0)
            {
                eventosDTO = new EventosDTO(toTable.Rows[0]);
            }
            return eventosDTO;
        }

        /// <summary>
        /// obtiene el numero de la linea del último evento del tipo pasado, en caso de no existir devuelve 0
        /// </summary>
        public int numeroLineaUltimoEventoDelTipoPasado(string tipoevento, string terminal, string guid_emp)
        {
            // Zero serves both as the default and as the marker for "no event of this type".
            // Callers test for lineaEvento > 0.
            int lineaEvento = 0;
            EventosDTO eventosDTO = UltimoEventoDelTipoPasado(tipoevento, terminal, guid_emp);
            if (eventosDTO != null)
            {
                lineaEvento = eventosDTO.Linea;
            }
            return lineaEvento;
        }

        /// <summary>
        /// obtiene los tipos de eventos y el número de cada uno que existen en la base de datos a partir del último evento del tipo pasado como parámetro (desde linea + 1)
        /// </summary>
        public DataTable todosLosTiposEventosYSumaAPartirUltimoEventoDelTipoPasado(string tipoevento, string terminal, string guid_emp)
        {
            DataTable toTable = new DataTable();

            int lineaEvento = numeroLineaUltimoEventoDelTipoPasado(tipoevento, terminal, guid_emp);
            string addLineaString = "";
            if (lineaEvento > 0)
            {
                addLineaString = $" AND LINEA > {SQLString(lineaEvento)} ";
            }

            string sqlCommand = $@"SELECT TIPOEVENTO, COUNT(*) AS NUMERODEEVENTOS FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")}  WHERE TERMINAL = {SQLString(terminal)} AND GUID_EMP = {SQLString(guid_emp)} {addLineaString} GROUP BY TIPOEVENTO ";
            toTable = new DataTable();

            // The result of SQLExec is ignored, so on failure the caller gets whatever table is
            // left, possibly with no rows or columns.
            SQLExec(sqlCommand, ref toTable);

            return toTable;
        }

        /// <summary>
        /// Obtiene el primer evento que ocurre a partir del último del tipo de evento pasado
        /// </summary>
        public EventosDTO primerEventoDespuesdelUltimoEventoDelTipoPasado(string tipoevento, string terminal, string guid_emp)
        {
            DataTable toTable = new DataTable();

            // Uses the same marker line as the counting method. With no earlier event of the type,
            // the filter is omitted and the first event overall is returned.
            int lineaEvento = numeroLineaUltimoEventoDelTipoPasado(tipoevento, terminal, guid_emp);
            string addLineaString = "";
            if (lineaEvento > 0)
            {
                addLineaString = $" AND LINEA > {SQLString(lineaEvento)} ";
            }

            string sqlCommand = $@"SELECT TOP 1 * FROM {SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS")}  WHERE TERMINAL = {SQLString(terminal)} AND GUID_EMP = {SQLString(guid_emp)} {addLineaString} ORDER BY LINEA ";

            if (SQLExec(sqlCommand, ref toTable) && toTable.Rows.Count > 0)
            {
                return new EventosDTO(toTable.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Devuelve en la variable tcNumero el numero máximo de la tabla + 1, ojo que en la tabla es INT
        /// </summary>
        public bool EnviosSumaNumero(string tcEmpresa, ref string tcNumero)
        {
            // Holds the current maximum. It stays 0 when the company has no rows, max returns NULL
            // (which reads as blank text), or the query fails.
            int tcNumeroInt = 0;

            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));

            DataTable dtEnvios = new DataTable();
            string sqlCommand = $@"SELECT max(numero) as numero
                           FROM {SQLDatabase(FACTUCERT._NombreAddOn, "c_envnver")}  
                           WHERE empresa = @empresa";

            // The blank check covers a NULL MAX; without it Convert.ToInt32 would fail on DBNull.
            if (SQLExecParams(sqlCommand, ref dtEnvios, toParams) && dtEnvios.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dtEnvios.Rows[0]["numero"].ToString()))
            {
                tcNumeroInt = Convert.ToInt32(dtEnvios.Rows[0]["numero"]);
            }
            FUNCTIONS._DisposeDatatable(dtEnvios);
            // Example: a maximum of 41 gives "42"; a company with no rows gives "1". The result is
            // false only when the stored maximum was -1, because the increment then lands on 0.
            tcNumeroInt++;
            tcNumero = Convert.ToString(tcNumeroInt);
            return tcNumeroInt != 0;
        }

        /// <summary>
        /// Borra los registros del adicional (D_FENVNVER) asociados al envío pasado
        /// </summary>
        public bool EnviosDeleteAdicional(string tcGuidId)
        {
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            // Deletes every D_FENVNVER row whose id_env equals the given id and returns the
            // success flag of the execution.
            toParams.Add(new QueryParams("@id_env", tcGuidId, SqlDbType.Char));

            string sqlCommand = $@"DELETE FROM {SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER")}  
                           WHERE id_env = @id_env";

            return SQLExecParams(sqlCommand, toParams);
        }

        /// <summary>
        /// Devuelve 2 lista de strings con los registros de xml_env y xml_resp de la tabla D_FENVNVER asociados al id pasado como parámetro
        /// </summary>
        public void ListadoEnviosXml_RegAdicional(string tcGuidId, ref List<string> lstEnviosXml_Reg, ref List<string> lstEnviosXml_Resp)
        {
            // Appends to the caller's lists without clearing them first. Each row adds one item to
            // each list, so entries at the same index belong to the same row. A DBNull column
            // becomes an empty string.
            DataTable dtXml = new DataTable();

            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@id_env", tcGuidId, SqlDbType.Char));

            string sqlCommand = $@"SELECT XML_ENV, XML_RESP FROM {SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER")}  
                           WHERE id_env = @id_env";

            SQLExecParams(sqlCommand, ref dtXml, toParams);

            if (dtXml != null && dtXml.Rows.Count > 0)
            {
                foreach (DataRow rowXml in dtXml.Rows)
                {
                    lstEnviosXml_Reg.Add(rowXml["XML_ENV"].ToString());
                    lstEnviosXml_Resp.Add(rowXml["XML_RESP"].ToString());
                }
            }
            FUNCTIONS._DisposeDatatable(dtXml);
        }
        /// <summary>
        /// Carga los envios de la tabla ESTVERICER.DBF
        /// </summary>
        public List<EstvericerDTO> EnviosLoadDetalle(string tcEmpresa, string tcGuidId)
        {
            List<EstvericerDTO> lstEstverigeDTO = new List<EstvericerDTO>();

            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            toParams.Add(new QueryParams("@idenv", tcGuidId, SqlDbType.Char));

            DataTable dtEnvios = new DataTable();
            // Only envio rows with a matching ESTVERICER row of the given company are returned,
            // because the WHERE tests a column of the joined table. Envio rows without such a
            // match drop out despite the LEFT JOIN.
            string sqlCommand = $@"SELECT ESTVERICER.*
                               FROM {SQLDatabase(FACTUCERT._NombreAddOn, "D_ENVNVER")} ENVIO                              
                               LEFT JOIN {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} ESTVERICER ON ENVIO.ID_REG = ESTVERICER.GUID_ID
                               WHERE ESTVERICER.empresa = @empresa and ENVIO.id_env = @idenv";

            SQLExecParams(sqlCommand, ref dtEnvios, toParams);

            if (dtEnvios != null && dtEnvios.Rows.Count > 0)
            {
                foreach (DataRow rEstver in dtEnvios.Rows)
                {
                    lstEstverigeDTO.Add(new EstvericerDTO(rEstver));
                }
            }
            FUNCTIONS._DisposeDatatable(dtEnvios);
            return lstEstverigeDTO;
        }

        /// <summary>
        /// Comprueba si existe la factura en la tabla C_ENVNVER
        /// </summary>
        public bool EnviosExisteDocumento(string tcEmpresa, string numero)
        {
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            // The number arrives as a string but is declared as Int for the comparison with
            // numero.
            toParams.Add(new QueryParams("@numero", numero, SqlDbType.Int));

            DataTable dtEnvios = new DataTable();
            string sqlCommand = $@"SELECT numero as numero
                           FROM {SQLDatabase(FACTUCERT._NombreAddOn, "C_ENVNVER")}  
                           WHERE empresa = @empresa and 
                                 numero = @numero";

            // True only when the query succeeds and at least one row matches.
            var result = SQLExecParams(sqlCommand, ref dtEnvios, toParams) && dtEnvios.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dtEnvios);
            return result;
        }

        /// <summary>
        /// Reads terminal codes and names from the COMUNES database, not from the add-on's own
        /// tables.
        /// </summary>
        public DataTable GetTerminales()
        {
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();

            DataTable dtEnvios = new DataTable();
            string sqlCommand = $@"SELECT codigo, nombre
                           FROM {SQLDatabase("COMUNES", "TERMINAL")}  
                           order by codigo";

            SQLExecParams(sqlCommand, ref dtEnvios, toParams);
            // If no table comes back, an empty one with the codigo and nombre columns is built, so
            // callers that bind those columns get zero rows instead of null.
            if (dtEnvios == null)
            {
                dtEnvios = new DataTable();
                dtEnvios.Columns.Add("codigo", typeof(string));
                dtEnvios.Columns.Add("nombre", typeof(string));
            }
            
            return dtEnvios;
        }

        /// <summary>
        /// True only when the client exists and its contado flag equals the database's true literal
        /// produced by SQLTrue. A missing client and a failed query both give false.
        /// </summary>
        public bool EsClienteContado(string codigoCliente)
        {
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@codigo", codigoCliente, SqlDbType.Char));

            string sqlCommand = $@"SELECT codigo
                           FROM {SQLDatabase("GESTION", "CLIENTES")}  
                           WHERE codigo = @codigo AND contado = {SQLTrue()}";
            DataTable dtEnvios = new DataTable();

            var result = SQLExecParams(sqlCommand, ref dtEnvios, toParams) && dtEnvios.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dtEnvios);
            return result;
        }

        /// <summary>
        /// Obtiene el código de cliente de una factura autofactura cuando en la tabla autofactur existe para la empresa, facturacom y proveedor pasado
        /// </summary>
        public string ObtenerCodigoClienteAutofactura(string empresa, string facturacom, string proveedor)
        {
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@empresa", empresa, SqlDbType.Char));
            toParams.Add(new QueryParams("@facturacom", facturacom, SqlDbType.Char));
            toParams.Add(new QueryParams("@proveedor", proveedor, SqlDbType.Char));

            string sqlCommand = $@"SELECT CLIENTE FROM {SQLDatabase("GESTION", "AUTOFACTUR")} WHERE EMPRESA=@empresa AND FACTURACOM=@facturacom AND PROVEEDOR=@proveedor ";
            DataTable dtEnvios = new DataTable();

            // Returns the CLIENTE of the first matching row with trailing spaces removed. An empty
            // string means no match or a failed query.
            if (SQLExecParams(sqlCommand, ref dtEnvios, toParams) && dtEnvios.Rows.Count > 0)
            {
                return Convert.ToString(dtEnvios.Rows[0]["CLIENTE"]).TrimEnd();
            }
            return "";
        }

        /// <summary>
        /// Returns the first CONTADO row for the company, number and letter as a ContadoDTO, or
        /// null. The number is compared as text.
        /// </summary>
        public ContadoDTO ObtenerRegistroClienteContado(string empresa, string numero, string letra)
        {
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@empresa", empresa, SqlDbType.Char));
            toParams.Add(new QueryParams("@numero", numero, SqlDbType.Char));
            toParams.Add(new QueryParams("@letra", letra, SqlDbType.Char));

            string sqlCommand = $@"SELECT TOP 1 *
                           FROM {SQLDatabase("GESTION", "CONTADO")}  
                           WHERE empresa = @empresa AND numero = @numero AND letra = @letra";
            DataTable dtEnvios = new DataTable();
            if (SQLExecParams(sqlCommand, ref dtEnvios, toParams) && dtEnvios.Rows.Count > 0)
            {
                return new ContadoDTO(dtEnvios.Rows[0]);
            }
            return null;
        }
        public bool EsTipoIvaDevIsPara303(string codigoTipoIva)
        {
            bool result = false;
            // The company comes from the global session variable wc_empresa, not from a parameter,
            // so the result depends on the company active at call time.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            //Obtenemos parámetros
            List<IQueryParams> toParams = new List<IQueryParams>();
            toParams.Add(new QueryParams("@codigo", codigoTipoIva, SqlDbType.Char));
            toParams.Add(new QueryParams("@empresa", empresa, SqlDbType.Char));

            string sqlCommand = $@"SELECT count(tipo_iva) AS CONTA
                           FROM {SQLDatabase("GESTION", "MODTIPO")}  
                           WHERE empresa = @empresa AND tipo_iva = @codigo AND MODELO = '303' AND TIPO = 'DEV_IS' ";


            DataTable dtEnvios = new DataTable();
            if (SQLExecParams(sqlCommand, ref dtEnvios, toParams) && dtEnvios.Rows.Count > 0)
            {
                // The type counts as DEV_IS for model 303 when at least one MODTIPO row matches. A
                // failed query leaves the result false.
                result = Convert.ToInt32(dtEnvios.Rows[0]["CONTA"]) > 0;
            }
            FUNCTIONS._DisposeDatatable(dtEnvios);
            return result;
        }


        public DataTable ObtenerRegistroFacturasModocert(List<IQueryParams> toParams, string tcWhere)
        {
            //Añadimos el where si viene informado
            tcWhere = string.IsNullOrWhiteSpace(tcWhere) ? "" : " WHERE " + tcWhere;

            //Lanzamos 
            string sqlCommand = $@"SELECT * FROM {SQLDatabase(FACTUCERT._NombreAddOn, "MODOCERT")} {tcWhere}";

            DataTable toTable = new DataTable();
            SQLExecParams(sqlCommand, ref toTable, toParams);

            return toTable;
        }


        /// <summary>
        /// Devuelve un listado con los registros de la tabla modocert en base al filtro del where pasado
        /// </summary>
        public List<RegistroModocertDTO> ObtenerRegistroFacturasModocertList(List<IQueryParams> toParams, string tcWhere)
        {
            // Maps each returned row to a RegistroModocertDTO. An empty list covers both no
            // matches and a missing table.
            DataTable dt = ObtenerRegistroFacturasModocert(toParams, tcWhere);
            List<RegistroModocertDTO> list = new List<RegistroModocertDTO>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    RegistroModocertDTO client = new RegistroModocertDTO(row);
                    list.Add(client);
                }
            }
            FUNCTIONS._DisposeDatatable(dt);
            return list;
        }

    }
}
