/*
 * Sets up the grid maintenance of a client's administrative centres: the columns, their labels and
 * edit rules, a role combo backed by a role lookup, and the load, save and validation hooks.
 * CentrosAdministrativosBase builds its columns from its constructor through the virtual
 * _CrearEstructura, so the column set comes from whichever override is most derived. Role codes
 * and names are read once, cached in a dictionary, and turned into "code - name" combo entries. A
 * flag set during _Save is passed to each line when the collection loads.
 * CentroAdministrativoClaveBase supplies the key: company as a filter, and role.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.cliente
{
    /// <summary>
    /// Variant whose column layout replaces the one built by
    /// CentrosAdministrativosBase._CrearEstructura.
    /// </summary>
    public class CentrosAdministrativosAsistente : CentrosAdministrativosFactura
    {
        public CentrosAdministrativosAsistente()
        {
        }

        public CentrosAdministrativosAsistente(brinoria.docsven.obveVanFRA toFactura) : base(toFactura)
        {
        }

        /// <summary>
        /// Does not call base._CrearEstructura, so this override sets no sort order and attaches no
        /// validation-error handler. The role combo here gets no option list and no lookup
        /// validation. Env_cli is added with a different last flag than in the base, and two extra
        /// hidden columns, Ejercicio and Factura, are added at the end.
        /// </summary>
        protected override void _CrearEstructura()
        {
            // Runs first, as in the base, so any overridden _Inicializar can prepare state before
            // columns are added.
            _Inicializar();

            //'Campos base
            bool tlVisibleBase = false;
            bool tlUpdatableBase = false;
            bool tlEditableBase = true;

            _AddCampoTRel("_Empresa", "Empresa", tlVisibleBase, tlEditableBase, tlUpdatableBase);
            _AddCampoTRel("_Cliente", "Cliente", tlVisibleBase, tlEditableBase, tlUpdatableBase);
            _AddCampoTRel("_EnvCli", "Env_cli", false, true, false);

            _AddCampoTRel("_Rol", "Rol", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            _AddCampoTRel("_ComboRol", "", true, false, true, "Rol");

            _AddCampoTRel("_Codcentro", "Codcentro", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Nº Centro");
            _AddCampoTRel("_Descripcion", "Descripcio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Descripción Centro");
            _AddCampoTRel("_Direccion", "Direccion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Dirección");
            _AddCampoTRel(new ColumManteTRelParam(ColumManteTRel.CPostal, "_CodPost", "Codpost", true, true, true, "C. Postal", gridColumnsTypes.Texto, null, null, decimal.Zero, ""));
            _AddCampoTRel("_Poblacion", "Poblacion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Población");
            _AddCampoTRel("_Provincia", "Provincia", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Provincia");
            _AddCampoTRel(new ColumManteTRelParam(ColumManteTRel.Pais, "_Pais", "Pais", true, true, true, "País", gridColumnsTypes.Texto, null, null, decimal.Zero, ""));
            _AddCampoTRel("_NombrePais", "", true, false, false, "Nombre");
            _AddCampoTRel("_Responsa", "Responsa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Responsable");
            _AddCampoTRel("_Apellido1", "Apellido1", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Apellido 1");
            _AddCampoTRel("_Apellido2", "Apellido2", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Apellido 2");
            _AddCampoTRel("_Telefono", "Telefono", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Teléfono");
            _AddCampoTRel("_Fax", "Fax", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fax");
            _AddCampoTRel("_Url", "Url", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Página web");
            _AddCampoTRel("_Email", "Email", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Email");
            _AddCampoTRel("_Contacto", "Contacto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Contacto");

            _AddCampoTRel("_Ejercicio", "Ejercicio", false, true, false);
            _AddCampoTRel("_Factura", "Factura", false, true, false);
        }
    }

    /// <summary>
    /// Generic maintenance list of centre lines (_Lin) keyed by _Clave, built on ewManteTRel.
    /// </summary>
    public class CentrosAdministrativosBase<_Lin, _Clave> : ewManteTRel<_Lin, _Clave>
        where _Lin : CentroAdministrativoLineaBase
        where _Clave : CentroAdministrativoClaveBase
    {
        /// <summary>
        /// True only while _Load runs, from before base._Load until every line has loaded.
        /// </summary>
        internal bool IsLoading { get; private set; }
        internal bool _ReadOnly = false;

        /// <summary>
        /// Lazy cache behind _dicRoles. It stays null until the first read, after which the roles
        /// are not queried again for this instance.
        /// </summary>
        protected internal Dictionary<string, string> _odicRoles = null;
        protected internal Dictionary<string, string> _dicRoles
        {
            get
            {
                if (_odicRoles == null)
                    _odicRoles = GetRoles();

                return _odicRoles;
            }
        }

        /// <summary>
        /// Raised with the message from the inherited _Error_Validar_Valor, through
        /// Centros__Error_Validar_Valor.
        /// </summary>
        public event _Error_Validar_Centro_Handler _Error_Validar_Centro;
        public delegate void _Error_Validar_Centro_Handler(string tcErrorMessage);

        public CentrosAdministrativosBase()
            : base()
        {
            // A virtual call in a constructor: a derived override of _CrearEstructura runs here,
            // before the derived constructor's own body.
            _CrearEstructura();
        }

        /// <summary>
        /// Maps each role's trimmed "codigo" to its trimmed "nombre". If the query returns null,
        /// the result is an empty dictionary. Codes must be unique after trimming, because
        /// ToDictionary throws on duplicate keys.
        /// </summary>
        private Dictionary<string, string> GetRoles()
        {
            var ldicRoles = new Dictionary<string, string>();

            DataTable ldtRoles = Roles._ObtenerRoles();
            if (ldtRoles != null)
            {
                ldicRoles = ldtRoles.AsEnumerable().ToDictionary<DataRow, string, string>(row => row.Field<string>("codigo").Trim(), row => row.Field<string>("nombre").Trim());
            }

            // Runs whether or not a table came back. The dictionary already holds copied strings,
            // so the table is no longer needed.
            brinoria.functions.FUNCTIONS._DisposeDatatable(ldtRoles);

            return ldicRoles;
        }

        /// <summary>
        /// Builds the combo's option list from the cached roles, one entry per role. Reading
        /// _dicRoles here triggers the role query the first time.
        /// </summary>
        private List<object> GetListaRoles()
        {
            var llstRoles = new List<object>();

            foreach (var llkvpRol in _dicRoles)
            {
                llstRoles.Add(ValueComboRol(llkvpRol.Key, llkvpRol.Value));
            }

            return llstRoles;
        }

        /// <summary>
        /// Combo display format. For example, key "A1" and value "Admin" give "A1 - Admin".
        /// </summary>
        protected internal string ValueComboRol(string lcKey, string lcValue)
        {
            return (lcKey + " - " + lcValue);
        }

        protected virtual void _Inicializar()
        {
        }

        protected virtual void _CrearEstructura()
        {
            _Inicializar();

            // Rows are ordered by role, then by centre number.
            _OrdenarPor = "rol, codcentro";

            _Error_Validar_Valor += Centros__Error_Validar_Valor;

            //'Campos base
            bool tlVisibleBase = false;
            bool tlUpdatableBase = false;
            bool tlEditableBase = true;

            _AddCampoTRel("_Empresa", "Empresa", tlVisibleBase, tlEditableBase, tlUpdatableBase);
            _AddCampoTRel("_Cliente", "Cliente", tlVisibleBase, tlEditableBase, tlUpdatableBase);
            _AddCampoTRel("_EnvCli", "Env_cli", false, true, true);

            _AddCampoTRel("_Rol", "Rol", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            // The visible combo is not updatable, so it is never written back itself. Its
            // validation below copies the checked code into the hidden, updatable _Rol column.
            ewCampoTRel lcampoTRelation = _AddCampoTRel("_ComboRol", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Rol", gridColumnsTypes.Combo, null, decimal.Zero, GetListaRoles());
            // Validates the entered value against Codigo in the Roles table of the Comunes
            // database and assigns the result to _Rol. This message is shown when no match is
            // found.
            lcampoTRelation._Validar_Dato_BaseDatos = "Comunes";
            lcampoTRelation._Validar_Dato_Tabla = "Roles";
            lcampoTRelation._Validar_Dato_Clave = "Codigo";
            lcampoTRelation._Validar_Dato_Campos = "Codigo";
            lcampoTRelation._Validar_Dato_CampoTRel_Asignar = "_Rol";
            lcampoTRelation._Error_Validar_Dato = "El centro administrativo indicado no existe.";

            _AddCampoTRel("_Codcentro", "Codcentro", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Nº Centro");
            _AddCampoTRel("_Descripcion", "Descripcio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Descripción Centro");
            _AddCampoTRel("_Direccion", "Direccion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Dirección");
            _AddCampoTRel(new ColumManteTRelParam(ColumManteTRel.CPostal, "_CodPost", "Codpost", true, true, true, "C. Postal", gridColumnsTypes.Texto, null, null, decimal.Zero, ""));
            _AddCampoTRel("_Poblacion", "Poblacion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Población");
            _AddCampoTRel("_Provincia", "Provincia", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Provincia");
            _AddCampoTRel(new ColumManteTRelParam(ColumManteTRel.Pais, "_Pais", "Pais", true, true, true, "País", gridColumnsTypes.Texto, null, null, decimal.Zero, ""));
            _AddCampoTRel("_NombrePais", "", true, false, false, "Nombre");
            _AddCampoTRel("_Responsa", "Responsa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Responsable");
            _AddCampoTRel("_Apellido1", "Apellido1", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Apellido 1");
            _AddCampoTRel("_Apellido2", "Apellido2", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Apellido 2");
            _AddCampoTRel("_Telefono", "Telefono", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Teléfono");
            _AddCampoTRel("_Fax", "Fax", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fax");
            _AddCampoTRel("_Url", "Url", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Página web");
            _AddCampoTRel("_Email", "Email", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Email");
            _AddCampoTRel("_Contacto", "Contacto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Contacto");
        }

        /// <summary>
        /// Forwards the validation error only when something is subscribed to
        /// _Error_Validar_Centro. With no subscriber, the grid is also not refreshed.
        /// </summary>
        private void Centros__Error_Validar_Valor(string tcErrorMessage)
        {
            if (_Error_Validar_Centro != null)
            {
                _Error_Validar_Centro(tcErrorMessage);
                _Refresh("");
            }
        }

        protected override void _Configurar_Grid()
        {
            base._Configurar_Grid();
        }

        public override bool _Delete()
        {
            return base._Delete();
        }

        /// <summary>
        /// Loads the rows through the base, then has each line load its own data.
        /// </summary>
        public override void _Load()
        {
            IsLoading = true;

            base._Load();

            // Passes guardandoRegistro as each line's tlForzado argument, so a load that happens
            // while _Save runs is reported to the lines as forced.
            _LoadCentros(guardandoRegistro);

            IsLoading = false;
        }

        private void _LoadCentros(bool tlForzado = false)
        {
            // Iterates the inherited _Items, each cast to _Lin.
            foreach (_Lin llineaCentro in _Items)
                llineaCentro._Load(tlForzado);
        }

        /// <summary>
        /// Set only for the duration of base._Save, and read by _Load.
        /// </summary>
        internal bool guardandoRegistro = false;
        public override bool _Save()
        {
            guardandoRegistro = true;
            bool rt = base._Save();
            guardandoRegistro = false;
            return rt;
        }

        public override void _Clonar(IManteTRel manteTRelOrigen)
        {
            base._Clonar(manteTRelOrigen);
        }
    }

    /// <summary>
    /// Key for the centre list. Company is marked as a filter and role is not. Both start as empty
    /// strings until values are assigned.
    /// </summary>
    public class CentroAdministrativoClaveBase : IClaves
    {
        public ClaveTRel _Empresa { get; set; }
        public ClaveTRel _Rol { get; set; }

        public CentroAdministrativoClaveBase()
        {
            _Empresa = new ClaveTRel { _EsFiltro = true, _Valor = "" };
            _Rol = new ClaveTRel { _EsFiltro = false, _Valor = "" };
        }
    }
}
