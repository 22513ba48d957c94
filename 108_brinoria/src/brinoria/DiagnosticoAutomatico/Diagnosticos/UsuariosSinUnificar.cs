/*
 * Flags Sage 50 users who have not been unified, and offers BorrarUsuariosSinUnificar to correct
 * them. Usage rows from all groups are grouped by user code, and the codes that pass the test are
 * collected. It returns one Error listing them, or one Correcto result when none are found.
 */
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class UsuariosSinUnificar : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Usuarios de Sage 50 sin unificar";
        private static string descripcion = "Comprueba si existen usuarios en Sage 50 que no han realizado la unificación de usuarios.";

        public UsuariosSinUnificar() : base(categoria, nombre, descripcion)
        {
            //Nada que inicializar
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var db = new DatosUsoUsuariosDA();
            // Sorted by Nombre and then grouped by Codigo, so reported codes follow the name order
            // of each user's rows.
            var allUsers = db.ObtenerDatosDeUsoSobreUsuariosMultigrupo().OrderBy(u => u.Nombre).ToList().GroupBy(u => new { u.Codigo }).Select(ug => new { codigo = ug.Key.Codigo, rows = ug.ToList() });

            List<string> usuariosSinUnificar = new List<string>();

            foreach (var usuario in allUsers)
            {
                // The test must hold for every row of the user. A single row with an IdUsuario,
                // CloudId true or SinCuenta true keeps the user off the list.
                if (usuario.rows.All(u => string.IsNullOrWhiteSpace(u.IdUsuario) && u.CloudId.Equals(false) && u.SinCuenta.Equals(false)))
                {
                    // The first row's Codigo equals the group key, since rows are grouped by it.
                    usuariosSinUnificar.Add(usuario.rows.First().Codigo);
                }
            }

            if (usuariosSinUnificar.Count > 0)
            {
                var mensaje = "";
                var usuarios = string.Join(",", usuariosSinUnificar);
                // The prefix switches to plural when more than one user is found, e.g. two codes
                // give 'Usuarios no unificados: ' followed by both codes joined with a comma.
                mensaje += usuariosSinUnificar.Count > 1 ? "Usuarios no unificados: " : "Usuario no unificado: ";
                mensaje += usuarios;
                var error = GetResultadoPreconfigurado();
                error.Resultado = TipoResultadoPruebaDiagnostica.Error;
                error.Descripcion = mensaje;
                error.AccionCorrectora = new BorrarUsuariosSinUnificar();
                return new List<IResultadoPruebaDiagnostica>() { error };
            }
            else
            {
                var noExistenGruposNoAccesibles = GetResultadoPreconfigurado();
                noExistenGruposNoAccesibles.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                noExistenGruposNoAccesibles.Descripcion = "Todos los usuarios estan unificados";
                return new List<IResultadoPruebaDiagnostica>() { noExistenGruposNoAccesibles };
            }
        }
    }
}
