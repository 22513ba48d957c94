/*
 * Keeps the supplier recipients of a parent entity, which is either a communication or a recipient
 * group, and shows them as rows in an editable grid. The constructors and _Load set the _Claves
 * values according to _TipoParentDestinatarios. CrearEstructura defines the supplier columns and
 * their order. _Load lets the base fill _Items, then runs one grouped SQL query and copies
 * supplier data into each row whose code matches. The nested DestinatarioProveedor row refreshes
 * itself from a single-supplier query when its code changes. For a communication, it also works
 * out _Destino from the communication's send type and destination options.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static CallaBex.S50.Comunicados.Negocio.Clases.DestinatariosProveedores;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Lista que contiene los destinatarios de un comunicado
    /// </summary>
    public class DestinatariosProveedores : DestinatariosBase<DestinatarioProveedor>, IManteTRelDestinatarios
    {
        /// <summary>
        /// Passes only the parent type to the base, so no key values are assigned here.
        /// </summary>
        public DestinatariosProveedores(TipoParentDestinatarios toTipoParentDestinatarios) : base(toTipoParentDestinatarios)
        {

        }

        public DestinatariosProveedores(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo) : base(toTipoParentDestinatarios, tcCodigo)
        {
            // For a communication, the Empresa key takes the base's _lcEmpresa value. For a
            // recipient group, the Empresa key holds the entity code itself, matching what _Load
            // does for groups.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _Claves._Empresa._Valor = _lcEmpresa;
            }
            else
            {
                _Claves._Empresa._Valor = tcCodigo;
            }
            // In both cases the entity code becomes the CodigoEntidad key.
            _Claves._CodigoEntidad._Valor = tcCodigo;
        }

        /// <summary>
        /// Crear estructura de los campos de comunicados correspondientes a destinatarios
        /// </summary>
        protected override void CrearEstructura()
        {
            base.CrearEstructura();
            // The value of the global variable wc_iva is used only as the suffix of the tax type
            // column header.
            string lcIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            // The editable key column for the supplier code. Each entry is checked against Codigo
            // in the Gestion table Proveed, and Nombre is the field fetched. A code that does not
            // exist or is already in the list is rejected with the messages below.
            ewCampoTRel lo = _AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Proveedor", gridColumnsTypes.Texto, null, 0, null, "");
            lo._Validar_Dato_BaseDatos = "Gestion";
            lo._Validar_Dato_Tabla = "Proveed";
            lo._Validar_Dato_Clave = "Codigo";
            lo._Validar_Dato_Campos = "Nombre";
            lo._Validar_Asignar_Cargando = false;
            lo._Validar_Dato_CampoTRel_Asignar = "";
            lo._Error_Validar_Dato = "El código de proveedor indicado no existe.";
            lo._ExpandirPunto = true;
            lo._PermiteDuplicados = false;
            lo._Error_Duplicados = "El código de proveedor indicado ya existe.";
            lo._Browser = new btBrowProveedor();
            // Only the tooltip text depends on the parent type. The browser object and its
            // settings are the same for groups and communications.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
            {
                lo._Browser._Tooltip = "Acceder a la consulta de proveedores";
            }
            else
            {
                lo._Browser._Tooltip = "Acceder a la consulta de proveedores o a la consulta de grupos de destinatarios proveedores";
            }
            // Multiple selection lets several suppliers be picked from the browser in one step.
            lo._Browser._Seleccion_Multiple = true;
            lo._Mante = new btManteProveedores();
            lo._Mante._Tooltip = "Acceder al mantenimiento de proveedores";

            // The six descriptive columns are visible but neither editable nor updatable. They are
            // filled by _Load and rellenarRestoCampos, not typed by the user.
            _AddCampoTRel("_RazonSocial", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Razón social", gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_PaisNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "País", gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_FormaPagoNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Forma pago", gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_TipoIvaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipo " + lcIva, gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_IdiomaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Idioma", gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_BancoNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Banco", gridColumnsTypes.Texto, null, 20, null, "");

            // Base order of the grid properties. Names not defined in this class, such as _Cif or
            // _Email, come from the base row type.
            List<string> liOrden = new List<string>() { "_CodigoEntidad", "_Linea", "_Codigo", "_Nombre", "_RazonSocial", "_Cif", "_Direccion", "_CodPos", "_Poblacion", "_Provincia", "_PaisNombre", "_Email", "_Telefono", "_BancoNombre", "_FormaPagoNombre", "_TipoIvaNombre", "_IdiomaNombre" };
            // Communications get two extra columns. _Destino goes in at index 2, giving
            // _CodigoEntidad, _Linea, _Destino, _Codigo, and so on. _FechaEnvio is appended after
            // _IdiomaNombre.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                List<string> liOrden2 = new List<string>() { "_Destino" };
                liOrden.InsertRange(2, liOrden2);
                liOrden2 = new List<string>() { "_FechaEnvio" };
                liOrden.InsertRange(liOrden.Count, liOrden2);
            }
            this.ordenarPropiedades(liOrden);
        }

        public override void _Load()
        {
            // The flag stays set for the whole load and is cleared only after every row has been
            // enriched.
            _bIsLoading = true;
            DataTable loTabla = new DataTable();
            string lcEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // liDigitos is the length of a supplier code. It is used to cut the stored clave down
            // to the part that matches proveed.codigo.
            int liDigitos = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // The key of the entity being maintained. It selects which stored recipients belong to
            // this list.
            string lcCodigoEntidad = this._ewMantePrincipal._Codigo;
            string lcWhere = "";
            // A communication filters stored recipients by company and code. A group filters by
            // code only, which matches its Empresa key holding the code.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _Claves._Empresa._Valor = _lcEmpresa;
                lcWhere = " dest.empresa=" + DB.SQLString(_lcEmpresa) + " and dest.codigo=" + DB.SQLString(lcCodigoEntidad) + " ";
            }
            else
            {
                _Claves._Empresa._Valor = lcCodigoEntidad;
                lcWhere = " dest.codigo=" + DB.SQLString(lcCodigoEntidad) + " ";
            }
            _Claves._CodigoEntidad._Valor = lcCodigoEntidad;
            // The keys are assigned before base._Load, so the base load runs with the current
            // entity's values rather than those from construction.
            base._Load();

            // One query serves all rows. Each stored clave is grouped, and its first liDigitos
            // characters are joined to the supplier, its default phone (predet true), country,
            // bank account, language for the current company, payment method and tax type. MAX
            // over NVL values gives one row per clave, even when several phones qualify. Example:
            // with liDigitos 5, a clave of "0001201" yields code "00012".
            DB.SQLExec("SELECT LEFT(dest.clave," + liDigitos.ToString().Trim() + ") as codigo, " +
                       "MAX(" + DB.SQLNvl("pro.nombre", "SPACE(120)") + ") as nombre, " +
                       "MAX(" + DB.SQLNvl("pro.nombre2", "SPACE(120)") + ") as nombre2, " +
                       "MAX(" + DB.SQLNvl("pro.cif", "SPACE(15)") + ") as cif, " +
                       "MAX(" + DB.SQLNvl("pro.direccion", "SPACE(80)") + ") as direccion, " +
                       "MAX(" + DB.SQLNvl("pro.codpost", "SPACE(10)") + ") as codpost, " +
                       "MAX(" + DB.SQLNvl("pro.poblacion", "SPACE(30)") + ") as poblacion, " +
                       "MAX(" + DB.SQLNvl("pro.provincia", "SPACE(30)") + ") as provincia, " +
                       "MAX(" + DB.SQLNvl("pro.email", "SPACE(150)") + ") as email, " +
                       "MAX(" + DB.SQLNvl("tlf.telefono", "SPACE(15)") + ") as telefono, " +
                       "MAX(" + DB.SQLNvl("pai.nombre", "SPACE(30)") + ") as paisnombre, " +
                       "MAX(" + DB.SQLNvl("cu.nombre", "SPACE(30)") + ") as banconombre, " +
                       "MAX(" + DB.SQLNvl("id.nombre", "SPACE(30)") + ") as idiomanombre, " +
                       "MAX(" + DB.SQLNvl("fp.nombre", "SPACE(50)") + ") as formapagonombre, " +
                       "MAX(" + DB.SQLNvl("tiva.nombre", "SPACE(50)") + ") as tipoivanombre " +
                       "from " +
                       DB.SQLDatabase("gestion", _Tabla) + " dest left join " +
                       DB.SQLDatabase("gestion", "proveed") + " pro on pro.codigo=left(dest.clave," + liDigitos.ToString().Trim() + ") left join " +
                       DB.SQLDatabase("gestion", "contlf_pro") + " tlf on tlf.proveedor=pro.codigo and tlf.predet=" + DB.SQLTrue() + " left join " +
                       DB.SQLDatabase("comunes", "paises") + " pai on pai.codigo=pro.pais left join " +
                       DB.SQLDatabase("gestion", "cuentas") + " cu on cu.codigo=pro.banco left join " +
                       DB.SQLDatabase("gestion", "idioma") + " id on id.empresa=" + DB.SQLString(lcEmpresa) + " and id.codigo=pro.idioma_imp left join " +
                       DB.SQLDatabase("gestion", "fpag") + " fp on fp.codigo=pro.fpag left join " +
                       DB.SQLDatabase("gestion", "tipo_iva") + " tiva on tiva.codigo=pro.tipo_iva " +
                       "where " + lcWhere +
                       "group by dest.clave", ref loTabla);

            // Rows are matched to query results by trimmed code. A row with no match keeps its
            // current values.
            string lcCodigo = "";
            DataRow[] loDataRow;
            foreach (DestinatarioProveedor loDestinatario in _Items)
            {
                lcCodigo = loDestinatario._Codigo.Trim();
                // Single quotes are doubled so that a code containing a quote does not break the
                // DataTable.Select filter expression.
                loDataRow = loTabla.Select("codigo='" + lcCodigo.Replace("'", "''") + "'");
                // Only the first match is used. Several claves sharing the same leading digits
                // give rows with the same code and the same supplier data.
                if (loDataRow.Count() > 0)
                {
                    loDestinatario._Nombre = System.Convert.ToString(loDataRow[0]["nombre"]);
                    loDestinatario._RazonSocial = System.Convert.ToString(loDataRow[0]["nombre2"]);
                    loDestinatario._Cif = System.Convert.ToString(loDataRow[0]["cif"]);
                    loDestinatario._Direccion = System.Convert.ToString(loDataRow[0]["direccion"]);
                    loDestinatario._CodPos = System.Convert.ToString(loDataRow[0]["codpost"]);
                    loDestinatario._Poblacion = System.Convert.ToString(loDataRow[0]["poblacion"]);
                    loDestinatario._Provincia = System.Convert.ToString(loDataRow[0]["provincia"]);
                    loDestinatario._Email = System.Convert.ToString(loDataRow[0]["email"]);
                    loDestinatario._Telefono = System.Convert.ToString(loDataRow[0]["telefono"]);
                    loDestinatario._PaisNombre = System.Convert.ToString(loDataRow[0]["paisnombre"]);
                    loDestinatario._IdiomaNombre = System.Convert.ToString(loDataRow[0]["idiomanombre"]);
                    loDestinatario._BancoNombre = System.Convert.ToString(loDataRow[0]["banconombre"]);
                    loDestinatario._FormaPagoNombre = System.Convert.ToString(loDataRow[0]["formapagonombre"]);
                    loDestinatario._TipoIvaNombre = System.Convert.ToString(loDataRow[0]["tipoivanombre"]);
                }
            }
            // The result table is released only after the loop, because every row reads from it.
            FUNCTIONS._DisposeDatatable(loTabla);
            _bIsLoading = false;
        }

        /// <summary>
        /// Clase que contiene los campos de la lista genérica
        /// </summary>
        public class DestinatarioProveedor : DestinatarioBase
        {
            /// <summary>
            /// Display fields beyond the base row. They are filled from the joined supplier tables
            /// and shown in the read-only columns.
            /// </summary>
            public string _RazonSocial
            {
                get { return _cRazonSocial; }
                set { _cRazonSocial = value; }
            }

            public string _PaisNombre
            {
                get { return _cPaisNombre; }
                set { _cPaisNombre = value; }
            }

            public string _BancoNombre
            {
                get { return _cBancoNombre; }
                set { _cBancoNombre = value; }
            }

            public string _FormaPagoNombre
            {
                get { return _cFormaPagoNombre; }
                set { _cFormaPagoNombre = value; }
            }

            public string _TipoIvaNombre
            {
                get { return _cTipoIvaNombre; }
                set { _cTipoIvaNombre = value; }
            }

            public string _IdiomaNombre
            {
                get { return _cIdiomaNombre; }
                set { _cIdiomaNombre = value; }
            }

            /// <summary>
            /// The setter casts to DestinatariosProveedores, so assigning a parent of another type
            /// throws InvalidCastException. rellenarRestoCampos depends on this cast.
            /// </summary>
            public override object _Parent
            {
                get { return loParent; }
                set { loParent = (DestinatariosProveedores)value; }
            }

            /// <summary>
            /// Empty-string defaults mean rows that found no supplier show blanks instead of null.
            /// </summary>
            private string _cRazonSocial = "";
            private string _cPaisNombre = "";
            private string _cBancoNombre = "";
            private string _cFormaPagoNombre = "";
            private string _cTipoIvaNombre = "";
            private string _cIdiomaNombre = "";

            public DestinatarioProveedor()
            {

            }

            /// <summary>
            /// The object initializer copies the backing fields directly and bypasses the property
            /// setters. The copy gets no parent and no _Destino here.
            /// </summary>
            public DestinatarioProveedor _Clonar()
            {
                return new DestinatarioProveedor
                {
                    _cEmpresa = this._cEmpresa,
                    _cCodigoEntidad = this._cCodigoEntidad,
                    _nLinea = this._nLinea,
                    _cCodigo = this._cCodigo,
                    _cNombre = this._cNombre,
                    _cRazonSocial = this._cRazonSocial,
                    _cCif = this._cCif,
                    _cDireccion = this._cDireccion,
                    _cCodPos = this._cCodPos,
                    _cPoblacion = this._cPoblacion,
                    _cProvincia = this._cProvincia,
                    _cPaisNombre = this._cPaisNombre,
                    _cTelefono = this._cTelefono,
                    _cEmail = this._cEmail,
                    _cBancoNombre = this._cBancoNombre,
                    _cFormaPagoNombre = this._cFormaPagoNombre,
                    _cTipoIvaNombre = this._cTipoIvaNombre,
                    _cIdiomaNombre = this._cIdiomaNombre
                };
            }

            /// <summary>
            /// Runs for a single row, pulls that supplier's details and, inside a communication,
            /// works out the row's destination.
            /// </summary>
            protected override void rellenarRestoCampos()
            {
                int liDigitos = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                string lcEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string lcCodigo = _Codigo.Trim();
                // The typed code is trimmed and passed through _Punto_Por_Ceros. It is then cut to
                // liDigitos characters when longer. Example: with liDigitos 5, "0001234" becomes
                // "00012". Shorter codes are kept as they are and may match no supplier.
                lcCodigo = FUNCTIONS._Punto_Por_Ceros(lcCodigo);
                if (lcCodigo.Length >= liDigitos)
                {
                    lcCodigo = lcCodigo.Substring(0, liDigitos);
                }
                DataTable loTabla = new DataTable();
                // The same joins and columns as _Load, but for one supplier code, grouped by
                // pro.codigo so that at most one row comes back.
                DB.SQLExec("SELECT pro.codigo as codigo, " +
                          "MAX(" + DB.SQLNvl("pro.nombre", "SPACE(120)") + ") as nombre, " +
                          "MAX(" + DB.SQLNvl("pro.nombre2", "SPACE(120)") + ") as nombre2, " +
                          "MAX(" + DB.SQLNvl("pro.cif", "SPACE(15)") + ") as cif, " +
                          "MAX(" + DB.SQLNvl("pro.direccion", "SPACE(80)") + ") as direccion, " +
                          "MAX(" + DB.SQLNvl("pro.codpost", "SPACE(10)") + ") as codpost, " +
                          "MAX(" + DB.SQLNvl("pro.poblacion", "SPACE(30)") + ") as poblacion, " +
                          "MAX(" + DB.SQLNvl("pro.provincia", "SPACE(30)") + ") as provincia, " +
                          "MAX(" + DB.SQLNvl("pro.email", "SPACE(150)") + ") as email, " +
                          "MAX(" + DB.SQLNvl("tlf.telefono", "SPACE(15)") + ") as telefono, " +
                          "MAX(" + DB.SQLNvl("pai.nombre", "SPACE(30)") + ") as paisnombre, " +
                          "MAX(" + DB.SQLNvl("cu.nombre", "SPACE(30)") + ") as banconombre, " +
                          "MAX(" + DB.SQLNvl("id.nombre", "SPACE(30)") + ") as idiomanombre, " +
                          "MAX(" + DB.SQLNvl("fp.nombre", "SPACE(50)") + ") as formapagonombre, " +
                          "MAX(" + DB.SQLNvl("tiva.nombre", "SPACE(50)") + ") as tipoivanombre " +
                          "from " +
                          DB.SQLDatabase("gestion", "proveed") + " pro left join " +
                          DB.SQLDatabase("gestion", "contlf_pro") + " tlf on tlf.proveedor=pro.codigo and tlf.predet=" + DB.SQLTrue() + " left join " +
                          DB.SQLDatabase("comunes", "paises") + " pai on pai.codigo=pro.pais left join " +
                          DB.SQLDatabase("gestion", "cuentas") + " cu on cu.codigo=pro.banco left join " +
                          DB.SQLDatabase("gestion", "idioma") + " id on id.empresa=" + DB.SQLString(lcEmpresa) + " and id.codigo=pro.idioma_imp left join " +
                          DB.SQLDatabase("gestion", "fpag") + " fp on fp.codigo=pro.fpag left join " +
                          DB.SQLDatabase("gestion", "tipo_iva") + " tiva on tiva.codigo=pro.tipo_iva " +
                          "where " + "pro.codigo=" + DB.SQLString(lcCodigo) + " " +
                          "group by pro.codigo", ref loTabla);
                // When no supplier matches, the contact fields keep their previous values.
                if (loTabla.Rows.Count > 0)
                {
                    this._Nombre = System.Convert.ToString(loTabla.Rows[0]["nombre"]);
                    this._RazonSocial = System.Convert.ToString(loTabla.Rows[0]["nombre2"]);
                    this._Cif = System.Convert.ToString(loTabla.Rows[0]["cif"]);
                    this._Direccion = System.Convert.ToString(loTabla.Rows[0]["direccion"]);
                    this._CodPos = System.Convert.ToString(loTabla.Rows[0]["codpost"]);
                    this._Poblacion = System.Convert.ToString(loTabla.Rows[0]["poblacion"]);
                    this._Provincia = System.Convert.ToString(loTabla.Rows[0]["provincia"]);
                    this._Email = System.Convert.ToString(loTabla.Rows[0]["email"]);
                    this._Telefono = System.Convert.ToString(loTabla.Rows[0]["telefono"]);
                    this._PaisNombre = System.Convert.ToString(loTabla.Rows[0]["paisnombre"]);
                    this._IdiomaNombre = System.Convert.ToString(loTabla.Rows[0]["idiomanombre"]);
                    this._BancoNombre = System.Convert.ToString(loTabla.Rows[0]["banconombre"]);
                    this._FormaPagoNombre = System.Convert.ToString(loTabla.Rows[0]["formapagonombre"]);
                    this._TipoIvaNombre = System.Convert.ToString(loTabla.Rows[0]["tipoivanombre"]);
                }

                // Destination logic needs the owning list's main entity. Without one, only the
                // supplier fields are refreshed.
                DestinatariosProveedores loDestinatariosProveedores = (DestinatariosProveedores)this._Parent;
                if (loDestinatariosProveedores._ewMantePrincipal != null)
                {
                    IEntidadConDestinatarios loEntidad = (IEntidadConDestinatarios)loDestinatariosProveedores._ewMantePrincipal;
                    // Only communications compute _Destino. Recipient groups stop after the
                    // supplier lookup.
                    if (loEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                    {
                        Comunicados loEntidadComunicado = (Comunicados)loEntidad;
                        switch (loEntidadComunicado._TipoEnvio)
                        {
                            // For e-mail, option 3 uses the supplier's own e-mail, or an empty
                            // string when no supplier was found. Option 2 with a non-blank
                            // _DestinoEnvio2 delegates to the communication's
                            // _RellenarColumnaEmailPorCargo for this row and code. Any other
                            // combination clears _Destino.
                            case TipoEnvioComunicados.EMail:
                                if (loEntidadComunicado._DestinoEnvio1 == 3)
                                {
                                    this._Destino = loTabla.Rows.Count > 0 ? System.Convert.ToString(loTabla.Rows[0]["email"]) : "";
                                    this._Email = this._Destino;
                                }
                                else if (loEntidadComunicado._DestinoEnvio1 == 2 && !String.IsNullOrWhiteSpace(loEntidadComunicado._DestinoEnvio2))
                                {
                                    loEntidadComunicado._ManteTRelDestinatarios._RellenarColumnaEmailPorCargo(loEntidadComunicado._DestinoEnvio2, false, this, this._Codigo);
                                    // _Email is copied from whatever _Destino holds after the
                                    // delegated call.
                                    this._Email = this._Destino;
                                }
                                else
                                {
                                    this._Destino = "";
                                }
                                break;
                            // For printed sending, the numbering is reversed compared with e-mail:
                            // option 2 builds an address from the supplier row, and option 3
                            // delegates. Send types not listed in the switch leave _Destino
                            // unchanged.
                            case TipoEnvioComunicados.Impreso:
                                if (loEntidadComunicado._DestinoEnvio1 == 2)
                                {
                                    string lcPlaza = "";
                                    if (loTabla.Rows.Count > 0)
                                    {
                                        // Each part is trimmed and joined with single spaces.
                                        // Example: direccion "D", codpost "C", poblacion "P",
                                        // provincia "R" give "D C P R". Empty parts still leave
                                        // their spaces.
                                        lcPlaza = System.Convert.ToString(loTabla.Rows[0]["direccion"]).Trim() + " " + System.Convert.ToString(loTabla.Rows[0]["codpost"]).Trim() + " " + System.Convert.ToString(loTabla.Rows[0]["poblacion"]).Trim() + " " + System.Convert.ToString(loTabla.Rows[0]["provincia"]).Trim();
                                    }
                                    this._Destino = lcPlaza;
                                }
                                else if (loEntidadComunicado._DestinoEnvio1 == 3 && !String.IsNullOrWhiteSpace(loEntidadComunicado._DestinoEnvio2))
                                {
                                    // Option 3 with a non-blank _DestinoEnvio2 passes this row and
                                    // its code to _RellenarColumnaDirPostalPorTipo, which sets the
                                    // destination for it.
                                    loEntidadComunicado._ManteTRelDestinatarios._RellenarColumnaDirPostalPorTipo(loEntidadComunicado._DestinoEnvio2, false, this, this._Codigo);
                                }
                                else
                                {
                                    this._Destino = "";
                                }
                                break;
                        }
                    }
                }
                // The table is disposed last because the e-mail and printed branches still read
                // the e-mail and address columns from it.
                FUNCTIONS._DisposeDatatable(loTabla);
            }
        }
    }
}
