/*
 * Builds the same four-level access tree as the company view, but grouped by user: a root node,
 * one node per company group, the distinct users of each group, and every company of the group
 * under each user. Level methods are deferred iterators and read the Negocio objects of the parent
 * and grandparent nodes, so each level must be given a node produced by the previous one. Company
 * icons show whether the user has access to that company. Context menus appear only beneath the
 * current group.
 */
using brinoria.ewbase;
using brinoria.usuario.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.usuario.Clases {
public class ArbolAgrupadoPorUsuarioBU : IGestorArbolAccesos {
        public INodoArbolAccesos ObtenerNodoNivel0() {
            return new NodoArbolAccesos(null, 0, "Centro de usuarios", "root", CentroUsuarios.TipoDeNodo.Ninguno, CentroUsuarios.ModoAgrupacion.Usuario);
        }
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel1(INodoArbolAccesos parent) {
            string grupoActual = GrupoEmpresa._CodigoGrupoActual();
            List<string> dbComunesGrupos = GrupoEmpresa._DbComunesRealTodosGrupos();
            List<GrupoEmpresaItem> lstGruposItem = new List<GrupoEmpresaItem>();
            if (dbComunesGrupos.Any())
                dbComunesGrupos.ForEach(grp => { lstGruposItem.Add(new GrupoEmpresaItem(grp)); });
            foreach (var grupo in lstGruposItem) {
                NodoArbolAccesos nodo = new NodoArbolAccesos(parent, 1, grupo.ToString(), "company", CentroUsuarios.TipoDeNodo.Grupo, CentroUsuarios.ModoAgrupacion.Usuario) {
                    Negocio = grupo,
                    Activo = (grupo.Codigo.Equals(grupoActual))
                };
                if (nodo.Activo) nodo.Nombre += " (grupo actual)";
                yield return nodo;
            }
        }
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel2(INodoArbolAccesos parent) {
            GrupoEmpresaItem grupoParent = parent.Negocio as GrupoEmpresaItem;
            // The user query can return a user more than once, so rows are grouped by code; the
            // anonymous-type key compares by value. Example: rows U1, U1, U2 give two nodes, U1
            // built from its first row, in order of first appearance.
            var lstUsuarios =
                grupoParent.ObtenerUsuariosPorGrupo(grupoParent.Codigo)
                .GroupBy(u => new { codigo = u.Codigo })
                .Select(ug => new { codigo = ug.Key.codigo, rows = ug.ToList() });
            foreach (var grupoUsuario in lstUsuarios) {
                UsuarioItem usuario = grupoUsuario.rows.First();
                string imagen = "usuario"; // en este modo siempre tendremos acceso, pues siempre nos muestra los grupos que podemos ver
                var nodo = new NodoArbolAccesos(parent, 2, usuario.Nombre, imagen, CentroUsuarios.TipoDeNodo.Usuario, CentroUsuarios.ModoAgrupacion.Usuario) {
                    Negocio = usuario,
                    Activo = (brinoria.usuario.Usuario._This._Codigo.Equals(usuario.Codigo))
                };
                // Users get the user menu only when their group node is the current group;
                // otherwise they keep the constructor's no-menu default.
                if (parent.Activo) nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Usuario);
                yield return nodo;
            }
        }
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel3(INodoArbolAccesos parent) {
            // Expects the parent to be a level-2 user node whose parent is a level-1 group node;
            // other shapes give null references that fail during enumeration.
            GrupoEmpresaItem grupoParent = parent.Parent.Negocio as GrupoEmpresaItem;
            bool grupoActivo = parent.Parent.Activo;
            UsuarioItem usuarioParent = parent.Negocio as UsuarioItem;

            // Every company of the group is listed under every user, including companies the user
            // cannot access.
            IEnumerable<EmpresaItem> lstEmpresas = grupoParent.ObtenerEmpresas();
            foreach (EmpresaItem empresa in lstEmpresas) {
                // An access level above 0 for this company and user shows the normal icon; 0 or
                // less shows the denied icon.
                string imagen = (grupoParent.ObtenerNivelAcceso(empresa.Codigo, usuarioParent.Codigo) > 0) ? "empresa" : "empresadenegado";
                NodoArbolAccesos nodo = new NodoArbolAccesos(parent, 3, empresa.ToString(), imagen, CentroUsuarios.TipoDeNodo.Empresa, CentroUsuarios.ModoAgrupacion.Usuario) {
                    Negocio = empresa,
                    Activo = false
                };
                if (grupoActivo) nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Empresa);
                yield return nodo;
            }
        }
    }
}
