/*
 * Keeps the list of potential-customer recipients, which are rows of the Prclient table, that
 * belong to a parent record: a communication (Comunicado) or a recipient group. CrearEstructura
 * defines the grid columns: a validated, browsable code column and read-only description columns.
 * For Comunicado parents it also inserts the _Destino and _FechaEnvio columns into the column
 * order. _Load sets the key values from the main maintenance record and calls the base load. It
 * then runs one joined query and copies the description columns onto each loaded item whose code
 * matches. For a single item, rellenarRestoCampos does the same lookup and, under a Comunicado,
 * fills _Destino from the email or the postal address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Recipient collection whose items are DestinatarioClientePotencial. Its behaviour branches on
    /// _TipoParentDestinatarios, which the base constructor receives.
    /// </summary>
    public class DestinatariosClientesPotenciales : DestinatariosBase<DestinatariosClientesPotenciales.DestinatarioClientePotencial>, IManteTRelDestinatarios
    {
        public DestinatariosClientesPotenciales(TipoParentDestinatarios toTipoParentDestinatarios) : base(toTipoParentDestinatarios)
        {
        }
        /// <summary>
        /// The key values depend on the parent type. Under a Comunicado, Empresa takes _lcEmpresa
        /// from the base class. Under any other parent, Empresa takes the parent code itself; for
        /// example, group code "G1" sets both Empresa and CodigoEntidad to "G1".
        /// </summary>
        public DestinatariosClientesPotenciales(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo) : base(toTipoParentDestinatarios, tcCodigo)
        {
            bool flag = this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado;
            if (flag)
            {
                this._Claves._Empresa._Valor = this._lcEmpresa;
            }
            else
            {
                this._Claves._Empresa._Valor = tcCodigo;
            }
            this._Claves._CodigoEntidad._Valor = tcCodigo;
        }
        /// <summary>
        /// The base structure is built first, so the base columns exist before the columns added
        /// here and before ordenarPropiedades arranges them all.
        /// </summary>
        protected override void CrearEstructura()
        {
            base.CrearEstructura();
            // The _Codigo column is the editable key. A typed value must exist as Codigo in
            // Gestion.Prclient, otherwise _Error_Validar_Dato is shown. A code repeated within the
            // list is rejected with _Error_Duplicados.
            ewCampoTRel campoTRel = base._AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cliente potencial", gridColumnsTypes.Texto, null, decimal.Zero, null, "");
            campoTRel._Validar_Dato_BaseDatos = "Gestion";
            campoTRel._Validar_Dato_Tabla = "Prclient";
            campoTRel._Validar_Dato_Clave = "Codigo";
            campoTRel._Validar_Dato_Campos = "Nombre";
            campoTRel._Validar_Asignar_Cargando = false;
            campoTRel._Validar_Dato_CampoTRel_Asignar = "";
            campoTRel._Error_Validar_Dato = "El código de cliente potencial indicado no existe.";
            campoTRel._PermiteDuplicados = false;
            campoTRel._Error_Duplicados = "El código de cliente potencial ya existe.";
            // The lookup browser lists Prclient rows. _Campos and _Titulos_Campos are matched by
            // position, so both comma lists must keep the same count and order.
            campoTRel._Browser = new btBrowser();
            campoTRel._Browser._Campos = "Codigo, Nombre, Cif, Direccion, CodPost, Poblacion, Provincia, Email, Telefono, Mobil, Tarifa, Ruta, Vendedor, activi";
            campoTRel._Browser._Campo_Predet = "Nombre";
            campoTRel._Browser._Clave = "Codigo";
            campoTRel._Browser._DataBase = "Gestion";
            campoTRel._Browser._Tabla = "Prclient";
            campoTRel._Browser._Titulo = "Listado de clientes potenciales";
            campoTRel._Browser._Titulos_Campos = "Código,Nombre,CIF,Dirección,C.Postal,Población,Provincia,Email,Telefono,Móvil,Tarifa,Ruta,Vendedor,Actividad";
            campoTRel._Browser.NombreMantenimiento = "AGENDA";
            // Only non-group parents get the tooltip that mentions browsing recipient groups as
            // well. A group parent gets the plain customer tooltip.
            bool flag = this._TipoParentDestinatarios != TipoParentDestinatarios.GrupoDestinatarios;
            if (flag)
            {
                campoTRel._Browser._Tooltip = "Acceder a la consulta de clientes potenciales o a la consulta de grupos de destinatarios clientes potenciales";
            }
            else
            {
                campoTRel._Browser._Tooltip = "Acceder a la consulta de clientes potenciales";
            }
            // Multiple selection lets the user pick several potential customers in one browse.
            campoTRel._Browser._Seleccion_Multiple = true;
            campoTRel._Mante = new btMante();
            campoTRel._Mante._NombreManteNet = "AGENDA";
            campoTRel._Mante._Tooltip = "Acceder al mantenimiento de clientes potenciales";
            // These name columns are visible but neither editable nor updatable. They only show
            // values that _Load and rellenarRestoCampos fetch by joining the lookup tables.
            base._AddCampoTRel("_PaisNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "País", gridColumnsTypes.Texto, null, new decimal(20), null, "");
            base._AddCampoTRel("_RutaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Ruta", gridColumnsTypes.Texto, null, new decimal(20), null, "");
            base._AddCampoTRel("_VendedorNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Vendedor", gridColumnsTypes.Texto, null, new decimal(20), null, "");
            base._AddCampoTRel("_TarifaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tarifa", gridColumnsTypes.Texto, null, new decimal(20), null, "");
            base._AddCampoTRel("_ActividadNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Actividad", gridColumnsTypes.Texto, null, new decimal(20), null, "");
            base._AddCampoTRel("_IdiomaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Idioma", gridColumnsTypes.Texto, null, new decimal(20), null, "");
            // Base column order shared by both parent types; each name must match a property of
            // the item class.
            List<string> ordenPropiedades = new List<string>
            {
                "_CodigoEntidad",
                "_Linea",
                "_Codigo",
                "_Nombre",
                "_Cif",
                "_Direccion",
                "_CodPos",
                "_Poblacion",
                "_Provincia",
                "_PaisNombre",
                "_Telefono",
                "_Email",
                "_RutaNombre",
                "_VendedorNombre",
                "_TarifaNombre",
                "_ActividadNombre",
                "_IdiomaNombre"
            };
            bool flag2 = this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado;
            if (flag2)
            {
                List<string> collection = new List<string>
                {
                    "_Destino"
                };
                // For a Comunicado, _Destino goes at index 2, between _Linea and _Codigo, and
                // _FechaEnvio is appended last, so the 17 names become 19. Other parent types keep
                // the 17.
                ordenPropiedades.InsertRange(2, collection);
                collection = new List<string>
                {
                    "_FechaEnvio"
                };
                ordenPropiedades.InsertRange(ordenPropiedades.Count, collection);
            }
            base.ordenarPropiedades(ordenPropiedades);
        }
        /// <summary>
        /// Reloads the recipients for the current main record, then enriches each one with data
        /// from Prclient and its related lookup tables.
        /// </summary>
        public override void _Load()
        {
            // The loading flag stays true for the whole reload and is reset at the end. An
            // exception before that point leaves it true.
            this._bIsLoading = true;
            string codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable dt = new DataTable();
            // The main record's code is taken with a direct cast, so _Codigo must hold a string or
            // null.
            string wcCodigo = (string)this._ewMantePrincipal._Codigo;
            string innerWhere = "";
            // Under a Comunicado the rows are filtered by company and code. Under any other parent
            // only the code filters them, matching how the constructor fills the keys.
            bool flag = this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado;
            if (flag)
            {
                this._Claves._Empresa._Valor = this._lcEmpresa;
                innerWhere = " dest.empresa=" + DB.SQLString(this._lcEmpresa) + " and dest.codigo=" + DB.SQLString(wcCodigo) + " ";
            }
            else
            {
                this._Claves._Empresa._Valor = wcCodigo;
                innerWhere = " dest.codigo=" + DB.SQLString(wcCodigo) + " ";
            }
            this._Claves._CodigoEntidad._Valor = wcCodigo;
            // The keys are set before base._Load, so the base load reads with the current company
            // and entity code. The query below runs after it so that the items already exist.
            base._Load();
            // Left joins keep every recipient row even when its Prclient row or a lookup row is
            // missing; NVL then substitutes blank padding. The phone column is the mobile number
            // when it is not a single space, otherwise the landline. Clave is cast to int to join
            // Prclient and trimmed to text so it matches the item codes. Idioma is joined on the
            // current company from wc_empresa.
            DB.SQLExec("SELECT RTRIM(LTRIM(CAST(dest.clave as char))) as codigo, " + DB.SQLNvl("pr.nombre", "SPACE(120)") + " as nombre, " + DB.SQLNvl("pr.cif", "SPACE(15)") + " as cif, " + DB.SQLNvl("pr.direccion", "SPACE(50)") + " as direccion, " + DB.SQLNvl("pr.codpost", "SPACE(10)") + " as codpost, " + DB.SQLNvl("pr.poblacion", "SPACE(30)") + " as poblacion, " + DB.SQLNvl("pr.provincia", "SPACE(30)") + " as provincia, " + DB.SQLNvl(DB.SQLIif("pr.mobil!=' '", "pr.mobil", "pr.telefono"), "SPACE(15)") + " as telefono, " + DB.SQLNvl("pr.email", "SPACE(150)") + " as email, " + DB.SQLNvl("pai.nombre", "SPACE(30)") + " as paisnombre, " + DB.SQLNvl("r.nombre", "SPACE(30)") + " as rutanombre, " + DB.SQLNvl("v.nombre", "SPACE(50)") + " as vendedornombre," + DB.SQLNvl("tr.nombre", "SPACE(30)") + " as tarifanombre, " + DB.SQLNvl("a.nombre", "SPACE(30)") + " as actividadnombre, " + DB.SQLNvl("id.nombre", "SPACE(30)") + " as idiomanombre from " + DB.SQLDatabase("gestion", this._Tabla) + " dest left join " + DB.SQLDatabase("gestion", "prclient") + " pr on pr.codigo=cast(dest.clave as int) left join " + DB.SQLDatabase("comunes", "paises") + " pai on pai.codigo=pr.pais left join " + DB.SQLDatabase("gestion", "rutas") + " r on r.codigo=pr.ruta left join " + DB.SQLDatabase("gestion", "vendedor") + " v on v.codigo=pr.vendedor left join " + DB.SQLDatabase("gestion", "tarifas") + " tr on tr.codigo=pr.tarifa left join " + DB.SQLDatabase("gestion", "activi") + " a on a.codigo=pr.activi left join " + DB.SQLDatabase("gestion", "idioma") + " id on id.empresa=" + DB.SQLString(codigoEmpresa) + " and id.codigo=pr.idioma where " + innerWhere + "", ref dt, 0);
            string clave = "";
            // Each item is matched to the result by its trimmed code.
            foreach (DestinatariosClientesPotenciales.DestinatarioClientePotencial destinatario in this._Items)
            {
                clave = destinatario._Codigo.Trim();
                // The trimmed code is placed inside quotes in the Select filter. When several rows
                // match, only the first is used. An item with no match keeps the values it already
                // had.
                DataRow[] rows = dt.Select("codigo='" + clave + "'");
                bool flag2 = System.Linq.Enumerable.Count<DataRow>(rows) > 0;
                if (flag2)
                {
                    destinatario._Nombre = Convert.ToString(rows[0]["nombre"]);
                    destinatario._Cif = Convert.ToString(rows[0]["cif"]);
                    destinatario._Direccion = Convert.ToString(rows[0]["direccion"]);
                    destinatario._CodPos = Convert.ToString(rows[0]["codpost"]);
                    destinatario._Poblacion = Convert.ToString(rows[0]["poblacion"]);
                    destinatario._Provincia = Convert.ToString(rows[0]["provincia"]);
                    destinatario._PaisNombre = Convert.ToString(rows[0]["paisnombre"]);
                    destinatario._Telefono = Convert.ToString(rows[0]["telefono"]);
                    destinatario._Email = Convert.ToString(rows[0]["email"]);
                    destinatario._RutaNombre = Convert.ToString(rows[0]["rutanombre"]);
                    destinatario._TarifaNombre = Convert.ToString(rows[0]["tarifanombre"]);
                    destinatario._VendedorNombre = Convert.ToString(rows[0]["vendedornombre"]);
                    destinatario._ActividadNombre = Convert.ToString(rows[0]["actividadnombre"]);
                    destinatario._IdiomaNombre = Convert.ToString(rows[0]["idiomanombre"]);
                }
            }
            // The result table is released before the loading flag is cleared.
            FUNCTIONS._DisposeDatatable(dt);
            this._bIsLoading = false;
        }
        /// <summary>
        /// One recipient row. It adds the looked-up description names to the base recipient fields.
        /// </summary>
        public class DestinatarioClientePotencial : DestinatariosBase<DestinatariosClientesPotenciales.DestinatarioClientePotencial>.DestinatarioBase
        {
            public string _PaisNombre
            {
                get
                {
                    return this._cPaisNombre;
                }
                set
                {
                    this._cPaisNombre = value;
                }
            }
            public string _RutaNombre
            {
                get
                {
                    return this._cRutaNombre;
                }
                set
                {
                    this._cRutaNombre = value;
                }
            }
            public string _VendedorNombre
            {
                get
                {
                    return this._cVendedorNombre;
                }
                set
                {
                    this._cVendedorNombre = value;
                }
            }
            public string _TarifaNombre
            {
                get
                {
                    return this._cTarifaNombre;
                }
                set
                {
                    this._cTarifaNombre = value;
                }
            }
            public string _ActividadNombre
            {
                get
                {
                    return this._cActividadNombre;
                }
                set
                {
                    this._cActividadNombre = value;
                }
            }
            public string _IdiomaNombre
            {
                get
                {
                    return this._cIdiomaNombre;
                }
                set
                {
                    this._cIdiomaNombre = value;
                }
            }
            /// <summary>
            /// The setter casts to DestinatariosClientesPotenciales, so setting a parent of any
            /// other type throws InvalidCastException.
            /// </summary>
            public override object _Parent
            {
                get
                {
                    return this.loParent;
                }
                set
                {
                    this.loParent = (DestinatariosClientesPotenciales)value;
                }
            }
            private string _cPaisNombre = "";
            private string _cRutaNombre = "";
            private string _cVendedorNombre = "";
            private string _cTarifaNombre = "";
            private string _cActividadNombre = "";
            private string _cIdiomaNombre = "";
            public DestinatarioClientePotencial() { }
            /// <summary>
            /// Returns a new item built from this item's key, line and descriptive backing fields,
            /// set through an object initializer.
            /// </summary>
            public DestinatariosClientesPotenciales.DestinatarioClientePotencial _Clonar()
            {
                return new DestinatariosClientesPotenciales.DestinatarioClientePotencial
                {
                    _cEmpresa = this._cEmpresa,
                    _cCodigoEntidad = this._cCodigoEntidad,
                    _nLinea = this._nLinea,
                    _cCodigo = this._cCodigo,
                    _cNombre = this._cNombre,
                    _cCif = this._cCif,
                    _cDireccion = this._cDireccion,
                    _cCodPos = this._cCodPos,
                    _cPoblacion = this._cPoblacion,
                    _cProvincia = this._cProvincia,
                    _cPaisNombre = this._cPaisNombre,
                    _cTelefono = this._cTelefono,
                    _cEmail = this._cEmail,
                    _cRutaNombre = this._cRutaNombre,
                    _cVendedorNombre = this._cVendedorNombre,
                    _cTarifaNombre = this._cTarifaNombre,
                    _cActividadNombre = this._cActividadNombre,
                    _cIdiomaNombre = this._cIdiomaNombre
                };
            }
            /// <summary>
            /// Fills the item's descriptive fields from Prclient for the current _Codigo. Under a
            /// Comunicado parent it also sets _Destino according to the communication's send type.
            /// </summary>
            protected override void rellenarRestoCampos()
            {
                string codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                int codigo = -1;
                // A code that does not parse as an int becomes 0. For example, "AB" runs the query
                // with pr.codigo = 0, and the SQL only ever receives digits from int.ToString.
                bool flag = !int.TryParse(this._Codigo.Trim(), out codigo);
                if (flag)
                {
                    codigo = 0;
                }
                DataTable data = new DataTable();
                DB.SQLExec("SELECT pr.codigo as codigo, " + DB.SQLNvl("pr.nombre", "SPACE(120)") + " as nombre, " + DB.SQLNvl("pr.cif", "SPACE(15)") + " as cif, " + DB.SQLNvl("pr.direccion", "SPACE(50)") + " as direccion, " + DB.SQLNvl("pr.codpost", "SPACE(10)") + " as codpost, " + DB.SQLNvl("pr.poblacion", "SPACE(30)") + " as poblacion, " + DB.SQLNvl("pr.provincia", "SPACE(30)") + " as provincia, " + DB.SQLNvl(DB.SQLIif("pr.mobil!=' '", "pr.mobil", "pr.telefono"), "SPACE(15)") + " as telefono, " + DB.SQLNvl("pr.email", "SPACE(150)") + " as email, " + DB.SQLNvl("pai.nombre", "SPACE(30)") + " as paisnombre, " + DB.SQLNvl("r.nombre", "SPACE(30)") + " as rutanombre, " + DB.SQLNvl("v.nombre", "SPACE(50)") + " as vendedornombre," + DB.SQLNvl("tr.nombre", "SPACE(30)") + " as tarifanombre, " + DB.SQLNvl("a.nombre", "SPACE(30)") + " as actividadnombre, " + DB.SQLNvl("id.nombre", "SPACE(30)") + " as idiomanombre from " + DB.SQLDatabase("gestion", "prclient") + " pr left join " + DB.SQLDatabase("comunes", "paises") + " pai on pai.codigo=pr.pais left join " + DB.SQLDatabase("gestion", "rutas") + " r on r.codigo=pr.ruta left join " + DB.SQLDatabase("gestion", "vendedor") + " v on v.codigo=pr.vendedor left join " + DB.SQLDatabase("gestion", "tarifas") + " tr on tr.codigo=pr.tarifa left join " + DB.SQLDatabase("gestion", "activi") + " a on a.codigo=pr.activi left join " + DB.SQLDatabase("gestion", "idioma") + " id on id.empresa=" + DB.SQLString(codigoEmpresa) + " and id.codigo=pr.idioma where pr.codigo = " + codigo.ToString() + "", ref data, 0);
                // With no matching row, the descriptive fields keep their previous values.
                bool flag2 = data.Rows.Count > 0;
                if (flag2)
                {
                    this._Nombre = Convert.ToString(data.Rows[0]["nombre"]);
                    this._Cif = Convert.ToString(data.Rows[0]["cif"]);
                    this._Direccion = Convert.ToString(data.Rows[0]["direccion"]);
                    this._CodPos = Convert.ToString(data.Rows[0]["codpost"]);
                    this._Poblacion = Convert.ToString(data.Rows[0]["poblacion"]);
                    this._Provincia = Convert.ToString(data.Rows[0]["provincia"]);
                    this._PaisNombre = Convert.ToString(data.Rows[0]["paisnombre"]);
                    this._Telefono = Convert.ToString(data.Rows[0]["telefono"]);
                    this._Email = Convert.ToString(data.Rows[0]["email"]);
                    this._RutaNombre = Convert.ToString(data.Rows[0]["rutanombre"]);
                    this._TarifaNombre = Convert.ToString(data.Rows[0]["tarifanombre"]);
                    this._VendedorNombre = Convert.ToString(data.Rows[0]["vendedornombre"]);
                    this._ActividadNombre = Convert.ToString(data.Rows[0]["actividadnombre"]);
                    this._IdiomaNombre = Convert.ToString(data.Rows[0]["idiomanombre"]);
                }
                // The parent must be a DestinatariosClientesPotenciales; otherwise the cast
                // throws.
                DestinatariosClientesPotenciales destinatarios = (DestinatariosClientesPotenciales)this._Parent;
                bool flag3 = destinatarios._ewMantePrincipal != null;
                if (flag3)
                {
                    // The main maintenance object must implement IEntidadConDestinatarios. When it
                    // reports a Comunicado parent type, it is then cast to Comunicados.
                    IEntidadConDestinatarios ewMantePrincipal = (IEntidadConDestinatarios)destinatarios._ewMantePrincipal;
                    bool flag4 = ewMantePrincipal._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado;
                    if (flag4)
                    {
                        Comunicados obj = (Comunicados)ewMantePrincipal;
                        // Only the EMail and Impreso send types change _Destino; any other type
                        // leaves it untouched.
                        switch (obj._TipoEnvio)
                        {
                            case TipoEnvioComunicados.EMail:
                                {
                                    // _Destino gets the customer email only when _DestinoEnvio1
                                    // equals 2, and _Email is then set to the same value. Any
                                    // other value clears _Destino.
                                    bool flag6 = obj._DestinoEnvio1 == 2;
                                    if (flag6)
                                    {
                                        this._Destino = ((data.Rows.Count > 0) ? Convert.ToString(data.Rows[0]["email"]) : "");
                                        this._Email = this._Destino;
                                    }
                                    else
                                    {
                                        this._Destino = "";
                                    }
                                    break;
                                }
                            case TipoEnvioComunicados.Impreso:
                                {
                                    bool flag5 = obj._DestinoEnvio1 == 2;
                                    if (flag5)
                                    {
                                        string cDireccion = "";
                                        bool flag7 = data.Rows.Count > 0;
                                        if (flag7)
                                        {
                                            // The address is built from four trimmed parts joined
                                            // by single spaces. For example, "Calle Mayor 1",
                                            // "28001", "Madrid", "Madrid" gives "Calle Mayor 1
                                            // 28001 Madrid Madrid". Empty parts leave repeated
                                            // spaces.
                                            cDireccion = Convert.ToString(data.Rows[0]["direccion"]).Trim() + " " + Convert.ToString(data.Rows[0]["codpost"]).Trim() + " " + Convert.ToString(data.Rows[0]["poblacion"]).Trim()+ " " + Convert.ToString(data.Rows[0]["provincia"]).Trim();
                                        }
                                        // When no Prclient row was found, _Destino becomes the
                                        // empty string.
                                        this._Destino = cDireccion;
                                    }
                                    else
                                    {
                                        this._Destino = "";
                                    }
                                    break;
                                }
                        }
                    }
                }
                // The lookup table is disposed only when no earlier step has thrown.
                FUNCTIONS._DisposeDatatable(data);
            }
        }
    }
}
