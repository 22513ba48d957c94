/*
 * Checks at login whether the connected user count exceeds the contracted licences and, if it
 * does, decides whether the session may go on. `_Valid` stores the login name and returns at once
 * when `_CheckUsers` passes. Otherwise a supervisor is offered the `frmControlUsers` dialog
 * straight away. An ordinary user first has all connection rows loaded, and is either offered the
 * same dialog or told when connections are next refreshed. The result is left in `_Salir` for the
 * caller to read. The dialog is given this instance, and `_Load`, `_listUsers` and `_Delete` fill
 * and act on the list of connections it can close.
 */
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using brinoria.usuario.DataAccess;
using brinoria.usuario.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.usuario
{
	public class ControlUsers
    {
        /// <summary>
        /// Exact, case-sensitive match on `_Usuario`; during `_Valid` that is the argument as
        /// passed, without trimming or upper-casing.
        /// </summary>
        private bool _UsuarioSupervisor
        {
            get
            {
                return _Usuario == "SUPERVISOR";
            }
        }

        /// <summary>
        /// Created lazily, so a reader gets an empty list rather than null; `CargarRegistroLista`
        /// replaces it with every connection row.
        /// </summary>
        public List<ControlUserList> _listAllUsers
        {
            get
            {
                if (_privatelistAllUsers == null)
                {
                    _privatelistAllUsers = new List<ControlUserList>();
                }

                return this._privatelistAllUsers;
            }
            set
            {
                this._privatelistAllUsers = value;
            }
        }

        /// <summary>
        /// Filled by `CargarRegistros` through `_Load` with only the rows `AddUser` accepts.
        /// </summary>
        public List<ControlUserList> _listUsers
        {
            get
            {
                if (_privatelistUsers == null)
                {
                    _privatelistUsers = new List<ControlUserList>();
                }

                return this._privatelistUsers;
            }
            set
            {
                this._privatelistUsers = value;
            }
        }

        /// <summary>
        /// Stays false when `_CheckUsers` passes; `ValidSupervisor`, `ValidUsuario` and `OpenForm`
        /// set it, so read it only after `_Valid` returns.
        /// </summary>
        public bool _Salir
        {
            get
            {
                return _privateSalir;
            }
        }

        /// <summary>
        /// A non-blank name given to `_Valid` wins; otherwise the trimmed global "wc_usuario" is
        /// used, which is also what an instance that never ran `_Valid` sees.
        /// </summary>
        private string _Usuario
        {
            get
            {
                if(string.IsNullOrWhiteSpace(_UsuarioLogin))
                {
                    return Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
                }
                return _UsuarioLogin;
            }
        }

        /// <summary>
        /// Reads the contracted count once and caches it, using -1 to mean not yet read.
        /// </summary>
        private int _UsuariosContratados
        {
            get
            {
                if (_privateUsuariosContratados == -1)
                {
                    _privateUsuariosContratados = ewbase.LICENCIAS._UsuariosContratados;
                }
                return _privateUsuariosContratados;
            }
        }

        /// <summary>
        /// Shared opening text for both the question and the information messages shown by
        /// `ValidSupervisor` and `ValidUsuario`.
        /// </summary>
        public string _Message 
        {
            get { return "Todas las licencias contratadas para " + _NameProd + " están en uso. " + Environment.NewLine +
                         "Para que un nuevo usuario pueda acceder deberías ampliar el número de licencias contratadas o bien cerrar la conexión de algún usuario.";}
        }

        public string _NameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        private string _ErrorMessage = string.Empty;
        private string _ComunesPripal = string.Empty;
        private string _UsuarioLogin = string.Empty;
        /// <summary>
        /// Terminal of this session, compared against each row's terminal to tell this session
        /// apart from others.
        /// </summary>
        private string _Terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server"));
        private string _Linea = Convert.ToString(EW_GLOBAL._GetVariable("wn_connect"));
        /// <summary>
        /// -1 marks the cache behind `_UsuariosContratados` as empty.
        /// </summary>
        private int _privateUsuariosContratados = -1;
        /// <summary>
        /// Operating-system user, upper-cased once here; rows are upper-cased before being compared
        /// with it.
        /// </summary>
        private string _CliName = Environment.UserName.ToUpper();
        private IControlUsersDA _controlUsersDA;
        private List<ControlUserList> _privatelistAllUsers;
        private List<ControlUserList> _privatelistUsers;
        private bool _privateSalir;
        /// <summary>
        /// Cleared at the start of each `_Delete` and set to the reason whenever it returns false,
        /// except for a null argument.
        /// </summary>
        public string _MsgError = string.Empty;

        public ControlUsers()
        {
            _ComunesPripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            _controlUsersDA = new ControlUsersDA();
        }

        /// <summary>
        /// Same setup as the default constructor, but uses the data access the caller passes
        /// instead of creating `ControlUsersDA`.
        /// </summary>
        public ControlUsers(IControlUsersDA toControlUsers)
        {
            _ComunesPripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            _controlUsersDA = toControlUsers;
        }

        /// <summary>
        /// The name must be stored first, because `_Usuario` and `_UsuarioSupervisor` read it. When
        /// licences suffice, the early return leaves `_Salir` untouched.
        /// </summary>
        public void _Valid(string tcUsuario)
        {
            this._UsuarioLogin = tcUsuario;
            if(_CheckUsers())
            {
                return;
            }

            if (_UsuarioSupervisor)
            {
                ValidSupervisor();
                return;
            }

            ValidUsuario();
        }

        /// <summary>
        /// Loads no rows: a supervisor is always offered the dialog. Answering No sets `_Salir`;
        /// answering Yes lets the dialog's result decide.
        /// </summary>
        private void ValidSupervisor()
        {
            if (FUNCTIONS._MessageBox(_Message + Environment.NewLine +
                Environment.NewLine + "¿Quieres cerrar la conexión de algún usuario?",
                _NameProd, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                OpenForm();
            }
            else
            {
                this._privateSalir = true;
            }
        }

        private void ValidUsuario()
        {
            // Must run before `ExistConnectUsuario` and `GetHora`, because both read
            // `_privatelistAllUsers`.
            CargarRegistrosTodos();

            // The user has a session somewhere else, so closing it is offered. Example: logged in
            // as ANA on terminal T1 as OS user X. A row ANA/T2/X counts because its terminal
            // differs; a row ANA/T1/X does not.
            if(ExistConnectUsuario())
            {
                if (FUNCTIONS._MessageBox(_Message + Environment.NewLine +
                    Environment.NewLine + "¿Quieres cerrar la conexión de algún usuario?",
                    _NameProd, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    OpenForm();
                }
                else
                {
                    this._privateSalir = true;
                }

                return;
            }
            
            // There is no other session of this user to close, so only the refresh time is shown
            // and the session is always ended.
            string lcHora = GetHora();

            FUNCTIONS._MessageBox(_Message + Environment.NewLine + Environment.NewLine + "Para cerrar conexiones de usuario puedes esperar a las " + lcHora +
                                  " " + Environment.NewLine + 
                                  "porque se realizará una actualización automática de " + Environment.NewLine +
                                  "conexiones en la cual quizás se cierre alguna conexión " + Environment.NewLine +
                                  "automáticamente o bien accede a " + _NameProd + " con el usuario SUPERVISOR.",
                    _NameProd, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            
            this._privateSalir = true;
        }

        /// <summary>
        /// Returns true only when the data layer reports success and at least one row removed. A
        /// row with a non-blank `Razon` (`Proceso` "Si") is refused before the database is touched.
        /// </summary>
        public bool _Delete(ControlUserList toControl)
        {
            _MsgError = string.Empty;
            if (toControl == null)
            {
                return false;
            }

            if(!string.IsNullOrWhiteSpace(toControl.Razon))
            {
                _MsgError = "No se puede desconectar al usuario porque está ejecutando un proceso y desconectarlo puede hacer que se pierdan datos o queden datos mal guardados en la base de datos.";
                return false;
            }

            int lnCount = 0;
            // `lnCount` receives the number of rows removed; zero after a successful call means
            // the connection was already gone, so the list needs refreshing.
            if (_controlUsersDA._Delete(_ComunesPripal, toControl, ref lnCount))
            {
                if(lnCount == 0)
                {
                    _MsgError = "No se han eliminado conexiones, refrescar.";
                    return false;
                }
            }
            else
            {
                _MsgError = "No se ha podido desconectar al usuario.";
                return false;
            }

            return true;
        }

        public void _Load()
        {
            CargarRegistros();
        }

        /// <summary>
        /// Passes when the count in use is at most the contracted count. Example: 5 in use with 5
        /// contracted passes; 6 in use fails. It reads the licence count directly rather than the
        /// cached property.
        /// </summary>
        public bool _CheckUsers()
        {
            string lcNombreProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")).Trim();            
            int lnUsuariosEnUso = Usuario._This._UsuariosConectados();            
            int lnUsuariosContratados = ewbase.LICENCIAS._UsuariosContratados;            
            if (lnUsuariosEnUso > lnUsuariosContratados)
            {                
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any dialog result other than OK, including closing the window, ends the session.
        /// </summary>
        private void OpenForm()
        {
            frmControlUsers frmControlusers = new frmControlUsers(this);
            frmControlusers.ShowDialog();
            if (frmControlusers.DialogResult == DialogResult.OK)
            {
                this._privateSalir = false;
            }
            else
            {
                this._privateSalir = true;
            }
        }

        private DataTable CargarRegistrosTabla()
        {
            DataTable ldtRegistros = new DataTable();
            // The data layer fills the empty table by reference with the connection rows for
            // `_ComunesPripal`.
            _controlUsersDA._CargarRegistrosTabla(_ComunesPripal, ref ldtRegistros);
            return ldtRegistros;
        }

        private void CargarRegistroLista(DataTable ldtRegistros)
        {
            // A new list is created on each call so rows from an earlier load do not remain. A
            // null or empty table leaves it empty.
            this._privatelistAllUsers = new List<ControlUserList>();
            if (ldtRegistros == null || ldtRegistros.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow loRow in ldtRegistros.Rows)
            {
                ControlUserList loControl = new ControlUserList(loRow);
                this._privatelistAllUsers.Add(loControl);
            }
        }

        private bool ExistConnectUsuario()
        {
            bool lnExists = false;
            if (_privatelistAllUsers != null && _privatelistAllUsers.Count > 0)
            {
                // Names are compared trimmed and upper-cased. A row matches when it has the same
                // user but a different terminal or a different OS user.
                lnExists = (_privatelistAllUsers.AsEnumerable().Where(x => x.Usuario.ToUpper().Trim() == this._Usuario.ToUpper().Trim() &&
                                                                     (x.Terminal.ToUpper().Trim() != this._Terminal.ToUpper().Trim() ||
                                                                      x.UsuarioSO.ToUpper().Trim() != this._CliName.ToUpper().Trim())).ToList().Count) > 0;
            }
            return lnExists;
        }

        private void CargarRegistrosTodos()
        {
            DataTable ldtRegistros = CargarRegistrosTabla();
            CargarRegistroLista(ldtRegistros);
            // The table can be disposed here because each `ControlUserList` has already copied its
            // values into its own properties.
            FUNCTIONS._DisposeDatatable(ldtRegistros);
        }

        /// <summary>
        /// Defaults to now plus 6 minutes. If rows exist, the earliest `Modified` is used instead.
        /// `OrderBy` sorts null first, so any row without a time falls back to now. Example:
        /// earliest `Modified` 10:02 gives "10:08".
        /// </summary>
        private string GetHora()
        {
            string lcHora = "";
            DateTime loHora = DateTime.Now;
            loHora = loHora.AddMinutes(6);
            lcHora = loHora.ToString("HH:mm");
            if (_privatelistAllUsers != null && _privatelistAllUsers.Count > 0)
            {
                var loControl = (_privatelistAllUsers.AsEnumerable().OrderBy(x => x.Modified)).FirstOrDefault();
                if(loControl != null)
                {
                    if(!loControl.Modified.HasValue)
                    {
                        loHora = DateTime.Now;
                        loHora = loHora.AddMinutes(6);
                        lcHora = loHora.ToString("HH:mm");
                    }else
                    {
                        loHora = loControl.Modified.Value;
                        loHora = loHora.AddMinutes(6);
                        lcHora = loHora.ToString("HH:mm");
                    }
                }
            }
            return lcHora;
        }

        private void CargarRegistros()
        {
            DataTable ldtRegistros = CargarRegistrosTabla();
            // The list must exist before the loop, because `AddUser` checks it for duplicates
            // while it is being filled.
            this._privatelistUsers = new List<ControlUserList>();
            if (ldtRegistros != null && ldtRegistros.Rows.Count > 0)
            {
                foreach (DataRow loRow in ldtRegistros.Rows)
                {
                    ControlUserList loControl = new ControlUserList(loRow);
                    if(AddUser(loControl))
                    {
                        this._privatelistUsers.Add(loControl);
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(ldtRegistros);
        }

        /// <summary>
        /// Leaves out this session itself. A supervisor sees every user, one entry per terminal, OS
        /// user and `Proceso`. Other users see only their own rows, deduplicated on user, terminal,
        /// OS user and `Proceso`. Because `Proceso` is only "Si" or "No", each combination yields
        /// at most two entries.
        /// </summary>
        private bool AddUser(ControlUserList loControl)
        {
            if(loControl == null)
            {
                return false;
            }

            // Row values are trimmed and upper-cased before being compared with `_Usuario`,
            // `_Terminal` and `_CliName`.
            if(loControl.Usuario.Trim().ToUpper() == _Usuario && loControl.Terminal.Trim().ToUpper() == this._Terminal 
                && loControl.UsuarioSO.Trim().ToUpper() == this._CliName)
            {
                return false;
            }

            // The supervisor check comes before the user filter, so a supervisor is not limited to
            // their own name.
            if(_UsuarioSupervisor)
            {
                if(_listUsers.AsEnumerable().Where(x => x.Terminal.ToUpper().Trim() == loControl.Terminal.ToUpper().Trim() &&
                                                x.UsuarioSO.ToUpper().Trim() == loControl.UsuarioSO.ToUpper().Trim() &&
                                                x.Proceso.ToUpper().Trim() == loControl.Proceso.ToUpper().Trim()).FirstOrDefault() != null)
                {
                    return false;
                }
                return true;
            }

            if(loControl.Usuario.ToUpper().Trim() != _Usuario.ToUpper().Trim())
            {
                return false;
            }

            if(_listUsers.AsEnumerable().Where(x => x.Usuario.ToUpper().Trim() == loControl.Usuario.ToUpper().Trim() && 
                                               x.Terminal.ToUpper().Trim() == loControl.Terminal.ToUpper().Trim() &&
                                               x.UsuarioSO.ToUpper().Trim() == loControl.UsuarioSO.ToUpper().Trim() &&
                                               x.Proceso.ToUpper().Trim() == loControl.Proceso.ToUpper().Trim())
                                               .FirstOrDefault() != null)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// One connection row. Strings default to empty so that the `Trim` and `ToUpper` calls in the
    /// comparisons never meet null on an instance built with the parameterless constructor.
    /// </summary>
    public class ControlUserList : IControlUserListDA
    {
        public int Linea { get; set; } = 0;
        public string Usuario { get; set; } = "";
        public string Terminal { get; set; } = "";
        public string Conexion { get; set; } = "";
        public string UsuarioSO { get; set; } = "";
        public string Version { get; set; } = "";
        public string Razon { get; set; } = "";
        public string Proceso { get; set; } = "";
        public string Programa { get; set; } = "";
        public DateTime? Modified { get; set; }

        public ControlUserList()
        {
        }

        /// <summary>
        /// A null row keeps the defaults. `Conexion` keeps the connection time as formatted text,
        /// `Linea` must fit in a 16-bit value, and `Razon` goes through `_UpdateRazon` so that
        /// `Proceso` matches it.
        /// </summary>
        public ControlUserList(DataRow dtRow)
        {
            if(dtRow == null)
            {
                return;
            }
            Usuario = Convert.ToString(dtRow["nombre"]).Trim();
            Terminal = Convert.ToString(dtRow["terminal"]).Trim();
            Conexion = Convert.ToDateTime(dtRow["hora"]).ToString("dd/MM/yyyy HH:mm:ss");
            UsuarioSO = Convert.ToString(dtRow["cliname"]).Trim();
            Version = Convert.ToString(dtRow["version"]).Trim();
            Programa = Convert.ToString(dtRow["programa"]).Trim();
            Linea = Convert.ToInt16(dtRow["linea"]);
            Modified = Convert.ToDateTime(dtRow["modified"]);
            this._UpdateRazon(Convert.ToString(dtRow["razon"]).Trim());
        }

        /// <summary>
        /// Keeps `Proceso` derived from `Razon`: blank or whitespace gives "No", anything else
        /// gives "Si".
        /// </summary>
        public void _UpdateRazon(string tcRazon)
        {
            Razon = tcRazon;
            Proceso = string.IsNullOrWhiteSpace(tcRazon) ? "No" : "Si";
        }
    }
}
