using System;
using System.Data;

namespace brinoria.usuario.Clases
{
    public class EmpresaMultigrupoSeleccionableDTO
    {
        public bool Seleccionado { get; set; }
        public string Usuario { get; set; } = string.Empty;
        public string CodigoGrupo { get; set; } = string.Empty;
        public string NombreGrupo { get; set; } = string.Empty;
        public string CodigoEmpresa { get; set; } = string.Empty;
        public string NombreEmpresa { get; set; } = string.Empty;

        public EmpresaMultigrupoSeleccionableDTO() { }

        /// <summary>
        /// Reads one result row by column name, so the row needs SEL, USUARIO, CODIGO,
        /// GRUPOEMPRESA, CODIGOEMPRESA and EMPRESA columns.
        /// </summary>
        public EmpresaMultigrupoSeleccionableDTO(DataRow row) : this()
        {
            // Convert.ToBoolean accepts bool, numbers (nonzero is true) or "True"/"False" text;
            // DBNull throws InvalidCastException.
            Seleccionado = Convert.ToBoolean(row["SEL"]);
            // DBNull becomes an empty string and TrimEnd drops trailing spaces, so "ADMIN   " is
            // stored as "ADMIN".
            this.Usuario = Convert.ToString(row["USUARIO"]).TrimEnd();
            CodigoGrupo = Convert.ToString(row["CODIGO"]).TrimEnd();
            NombreGrupo = Convert.ToString(row["GRUPOEMPRESA"]).TrimEnd();
            CodigoEmpresa = Convert.ToString(row["CODIGOEMPRESA"]).TrimEnd();
            NombreEmpresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
        }
    }
}
