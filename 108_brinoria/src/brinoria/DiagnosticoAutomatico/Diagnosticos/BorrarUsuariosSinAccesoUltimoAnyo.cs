/*
 * Deletes the users whose every recorded last connection, across all company groups, is more than
 * a year old. It builds one GrupoEmpresaItem per common database and gathers each group's users
 * once per code, leaving out SUPERVISOR. It then groups the rows of all groups by code and passes
 * the selected codes to BorrarUsuariosMultigrupo, whose result chooses Mensaje.
 */
using brinoria.ewbase;
using brinoria.usuario.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class BorrarUsuariosSinAccesoUltimoAnyo : AccionCorrectoraBorradoUsuarios
    {
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea borrar los usuarios que no han accedido a Sage 50 en el último año?";
        private static readonly string descripcion = "Acción correctora que elimina los usuarios que no han accedido en el último año del grupo actual";

        public BorrarUsuariosSinAccesoUltimoAnyo() : base(automatica, pregunta, descripcion) {}


        public override void Execute()
        {
            List<GrupoEmpresaItem> grupos = new List<GrupoEmpresaItem>();
            List<string>lstComunes= GrupoEmpresa._DbComunesRealTodosGrupos();
            // With no groups, nothing is selected and BorrarUsuariosMultigrupo returns true, so
            // the message still reports success.
            if(lstComunes.Any())
            {
                lstComunes.ForEach(delegate (string grp)
                {
                    grupos.Add(new GrupoEmpresaItem(grp));
                });
            }

            List<UsuarioItem> listaUsuariosPorGrupoUnion = new List<UsuarioItem>();
            foreach(GrupoEmpresaItem grupo in grupos)
            {
                List<UsuarioItem> listaUsuariosAux = new List<UsuarioItem>();
                //Eliminamos duplicidades
                foreach(UsuarioItem u in grupo.ObtenerUsuarios())
                {
                    // Keeps the first item for each code within one group, so a user counts once
                    // per group.
                    if(listaUsuariosAux.FirstOrDefault(usuario => usuario.Codigo.Equals(u.Codigo)) == null)
                    {
                        listaUsuariosAux.Add(u);
                    }
                }
                //Excluimos el usuario SUPERVISOR
                listaUsuariosAux = listaUsuariosAux.Except(listaUsuariosAux.Where(u => u.Codigo.Equals("SUPERVISOR"))).ToList();

                listaUsuariosPorGrupoUnion.AddRange(listaUsuariosAux);
            }
            listaUsuariosPorGrupoUnion = listaUsuariosPorGrupoUnion.OrderBy(u => u.Nombre).ToList();
            var listaUsuariosAgrupadaPorCodigo = listaUsuariosPorGrupoUnion
                                                   .GroupBy(u => new { u.Codigo })
                                                   .Select(ug => new { ug.Key.Codigo, lstUsuarioItem = ug.ToList() });

            List<string> listaCodigosUsuario = new List<string>();
            foreach(var usuario in listaUsuariosAgrupadaPorCodigo)
            {
                // A code is chosen only if each of its rows has a date earlier than one year
                // before today, and a null date keeps the user. Example: last connections 14 and 2
                // months ago in two groups keep the user.
                if(usuario.lstUsuarioItem.All(u => u.FechaUltimaConexion != null && u.FechaUltimaConexion < DateTime.Today.AddYears(-1)))
                {
                    // Every item in a group shares the code, so First gives the group key.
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
