/*
 * Reports users who have not connected for over a year in any company group. It gathers users from
 * every group that _DbComunesRealTodosGrupos returns, keeping one entry per code within each group
 * and dropping SUPERVISOR. Users are then grouped by code across groups, and a code is flagged
 * only if every one of its occurrences has a last connection older than a year. A single Error
 * result lists the flagged codes and carries BorrarUsuariosSinAccesoUltimoAnyo as its corrective
 * action. Otherwise a single Correcto result is returned.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.tools;
using brinoria.usuario.Clases;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class UsuariosSinAccesoUltimoAnyo : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Usuarios de Sage 50 sin acceso en más de un año";
        private static string descripcion = "Comprueba si existen usuarios en Sage 50 que no han accedido en más de un año.";

        public UsuariosSinAccesoUltimoAnyo() :
            base(categoria, nombre, descripcion)
        {
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            List<GrupoEmpresaItem> grupos = new List<GrupoEmpresaItem>();
            List<string> comus = brinoria.ewbase.GrupoEmpresa._DbComunesRealTodosGrupos();
            if (comus.Any())
            {
                comus.ForEach(grp => grupos.Add(new GrupoEmpresaItem(grp)));
            }

            List<UsuarioItem> usuariosTemp = new List<UsuarioItem>();

            foreach (GrupoEmpresaItem grupo in grupos)
            {
                List<UsuarioItem> usuariosPorGrupo = new List<UsuarioItem>();

                foreach (UsuarioItem usuario in grupo.ObtenerUsuarios())
                {
                    // Within one group only the first user with a given code is kept, so repeats
                    // there count once.
                    var usuarioEncontrado = usuariosPorGrupo.FirstOrDefault(u => u.Codigo.Equals(usuario.Codigo));
                    if (usuarioEncontrado == null)
                    {
                        usuariosPorGrupo.Add(usuario);
                    }
                }

                // Quitamos de la lista el usuario Supervisor
                usuariosPorGrupo = usuariosPorGrupo.Except(usuariosPorGrupo.Where(u => u.Codigo.Equals("SUPERVISOR"))).ToList();

                // Añadimos list a la lista principal
                usuariosTemp.AddRange(usuariosPorGrupo);
            }

            // The sort by Nombre sets the order of the codes in the message, because grouping
            // keeps first-occurrence order.
            List<UsuarioItem> usuariosSinDuplicados = usuariosTemp.OrderBy(u => u.Nombre).ToList();
            var agrupados = (from u in usuariosSinDuplicados
                             group u by new { u.Codigo }
                into ug
                             select new { ug.Key.Codigo, rows = ug.ToList() }).ToList();

            List<string> usuariosCandidatos = new List<string>();
            foreach (var fila in agrupados)
            {
                // A user found in several groups is flagged only if it is stale in all of them.
                // For example, last connections 400 and 10 days ago leave the user unflagged. The
                // comparison is strict against today minus one year.
                if (fila.rows.All(u => u.FechaUltimaConexion < System.DateTime.Today.AddYears(-1)))
                {
                    usuariosCandidatos.Add(fila.rows.First().Codigo);
                }
            }

            if (usuariosCandidatos.Count > 0)
            {
                string msg = "";

                string usuariosConcatenados = string.Join(",", usuariosCandidatos);
                // The wording is singular or plural depending on the count, and codes are joined
                // by commas without spaces.
                msg += (usuariosCandidatos.Count > 1 ? "Los usuarios " + usuariosConcatenados + " no han " : "El usuario " + usuariosConcatenados + " no ha ");
                msg += " accedido a Sage 50 en el último año ";

                var resultado = GetResultadoPreconfigurado();
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Error;
                resultado.Descripcion = msg;
                resultado.AccionCorrectora = new BorrarUsuariosSinAccesoUltimoAnyo();
                return new List<IResultadoPruebaDiagnostica>() { resultado };
            }
            else
            {
                var resultado = GetResultadoPreconfigurado();
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resultado.Descripcion = "Todos los usuarios han accedido en el último año";
                return new List<IResultadoPruebaDiagnostica>() { resultado };
            }
        }

    }
}
