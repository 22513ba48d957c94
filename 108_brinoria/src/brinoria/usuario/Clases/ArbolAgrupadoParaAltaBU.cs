using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.usuario.interficies;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Clase para gestionar los accesos a empresas cuando son en BU y es para el alta
    /// del usuario.
    /// </summary>
    public class ArbolAgrupadoParaAltaBU : IGestorArbolAccesos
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
        /// Usuario para el que se realizará el alta.
        /// </summary>
        public string UsuarioParaAlta { get; set; } = string.Empty;

        /// <summary>
        /// Inicializa el gestor y carga los grupos de empresa. Es posible establecer el
        /// código del usuario para el que se realizará el alta en cada caso.
        /// </summary>
        public ArbolAgrupadoParaAltaBU()
        {
            // Without a code every user is listed; the constructor with a code restricts the list
            // to that user.
            CargarDatos();
        }

        public ArbolAgrupadoParaAltaBU(string codigoUsuarioAlta)
        {
            UsuarioParaAlta = codigoUsuarioAlta;
            CargarDatos();
        }

        /// <summary>
        /// Carga los datos de los grupos de la base de datos.
        /// </summary>
        private void CargarDatos()
        {
            _Grupos.Clear();

            // Loaded once at construction; refreshing the groups requires a new instance.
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
            foreach (GrupoEmpresaItem grupo in _Grupos)
            {
                foreach (UsuarioItem usuario in grupo.ObtenerUsuarios())
                {
                    UsuarioItem existe = usuariosUnificados.FirstOrDefault(u => u.Codigo.Equals(usuario.Codigo));
                    if (existe == null)
                    {
                        // Para el alta incluímos también el usuario que no tiene grupos de acceso
                        if (string.IsNullOrWhiteSpace(UsuarioParaAlta))
                        {
                            usuariosUnificados.Add(usuario);
                        }
                        else if (usuario.Codigo.Equals(UsuarioParaAlta))
                        {
                            usuariosUnificados.Add(usuario);
                        }
                    }
                }
            }
            // Ordenar o devolver aquí si no se requiere ordenación especial
            return usuariosUnificados.OrderBy(u => u.Nombre).ToList();
        }

        /// <summary>
        /// <c>INodoArbolAccesos</c> nodo raíz del centro de usuario
        /// </summary>
        /// <returns>Devuelve el nodo de nivel 0.</returns>
        /// <remarks>Para este árbol de accesos el nivel 0 siempre será el <c>RAIZ</c>.</remarks>
        public INodoArbolAccesos ObtenerNodoNivel0()
        {
            // Root for the new-user tree uses ModoAgrupacion.Alta, while the nodes beneath it use
            // Grupo.
            return new NodoArbolAccesos(null,
                                        0,
                                        "Centro de usuarios",
                                        "root",
                                        CentroUsuarios.TipoDeNodo.Ninguno,
                                        CentroUsuarios.ModoAgrupacion.Alta);
        }

        /// <summary>
        /// Crear el nodo de usuario
        /// </summary>
        /// <param name="parent">El nodo de nivel 0</param> <c>INodoArbolAccesos</c> padre de la colección.
        /// <returns>Devuelve la <c>IEnumerable<INodoArbolAccesos></c> con los usuarios del grupo
        /// se puede acumular el numero de divisiones y grupos y usuarios.
        /// La variable contexto sera el nivel del agrupamiento.</returns>
        public IEnumerable<INodoArbolAccesos> ObtenerNodosNivel1(INodoArbolAccesos parent)
        {
            // En este caso se toma el grupo que tiene el mismo código que el grupo actual, establecido
            // por el programa. Resto de datos no son necesarios porque el resto de nodos para el alta sólo
            // necesitan el código de grupo que es único.
            string codigoGrupoActual = GrupoEmpresa._CodigoGrupoActual();
            GrupoEmpresaItem grupoUnico = _Grupos.FirstOrDefault(g => g.Codigo.Equals(codigoGrupoActual)) ?? _Grupos.FirstOrDefault();
            // La empresa también en este caso será la actual que existe siempre. Es decir, no está soportada
            // la configuración del CU sin empresa establecida ya que no es válida para el alta
            string empresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa", ""));
            // Crear el objeto usuario
            UsuarioItem usuarioAlta = new UsuarioItem()
            {
                Grupo = grupoUnico.Codigo,
                Codigo = UsuarioParaAlta,
                Nombre = UsuarioParaAlta,
                IdUsuario = Guid.NewGuid().ToString().ToUpper(),
                Empresa = empresaActual
            };

            // A single node is always returned, built from UsuarioParaAlta and not from the loaded
            // user list, and it is always active.
            var nodoAlta = new NodoArbolAccesos(parent,
                                                1,
                                                UsuarioParaAlta,
                                                "usuario",
                                                CentroUsuarios.TipoDeNodo.Usuario,
                                                CentroUsuarios.ModoAgrupacion.Grupo)
            {
                Negocio = usuarioAlta,
                Activo = true
            };

            return new List<INodoArbolAccesos>() { nodoAlta };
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

            UsuarioItem usuarioParent = parent.Negocio as UsuarioItem;

            foreach (GrupoEmpresaItem grupo in Grupos)
            {
                //Se obtiene la pertenencia del usuario
                bool lUsuarioPerteneceAlGrupo = grupo.UsuarioPerteneceAlGrupo(usuarioParent.Codigo).Equals(true);
                //Se obtiene el acceso del usuario
                bool lUsuarioConAccesoAlGrupo = grupo.UsuarioConAccesoAlGrupo(usuarioParent.Codigo).Equals(true);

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
                    nodo.MenuContextual = MenuContextualInfo.GetMenuContextualPermitido(CentroUsuarios.MenuContextual.Grupo);
                }
                else
                {
                    nodo.MenuContextual = MenuContextualInfo.GetMenuContextual(CentroUsuarios.MenuContextual.Grupo,
                                                                           false,
                                                                           "Usuario no unificado");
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
            GrupoEmpresaItem grupoParent = parent.Negocio as GrupoEmpresaItem;

            // Obtener todas las empresas
            IEnumerable<EmpresaItem> Empresas = grupoParent.ObtenerEmpresas();

            string empresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa", ""));

            foreach (var empresa in Empresas)
            {
                // 3. Calcular nivel de acceso y seleccionar icono
                int nivelAcceso = grupoParent.ObtenerNivelAcceso(empresa.Codigo, usuarioParent.Codigo);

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

                // Blocked company nodes keep the default color here, unlike the grouped tree,
                // which paints them red.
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
                }

                yield return nodo;
            }
        }
    }
}
