/*
 * Holds one register row with company, year, state codes, client, numbering, totals, sent XML,
 * response, CSV, incidence text and the Encadena, Huella and Firma fields. It is loaded column by
 * column from a data row. The parameterless constructor leaves strings empty, amounts at zero, the
 * two optional dates null and Fechareg at today's date. The EstvericertEXT extension passes an
 * instance to CertificationDA, which builds its HuellaDetalle, so the data layer can be reached
 * straight from the DTO.
 */
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.Negocio.Clases;
using System;
using System.Data;

namespace gardenix.factucert.DataAccess.Dto
{
    public class EstvericerDTO
    {
        public EstvericerDTO()
        {

        }

        /// <summary>
        /// A null row keeps every default. Otherwise each listed column except GUID_ID must exist
        /// in the row's table. Integer, decimal and FECHAREG columns throw through Convert when
        /// they hold DBNull, while text columns turn DBNull into an empty string.
        /// </summary>
        public EstvericerDTO(DataRow row) : this()
        {
            if (row == null)
                return;

            this.Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
            this.Ejercicio = Convert.ToString(row["EJERCICIO"]).TrimEnd();
            this.Id_fc = Convert.ToString(row["ID_FC"]).TrimEnd();
            this.Estado = Convert.ToInt32(row["ESTADO"]);
            this.EstadoAdm = Convert.ToInt32(row["ESTADOADM"]);
            this.TipoReg = Convert.ToInt32(row["TIPOREG"]);
            this.Codigo_cli = Convert.ToString(row["CODIGO_CLI"]).TrimEnd();
            this.Nombre_cli = Convert.ToString(row["NOMBRE_CLI"]).TrimEnd();
            this.Numero = Convert.ToString(row["NUMERO"]).TrimEnd();
            this.Letra = Convert.ToString(row["LETRA"]).TrimEnd();
            this.Linea = Convert.ToInt32(row["LINEA"]);
            this.Siiframod = Convert.ToString(row["SIIFRAMOD"]).TrimEnd();
            this.Siinumder = Convert.ToString(row["SIINUMDER"]).TrimEnd();
            this.Totaldoc = Convert.ToDecimal(row["TOTALDOC"]);
            this.Divisa = Convert.ToString(row["DIVISA"]).TrimEnd();
            this.Totaldiv = Convert.ToDecimal(row["TOTALDIV"]);
            this.Modautoriz = Convert.ToString(row["MODAUTORIZ"]).TrimEnd();
            this.Modautorif = Convert.ToString(row["MODAUTORIF"]).TrimEnd();
            this.Sistema = Convert.ToInt32(row["SISTEMA"]);
            this.Territorio = Convert.ToInt32(row["TERRITORIO"]);
            this.Tipoenvio = Convert.ToInt32(row["TIPOENVIO"]);
            this.Terminal = Convert.ToString(row["TERMINAL"]).TrimEnd();
            this.Guid_emp = Convert.ToString(row["GUID_EMP"]).TrimEnd();
            this.Cif_emp = Convert.ToString(row["CIF_EMP"]).TrimEnd();
            this.Xml_ce = Convert.ToString(row["XML_CE"]).TrimEnd();
            this.Fechareg = Convert.ToDateTime(row["FECHAREG"]);
            this.Husohora = Convert.ToString(row["HUSOHORA"]).TrimEnd();
            this.Xmlresp = Convert.ToString(row["XMLRESP"]).TrimEnd();
            this.Csv = Convert.ToString(row["CSV"]).TrimEnd();
            this.Incidencia = Convert.ToString(row["INCIDENCIA"]).TrimEnd();
            // From here on the column names differ from the property names (SERIENUMFI, FECHAOPER,
            // FECHAEXPED, IMPORTETOT, TIPOFACTUR), so a rename must change both sides.
            this.NumSerieFactura = Convert.ToString(row["SERIENUMFI"]).TrimEnd();
            // The two optional dates become null on DBNull instead of throwing as FECHAREG does,
            // so a row without these dates still loads.
            this.FechaOperacion = (row["FECHAOPER"] != DBNull.Value) ? Convert.ToDateTime(row["FECHAOPER"]) : null;
            this.FechaExpedFactura = (row["FECHAEXPED"] != DBNull.Value) ? Convert.ToDateTime(row["FECHAEXPED"]) : null;
            this.CuotaTotal = Convert.ToDecimal(row["CUOTATOTAL"]);
            this.ImporteTotal = Convert.ToDecimal(row["IMPORTETOT"]);
            this.TipoFactura = Convert.ToString(row["TIPOFACTUR"]).TrimEnd();
            this.Encadena = Convert.ToString(row["ENCADENA"]).TrimEnd();
            this.Huella = Convert.ToString(row["HUELLA"]).TrimEnd();
            this.Firma = Convert.ToString(row["FIRMA"]).TrimEnd();
            // GUID_ID is the only column checked for presence. Queries that do not select it leave
            // Guid_Id as an empty string rather than failing.
            if (row.Table.Columns.Contains("GUID_ID"))
            {
                this.Guid_Id = Convert.ToString(row["GUID_ID"]).TrimEnd();
            }
        }

        public string Empresa { get; set; } = string.Empty;
        public string Ejercicio { get; set; } = string.Empty;
        public string Id_fc { get; set; } = string.Empty;
        public int Estado { get; set; }
        public int EstadoAdm { get; set; }
        public int TipoReg { get; set; }
        public string Codigo_cli { get; set; } = string.Empty;
        public string Nombre_cli { get; set; } = string.Empty;
        public string Numero { get; set; } = string.Empty;
        public string Letra { get; set; } = string.Empty;
        public int Linea { get; set; }
        public string Siiframod { get; set; } = string.Empty;
        public string Siinumder { get; set; } = string.Empty;
        public decimal Totaldoc { get; set; }
        public string Divisa { get; set; } = string.Empty;
        public decimal Totaldiv { get; set; }
        public string Modautoriz { get; set; } = string.Empty;
        public string Modautorif { get; set; } = string.Empty;
        public int Sistema { get; set; }
        public int Territorio { get; set; }
        public int Tipoenvio { get; set;}
        public string Terminal { get; set; } = string.Empty;
        public string Guid_emp { get; set; } = string.Empty;
        public string Cif_emp { get; set; } = string.Empty;
        public string Xml_ce {  get; set; } = string.Empty;
        /// <summary>
        /// The default is today's date at midnight, taken when the object is created. The row
        /// constructor always replaces it with FECHAREG.
        /// </summary>
        public DateTime Fechareg { get; set; } = DateTime.Today;
        public string Husohora { get; set; } = string.Empty;
        public string Xmlresp { get; set; } = string.Empty;
        public string Csv { get; set; } = string.Empty;
        public string Incidencia { get; set; } = string.Empty;
        public string NumSerieFactura { get; set; } = string.Empty;
        public DateTime? FechaOperacion { get; set; }
        public DateTime? FechaExpedFactura { get; set; }
        public decimal CuotaTotal { get; set; } = 0.0m;
        public decimal ImporteTotal { get; set; } = 0.0m;
        public string TipoFactura { get; set; } = string.Empty;
        public string Encadena { get; set; } = string.Empty;
        public string Huella { get; set; } = string.Empty;
        public string Firma { get; set; } = string.Empty;
        public string Guid_Id { get; set; } = string.Empty;
    }

    public static class EstvericertEXT
    {
        /// <summary>
        /// Creates a new CertificationDA on each call and returns its result unchanged. Nothing is
        /// cached, so repeated calls repeat the data access.
        /// </summary>
        public static HuellaDetalle ObtenerHuella(this EstvericerDTO registro)
        {
            var objDA = new CertificationDA();
            return objDA.ObtenerHuella(registro);
        }
    }
}
