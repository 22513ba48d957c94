/*
 * Keeps the list of client recipients for a parent that is either a communiqué or a recipient
 * group. The constructors fill the company and entity key values. CrearEstructura defines the grid
 * columns: a client code checked against the Clientes table with duplicates rejected, read-only
 * descriptive columns, and a fixed column order. _Load filters the recipient table by the parent's
 * code and lets the base load the items. It then runs one grouped query over the client reference
 * tables and copies names, contact data and leaving date onto each item. The nested
 * DestinatarioCliente holds those extra fields and fills them for one client from its code; under
 * a communiqué parent it also sets _Destino from the send settings.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.botones;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static CallaBex.S50.Comunicados.Negocio.Clases.DestinatariosClientes;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Recipient collection whose items are DestinatarioCliente. Key values, the loading flag,
    /// _Items and the parent type come from DestinatariosBase, and this class only adds
    /// client-specific columns and data.
    /// </summary>
    public class DestinatariosClientes : DestinatariosBase<DestinatarioCliente>, IManteTRelDestinatarios
    {
        #region Constructores

        /// <summary>
        /// Only records the parent type. The company and entity keys stay as the base sets them
        /// until _Load assigns them from the parent's code.
        /// </summary>
        public DestinatariosClientes(TipoParentDestinatarios toTipoParentDestinatarios)
                : base(toTipoParentDestinatarios)
        {
        }

        /// <summary>
        /// Builds the collection for a known parent code, so the keys are ready before any load.
        /// The entity code is always tcCodigo, but the company key depends on the parent type.
        /// </summary>
        public DestinatariosClientes(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo)
                : base(toTipoParentDestinatarios, tcCodigo)
        {
            // A communiqué keeps the company in the parent, so the company key is taken from
            // _lcEmpresa rather than from the code.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _Claves._Empresa._Valor = _lcEmpresa;
            }
            else
            {
                // For a recipient group the company key receives the group code itself. With
                // tcCodigo "G01", both _Empresa and _CodigoEntidad end up as "G01".
                _Claves._Empresa._Valor = tcCodigo;
            }

            // Set in both branches, so the entity code always equals the code passed in.
            _Claves._CodigoEntidad._Valor = tcCodigo;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Adds the client columns on top of those the base defines. The base call must come first
        /// because the ordering list at the end names base columns such as _Linea, _Nombre and
        /// _Email.
        /// </summary>
        protected override void CrearEstructura()
        {
            // Creates the base columns before the client ones are added and ordered.
            base.CrearEstructura();

            // Reads the label used for the tax-type column header from the global variable
            // "wc_iva". A missing value converts to an empty string, which leaves the header as
            // "Tipo ".
            string lcNombreIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));

            // Reused for each column added below; only the code column is configured further
            // through it.
            ewCampoTRel loCampoTRel;

            // Código
            loCampoTRel = base._AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cliente");

            // The typed code is validated against Clientes in the Gestion database by its Codigo
            // column, and the Nombre column is read back on a match.
            loCampoTRel._Validar_Dato_BaseDatos = "Gestion";
            loCampoTRel._Validar_Dato_Tabla = "Clientes";
            loCampoTRel._Validar_Dato_Clave = "Codigo";
            loCampoTRel._Validar_Dato_Campos = "Nombre";
            // Validation is not applied while rows are being loaded, only when the user enters a
            // code.
            loCampoTRel._Validar_Asignar_Cargando = false;
            loCampoTRel._Validar_Dato_CampoTRel_Asignar = "";
            // Message shown when the typed code has no row in Clientes.
            loCampoTRel._Error_Validar_Dato = "El código de cliente indicado no existe.";
            loCampoTRel._ExpandirPunto = true;

            // gestionar la unicidad de los destinatarios de este mismo parent: no se admiten duplicados.
            loCampoTRel._PermiteDuplicados = false;
            // Paired with _PermiteDuplicados set to false, so a client code can appear only once
            // under the same parent.
            loCampoTRel._Error_Duplicados = "El código de cliente indicado ya existe.";

            // Browse button for the code column; only its tooltip changes with the parent type.
            loCampoTRel._Browser = new btBrowCliente();
            // Group parents get a tooltip that mentions only the client lookup. Communiqué parents
            // get one that also mentions recipient groups.
            if (this._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
            {
                loCampoTRel._Browser._Tooltip = "Acceder a la consulta de clientes";
            }
            else
            {
                loCampoTRel._Browser._Tooltip = "Acceder a la consulta de clientes o a la consulta de grupos de destinatarios clientes";
            }
            // Lets the browser return several clients in one selection.
            loCampoTRel._Browser._Seleccion_Multiple = true;

            // Second button on the code column, opening client maintenance.
            loCampoTRel._Mante = new btManteClientes();
            loCampoTRel._Mante._Tooltip = "Acceder al mantenimento de clientes";

            // Razón Social
            loCampoTRel = base._AddCampoTRel("_RazonSocial", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Razón social", gridColumnsTypes.Texto, null, 20);

            // País
            loCampoTRel = base._AddCampoTRel("_PaisNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "País", gridColumnsTypes.Texto, null, 20);

            // Ruta
            loCampoTRel = base._AddCampoTRel("_RutaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Ruta", gridColumnsTypes.Texto, null, 20);

            // Zona
            loCampoTRel = base._AddCampoTRel("_ZonaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Zona", gridColumnsTypes.Texto, null, 20);

            // Vendedor
            loCampoTRel = base._AddCampoTRel("_VendedorNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Vendedor", gridColumnsTypes.Texto, null, 20);

            // Tarifa
            loCampoTRel = base._AddCampoTRel("_TarifaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tarifa", gridColumnsTypes.Texto, null, 20);

            // Forma de pago
            loCampoTRel = base._AddCampoTRel("_FormaPagoNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Forma pago", gridColumnsTypes.Texto, null, 20);

            // Tipo de IVA
            loCampoTRel = base._AddCampoTRel("_TipoIvaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipo " + lcNombreIva, gridColumnsTypes.Texto, null, 20);

            // Actividad
            loCampoTRel = base._AddCampoTRel("_ActividadNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Actividad", gridColumnsTypes.Texto, null, 20);

            // Línea de descuento
            loCampoTRel = base._AddCampoTRel("_LineaDescuentoNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Línea descuento", gridColumnsTypes.Texto, null, 20);

            // Agencia
            loCampoTRel = base._AddCampoTRel("_AgenciaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Agencia", gridColumnsTypes.Texto, null, 20);

            // Idioma
            loCampoTRel = base._AddCampoTRel("_IdiomaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Idioma", gridColumnsTypes.Texto, null, 20);

            // F. Baja
            loCampoTRel = base._AddCampoTRel("_FechaBaja", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "F.Baja", gridColumnsTypes.Fecha);

            // ordenación de las columnas
            List<string> lcPropiedades = new List<string>();
            // Order in which columns are shown, starting with the key and line. Insert at Count
            // appends, so this list follows the order written. _FechaBaja is not listed, and it
            // was created hidden.
            lcPropiedades.Add("_CodigoEntidad");
            // Inserting at the current Count is the same as Add; each following name lands at the
            // end.
            lcPropiedades.Insert(lcPropiedades.Count, "_Linea");
            lcPropiedades.Insert(lcPropiedades.Count, "_Codigo");
            lcPropiedades.Insert(lcPropiedades.Count, "_Nombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_RazonSocial");
            lcPropiedades.Insert(lcPropiedades.Count, "_Cif");
            lcPropiedades.Insert(lcPropiedades.Count, "_Direccion");
            lcPropiedades.Insert(lcPropiedades.Count, "_CodPos");
            lcPropiedades.Insert(lcPropiedades.Count, "_Poblacion");
            lcPropiedades.Insert(lcPropiedades.Count, "_Provincia");
            lcPropiedades.Insert(lcPropiedades.Count, "_PaisNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_Email");
            lcPropiedades.Insert(lcPropiedades.Count, "_Telefono");
            lcPropiedades.Insert(lcPropiedades.Count, "_RutaNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_ZonaNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_VendedorNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_TarifaNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_FormaPagoNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_TipoIvaNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_ActividadNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_LineaDescuentoNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_AgenciaNombre");
            lcPropiedades.Insert(lcPropiedades.Count, "_IdiomaNombre");

            // Communiqué parents show two extra columns: the computed destination and the send
            // date.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                // Wrapped in a list so InsertRange can place it at a fixed index.
                List<string> lcPropiedadesCom = new List<string>();
                lcPropiedadesCom.Add("_Destino");

                // Index 2 is just after _CodigoEntidad and _Linea. The order therefore becomes
                // _CodigoEntidad, _Linea, _Destino, _Codigo, and the rest follow.
                lcPropiedades.InsertRange(2, lcPropiedadesCom);

                // A fresh list is built so only _FechaEnvio is inserted by the next call.
                lcPropiedadesCom = new List<string>();
                lcPropiedadesCom.Add("_FechaEnvio");

                // Appended after _IdiomaNombre, so the send date is the last listed column.
                lcPropiedades.InsertRange(lcPropiedades.Count, lcPropiedadesCom);
            }

            // Hands the final list to the base, which applies the display order.
            ordenarPropiedades(lcPropiedades);
        }

        #endregion

        #region Métodos Públicos


		/// <summary>
		/// Carga todos los registros en su Datatable correspondiente. Las filas se actualizan en base a sus cambios.
		/// </summary>
		public override void _Load()
		{
            // Marks the collection as loading until the descriptive fields are filled; it is
            // cleared at the end of the method.
            _bIsLoading = true;

			// The parent's code drives both the key values and the SQL filter below.
			string lcCodigo = _ewMantePrincipal._Codigo;
			// Number of characters of dest.clave that form the client code. The query uses it to
			// cut the key and to join Clientes.
			int lnLenCampoDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));

			// Filter text for the query's WHERE clause; it always starts and ends with a space so
			// it can be concatenated directly.
			string lcWhereData = "";
			if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
			{
                // En los comunicados debemos filtrar por empresa igual que en los demás casos pero ésta está en el parent.
                _Claves._Empresa._Valor = _lcEmpresa;

                // Communiqué rows are filtered by company and parent code, with both values quoted
                // through DB.SQLString.
                lcWhereData = " dest.empresa=" + DB.SQLString(_lcEmpresa) + " and dest.codigo=" + DB.SQLString(lcCodigo) + " ";
            }
			else
			{
                // En los grupos de destinatarios, la empresa de esta tabla es fija pero es la misma que en el parent.
                _Claves._Empresa._Valor = lcCodigo;
                // Group rows are filtered by code only. The company key was set to the same code
                // just above.
                lcWhereData = " dest.codigo=" + DB.SQLString(lcCodigo) + " ";
			}

            // Same code as the one in the filter, for both parent types.
            _Claves._CodigoEntidad._Valor = lcCodigo;

            // Runs the base load after the keys have been assigned. The loop below works on _Items
            // as they stand after this call.
            base._Load();

            // Rellenamos los datos secundarios
            DataTable ldtDestinatarios = new DataTable();
			// Builds one row per dest.clave. The left joins to the default phone and to client
			// activities can return several rows per client, and MAX folds them into one value per
			// column. NVL substitutes blank padding for missing text, and null for a missing
			// leaving date. Example: a client with two activities gives two joined rows, and MAX
			// keeps the greater activity name. The language name is matched within _lcEmpresa.
			DB.SQLExec("SELECT LEFT(dest.clave," + lnLenCampoDigitos.ToString().Trim() + ") as codigo" +
							", MAX(" + DB.SQLNvl("c.nombre", "SPACE(120)") + ") as nombre" +
							", MAX(" + DB.SQLNvl("c.nombre2", "SPACE(120)") + ") as nombre2" +
							", MAX(" + DB.SQLNvl("c.cif", "SPACE(15)") + ") as cif" +
							", MAX(" + DB.SQLNvl("c.direccion", "SPACE(80)") + ") as direccion" +
							", MAX(" + DB.SQLNvl("c.codpost", "SPACE(10)") + ") as codpost" +
							", MAX(" + DB.SQLNvl("c.poblacion", "SPACE(30)") + ") as poblacion" +
							", MAX(" + DB.SQLNvl("c.provincia", "SPACE(30)") + ") as provincia" +
							", MAX(" + DB.SQLNvl("c.email", "SPACE(150)") + ") as email" +
							", MAX(" + DB.SQLNvl("c.email_f", "SPACE(150)") + ") as emailf" +
							", MAX(" + DB.SQLNvl("tlf.telefono", "SPACE(15)") + ") as telefono" +
							", MAX(" + DB.SQLNvl("p.nombre", "SPACE(30)") + ") as paisnombre" +
							", MAX(" + DB.SQLNvl("r.nombre", "SPACE(30)") + ") as rutanombre" +
							", MAX(" + DB.SQLNvl("z.descripcio", "SPACE(30)") + ") as zonanombre" +
							", MAX(" + DB.SQLNvl("v.nombre", "SPACE(50)") + ") as vendedornombre" +
							", MAX(" + DB.SQLNvl("tr.nombre", "SPACE(30)") + ") as tarifanombre" +
							", MAX(" + DB.SQLNvl("fp.nombre", "SPACE(50)") + ") as formapagonombre" +
							", MAX(" + DB.SQLNvl("tiva.nombre", "SPACE(50)") + ") as tipoivanombre" +
							", MAX(" + DB.SQLNvl("a.nombre", "SPACE(30)") + ") as actividadnombre" +
							", MAX(" + DB.SQLNvl("l.nombre", "SPACE(30)") + ") as lineadtonombre" +
							", MAX(" + DB.SQLNvl("ag.nombre", "SPACE(30)") + ") as agencianombre" +
							", MAX(" + DB.SQLNvl("id.nombre", "SPACE(30)") + ") as idiomanombre" +
							", MAX(" + DB.SQLNvl("c.fecha_baj", "null") + ") as fechabaja" +
							" from " + DB.SQLDatabase("gestion", _Tabla) + " dest" +
							" left join " + DB.SQLDatabase("gestion", "clientes") + " c on c.codigo=left(dest.clave," + lnLenCampoDigitos.ToString().Trim() + ")" +
							" left join " + DB.SQLDatabase("gestion", "contlf_cli") + " tlf on tlf.cliente=c.codigo and tlf.predet=" + DB.SQLTrue() +
							" left join " + DB.SQLDatabase("comunes", "paises") + " p on p.codigo=c.pais" +
							" left join " + DB.SQLDatabase("gestion", "rutas") + " r on r.codigo=c.ruta" +
							" left join " + DB.SQLDatabase("comunes", "zonas") + " z on z.ruta=r.codigo and z.zona=c.zona" +
							" left join " + DB.SQLDatabase("gestion", "vendedor") + " v on v.codigo=c.vendedor" +
							" left join " + DB.SQLDatabase("gestion", "tarifas") + " tr on tr.codigo=c.tarifa" +
							" left join " + DB.SQLDatabase("gestion", "fpag") + " fp on fp.codigo=c.fpag" +
							" left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tiva on tiva.codigo=c.tipo_iva" +
							" left join " + DB.SQLDatabase("gestion", "acti_cli") + " acli on acli.cliente=c.codigo" +
							" left join " + DB.SQLDatabase("gestion", "activi") + " a on a.codigo=acli.actividad" +
							" left join " + DB.SQLDatabase("gestion", "lineas") + " l on l.codigo=c.lin_des" +
							" left join " + DB.SQLDatabase("gestion", "agencia") + " ag on ag.codigo=c.agencia" +
							" left join " + DB.SQLDatabase("gestion", "idioma") + " id on id.empresa=" + DB.SQLString(_lcEmpresa) + " and id.codigo=c.idioma_imp" +
                            " where " + lcWhereData +
							" group by dest.clave", ref ldtDestinatarios);

			// Matches each loaded item with its query row through the trimmed client code.
			string lcClaveCli = "";
			foreach (DestinatarioCliente loDestCli in _Items)
			{
				// Compared against LEFT(dest.clave, lnLenCampoDigitos), so a match needs the
				// trimmed code to equal exactly that prefix.
				lcClaveCli = loDestCli._Codigo.Trim();

				// DataTable.Select takes a filter expression in which a single quote must be
				// doubled. A code such as O'B is sent as 'O''B'.
				DataRow[] laRowDestCli = ldtDestinatarios.Select("codigo='" + lcClaveCli.Replace("'", "''") + "'");

				// When no row matches, the item keeps the values it already had.
				if (laRowDestCli.Count() > 0)
				{
					// Each descriptive field is copied from the matching row. NVL in the query
					// keeps these columns from coming back as DBNull.
					loDestCli._Nombre = Convert.ToString(laRowDestCli[0]["nombre"]);
					loDestCli._RazonSocial = Convert.ToString(laRowDestCli[0]["nombre2"]);
					loDestCli._Cif = Convert.ToString(laRowDestCli[0]["cif"]);
					loDestCli._Direccion = Convert.ToString(laRowDestCli[0]["direccion"]);
					loDestCli._CodPos = Convert.ToString(laRowDestCli[0]["codpost"]);
					loDestCli._Poblacion = Convert.ToString(laRowDestCli[0]["poblacion"]);
					loDestCli._Provincia = Convert.ToString(laRowDestCli[0]["provincia"]);
					loDestCli._Email = Convert.ToString(laRowDestCli[0]["email"]);
					loDestCli._EmailFactura = Convert.ToString(laRowDestCli[0]["emailf"]);
					loDestCli._Telefono = Convert.ToString(laRowDestCli[0]["telefono"]);
					loDestCli._PaisNombre = Convert.ToString(laRowDestCli[0]["paisnombre"]);
					loDestCli._RutaNombre = Convert.ToString(laRowDestCli[0]["rutanombre"]);
					loDestCli._ZonaNombre = Convert.ToString(laRowDestCli[0]["zonanombre"]);
					loDestCli._VendedorNombre = Convert.ToString(laRowDestCli[0]["rutanombre"]);
					loDestCli._TarifaNombre = Convert.ToString(laRowDestCli[0]["tarifanombre"]);
					loDestCli._VendedorNombre = Convert.ToString(laRowDestCli[0]["vendedornombre"]);
					loDestCli._FormaPagoNombre = Convert.ToString(laRowDestCli[0]["formapagonombre"]);
					loDestCli._TipoIvaNombre = Convert.ToString(laRowDestCli[0]["tipoivanombre"]);
					loDestCli._ActividadNombre = Convert.ToString(laRowDestCli[0]["actividadnombre"]);
					loDestCli._TipoIvaNombre = Convert.ToString(laRowDestCli[0]["tipoivanombre"]);
					loDestCli._LineaDescuentoNombre = Convert.ToString(laRowDestCli[0]["lineadtonombre"]);
					loDestCli._AgenciaNombre = Convert.ToString(laRowDestCli[0]["agencianombre"]);
					loDestCli._IdiomaNombre = Convert.ToString(laRowDestCli[0]["idiomanombre"]);
					// The leaving date can still be DBNull, because its NVL fallback is null, and
					// Convert.ToDateTime fails on DBNull. The branch maps it to a null DateTime?
					// instead.
					if (laRowDestCli[0]["fechabaja"] == DBNull.Value)
					{
						loDestCli._FechaBaja = null;
					}
					else
					{
						loDestCli._FechaBaja = Convert.ToDateTime(laRowDestCli[0]["fechabaja"]);
					}
				}
			}

            // Releases the temporary table through the shared helper once every item has been
            // filled.
            FUNCTIONS._DisposeDatatable(ldtDestinatarios);

            // Ends the loading state started at the top of the method.
            _bIsLoading = false;
		}

        #endregion

        #region Clase Interna

        /// <summary>
        /// Estructura básica correspondiente al destinatario clientes
        /// </summary>
        public class DestinatarioCliente : DestinatarioBase
        {
            #region Propiedades

            /// <summary>
            /// Descriptive fields start as empty strings, so a client that is never found shows
            /// blanks rather than null.
            /// </summary>
            public string _RazonSocial { get { return _cRazonSocial; } set { _cRazonSocial = value; } }
            private string _cRazonSocial = "";

            public string _PaisNombre { get { return _cPaisNombre; } set { _cPaisNombre = value; } }
            private string _cPaisNombre = "";

            public string _RutaNombre { get { return _cRutaNombre; } set { _cRutaNombre = value; } }
            private string _cRutaNombre = "";

            public string _ZonaNombre { get { return _cZonaNombre; } set { _cZonaNombre = value; } }
            private string _cZonaNombre = "";

            public string _VendedorNombre { get { return _cVendedorNombre; } set { _cVendedorNombre = value; } }
            private string _cVendedorNombre = "";

            public string _TarifaNombre { get { return _cTarifaNombre; } set { _cTarifaNombre = value; } }
            private string _cTarifaNombre = "";

            public string _FormaPagoNombre { get { return _cFormaPagoNombre; } set { _cFormaPagoNombre = value; } }
            private string _cFormaPagoNombre = "";

            public string _TipoIvaNombre { get { return _cTipoIvaNombre; } set { _cTipoIvaNombre = value; } }
            private string _cTipoIvaNombre = "";

            public string _ActividadNombre { get { return _cActividadNombre; } set { _cActividadNombre = value; } }
            private string _cActividadNombre = "";

            public string _LineaDescuentoNombre { get { return _cLineaDescuentoNombre; } set { _cLineaDescuentoNombre = value; } }
            private string _cLineaDescuentoNombre = "";

            public string _AgenciaNombre { get { return _cAgenciaNombre; } set { _cAgenciaNombre = value; } }
            private string _cAgenciaNombre = "";

            public string _IdiomaNombre { get { return _cIdiomaNombre; } set { _cIdiomaNombre = value; } }
            private string _cIdiomaNombre = "";

            /// <summary>
            /// Null when the client has no leaving date, or when nothing has been loaded yet.
            /// </summary>
            public DateTime? _FechaBaja { get { return _dFechaBaja; } set { _dFechaBaja = value; } }
            private DateTime? _dFechaBaja = null;

            /// <summary>
            /// The setter casts to DestinatariosClientes, so assigning a parent of any other type
            /// throws an InvalidCastException.
            /// </summary>
            public override object _Parent { get { return loParent; } set { loParent = (DestinatariosClientes)(value); } }
            #endregion

            #region Métodos Públicos

            /// <summary>
            /// Devuelve una copia del destinatario
            /// </summary>
            public DestinatarioCliente _Clonar()
            {
                // Builds the copy with an object initializer that writes the backing fields
                // directly, so no property setter logic runs. String values are shared, which is
                // harmless because strings cannot be changed.
                return new DestinatariosClientes.DestinatarioCliente
                {
                    _cEmpresa = this._cEmpresa,
                    _cCodigoEntidad = this._CodigoEntidad,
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
                    _cEmail = this._cEmail,
                    _cTelefono = this._cTelefono,
                    _cRutaNombre = this._cRutaNombre,
                    _cZonaNombre = this._cZonaNombre,
                    _cVendedorNombre = this._cVendedorNombre,
                    _cTarifaNombre = this._cTarifaNombre,
                    _cFormaPagoNombre = this._cFormaPagoNombre,
                    _cTipoIvaNombre = this._cTipoIvaNombre,
                    _cActividadNombre = this._cActividadNombre,
                    _cLineaDescuentoNombre = this._cLineaDescuentoNombre,
                    _cAgenciaNombre = this._cAgenciaNombre,
                    _cIdiomaNombre = this._cIdiomaNombre
                };
            }


            #endregion

            #region Métodos Privados

            /// <summary>
            /// Rellena el resto de campos del destinatario a partir de sus claves
            /// </summary>
            protected override void rellenarRestoCampos()
            {
                // Loads the data of a single client. The language join uses the company from the
                // global "wc_empresa" variable.
                int lnLenCampoDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                // The code is trimmed and passed through FUNCTIONS._Punto_Por_Ceros before the
                // lookup.
                string lcClaveCodigo = _Codigo.Trim();

                lcClaveCodigo = FUNCTIONS._Punto_Por_Ceros(lcClaveCodigo);

                // Codes at least as long as the digit length are cut to that length, and shorter
                // ones pass unchanged. With a length of 6, "1234567" becomes "123456" while
                // "12345" stays as it is.
                if (lcClaveCodigo.Length >= lnLenCampoDigitos)
                {
                    lcClaveCodigo = lcClaveCodigo.Substring(0, lnLenCampoDigitos);
                }

                // Rellenamos los datos secundarios
                DataTable ldtDestinatarios = new DataTable();

                // Same columns and defaults as the query in _Load, but read straight from Clientes
                // for one code. The GROUP BY with MAX collapses the multiple phone or activity
                // rows into one.
                DB.SQLExec("SELECT c.codigo as codigo" +
                                ", MAX(" + DB.SQLNvl("c.nombre", "SPACE(120)") + ") as nombre" +
                                ", MAX(" + DB.SQLNvl("c.nombre2", "SPACE(120)") + ") as nombre2" +
                                ", MAX(" + DB.SQLNvl("c.cif", "SPACE(15)") + ") as cif" +
                                ", MAX(" + DB.SQLNvl("c.direccion", "SPACE(80)") + ") as direccion" +
                                ", MAX(" + DB.SQLNvl("c.codpost", "SPACE(10)") + ") as codpost" +
                                ", MAX(" + DB.SQLNvl("c.poblacion", "SPACE(30)") + ") as poblacion" +
                                ", MAX(" + DB.SQLNvl("c.provincia", "SPACE(30)") + ") as provincia" +
                                ", MAX(" + DB.SQLNvl("c.email", "SPACE(150)") + ") as email" +
                                ", MAX(" + DB.SQLNvl("c.email_f", "SPACE(150)") + ") as emailf" +
                                ", MAX(" + DB.SQLNvl("tlf.telefono", "SPACE(15)") + ") as telefono" +
                                ", MAX(" + DB.SQLNvl("p.nombre", "SPACE(30)") + ") as paisnombre" +
                                ", MAX(" + DB.SQLNvl("r.nombre", "SPACE(30)") + ") as rutanombre" +
                                ", MAX(" + DB.SQLNvl("z.descripcio", "SPACE(30)") + ") as zonanombre" +
                                ", MAX(" + DB.SQLNvl("v.nombre", "SPACE(50)") + ") as vendedornombre" +
                                ", MAX(" + DB.SQLNvl("tr.nombre", "SPACE(30)") + ") as tarifanombre" +
                                ", MAX(" + DB.SQLNvl("fp.nombre", "SPACE(50)") + ") as formapagonombre" +
                                ", MAX(" + DB.SQLNvl("tiva.nombre", "SPACE(50)") + ") as tipoivanombre" +
                                ", MAX(" + DB.SQLNvl("a.nombre", "SPACE(30)") + ") as actividadnombre" +
                                ", MAX(" + DB.SQLNvl("l.nombre", "SPACE(30)") + ") as lineadtonombre" +
                                ", MAX(" + DB.SQLNvl("ag.nombre", "SPACE(30)") + ") as agencianombre" +
                                ", MAX(" + DB.SQLNvl("id.nombre", "SPACE(30)") + ") as idiomanombre" +
                                ", MAX(" + DB.SQLNvl("c.fecha_baj", "null") + ") as fechabaja" +
                                " from " + DB.SQLDatabase("gestion", "clientes") + " c" +
                                " left join " + DB.SQLDatabase("gestion", "contlf_cli") + " tlf on tlf.cliente=c.codigo and tlf.predet=" + DB.SQLTrue() +
                                " left join " + DB.SQLDatabase("comunes", "paises") + " p on p.codigo=c.pais" +
                                " left join " + DB.SQLDatabase("gestion", "rutas") + " r on r.codigo=c.ruta" +
                                " left join " + DB.SQLDatabase("comunes", "zonas") + " z on z.ruta=r.codigo and z.zona=c.zona" +
                                " left join " + DB.SQLDatabase("gestion", "vendedor") + " v on v.codigo=c.vendedor" +
                                " left join " + DB.SQLDatabase("gestion", "tarifas") + " tr on tr.codigo=c.tarifa" +
                                " left join " + DB.SQLDatabase("gestion", "fpag") + " fp on fp.codigo=c.fpag" +
                                " left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tiva on tiva.codigo=c.tipo_iva" +
                                " left join " + DB.SQLDatabase("gestion", "acti_cli") + " acli on acli.cliente=c.codigo" +
                                " left join " + DB.SQLDatabase("gestion", "activi") + " a on a.codigo=acli.actividad" +
                                " left join " + DB.SQLDatabase("gestion", "lineas") + " l on l.codigo=c.lin_des" +
                                " left join " + DB.SQLDatabase("gestion", "agencia") + " ag on ag.codigo=c.agencia" +
                                " left join " + DB.SQLDatabase("gestion", "idioma") + " id on id.empresa=" + DB.SQLString(lcEmpresa) + " and id.codigo=c.idioma_imp" +
                                " where c.codigo=" + DB.SQLString(lcClaveCodigo) +
                                " group by c.codigo", ref ldtDestinatarios);

                // If the client does not exist, the fields keep their previous values. The
                // destination logic below checks the row count again on its own.
                if (ldtDestinatarios.Rows.Count > 0)
                {
                    // Each field is copied from the single result row, in the same way as the loop
                    // in _Load.
                    _Nombre = Convert.ToString(ldtDestinatarios.Rows[0]["nombre"]);
                    _RazonSocial = Convert.ToString(ldtDestinatarios.Rows[0]["nombre2"]);
                    _Cif = Convert.ToString(ldtDestinatarios.Rows[0]["cif"]);
                    _Direccion = Convert.ToString(ldtDestinatarios.Rows[0]["direccion"]);
                    _CodPos = Convert.ToString(ldtDestinatarios.Rows[0]["codpost"]);
                    _Poblacion = Convert.ToString(ldtDestinatarios.Rows[0]["poblacion"]);
                    _Provincia = Convert.ToString(ldtDestinatarios.Rows[0]["provincia"]);
                    _Email = Convert.ToString(ldtDestinatarios.Rows[0]["email"]);
                    _EmailFactura = Convert.ToString(ldtDestinatarios.Rows[0]["emailf"]);
                    _Telefono = Convert.ToString(ldtDestinatarios.Rows[0]["telefono"]);
                    _PaisNombre = Convert.ToString(ldtDestinatarios.Rows[0]["paisnombre"]);
                    _RutaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["rutanombre"]);
                    _ZonaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["zonanombre"]);
                    _VendedorNombre = Convert.ToString(ldtDestinatarios.Rows[0]["rutanombre"]);
                    _TarifaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["tarifanombre"]);
                    _VendedorNombre = Convert.ToString(ldtDestinatarios.Rows[0]["vendedornombre"]);
                    _FormaPagoNombre = Convert.ToString(ldtDestinatarios.Rows[0]["formapagonombre"]);
                    _TipoIvaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["tipoivanombre"]);
                    _ActividadNombre = Convert.ToString(ldtDestinatarios.Rows[0]["actividadnombre"]);
                    _TipoIvaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["tipoivanombre"]);
                    _LineaDescuentoNombre = Convert.ToString(ldtDestinatarios.Rows[0]["lineadtonombre"]);
                    _AgenciaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["agencianombre"]);
                    _IdiomaNombre = Convert.ToString(ldtDestinatarios.Rows[0]["idiomanombre"]);
                    // A missing leaving date arrives as DBNull and becomes null, which avoids a
                    // failing conversion.
                    if (ldtDestinatarios.Rows[0]["fechabaja"] == DBNull.Value)
                    {
                        _FechaBaja = null;
                    }
                    else
                    {
                        _FechaBaja = Convert.ToDateTime(ldtDestinatarios.Rows[0]["fechabaja"]);
                    }
                }

                // The destination is only computed when the owning collection has a principal
                // entity. Otherwise _Destino is left untouched.
                if (((DestinatariosClientes)_Parent)._ewMantePrincipal != null)
                {
                    // The principal entity is read through IEntidadConDestinatarios to learn its
                    // parent type.
                    IEntidadConDestinatarios loParent = (IEntidadConDestinatarios)(((DestinatariosClientes)_Parent)._ewMantePrincipal);

                    if (loParent._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                    {
                        // Only a communiqué parent carries the send type and destination settings
                        // used below.
                        Comunicados loComunicado = ((Comunicados)loParent);

                        // Other send types fall through the switch and leave _Destino unchanged.
                        switch (loComunicado._TipoEnvio)
                        {
                            case TipoEnvioComunicados.EMail:

                                // With e-mail sending, _DestinoEnvio1 picks the source: 3 takes
                                // the email column and 4 takes emailf. 2 with a non-blank
                                // _DestinoEnvio2 delegates to the parent's maintenance object. Any
                                // other value clears _Destino.
                                if (loComunicado._DestinoEnvio1 == 3)
                                {
                                    // Falls back to an empty string when the client was not found.
                                    // _Email is then overwritten with the same value.
                                    _Destino = ldtDestinatarios.Rows.Count > 0 ? Convert.ToString(ldtDestinatarios.Rows[0]["email"]) : "";
                                    _Email = _Destino;
                                }
                                else
                                {
                                    if (loComunicado._DestinoEnvio1 == 4)
                                    {
                                        // Same handling as above, but using the emailf column.
                                        _Destino = ldtDestinatarios.Rows.Count > 0 ? Convert.ToString(ldtDestinatarios.Rows[0]["emailf"]) : "";
                                        _Email = _Destino;
                                    }
                                    else if (loComunicado._DestinoEnvio1 == 2 && !String.IsNullOrWhiteSpace(loComunicado._DestinoEnvio2))
                                    {
                                        // Delegates to the communiqué's recipient maintenance,
                                        // passing _DestinoEnvio2, this recipient and its code.
                                        // _Email then takes whatever _Destino holds after that
                                        // call.
                                        loComunicado._ManteTRelDestinatarios._RellenarColumnaEmailPorCargo(loComunicado._DestinoEnvio2, false, this, this._Codigo);
                                        _Email = _Destino;
                                    }
                                    else
                                    {
                                        // _Email keeps the value loaded from the client row; only
                                        // _Destino is cleared.
                                        _Destino = "";
                                    }
                                }
                                break;

                            case TipoEnvioComunicados.Impreso:
                                // With printed sending, a value of 2 builds the postal address
                                // from the client row.
                                if (loComunicado._DestinoEnvio1 == 2)
                                {
                                    // Stays empty when the client was not found.
                                    string lcDirPostal = "";
                                    if (ldtDestinatarios.Rows.Count > 0)
                                    {
                                        // Joins the trimmed address, postcode, town and province
                                        // with single spaces. An empty part still adds its space,
                                        // so "X", "", "Y", "Z" gives "X  Y Z".
                                        lcDirPostal = Convert.ToString(ldtDestinatarios.Rows[0]["direccion"]).Trim() + " "
                                                + Convert.ToString(ldtDestinatarios.Rows[0]["codpost"]).Trim() + " "
                                                + Convert.ToString(ldtDestinatarios.Rows[0]["poblacion"]).Trim() + " "
                                                + Convert.ToString(ldtDestinatarios.Rows[0]["provincia"]).Trim();
                                    }
                                    _Destino = lcDirPostal;
                                }
                                else if (loComunicado._DestinoEnvio1 == 3 && !String.IsNullOrWhiteSpace(loComunicado._DestinoEnvio2))
                                {
                                    // Delegates to the communiqué's recipient maintenance with
                                    // _DestinoEnvio2 and this recipient. _Destino is not assigned
                                    // directly in this branch.
                                    loComunicado._ManteTRelDestinatarios._RellenarColumnaDirPostalPorTipo(loComunicado._DestinoEnvio2, false, this, this._Codigo);
                                }
                                else
                                {
                                    // Any other printed-sending setting leaves the recipient
                                    // without a destination.
                                    _Destino = "";
                                }
                                break;
                        }
                    }
                }

                // Releases the lookup table after both the field copy and the destination logic
                // have used it.
                FUNCTIONS._DisposeDatatable(ldtDestinatarios);
            }
            #endregion Métodos Privados
        }
        #endregion Clase Interna

    }
}
