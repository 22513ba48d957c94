/*
 * Manages the list of salesperson recipients attached to a communication or a recipient group.
 * Each line is keyed by a salesperson code and enriched from the gestion vendedor table and the
 * shared country table. It follows the same flow as the user recipients: the collection builds
 * columns and their order, loads stored keys and fills all lines from one joined query, and each
 * line can refresh itself from its own code. Codes are cut to the vendedor field length from the
 * global length dictionary, and lines also carry the salesperson's company name and commission
 * percentage.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class DestinatariosVendedores : DestinatariosBase<DestinatariosVendedores.DestinatarioVendedor>, IManteTRelDestinatarios
    {
        public DestinatariosVendedores(TipoParentDestinatarios toTipoParentDestinatarios) : base(toTipoParentDestinatarios) { }

        public DestinatariosVendedores(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo) : base(toTipoParentDestinatarios, tcCodigo)
        {
            // Same key rule as the user recipients. A communication takes the current company; a
            // group uses its own code for both company and entity keys.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                _Claves._Empresa._Valor = _lcEmpresa;
            else
                _Claves._Empresa._Valor = tcCodigo;
            _Claves._CodigoEntidad._Valor = tcCodigo;
        }
        protected override void CrearEstructura()
        {
            base.CrearEstructura();

            ewCampoTRel laCampo;
            // The key column maps to Clave and must exist as Codigo in Gestion.Vendedor. Duplicate
            // codes across lines are rejected.
            laCampo = base._AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Vendedor", gridColumnsTypes.Texto, null, decimal.Zero);
            laCampo._Validar_Dato_BaseDatos = "Gestion";
            laCampo._Validar_Dato_Tabla = "Vendedor";
            laCampo._Validar_Dato_Clave = "Codigo";
            laCampo._Validar_Dato_Campos = "Nombre";
            laCampo._Validar_Asignar_Cargando = false;
            laCampo._Validar_Dato_CampoTRel_Asignar = "";
            laCampo._Error_Validar_Dato = "El código de vendedor indicado no existe.";
            laCampo._PermiteDuplicados = false;
            laCampo._Error_Duplicados = "El código de vendedor indicado ya existe.";
            // Uses the dedicated salesperson browser with multiple selection. Unlike the user
            // list, no filter condition is set here.
            laCampo._Browser = new btBrowVendedor();
            if (_TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
                laCampo._Browser._Tooltip = "Acceder a la consulta de vendedores";
            else
                laCampo._Browser._Tooltip = "Acceder a la consulta de vendedores o a la consulta de grupos de destinatarios vendedores";
            laCampo._Browser._Seleccion_Multiple = true;
            laCampo._Mante = new btMante();
            laCampo._Mante._NombreManteNet = "VENDEDOR";
            laCampo._Mante._Tooltip = "Acceder al mantenimiento de vendedores";

            // Three display-only columns. The commission column is numeric, formatted with the
            // wc_tpc mask and sized 7.
            laCampo = base._AddCampoTRel("_PaisNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "País", gridColumnsTypes.Texto, null, 20);
            laCampo = base._AddCampoTRel("_EmpresaNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Empresa", gridColumnsTypes.Texto, null, 20);
            laCampo = base._AddCampoTRel("_PrcComision", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "% Comisión", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_tpc), 7);

            // Same ordering rule as for users, on 14 names. A communication inserts _Destino at
            // index 2 and appends _FechaEnvio, giving 16 names that end in _EmpresaNombre,
            // _PrcComision, _FechaEnvio.
            List<string> laOrdenProps = new List<string>() { "_CodigoEntidad", "_Linea", "_Codigo", "_Nombre", "_Cif", "_Direccion",
                                                            "_CodPos", "_Poblacion", "_Provincia", "_PaisNombre", "_Email", "_Telefono", "_EmpresaNombre", "_PrcComision" };
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                //Se añade el campo _Destino en las listas de campos y orden de campos.
                List<string> lasPropCampoDestino = new List<string>() { "_Destino" };
                laOrdenProps.InsertRange(2, lasPropCampoDestino);
                //Se añade el campo _FechaEnvio en las listas de campos y orden de campos.
                List<string> lasPropCampoFechaEnvio = new List<string>() { "_FechaEnvio" };
                laOrdenProps.InsertRange(laOrdenProps.Count, lasPropCampoFechaEnvio);
            }

            ordenarPropiedades(laOrdenProps);

            // The cif column holds the salesperson's dni in both queries, so its title becomes
            // DNI.
            if (_ListDefCampos.TryGetValue("_Cif", out ewCampoTRel laCampoCif))
                laCampoCif._Titulo = "DNI";
        }

        public override void _Load()
        {
            _bIsLoading = true;
            DataTable dt = new DataTable();
            // Field length for salesperson codes. Both the returned codigo and the join use only
            // the first lnLen characters of dest.clave.
            int lnLen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_vendedor));
            string lcCodigo = _ewMantePrincipal._Codigo;
            string lcWhere = "";
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _Claves._Empresa._Valor = _lcEmpresa;
                lcWhere = " dest.empresa=" + DB.SQLString(_lcEmpresa) + " and dest.codigo=" + DB.SQLString(lcCodigo) + " ";
            }
            else
            {
                _Claves._Empresa._Valor = lcCodigo;
                lcWhere = " dest.codigo=" + DB.SQLString(lcCodigo) + " ";
            }
            _Claves._CodigoEntidad._Valor = lcCodigo;

            base._Load();

            try
            {
                // A telefon equal to a single space falls back to mobil. Commission defaults to
                // 0.0 when null, so the Convert.ToDecimal below always receives a number.
                DB.SQLExec("SELECT LEFT(dest.clave," + lnLen.ToString().Trim() + ") as codigo, " + DB.SQLNvl("v.nombre", "SPACE(50)") + " as nombre, " +
                DB.SQLNvl("v.dni", "SPACE(15)") + " as cif, " + DB.SQLNvl("v.direccion", "SPACE(50)") + " as direccion, " + DB.SQLNvl("v.codpost", "SPACE(10)") + " as codpost, " +
                DB.SQLNvl("v.poblacion", "SPACE(30)") + " as poblacion, " + DB.SQLNvl("v.provincia", "SPACE(30)") + " as provincia, " + DB.SQLNvl("v.email", "SPACE(150)") + " as email, " +
                DB.SQLNvl(DB.SQLIif("v.telefon!=' '", "v.telefon", "v.mobil"), "SPACE(15)") + " as telefono, " + DB.SQLNvl("p.nombre", "SPACE(30)") + " as paisnombre, " +
                DB.SQLNvl("v.empresa", "SPACE(30)") + " as empresanombre, " + DB.SQLNvl("v.comision", "0.0") + " as prccomision" +
                " from " + DB.SQLDatabase("gestion", _Tabla) + " dest left join " + DB.SQLDatabase("gestion", "vendedor") + " v on v.codigo=left(dest.clave," + lnLen.ToString().Trim() + ") left join " + DB.SQLDatabase("comunes", "paises") + " p on p.codigo=v.pais where " + lcWhere, ref dt);

                string lcClave = "";
                // Lines are matched by trimmed code against the truncated codigo; only the first
                // matching row is copied.
                foreach (DestinatarioVendedor loRegistro in this._Items)
                {
                    lcClave = loRegistro._Codigo.Trim();
                    DataRow[] laContenedor = dt.Select("codigo='" + lcClave + "'");
                    if (laContenedor.Count() > 0)
                    {
                        loRegistro._Nombre = Convert.ToString(laContenedor[0]["nombre"]);
                        loRegistro._Cif = Convert.ToString(laContenedor[0]["cif"]);
                        loRegistro._Direccion = Convert.ToString(laContenedor[0]["direccion"]);
                        loRegistro._CodPos = Convert.ToString(laContenedor[0]["codpost"]);
                        loRegistro._Poblacion = Convert.ToString(laContenedor[0]["poblacion"]);
                        loRegistro._Provincia = Convert.ToString(laContenedor[0]["provincia"]);
                        loRegistro._Email = Convert.ToString(laContenedor[0]["email"]);
                        loRegistro._Telefono = Convert.ToString(laContenedor[0]["telefono"]);
                        loRegistro._PaisNombre = Convert.ToString(laContenedor[0]["paisnombre"]);
                        loRegistro._EmpresaNombre = Convert.ToString(laContenedor[0]["empresanombre"]);
                        loRegistro._PrcComision = Convert.ToDecimal(laContenedor[0]["prccomision"]);
                    }
                }
            }
            catch
            {
            }

            // Runs after the try, so the table is released and the flag cleared even when the
            // query throws.
            FUNCTIONS._DisposeDatatable(dt);
            _bIsLoading = false;
        }

        /// <summary>
        /// One salesperson recipient line, adding country name, company name and commission
        /// percentage to the base fields.
        /// </summary>
        public class DestinatarioVendedor : DestinatarioBase
        {

            private string _cPaisNombre = "";
            public string _PaisNombre { get { return _cPaisNombre; } set { _cPaisNombre = value; } }

            private string _cEmpresaNombre = "";
            public string _EmpresaNombre { get { return _cEmpresaNombre; } set { _cEmpresaNombre = value; } }

            private decimal _nPrcComision = 0.0M;
            public decimal _PrcComision { get { return _nPrcComision; } set { _nPrcComision = value; } }

            /// <summary>
            /// The setter casts to DestinatariosVendedores, so a non-null value of another type
            /// throws InvalidCastException. The cast back in rellenarRestoCampos relies on this.
            /// </summary>
            public override object _Parent
            {
                get
                {
                    return loParent;
                }

                set
                {
                    loParent = (DestinatariosVendedores)value;
                }
            }

            #region Constructor
            public DestinatarioVendedor() { }
            #endregion

            #region Metodos
            /// <summary>
            /// Copies key and display values, including company name and commission, straight into
            /// backing fields. The parent is not assigned on the copy.
            /// </summary>
            public DestinatarioVendedor _Clonar()
            {
                return new DestinatarioVendedor()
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
                    _cEmpresaNombre = _cEmpresaNombre,
                    _nPrcComision = _nPrcComision
                };
            }
            protected override void rellenarRestoCampos()
            {
                int lnLen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_vendedor));
                // The code is trimmed, cut to lnLen, then left-padded with zeros when it is
                // shorter and not blank. With lnLen 4, "7" becomes "0007", "123456" becomes
                // "1234", and "" stays "". Only the query uses the normalized key; _Codigo is not
                // changed.
                string lcClave = _Codigo.Trim();
                if (lcClave.Length >= lnLen)
                    lcClave = lcClave.Substring(0, lnLen);
                if (!string.IsNullOrWhiteSpace(lcClave) && lcClave.Length < lnLen)
                    lcClave = lcClave.Trim().PadLeft(lnLen, '0');

                DataTable dt = new DataTable();
                // Most columns here are not wrapped in SQLNvl, so a NULL comes back as DBNull,
                // which Convert.ToString turns into an empty string. Commission is still defaulted
                // so Convert.ToDecimal gets a number.
                DB.SQLExec("SELECT v.codigo as codigo, v.nombre as nombre, v.dni as cif, v.direccion as direccion, v.codpost as codpost, " +
                 "v.poblacion as poblacion, v.provincia as provincia, v.email as email, " + DB.SQLNvl(DB.SQLIif("v.telefon!=' '", "v.telefon", "v.mobil"), "SPACE(15)") + " as telefono, " +
                 DB.SQLNvl("p.nombre", "SPACE(30)") + " as paisnombre, " + DB.SQLNvl("v.empresa", "SPACE(30)") + " as empresanombre, " + DB.SQLNvl("v.comision", "0.0") + " as prccomision" +
                 " from " + DB.SQLDatabase("gestion", "vendedor") + " v left join " + DB.SQLDatabase("comunes", "paises") + " p on p.codigo=v.pais where v.codigo=" + DB.SQLString(lcClave), ref dt);

                if (dt.Rows.Count > 0)
                {
                    _Nombre = Convert.ToString(dt.Rows[0]["nombre"]);
                    _Cif = Convert.ToString(dt.Rows[0]["cif"]);
                    _Direccion = Convert.ToString(dt.Rows[0]["direccion"]);
                    _CodPos = Convert.ToString(dt.Rows[0]["codpost"]);
                    _Poblacion = Convert.ToString(dt.Rows[0]["poblacion"]);
                    _Provincia = Convert.ToString(dt.Rows[0]["provincia"]);
                    _Email = Convert.ToString(dt.Rows[0]["email"]);
                    _Telefono = Convert.ToString(dt.Rows[0]["telefono"]);
                    _PaisNombre = Convert.ToString(dt.Rows[0]["paisnombre"]);
                    _EmpresaNombre = Convert.ToString(dt.Rows[0]["empresanombre"]);
                    _PrcComision = Convert.ToDecimal(dt.Rows[0]["prccomision"]);
                }

                /*****************************/
                /*Caso de ser un comunicado  */
                /*****************************/
                DestinatariosVendedores loDest = (DestinatariosVendedores)_Parent;
                // _Destino is derived only when the parent has a main entity that is a
                // communication.
                if (loDest._ewMantePrincipal != null)
                {
                    IEntidadConDestinatarios loEntidad = (IEntidadConDestinatarios)loDest._ewMantePrincipal;
                    if (loEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                    {
                        Comunicados loComunicado = (Comunicados)loEntidad;
                        switch (loComunicado._TipoEnvio)
                        {
                            //EMail campo destino.
                            case TipoEnvioComunicados.EMail:
                                // For e-mail with _DestinoEnvio1 equal to 2, the salesperson's
                                // e-mail becomes both _Destino and _Email, or both become empty
                                // when no row was found. Any other value empties _Destino.
                                if (loComunicado._DestinoEnvio1 == 2)
                                {
                                    _Destino = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["email"]) : "";
                                    _Email = _Destino;
                                }
                                else
                                    _Destino = "";
                                break;
                            //Impreso campo destino
                            case TipoEnvioComunicados.Impreso:
                                if (loComunicado._DestinoEnvio1 == 2)
                                {
                                    string lcDestino = "";
                                    // The trimmed address, postal code, town and province are
                                    // joined with single spaces. Empty parts still leave their
                                    // separator.
                                    if (dt.Rows.Count > 0)
                                        lcDestino = Convert.ToString(dt.Rows[0]["direccion"]).Trim() + " " + Convert.ToString(dt.Rows[0]["codpost"]).Trim() + " " + Convert.ToString(dt.Rows[0]["poblacion"]).Trim() + " " + Convert.ToString(dt.Rows[0]["provincia"]).Trim();
                                    _Destino = lcDestino;
                                }
                                else
                                    _Destino = "";
                                break;
                            // Other send types leave _Destino unchanged.
                            default:
                                break;
                        }
                    }
                }
                FUNCTIONS._DisposeDatatable(dt);
            }
            #endregion
        }
    }
}
