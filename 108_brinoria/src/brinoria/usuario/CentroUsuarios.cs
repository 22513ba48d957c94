/*
 * Handles the actions offered from a tree of users, company groups and companies. A host passes a
 * node, its info and a requested operation to EjecutarOpcionMenu. That method checks the request
 * and then hands it to a helper. The helper opens a dialog on a Usuario, writes access levels with
 * SQL, or deletes a user. When CloudIdActivo is true, extra checks apply and several operations
 * take separate multi-group paths. The class reaches its host only through events: yes/no
 * questions with a callback, plain messages, and refresh signals. The current node is kept in two
 * fields, so a confirmation callback relies on EjecutarOpcionMenu or MenuContextualNoPermitido
 * having set them first.
 */
using CallaBex.S50.TalteTix.Negocio;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;
using brinoria.usuario.Clases;
using brinoria.usuario.Forms;
using brinoria.usuario.interficies;
using brinoria.usuario.UserControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace brinoria.usuario
{
    /// <summary>
    /// The class opens no database connection of its own. An instance carries only
    /// EsUnaOperacionDeAlta, its event subscribers and the current node kept between a question and
    /// its answer. Every database action goes through DB or through a short-lived Usuario that is
    /// disposed right after use.
    /// </summary>
    public class CentroUsuarios
    {
        /// <summary>
        /// Only the constructor that takes operacionAlta sets this. When it is true and
        /// CloudIdActivo is true, OperacionSolicitadaValida accepts every operation without running
        /// any of its per-node checks.
        /// </summary>
        public bool EsUnaOperacionDeAlta { get; private set; }

        /// <summary>
        /// Raised with null EventArgs right after a user's dashboard flag has been saved, for both
        /// the grant and the deny operation.
        /// </summary>
        public event EventoCambiosEnDashboardHandler? CambiosEnDashboard;

        /// <summary>
        /// A handler must show the text and later call the Action&lt;bool&gt; with the user's
        /// answer. The class relies on that callback to go on: the unification wizard and every
        /// deletion step run only from it. If nobody subscribes, these follow-up steps never
        /// happen.
        /// </summary>
        public event EventoPreguntarAlUsuarioHandler? PreguntarAlUsuario;

        /// <summary>
        /// One-way notice with a message and an icon index. Nothing waits for it, so code after a
        /// raise keeps running at once.
        /// </summary>
        public event EventoInformarAlUsuarioHandler? InformarAlUsuario;

        /// <summary>
        /// Raised with the changed node's info and its new state after a single access change. It
        /// is also raised for a group node when its access is set.
        /// </summary>
        public event EventoNodoActualizadoHandler? NodoActualizado;

        /// <summary>
        /// Raised when a change was also applied to the nodes under infoNodo, so the host can
        /// restate the children rather than only the node itself.
        /// </summary>
        public event EventoNodosHijoActualizadosHandler? NodosHijoActualizados;

        /// <summary>
        /// Raised only by the ConcederEmpresa branch, with the parent group's info, after that
        /// group's access has been granted.
        /// </summary>
        public event EventoNodoPacreActualizadoHandler? NodoPadreActualizado;

        /// <summary>
        /// Signals that access data for infoNodo may have changed, for example after a copy dialog
        /// closes. It is raised whether or not the dialog changed anything.
        /// </summary>
        public event EventoDatosAccesosActualizadosHandler? DatosAccesosActualizados;

        /// <summary>
        /// Signals that the list of users or their data may have changed, for example after a
        /// create, copy, delete or entry change.
        /// </summary>
        public event EventoDatosUsuariosActualizadosHandler? DatosUsuariosActualizados;

        public delegate void EventoDatosAccesosActualizadosHandler(object sender, INodoArbolAccesosInfo infoNodo);

        public delegate void EventoNodoActualizadoHandler(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso);

        public delegate void EventoNodosHijoActualizadosHandler(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso);

        public delegate void EventoNodoPacreActualizadoHandler(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso);

        public delegate void EventoDatosUsuariosActualizadosHandler(object sender, INodoArbolAccesosInfo infoNodo);

        public delegate void EventoCambiosEnDashboardHandler(object sender, EventArgs e);

        /// <summary>
        /// The callback's bool is the user's answer. Every callback passed in this class ignores a
        /// false answer, except that the multi-group deletion callback still clears the current
        /// node fields.
        /// </summary>
        public delegate void EventoPreguntarAlUsuarioHandler(object sender, string mensaje, int iconIndex, System.Action<bool> callback);

        public delegate void EventoInformarAlUsuarioHandler(object sender, string mensaje, int iconIndex);

        /// <summary>
        /// The shape of the tree can be read from ObtenerNombreUsuario and the validation. A user
        /// node is the parent of a group node and the grandparent of a company node. Their Negocio
        /// objects are UsuarioItem, GrupoEmpresaItem and EmpresaItem.
        /// </summary>
        public enum TipoDeNodo
        {
            Ninguno,
            Usuario,
            Empresa,
            Grupo
        }

        public enum MenuContextual
        {
            Ninguno,
            Usuario,
            Empresa,
            Grupo,
            CentroUsuarios
        }

        public enum ModoAgrupacion
        {
            Indeterminado,
            Usuario,
            Empresa,
            Grupo,
            Alta
        }

        public enum OperacionUsuario
        {
            NuevoUsuario,
            NuevoUsuarioConAsistente,
            AccesosEspeciales,
            PermisosMenus,
            PermisosPantallas,
            BorrarUsuario,
            DenegarEntradaUsuario,
            PermisoEntradaTodos,
            DenegarEmpresa,
            ConcederEmpresa,
            DenegarEmpresaTodos,
            ConcederEmpresaTodos,
            CopiarAccesosUsuarios,
            CopiarAccesosEmpresas,
            RestablecerPassword,
            ListadoAccesosUsuario,
            IndicadoresSage,
            EscritorioSagePermitir,
            EscritorioSageDenegar,
            PermisosEscritorios,
            ConcederAccesoAlGrupo,
            DenegarAccesoAlGrupo,
            PermisosServiciosCloud
        }

        /// <summary>
        /// Leaves EsUnaOperacionDeAlta false, so the checks in OperacionSolicitadaValida apply.
        /// </summary>
        public CentroUsuarios()
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first, then records whether this instance serves a
        /// create operation.
        /// </summary>
        public CentroUsuarios(bool operacionAlta)
            : this()
        {
            this.EsUnaOperacionDeAlta = operacionAlta;
        }

        /// <summary>
        /// Builds one UNION ALL query over every common database from
        /// GrupoEmpresa._DbComunesRealTodosGrupos. The query lists the visible users of each
        /// database with their IDUSUARIO, turning null into an empty string. The method returns
        /// true if any row has a blank IDUSUARIO. It also returns true when the query fails or
        /// returns no rows, so an unknown state is reported the same way as users without an id.
        /// </summary>
        public static bool ExistenUsuariosSinUnificar()
        {
            DataTable dt = new DataTable();
            string sql = string.Empty;
            string union = string.Empty;

            foreach (string item in GrupoEmpresa._DbComunesRealTodosGrupos())
            {
                // Takes four characters starting at index 4 of the trimmed database name as the
                // group code, so "abcdefghij" gives "efgh". String.Substring throws
                // ArgumentOutOfRangeException when the trimmed name is shorter than eight
                // characters.
                string grupo = item.Trim().Substring(4, 4);

                string strSql = "SELECT " +
                                DB.SQLString(grupo) + " AS GRUPO, " +
                                "CODIGO AS USUARIO, " +
                                "COALESCE(IDUSUARIO,'') AS IDUSUARIO " +
                                "FROM " + DB.SQLDatabaseReal(item, "USUARIOS") + " " +
                                "WHERE VISIBLE = 1 " +
                                Environment.NewLine;

                // union is empty on the first pass, so the first SELECT has no prefix. Each later
                // SELECT is preceded by "UNION ALL", which keeps duplicate rows; duplicates make
                // no difference to the Any check below.
                sql = sql + union + strSql;

                union = "UNION ALL " + Environment.NewLine;
            }
            if (DB.SQLExec(sql, ref dt, 0) && dt.Rows.Count > 0)
            {
                // The COALESCE already turns null ids into empty strings. IsNullOrWhiteSpace also
                // treats an id of spaces as missing, for example from a padded char column.
                return dt.AsEnumerable().Any(r => string.IsNullOrWhiteSpace(r.Field<string>("IDUSUARIO")));
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Not cached: each call asks Usuario._This again, so every check reads the current mode.
        /// </summary>
        public bool CloudIdActivo()
        {
            return Usuario._This.CloudIdActivo();
        }

        /// <summary>
        /// Set by EjecutarOpcionMenu and MenuContextualNoPermitido, and read by callbacks that run
        /// after the user answers a question: the wizard, the deletion steps and the listing
        /// filter. The deletion callbacks set it back to null. A new request made before an answer
        /// replaces it, so the callback then acts on the newer node.
        /// </summary>
        private INodoArbolAccesosInfo? _currentInfoNodo;

        /// <summary>
        /// Used only to build the user's display name in the multi-group deletion messages. It is
        /// cleared together with _currentInfoNodo by the multi-group deletion.
        /// </summary>
        private INodoArbolAccesos? _currentNodo;

        /// <summary>
        /// When CloudIdActivo is false, every request passes. In cloud mode, create operations and
        /// user deletions pass; other requests are checked by node type, and the first failure
        /// returns a result whose MotivoValidacionIncorrecta OperacionNoPermitida turns into a
        /// message. NotSupportedException is thrown when a user or company node holds an unexpected
        /// Negocio type.
        /// </summary>
        private ValidacionCentroUsuarios OperacionSolicitadaValida(INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, OperacionUsuario operacion)
        {
            if (this.CloudIdActivo())
            {
                if (this.EsUnaOperacionDeAlta || (infoNodo.TipoDeNodo == TipoDeNodo.Usuario && operacion == OperacionUsuario.BorrarUsuario))
                {
                    return new ValidacionCorrecta();
                }
                switch (infoNodo.TipoDeNodo)
                {
                    case TipoDeNodo.Usuario:
                        // Copying between users needs three things. The user must be unified. The
                        // common database group must hold more than one distinct user code. At
                        // least two distinct codes must have a non-blank IdUsuario. Example: users
                        // A, which has an id, and B, which has none, give two codes but one
                        // unified code, so the result is NoHayMasUsuariosUnificados.
                        if (operacion == OperacionUsuario.CopiarAccesosUsuarios)
                        {
                            var usuarioItem = nodo.Negocio as UsuarioItem;
                            if (usuarioItem != null)
                            {
                                if (!usuarioItem.EstaUnificado())
                                {
                                    return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.UsuarioNoUnificado);
                                }

                                GrupoEmpresaItem grupo = new GrupoEmpresaItem(DB.DbComunes);
                                if (grupo != null)
                                {
                                    // Distinct counts each code once even if it appears in several
                                    // rows. Exactly one code gives SoloExisteUnUsuario.
                                    int numUsuarios = grupo.Usuarios.Select(u => u.Codigo).ToList().Distinct().Count();
                                    if (numUsuarios.Equals(1))
                                    {
                                        return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.SoloExisteUnUsuario);
                                    }
                                    else
                                    {
                                        var listadoUsers = grupo.Usuarios.Where(u => !string.IsNullOrWhiteSpace(u.IdUsuario)).ToList();
                                        // When no listed user has an IdUsuario, this unified-count
                                        // check is skipped and the copy is allowed.
                                        if (listadoUsers.Any())
                                        {
                                            int unUserUnificado = listadoUsers.Select(u => u.Codigo).ToList().Distinct().Count();
                                            if (unUserUnificado < 2)
                                            {
                                                return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.NoHayMasUsuariosUnificados);
                                            }
                                        }
                                    }
                                    grupo = null;
                                }
                            }
                            else
                            {
                                throw new NotSupportedException("Encontrado un negocio no válido en el nodo");
                            }

                        }
                        else if (operacion == OperacionUsuario.RestablecerPassword)
                        {
                            // A password reset only requires the selected user to be unified.
                            var usuarioItem = nodo.Negocio as UsuarioItem;
                            if (usuarioItem != null)
                            {
                                if (!usuarioItem.EstaUnificado())
                                {
                                    return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.UsuarioNoUnificado);
                                }
                            }
                            else
                            {
                                throw new NotSupportedException("Encontrado un negocio no válido en el nodo");
                            }
                        }
                        break;
                    case TipoDeNodo.Empresa:
                        // For these company operations, the user code in infoNodo must appear
                        // among the users of the parent group. If the parent's Negocio is not a
                        // GrupoEmpresaItem, existeUsuario stays true and this check passes.
                        if (operacion == OperacionUsuario.DenegarEmpresa 
                            || operacion == OperacionUsuario.ConcederEmpresa
                            || operacion == OperacionUsuario.PermisosMenus
                            || operacion == OperacionUsuario.PermisosPantallas
                            || operacion == OperacionUsuario.CopiarAccesosEmpresas)
                        {
                            if (nodo.Negocio is EmpresaItem empresaItem)
                            {
                                bool existeUsuario = true;
                                if (nodo.Parent.Negocio is GrupoEmpresaItem grupoEmpresaItem)
                                {
                                    existeUsuario = grupoEmpresaItem.Usuarios.Any(u => u.Codigo.Equals(infoNodo.CodigoUsuario));
                                }
                                if (!existeUsuario)
                                {
                                    return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.UsuarioInexistente);
                                }
                                else
                                {
                                    // Copying company access, and setting screen or menu
                                    // permissions, also need an access level above 0. The level
                                    // comes from grupo.ObtenerNivelAcceso for the company and user
                                    // on the node chain. If the chain is not company under group
                                    // under user, this check is skipped.
                                    if (operacion.Equals(OperacionUsuario.CopiarAccesosEmpresas) 
                                        || operacion.Equals(OperacionUsuario.PermisosPantallas)
                                        || operacion.Equals(OperacionUsuario.PermisosMenus))
                                    {
                                        if (nodo.Negocio is EmpresaItem empresa 
                                            && nodo.Parent != null
                                            && nodo.Parent.Negocio is GrupoEmpresaItem grupo
                                            && nodo.Parent.Parent != null
                                            && nodo.Parent.Parent.Negocio is UsuarioItem usuario)
                                        {
                                            int nivelAcceso = grupo.ObtenerNivelAcceso(empresa.Codigo, usuario.Codigo);
                                            if (nivelAcceso <= 0)
                                            {
                                                return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.SinAccesoEmpresa);
                                            }
                                        }
                                    }
                                        
                                }
                            }
                            else
                            {
                                throw new NotSupportedException("Clase de negocio no esperada en validaciones de empresa");
                            }
                        }
                        break;
                    case TipoDeNodo.Grupo:
                        // For group operations the user code must be among the group's users. If
                        // the Negocio is not a GrupoEmpresaItem, nothing is checked and no
                        // exception is thrown, unlike the user and company cases.
                        if (operacion == OperacionUsuario.AccesosEspeciales
                            || operacion == OperacionUsuario.ConcederAccesoAlGrupo
                            || operacion == OperacionUsuario.DenegarAccesoAlGrupo
                            || operacion == OperacionUsuario.PermisosEscritorios)
                        {
                            GrupoEmpresaItem grupoEmpresaItem = nodo.Negocio as GrupoEmpresaItem;
                            if (grupoEmpresaItem != null)
                            {
                                bool existeUsuario = grupoEmpresaItem.Usuarios.Any(u => u.Codigo.Equals(infoNodo.CodigoUsuario));
                                if (!existeUsuario)
                                {
                                    return ValidacionCentroUsuarios.NewFallida(MotivoValidacionIncorrecta.UsuarioInexistente);
                                }
                            }
                        }
                        break;
                }
            }

            // Reached when cloud mode is off, or when no check above found a problem.
            return new ValidacionCorrecta();
        }

        /// <summary>
        /// Stores the node and its info before checking, so that a unification question raised by
        /// OperacionNoPermitida finds this user when its callback runs. A failed check shows a
        /// message or question and stops; otherwise the switch hands the request to one helper.
        /// </summary>
        public void EjecutarOpcionMenu(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, OperacionUsuario operacion)
        {
            this._currentInfoNodo = infoNodo;
            this._currentNodo = nodo;

            ValidacionCentroUsuarios validacionOperacion = OperacionSolicitadaValida(nodo, infoNodo, operacion);
            if (!validacionOperacion.Correcta)
            {
                OperacionNoPermitida(nodo, infoNodo, operacion, validacionOperacion);
                return;
            }

            switch (operacion)
            {
                case OperacionUsuario.NuevoUsuarioConAsistente:
                    NuevoUsuarioConAsistente(infoNodo);
                    break;
                case OperacionUsuario.IndicadoresSage:
                    this.MostrarIndicadores(infoNodo);
                    break;
                case OperacionUsuario.RestablecerPassword:
                    this.RestablecerPassword(infoNodo);
                    break;
                case OperacionUsuario.ListadoAccesosUsuario:
                    // Builds a listing button for "ACCES_LIST" and subscribes
                    // Evento_ShowListado_before before PerformClick. That handler fills the
                    // listing's user filter with the user in _currentInfoNodo, which was stored at
                    // the top of this method.
                    brinoria.botones.Clases.btListados btLit = new brinoria.botones.Clases.btListados();
                    btLit._NombreListado = "ACCES_LIST";
                    string codUSuario = infoNodo.CodigoUsuario;
                    btLit._Evento_ShowListado_before += Evento_ShowListado_before;
                    btLit.PerformClick();
                    break;
                case OperacionUsuario.CopiarAccesosEmpresas:
                    CopiarAccesosEmpresas(nodo, infoNodo);
                    break;
                case OperacionUsuario.CopiarAccesosUsuarios:
                    this.CopiarAccesosUsuarios(infoNodo);
                    break;
                case OperacionUsuario.NuevoUsuario:
                    this.NuevoUsuario(infoNodo);
                    break;
                case OperacionUsuario.AccesosEspeciales:
                    this.MostrarAccesosEspeciales(infoNodo);
                    break;
                case OperacionUsuario.PermisosMenus:
                    this.MostrarPermisosMenus(infoNodo);
                    break;
                case OperacionUsuario.PermisosPantallas:
                    this.MostrarPantallasUsuario(infoNodo);
                    break;
                case OperacionUsuario.PermisosServiciosCloud:
                    this.MostrarPermisosServiciosCloud(infoNodo);
                    break;
                case OperacionUsuario.BorrarUsuario:
                    this.BorrarUsuario(infoNodo, nodo);
                    break;
                case OperacionUsuario.DenegarEntradaUsuario:
                    throw new NotSupportedException(string.Format("Operación {0} no implementada", operacion));
                case OperacionUsuario.DenegarEmpresa:
                    this.EstablecerAccesoEmpresa(infoNodo, false);
                    break;
                case OperacionUsuario.ConcederEmpresa:
                    // Before granting, reads the user's current level for this company from the
                    // parent group. Only a level of exactly 0 shows the notice that menus and
                    // screens still need to be set; a negative level does not.
                    if (nodo.Negocio is EmpresaItem empresaItem && nodo.Parent != null)
                    {

                        if (nodo.Parent.Negocio is GrupoEmpresaItem grupoEmpresaItem)
                        {
                            int nivelAcceso = grupoEmpresaItem.ObtenerNivelAcceso(infoNodo.CodigoEmpresa, infoNodo.CodigoUsuario);
                            if (nivelAcceso.Equals(0))
                            {
                                string msgEmp = string.Concat(
                                string.Format("Se va a conceder acceso a empresa {0} al usuario {1}, recuerde que para que el usuario ",
                                    empresaItem,
                                    ObtenerNombreUsuario(nodo)),
                                "pueda trabajar correctamente debe definir accesos a menús y a pantallas de la empresa.");
                                // The notice does not wait for an answer, so the grant below runs
                                // right after it.
                                this.InformarAlUsuario?.Invoke(this, msgEmp, 64);
                            }
                        }
                    }
                    // The company is granted level 2. Then the parent group itself is granted,
                    // with incluirEmpresas false so its other companies stay as they are. Last,
                    // the parent node is told it changed.
                    this.EstablecerAccesoEmpresa(infoNodo, true);
                    if (nodo.Parent != null)
                    {
                        // The group node's own info is used, so the ACCESOGRUP row is keyed by
                        // that node's group code.
                        INodoArbolAccesosInfo grupoInfoNodo = nodo.Parent.GetInfo();
                        this.EstablecerAccesoAlGrupo(nodo.Parent, grupoInfoNodo, true, incluirEmpresas: false);
                        this.NodoPadreActualizado?.Invoke(this, grupoInfoNodo, ArbolAccesosUC.eAcceso.Concedido);
                    }
                    break;
                case OperacionUsuario.DenegarEmpresaTodos:
                    this.EstablecerAccesoEmpresaTodos(infoNodo, false);
                    break;
                case OperacionUsuario.ConcederEmpresaTodos:
                    this.EstablecerAccesoEmpresaTodos(infoNodo, true);
                    break;
                case OperacionUsuario.EscritorioSagePermitir:
                    EstablecerAccesoEscritorioSage(infoNodo, concederAcceso: true);
                    // Raised after the flag is saved, whatever the save returned.
                    CambiosEnDashboard?.Invoke(this, null);
                    break;
                case OperacionUsuario.EscritorioSageDenegar:
                    EstablecerAccesoEscritorioSage(infoNodo, concederAcceso: false);
                    CambiosEnDashboard?.Invoke(this, null);
                    break;
                case OperacionUsuario.PermisosEscritorios:
                    MostrarPermisosDeEscritorio(infoNodo);
                    break;
                case OperacionUsuario.DenegarAccesoAlGrupo:
                    // Passing true for incluirEmpresas also writes level 0 to every company in
                    // every year of the group.
                    EstablecerAccesoAlGrupo(nodo, infoNodo, false, true);
                    break;
                case OperacionUsuario.ConcederAccesoAlGrupo:
                    EstablecerAccesoAlGrupo(nodo, infoNodo, true, true);
                    break;
                default:
                    throw new NotSupportedException(string.Format("Operación {0} no soportada", operacion));
            }

        }


        /// <summary>
        /// Callback for every unification question; a false answer does nothing. With a current
        /// node, the wizard opens preset to its user and group code; without one, it opens with no
        /// preset.
        /// </summary>
        private void EjecutarAsistenteUnificacion(bool ejecutar)
        {
            if (ejecutar)
            {
                if (_currentInfoNodo != null)
                {
                    new frmAsistenteUnificacionUsuarios(_currentInfoNodo.CodigoUsuario, _currentInfoNodo.CodigoGrupo)._ShowDialog();
                }
                else
                {
                    new frmAsistenteUnificacionUsuarios()._ShowDialog();

                }
            }
        }

        /// <summary>
        /// Does anything only in cloud mode, the only mode in which a check can fail. Each case
        /// fills one of two texts. A confirmation text asks the question and, on a yes, runs the
        /// unification wizard. A plain text is only shown. A reason that a case does not list leads
        /// to NotSupportedException.
        /// </summary>
        private void OperacionNoPermitida(INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, OperacionUsuario operacion, ValidacionCentroUsuarios resultado)
        {
            if (CloudIdActivo())
            {
                string msgConfirmacion = string.Empty;
                string msg = string.Empty;

                switch (operacion)
                {
                    case OperacionUsuario.PermisosMenus:
                    case OperacionUsuario.PermisosPantallas:
                        // For menu and screen permissions, a missing company access gets a plain
                        // notice. Any other reason from the check, which for these operations is
                        // UsuarioInexistente, is treated as a need to unify.
                        if (resultado.SinAccesoEmpresa())
                        {
                            msg = "El usuario no tiene acceso a la empresa, por lo que no se pueden definir permisos. ";
                        }
                        else
                        {
                            msgConfirmacion = "Para poder gestionar accesos a nivel de empresa para el usuario " + ObtenerNombreUsuario(nodo) +
                                " debe unificar el usuario" +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea unificar el usuario?";
                        }
                        break;
                    case OperacionUsuario.CopiarAccesosUsuarios:
                        // The order of these tests matters, because the check returns the first
                        // failure it finds: not unified, then only one user, then too few unified
                        // users.
                        if (resultado.ElUsuarioNoEstaUnificado())
                        {
                            msgConfirmacion = "No puede copiar accesos entre usuarios porque el usuario " + ObtenerNombreUsuario(nodo) +
                                " no es un usuario unificado, si quiere copiar accesos del usuario debe unificarlo" +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea unificar el usuario?";
                        }
                        else if (resultado.SoloExisteUnUsuario())
                        {
                            msg = "Solo existe un usuario en Sage 50, no puede copiar accesos a otros usuarios.";
                        }
                        else if (resultado.NoHayMasUsuariosUnificados())
                        {
                            msg = "No puede copiar accesos entre usuarios porque solamente está unificado el usuario " + ObtenerNombreUsuario(nodo) + ". " +
                                  Environment.NewLine + "Unifique el resto de usuarios de la instalación para poder copiar accesos";
                        }
                        else
                        {
                            throw new NotSupportedException(string.Format("OperacionNoPermitida no define como gestionar {0}", operacion));
                        }
                        break;
                    case OperacionUsuario.RestablecerPassword:
                        msgConfirmacion = "Para poder dar cambiar la contraseña del usuario " + ObtenerNombreUsuario(nodo) +
                                " debe unificar el usuario" +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea unificar el usuario para poder cambiar la contraseña?";
                        break;
                    case OperacionUsuario.DenegarEmpresa:
                    case OperacionUsuario.ConcederEmpresa:
                        msgConfirmacion = "Para poder gestionar accesos a nivel de empresa para el usuario " + ObtenerNombreUsuario(nodo) +
                                " debe unificar el usuario" +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea unificar el usuario?";
                        break;
                    case OperacionUsuario.CopiarAccesosEmpresas:
                        if (resultado.ElUsuarioNoEstaUnificado())
                        {
                            msgConfirmacion = "Para poder gestionar accesos a nivel de empresa para el usuario " + ObtenerNombreUsuario(nodo) +
                               " debe unificar el usuario" +
                               Environment.NewLine + Environment.NewLine +
                               "¿Desea unificar el usuario?";
                        }
                        else if (resultado.SinAccesoEmpresa())
                        {
                            msg = "El usuario no tiene acceso a la empresa, por lo que no se pueden copiar accesos de dicha empresa a otras empresas. ";
                        }
                        else
                        {
                            throw new NotSupportedException(string.Format("OperacionNoPermitida no define como gestionar {0}", operacion));
                        }
                        break;
                    case OperacionUsuario.AccesosEspeciales:
                    case OperacionUsuario.PermisosEscritorios:
                    case OperacionUsuario.ConcederAccesoAlGrupo:
                    case OperacionUsuario.DenegarAccesoAlGrupo:
                        msgConfirmacion = "Para poder gestionar accesos a nivel de grupo para el usuario " + ObtenerNombreUsuario(nodo) +
                               " debe unificar el usuario" +
                               Environment.NewLine + Environment.NewLine +
                               "¿Desea unificar el usuario?";
                        break;
                    default:
                        throw new NotSupportedException(string.Format("OperacionNoPermitida no define como gestionar {0}", operacion));
                }

                // Each case fills at most one of the two texts, so at most one event is raised
                // here.
                if (!string.IsNullOrWhiteSpace(msgConfirmacion))
                {
                    // The same callback serves every unification question, so a yes always opens
                    // the wizard for the node stored in _currentInfoNodo.
                    this.PreguntarAlUsuario?.Invoke(this, msgConfirmacion, 48, new Action<bool>(this.EjecutarAsistenteUnificacion));
                }
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    this.InformarAlUsuario?.Invoke(this, msg, 48);
                }
            }
        }

        /// <summary>
        /// Finds the owning user's name by walking up the tree. A user node gives its own name, a
        /// company node its grandparent's and a group node its parent's; other types give an empty
        /// string. The method throws NotSupportedException whenever cloud mode is off.
        /// </summary>
        private string ObtenerNombreUsuario(INodoArbolAccesos nodo)
        {
            string result = string.Empty;
            if (!CloudIdActivo())
            {
                throw new NotSupportedException("Esta funcionalidad es para CloudId");
            }

            switch (nodo.TipoDeNodo)
            {
                case TipoDeNodo.Usuario:
                    result = nodo.Nombre;
                    break;
                case TipoDeNodo.Empresa:
                    result = nodo.Parent.Parent.Nombre;
                    break;
                case TipoDeNodo.Grupo:
                    result = nodo.Parent.Nombre;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Called for a blocked context menu. The node is stored for a later callback. In cloud
        /// mode the user is asked to unify, with text that depends on whether the node is a company
        /// or a group. Otherwise the caller's own mensaje is shown with no question.
        /// </summary>
        public void MenuContextualNoPermitido(INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, string mensaje)
        {
            this._currentInfoNodo = infoNodo;
            this._currentNodo = nodo;
            if (this.CloudIdActivo())
            {
                string msgConfirmacion = string.Empty;

                INodoArbolAccesosInfo infoNodoGrupo = nodo.GetInfo();

                switch (nodo.TipoDeNodo)
                {
                    case TipoDeNodo.Empresa:
                        msgConfirmacion = "Para poder definir accesos en empresas de grupos de empresa no activos para el usuario " + ObtenerNombreUsuario(nodo) +
                                " debe unificar el usuario. " +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea unificar el usuario para poder definir accesos en empresas de grupos de empresa no activos?";
                        break;
                    case TipoDeNodo.Grupo:
                        msgConfirmacion = "Para poder definir accesos en grupos de empresa no activos para el usuario " + ObtenerNombreUsuario(nodo) +
                                " debe unificar el usuario. " +
                                Environment.NewLine + Environment.NewLine +
                                "¿Desea unificar el usuario para poder definir accesos en grupos de empresa no activos?";
                        break;
                    default:
                        break;
                }

                this.PreguntarAlUsuario?.Invoke(this, msgConfirmacion, 64, new Action<bool>(this.EjecutarAsistenteUnificacion));

            }
            else
            {
                this.InformarAlUsuario?.Invoke(this, mensaje, 64);
            }
        }

        /// <summary>
        /// Like the other Mostrar methods, ignores a null info. It opens a Usuario for the node's
        /// user code inside a using block, so that object is disposed once the dialog call returns.
        /// </summary>
        public void MostrarIndicadores(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                    usuario._Show_UsuarioIndicadores(infoNodo.CodigoEmpresa);
            }
        }

        /// <summary>
        /// The dialog receives the whole info, not only the user code, so it can work on the node's
        /// own group and company.
        /// </summary>
        public void MostrarPermisosDeEscritorio(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                    usuario._Show_GestionAccesoEscritorios(infoNodo);
            }
        }

        /// <summary>
        /// The Usuario passes itself as the argument to its own reset dialog.
        /// </summary>
        private void RestablecerPassword(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_Restablecer_Password(usuario);
                }
            }
        }

        /// <summary>
        /// Chooses the multi-group copy when cloud mode is on, and the single-database dialog
        /// otherwise.
        /// </summary>
        public void CopiarAccesosEmpresas(INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                if (this.CloudIdActivo())
                {
                    this.CopiarAccesosEmpresasMultigrupo(nodo, infoNodo);
                }
                else
                {
                    this.CopiarAccesosEmpresasNormal(infoNodo);
                }
            }
        }

        /// <summary>
        /// Raises DatosAccesosActualizados after the dialog closes, whether or not anything was
        /// copied, and only while the Usuario is still open.
        /// </summary>
        private void CopiarAccesosEmpresasNormal(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_Copiar_Accesos_Empresas(infoNodo.CodigoEmpresa);
                    // Copying the event to a local before the null test works the same as the
                    // ?.Invoke used elsewhere.
                    EventoDatosAccesosActualizadosHandler? datosAccesosActualizados = this.DatosAccesosActualizados;
                    if (datosAccesosActualizados != null)
                    {
                        datosAccesosActualizados(this, infoNodo);
                    }
                }
            }
        }
        /// <summary>
        /// Takes the company and group text from ToString of the node's and the parent's Negocio.
        /// Each stays an empty string when that object is missing or of another type. Both refresh
        /// events follow, because a multi-group copy can change users as well as access.
        /// </summary>
        private void CopiarAccesosEmpresasMultigrupo(INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    string grupo = "";
                    string empresa = "";
                    if (nodo.Negocio != null)
                    {
                        EmpresaItem? empresaItem = nodo.Negocio as EmpresaItem;
                        if (empresaItem != null)
                        {
                            empresa = empresaItem.ToString();
                        }
                    }
                    if (nodo.Parent != null && nodo.Parent.Negocio != null)
                    {
                        GrupoEmpresaItem? grupoEmpresaItem = nodo.Parent.Negocio as GrupoEmpresaItem;
                        if (grupoEmpresaItem != null)
                        {
                            grupo = grupoEmpresaItem.ToString();
                        }
                    }
                    usuario.CopiarAccesosEmpresasMultigrupo(infoNodo, grupo, empresa);
                    EventoDatosAccesosActualizadosHandler? datosAccesosActualizados = this.DatosAccesosActualizados;
                    if (datosAccesosActualizados != null)
                    {
                        datosAccesosActualizados(this, infoNodo);
                    }
                    EventoDatosUsuariosActualizadosHandler? datosUsuariosActualizados = this.DatosUsuariosActualizados;
                    if (datosUsuariosActualizados != null)
                    {
                        datosUsuariosActualizados(this, infoNodo);
                    }
                }
            }
        }

        /// <summary>
        /// Same choice as CopiarAccesosEmpresas, depending on whether cloud mode is on.
        /// </summary>
        public void CopiarAccesosUsuarios(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                if (this.CloudIdActivo())
                {
                    this.CopiarAccesosUsuariosMultigrupo(infoNodo);
                }
                else
                {
                    this.CopiarAccesosUsuariosNormal(infoNodo);
                }
            }
        }

        /// <summary>
        /// Passes the user code and company to the copy dialog, then signals an access refresh
        /// only.
        /// </summary>
        private void CopiarAccesosUsuariosNormal(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_Copiar_Accesos(infoNodo.CodigoUsuario, infoNodo.CodigoEmpresa);
                    EventoDatosAccesosActualizadosHandler? datosAccesosActualizados = this.DatosAccesosActualizados;
                    if (datosAccesosActualizados != null)
                    {
                        datosAccesosActualizados(this, infoNodo);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the multi-group copy for the node's user, then raises both the access and the user
        /// refresh.
        /// </summary>
        private void CopiarAccesosUsuariosMultigrupo(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario.CopiarAccesosUsuariosMultigrupo(infoNodo);
                    this.DatosAccesosActualizados?.Invoke(this, infoNodo);
                    this.DatosUsuariosActualizados?.Invoke(this, infoNodo);
                }
            }
        }

        /// <summary>
        /// Creates a Usuario with an empty code and the selected node's user and company as the
        /// base values, so the new user starts from the selected one. _ForzarShowDialog is set
        /// before _Show is called. The refresh events are raised after the object is disposed.
        /// </summary>
        public void NuevoUsuario(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                Usuario usuario = new Usuario();
                usuario._ForzarShowDialog = true;
                usuario._Codigo = "";
                usuario._UsuarioBase = infoNodo.CodigoUsuario;
                usuario._EmpresaBase = infoNodo.CodigoEmpresa;
                // using on an existing variable still disposes it once _Show returns.
                using (usuario)
                {
                    usuario._Show();
                }
                DatosAccesosActualizados?.Invoke(this, infoNodo);
                DatosUsuariosActualizados?.Invoke(this, infoNodo);
            }
        }

        /// <summary>
        /// The wizard gets no data from infoNodo; the info is used only to raise the two refresh
        /// events after the wizard closes.
        /// </summary>
        public void NuevoUsuarioConAsistente(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                var asistenteAltaUsuario = new frmAsistenteNuevoUsuario();
                asistenteAltaUsuario._ShowDialog();
                DatosAccesosActualizados?.Invoke(this, infoNodo);
                DatosUsuariosActualizados?.Invoke(this, infoNodo);
            }
        }

        /// <summary>
        /// The whole info goes to the dialog, so it works on the node's group.
        /// </summary>
        public void MostrarAccesosEspeciales(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_AccesosEspeciales(infoNodo);
                }
            }
        }

        public void MostrarPermisosMenus(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_UsuarioMenus(infoNodo);
                }
            }
        }

        public void MostrarPantallasUsuario(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_UsuarioPantallas(infoNodo);
                }
            }
        }

        public void MostrarPermisosServiciosCloud(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Show_UsuarioPermisosServiciosCloud(infoNodo);
                }
            }
        }

        /// <summary>
        /// Sets the user's dashboard flag to concederAcceso and saves at once. Callers raise
        /// CambiosEnDashboard themselves.
        /// </summary>
        public void EstablecerAccesoEscritorioSage(INodoArbolAccesosInfo infoNodo, bool concederAcceso)
        {
            if (infoNodo != null)
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Dashboard = concederAcceso;
                    usuario._Save();
                }
        }

        /// <summary>
        /// Writes the group-selection row in ACCESOGRUP for the node's user and group: level "2" to
        /// grant, "0" to deny. One T-SQL batch updates the row when it exists and inserts it
        /// otherwise, taking the id from ObtenerIdSage50. When incluirEmpresas is true, the same
        /// level is also written for every company of the group.
        /// </summary>
        private void EstablecerAccesoAlGrupo(INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, bool concederAcceso, bool incluirEmpresas)
        {
            if (infoNodo != null)
            {
                // Kept as a string because it is put straight into the SQL text.
                string nivelAcceso = concederAcceso ? "2" : "0";
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    string idSage50 = usuario.ObtenerIdSage50(string.Empty);
                    string sql = @"IF EXISTS " + Environment.NewLine +
                                    "      (SELECT NIVEL FROM ZALLAVIASYS..ACCESOGRUP " + Environment.NewLine +
                                    "              WHERE USUARIO = " + DB.SQLString(infoNodo.CodigoUsuario) + " " + Environment.NewLine +
                                    "                    AND GRUPO = " + DB.SQLString(infoNodo.CodigoGrupo) + "  " + Environment.NewLine +
                                    "                    AND MODULO = 'SEL_GRUPO' ) " + Environment.NewLine +
                                    "BEGIN " + Environment.NewLine +
                                    "      UPDATE ZALLAVIASYS..ACCESOGRUP SET NIVEL = " + nivelAcceso + " " + Environment.NewLine +
                                    "          WHERE USUARIO = " + DB.SQLString(infoNodo.CodigoUsuario) + " " + Environment.NewLine +
                                    "          AND GRUPO = " + DB.SQLString(infoNodo.CodigoGrupo) + " " + Environment.NewLine +
                                    "          AND MODULO = 'SEL_GRUPO' " + Environment.NewLine +
                                    "END " + Environment.NewLine +
                                    "ELSE " + Environment.NewLine +
                                    "BEGIN " + Environment.NewLine +
                                    "      INSERT INTO ZALLAVIASYS..ACCESOGRUP (IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL) " + Environment.NewLine +
                                    "      VALUES (" + DB.SQLString(idSage50) + "," + DB.SQLString(infoNodo.CodigoGrupo) + ",'SEL_GRUPO'," + DB.SQLString(usuario._Codigo.TrimEnd()) + "," + nivelAcceso + ") " + Environment.NewLine +
                                    "END; ";
                    DB.SQLExec(sql);

                    // The node is reported right after the group row is written, and reported
                    // again at the end when the companies have been updated too.
                    ArbolAccesosUC.eAcceso estadoAcceso = concederAcceso ? ArbolAccesosUC.eAcceso.Concedido : ArbolAccesosUC.eAcceso.Denegado;
                    this.NodoActualizado?.Invoke(this, infoNodo, estadoAcceso);
                    if (incluirEmpresas)
                    {
                        // The company update needs the node's GrupoEmpresaItem. For any other
                        // Negocio no SQL runs, but the children and node events below are still
                        // raised.
                        var grupo = nodo.Negocio as GrupoEmpresaItem;
                        if (grupo != null)
                        {
                            string queryActualizarGrupo = string.Empty;
                            var empresas = grupo.Empresas;
                            var bbddEjercicios = grupo.Ejercicios;

                            int nivel = concederAcceso ? 2 : 0;
                            // Writes one block for each pair of year and company. For example, 2
                            // years and 3 companies give 6 blocks, each aimed at that year's
                            // ACCESOS table, all sent in a single SQLExec call.
                            foreach (var ejercicio in grupo.Ejercicios)
                            {
                                foreach (var empresa in grupo.Empresas)
                                {
                                    // Only the four fields that
                                    // GetQueryActualizarNivelAccesoEmpresa needs are filled: the
                                    // year connection, the company and the user. The common
                                    // database is kept from the parent.
                                    INodoArbolAccesosInfo infoNodoHijo = new NodoArbolAccesosInfo()
                                    {
                                        BaseDeDatosComunes = infoNodo.BaseDeDatosComunes,
                                        BaseDeDatosGestion = ejercicio.Conexion,
                                        CodigoUsuario = infoNodo.CodigoUsuario,
                                        CodigoEmpresa = empresa.Codigo
                                    };
                                    queryActualizarGrupo += GetQueryActualizarNivelAccesoEmpresa(infoNodoHijo, nivel);
                                }
                            }
                            DB.SQLExec(queryActualizarGrupo);
                        }
                        this.NodosHijoActualizados?.Invoke(this, infoNodo, estadoAcceso);
                        this.NodoActualizado?.Invoke(this, infoNodo, estadoAcceso);
                    }
                }
            }
        }

        /// <summary>
        /// Returns one IF EXISTS / UPDATE / ELSE INSERT block for the 'SEL_EMP' row of one company
        /// and user, in the ACCESOS table of the year database given in BaseDeDatosGestion. Each
        /// block ends with "END; " so that several can be joined into one batch.
        /// </summary>
        private string GetQueryActualizarNivelAccesoEmpresa(INodoArbolAccesosInfo infoNodo, int nivel)
        {
            return
                            "IF EXISTS " + Environment.NewLine +
                            "   (SELECT MODULO FROM " + DB.SQLDatabaseReal(infoNodo.BaseDeDatosGestion, "ACCESOS") + " " + Environment.NewLine +
                            "        WHERE EMPRESA = " + DB.SQLString(infoNodo.CodigoEmpresa) + " " + Environment.NewLine +
                            "           AND USUARIO = " + DB.SQLString(infoNodo.CodigoUsuario) + "  " + Environment.NewLine +
                            "           AND MODULO = 'SEL_EMP' ) " + Environment.NewLine +
                            "BEGIN " + Environment.NewLine +
                            "       UPDATE " + DB.SQLDatabaseReal(infoNodo.BaseDeDatosGestion, "ACCESOS") + " SET NIVEL = " + nivel + " " + Environment.NewLine +
                            "                  WHERE EMPRESA = " + DB.SQLString(infoNodo.CodigoEmpresa) + " " + Environment.NewLine +
                            "                  AND USUARIO = " + DB.SQLString(infoNodo.CodigoUsuario) + " " + Environment.NewLine +
                            "                  AND MODULO = 'SEL_EMP' " + Environment.NewLine +
                            "END " + Environment.NewLine +
                            "ELSE " + Environment.NewLine +
                            "BEGIN " + Environment.NewLine +
                            "       INSERT INTO " + DB.SQLDatabaseReal(infoNodo.BaseDeDatosGestion, "ACCESOS") + " (EMPRESA, MODULO, USUARIO, NIVEL) " + Environment.NewLine +
                            "              VALUES (" + DB.SQLString(infoNodo.CodigoEmpresa) + ",'SEL_EMP'," + DB.SQLString(infoNodo.CodigoUsuario) + "," + nivel + ") " + Environment.NewLine +
                            "END; ";
        }

        /// <summary>
        /// A blank user code only shows a notice. In cloud mode a unified user goes to the
        /// multi-group deletion. Every other case goes to the normal deletion, including a cloud
        /// user who is not unified. Because the check lets every user deletion through in cloud
        /// mode, this method makes the choice.
        /// </summary>
        private void BorrarUsuario(INodoArbolAccesosInfo infoNodo, INodoArbolAccesos nodo)
        {
            if (infoNodo != null)
            {
                if (string.IsNullOrWhiteSpace(infoNodo.CodigoUsuario))
                {
                    string msg = "No se ha seleccionado ningún usuario";
                    this.InformarAlUsuario?.Invoke(this, msg, 48);
                    return;
                }
                if (this.CloudIdActivo())
                {
                    UsuarioItem? userItem = nodo.Negocio as UsuarioItem;
                    if (userItem != null && userItem.EstaUnificado())
                    {
                        this.BorrarUsuarioMultigrupo(infoNodo);
                        return;
                    }
                }
                this.BorrarUsuarioNormal(infoNodo);
            }
        }

        /// <summary>
        /// Only asks for confirmation; the deletion itself runs in EjecutarBorradoDeUsuario when
        /// the answer is yes.
        /// </summary>
        private void BorrarUsuarioNormal(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                if (string.IsNullOrWhiteSpace(infoNodo.CodigoUsuario))
                {
                    string msg = "No se ha seleccionado ningún usuario";
                    this.InformarAlUsuario?.Invoke(this, msg, 48);
                    return;
                }

                string msgConfirmacion = "Se procederá al borrado del usuario en todas las empresas. " +
                                        Environment.NewLine + Environment.NewLine +
                                        "¿Desea continuar? ";
                this.PreguntarAlUsuario?.Invoke(this, msgConfirmacion, 48, new Action<bool>(this.EjecutarBorradoDeUsuario));
            }
        }

        /// <summary>
        /// Refuses the exact, case-sensitive code "SUPERVISOR". It reads _currentInfoNodo rather
        /// than the infoNodo parameter; the two are the same object when reached from
        /// EjecutarOpcionMenu. The first question leads to a second one before anything is deleted.
        /// </summary>
        private void BorrarUsuarioMultigrupo(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                if (string.IsNullOrWhiteSpace(infoNodo.CodigoUsuario))
                {
                    string msg = "No se ha seleccionado ningún usuario";
                    this.InformarAlUsuario?.Invoke(this, msg, 48);
                    return;
                }
                if (_currentInfoNodo.CodigoUsuario.Equals("SUPERVISOR"))
                {
                    this.InformarAlUsuario?.Invoke(this, "El usuario " + this.ObtenerNombreUsuario(this._currentNodo) + " no se puede borrar.", 16);
                    return;
                }

                string msgConfirmacion = "Se procederá al borrado del usuario " + this.ObtenerNombreUsuario(this._currentNodo) +
                                        " en todos los grupos de empresas y sus empresas. " +
                                        Environment.NewLine + Environment.NewLine +
                                        "¿Desea continuar? ";
                this.PreguntarAlUsuario?.Invoke(this, msgConfirmacion, 48, new Action<bool>(this.SolicitarSegundaConfirmacionBorrado));
            }
        }

        /// <summary>
        /// Second confirmation, naming the user by code. Only a second yes reaches the deletion.
        /// </summary>
        private void SolicitarSegundaConfirmacionBorrado(bool ejecutar)
        {
            if (ejecutar)
            {
                string msg = "Recuerde que si continua con el proceso el usuario " + _currentInfoNodo.CodigoUsuario + " se eliminará en todos los grupos de empresa y sus empresas." +
                                        Environment.NewLine + Environment.NewLine +
                                        "¿Está seguro de que quiere continuar? ";
                this.PreguntarAlUsuario?.Invoke(this, msg, 48, new Action<bool>(this.EjecutarBorradoDeUsuarioMultigrupo));
            }
        }

        /// <summary>
        /// Checks SUPERVISOR again, then builds every local statement before deleting anything. The
        /// remote deletion runs first; if it throws, the state is cleared and no SQL runs. The
        /// local deletes then run in one batch. The fields are cleared on every path except the
        /// SUPERVISOR return.
        /// </summary>
        private async void EjecutarBorradoDeUsuarioMultigrupo(bool ejecutar)
        {
            if (ejecutar)
            {
                if (_currentInfoNodo.CodigoUsuario.Equals("SUPERVISOR"))
                {
                    this.InformarAlUsuario?.Invoke(this, "El usuario " + this.ObtenerNombreUsuario(this._currentNodo) + " no se puede borrar.", 16);
                    return;
                }

                List<GrupoEmpresaItem> grupos = new List<GrupoEmpresaItem>();
                List<string> bbddComunes = GrupoEmpresa._DbComunesRealTodosGrupos();
                if (bbddComunes.Any())
                {
                    // Opens a GrupoEmpresaItem for every common database so that each group's year
                    // connections can be listed.
                    bbddComunes.ForEach(grp => grupos.Add(new GrupoEmpresaItem(grp)));
                }

                string queryBorrado = string.Empty;                
                foreach (var grupo in grupos)
                {
                    // The year databases of this group, which receive the ACCESOS and MENUS
                    // deletes.
                    var queyEjercicios = grupo.Ejercicios.Select(e => e.Conexion).ToList();
                    queryBorrado += GetQueryDeleteTablaAsociadasUsuario(grupo.BaseDeDatos, queyEjercicios, _currentInfoNodo.CodigoUsuario);

                }

                string queryBorrarUnit = string.Empty;
                string idUsuario, idSage50;
                // When a single unified id cannot be found, the UNIUSERS and ACCESOGRUP deletes
                // are left out, but the per-group deletes still run.
                if (ObtenerIdsUnificados(bbddComunes, _currentInfoNodo.CodigoUsuario, out idUsuario, out idSage50))
                {
                    queryBorrarUnit = GetQueryBorrarUniusers(idUsuario, idSage50);
                    queryBorrarUnit += GetQueryBorrarAccesoGrup(idSage50, _currentInfoNodo.CodigoUsuario);
                }
                var usuario = new Usuario(_currentInfoNodo.CodigoUsuario);
                var usuarioBU = new SXPUsuarioBU();

                // Runs the asynchronous online-service deletion on a pool thread and awaits it, so
                // its exception surfaces here before any local SQL runs.
                string codigoUsuarioSXP = _currentInfoNodo.CodigoUsuario;
                try
                {
                    // The lambda reads the local codigoUsuarioSXP rather than the field. The
                    // account lookup on usuario is called inside the lambda, so it also runs on
                    // the pool thread.
                    await Task.Run(() => usuarioBU.DeleteUserFromSXP(usuario.ObtenerCuentaSage(), codigoUsuarioSXP));
                }
                catch (Exception)
                {
                    this.InformarAlUsuario?.Invoke(this, "Se ha producido un error al borrar el usuario " + this.ObtenerNombreUsuario(this._currentNodo) + " en todos los grupos", 16);
                    _currentInfoNodo = null;
                    _currentNodo = null;
                    return;
                }

                // Added last, so the shared unified-user rows are deleted after every group's own
                // rows, in the same batch.
                queryBorrado += queryBorrarUnit;
                if (DB.SQLExec(queryBorrado))
                {
                    this.InformarAlUsuario?.Invoke(this, "El usuario " + this.ObtenerNombreUsuario(this._currentNodo) + " se ha borrado correctamente.", 64);

                    // Only a successful batch raises the user refresh; a failed one shows the
                    // error message only.
                    DatosUsuariosActualizados?.Invoke(this, _currentInfoNodo);
                }
                else
                {
                    this.InformarAlUsuario?.Invoke(this, "Se ha producido un error al borrar el usuario " + this.ObtenerNombreUsuario(this._currentNodo) + " en todos los grupos", 16);
                }
            }
            _currentInfoNodo = null;
            _currentNodo = null;
        }

        /// <summary>
        /// The query gives one row for each distinct IDUSUARIO found for the user code across all
        /// common databases. Only exactly one non-blank row counts as unified. An id shared by two
        /// groups gives one row and succeeds. An id in one group and a blank in another gives two
        /// rows, so false is returned. The group id is then looked up in GRUPOSEMP.
        /// </summary>
        private bool ObtenerIdsUnificados(List<string> lstComunes, string codigoUsuario, out string idUsuario, out string idSage50)
        {
            idUsuario = string.Empty;
            idSage50 = string.Empty;
            DataTable dt = new DataTable();

            bool unuAcceso = false;

            if (DB.SQLExec(GetQueryObtenerIdUsuarioUnificado(lstComunes, codigoUsuario), ref dt, 0, false))
            {
                if (dt.Rows.Count.Equals(1))
                {
                    idUsuario = Convert.ToString(dt.Rows[0][0]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(idUsuario))
                    {
                        unuAcceso = true;
                    }
                }
            }
            if (!unuAcceso)
            {
                return false;
            }

            DataTable dt2 = new DataTable();
            // The group code comes from the first entry of the list only, using the same four
            // characters from index 4 as in ExistenUsuariosSinUnificar.
            string cod = lstComunes.First().Trim().Substring(4, 4);
            // devuelve el idsage50 sacado del grupo de empresas
            if (DB.SQLExec("SELECT IDSAGE50 FROM  " + DB.SQLDatabase("ZALLAVIASYS","GRUPOSEMP") + " " +
                            " WHERE CODIGO = " + DB.SQLString(cod) + " ", ref dt2, 0, false)
             && dt2.Rows.Count > 0)
            {
                // Only the first row is read, and trailing spaces are trimmed.
                idSage50 = Convert.ToString(dt2.Rows[0][0]).TrimEnd();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds "SELECT ... FROM (sub UNION sub ...) DATOS GROUP BY IDUSUARIO". With two
        /// databases this gives two sub-selects joined by " UNION". UNION and GROUP BY both remove
        /// repeated ids, so the row count equals the number of distinct ids.
        /// </summary>
        private string GetQueryObtenerIdUsuarioUnificado(List<string> lstComunes, string codigoUsuario)
        {
            string query = string.Empty;
            string unionQuery = string.Empty;
            query = "SELECT COALESCE(DATOS.IDUSUARIO,'') AS IDUSUARIO FROM (" + Environment.NewLine;
            foreach (string item in lstComunes)
            {
                query = query + unionQuery + Environment.NewLine +
                        "  SELECT COALESCE(IDUSUARIO,'') AS IDUSUARIO FROM " + DB.SQLDatabaseReal(item, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(codigoUsuario) +
                        Environment.NewLine;
                // unionQuery is empty on the first pass, so only the later sub-selects are
                // preceded by UNION.
                unionQuery = " UNION";
            }
            query = query + ") DATOS GROUP BY DATOS.IDUSUARIO; " + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Deletes the unified-user row matching both ids, ending with "; " so it can join the
        /// batch.
        /// </summary>
        private string GetQueryBorrarUniusers(string idUsuario, string idSage50)
        {
            string result =
                    "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " WHERE IDUSUARIO = " + DB.SQLString(idUsuario) +
                                                                " AND IDSAGE50 = " + DB.SQLString(idSage50) + "; " +
                                                                Environment.NewLine;

            return result;
        }

        /// <summary>
        /// Deletes the group-access rows of this user under the given id, ending with "; " for the
        /// batch.
        /// </summary>
        private string GetQueryBorrarAccesoGrup(string idSage50, string codigoUsuario)
        {
            string result =
                   "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP") + " WHERE IDSAGE50 = " + DB.SQLString(idSage50) +
                                                                " AND USUARIO = " + DB.SQLString(codigoUsuario) + "; " +
                                                                Environment.NewLine;

            return result;
        }

        /// <summary>
        /// Builds, for each year, deletes from ACCESOS and MENUS. It then deletes from the thirteen
        /// user tables listed in the common database, always filtered by USUARIO. The USUARIOS row,
        /// matched on CODIGO, comes last, after the rows that depend on it.
        /// </summary>
        private string GetQueryDeleteTablaAsociadasUsuario(string bbddComunes, IEnumerable<string> bbddEjercicios, string codigoUsuario)
        {
            string query=string.Empty;
            foreach (string ejercicio in bbddEjercicios)
            {
                query = query +
                    "DELETE FROM " + DB.SQLDatabaseReal(ejercicio, "ACCESOS") + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " +
                                                                Environment.NewLine;
                query = query +
                    "DELETE FROM " + DB.SQLDatabaseReal(ejercicio, "MENUS") + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " +
                                                                Environment.NewLine;
            }

            foreach (string tabla in new List<string>()
            {
                "USRASIPATR", "USRDESKTOP", "USRHELP",
                "USRMENU", "USROPTIDEF", "USRBROWSER",
                "USROPCPANT", "OPCESPUS", "OPCINDUSER",
                "USRWIDGET", "USRDESKACC", "USRDESKADD",
                "FAVORITOS"
            })
            {
                query = query + 
                        "DELETE FROM " + DB.SQLDatabaseReal(bbddComunes, tabla) + " WHERE USUARIO = " + DB.SQLString(codigoUsuario) + "; " +
                                                                Environment.NewLine;
            }
            query = query +
                    "DELETE FROM " + DB.SQLDatabaseReal(bbddComunes, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(codigoUsuario) + "; " +
                                                                Environment.NewLine;
            return query;
        }

        /// <summary>
        /// On a yes, deletes the user through Usuario._Delete and raises the user refresh. Only
        /// _currentInfoNodo is cleared; _currentNodo keeps its value.
        /// </summary>
        private void EjecutarBorradoDeUsuario(bool ejecutar)
        {
            if (ejecutar)
            {
                Usuario usuario = new Usuario(_currentInfoNodo.CodigoUsuario);
                using (usuario)
                {
                    usuario._Delete();
                }
                DatosUsuariosActualizados?.Invoke(this, _currentInfoNodo);
            }
            _currentInfoNodo = null;
        }

        /// <summary>
        /// Writes level 2 to grant or 0 to deny for the node's company. The node event is raised
        /// only when EstablecerNivelAccesoEmpresa returns true.
        /// </summary>
        public void EstablecerAccesoEmpresa(INodoArbolAccesosInfo infoNodo, bool concederAcceso)
        {
            if (infoNodo!=null)
            {
                int nivelAcceso = concederAcceso ? 2 : 0;
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    bool result;
                    if (result = usuario.EstablecerNivelAccesoEmpresa(infoNodo, nivelAcceso))
                    {
                        ArbolAccesosUC.eAcceso estadoAcceso = concederAcceso ? ArbolAccesosUC.eAcceso.Concedido : ArbolAccesosUC.eAcceso.Denegado;
                        NodoActualizado?.Invoke(this, infoNodo, estadoAcceso);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the level to every company with an empty third argument. The children and user
        /// refresh events are raised without looking at any result.
        /// </summary>
        public void EstablecerAccesoEmpresaTodos(INodoArbolAccesosInfo infoNodo, bool concederAcceso)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    int nivelAcceso = concederAcceso ? 2 : 0;
                    usuario.EstablecerNivelAccesoEmpresaTodos(infoNodo, nivelAcceso, "");
                    ArbolAccesosUC.eAcceso estadoAcceso = concederAcceso ? ArbolAccesosUC.eAcceso.Concedido : ArbolAccesosUC.eAcceso.Denegado;
                    this.NodosHijoActualizados?.Invoke(this, infoNodo, estadoAcceso);
                    DatosUsuariosActualizados?.Invoke(this, infoNodo);
                }
            }
        }
        /// <summary>
        /// The tree state is read from usuario._Entrada after the call: true becomes Denegado,
        /// false becomes Concedido.
        /// </summary>
        public void EstablecerEntradaUsuario(INodoArbolAccesosInfo infoNodo)
        {
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    usuario._Denegar_Entrada();
                    ArbolAccesosUC.eAcceso estadoAcceso = usuario._Entrada ? ArbolAccesosUC.eAcceso.Denegado : ArbolAccesosUC.eAcceso.Concedido;
                    this.NodoActualizado?.Invoke(this, infoNodo, estadoAcceso);
                    DatosUsuariosActualizados?.Invoke(this, infoNodo);
                }
            }
        }
        /// <summary>
        /// Uses a Usuario without a code and passes !concederAcceso with an empty string. infoNodo
        /// is only forwarded to the refresh event and is never read.
        /// </summary>
        public void EstablecerEntradaUsuariosTodos(INodoArbolAccesosInfo infoNodo, bool concederAcceso)
        {
            using (Usuario usuario = new Usuario())
            {
                usuario._Denegar_Entrada(!concederAcceso, ""); ;
                DatosUsuariosActualizados?.Invoke(this, infoNodo);
            }
        }

        /// <summary>
        /// Returns false for a null info; otherwise it returns what _Denegar_Entrada returns for
        /// that user.
        /// </summary>
        public bool DenegarEntradaUsuario(INodoArbolAccesosInfo infoNodo)
        {
            bool result;
            if (infoNodo != null)
            {
                using (Usuario usuario = new Usuario(infoNodo.CodigoUsuario))
                {
                    result = usuario._Denegar_Entrada();
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Targets a user by common database name and code instead of by tree node, and raises no
        /// event.
        /// </summary>
        public void DenegarEntradaUsuario(string comunes, string codigoUsuario, bool denegar)
        {
            using (Usuario usuario = new Usuario())
            {
                usuario._Denegar_Entrada(comunes, denegar, codigoUsuario);
            }
        }

        /// <summary>
        /// Runs before the listing form appears. It casts the "txtUsuarioDesdeHasta" filter and
        /// sets its single value to the current user code with trailing spaces removed. The cast
        /// throws InvalidCastException if that filter is another control type. _currentInfoNodo
        /// must already have been set by EjecutarOpcionMenu.
        /// </summary>
        void Evento_ShowListado_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            ((brinoria.txtbox.UserControls.txtUsuarioDesdeHasta)toForm._Filtros["txtUsuarioDesdeHasta"])._SetValorUnico(this._currentInfoNodo.CodigoUsuario.TrimEnd());
        }
    }
}
