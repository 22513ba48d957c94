/*
 * Reads and writes modification-certification records in the FACTUCERT MODOCERT table, and updates
 * the company's identity fields in the GESTION MODCONFI table. The company update builds its SET
 * clause from three flags and targets the active global company. The other methods share one
 * record key made of document type, fiscal year, company, number, letter and modification number.
 * One method loads a record into a ModoCertDTO, another inserts or updates it depending on whether
 * that key already exists, and the last returns the highest modification number stored for a
 * document. Every method passes values through a list of QueryParams to SQLExecParams and logs
 * caught exceptions through Registrar_Error; the load and save methods also copy DB.Error_Message
 * into the DTO's _MensajeError when the query fails.
 */
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        /// <summary>
        /// Overwrites the razón social, name and/or NIF of the current company's MODCONFI row,
        /// touching only the fields whose flag is true, and returns the SQLExecParams result, or
        /// false if an exception is caught.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateRazonSocNombreNifEmpresa(
      bool tlActualizarRazonSocialEmpresa,
      string tcRazonSocialEmpresa,
      bool tlActualizarNombreEmpresa,
      string tcNombreEmpresa,
      bool tlActualizarNifEmpresa,
      string tcNifEmpresa)
        {
            // Starts true so the no-flag early return and the normal path share one result
            // variable; it is replaced by the execution result or by false on exception.
            bool lbExiste = true;
            string lcCampos = string.Empty;
            string lcSql = string.Empty;

            // With no flag set there is nothing to assign, and building the statement anyway would
            // leave an empty SET clause, so the method reports success without touching the
            // database.
            if (!tlActualizarRazonSocialEmpresa && !tlActualizarNombreEmpresa && !tlActualizarNifEmpresa)
                return true;

            try
            {
                // actualizamos el registro de la modconfi
                List<IQueryParams> loLista = new();
                // The company key comes from the global current company, not from a parameter, so
                // only that company's MODCONFI rows are changed.
                loLista.Add(new QueryParams("@empresa", brinoria.global.EW_GLOBAL._Empresa._Codigo, System.Data.SqlDbType.Char));
                if (tlActualizarRazonSocialEmpresa)
                {
                    // The razón social is stored in the APELLIDO column; as the first possible
                    // field it never needs a leading comma.
                    lcCampos += "APELLIDO=@razonsocial";
                    loLista.Add(new QueryParams("@razonsocial", tcRazonSocialEmpresa, System.Data.SqlDbType.Char));
                }

                if (tlActualizarNombreEmpresa)
                {
                    // A comma is prefixed only when an earlier assignment is already present, e.g.
                    // with only the name and NIF flags set the clause becomes
                    // "NOMBRE=@nombre,NIF=@nif".
                    lcCampos += (!string.IsNullOrWhiteSpace(lcCampos)) ? "," : "";
                    lcCampos += "NOMBRE=@nombre";
                    loLista.Add(new QueryParams("@nombre", tcNombreEmpresa, System.Data.SqlDbType.Char));
                }

                if (tlActualizarNifEmpresa)
                {
                    lcCampos += (!string.IsNullOrWhiteSpace(lcCampos)) ? "," : "";
                    lcCampos += "NIF=@nif";
                    loLista.Add(new QueryParams("@nif", tcNifEmpresa, System.Data.SqlDbType.Char));
                }

                lcSql = $"UPDATE {this.SQLDatabase("GESTION", "MODCONFI")} SET {lcCampos} WHERE EMPRESA=@empresa";

                lbExiste = this.SQLExecParams(lcSql, loLista);
                loLista.Clear();
            }
            catch (Exception ex)
            {
                // Any exception, including one while building parameters, yields false and is
                // logged instead of propagating.
                lbExiste = false;
                this.Registrar_Error(ex);
            }
            return lbExiste;
        }

        /// <summary>
        /// Fills toRegModoCert from the single MODOCERT row matching the full key; returns false
        /// with a message in _MensajeError when the query fails or no row matches, and false
        /// without a message when the input is invalid.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuCargarRegistroModoCert(
      int tnTipoDocumento,
      string tcEjercicio,
      string tcEmpresa,
      string tcNumero,
      string tcLetra,
      int tnModificado,
      ModoCertDTO toRegModoCert)
        {
            bool lbExiste = true;
            DataTable ldtModoCert = new();
            List<IQueryParams> loLista;
            string lcSql;

            try
            {
                // comprobamos los datos
                if (tnTipoDocumento <= 0 || string.IsNullOrWhiteSpace(tcEjercicio) || string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcNumero) || tnModificado == 0)
                    return false;

                // Document type 2 requires a letter; for other types an empty letter is still
                // bound and compared through letra=@letra.
                if (tnTipoDocumento == 2 && string.IsNullOrWhiteSpace(tcLetra))
                    return false;

                loLista = new();
                // Numeric values are passed as strings tagged SqlDbType.Int, the same convention
                // used for every integer parameter in this class.
                loLista.Add(new QueryParams("@tipodocumento", Convert.ToString(tnTipoDocumento).Trim(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@ejercicio", tcEjercicio, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@numero", tcNumero, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@letra", tcLetra, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@modificado", tnModificado.ToString(), System.Data.SqlDbType.Int));
                lcSql = $"select * from {this.SQLDatabase("FACTUCERT", "MODOCERT")} where tipo_doc=@tipodocumento and ejercicio=@ejercicio and empresa=@empresa and numero=@numero and letra=@letra and modificado=@modificado";
                // Clearing the shared error text first means that, on failure, _MensajeError
                // receives only the message produced by this query.
                DB.Error_Message = string.Empty;
                lbExiste = this.SQLExecParams(lcSql, ref ldtModoCert, loLista);
                if (lbExiste)
                {
                    // Only the first row is read; the key columns in the WHERE clause are expected
                    // to identify one record.
                    if (ldtModoCert.Rows.Count > 0)
                    {
                        // Convert.ToString turns a DBNull into an empty string, but the Int32,
                        // Boolean, Decimal and DateTime conversions throw on DBNull, which lands
                        // in the catch block and makes the method return false.
                        toRegModoCert._TipoDocumento = Convert.ToInt32(ldtModoCert.Rows[0]["tipo_doc"]);
                        toRegModoCert._Usuario = Convert.ToString(ldtModoCert.Rows[0]["usuario"]);
                        toRegModoCert._Ejercicio = Convert.ToString(ldtModoCert.Rows[0]["ejercicio"]);
                        toRegModoCert._Empresa = Convert.ToString(ldtModoCert.Rows[0]["empresa"]);
                        toRegModoCert._Numero = Convert.ToString(ldtModoCert.Rows[0]["numero"]);
                        toRegModoCert._Letra = Convert.ToString(ldtModoCert.Rows[0]["letra"]);
                        toRegModoCert._ModAnula = Convert.ToBoolean(ldtModoCert.Rows[0]["modanula"]);
                        toRegModoCert._Modificado = Convert.ToInt32(ldtModoCert.Rows[0]["modificado"]);
                        toRegModoCert._Fecha = Convert.ToDateTime(ldtModoCert.Rows[0]["fecha"]);
                        toRegModoCert._Cliente = Convert.ToString(ldtModoCert.Rows[0]["cliente"]);
                        toRegModoCert._NombreCli = Convert.ToString(ldtModoCert.Rows[0]["nombre_cli"]);
                        toRegModoCert._Divisa = Convert.ToString(ldtModoCert.Rows[0]["divisa"]);
                        toRegModoCert._TotalDoc = Convert.ToDecimal(ldtModoCert.Rows[0]["totaldoc"]);
                        toRegModoCert._TotalDiv = Convert.ToDecimal(ldtModoCert.Rows[0]["totaldiv"]);
                        toRegModoCert._Detalle = Convert.ToString(ldtModoCert.Rows[0]["detalle"]);
                        toRegModoCert._Portes = Convert.ToString(ldtModoCert.Rows[0]["portes"]);
                        toRegModoCert._Sistema = Convert.ToInt32(ldtModoCert.Rows[0]["sistema"]);
                        toRegModoCert._Territorio = Convert.ToInt32(ldtModoCert.Rows[0]["territorio"]);
                        toRegModoCert._TipoCert = Convert.ToInt32(ldtModoCert.Rows[0]["tipo_cert"]);
                        toRegModoCert._Firma = Convert.ToString(ldtModoCert.Rows[0]["firma"]);
                        toRegModoCert._Huella = Convert.ToString(ldtModoCert.Rows[0]["huella"]);
                        toRegModoCert._Estado = Convert.ToInt32(ldtModoCert.Rows[0]["estado"]);
                        toRegModoCert._HuellaAnt = Convert.ToString(ldtModoCert.Rows[0]["huella_ant"]);
                        // The hour column is the only one read as nullable: DBNull or null leaves
                        // _Hora as null instead of throwing.
                        if (ldtModoCert.Rows[0]["hora"] != System.DBNull.Value && ldtModoCert.Rows[0]["hora"] != null)
                            toRegModoCert._Hora = Convert.ToDateTime(ldtModoCert.Rows[0]["hora"]);
                        else
                            toRegModoCert._Hora = null;
                        toRegModoCert._HusoHora = Convert.ToString(ldtModoCert.Rows[0]["husohora"]);
                        toRegModoCert._IDFcFactu = Convert.ToString(ldtModoCert.Rows[0]["idfcfactu"]);
                        toRegModoCert._SiifraMod = Convert.ToString(ldtModoCert.Rows[0]["siiframod"]);
                        toRegModoCert._SiiNumDer = Convert.ToString(ldtModoCert.Rows[0]["siinumder"]);
                        toRegModoCert._Operacion = Convert.ToInt32(ldtModoCert.Rows[0]["operacion"]);
                        toRegModoCert._DatosAdici = Convert.ToString(ldtModoCert.Rows[0]["datosadici"]);
                        toRegModoCert._QrVerifac = Convert.ToString(ldtModoCert.Rows[0]["qr_verifac"]);
                        toRegModoCert._Terminal = Convert.ToString(ldtModoCert.Rows[0]["terminal"]);
                        toRegModoCert._DatosMod = Convert.ToString(ldtModoCert.Rows[0]["datosmod"]);
                        toRegModoCert._TipoEnvio = Convert.ToInt32(ldtModoCert.Rows[0]["tipoenvio"]);
                        toRegModoCert._Guid_Id = Convert.ToString(ldtModoCert.Rows[0]["guid_id"]);
                    }
                    else
                    {
                        lbExiste = false;
                        // Type 1 produces "de la factura" and any other type "del ticket"; for
                        // example tnModificado 3 with type 1 gives "No se ha encontrado el
                        // registro de modificación nº 3 de la factura".
                        string lcTexto = (tnTipoDocumento == 1) ? "de la factura" : "del ticket";
                        toRegModoCert._MensajeError = $"No se ha encontrado el registro de modificación nº {tnModificado} " + lcTexto;
                    }
                }
                else
                {
                    // permitimos actualizar el apartado de "registro de errores" con el mensaje de error
                    toRegModoCert._MensajeError = DB.Error_Message;
                }
                loLista.Clear();
                FUNCTIONS._DisposeDatatable(ldtModoCert);
            }
            catch (Exception ex)
            {
                // Unlike the save method, a caught exception here is only logged and does not fill
                // _MensajeError.
                lbExiste = false;
                this.Registrar_Error(ex);
            }
            return lbExiste;
        }

        /// <summary>
        /// Saves toRegModoCert under its key: updates every non-key column when the key exists,
        /// otherwise inserts a new row, and returns the execution result with any database or
        /// exception message copied into _MensajeError.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuInsertarActualizarRegistroModoCert(
      ModoCertDTO toRegModoCert)
        {
            bool lbExiste = true;
            List<IQueryParams> loLista;
            string lcSql;
            int lnDecimales;
            DataTable ldtModoCert = new();

            try
            {
                // comprobamos los datos
                if (toRegModoCert._TipoDocumento <= 0 || string.IsNullOrWhiteSpace(toRegModoCert._Ejercicio) || string.IsNullOrWhiteSpace(toRegModoCert._Empresa) || string.IsNullOrWhiteSpace(toRegModoCert._Numero) || toRegModoCert._Modificado <= 0)
                    return false;

                if (toRegModoCert._TipoDocumento == 2 && string.IsNullOrWhiteSpace(toRegModoCert._Letra))
                    return false;

                // The decimal count from the global variable "wn_decimales" sets how many places
                // the totals are formatted with, e.g. 2 builds the format "0.00" so 12.3 is sent
                // as "12.30".
                lnDecimales = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales"));
                loLista = new();
                loLista.Add(new QueryParams("@tipodocumento", Convert.ToString(toRegModoCert._TipoDocumento).Trim(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@ejercicio", toRegModoCert._Ejercicio, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@empresa", toRegModoCert._Empresa, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@numero", toRegModoCert._Numero, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@letra", toRegModoCert._Letra, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@modificado", toRegModoCert._Modificado.ToString(), System.Data.SqlDbType.Int));
                // The existence check selects only key columns; its row count, not its return
                // value, later decides between UPDATE and INSERT.
                lcSql = $"select tipo_doc, ejercicio, empresa, numero, letra, modificado from {this.SQLDatabase("FACTUCERT", "MODOCERT")} where tipo_doc=@tipodocumento and ejercicio=@ejercicio and empresa=@empresa and numero=@numero and letra=@letra and modificado=@modificado";
                lbExiste = this.SQLExecParams(lcSql, ref ldtModoCert, loLista);

                // Data parameters are appended to the same list, so the six key parameters from
                // the check are reused by the UPDATE's WHERE clause and the INSERT's VALUES.
                loLista.Add(new QueryParams("@usuario", toRegModoCert._Usuario, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@modanula", (toRegModoCert._ModAnula) ? "1" : "0", System.Data.SqlDbType.Int));
                // Dates are sent as text in day/month/year order with a 24-hour time, tagged as
                // SqlDbType.DateTime.
                loLista.Add(new QueryParams("@fecha", toRegModoCert._Fecha.ToString("dd/MM/yyyy HH:mm:ss"), System.Data.SqlDbType.DateTime));
                loLista.Add(new QueryParams("@cliente", toRegModoCert._Cliente, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@nombre_cli", toRegModoCert._NombreCli, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@divisa", toRegModoCert._Divisa, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@totaldoc", toRegModoCert._TotalDoc.ToString("0." + new String('0', lnDecimales)), System.Data.SqlDbType.Decimal));
                loLista.Add(new QueryParams("@totaldiv", toRegModoCert._TotalDiv.ToString("0." + new String('0', lnDecimales)), System.Data.SqlDbType.Decimal));
                loLista.Add(new QueryParams("@detalle", toRegModoCert._Detalle, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@portes", toRegModoCert._Portes, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@sistema", toRegModoCert._Sistema.ToString(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@territorio", toRegModoCert._Territorio.ToString(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@tipo_cert", toRegModoCert._TipoCert.ToString(), System.Data.SqlDbType.Int));
                // Calling ToString on these string fields throws if a field is null; the exception
                // is caught and its message is placed in _MensajeError.
                loLista.Add(new QueryParams("@firma", toRegModoCert._Firma.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@huella", toRegModoCert._Huella.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@estado", toRegModoCert._Estado.ToString(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@huella_ant", toRegModoCert._HuellaAnt.ToString(), System.Data.SqlDbType.Char));
                // @hora is added only when an hour is set; the SQL text below writes a literal
                // null in that case, so the placeholder and the parameter list stay in step.
                if (toRegModoCert._Hora != null)
                    loLista.Add(new QueryParams("@hora", Convert.ToDateTime(toRegModoCert._Hora).ToString("dd/MM/yyyy HH:mm:ss"), System.Data.SqlDbType.DateTime));
                loLista.Add(new QueryParams("@husohora", toRegModoCert._HusoHora.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@idfcfactu", toRegModoCert._IDFcFactu.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@siiframod", toRegModoCert._SiifraMod.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@siinumder", toRegModoCert._SiiNumDer.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@operacion", toRegModoCert._Operacion.ToString(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@datosadici", toRegModoCert._DatosAdici.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@qr_verifac", toRegModoCert._QrVerifac.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@terminal", toRegModoCert._Terminal.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@datosmod", toRegModoCert._DatosMod.ToString(), System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@tipoenvio", toRegModoCert._TipoEnvio.ToString(), System.Data.SqlDbType.Int));

                // Este registro no existe en Verifactu 240 y, si está ahí, al ejecutar la instrucción sql en el campo va a venir un valor null que no será admitido.
                string lcCampoGUIDId = "";
                string lcValoresGUIDId = "";
                // The GUID_ID column and its value are added to the INSERT only when a GUID is
                // present; the UPDATE branch never changes GUID_ID.
                if (!string.IsNullOrWhiteSpace(toRegModoCert._Guid_Id))
                {
                    loLista.Add(new QueryParams("@guidId", toRegModoCert._Guid_Id.ToString(), System.Data.SqlDbType.Char));
                    lcCampoGUIDId = ", GUID_ID";
                    lcValoresGUIDId = ", @guidId";
                }

                // A matching row from the existence check selects the UPDATE branch; an empty
                // table selects the INSERT branch.
                if (ldtModoCert.Rows.Count > 0)
                {
                    //UPDATE
                    lcSql = $"update {this.SQLDatabase("FACTUCERT", "MODOCERT")} set usuario = @usuario," +
                        $"modanula = @modanula," +
                        $"fecha = @fecha," +
                        $"cliente = @cliente," +
                        $"nombre_cli = @nombre_cli," +
                        $"divisa = @divisa," +
                        $"totaldoc = @totaldoc," +
                        $"totaldiv = @totaldiv," +
                        $"detalle = @detalle," +
                        $"portes = @portes," +
                        $"sistema = @sistema," +
                        $"territorio = @territorio," +
                        $"tipo_cert = @tipo_cert," +
                        $"firma = @firma," +
                        $"huella = @huella," +
                        $"estado = @estado," +
                        $"huella_ant = @huella_ant," +
                        $"hora = {((toRegModoCert._Hora != null) ? "@hora," : "null,")}" +
                        $"husohora = @husohora," +
                        $"idfcfactu = @idfcfactu," +
                        $"siiframod = @siiframod," +
                        $"siinumder = @siinumder," +
                        $"operacion = @operacion," +
                        $"datosadici = @datosadici," +
                        $"qr_verifac = @qr_verifac," +
                        $"terminal = @terminal," +
                        $"datosmod = @datosmod," +
                        $"tipoenvio =  @tipoenvio " +
                        $"where tipo_doc=@tipodocumento and ejercicio=@ejercicio and empresa=@empresa and numero=@numero and letra=@letra and modificado=@modificado";
                }
                else
                {
                    //INSERT
                    lcSql = $"insert into {this.SQLDatabase("factucert", "modocert")} (usuario, tipo_doc, ejercicio, empresa, numero, letra, modificado, modanula, fecha, cliente, nombre_cli, divisa, totaldoc, totaldiv, detalle, portes, sistema, territorio, tipo_cert, firma, huella, estado, huella_ant, hora, husohora, idfcfactu, siiframod, siinumder, operacion, datosadici, qr_verifac, terminal, datosmod, tipoenvio {lcCampoGUIDId}) " +
                        $"values (@usuario ,@tipodocumento ,@ejercicio ,@empresa ,@numero,@letra,@modificado ,@modanula,@fecha,@cliente,@nombre_cli,@divisa,@totaldoc,@totaldiv,@detalle,@portes,@sistema,@territorio,@tipo_cert,@firma,@huella,@estado,@huella_ant,{((toRegModoCert._Hora != null) ? "@hora," : "null,")}@husohora,@idfcfactu,@siiframod,@siinumder,@operacion,@datosadici,@qr_verifac,@terminal,@datosmod,@tipoenvio {lcValoresGUIDId})";
                }
                // Cleared before the write so that, on failure, only this statement's error text
                // is copied into the DTO.
                DB.Error_Message = string.Empty;
                // The same DataTable is passed again because this SQLExecParams overload takes one
                // by reference; it is disposed afterwards.
                lbExiste = this.SQLExecParams(lcSql, ref ldtModoCert, loLista);
                if (!lbExiste)
                {
                    // permitimos actualizar el apartado de "registro de errores" con el mensaje de error
                    toRegModoCert._MensajeError = DB.Error_Message;
                }
                loLista.Clear();
                FUNCTIONS._DisposeDatatable(ldtModoCert);
            }
            catch (Exception ex)
            {
                // Recording the exception message lets callers show the failure even though the
                // exception is swallowed.
                toRegModoCert._MensajeError = ex.Message;
                lbExiste = false;
                this.Registrar_Error(ex);
            }
            return lbExiste;
        }

        /// <summary>
        /// Returns the highest modification number stored for a document, 0 when none exists or the
        /// query fails, and -1 when the input key is incomplete.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public int ModifDocuCertifVerifactuObtenerMaxRegModoCert(
            int tnTipoDocumento,
            string tcEjercicio,
            string tcEmpresa,
            string tcNumero,
            string tcLetra)
        {
            int lnSerieSiguiente = 0;
            // Invalid input returns -1 before any query, so callers can tell it apart from 0,
            // which means no records were found.
            if (tnTipoDocumento <= 0 || string.IsNullOrWhiteSpace(tcEjercicio) || string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcNumero))
                return -1;
            // Type 2 documents need a letter, matching the rule in the load and save methods.
            if (tnTipoDocumento == 2 && string.IsNullOrWhiteSpace(tcLetra))
                return -1;

            try
            {
                List<IQueryParams> loLista = new();
                loLista.Add(new QueryParams("@tipodocumento", Convert.ToString(tnTipoDocumento).Trim(), System.Data.SqlDbType.Int));
                loLista.Add(new QueryParams("@ejercicio", tcEjercicio, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@numero", tcNumero, System.Data.SqlDbType.Char));
                loLista.Add(new QueryParams("@letra", tcLetra, System.Data.SqlDbType.Char));
                // Every grouped column is fixed by the WHERE clause, so the query yields at most
                // one group, whose maximo is the largest modificado; e.g. stored records 1, 2 and
                // 3 give 3.
                string lcSql = $"select ejercicio, empresa, numero, max(modificado) as maximo from {this.SQLDatabase("FACTUCERT", "MODOCERT")} where tipo_doc=@tipodocumento and ejercicio=@ejercicio and empresa=@empresa and numero=@numero and letra=@letra group by ejercicio, empresa, numero";
                DataTable ldtMaximoModif = new();
                // The value is read only when the query succeeded and returned a row; otherwise
                // the initial 0 is kept.
                if (this.SQLExecParams(lcSql, ref ldtMaximoModif, loLista) && ldtMaximoModif != null && ldtMaximoModif != null && ldtMaximoModif.Rows.Count > 0)
                {
                    lnSerieSiguiente = Convert.ToInt32(ldtMaximoModif.Rows[0]["maximo"]);
                }
                loLista.Clear();
                FUNCTIONS._DisposeDatatable(ldtMaximoModif);
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the method returns the value held so far,
                // which is 0 unless the maximum had already been read.
                this.Registrar_Error(ex);
            }
            return lnSerieSiguiente;
        }
    }
}
