/*
 * Holds one node of the access tree and turns it into a flat info object with the group, company
 * and user codes and database names that the node stands for. The node's level and grouping mode
 * decide where each value is read from: the node's own Negocio object, its parent's, or its
 * grandparent's. Builders must store the matching business object at each level, because every
 * read is a direct cast that throws on a mismatch. The parameterless GetInfo uses the mode given
 * when the node was built.
 */
using brinoria.usuario.interficies;
using System;
using System.Data.SqlClient;
using _EW = brinoria.global;

namespace brinoria.usuario.Clases {
    public class NodoArbolAccesos : INodoArbolAccesos {
        #region Implementacion interficie INodoArbolAccesos         
        public INodoArbolAccesos Parent { get; set; }
        public int Nivel { get; set; }
        public string Nombre { get; set; }
        public string Imagen { get; set; }
        public bool Activo { get; set; }
        public Object Negocio { get; set; }
        public MenuContextualInfo MenuContextual { get; set; }
        public CentroUsuarios.TipoDeNodo TipoDeNodo { get; set; }
        #endregion
        public CentroUsuarios.ModoAgrupacion Modo { get; set; }
        /// <summary>
        /// Optional display color; the constructor does not set it, so it stays null until a caller
        /// assigns it.
        /// </summary>
        public System.Drawing.Color? Color { get; set; }

        private NodoArbolAccesos() {
        }

        /// <summary>
        /// Negocio, Activo and Color are not set here; callers assign them afterwards. Every node
        /// starts with the no-menu context menu, so a node shows a menu only if a builder replaces
        /// it.
        /// </summary>
        public NodoArbolAccesos(INodoArbolAccesos parent,int nivel, string nombre, string imagen, CentroUsuarios.TipoDeNodo tipoDeNodo, CentroUsuarios.ModoAgrupacion modo):this() {
            this.Parent = parent;
            this.Nivel = nivel;
            this.Nombre = nombre;
            this.Imagen = imagen;
            this.TipoDeNodo = tipoDeNodo;
            this.MenuContextual = MenuContextualInfo.GetMenuContextualSinMenu();
            this.Modo = modo;            
        }
        /// <summary>
        /// The mode passed in selects the layout used to read the ancestors, not the node's own
        /// Modo. Passing a mode that does not match how the tree was built makes the casts fail
        /// with an InvalidCastException. Grupo and Alta share the same layout.
        /// </summary>
        public INodoArbolAccesosInfo GetInfo(CentroUsuarios.ModoAgrupacion modoAgrupacion, INodoArbolAccesos nodo) {
            INodoArbolAccesosInfo info;
            switch (modoAgrupacion) {
                case CentroUsuarios.ModoAgrupacion.Usuario:
                    info = ObtenerInformacionNodoPorUsuario(nodo);
                    break;
                case CentroUsuarios.ModoAgrupacion.Empresa:
                    info = ObtenerInformacionNodoPorEmpresa(nodo);
                    break;
                case CentroUsuarios.ModoAgrupacion.Grupo:
                case CentroUsuarios.ModoAgrupacion.Alta:
                    info = ObtenerInformacionNodoPorGrupo(nodo);
                    break;
                default:
                    throw new NotSupportedException(String.Format("Modo de trabajo no soportado {0}", modoAgrupacion));
            }
            return info;
        }
        public INodoArbolAccesosInfo GetInfo() {
            return this.GetInfo(this.Modo, this);
        }
        /// <summary>
        /// Layout for the user-grouped tree: level 1 holds a group, level 2 a user, level 3 a
        /// company. Example: a level-3 node takes its company from itself, the user and dashboard
        /// from its parent, and the group and database names from its grandparent.
        /// </summary>
        private INodoArbolAccesosInfo ObtenerInformacionNodoPorUsuario(INodoArbolAccesos nodo) {
            NodoArbolAccesosInfo info = new NodoArbolAccesosInfo() { TipoDeNodo = nodo.TipoDeNodo };
            switch (nodo.Nivel) {
                case 0:
                    // The root fills only the level, so the group, company and user codes keep
                    // their empty defaults.
                    info.Nivel = 0;
                    break;
                case 1:
                    info.Nivel = 1;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Negocio).BaseDeDatosGestion;
                    break;
                case 2:
                    info.Nivel = 2;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Parent.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Parent.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Parent.Negocio).BaseDeDatosGestion;
                    info.CodigoUsuario = ((UsuarioItem)nodo.Negocio).Codigo;
                    info.Dashboard = ((UsuarioItem)nodo.Negocio).Dashboard;
                    break;
                case 3:
                    info.Nivel = 3;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Parent.Parent.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Parent.Parent.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Parent.Parent.Negocio).BaseDeDatosGestion;
                    info.CodigoUsuario = ((UsuarioItem)nodo.Parent.Negocio).Codigo;
                    info.Dashboard = ((UsuarioItem)nodo.Parent.Negocio).Dashboard;
                    info.CodigoEmpresa = ((EmpresaItem)nodo.Negocio).Codigo;
                    break;
                default:
                    // Any level outside 0 to 3 is rejected, so adding a deeper tree level needs a
                    // new case in each layout method.
                    throw new NotSupportedException(String.Format("Nivel de nodo {0} no soportado.", nodo.Nivel));
            }
            return info;
        }
        /// <summary>
        /// Layout for the company-grouped tree: level 1 holds a group, level 2 a company, level 3 a
        /// user. It is the same shape as the user layout with the company and user levels swapped.
        /// </summary>
        private INodoArbolAccesosInfo ObtenerInformacionNodoPorEmpresa(INodoArbolAccesos nodo) {
            NodoArbolAccesosInfo info = new NodoArbolAccesosInfo() { TipoDeNodo = nodo.TipoDeNodo };
            switch (nodo.Nivel) {
                case 0:
                    info.Nivel = 0;
                    break;
                case 1:
                    info.Nivel = 1;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Negocio).BaseDeDatosGestion;
                    break;
                case 2:
                    info.Nivel = 2;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Parent.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Parent.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Parent.Negocio).BaseDeDatosGestion;
                    // A company node leaves CodigoUsuario empty and Dashboard at its default of
                    // true.
                    info.CodigoEmpresa = ((EmpresaItem)nodo.Negocio).Codigo;
                    break;
                case 3:
                    info.Nivel = 3;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Parent.Parent.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Parent.Parent.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Parent.Parent.Negocio).BaseDeDatosGestion;
                    info.CodigoEmpresa = ((EmpresaItem)nodo.Parent.Negocio).Codigo;
                    info.CodigoUsuario = ((UsuarioItem)nodo.Negocio).Codigo;
                    info.Dashboard = ((UsuarioItem)nodo.Negocio).Dashboard;
                    break;
                default:
                    throw new NotSupportedException(String.Format("Nivel de nodo {0} no soportado.", nodo.Nivel));
            }
            return info;
        }
        /// <summary>
        /// Layout used for Grupo and Alta modes: level 1 holds a user, level 2 a group, level 3 a
        /// company. Database names are filled only from level 2 down, so a level-1 info leaves them
        /// null.
        /// </summary>
        private INodoArbolAccesosInfo ObtenerInformacionNodoPorGrupo(INodoArbolAccesos nodo) {
            NodoArbolAccesosInfo info = new NodoArbolAccesosInfo() { TipoDeNodo = nodo.TipoDeNodo};
            switch (nodo.Nivel) {
                case 0:
                    info.Nivel = 0;
                    break;
                case 1:
                    info.Nivel = 1;
                    info.CodigoUsuario = ((UsuarioItem)nodo.Negocio).Codigo;
                    info.Dashboard = ((UsuarioItem)nodo.Negocio).Dashboard;
                    break;
                case 2:
                    info.Nivel = 2;
                    info.CodigoUsuario = ((UsuarioItem)nodo.Parent.Negocio).Codigo;
                    info.Dashboard = ((UsuarioItem)nodo.Parent.Negocio).Dashboard;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Negocio).BaseDeDatosGestion;
                    break;
                case 3:
                    info.Nivel = 3;
                    info.CodigoUsuario = ((UsuarioItem)nodo.Parent.Parent.Negocio).Codigo;
                    info.Dashboard = ((UsuarioItem)nodo.Parent.Parent.Negocio).Dashboard;
                    info.CodigoGrupo = ((GrupoEmpresaItem)nodo.Parent.Negocio).Codigo;
                    info.BaseDeDatosComunes = ((GrupoEmpresaItem)nodo.Parent.Negocio).BaseDeDatos;
                    info.BaseDeDatosGestion = ((GrupoEmpresaItem)nodo.Parent.Negocio).BaseDeDatosGestion;
                    info.CodigoEmpresa = ((EmpresaItem)nodo.Negocio).Codigo;
                    break;
                default:
                    throw new NotSupportedException(String.Format("Nivel de nodo {0} no soportado.", nodo.Nivel));
            }
            return info;
        }
    }
}
