/*
 * Deletes the users that, in the usage data of all company groups, have no unified id, CloudId
 * false and SinCuenta false. The rows are grouped by user code, and a code is selected only when
 * each of its rows meets the three conditions. The codes and groups go to
 * BorrarUsuariosMultigrupo, and its result chooses Mensaje.
 */
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.usuario.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class BorrarUsuariosSinUnificar : AccionCorrectoraBorradoUsuarios
    {
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea borrar los usuarios que no han sido unificados?";
        private static readonly string descripcion = "Acción correctora que elimina los usuarios que no han pasado el proceso de unificación de usuarios";

        public BorrarUsuariosSinUnificar() : base(automatica, pregunta, descripcion) {}


        public override void Execute()
        {
            List<GrupoEmpresaItem> grupos = new List<GrupoEmpresaItem>();
            List<string>lstComunes=GrupoEmpresa._DbComunesRealTodosGrupos();
            // An empty list leaves grupos empty, and BorrarUsuariosMultigrupo then returns true
            // without deleting anything.
            if(lstComunes.Any())
            {
                lstComunes.ForEach(delegate (string grp)
                {
                    grupos.Add(new GrupoEmpresaItem(grp));
                });
            }

            var usuariosPorCriterio = this.ObtenerDatosDeUsoSobreUsuariosMultigrupo().ToList().OrderBy(u => u.Nombre).ToList()
                                                        .GroupBy(u => new { u.Codigo })
                                                        .Select(ug => new { ug.Key.Codigo, lstUsuarioItem = ug.ToList() });


            List<string> listaCodigosUsuario = new List<string>();
            foreach(var usuario in usuariosPorCriterio)
            {
                // Example: a user with a blank IdUsuario in one group but an id in another is
                // kept, since All fails on the second row.
                if(usuario.lstUsuarioItem.All(u => string.IsNullOrWhiteSpace(u.IdUsuario) && u.CloudId.Equals(false) && u.SinCuenta.Equals(false)))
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
