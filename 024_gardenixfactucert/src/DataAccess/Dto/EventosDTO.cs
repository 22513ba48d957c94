/*
 * Holds one event record with the user, company, terminal, event type and detail, the Nif_si,
 * Id_si, Version_si and Numero_si identification fields, the Encadena, Huella and Firma values,
 * the XML and two GUIDs. An instance can be built empty, from a data row, or from a GUID. In the
 * GUID case CertificationDA writes the found values into the new instance in place.
 */
using System;
using System.Data;

namespace gardenix.factucert.DataAccess.Dto
{
    public class EventosDTO
    {
        public int Linea { get; set; }
        public string Usuario { get; set; } = string.Empty;
        public string Empresa { get; set; } = string.Empty;
        public string Cif_emp { get; set; } = string.Empty;
        public DateTime Fechareg { get; set; } = DateTime.Today.Date;
        public string Husohora { get; set; } = string.Empty;
        public string Guid_emp { get; set; } = string.Empty;
        public string Ejercicio { get; set; } = string.Empty;
        public int Tipoenvio { get; set; }
        public string Terminal { get; set; } = string.Empty;
        public string Tipoevento { get; set; } = string.Empty;
        public string Detalle { get; set; } = string.Empty;
        public string Nif_si { get; set; } = string.Empty;
        public string Id_si { get; set; } = string.Empty;
        public string Version_si { get; set; } = string.Empty;
        public string Numero_si { get; set; } = string.Empty;
        public string Encadena { get; set; } = string.Empty;
        public string Huella { get; set; } = string.Empty;
        public string Firma { get; set; } = string.Empty;
        public string Xml { get; set; } = string.Empty;
        public string Guid_reg { get; set; } = string.Empty;
        public string Guid_Id { get; set; } = string.Empty;


        public EventosDTO()
        {

        }

        /// <summary>
        /// A null row keeps the defaults. Otherwise all listed columns must exist, including
        /// GUID_ID and GUID_REG, which EstvericerDTO treats as optional.
        /// </summary>
        public EventosDTO(DataRow row) : this()
        {
            if (row == null)
                return;

            this.Usuario = Convert.ToString(row["USUARIO"]).TrimEnd();
            this.Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
            this.Cif_emp = Convert.ToString(row["CIF_EMP"]).TrimEnd();
            // LINEA and TIPOENVIO go through Convert.ToInt16, so a stored value outside
            // -32768..32767 throws OverflowException even though both properties are int. A DBNull
            // in either column throws as well.
            this.Linea = Convert.ToInt16(row["LINEA"]);
            // A DBNull in FECHAREG makes Convert.ToDateTime throw, and in that case the default
            // date is never replaced.
            this.Fechareg = Convert.ToDateTime(row["FECHAREG"]);
            this.Husohora = Convert.ToString(row["HUSOHORA"]).TrimEnd();
            this.Guid_emp = Convert.ToString(row["GUID_EMP"]).TrimEnd();
            this.Ejercicio = Convert.ToString(row["EJERCICIO"]).TrimEnd();
            this.Tipoenvio = Convert.ToInt16(row["TIPOENVIO"]);
            this.Terminal = Convert.ToString(row["TERMINAL"]).TrimEnd();
            this.Tipoevento = Convert.ToString(row["TIPOEVENTO"]).TrimEnd();
            this.Detalle = Convert.ToString(row["DETALLE"]).TrimEnd();
            this.Nif_si = Convert.ToString(row["NIF_SI"]).TrimEnd();
            this.Id_si = Convert.ToString(row["ID_SI"]).TrimEnd();
            this.Version_si = Convert.ToString(row["VERSION_SI"]).TrimEnd();
            this.Numero_si = Convert.ToString(row["NUMERO_SI"]).TrimEnd();
            this.Encadena = Convert.ToString(row["ENCADENA"]).TrimEnd();
            this.Huella = Convert.ToString(row["HUELLA"]).TrimEnd();
            this.Firma = Convert.ToString(row["FIRMA"]).TrimEnd();
            this.Xml = Convert.ToString(row["XML"]).TrimEnd();
            this.Guid_Id = Convert.ToString(row["GUID_ID"]).TrimEnd();
            this.Guid_reg = Convert.ToString(row["GUID_REG"]).TrimEnd();
        }

        /// <summary>
        /// Does not chain to this(), but the property initializers still run first. CertificationDA
        /// then fills this same instance, so any property it does not set keeps its empty or today
        /// default.
        /// </summary>
        public EventosDTO(string tcGuid_Id)
        {
            var objDA = new DataAccess.Clases.CertificationDA();

            objDA.ObtenerRegistroEventoPorGuid(tcGuid_Id, this);
        }
    }
}
