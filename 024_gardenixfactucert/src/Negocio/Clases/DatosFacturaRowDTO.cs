using gardenix.factucert.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Text;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// DTO mínimo para mantener la columna SIIORIMOT de la/s facturas de C_FACTUVEN, así como otros campos para la generación del XML para
    /// la certificación.
    /// </summary>
    public class DatosFacturaRowDTO
    {
        #region PROPIEDADES (PÚBLICAS)

        /// <summary>
        /// Factura en operación 12.
        /// </summary>
        public int Operacion { get; set; }

        /// <summary>
        /// Descripción de la causa del motivo de la rectificativa
        /// </summary>
        public string Siiorimot { get; set; }

        /// <summary>
        /// Código de la causa
        /// </summary>
        public string Siiorican { get; set; }

        /// <summary>
        /// Número de factura rectificada
        /// </summary>
        public string Siiorifra { get; set; }

        /// <summary>
        /// Fecha de la factura rectificada
        /// </summary>
        public DateTime? Siiorifec { get; set; }

        /// <summary>
        /// Base imponible modificada de la factura rectificada
        /// </summary>
        public decimal Siioribas { get; set; }

        /// <summary>
        /// Cuota repercutida  modificada
        /// </summary>
        public decimal Siioriiva { get; set; }

        /// <summary>
        /// Cuota recargo modificada
        /// </summary>
        public decimal Siiorirec { get; set; }

        /// <summary>
        /// Fecha de operación de la factura rectificada
        /// </summary>
        public DateTime? Siiorifop { get; set; }

        /// <summary>
        /// Tipo de factura rectificada
        /// </summary>
        public string Siioritip { get; set; }

        /// <summary>
        /// Causa de exención PEN
        /// </summary>
        public string Siicasuex { get; set; }

        /// <summary>
        /// Causa de exención CAN
        /// </summary>
        public string Siicaseca { get; set; }

        /// <summary>
        /// N.Exenta
        /// </summary>
        public string Siiexenta { get; set; }

        /// <summary>
        /// Causa de no sujeta
        /// </summary>
        public int Siicanosu { get; set; }

        /// <summary>
        /// Tercero
        /// </summary>
        public bool Siitercero { get; set; }

        /// <summary>
        /// Tercero
        /// </summary>
        public int Tbtercero { get; set; }

        /// <summary>
        /// Factura inicio período devengo
        /// </summary>
        public string Siidevfra { get; set; }

        /// <summary>
        /// Fecha inicio período devengo
        /// </summary>
        public DateTime? Siidevfec { get; set; }

        /// <summary>
        /// Base de facturas del período
        /// </summary>
        public decimal Siidevbas { get; set; }

        /// <summary>
        /// Cuota de facturas del período
        /// </summary>
        public decimal Siidevcuo { get; set; }

        /// <summary>
        /// Recargo de facturas del período
        /// </summary>
        public decimal Siidevrec { get; set; }

        /// <summary>
        /// Fecha de operación de la última factura del período
        /// </summary>
        public DateTime? Siidevfop { get; set; }

        /// <summary>
        /// No identificado (F1)
        /// </summary>
        public bool Siif1noid { get; set; }
        
        /// <summary>
        /// Número de la factura rectificada, si no se usa el número de C-FACTUVEN.FACTURA (serie + numero).
        /// Útil en el caso de las facturas rectificativas simplificadas, ya que la serie y número de la factura no son correctas.
        /// </summary>
        public string Siinumder { get; set; }

        /// <summary>
        /// Serie de la factura rectificada, si se utiliza en vez de C-FACTUVEN.FACTURA (serie + numero).
        /// Útil en el caso de las facturas rectificativas simplificadas, en las que no tiene porque coincidir serie por el motivo de la rectificativa.
        /// </summary>
        public string Siiframod { get; set; }

        /// <summary>
        /// Primer número de la factura simplificada expedida.
        /// </summary>
        public string Siinumini { get; set; }
        
        /// <summary>
        /// Último número de la factura simplificada expedida.
        /// </summary>
        public string Siinumfin { get; set; }

        /// <summary>
        /// Porcentaje de retención aplicado al IRPF
        /// </summary>
        public decimal Retporcen { get; set; }

        #endregion
        #region ATRIBUTOS

        /// <summary>
        /// Holds the raw DATOSADICI text, filled only when reading from AUTOFACTUR; it stays empty
        /// for C_FACTUVEN rows.
        /// </summary>
        private string DatosAdicionalesFactura_serialized = string.Empty;
        private string NumeroDoc = string.Empty;
        private ICertificationDA DataAccess;
        private Certification_XML_Parameters Parametros;

        #endregion
        #region CONSTUCTORES

        /// <summary>
        /// Hidden so that every instance is built through the loading constructor and never lacks
        /// data access or parameters.
        /// </summary>
        private DatosFacturaRowDTO() { }

        /// <summary>
        /// Constructor del DTO.
        /// </summary>
        /// <param name="dataAccess"></param>
        /// <param name="parametros"></param>
        /// <param name="numeroDoc">numero de factura</param>
        public DatosFacturaRowDTO( ICertificationDA dataAccess, Certification_XML_Parameters parametros, string numeroDoc)
        {
            DataAccess = dataAccess;
            Parametros = parametros;
            NumeroDoc = numeroDoc;

            // Defaults go in first so that a missing row still leaves every field with a non-null
            // value (Siinumini, Siinumfin and Retporcen are not reset here and keep their own
            // initial values).
            SetDefaultValues();

            DataRow rowTabla; // Reutilizable

            // The flag chooses the source table: AUTOFACTUR is keyed by FACTURA and C_FACTUVEN by
            // NUMERO, both within the current company.
            if (parametros.TratamientoAutofactura)
            {
                // Both the company and the document number go through EscaparSql because they are
                // pasted straight into the WHERE text.
                rowTabla = GetRowCompletoTabla("GESTION", "AUTOFACTUR",
                    $"EMPRESA = '{EscaparSql(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}' AND FACTURA = '{EscaparSql(numeroDoc)}'");
                AsignarDesdeAutofactur(rowTabla);
            }
            else
            {
                rowTabla = GetRowCompletoTabla("GESTION", "C_FACTUVEN",
                    $"EMPRESA = '{EscaparSql(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}' AND NUMERO = '{EscaparSql(numeroDoc)}'");
                AsignarDesdeCFactuven(rowTabla);
            }
        }

        /// <summary>
        /// Deserializa y devuelve los datos adicionales de una factura.
        /// Solo se encuentra disponible para el tratamiento de autofacturas.
        /// </summary>
        /// <returns></returns>
        public DatosAdicionalesFactura ObtenerDatosAdicionalesFactura()
        {
            // This is called while loading an AUTOFACTUR row, so an empty DATOSADICI makes the
            // constructor throw rather than return defaults.
            if (string.IsNullOrWhiteSpace(DatosAdicionalesFactura_serialized) || !Parametros.TratamientoAutofactura) 
                throw new InvalidOperationException($"No se dispone de datos adicionales de factura para deserializar.");

            DatosAdicionalesFactura obj = new DatosAdicionalesFactura();
            return obj._Deserialize(DatosAdicionalesFactura_serialized);
        }

        #endregion
        #region FUNCIONES (PRIVADAS) - PASO DE ROW A OBJETO

        /// <summary>
        /// Escapa las comillas simples de un valor literal de SQL.
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        private static string EscaparSql(string valor)
        {
            // A null value gives an empty literal, so the filter becomes = '' rather than failing.
            // For example, O'Neil becomes O''Neil.
            return valor?.Replace("'", "''") ?? string.Empty;
        }

        /// <summary>
        /// Devuelve una row de una query sobre una tabla indicada.
        /// La row debe disponerse posteriormente, ya que no se vuelca a nada de manera automática.. esto es por la memoria.
        /// </summary>
        /// <param name="tableDatabase"></param>
        /// <param name="tableName"></param>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        private DataRow GetRowCompletoTabla(string tableDatabase, string tableName, string whereClause) 
        {
            DataTable tabla = new DataTable();
            string query = new StringBuilder()
                .Append(" SELECT * FROM ")
                .AppendLine($"{DataAccess.SQLDatabase(tableDatabase, tableName)}")
                .AppendLine($"{(string.IsNullOrWhiteSpace(whereClause) ? "" : $" WHERE {whereClause}")}")
                .ToString();

            // Only the first row is used when several match. The table is not disposed on success
            // because the returned row still belongs to it.
            if (DataAccess.SQLExec(query, ref tabla)
                && tabla is not null && tabla.Rows.Count > 0)
                return tabla.Rows[0];
            // Without a usable row the table is released here and null is returned; the Asignar
            // methods treat null as "keep defaults".
            FUNCTIONS._DisposeDatatable(tabla);
            return null;
        }

        private void SetDefaultValues()
        {
            Operacion = 0;
            Siiorimot = string.Empty;
            Siiorican = string.Empty;
            Siiorifra = string.Empty;
            Siiorifec = null;
            Siioribas = 0;
            Siioriiva = 0;
            Siiorirec = 0;
            Siiorifop = null;
            Siioritip = string.Empty;
            Siicasuex = string.Empty;
            Siicaseca = string.Empty;
            Siiexenta = string.Empty;
            Siicanosu = 0;
            Siitercero = false;
            Tbtercero = 0;
            Siidevfra = string.Empty;
            Siidevfec = null;
            Siidevbas = 0;
            Siidevcuo = 0;
            Siidevrec = 0;
            Siidevfop = null;
            Siif1noid = false;
            Siinumder = string.Empty;
            Siiframod = string.Empty;
        }

        /// <summary>
        /// Asignación desde la row de C-FACTUVEN.
        /// </summary>
        /// <param name="row"></param>
        private void AsignarDesdeCFactuven(DataRow row)
        {
            // A document not found leaves the defaults in place rather than throwing.
            if (row is null)
                return;

            // Each DBNull maps to the same empty value that SetDefaultValues uses, so a loaded row
            // and a missing row look alike to consumers.
            Operacion = row["OPERACION"] != DBNull.Value ? Convert.ToInt32(row["OPERACION"]) : 0;
            Siiorimot = row["SIIORIMOT"] != DBNull.Value ? Convert.ToString(row["SIIORIMOT"]) : string.Empty;
            Siiorican = row["SIIORICAN"] != DBNull.Value ? Convert.ToString(row["SIIORICAN"]) : string.Empty;
            Siiorifra = row["SIIORIFRA"] != DBNull.Value ? Convert.ToString(row["SIIORIFRA"]) : string.Empty;
            Siiorifec = row["SIIORIFEC"] != DBNull.Value ? Convert.ToDateTime(row["SIIORIFEC"]) : null;
            Siioribas = row["SIIORIBAS"] != DBNull.Value ? Convert.ToDecimal(row["SIIORIBAS"]) : 0;
            Siioriiva = row["SIIORIIVA"] != DBNull.Value ? Convert.ToDecimal(row["SIIORIIVA"]) : 0;
            Siiorirec = row["SIIORIREC"] != DBNull.Value ? Convert.ToDecimal(row["SIIORIREC"]) : 0;
            Siiorifop = row["SIIORIFOP"] != DBNull.Value ? Convert.ToDateTime(row["SIIORIFOP"]) : null;
            Siioritip = row["SIIORITIP"] != DBNull.Value ? Convert.ToString(row["SIIORITIP"]) : string.Empty;
            Siicasuex = row["SIICASUEX"] != DBNull.Value ? Convert.ToString(row["SIICASUEX"]) : string.Empty;
            Siicaseca = row["SIICASECA"] != DBNull.Value ? Convert.ToString(row["SIICASECA"]) : string.Empty;
            Siiexenta = row["SIIEXENTA"] != DBNull.Value ? Convert.ToString(row["SIIEXENTA"]) : string.Empty;
            Siicanosu = row["SIICANOSU"] != DBNull.Value ? Convert.ToInt32(row["SIICANOSU"]) : 0;
            Siitercero = row["SIITERCERO"] != DBNull.Value && Convert.ToBoolean(row["SIITERCERO"]);
            Tbtercero = row["TBTERCERO"] != DBNull.Value ? Convert.ToInt32(row["TBTERCERO"]) : 0;
            Siidevfra = row["SIIDEVFRA"] != DBNull.Value ? Convert.ToString(row["SIIDEVFRA"]) : string.Empty;
            Siidevfec = row["SIIDEVFEC"] != DBNull.Value ? Convert.ToDateTime(row["SIIDEVFEC"]) : null;
            Siidevbas = row["SIIDEVBAS"] != DBNull.Value ? Convert.ToDecimal(row["SIIDEVBAS"]) : 0;
            Siidevcuo = row["SIIDEVCUO"] != DBNull.Value ? Convert.ToDecimal(row["SIIDEVCUO"]) : 0;
            Siidevrec = row["SIIDEVREC"] != DBNull.Value ? Convert.ToDecimal(row["SIIDEVREC"]) : 0;
            Siidevfop = row["SIIDEVFOP"] != DBNull.Value ? Convert.ToDateTime(row["SIIDEVFOP"]) : null;
            Siif1noid = row["SIIF1NOID"] != DBNull.Value && Convert.ToBoolean(row["SIIF1NOID"]);
            Siinumder = row["SIINUMDER"] != DBNull.Value ? Convert.ToString(row["SIINUMDER"]) : string.Empty;
            Siiframod = row["SIIFRAMOD"] != DBNull.Value ? Convert.ToString(row["SIIFRAMOD"]) : string.Empty;
            Siinumini = row["SIINUMINI"] != DBNull.Value ? Convert.ToString(row["SIINUMINI"]) : string.Empty;
            Siinumfin = row["SIINUMFIN"] != DBNull.Value ? Convert.ToString(row["SIINUMFIN"]): string.Empty;
            Retporcen = row["RETPORCEN"] != DBNull.Value ? Convert.ToDecimal(row["RETPORCEN"]) : 0;
        }

        /// <summary>
        /// Asignación desde la row de Autofactur.
        /// </summary>
        /// <param name="row"></param>
        private void AsignarDesdeAutofactur(DataRow row)
        {
            if (row is null)
                return;

            Operacion = row["OPERACION"] != DBNull.Value ? Convert.ToInt32(row["OPERACION"]) : 0;
            Siinumder = row["SIINUMDER"] != DBNull.Value ? Convert.ToString(row["SIINUMDER"]) : string.Empty;
            Siiframod = row["SIIFRAMOD"] != DBNull.Value ? Convert.ToString(row["SIIFRAMOD"]) : string.Empty;
            // This is read without a DBNull check; Convert.ToString turns DBNull into an empty
            // string, which then makes ObtenerDatosAdicionalesFactura throw.
            DatosAdicionalesFactura_serialized = Convert.ToString(row["DATOSADICI"]);

            // Desserializamos
            DatosAdicionalesFactura datosAdicionales = ObtenerDatosAdicionalesFactura();

            Siicanosu = datosAdicionales._SIICausaNoSujeta;
            Siinumini = datosAdicionales._SIINumIni;
            Siinumfin = datosAdicionales._SIINumFin;
            Siiorimot = datosAdicionales._DatosRectificativa._SIIMotivo;
            Siiorifra = datosAdicionales._DatosRectificativa._SIIFactura;
            Siiorifec = datosAdicionales._DatosRectificativa._SIIFechaRecti;
            Siioribas = datosAdicionales._DatosRectificativa._SIIBase;
            Siioriiva = datosAdicionales._DatosRectificativa._SIIIVA;
            Siiorirec = datosAdicionales._DatosRectificativa._SIIRecargo;
            Siiorifop = datosAdicionales._DatosRectificativa._SIIFechaOperRecti;
            Siioritip = datosAdicionales._DatosRectificativa._SIITipo;
            // The exemption causes are stored as text from their ToString form, to match the
            // string columns read from C_FACTUVEN.
            Siicasuex = datosAdicionales._DatosExenta._SIICausaExencion.ToString();
            Siicaseca = datosAdicionales._DatosExenta._SIICausaExencionCanarias.ToString();
            Siiexenta = datosAdicionales._DatosExenta._SIIExenta;
            Siitercero = datosAdicionales._DatosGenerales._SIITercero;
            Tbtercero = datosAdicionales._DatosGenerales._TBTercero;
            Siif1noid = datosAdicionales._DatosGenerales._SIIF1NoId;
            // The cast to the interface throws InvalidCastException if _DatosDevengo does not
            // implement it.
            IDatosAdicionalesPropiedadesFacturaDevengo datosDevengo = datosAdicionales._DatosDevengo;
            Siidevfra = datosDevengo._SIIDevengoFraIni;
            Siidevfec = datosDevengo._SIIDevengoFechaIni;
            Siidevbas = datosDevengo._SIIDevengoBase;
            Siidevcuo = datosDevengo._SIIDevengoCuota;
            Siidevrec = datosDevengo._SIIDevengoRecargo;
            Siidevfop = datosDevengo._SIIDevengoFechaOper;

            // Retención
            try 
            {
                DataTable detalle = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(Convert.ToString(row["DETALLE"]));
                // Only the first detail row's porcen_ret is taken as the rate for the whole
                // invoice.
                Retporcen = detalle.Rows[0]["porcen_ret"] != DBNull.Value ? Convert.ToDecimal(detalle.Rows[0]["porcen_ret"]) : 0;
            }
            catch (Exception e) 
            {
                DataAccess.Registrar_Error(e);
            }
        }

        #endregion
    }
}
