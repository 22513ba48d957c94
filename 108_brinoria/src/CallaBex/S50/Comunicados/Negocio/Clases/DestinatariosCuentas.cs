/*
 * Manages the account-code recipients of a parent that is either a communication (Comunicado) or a
 * recipient group (GrupoDestinatarios). CrearEstructura builds the grid columns: a validated,
 * searchable account-code column, extra read-only detail columns, and a fixed column order. _Load
 * sets the keys for the parent type, lets the base class load the rows, then runs one grouped
 * query over the recipient table and copies the detail columns onto each item whose code matches.
 * The nested DestinatarioCuenta item adds country, bank, payment-method, tax-type and leave-date
 * values. When its code changes, its rellenarRestoCampos runs the same lookup for that single code
 * and, under a communication, recomputes _Destino from the send type. The parent type passed to
 * the constructor decides the key values, the load filter, the browser tooltip and whether
 * _Destino and _FechaEnvio are placed in the column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.botones;
using brinoria.@global;
using System.Windows.Forms;
using brinoria;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.ewbase;
namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class DestinatariosCuentas : DestinatariosBase<DestinatariosCuentas.DestinatarioCuenta>, brinoria.interficies.IManteTRelDestinatarios
    {
        #region Constructores
        /// <summary>
        /// Keeps only the parent type; the keys are left for _Load to fill in from the main
        /// maintenance entity's code.
        /// </summary>
        public DestinatariosCuentas(TipoParentDestinatarios toTipoParentDestinatarios) :  base(toTipoParentDestinatarios)
        {
        }

        /// <summary>
        /// Fills both keys at construction for the given code. _CodigoEntidad always takes
        /// tcCodigo. Only the empresa key depends on the parent type, using the same rule _Load
        /// applies later.
        /// </summary>
        public DestinatariosCuentas(TipoParentDestinatarios toTipoParentDestinatarios, String tcCodigo) : base(toTipoParentDestinatarios, tcCodigo)
        {
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _Claves._Empresa._Valor = _lcEmpresa;
            }
            else
            {
                _Claves._Empresa._Valor = tcCodigo; // En este caso, la clave de empresa jugará el papel de aquella clave que indica de que grupo partimos.
            }
            _Claves._CodigoEntidad._Valor = tcCodigo;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Calls the base structure first so the shared columns exist before the account column is
        /// configured and before the column order below is applied.
        /// </summary>
        protected override void CrearEstructura()
        {
            base.CrearEstructura();

            // The global "wc_iva" value is read once and only used to build the tax-type column
            // header, "Tipo " followed by that value.
            string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            // The key column of each row holds the account code. It is visible, updatable and
            // editable, so the user types or picks an account here.
            ewCampoTRel loColumna = _AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cuenta", gridColumnsTypes.Texto, null, 0, null, "");
            // Entered codes are checked against Codigo in the Gestion Cuentas table, and Nombre is
            // the field read back. Because _Validar_Asignar_Cargando is false, this lookup is not
            // applied to rows while they are being loaded.
            loColumna._Validar_Dato_BaseDatos = "Gestion";
            loColumna._Validar_Dato_Tabla = "Cuentas";
            loColumna._Validar_Dato_Clave = "Codigo";
            loColumna._Validar_Dato_Campos = "Nombre";
            loColumna._Validar_Asignar_Cargando = false;
            loColumna._Validar_Dato_CampoTRel_Asignar = "";
            loColumna._Error_Validar_Dato = "El código de cuenta indicado no existe.";
            loColumna._ExpandirPunto = true;
            // Duplicates are rejected, so the same account cannot appear twice in one recipient
            // list; the message on the next line is what the user sees.
            loColumna._PermiteDuplicados = false;
            loColumna._Error_Duplicados = "El código de cuenta indicado ya existe.";

            //Creamos el botón de Browser
            loColumna._Browser = new btBrowser();
            // The browser lists code and name, searches by name by default and returns the CODIGO
            // value. Multiple selection is switched on further down, so several accounts can be
            // added in one pick.
            loColumna._Browser._Campos = "codigo,Nombre";
            loColumna._Browser._Campo_Predet = "Nombre";
            loColumna._Browser._Clave = "CODIGO";
            loColumna._Browser._DataBase = "gestion";
            loColumna._Browser._Tabla = "Cuentas";
            loColumna._Browser._Titulo = "Buscar Cuenta";
            loColumna._Browser._Titulos_Campos = "Código,Nombre";
            // The tooltip differs by parent: a recipient group offers only the account search,
            // while a communication's text also mentions recipient groups of accounts.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
            {
                loColumna._Browser._Tooltip = "Acceder a la consulta de cuentas";
            }
            else
            {
                loColumna._Browser._Tooltip = "Acceder a la consulta de cuentas o a la consulta de grupos de destinatarios cuentas";
            }
            loColumna._Browser._Seleccion_Multiple = true;
            // Aquí indicamos donde hará la búsqueda de datos
            String lcNombreEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.nombre"), "c.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("p.nombre"), "p.nombre", DB.SQLNvl("cue.nombre", "space(120)")));
            String lcCifEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.cif"), "c.cif", DB.SQLIif(DB.SQLNotNullNotEmpty("p.cif"), "p.cif", DB.SQLNvl("cue.cif", "space(15)")));
            String lcDireccionEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.direccion"), "c.direccion", DB.SQLIif(DB.SQLNotNullNotEmpty("p.direccion"), "p.direccion", DB.SQLNvl("cue.direccion", "space(80)")));
            String lcCodpostEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.codpost"), "c.codpost", DB.SQLIif(DB.SQLNotNullNotEmpty("p.codpost"), "p.codpost", DB.SQLNvl("cue.codpost", "space(10)")));
            String lcPoblacionpEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.poblacion"), "c.poblacion", DB.SQLIif(DB.SQLNotNullNotEmpty("p.poblacion"), "p.poblacion", DB.SQLNvl("cue.poblacion", "space(130)")));
            String lcProvinciapEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.provincia"), "c.provincia", DB.SQLIif(DB.SQLNotNullNotEmpty("p.provincia"), "p.provincia", DB.SQLNvl("cue.provincia", "space(130)")));
            String lcTelefonoEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("tlfcli.telefono"), "tlfcli.telefono", DB.SQLIif(DB.SQLNotNullNotEmpty("tlfpro.telefono"), "tlfpro.telefono", DB.SQLNvl("cue.telefono", "space(15)")));
            String lcEmailEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.email"), "c.email", DB.SQLIif(DB.SQLNotNullNotEmpty("p.email"), "p.email", DB.SQLNvl("cue.email", "space(150)")));
            String lcPaisEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("paiscli.nombre"), "paiscli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("paispro.nombre"), "paispro.nombre", DB.SQLNvl("paiscue.nombre", "space(30)")));
            String lcFormaPagoEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("fpagocli.nombre"), "fpagocli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("fpagopro.nombre"), "fpagopro.nombre", DB.SQLNvl("fpagocue.nombre", "space(50)")));
            String lcTipoIvaEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("tivacli.nombre"), "tivacli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("tivapro.nombre"), "tivapro.nombre", "space(30)"));
            String lcBancoNombre = DB.SQLIif(DB.SQLNotNullNotEmpty("bancocli.nombre"), "bancocli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("bancopro.nombre"), "bancopro.nombre", DB.SQLNvl("bancocue.nombre", "space(120)")));
            // The browser's custom query returns one row per account code. Grouping by cue.codigo
            // with MAX on every expression collapses the extra rows the joins can produce, for
            // example when a client has more than one phone marked predet. Only accounts whose
            // first three characters match a nivel3 row flagged as client or supplier are listed.
            loColumna._Browser._ConsultaPersonalizada = "SELECT cue.codigo, MAX(" + lcNombreEmpresa + ") as nombre, MAX(" + lcCifEmpresa + ") as cif, MAX(" + lcDireccionEmpresa + ") as direccion, " +
                                                                "MAX(" + lcCodpostEmpresa + ") as codpost, MAX(" + lcPoblacionpEmpresa + ") as poblacion, MAX(" + lcProvinciapEmpresa + ") as provincia, " +
                                                                "MAX(" + lcTelefonoEmpresa + ") as telefono, MAX(" + lcEmailEmpresa + ") as email, " +
                                                                "MAX(" + lcPaisEmpresa + ") as paisnombre, MAX(" + lcFormaPagoEmpresa + ") as formapagonombre, MAX(" + lcTipoIvaEmpresa + ") as tipoivanombre, " +
                                                                "MAX(" + lcBancoNombre + ") as banconombre " +
                                                                "from " + DB.SQLDatabase("gestion", "cuentas") + " cue " +
                                                                "left join " + DB.SQLDatabase("gestion", "clientes") + " c on c.codigo=cue.codigo " +
                                                                "left join " + DB.SQLDatabase("gestion", "proveed") + " p on p.codigo=cue.codigo " +
                                                                "left join " + DB.SQLDatabase("gestion", "nivel3") + " n3 on n3.codigo = left(cue.codigo, 3) " +
                                                                "left join " + DB.SQLDatabase("gestion", "contlf_cli") + " tlfcli on tlfcli.cliente=c.codigo and tlfcli.predet=1 " +
                                                                "left join " + DB.SQLDatabase("gestion", "contlf_pro") + " tlfpro on tlfpro.proveedor=p.codigo and tlfpro.predet=1 " +
                                                                "left join " + DB.SQLDatabase("comunes", "paises") + " paiscli on paiscli.codigo=c.pais " +
                                                                "left join " + DB.SQLDatabase("comunes", "paises") + " paispro on paispro.codigo=p.pais " +
                                                                "left join " + DB.SQLDatabase("comunes", "paises") + " paiscue on paiscue.codigo=cue.pais " +
                                                                "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagocli on fpagocli.codigo=c.fpag " +
                                                                "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagopro on fpagopro.codigo=p.fpag " +
                                                                "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagocue on fpagocue.codigo=cue.fpag " +
                                                                "left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tivacli on tivacli.codigo=c.tipo_iva " +
                                                                "left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tivapro on tivapro.codigo=p.tipo_iva " +
                                                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancocli on bancocli.codigo=c.banco_prev " +
                                                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancopro on bancopro.codigo=p.banco " +
                                                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancocue on bancocue.codigo=cue.banco_prev " +
                                                                "where n3.cliente=1 or n3.proveedor=1 group by cue.codigo ";

            //Creamos el botón de Mante
            loColumna._Mante = new brinoria.botones.btManteCuentas();
            // Besides the browser, the column gets a button that opens account maintenance.
            loColumna._Mante._Tooltip = "Acceder al mantenimiento de cuentas";

            // Crear aquí las columnas que no están en DestinatariosBase.
            _AddCampoTRel("_PaisNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "País", gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_FormaPagoNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Forma pago", gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_TipoIvaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipo " + lcIva, gridColumnsTypes.Texto, null, 20, null, "");
            _AddCampoTRel("_BancoNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Banco", gridColumnsTypes.Texto, null, 20, null, "");
            // The leave date is kept as a hidden date column with zero width, so it can be read
            // per row without being displayed.
            _AddCampoTRel("_FechaBaja", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "F.Baja", gridColumnsTypes.Fecha, null, 0, null, "");

            // Column order shared by both parent types. The list is adjusted below for
            // communications before it is applied.
            List<String> loColumnsToFirst = new List<String>
            {
                "_CodigoEntidad", "_Linea", "_Codigo", "_Nombre", "_Cif", "_Direccion", "_CodPos", "_Poblacion", "_Provincia", "_PaisNombre", "_Email", "_Telefono",
                "_TipoIvaNombre", "_FormaPagoNombre", "_BancoNombre"
            };

            // Only a communication gets the destination and send-date columns. For example,
            // _Destino goes in at index 2 (after _CodigoEntidad and _Linea, before _Codigo), and
            // _FechaEnvio is appended after _BancoNombre, because inserting at Count() appends.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                List<String> loColumnsToFisrt2 = new List<String> { "_Destino" };
                loColumnsToFirst.InsertRange(2, loColumnsToFisrt2);

                List<String> loColumnsToFirst3 = new List<String> { "_FechaEnvio" };
                loColumnsToFirst.InsertRange(loColumnsToFirst.Count(), loColumnsToFirst3); 
            }
            // Applies the final list through ordenarPropiedades; with a communication parent the
            // list holds 17 names, otherwise 15.
            ordenarPropiedades(loColumnsToFirst);
            
        }

        /// <summary>
        /// Loads the recipient rows and enriches them with account details. _bIsLoading is true for
        /// the whole method, including the base load and the detail pass.
        /// </summary>
        public override void _Load()
        {
            _bIsLoading = true;
            DataTable loDt = new DataTable();
            // Account length comes from the global field-length dictionary (wn_digitos). It is
            // used to cut each stored clave down to the account part before joining, e.g. with
            // length 10, LEFT(dest.clave,10) keeps the first 10 characters.
            Int32 liLenCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // The parent's code is taken from the main maintenance entity, so _ewMantePrincipal
            // must be set before _Load is called.
            String lcCodigo = _ewMantePrincipal._Codigo;
            String lcWhereFiltro = "";
            // For a communication, rows are filtered by company and code, with _lcEmpresa as the
            // empresa key. For a recipient group, only the code filters the rows, and the group
            // code itself is stored as the empresa key, as the constructor does.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _Claves._Empresa._Valor = _lcEmpresa;
                lcWhereFiltro = " dest.empresa=" + DB.SQLString(_lcEmpresa) + " and dest.codigo=" + DB.SQLString(lcCodigo) + " ";
            }
            else
            {
                _Claves._Empresa._Valor = lcCodigo;
                lcWhereFiltro = " dest.codigo=" + DB.SQLString(lcCodigo) + " ";
            }
            
            // Both keys are assigned before base._Load() runs, so they already hold this parent's
            // values when the base load executes.
            _Claves._CodigoEntidad._Valor = lcCodigo;
            // The base load fills _Items first; the query below only adds detail values to those
            // items and creates none.
            base._Load();

            //Hacemos una select "global" a fin de rellenar todos los columnas de golpe
            String lcNombreEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.nombre"), "c.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("p.nombre"), "p.nombre", DB.SQLNvl("cue.nombre", "space(120)")));
            String lcCifEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.cif"), "c.cif", DB.SQLIif(DB.SQLNotNullNotEmpty("p.cif"), "p.cif", DB.SQLNvl("cue.cif", "space(15)")));
            String lcDireccionEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.direccion"), "c.direccion", DB.SQLIif(DB.SQLNotNullNotEmpty("p.direccion"), "p.direccion", DB.SQLNvl("cue.direccion", "space(80)")));
            String lcCodpostEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.codpost"), "c.codpost", DB.SQLIif(DB.SQLNotNullNotEmpty("p.codpost"), "p.codpost", DB.SQLNvl("cue.codpost", "space(10)")));
            String lcPoblacionEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.poblacion"), "c.poblacion", DB.SQLIif(DB.SQLNotNullNotEmpty("p.poblacion"), "p.poblacion", DB.SQLNvl("cue.poblacion", "space(130)")));
            String lcProvinciapEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.provincia"), "c.provincia", DB.SQLIif(DB.SQLNotNullNotEmpty("p.provincia"), "p.provincia", DB.SQLNvl("cue.provincia", "space(130)")));
            String lcTelefonoEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("tlfcli.telefono"), "tlfcli.telefono", DB.SQLIif(DB.SQLNotNullNotEmpty("tlfpro.telefono"), "tlfpro.telefono", DB.SQLNvl("cue.telefono", "space(15)")));
            String lcEmailEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.email"), "c.email", DB.SQLIif(DB.SQLNotNullNotEmpty("p.email"), "p.email", DB.SQLNvl("cue.email", "space(150)")));
            // The invoice email comes only from the client row, defaulting to spaces. The leave
            // date further down also comes only from clients and yields SQL null when absent.
            String lcEmailfEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.email_f"), "c.email_f", "space(150)");
            String lcPaisEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("paiscli.nombre"), "paiscli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("paispro.nombre"), "paispro.nombre", DB.SQLNvl("paiscue.nombre", "space(30)")));
            String lcFormaPagoEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("fpagocli.nombre"), "fpagocli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("fpagopro.nombre"), "fpagopro.nombre", DB.SQLNvl("fpagocue.nombre", "space(50)")));
            String lcTipoIvaEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("tivacli.nombre"), "tivacli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("tivapro.nombre"), "tivapro.nombre", "space(30)"));
            String lcBancoNombre = DB.SQLIif(DB.SQLNotNullNotEmpty("bancocli.nombre"), "bancocli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("bancopro.nombre"), "bancopro.nombre", DB.SQLNvl("bancocue.nombre", "space(120)")));
            String lcFechaBaja = DB.SQLIif(DB.SQLNotNullNotEmpty("c.fecha_baj"), "c.fecha_baj", "null");
            // One grouped query fetches details for every stored recipient at once, instead of one
            // query per row. Grouping by dest.clave with MAX per column yields one row per stored
            // key. The where clause is the per-parent filter built above.
            DB.SQLExec("SELECT LEFT(dest.clave," + liLenCuenta.ToString().Trim() + ") as codigo, MAX(" + lcNombreEmpresa + ") as nombre, MAX(" + lcCifEmpresa + ") as cif, " +
                                "MAX(" + lcDireccionEmpresa + ") as direccion, MAX(" + lcCodpostEmpresa + ") as codpost, MAX(" + lcPoblacionEmpresa + ") as poblacion, MAX(" +
                                lcProvinciapEmpresa + ") as provincia, MAX(" + lcTelefonoEmpresa + ") as telefono, MAX(" +
                                lcEmailEmpresa + ") as email, MAX(" + lcEmailfEmpresa + ") as emailf, " +
                                "MAX(" + lcPaisEmpresa + ") as paisnombre, MAX(" + lcFormaPagoEmpresa + ") as formapagonombre, MAX(" + lcTipoIvaEmpresa + ") as tipoivanombre, MAX(" +
                                lcBancoNombre + ") as banconombre, MAX(" + lcFechaBaja + ") as fechabaja " +
                                "from " + DB.SQLDatabase("gestion", _Tabla) + " dest " +
                                "left join " + DB.SQLDatabase("gestion", "clientes") + " c on c.codigo=left(dest.clave," + liLenCuenta.ToString().Trim() + ") " +
                                "left join " + DB.SQLDatabase("gestion", "proveed") + " p on p.codigo=left(dest.clave," + liLenCuenta.ToString().Trim() + ") " +
                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " cue on cue.codigo=left(dest.clave," + liLenCuenta.ToString().Trim() + ") " +
                                "left join " + DB.SQLDatabase("gestion", "contlf_cli") + " tlfcli on tlfcli.cliente=c.codigo and tlfcli.predet=" + DB.SQLTrue() + " " +
                                "left join " + DB.SQLDatabase("gestion", "contlf_pro") + " tlfpro on tlfpro.proveedor=p.codigo and tlfpro.predet=" + DB.SQLTrue() + " " +
                                "left join " + DB.SQLDatabase("comunes", "paises") + " paiscli on paiscli.codigo=c.pais " +
                                "left join " + DB.SQLDatabase("comunes", "paises") + " paispro on paispro.codigo=p.pais " +
                                "left join " + DB.SQLDatabase("comunes", "paises") + " paiscue on paiscue.codigo=cue.pais " +
                                "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagocli on fpagocli.codigo=c.fpag " +
                                "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagopro on fpagopro.codigo=p.fpag " +
                                "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagocue on fpagocue.codigo=cue.fpag " +
                                "left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tivacli on tivacli.codigo=c.tipo_iva " +
                                "left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tivapro on tivapro.codigo=p.tipo_iva " +
                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancocli on bancocli.codigo=c.banco_prev " +
                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancopro on bancopro.codigo=p.banco " +
                                "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancocue on bancocue.codigo=cue.banco_prev " +
                                "where " + lcWhereFiltro + " group by dest.clave", ref loDt);
            String lcCodigoCuenta = "";
            // Each loaded item is matched in memory to a query row by its trimmed code. Items with
            // no matching row keep the values the base load gave them.
            foreach (DestinatarioCuenta item in _Items)
            {
                lcCodigoCuenta = item._Codigo.Trim();
                var dr = loDt.Select("codigo='" + lcCodigoCuenta + "'");
                // When several rows share a code, only the first is used.
                if (dr.Count() > 0)
                {
                    item._Nombre = Convert.ToString(dr[0]["nombre"]);
                    item._Cif = Convert.ToString(dr[0]["cif"]);
                    item._Direccion = Convert.ToString(dr[0]["direccion"]);
                    item._CodPos = Convert.ToString(dr[0]["codpost"]);
                    item._Poblacion = Convert.ToString(dr[0]["poblacion"]);
                    item._Provincia = Convert.ToString(dr[0]["provincia"]);
                    item._PaisNombre = Convert.ToString(dr[0]["paisnombre"]);
                    item._Email = Convert.ToString(dr[0]["email"]);
                    item._EmailFactura = Convert.ToString(dr[0]["emailf"]);
                    item._Telefono = Convert.ToString(dr[0]["telefono"]);
                    item._BancoNombre = Convert.ToString(dr[0]["banconombre"]);
                    item._FormaPagoNombre = Convert.ToString(dr[0]["formapagonombre"]);
                    item._TipoIvaNombre = Convert.ToString(dr[0]["tipoivanombre"]);

                    // A null leave date maps to a null _FechaBaja rather than a default DateTime;
                    // any other value is converted to a date.
                    if (dr[0]["fechabaja"] == DBNull.Value)
                    {
                        item._FechaBaja = null;
                    }
                    else
                    {
                        item._FechaBaja = Convert.ToDateTime(dr[0]["fechabaja"]);
                    }
                }
            }
            // The lookup table is disposed once all items are filled, and only then is the loading
            // flag cleared.
            FUNCTIONS._DisposeDatatable(loDt);
            _bIsLoading = false;
        }
        #endregion

        #region Propiedades
        #endregion

        #region Clases anidadas
        /// <summary>
        /// One recipient row for an account code: the base row plus the display-only detail values
        /// filled by the lookups in this file.
        /// </summary>
        public class DestinatarioCuenta : DestinatariosBase<DestinatariosCuentas.DestinatarioCuenta>.DestinatarioBase
        {
            /// <summary>
            /// Text details start as empty strings and the leave date as null, so a new row shows
            /// blanks until a lookup fills it.
            /// </summary>
            private String _cPaisNombre = "";
            private String _cBancoNombre = "";
            private String _cFormaPagoNombre = "";
            private String _cTipoIvaNombre = "";
            private DateTime? _dFechaBaja = null;

            public String _PaisNombre { get => _cPaisNombre; set => _cPaisNombre = value; }
            public String _BancoNombre { get => _cBancoNombre; set => _cBancoNombre = value; }
            public String _FormaPagoNombre { get => _cFormaPagoNombre; set => _cFormaPagoNombre = value; }
            public String _TipoIvaNombre { get => _cTipoIvaNombre; set => _cTipoIvaNombre = value; }
            public DateTime? _FechaBaja { get => _dFechaBaja; set => _dFechaBaja = value; }

            /// <summary>
            /// The parent is stored typed as DestinatariosCuentas; assigning an object of any other
            /// type throws an InvalidCastException from the cast.
            /// </summary>
            public override Object _Parent { get => loParent; set => loParent = (DestinatariosCuentas)value; }

            public DestinatarioCuenta()
            { }

            /// <summary>
            /// Builds a new item by copying the base fields (company, entity code, line, code,
            /// name, CIF, address parts, email, phone) plus country, payment, bank and tax-type
            /// names. The leave date is not among the copied fields, so a clone starts with
            /// _FechaBaja null.
            /// </summary>
            public DestinatariosCuentas.DestinatarioCuenta _Clonar()
            {
                DestinatariosCuentas.DestinatarioCuenta loDestinoClonado = new DestinatariosCuentas.DestinatarioCuenta
                {
                    _cEmpresa = _cEmpresa,
                    _cCodigoEntidad = _cCodigoEntidad,
                    _nLinea = _nLinea,
                    _cCodigo = _cCodigo,
                    _cNombre = _cNombre,
                    _cCif = _cCif,
                    _cDireccion = _cDireccion,
                    _cCodPos = _cCodPos,
                    _cPoblacion = _cPoblacion,
                    _cProvincia = _cProvincia,
                    _cPaisNombre = _cPaisNombre,
                    _cEmail = _cEmail,
                    _cTelefono = _cTelefono,
                    _cFormaPagoNombre = _cFormaPagoNombre,
                    _cBancoNombre = _cBancoNombre,
                    _cTipoIvaNombre = _cTipoIvaNombre,
                };
                return loDestinoClonado;
            }

            /// <summary>
            /// Refreshes this row's details after its code is set, using the same field fallbacks
            /// as the parent's _Load but for one code. Then, under a communication, it recomputes
            /// _Destino according to the communication's send type and destination.
            /// </summary>
            protected override void rellenarRestoCampos()
            {
                Int32 liLenCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                String lcCodigoCampo = _Codigo.Trim();
                //Nos aseguramos que tenemos los ceros necesarios para completar el código de la cuenta
                lcCodigoCampo = FUNCTIONS._Punto_Por_Ceros(lcCodigoCampo, 0);
                // Codes longer than the account length are cut to it, e.g. with length 10
                // "43000000012" becomes "4300000001". Shorter codes are passed on unchanged after
                // the zero completion above.
                if (lcCodigoCampo.Length >= liLenCuenta)
                {
                    lcCodigoCampo = lcCodigoCampo.Substring(0, liLenCuenta);
                }

                // The table receives at most one grouped row for the single code.
                DataTable loDt = new DataTable();

                //Hacemos una select "global" a fin de rellenar todos los columnas de golpe
                String lcNombreEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.nombre"), "c.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("p.nombre"), "p.nombre", DB.SQLNvl("cue.nombre", "space(120)")));
                String lcCifEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.cif"), "c.cif", DB.SQLIif(DB.SQLNotNullNotEmpty("p.cif"), "p.cif", DB.SQLNvl("cue.cif", "space(15)")));
                String lcDireccionEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.direccion"), "c.direccion", DB.SQLIif(DB.SQLNotNullNotEmpty("p.direccion"), "p.direccion", DB.SQLNvl("cue.direccion", "space(80)")));
                String lcCodpostEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.codpost"), "c.codpost", DB.SQLIif(DB.SQLNotNullNotEmpty("p.codpost"), "p.codpost", DB.SQLNvl("cue.codpost", "space(10)")));
                String lcPoblacionEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.poblacion"), "c.poblacion", DB.SQLIif(DB.SQLNotNullNotEmpty("p.poblacion"), "p.poblacion", DB.SQLNvl("cue.poblacion", "space(130)")));
                String lcProvinciapEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.provincia"), "c.provincia", DB.SQLIif(DB.SQLNotNullNotEmpty("p.provincia"), "p.provincia", DB.SQLNvl("cue.provincia", "space(130)")));
                String lcTelefonoEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("tlfcli.telefono"), "tlfcli.telefono", DB.SQLIif(DB.SQLNotNullNotEmpty("tlfpro.telefono"), "tlfpro.telefono", DB.SQLNvl("cue.telefono", "space(15)")));
                String lcEmailEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.email"), "c.email", DB.SQLIif(DB.SQLNotNullNotEmpty("p.email"), "p.email", DB.SQLNvl("cue.email", "space(150)")));
                String lcEmailfEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("c.email_f"), "c.email_f", "space(150)");
                String lcPaisEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("paiscli.nombre"), "paiscli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("paispro.nombre"), "paispro.nombre", DB.SQLNvl("paiscue.nombre", "space(30)")));
                String lcFormaPagoEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("fpagocli.nombre"), "fpagocli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("fpagopro.nombre"), "fpagopro.nombre", DB.SQLNvl("fpagocue.nombre", "space(50)")));
                String lcTipoIvaEmpresa = DB.SQLIif(DB.SQLNotNullNotEmpty("tivacli.nombre"), "tivacli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("tivapro.nombre"), "tivapro.nombre", "space(30)"));
                String lcBancoNombre = DB.SQLIif(DB.SQLNotNullNotEmpty("bancocli.nombre"), "bancocli.nombre", DB.SQLIif(DB.SQLNotNullNotEmpty("bancopro.nombre"), "bancopro.nombre", DB.SQLNvl("bancocue.nombre", "space(120)")));
                String lcFechaBaja = DB.SQLIif(DB.SQLNotNullNotEmpty("c.fecha_baj"), "c.fecha_baj", "null");
                // The code is wrapped in a one-row derived table (dg), so the left joins return a
                // row even when no client, supplier or account matches. In that case the text
                // columns come back as their space defaults and the leave date as null. Grouping
                // by dg.clave with MAX keeps it to one row when the joins repeat.
                DB.SQLExec("SELECT dg.clave as codigo, MAX(" + lcNombreEmpresa + ") as nombre, MAX(" + lcCifEmpresa + ") as cif, " +
                                    "MAX(" + lcDireccionEmpresa + ") as direccion, MAX(" + lcCodpostEmpresa + ") as codpost, MAX(" + lcPoblacionEmpresa + ") as poblacion, MAX(" +
                                    lcProvinciapEmpresa + ") as provincia, MAX(" + lcTelefonoEmpresa + ") as telefono, MAX(" +
                                    lcEmailEmpresa + ") as email, MAX(" + lcEmailfEmpresa + ") as emailf, " +
                                    "MAX(" + lcPaisEmpresa + ") as paisnombre, MAX(" + lcFormaPagoEmpresa + ") as formapagonombre, MAX(" + lcTipoIvaEmpresa + ") as tipoivanombre, MAX(" +
                                    lcBancoNombre + ") as banconombre, MAX(" + lcFechaBaja + ") as fechabaja " +
                                    "from (select " + DB.SQLString(lcCodigoCampo) + " as clave) dg " +
                                    "left join " + DB.SQLDatabase("gestion", "clientes") + " c on c.codigo=left(dg.clave," + liLenCuenta.ToString().Trim() + ") " +
                                    "left join " + DB.SQLDatabase("gestion", "proveed") + " p on p.codigo=left(dg.clave," + liLenCuenta.ToString().Trim() + ") " +
                                    "left join " + DB.SQLDatabase("gestion", "cuentas") + " cue on cue.codigo=left(dg.clave," + liLenCuenta.ToString().Trim() + ") " +
                                    "left join " + DB.SQLDatabase("gestion", "contlf_cli") + " tlfcli on tlfcli.cliente=c.codigo and tlfcli.predet=" + DB.SQLTrue() + " " +
                                    "left join " + DB.SQLDatabase("gestion", "contlf_pro") + " tlfpro on tlfpro.proveedor=p.codigo and tlfpro.predet=" + DB.SQLTrue() + " " +
                                    "left join " + DB.SQLDatabase("comunes", "paises") + " paiscli on paiscli.codigo=c.pais " +
                                    "left join " + DB.SQLDatabase("comunes", "paises") + " paispro on paispro.codigo=p.pais " +
                                    "left join " + DB.SQLDatabase("comunes", "paises") + " paiscue on paiscue.codigo=cue.pais " +
                                    "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagocli on fpagocli.codigo=c.fpag " +
                                    "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagopro on fpagopro.codigo=p.fpag " +
                                    "left join " + DB.SQLDatabase("gestion", "fpag") + " fpagocue on fpagocue.codigo=cue.fpag " +
                                    "left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tivacli on tivacli.codigo=c.tipo_iva " +
                                    "left join " + DB.SQLDatabase("gestion", "tipo_iva") + " tivapro on tivapro.codigo=p.tipo_iva " +
                                    "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancocli on bancocli.codigo=c.banco_prev " +
                                    "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancopro on bancopro.codigo=p.banco " +
                                    "left join " + DB.SQLDatabase("gestion", "cuentas") + " bancocue on bancocue.codigo=cue.banco_prev " +
                                    "where dg.clave=" + DB.SQLString(lcCodigoCampo) + " group by dg.clave", ref loDt);

                // Only when the query returned a row are the details overwritten. Otherwise the
                // current values stay, and the destination logic below uses empty strings.
                if (loDt.Rows.Count > 0)
                {
                    this._Nombre = Convert.ToString(loDt.Rows[0]["nombre"]);
                    this._Cif = Convert.ToString(loDt.Rows[0]["cif"]);
                    this._Direccion = Convert.ToString(loDt.Rows[0]["direccion"]);
                    this._CodPos = Convert.ToString(loDt.Rows[0]["codpost"]);
                    this._Poblacion = Convert.ToString(loDt.Rows[0]["poblacion"]);
                    this._Provincia = Convert.ToString(loDt.Rows[0]["provincia"]);
                    this._PaisNombre = Convert.ToString(loDt.Rows[0]["paisnombre"]);
                    this._Email = Convert.ToString(loDt.Rows[0]["email"]);
                    this._EmailFactura = Convert.ToString(loDt.Rows[0]["emailf"]);
                    this._Telefono = Convert.ToString(loDt.Rows[0]["telefono"]);
                    this._BancoNombre = Convert.ToString(loDt.Rows[0]["banconombre"]);
                    this._FormaPagoNombre = Convert.ToString(loDt.Rows[0]["formapagonombre"]);
                    this._TipoIvaNombre = Convert.ToString(loDt.Rows[0]["tipoivanombre"]);

                    // Same null handling as in _Load: DBNull gives a null leave date, anything
                    // else is converted.
                    if (loDt.Rows[0]["fechabaja"] == DBNull.Value)
                    {
                        _FechaBaja = null;
                    }
                    else
                    {
                        _FechaBaja = Convert.ToDateTime(loDt.Rows[0]["fechabaja"]);
                    }

                }

                //Volvemos a repartir el _Destino
                DestinatariosCuentas loDestinatarios = (DestinatariosCuentas)this._Parent;
                // The destination is only recomputed when the parent list has a main entity.
                // Without one, the row keeps whatever _Destino it had.
                if (loDestinatarios._ewMantePrincipal != null)
                {
                    // The main entity must implement IEntidadConDestinatarios, and when it reports
                    // Comunicado it must also be a Comunicados instance; otherwise these casts
                    // throw.
                    IEntidadConDestinatarios loIEntidadConDestinatarios = (IEntidadConDestinatarios)loDestinatarios._ewMantePrincipal;
                    if (loIEntidadConDestinatarios._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                    {
                        Comunicados loComunicados = (Comunicados)loIEntidadConDestinatarios;
                        // Send types other than EMail and Impreso fall to the default case and
                        // leave _Destino untouched.
                        switch (loComunicados._TipoEnvio)
                        {
                            case TipoEnvioComunicados.EMail:
                                // With plain email delivery, the destination is the looked-up
                                // email (empty when there was no row), and _Email is set to the
                                // same value so both columns agree.
                                if (loComunicados._DestinoEnvio1 == (Int32)DestinosEnvios.Email)
                                {
                                    this._Destino = loDt.Rows.Count > 0 ? Convert.ToString(loDt.Rows[0]["email"]) : "";
                                    this._Email = this._Destino;
                                }
                                else if (loComunicados._DestinoEnvio1 == (Int32)DestinosEnvios.EmailPorCargo &&
                                            !String.IsNullOrWhiteSpace(loComunicados._DestinoEnvio2))
                                {
                                    // With email-by-role delivery and a non-blank role in
                                    // _DestinoEnvio2, filling is delegated to the communication's
                                    // recipient maintenance, passing this row and its code. _Email
                                    // is then copied from whatever _Destino that call left.
                                    loComunicados._ManteTRelDestinatarios._RellenarColumnaEmailPorCargo(loComunicados._DestinoEnvio2, false, this, this._Codigo);
                                    this._Email = this._Destino;
                                }
                                else
                                {
                                    // Any other email destination, or a blank role, clears the
                                    // destination.
                                    this._Destino = "";
                                }
                                break;
                            case TipoEnvioComunicados.Impreso:
                                // With postal delivery the destination is the address parts joined
                                // by single spaces after trimming each. For example, "C/ Mayor 1",
                                // "28001", "Madrid", "Madrid" gives "C/ Mayor 1 28001 Madrid
                                // Madrid". With no row it stays empty.
                                if (loComunicados._DestinoEnvio1 == (Int32)DestinosEnvios.Postal)
                                {
                                    String lcDireccionCompleta = "";
                                    if (loDt.Rows.Count > 0)
                                    {
                                        lcDireccionCompleta = Convert.ToString(loDt.Rows[0]["direccion"]).Trim() + " " + Convert.ToString(loDt.Rows[0]["codpost"]).Trim() + " " +
                                                                Convert.ToString(loDt.Rows[0]["poblacion"]).Trim() + " " + Convert.ToString(loDt.Rows[0]["provincia"]).Trim();
                                    }
                                    this._Destino = lcDireccionCompleta;
                                }
                                else if (loComunicados._DestinoEnvio1 == (Int32)DestinosEnvios.PostalPorTipo &&
                                            !String.IsNullOrWhiteSpace(loComunicados._DestinoEnvio2))
                                {
                                    // With postal-by-type delivery and a non-blank type in
                                    // _DestinoEnvio2, filling the postal address is delegated to
                                    // the recipient maintenance for this row and code.
                                    loComunicados._ManteTRelDestinatarios._RellenarColumnaDirPostalPorTipo(loComunicados._DestinoEnvio2, false, this, this._Codigo);
                                }
                                else
                                {
                                    // Any other printed destination, or a blank address type,
                                    // clears the destination.
                                    this._Destino = "";
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                
                
                // The lookup table is disposed only at the end, because the destination logic
                // above still reads its first row.
                FUNCTIONS._DisposeDatatable(loDt);
            }
        }
        #endregion
    }
}
