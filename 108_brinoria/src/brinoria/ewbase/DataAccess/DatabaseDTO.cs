/*
 * Describes one database taking part in the config comparison: its logical name, the physical
 * database name, and whether it has a config table.
 */
using System;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public class DatabaseDTO
    {
        public DatabaseDTO()
        {

        }
        public DatabaseDTO(string nombre, string conexion, bool config)
        {
            Nombre = nombre;
            Conexion = conexion;
            Config = config;
        }

        /// <summary>
        /// Expects the NOMBRE, CONEXION and CONFIG columns produced by CollationDA's connection
        /// queries. CONFIG must be convertible to bool.
        /// </summary>
        public DatabaseDTO(DataRow row)
        {
            Nombre = Convert.ToString(row["NOMBRE"]).TrimEnd();
            Conexion = Convert.ToString(row["CONEXION"]).TrimEnd();
            Config = Convert.ToBoolean(row["CONFIG"]);
        }

        public string Nombre { get; set; } = "";
        public string Conexion { get; set; } = "";
        public bool Config { get; set; }
    }
}
