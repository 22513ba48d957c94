/*
 * Manages the list of user recipients attached either to a communication or to a recipient group.
 * Each line is keyed by a user code and enriched with name, address, e-mail, phone and country
 * from the shared user and country tables. The collection defines the grid columns and their
 * order. On load it sets the keys from the main entity and fills every loaded line from one joined
 * query. A single line can refresh itself through rellenarRestoCampos, which queries only its own
 * code and, under a communication, also derives _Destino from the communication's send type.
 */
using brinoria.ewbase;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class DestinatariosUsuarios : DestinatariosBase<DestinatariosUsuarios.DestinatarioUsuario>, IManteTRelDestinatarios
    {
        public DestinatariosUsuarios(TipoParentDestinatarios toTipoParentDestinatarios) : base(toTipoParentDestinatarios) { }

        public DestinatariosUsuarios(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo) : base(toTipoParentDestinatarios, tcCodigo)
        {
            // For a communication the company key is the current company (_lcEmpresa); for a group
            // the entity code doubles as the company key, so group "G01" gives Empresa "G01" and
            // CodigoEntidad "G01". _Load repeats the same choice, so both places must stay in
            // step.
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
            // The editable key column maps to the Clave field. The value entered must exist as
            // Codigo in comunes.Usuarios, and a code already used on another line is rejected with
            // the duplicate message.
            laCampo = base._AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Usuario", gridColumnsTypes.Texto, null, decimal.Zero);
            laCampo._Validar_Dato_BaseDatos = "comunes";
            laCampo._Validar_Dato_Tabla = "Usuarios";
            laCampo._Validar_Dato_Clave = "Codigo";
            laCampo._Validar_Dato_Campos = "Nombre";
            laCampo._Validar_Asignar_Cargando = false;
            laCampo._Validar_Dato_CampoTRel_Asignar = "";
            laCampo._Error_Validar_Dato = "El código de usuario indicado no existe.";
            laCampo._PermiteDuplicados = false;
            laCampo._Error_Duplicados = "El código de usuario indicado ya existe.";
            // The lookup browser lets several users be picked at once. Its condition hides
            // SAGESYSTEM, the same code that the line's _Codigo setter refuses.
            laCampo._Browser = new btBrowser();
            laCampo._Browser._Campos = "Codigo, Nombreper, Apellidos, Mail, Telefono";
            laCampo._Browser._Campo_Predet = "Codigo";
            laCampo._Browser._Clave = "Codigo";
            laCampo._Browser._DataBase = "Comunes";
            laCampo._Browser._Tabla = "Usuarios";
            laCampo._Browser._Titulo = "Listado de usuarios";
            laCampo._Browser._Titulos_Campos = "Código,Nombre,Apellidos,Email,Teléfono";
            laCampo._Browser.NombreMantenimiento = "USUARIOS";
            if (_TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
                laCampo._Browser._Tooltip = "Acceder a la consulta de usuarios";
            else
                laCampo._Browser._Tooltip = "Acceder a la consulta de usuarios o a la consulta de grupos de destinatarios usuarios";
            laCampo._Browser._Seleccion_Multiple = true;
            laCampo._Browser._Condicion = "codigo!='SAGESYSTEM'";
            laCampo._Mante = new btMante();
            laCampo._Mante._NombreManteNet = "USUARIOS";
            laCampo._Mante._Tooltip = "Acceder al mantenimiento de usuarios";

            // Country name is display-only (neither updatable nor editable) and is filled from the
            // country join.
            laCampo = base._AddCampoTRel("_PaisNombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "País", gridColumnsTypes.Texto, null, 20);

            // Column order for the grid. For a communication, _Destino is inserted at index 2,
            // right after _Linea, and _FechaEnvio is appended. The 12 names become 14:
            // _CodigoEntidad, _Linea, _Destino, _Codigo, …, _Telefono, _FechaEnvio.
            List<string> laOrdenProps = new List<string>() { "_CodigoEntidad", "_Linea", "_Codigo", "_Nombre", "_Cif", "_Direccion",
                                                            "_CodPos", "_Poblacion", "_Provincia", "_PaisNombre", "_Email", "_Telefono"};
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

            // Both queries return blanks as cif for users, so the column is hidden whenever it was
            // defined.
            if (_ListDefCampos.TryGetValue("_Cif", out ewCampoTRel laCampoCif))
                laCampoCif._Visible = false;

        }

        public override void _Load()
        {
            // _bIsLoading stays true across base._Load and the enrichment below, and is cleared
            // only at the end.
            _bIsLoading = true;
            DataTable dt = new DataTable();
            string lcCodigo = _ewMantePrincipal._Codigo;
            string lcWhere = "";
            // Keys and filter use the main entity's current code rather than the constructor's
            // code. A communication filters by company and code; a group filters by code only.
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
                // One query covers the whole list. The left joins keep every stored key even when
                // the user or country row is missing, and SQLNvl turns missing values into blanks.
                // The name is the trimmed first name, one space, then the trimmed surnames, so
                // "Ana " and " Ruiz" give "Ana Ruiz".
                DB.SQLExec("SELECT dest.clave as codigo, LTRIM(RTRIM(" + DB.SQLNvl("u.nombreper", "SPACE(35)") + "))+SPACE(1)+LTRIM(RTRIM(" + DB.SQLNvl("u.apellidos", "SPACE(70)") + ")) as nombre, SPACE(15) as cif, " +
                DB.SQLNvl("u.direccion", "SPACE(80)") + " as direccion, " + DB.SQLNvl("u.codpost", "SPACE(10)") + " as codpost, " + DB.SQLNvl("u.poblacion", "SPACE(30)") + " as poblacion, " + DB.SQLNvl("u.provincia", "SPACE(30)") + " as provincia, " +
                DB.SQLNvl("u.mail", "SPACE(250)") + " as email, " + DB.SQLNvl("u.telefono", "SPACE(15)") + " as telefono, " + DB.SQLNvl("p.nombre", "SPACE(30)") + " as paisnombre" +
                " from " + DB.SQLDatabase("gestion", _Tabla) + " dest left join " + DB.SQLDatabase("comunes", "usuarios") + " u on u.codigo=dest.clave left join " + DB.SQLDatabase("comunes", "paises") + " p on p.codigo=u.pais where " + lcWhere, ref dt);

                string lcClave = "";
                // Each loaded line is matched by its trimmed code against the query rows. Only the
                // first matching row is copied; lines with no match keep their current values.
                foreach (DestinatarioUsuario loRegistro in this._Items)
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
                        loRegistro._PaisNombre = Convert.ToString(laContenedor[0]["paisnombre"]);
                        loRegistro._Email = Convert.ToString(laContenedor[0]["email"]);
                        loRegistro._Telefono = Convert.ToString(laContenedor[0]["telefono"]);
                    }
                }
            }
            catch
            {
            }

            // Both the dispose and the flag reset sit after the try, so they also run when the
            // query throws.
            FUNCTIONS._DisposeDatatable(dt);
            _bIsLoading = false;
        }

        /// <summary>
        /// One user recipient line. Besides the base fields it holds the country name, and its
        /// _Codigo setter refuses SAGESYSTEM as a code.
        /// </summary>
        public class DestinatarioUsuario : DestinatarioBase
        {
            public override string _Codigo
            {
                get { return _cCodigo; }
                set
                {
                    // The base setter runs first and the check reads the stored value. For
                    // SAGESYSTEM, the main entity reached through the parent gets an error
                    // message. The call _Codigo = "" then re-enters this setter with an empty
                    // code, which fails the check and stops. Finally the name, address, phone,
                    // e-mail and country fields are blanked. The casts require a
                    // DestinatariosUsuarios parent whose main entity implements
                    // IEntidadConDestinatarios.
                    base._Codigo = value;
                    if (_cCodigo == "SAGESYSTEM")
                    {
                        ((IEntidadConDestinatarios)((DestinatariosUsuarios)_Parent)._ewMantePrincipal)._Error_Message_LineaDestinatario = "El usuario 'SAGESYSTEM' no es un usuario válido.";
                        value = "";
                        _Codigo = "";
                        _cNombre = "";
                        _cDireccion = "";
                        _cCodPos = "";
                        _cPoblacion = "";
                        _cProvincia = "";
                        _cTelefono = "";
                        _cEmail = "";
                        _cPaisNombre = "";
                    }
                }
            }

            private string _cPaisNombre = "";
            public string _PaisNombre { get { return _cPaisNombre; } set { _cPaisNombre = value; } }

            /// <summary>
            /// The setter casts to DestinatariosUsuarios, so a non-null value of any other type
            /// throws InvalidCastException. This keeps the casts in _Codigo and rellenarRestoCampos
            /// valid.
            /// </summary>
            public override object _Parent
            {
                get
                {
                    return loParent;
                }

                set
                {
                    loParent = (DestinatariosUsuarios)value;
                }
            }

            #region Constructor
            public DestinatarioUsuario() { }
            #endregion

            #region Metodos
            /// <summary>
            /// Copies key and display values straight into backing fields, so no setter and no
            /// SAGESYSTEM check runs. The parent is not assigned on the copy.
            /// </summary>
            public DestinatarioUsuario _Clonar()
            {
                return new DestinatarioUsuario()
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
                    _cTelefono = _cTelefono
                };
            }
            protected override void rellenarRestoCampos()
            {
                // Looks up only this line's code in comunes.usuarios. When no row comes back, the
                // display fields keep their previous values.
                string lcClave = _Codigo;
                DataTable dt = new DataTable();
                DB.SQLExec("SELECT u.codigo as codigo, LTRIM(RTRIM(" + DB.SQLNvl("u.nombreper", "SPACE(35)") + "))+SPACE(1)+LTRIM(RTRIM(" + DB.SQLNvl("u.apellidos", "SPACE(70)") + ")) as nombre, SPACE(15) as cif, " +
                DB.SQLNvl("u.direccion", "SPACE(80)") + " as direccion, " + DB.SQLNvl("u.codpost", "SPACE(10)") + " as codpost, " + DB.SQLNvl("u.poblacion", "SPACE(30)") + " as poblacion, " + DB.SQLNvl("u.provincia", "SPACE(30)") + " as provincia, " +
                DB.SQLNvl("u.mail", "SPACE(250)") + " as email, " + DB.SQLNvl("u.telefono", "SPACE(15)") + " as telefono, " + DB.SQLNvl("p.nombre", "SPACE(30)") + " as paisnombre" +
                " from " + DB.SQLDatabase("comunes", "usuarios") + " u left join " + DB.SQLDatabase("comunes", "paises") + " p on p.codigo=u.pais where u.codigo=" + DB.SQLString(lcClave), ref dt);

                if (dt.Rows.Count > 0)
                {
                    _Nombre = Convert.ToString(dt.Rows[0]["nombre"]);
                    _Cif = Convert.ToString(dt.Rows[0]["cif"]);
                    _Direccion = Convert.ToString(dt.Rows[0]["direccion"]);
                    _CodPos = Convert.ToString(dt.Rows[0]["codpost"]);
                    _Poblacion = Convert.ToString(dt.Rows[0]["poblacion"]);
                    _Provincia = Convert.ToString(dt.Rows[0]["provincia"]);
                    _PaisNombre = Convert.ToString(dt.Rows[0]["paisnombre"]);
                    _Email = Convert.ToString(dt.Rows[0]["email"]);
                    _Telefono = Convert.ToString(dt.Rows[0]["telefono"]);
                }

                /*****************************/
                /*Caso de ser un comunicado  */
                /*****************************/
                DestinatariosUsuarios loDest = (DestinatariosUsuarios)_Parent;
                // _Destino is derived only when the parent has a main entity and that entity is a
                // communication; under a group it is left untouched.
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
                                // For e-mail with _DestinoEnvio1 equal to 2, the user's e-mail
                                // becomes both _Destino and _Email. If the user was not found,
                                // both become empty. Any other value empties _Destino only.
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
                                    // The address parts are trimmed and joined with single spaces,
                                    // so "C/ Mayor 1", "28001", "Madrid", "Madrid" give "C/ Mayor
                                    // 1 28001 Madrid Madrid". Empty parts still leave their
                                    // separating space.
                                    if (dt.Rows.Count > 0)
                                        lcDestino = Convert.ToString(dt.Rows[0]["direccion"]).Trim() + " " + Convert.ToString(dt.Rows[0]["codpost"]).Trim() + " " + Convert.ToString(dt.Rows[0]["poblacion"]).Trim() + " " + Convert.ToString(dt.Rows[0]["provincia"]).Trim();
                                    _Destino = lcDestino;
                                }
                                else
                                    _Destino = "";
                                break;
                            // Other send types leave _Destino as it was.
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
