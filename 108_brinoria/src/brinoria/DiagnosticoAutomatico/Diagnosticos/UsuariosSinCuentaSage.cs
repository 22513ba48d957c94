/*
 * Flags Sage 50 users who appear linked to a cloud identity but have no email recorded, and offers
 * BorrarUsuariosSinCuentaSage to correct them. Usage rows from all groups are grouped per user
 * code, and each user is tested across all of its rows. A single Error or Correcto result is
 * returned.
 */
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class UsuariosSinCuentaSage : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Usuarios de Sage 50 sin Cuenta Sage asociada";
        private static string descripcion = "Comprueba si existen usuarios en Sage 50 que no han asociado una Cuenta Sage.";

        public UsuariosSinCuentaSage() : base(categoria, nombre, descripcion)
        {
            //Nada que inicializar
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var db = new DatosUsoUsuariosDA();
            // Rows are sorted by Nombre before grouping by Codigo, so flagged codes follow the
            // name order of each user's rows.
            var allUsers = db.ObtenerDatosDeUsoSobreUsuariosMultigrupo().OrderBy(u => u.Nombre).ToList().GroupBy(u => new { u.Codigo }).Select(ug => new { codigo = ug.Key.Codigo, rows = ug.ToList() });

            List<string> usuariosSinCuentaSage = new List<string>();

            foreach (var usuario in allUsers)
            {
                // A user is flagged only if every one of its rows has a non-blank IdUsuario,
                // CloudId true, SinCuenta false and a blank Email. A user with two rows where one
                // has an Email is not flagged.
                if (usuario.rows.All(u => !string.IsNullOrWhiteSpace(u.IdUsuario) && u.CloudId.Equals(true) && u.SinCuenta.Equals(false) && string.IsNullOrWhiteSpace(u.Email)))
                {
                    // The first row's Codigo equals the group key, since rows are grouped by it.
                    usuariosSinCuentaSage.Add(usuario.rows.First().Codigo);
                }
            }

            if (usuariosSinCuentaSage.Count > 0)
            {
                var mensaje = "";
                var usuarios = string.Join(",", usuariosSinCuentaSage);
                // The prefix switches to plural when more than one user is found, followed by the
                // comma-joined codes.
                mensaje += usuariosSinCuentaSage.Count > 1 ? "Usuarios sin Cuenta Sage: " : "Usuario sin Cuenta Sage: ";
                mensaje += usuarios;
                var error = GetResultadoPreconfigurado();
                error.Resultado = TipoResultadoPruebaDiagnostica.Error;
                error.Descripcion = mensaje;
                error.AccionCorrectora = new BorrarUsuariosSinCuentaSage();
                return new List<IResultadoPruebaDiagnostica>() { error };
            }
            else
            {
                var noExistenGruposNoAccesibles = GetResultadoPreconfigurado();
                noExistenGruposNoAccesibles.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                noExistenGruposNoAccesibles.Descripcion = "No se han detectado usuarios unificados sin Cuenta Sage";
                return new List<IResultadoPruebaDiagnostica>() { noExistenGruposNoAccesibles };
            }
        }
    }
}
