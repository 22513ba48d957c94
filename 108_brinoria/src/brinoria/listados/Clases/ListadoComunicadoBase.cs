/*
 * Base of every recipient kind. It holds a description, the key field names and an entity
 * definition used for random code picks. It also provides overridable hooks for the listing query,
 * result reshaping and recipient-type visibility. Subclasses pass a description plus database,
 * table and field names; the constructor chain builds an entity definition from them and copies
 * its field name as the table key. The parameterless constructor leaves the entity definition and
 * the key unset.
 */
namespace brinoria.listados.Clases
{
    using System;
    using System.Data;

    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.@global;
    using brinoria.interficies;
    using static brinoria.db.DB;

    public abstract class ListadoComunicadoBase : IListadoComunicado
    {
        private string _cDescripcion = "";
        public string _Descripcion
        {
            get
            {
                // Adds the extra text in parentheses, so Clientes with Madrid reads Clientes
                // (Madrid). With no extra text it reads Clientes followed by a trailing space.
                return $"{_cDescripcion} {(!string.IsNullOrEmpty(_DescripcionAdicional) ? "(" + _DescripcionAdicional + ")" : "")}";
            }

            set
            {
                _cDescripcion = value;
            }
        }

        /// <summary>
        /// Set only by constructors; those taking an entity definition copy its field name here.
        /// </summary>
        private string _cKeyCampoTabla = "";
        public string _KeyCampoTabla
        {
            get
            {
                return _cKeyCampoTabla;
            }
        }

        /// <summary>
        /// Field name on the listing side. Only constructors that take a listing key set it;
        /// otherwise it stays empty.
        /// </summary>
        public string _KeyCampoListado { get; set; } = "";

        /// <summary>
        /// Starts true; ComunicadoIndeterminado turns it off for each of its members.
        /// </summary>
        public bool _ValidateKeyCampo { get; set; } = true;

        public bool _Predeterminado { get; set; }
        public string _DescripcionAdicional { get; set; }

        public virtual string GetSQL()
        {
            return "";
        }

        /// <summary>
        /// Hook for reshaping a query result; the default returns the same table.
        /// </summary>
        public virtual DataTable _TrataResultado(DataTable toDt)
        {
            return toDt;
        }

        /// <summary>
        /// Any T other than TipoDestinatarios gives false, even an enum with matching names. The
        /// value is converted by name through Enum.Parse before the protected override decides.
        /// </summary>
        public bool _IsVisibleFor<T>(T toTipo)
        {
            if (typeof(T) != typeof(TipoDestinatarios))
            {
                return false;
            }

            return IsVisibleFor((TipoDestinatarios)Enum.Parse(typeof(TipoDestinatarios), toTipo.ToString()));
        }

        /// <summary>
        /// By default, no recipient type makes the kind visible.
        /// </summary>
        protected virtual bool IsVisibleFor(TipoDestinatarios toTipo)
        {
            return false;
        }

        /// <summary>
        /// Picks one code among rows shuffled by ORDER BY NEWID() that pass the e-mail or letter
        /// condition built from the NOCOMU and FBLOQ columns. The pick is limited to the current
        /// company when the entity definition asks for it. It reads _DefinicionEntidad, which only
        /// the constructors that take an entity definition or its names set. Returns an empty
        /// string on failure or when no row is found.
        /// </summary>
        public virtual string _GetCodigoAleatorio(bool tbMail)
        {
            string lcEMailBloqueado;
            string lcWhere = "";

            DataTable loTb_Datos = new DataTable();

            lcEMailBloqueado = tbMail
                ? $"NOCOMUEMA = {SQLFalse()} OR (NOCOMUEMA = {SQLTrue()} AND not FBLOQNOEMA is null AND FBLOQNOEMA >= CURRENT_TIMESTAMP )"
                : $"NOCOMUCAR = {SQLFalse()} OR (NOCOMUCAR = {SQLTrue()} AND not FBLOQNOEMA is null AND FBLOQNOCAR >= CURRENT_TIMESTAMP )";

            string lcEmpresa;
            // Single quotes in the company value are doubled inside the SQL literal.
            lcEmpresa = (_DefinicionEntidad._Empresa ? $"AND EMPRESA = '{Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''")}'" : "");

            string lcSQL;
            lcSQL = $"SELECT TOP 1 {_DefinicionEntidad._Campo} FROM {DB.SQLDatabase(_DefinicionEntidad._DB, _DefinicionEntidad._Tabla)} " +
                $"WHERE ({lcEMailBloqueado}) {lcEmpresa} ORDER BY NEWID() ";

            if (SQLExec(lcSQL, ref loTb_Datos) && (loTb_Datos.Rows.Count > 0))
            {
                lcWhere = Convert.ToString(loTb_Datos.Rows[0][0]);
            }

            return lcWhere;
        }

        private IDefEntidad _oDefinicionEntidad;
        public IDefEntidad _DefinicionEntidad
        {
            get
            {
                return _oDefinicionEntidad;
            }
        }

        public ListadoComunicadoBase() : base()
        {
        }

        protected ListadoComunicadoBase(string tcDescripcion)
        {
            _Descripcion = tcDescripcion;
        }

        public ListadoComunicadoBase(string tcDescripcion, string tcKeyCampoTabla) : this(tcDescripcion)
        {
            _cKeyCampoTabla = tcKeyCampoTabla;
        }

        public ListadoComunicadoBase(string tcDescripcion, IDefEntidad toDefinicionEntidad) : this(tcDescripcion)
        {
            _oDefinicionEntidad = toDefinicionEntidad;
            // A null definition leaves the table key null rather than empty.
            _cKeyCampoTabla = _oDefinicionEntidad?._Campo;
        }

        public ListadoComunicadoBase(string tcDescripcion, string tcKeyCampoListado, IDefEntidad toDefinicionEntidad) : this(tcDescripcion, toDefinicionEntidad)
        {
            _KeyCampoListado = tcKeyCampoListado;
        }
        /// <summary>
        /// Passes an empty listing key on; the next constructor builds a DefEntidad with an empty
        /// _Relacion.
        /// </summary>
        public ListadoComunicadoBase(string tcDescripcion, string tcDefinicionEntidadDB, string tcDefinicionEntidadTabla, string tcDefinicionEntidadCampo, bool tbEmpresa = false) : this(tcDescripcion, "",
            tcDefinicionEntidadDB, tcDefinicionEntidadTabla, tcDefinicionEntidadCampo, tbEmpresa)
        {
        }

        public ListadoComunicadoBase(string tcDescripcion, string tcKeyCampoListado, string tcDefinicionEntidadDB, string tcDefinicionEntidadTabla, string tcDefinicionEntidadCampo, bool tbEmpresa = false) :
            this(tcDescripcion, tcKeyCampoListado, new DefEntidad() { _DB = tcDefinicionEntidadDB, _Tabla = tcDefinicionEntidadTabla, _Campo = tcDefinicionEntidadCampo, _Relacion = "", _Empresa = tbEmpresa })
        {
        }
    }
}
