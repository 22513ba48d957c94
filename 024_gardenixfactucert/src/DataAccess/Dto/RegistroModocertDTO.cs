/*
 * Holds one row of a document record: GUID, user, company, year, number, date, client, currency,
 * totals, detail and carriage text, system, territory and certificate type, state, Firma with the
 * current and previous Huella, time zone, the Siiframod and Siinumder fields, operation, extra
 * data, QR text, terminal, send type and Datosmod. It can be built empty or from a data row. The
 * row constructor has no null check and no optional columns, so the query that feeds it must
 * select every column it reads.
 */
using gardenix.factucert.Negocio.Enums;
using System;
using System.Data;

namespace gardenix.factucert.DataAccess.Dto
{
    public class RegistroModocertDTO
    {
        public bool Modanula { get; set; }
        public int Modificado { get; set; }
        public decimal Totaldoc { get; set; }
        public decimal Totaldiv { get; set; }
        public int Sistema { get; set; }
        public int Territorio { get; set; }
        public int Tipo_cert { get; set; }
        public int Estado { get; set; }
        public DateTime? Hora { get; set; }
        public int Operacion { get; set; }
        public int Tipoenvio { get; set; }
        public string Guid_Id { get; set; } = string.Empty;
        public string Usuario { get; set; } = string.Empty;
        public string Empresa { get; set; } = string.Empty;
        public string Ejercicio { get; set; } = string.Empty;
        public string Numero { get; set; } = string.Empty;
        /// <summary>
        /// Fecha defaults to DateTime.Now including the time of day, unlike the date-only Today
        /// defaults used in EstvericerDTO and EventosDTO.
        /// </summary>
        public DateTime Fecha { get; set; } = DateTime.Now;
        public string Cliente { get; set; } = string.Empty;
        public string Nombre_cli { get; set; } = string.Empty;
        public string Divisa { get; set; } = string.Empty;
        public string Detalle { get; set; } = string.Empty;
        public string Portes { get; set; } = string.Empty;
        public string Firma { get; set; } = string.Empty;
        public string Huella { get; set; } = string.Empty;
        public string Huella_ant { get; set; } = string.Empty;
        public string HusoHora { get; set; } = string.Empty;
        public string Idfcfactu { get; set; } = string.Empty;
        public string Siiframod { get; set; } = string.Empty;
        public string Siinumder { get; set; } = string.Empty;
        public string Datosadici { get; set; } = string.Empty;
        public string QR_verifac { get; set; } = string.Empty;
        public string Terminal { get; set; } = string.Empty;
        public string Datosmod { get; set; } = string.Empty;

        public RegistroModocertDTO()
        {

        }

        /// <summary>
        /// A null dtRow throws at the first indexer access. A DBNull in any integer, decimal,
        /// boolean or FECHA column throws from Convert, while text columns turn DBNull into an
        /// empty string.
        /// </summary>
        public RegistroModocertDTO(DataRow dtRow)
        {
            this.Guid_Id = Convert.ToString(dtRow["GUID_ID"]).TrimEnd();
            this.Usuario = Convert.ToString(dtRow["USUARIO"]).TrimEnd();
            this.Empresa = Convert.ToString(dtRow["EMPRESA"]).TrimEnd();
            this.Ejercicio = Convert.ToString(dtRow["EJERCICIO"]).TrimEnd();
            this.Numero = Convert.ToString(dtRow["NUMERO"]).TrimEnd();
            // Convert.ToBoolean takes a bit or boolean value, or a number where any non-zero value
            // is true. A text value must read True or False in any letter case, or it throws.
            this.Modanula = Convert.ToBoolean(dtRow["MODANULA"]);
            this.Modificado = Convert.ToInt32(dtRow["MODIFICADO"]);       
            this.Fecha = Convert.ToDateTime(dtRow["FECHA"]);              
            this.Cliente = Convert.ToString(dtRow["CLIENTE"]).TrimEnd();
            this.Nombre_cli = Convert.ToString(dtRow["NOMBRE_CLI"]).TrimEnd();
            this.Divisa = Convert.ToString(dtRow["DIVISA"]).TrimEnd();
            this.Totaldoc = Convert.ToDecimal(dtRow["TOTALDOC"]);         
            this.Totaldiv = Convert.ToDecimal(dtRow["TOTALDIV"]);         
            this.Detalle = Convert.ToString(dtRow["DETALLE"]).TrimEnd();
            this.Portes = Convert.ToString(dtRow["PORTES"]).TrimEnd();
            this.Sistema = Convert.ToInt32(dtRow["SISTEMA"]);             
            this.Territorio = Convert.ToInt32(dtRow["TERRITORIO"]);       
            this.Tipo_cert = Convert.ToInt32(dtRow["TIPO_CERT"]);         
            this.Firma = Convert.ToString(dtRow["FIRMA"]).TrimEnd();
            this.Huella = Convert.ToString(dtRow["HUELLA"]).TrimEnd();
            this.Estado = Convert.ToInt32(dtRow["ESTADO"]);               
            this.Huella_ant = Convert.ToString(dtRow["HUELLA_ANT"]).TrimEnd();
            // HORA is the only non-text column that tolerates DBNull, which it maps to a null Hora
            // instead of throwing.
            this.Hora = dtRow["HORA"] == DBNull.Value ? null : Convert.ToDateTime(dtRow["HORA"]);                    
            this.HusoHora = Convert.ToString(dtRow["HUSOHORA"]).TrimEnd();
            this.Idfcfactu = Convert.ToString(dtRow["IDFCFACTU"]).TrimEnd();
            this.Siiframod = Convert.ToString(dtRow["SIIFRAMOD"]).TrimEnd();
            this.Siinumder = Convert.ToString(dtRow["SIINUMDER"]).TrimEnd();
            this.Operacion = Convert.ToInt32(dtRow["OPERACION"]);         
            this.Datosadici = Convert.ToString(dtRow["DATOSADICI"]).TrimEnd();
            this.QR_verifac = Convert.ToString(dtRow["QR_VERIFAC"]).TrimEnd();
            this.Terminal = Convert.ToString(dtRow["TERMINAL"]).TrimEnd();
            this.Tipoenvio = Convert.ToInt32(dtRow["TIPOENVIO"]);         
            this.Datosmod = Convert.ToString(dtRow["DATOSMOD"]).TrimEnd();
        }
    }
}
