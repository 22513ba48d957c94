/*
 * Deletes the users that, in the usage data of all company groups, have a unified id and CloudId
 * set but no email, with SinCuenta false. Rows are grouped by user code, and a code is chosen only
 * if each of its rows meets all four conditions. The chosen codes go with the groups to
 * BorrarUsuariosMultigrupo, whose result chooses Mensaje.
 */
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.usuario.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class BorrarUsuariosSinCuentaSage : AccionCorrectoraBorradoUsuarios
    {
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea borrar los usuarios que no tienen Cuenta Sage asociada?";
        private static readonly string descripcion = "Acción correctora que elimina los usuarios que no tienen una Cuenta Sage asociada";

        public BorrarUsuariosSinCuentaSage() : base(automatica, pregunta, descripcion) {}


        public override void Execute()
        {
            List<GrupoEmpresaItem> grupos = new List<GrupoEmpresaItem>();
            List<string>lstComunes = GrupoEmpresa._DbComunesRealTodosGrupos();
            if(lstComunes.Any())
            {
                lstComunes.ForEach(delegate (string grp)
                {
                    grupos.Add(new GrupoEmpresaItem(grp));
                });
            }
            // Sorting by Nombre only orders the groups. The grouping key compares Codigo by value,
            // so one user's rows from several company groups fall in one group.
            var usuariosPorCriterio = this.ObtenerDatosDeUsoSobreUsuariosMultigrupo().ToList().OrderBy(u => u.Nombre).ToList()
                                                        .GroupBy(u => new { u.Codigo })
                                                        .Select(ug => new { ug.Key.Codigo, lstUsuarioItem = ug.ToList() });

            List<string> listaCodigosUsuario = new List<string>();
            foreach(var usuario in usuariosPorCriterio)
            {
                // Example: a code with one row that has an email is kept, even if its other rows
                // match.
                if(usuario.lstUsuarioItem.All(u => !string.IsNullOrWhiteSpace(u.IdUsuario) && u.CloudId.Equals(true) && u.SinCuenta.Equals(false) && string.IsNullOrWhiteSpace(u.Email)))
                {
                    listaCodigosUsuario.Add(usuario.lstUsuarioItem.First().Codigo);
                }
            }

            if(this.BorrarUsuariosMultigrupo(grupos, listaCodigosUsuario))
            {
                Mensaje = "Proceso completado correctamente.";
            }
            else
            {
                Mensaje = "Proceso completado con errores";
            }

        }
    }
}
