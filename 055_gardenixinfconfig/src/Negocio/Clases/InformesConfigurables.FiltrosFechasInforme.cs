/*
 * Holds the date filters stored for one configurable report in the IAFECHA table of the INFORAUT
 * database, as a grid-backed set of rows keyed by company, group, screen, report code and user.
 * Each FiltroFechaInforme row describes the start and the end of one date filter of a listing: a
 * base value taken from the shared combo lists in InformesConfigurables, a signed offset with its
 * unit, a stored default day and a flag for taking all dates. The row getters replace blank or
 * unknown base values and units with defaults, so the code that turns a row into real dates only
 * receives listed choices.
 */
using System;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.usuario;

namespace gardenix.infconfig.Negocio.Clases
{
    public partial class InformesConfigurables
    {
        public class FiltrosFechasInforme : ewManteTRel<FiltrosFechasInforme.FiltroFechaInforme, FiltrosFechasInforme.Clave>
        {
            /// <summary>
            /// Parameterless construction only defines the columns; the key values stay blank until
            /// _Claves is set.
            /// </summary>
            public FiltrosFechasInforme()
            {
                this.CrearEstructura();
            }

            /// <summary>
            /// Constructor de la tabla de movimientos relacionados de la empresa.
            /// </summary>
            /// <param name="tcCodigoEmpresa">Código de la empresa.</param>
            public FiltrosFechasInforme(string tcCodigoEmpresa, string tcGrupo = "", string tcAsi = "", string tcPantalla = "", string tcUsuario = "")
            {
                this.CrearEstructura();
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                _Claves._Grupo._Valor = tcGrupo;
                _Claves._Asi._Valor = tcAsi;
                _Claves._Pantalla._Valor = tcPantalla;
                // A blank user falls back to the logged-in user's code.
                if (string.IsNullOrWhiteSpace(tcUsuario))
                    _Claves._Usuario._Valor = Usuario._This._Codigo;
                else
                    _Claves._Usuario._Valor = tcUsuario;
            }

            /// <summary>
            /// Evento que se ejecuta al instanciar o crear la estructura.
            /// </summary>
            private void CrearEstructura()
            {
                // Rows come from IAFECHA with no extra condition beyond the key filters.
                this._DataBase = "INFORAUT";
                this._Tabla = "IAFECHA";
                this._Condicion = "";
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Grupo", "Grupo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Pantalla", "Pantalla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Asi", "Asi", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Usuario", "Usuario", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");

                this._AddCampoTRel("_Objeto", "Objeto", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Descrip", "Descrip", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Descripción");

                // The start value is a combo fed by _ListaComboFechaIni, the same list the
                // _ValorIni getter checks stored values against.
                this._AddCampoTRel("_ValorIni", "Valor_ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Valor inicial",
                    gridColumnsTypes.Combo, null, 10, InformesConfigurables._ListaComboFechaIni);
                // The offset is entered as text; it is later converted with Convert.ToInt16 and
                // applied as days or months, depending on the unit column next to it.
                this._AddCampoTRel("_DesIni", "Des_ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "+/-", gridColumnsTypes.Texto, null,
                    8);
                // Both unit columns share _ListaTipos, so the only choice is between days and
                // months.
                this._AddCampoTRel("_TipoIni", "Tipo_ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Tipo",
                    gridColumnsTypes.Combo, null, 5, InformesConfigurables._ListaTipos);

                this._AddCampoTRel("_ValorFin", "Valor_fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Valor final",
                    gridColumnsTypes.Combo, null, 10, InformesConfigurables._ListaComboFechaFin);
                this._AddCampoTRel("_DesFin", "Des_fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "+/-", gridColumnsTypes.Texto, null,
                    8);
                this._AddCampoTRel("_TipoFin", "Tipo_fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Tipo",
                    gridColumnsTypes.Combo, null, 5, InformesConfigurables._ListaTipos);

                // ObjIni and ObjFin hold the default day as "dd/MM" text or as "today", and stay
                // hidden.
                this._AddCampoTRel("_ObjIni", "Obj_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_ObjFin", "Obj_fin", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");

                this._AddCampoTRel("_Todos", "Todos", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Todos",
                    gridColumnsTypes.Lógico);
            }

            /// <summary>
            /// Same key layout as the recipient table: four filter keys plus a line counter that is
            /// neither filter nor key.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }

                public ClaveTRel _Grupo { get; set; }

                public ClaveTRel _Linea { get; set; }

                public ClaveTRel _Usuario { get; set; }

                public ClaveTRel _Pantalla { get; set; }

                public ClaveTRel _Asi { get; set; }

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Grupo = new ClaveTRel();
                    this._Grupo._EsFiltro = true;

                    this._Linea = new ClaveTRel();
                    this._Linea._EsCampoLinea = true;
                    this._Linea._EsFiltro = false;
                    this._Linea._EsClave = false;

                    this._Usuario = new ClaveTRel();
                    this._Usuario._EsFiltro = true;

                    this._Pantalla = new ClaveTRel();
                    this._Pantalla._EsFiltro = true;

                    this._Asi = new ClaveTRel();
                    this._Asi._EsFiltro = true;

                    // All keys start blank and the line starts at zero.
                    this._Usuario._Valor = "";
                    this._Empresa._Valor = "";
                    this._Grupo._Valor = "";
                    this._Linea._Valor = 0;
                    this._Pantalla._Valor = "";
                    this._Asi._Valor = "";
                }
            }

            /// <summary>
            /// One date-filter row; the start (Ini) and the end (Fin) each carry a base value, an
            /// offset, a unit and a default day.
            /// </summary>
            public class FiltroFechaInforme : ILinTRel
            {
                // Variables donde se guardan los valores recuperados o a grabar a la base de datos.

                private string _cEmpresa = "";
                private string _cGrupo = "";
                private string _cPantalla = "";
                private string _cAsi = "";
                private string _cUsuario = "";

                private string _cDescrip = "";

                private string _cObjeto = "";
                private string _cObjIni = "";
                private string _cObjFin = "";

                private string _cValorIni = "";
                private string _cValorFin = "";

                private string _cDesIni = "";
                private string _cDesFin = "";

                private string _cTipoIni = "";
                private string _cTipoFin = "";

                private int _nLinea;
                private bool _lTodos;

                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
                public string _Grupo { get { return _cGrupo; } set { _cGrupo = value; } }
                public string _Pantalla { get { return _cPantalla; } set { _cPantalla = value; } }
                public string _Asi { get { return _cAsi; } set { _cAsi = value; } }
                public string _Usuario { get { return _cUsuario; } set { _cUsuario = value; } }
                public int _Linea { get { return _nLinea; } set { _nLinea = value; } }

                /// <summary>
                /// The description and the object name are trimmed on read, so padded database text
                /// compares equal to trimmed names such as the listing filter keys.
                /// </summary>
                public string _Descrip { get { return _cDescrip.Trim(); } set { _cDescrip = value; } }
                public string _Objeto { get { return _cObjeto.Trim(); } set { _cObjeto = value; } }
                public string _ObjIni { get { return _cObjIni; } set { _cObjIni = value; } }
                public string _ObjFin { get { return _cObjFin; } set { _cObjFin = value; } }


                public string _ValorIni { get
                    {
                        // A blank or unlisted stored value is overwritten in the field itself with
                        // "Fecha listado", so later reads see the default too. Example: a stored
                        // "Fecha sistema  " trims to a listed entry and is returned as "Fecha
                        // sistema".
                        if (string.IsNullOrWhiteSpace(this._cValorIni) || !_ListaComboFechaIni.Contains(this._cValorIni.Trim()))
                            this._cValorIni = "Fecha listado";
                        return this._cValorIni.Trim();
                    }
                    set { _cValorIni = value; } }

                public string _ValorFin { get
                    {
                        // The end value follows the same rule against _ListaComboFechaFin; "Día
                        // final mes" exists only in the end list, so a start value of that text
                        // falls back to "Fecha listado".
                        if (string.IsNullOrWhiteSpace(this._cValorFin) || !_ListaComboFechaFin.Contains(this._cValorFin.Trim()))
                            this._cValorFin = "Fecha listado";

                        return this._cValorFin.Trim();
                    }
                    set { _cValorFin = value; } }

                public string _DesIni { get { return _cDesIni;  } set {

                        
                        // A blank offset is stored as "0", so the later Int16 conversion gets a
                        // number and the date is not shifted.
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            this._cDesIni = "0";

                        }
                        else
                        {
                            this._cDesIni = value;
                        }
                    } }

                public string _DesFin { get { return _cDesFin;  } set {


                        if (string.IsNullOrWhiteSpace(value))
                        {
                            this._cDesFin = "0"; 
                        }
                        else
                        {
                            this._cDesFin = value;
                        }
                    } }


                public string _TipoIni { get
                    {
                        // An unset or unknown unit falls back to "Días", so offsets are applied as
                        // days unless "Meses" is stored.
                        if (string.IsNullOrWhiteSpace(this._cTipoIni) || !_ListaTipos.Contains(this._cTipoIni.Trim()))
                            this._cTipoIni = "Días";
                        return this._cTipoIni.Trim();
                    }
                    set { _cTipoIni = value; }
                }

                public string _TipoFin { get
                    {
                        if (string.IsNullOrWhiteSpace(this._cTipoFin) || !_ListaTipos.Contains(this._cTipoFin.Trim()))
                            this._cTipoFin = "Días";
                        return this._cTipoFin.Trim();
                    }
                    set { _cTipoFin = value; }
                }

                public bool _Todos
                {
                    get { return _lTodos; }
                    set { _lTodos = value; }
                }

                private FiltrosFechasInforme loParent;

                /// <summary>
                /// The setter casts to FiltrosFechasInforme, so passing any other object type
                /// throws an InvalidCastException.
                /// </summary>
                public object _Parent { get { return this.loParent; } set { this.loParent = (FiltrosFechasInforme)value; } }

                public FiltroFechaInforme() { }

                /// <summary>
                /// A row counts as filled once its trimmed description is non-blank; the other
                /// columns are not looked at.
                /// </summary>
                public bool Fila_Plena() => !string.IsNullOrWhiteSpace(_Descrip);
            }
        }
    }
}
