/*
 * One row of a user-selection list, created empty or from a DataRow with SEL, USUARIO, NOMBRE,
 * EMAIL, IDUSUARIO and IDSAGE50 columns. Text values default to empty strings.
 */
using System;
using System.Data;

namespace brinoria.usuario.Clases
{
    public class UsuarioSeleccionableDTO
    {
        public Boolean Seleccionado { get; set; }
        public string Usuario { get; set; } = string.Empty;
        public string NombreUsuario { get; set; } = string.Empty;
        public string IdUsuario { get; set; } = string.Empty;
        public string IdSage50 { get; set; } = string.Empty;

        public UsuarioSeleccionableDTO()
        {
        }

        public UsuarioSeleccionableDTO(DataRow row) : this()
        {
            this.Seleccionado = Convert.ToBoolean(row["SEL"]);
            this.Usuario = Convert.ToString(row["USUARIO"]).TrimEnd();
            // The email is appended after " - " only when it is not blank, so NOMBRE "ANA  " with
            // a blank EMAIL gives "ANA". Trailing spaces are removed from the name, and both ends
            // are trimmed from the email.
            this.NombreUsuario = Convert.ToString(row["NOMBRE"]).TrimEnd()
                + (!string.IsNullOrWhiteSpace(Convert.ToString(row["EMAIL"]).Trim()) ? " - " + Convert.ToString(row["EMAIL"]).Trim() : "");
            this.IdUsuario = Convert.ToString(row["IDUSUARIO"]).TrimEnd();
            this.IdSage50 = Convert.ToString(row["IDSAGE50"]).TrimEnd();
        }
    }
}
