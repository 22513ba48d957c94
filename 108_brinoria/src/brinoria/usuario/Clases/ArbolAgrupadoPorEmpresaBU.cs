/*
 * Builds a four-level access tree grouped by company: a root node, one node per company group, the
 * companies of each group, and the users of each company. Each level method is an iterator, so
 * nothing is queried until the caller enumerates it, and enumerating again queries again. Each
 * level reads the Negocio object of the node it is given, or of that node's parent, so callers
 * must pass nodes made by the previous level. The Activo flag marks the current group, the current
 * company within the current group, and the current user. Context menus are attached only to nodes
 * under the current group.
 */
using brinoria.ewbase;
using brinoria.usuario.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using ewGlobal = brinoria.@global;

namespace brinoria.usuario.Clases {
    public class ArbolAgrupadoPorEmpresaBU : IGestorArbolAccesos {
        public INodoArbolAccesos ObtenerNodoNivel0() {
            // The root has no parent and no business object, so level-1 nodes are attached to it
            // only through the parent argument.
            return new NodoArbolAccesos(null, 0, "Centro de usuarios", "root", CentroUsuarios.TipoDeNodo.Ninguno, CentroUsuarios.ModoAgrupacion.Empresa);
        }
        /// <summary>
        /// Each group name from the common-databases list becomes one GrupoEmpresaItem node. If the
        /// list is empty, no group nodes are yielded. Only the group whose code equals the current
        /// group code is marked active.
        /// </summary>
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel1(INodoArbolAccesos parent) {
            string grupoActual = GrupoEmpresa._CodigoGrupoActual();
            List<string> dbComunesGrupos = GrupoEmpresa._DbComunesRealTodosGrupos();
            List<GrupoEmpresaItem> lstGruposItem = new List<GrupoEmpresaItem>();
            if (dbComunesGrupos.Any())
                dbComunesGrupos.ForEach(grp => { lstGruposItem.Add(new GrupoEmpresaItem(grp)); });
            foreach (var grupo in lstGruposItem) {
                NodoArbolAccesos nodo = new NodoArbolAccesos(parent, 1, grupo.ToString(), "company", CentroUsuarios.TipoDeNodo.Grupo, CentroUsuarios.ModoAgrupacion.Empresa) {
                    Negocio = grupo,
                    Activo = (grupo.Codigo.Equals(grupoActual))
                };
                // Example: if the current group is G1 and the groups are G1 and G2, only the G1
                // node is active and its label gets the current-group suffix.
                if (nodo.Activo) nodo.Nombre += " (grupo actual)";
                yield return nodo;
            }
        }
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel2(INodoArbolAccesos parent) {
            // If the parent's Negocio is not a GrupoEmpresaItem, the `as` gives null, and the next
            // call throws once the sequence is enumerated.
            GrupoEmpresaItem grupoParent = parent.Negocio as GrupoEmpresaItem;
            IEnumerable<EmpresaItem> lstEmpresas = grupoParent.ObtenerEmpresas();
            string grupoActual = GrupoEmpresa._CodigoGrupoActual();
            // The current company is read from a global variable that defaults to an empty string,
            // so if it is unset no company matches.
            string empresaActual = Convert.ToString(ewGlobal.EW_GLOBAL._GetVariable("wc_empresa", ""));
            foreach (EmpresaItem empresa in lstEmpresas) {
                NodoArbolAccesos nodo = new NodoArbolAccesos(parent, 2, empresa.ToString(), "empresa", CentroUsuarios.TipoDeNodo.Empresa, CentroUsuarios.ModoAgrupacion.Empresa) {
                    Negocio = empresa,
                    Activo = (grupoParent.Codigo.Equals(grupoActual) && empresaActual.Equals(empresa.Codigo))
                };
                // Inactive companies keep the no-menu default that the node constructor sets.
                if (nodo.Activo) nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Empresa);
                yield return nodo;
            }
        }
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel3(INodoArbolAccesos parent) {
            // Needs the grandparent to be a level-1 group node; whether the users' menus are
            // enabled comes from that group's active flag, not from the company's.
            GrupoEmpresaItem grupoParent = parent.Parent.Negocio as GrupoEmpresaItem;
            bool grupoActivo = parent.Parent.Activo;
            EmpresaItem empresaParent = parent.Negocio as EmpresaItem;

            IEnumerable<UsuarioItem> lstUsuarios =
                grupoParent.ObtenerUsuariosPorEmpresa(empresaParent.Codigo);
            foreach (UsuarioItem usuario in lstUsuarios) {
                // A user with access level 0 or below gets the denied icon.
                string imagen = (usuario.Nivel > 0) ? "usuariopermitido" : "usuariodenegado";
                NodoArbolAccesos nodo = new NodoArbolAccesos(parent, 3, usuario.Nombre, imagen, CentroUsuarios.TipoDeNodo.Usuario, CentroUsuarios.ModoAgrupacion.Empresa) {
                    Negocio = usuario,
                    Activo = (brinoria.usuario.Usuario._This._Codigo.Equals(usuario.Codigo))
                };
                if (grupoActivo) nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Usuario);
                yield return nodo;
            }
        }
    }
}
