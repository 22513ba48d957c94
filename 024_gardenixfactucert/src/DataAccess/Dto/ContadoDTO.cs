/*
 * Holds a party's tax ID, name, address, phone, country and email as text. An instance is either
 * left empty or filled from a data row, with each column value copied and its trailing whitespace
 * trimmed.
 */
using System;
using System.Data;

namespace gardenix.factucert.DataAccess.Dto
{
    public class ContadoDTO
    {
        public string Cif { get; set; } = string.Empty;
        public string Nombre { get; set; } = string.Empty;
        public string Direccion { get; set; } = string.Empty;
        public string Poblacion { get; set; } = string.Empty;
        public string CodigoPostal { get; set; } = string.Empty;
        public string Provincia { get; set; } = string.Empty;
        public string Telefono { get; set; } = string.Empty;
        public string Pais { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;

        public ContadoDTO()
        {

        }


        /// <summary>
        /// A null row leaves every property at its empty-string default. Any of the nine named
        /// columns missing from the row's table makes the indexer throw. A DBNull value turns into
        /// an empty string through ToString.
        /// </summary>
        public ContadoDTO(DataRow row)
        {
            if (row == null)
                return;

            if (row["CIF"] != null) this.Cif = row["CIF"].ToString().TrimEnd();
            if (row["NOMBRE"] != null) this.Nombre = row["NOMBRE"].ToString().TrimEnd();
            if (row["DIRECCION"] != null) this.Direccion = row["DIRECCION"].ToString().TrimEnd();
            if (row["POBLACION"] != null) this.Poblacion = row["POBLACION"].ToString().TrimEnd();
            // The column names match the properties except CODPOST, which feeds CodigoPostal, so
            // renaming either side needs both changed.
            if (row["CODPOST"] != null) this.CodigoPostal = row["CODPOST"].ToString().TrimEnd();
            if (row["PROVINCIA"] != null) this.Provincia = row["PROVINCIA"].ToString().TrimEnd();
            if (row["TELEFONO"] != null) this.Telefono = row["TELEFONO"].ToString().TrimEnd();
            if (row["PAIS"] != null) this.Pais = row["PAIS"].ToString().TrimEnd();
            if (row["EMAIL"] != null) this.Email = row["EMAIL"].ToString().TrimEnd();
        }
    }
}
