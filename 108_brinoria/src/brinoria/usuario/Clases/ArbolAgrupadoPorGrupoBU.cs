using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.usuario.interficies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Access tree grouped by company group: root at level 0, one node per distinct user at level
    /// 1, every group at level 2 and the group's companies at level 3.
    /// </summary>
    public class ArbolAgrupadoPorGrupoBU : IGestorArbolAccesos
    {
        /// <summary>
        /// Colección de grupos de empresa obtenidos de la base de datos.
        /// </summary>
        public IEnumerable<GrupoEmpresaItem> Grupos => _Grupos.AsEnumerable<GrupoEmpresaItem>();

        /// <summary>
        /// Colección de grupos de empresa obtenidos de la base de datos.
        /// </summary>
        private readonly List<GrupoEmpresaItem> _Grupos = new List<GrupoEmpresaItem>();

        /// <summary>
        /// Carga los grupos de empresa.
        /// </summary>
        public ArbolAgrupadoPorGrupoBU()
        {
            CargarDatos();
        }

        /// <summary>
        /// Carga los datos de los grupos de la base de datos.
        /// </summary>
        private void CargarDatos()
        {
            _Grupos.Clear();

            // Loaded once in the constructor; later changes to the groups are not reflected until
            // a new instance is created.
            var listaGrupos = GrupoEmpresa._DbComunesRealTodosGrupos();

            if (listaGrupos.Any())
            {
                listaGrupos.ForEach(grp => _Grupos.Add(new GrupoEmpresaItem(grp)));
            }
        }

        /// <summary>
        /// Obtiene todos los usuarios de todos los grupos.
        /// </summary>
        /// <returns>Devuelve la coleccion de usuarios.</returns>
        internal IEnumerable<UsuarioItem> ObtenerUsuariosTodosLosGrupos()
        {
            // Obtener todos los usuarios de los grupos y quitar aquellos que se repiten
            List<UsuarioItem> usuariosUnificados = new List<UsuarioItem>();
            // Users are deduplicated by code across groups, keeping the first occurrence in group
            // order; for example, code "U1" in groups A and B yields only the item from A.
            foreach (GrupoEmpresaItem grupo in _Grupos)
            {
                foreach (UsuarioItem usuario in grupo.ObtenerUsuarios())
                {
                    // Linear search on each user makes this quadratic in the total number of
                    // users.
                    UsuarioItem existe = usuariosUnificados.FirstOrDefault(u => u.Codigo.Equals(usuario.Codigo));
                    if (existe == null)
                    {
                        usuariosUnificados.Add(usuario);
                    }
                }
            }
            // Ordenar o devolver aquí si no se requiere ordenación especial
            return usuariosUnificados.OrderBy(u => u.Nombre).ToList();
        }

        /// <summary>
        /// <c>INodoArbolAccesos</c> nodo raiz del centro de usuario
        /// </summary>
        /// <returns>Devuelve el nodo de nivel 0.</returns>
        /// <remarks>Para este árbol de accesos el nivel 0 siempre será el <c>RAIZ</c>.</remarks>
        public INodoArbolAccesos ObtenerNodoNivel0()
        {
            return new NodoArbolAccesos(null,
                                        0,
                                        "Centro de usuarios",
                                        "root",
                                        CentroUsuarios.TipoDeNodo.Ninguno,
                                        CentroUsuarios.ModoAgrupacion.Grupo)
            {
                // INFO!
                // Cuando se invoca al CU con la variable _WU_CODIGO_USU_GERENTE establecida a un usuario concreto 
                // se está en fase de UNIFICACIÓN, los usuarios unificados toman como codigo de grupo el vacío
                // y es necesario prohibir el menú contextual en el nodo raiz
                MenuContextual = string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("_WU_CODIGO_USU_GERENTE", "")))
                    ? MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.CentroUsuarios)
                    : MenuContextualInfo.GetMenuContextual(CentroUsuarios.MenuContextual.CentroUsuarios,
                                                           false,
                                                           "Fase de unificación")
            };
        }

        /// <summary>
        /// Obtiene todos los usuarios de los distintos grupos
        /// </summary>
        /// <param name="parent">El nodo de nivel 0</param> <c>INodoArbolAccesos</c> padre de la colección.
        /// <returns>Devuelve la <c>IEnumerable<INodoArbolAccesos></c> con los usuarios del grupo
        /// se puede acumular el numero de divisiones y grupos y usuarios.
        /// La variable contexto sera el nivel del agrupamiento.</returns>
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel1(INodoArbolAccesos parent)
        {
            // Obtener todos los usuarios de los grupos y quitar aquellos que se repiten
            IEnumerable<UsuarioItem> usuariosUnificados = ObtenerUsuariosTodosLosGrupos();

            // Devolver nodos usuario
            foreach (var usuario in usuariosUnificados)
            {
                var nodo = new NodoArbolAccesos(parent,
                                                1,
                                                usuario.Nombre,
                                                "usuario",
                                                CentroUsuarios.TipoDeNodo.Usuario,
                                                CentroUsuarios.ModoAgrupacion.Grupo)
                {
                    Negocio = usuario,
                    Activo = Usuario._This._Codigo.Equals(usuario.Codigo),
                    // Establecer menú contextual
                    // INFO! El menu contextual es el mismo para todos los nodos 
                    MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Usuario)
                };

                // Users without IdUsuario are drawn in red but keep the same permitted menu.
                if (string.IsNullOrWhiteSpace(usuario.IdUsuario))
                    nodo.Color = Color.Red;

                // Devolver el objeto creado
                yield return nodo;
            }
        }

        /// <summary>
        /// Obtiene todos los grupos en los que el usuario tiene acceso
        /// </summary>
        /// <param name="parent"><c>INodoArbolAccesos</c> padre de la colección.</param>
        /// <returns>Devuelve la <c>IEnumerable<INodoArbolAccesos></c> con los grupos del usuario.</returns>
        /// <remarks></remarks>
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel2(INodoArbolAccesos parent)
        {
            string CodigoGrupoActual = GrupoEmpresa._CodigoGrupoActual();

            // Assumes the parent is a level 1 node carrying a UsuarioItem; any other parent throws
            // on usuarioParent.Codigo.
            UsuarioItem usuarioParent = parent.Negocio as UsuarioItem;

            foreach (GrupoEmpresaItem grupo in Grupos)
            {
                //Se obtiene la pertenencia del usuario
                bool lUsuarioPerteneceAlGrupo = grupo.UsuarioPerteneceAlGrupo(usuarioParent.Codigo).Equals(true);
                //Se obtiene el acceso del usuario
                bool lUsuarioConAccesoAlGrupo = grupo.UsuarioConAccesoAlGrupo(usuarioParent.Codigo).Equals(true);

                // The grant icon needs both membership and access; either one alone shows the
                // denied icon.
                string cIcono = lUsuarioPerteneceAlGrupo && lUsuarioConAccesoAlGrupo 
                    ? "company" 
                    : "companydenied";

                var nodo = new NodoArbolAccesos(parent,
                                                2,
                                                grupo.ToString(),
                                                cIcono,
                                                CentroUsuarios.TipoDeNodo.Grupo,
                                                CentroUsuarios.ModoAgrupacion.Grupo)
                {
                    Negocio = grupo,
                    // INFO! Esta es la unica condición que marca el grupo activo
                    // antes se marcaba por divisiones pero actualmente no se puede
                    // desglosar por divisiones porque es un grupo en el mismo nivel.
                    Activo = grupo.Codigo.Equals(CodigoGrupoActual)
                };

                // Cambiar el texto del nodo activo
                if (nodo.Activo)
                    nodo.Nombre += " (grupo actual)";

                // Establecer menú contextual
                if (nodo.Activo || usuarioParent.EstaUnificado())
                {
                    // The active group and unified users get the full menu; other groups are
                    // blocked with a reason and drawn red.
                    nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Grupo);
                }
                else
                {
                    nodo.MenuContextual = MenuContextualInfo.GetMenuContextual(CentroUsuarios.MenuContextual.Grupo,
                                                                           false,
                                                                           "Usuario no unificado");
                    nodo.Color = Color.Red;
                }

                yield return nodo;
            }
        }

        /// <summary>
        /// Obtiene todos las empresas de cada grupo en el que el usuario tiene permiso
        /// </summary>
        /// <param name="parent"><c>INodoArbolAccesos</c> padre de la colección.</param>
        /// <returns>Devuelve la <c>IEnumerable<INodoArbolAccesos></c> con las empresas del grupo.</returns>
        /// <remarks></remarks>
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel3(INodoArbolAccesos parent)
        {
            // Obtener el usuario y el grupo para los que pinta las empresas
            UsuarioItem usuarioParent = parent.Parent.Negocio as UsuarioItem;
            // Level 3 needs the grandparent to be the user node and the parent to be the group
            // node.
            GrupoEmpresaItem grupoParent = parent.Negocio as GrupoEmpresaItem;
            
            // Obtener todas las empresas
            IEnumerable<EmpresaItem> Empresas = grupoParent.ObtenerEmpresas();

            string empresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa", ""));

            foreach (var empresa in Empresas)
            {
                // 3. Calcular nivel de acceso y seleccionar imagen e icono
                int nivelAcceso = grupoParent.ObtenerNivelAcceso(empresa.Codigo, usuarioParent.Codigo);

                // Any positive access level counts as access; zero or negative shows the denied
                // icon.
                string cIcono = nivelAcceso > 0 ? "empresa" : "empresadenegado";
                
                var nodo = new NodoArbolAccesos(parent,
                                                3,
                                                empresa.ToString(),
                                                cIcono,
                                                CentroUsuarios.TipoDeNodo.Empresa,
                                                CentroUsuarios.ModoAgrupacion.Grupo)
                {
                    // En el padre estaba el drupo sobre el que se itera el acceso de los usuarios
                    Negocio = empresa,
                    Activo = parent.Activo && empresa.Codigo.Equals(empresaActual)
                };

                if (parent.Activo || usuarioParent.EstaUnificado())
                {
                    nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Empresa);
                }
                else
                {
                    // Aunque el padre esté activo hay que comprobar si el usuario original (único o con mismo Id que el activo)
                    // está unificado (tiene IdUsuario igual), es que puede tener un codigo igual pero es otro usuario), en caso 
                    // que no lo esté permitir el acceso a la empresa y mostrar el mensaje del motivo de bloqueo
                    nodo.MenuContextual = MenuContextualInfo.GetMenuContextual(CentroUsuarios.MenuContextual.Empresa,
                                                                           false,
                                                                           "Usuario no unificado");
                    nodo.Color = Color.Red;
                }

                yield return nodo;
            }
        }
    }
}
