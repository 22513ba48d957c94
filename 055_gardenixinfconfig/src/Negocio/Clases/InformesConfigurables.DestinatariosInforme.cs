/*
 * Holds the e-mail recipients of one configurable report as a grid-backed set of rows in the
 * IAEMAPR table of the INFORAUT database. The outer collection fixes the table, its columns and
 * the key values (company, group, user, screen and report code) that filter which rows load. Each
 * Destinatario row keeps its own values and, once loading is over, checks edits to its name and
 * address. Rejected edits travel from the row to its parent collection, which raises
 * _Error_Validar_Email so a form can show the message.
 */
using System;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;
using brinoria.usuario;

namespace gardenix.infconfig.Negocio.Clases
{
    public partial class InformesConfigurables
    {
        public class DestinatariosInforme : ewManteTRel<DestinatariosInforme.Destinatario, DestinatariosInforme.Clave>
        {
            /// <summary>
            /// The handler carries the message text as an extra argument after the usual sender and
            /// event args.
            /// </summary>
            public delegate void _Error_Validar_Email_Handler(object sender, System.EventArgs e, string tcErrorMessage);

            /// <summary>
            /// Raised whenever a recipient row rejects a description or an address; subscribers
            /// read the text from the third argument, since the EventArgs passed is null.
            /// </summary>
            public event _Error_Validar_Email_Handler _Error_Validar_Email;

            /// <summary>
            /// Parameterless construction only builds the column layout; every key keeps the blank
            /// value set by Clave, so callers must fill _Claves before loading.
            /// </summary>
            public DestinatariosInforme()
            {
                this.CrearEstructura();
            }

            /// <summary>
            /// Constructor de la tabla de movimientos relacionados de la empresa.
            /// </summary>
            /// <param name="tcCodigoEmpresa">Código de la empresa.</param>
            public DestinatariosInforme(string tcCodigoEmpresa, string tcGrupo = "", string tcAsi = "", string tcPantalla = "", string tcUsuario = "")
            {
                // The structure must exist before the key values are assigned, because _Claves is
                // filled right after it.
                this.CrearEstructura();
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                _Claves._Grupo._Valor = tcGrupo;
                _Claves._Asi._Valor = tcAsi;
                _Claves._Pantalla._Valor = tcPantalla;
                // A blank or whitespace user falls back to the logged-in user's code, so by
                // default the collection loads that user's recipients.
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
                // Routes the base class's value-validation errors into the same handler the rows
                // use, so both kinds reach _Error_Validar_Email.
                this._Error_Validar_Valor += Destinatarios__Error_Validar_Valor;

                this._DataBase = "INFORAUT";
                this._Tabla = "IAEMAPR";
                this._Condicion = "";

                // Key columns are hidden and not editable but still updatable, so they are written
                // on save with the values each row carries.
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Grupo", "Grupo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                // The selection column is the first visible one and is shown as a checkbox.
                this._AddCampoTRel("_Sel", "Sel", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Sel.",
                    gridColumnsTypes.Lógico);
                this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Usuario", "Usuario", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Pantalla", "Pantalla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Asi", "Asi", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                // Tipo stays hidden; the sending code puts rows whose trimmed value is "CC" on the
                // copy line and all other rows on the main recipient line.
                this._AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");

                // Apart from Sel, only the description and the address can be edited in the grid.
                this._AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Definición");
                this._AddCampoTRel("_Email", "Email", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Email");
            }

            private void Destinatarios__Error_Validar_Valor(string tcErrorMessage)
            {
                // Nothing is raised when no one has subscribed.
                this._Error_Validar_Email?.Invoke(this, null, tcErrorMessage);
            }

            /// <summary>
            /// Keys that scope the collection: the four filter keys select the rows, while _Linea
            /// only numbers rows inside that set and takes no part in the filter or the key.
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

                    // Marked as the line-number column, neither filter nor key, so rows are told
                    // apart by this counter within one filtered set.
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

                    // Every key starts blank and the line starts at zero, so until the keys are
                    // set an instance filters on empty values.
                    this._Usuario._Valor = "";
                    this._Empresa._Valor = "";
                    this._Grupo._Valor = "";
                    this._Linea._Valor = 0;
                    this._Pantalla._Valor = "";
                    this._Asi._Valor = "";
                }
            }
            /// <summary>
            /// One recipient row; its parent must be set through _Parent before the description or
            /// e-mail setters are used outside loading, because those setters read the parent's
            /// loading flag.
            /// </summary>
            public class Destinatario : ILinTRel
            {
                // Variables donde se guardan los valores recuperados o a grabar a la base de datos.

                private bool _lSel = true;
                private string _cEmpresa = "";
                private string _cGrupo = "";
                private string _cPantalla = "";
                private string _cAsi = "";
                private string _cUsuario = "";
                private string _cDefinicion = "";
                private string _cEmail = "";
                private int _nLinea;
                private string _cTipo = "";

                /// <summary>
                /// The backing flag starts true, so new rows come in selected.
                /// </summary>
                public bool _Sel { get { return _lSel; } set { _lSel = value; } }
                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
                public string _Grupo { get { return _cGrupo; } set { _cGrupo = value; } }
                public string _Pantalla { get { return _cPantalla; } set { _cPantalla = value; } }
                public string _Asi { get { return _cAsi; } set { _cAsi = value; } }
                public string _Usuario { get { return _cUsuario; } set { _cUsuario = value; } }
                public string _Definicion
                {
                    get { return _cDefinicion; }
                    set
                    {
                        // While the parent is loading, database values are taken as they are, with
                        // no checks and no messages.
                        if (this.loParent._bIsLoading)
                            _cDefinicion = value;
                        else if (_cDefinicion != value)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                _cDefinicion = value;
                            }
                            else
                            {
                                // A blank description is refused: the previous value stays and the
                                // message goes out through the parent's error event.
                                this.loParent.Destinatarios__Error_Validar_Valor("No se puede dejar el campo descripción en blanco");
                            }
                        }
                    }
                }

                public string _Email
                {
                    get { return _cEmail; }
                    set
                    {
                        if (this.loParent._bIsLoading)
                            _cEmail = value;
                        else if (_cEmail != value)
                        {
                            // A non-blank address goes through _ValidarEmail, which raises the
                            // error event when FUNCTIONS._Validar_Email rejects its format.
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                _ValidarEmail(value);
                                _cEmail = value;
                            }
                            else
                            {
                                // As with the description, a blank address keeps the previous one
                                // and reports the message.
                                this.loParent.Destinatarios__Error_Validar_Valor("No se puede dejar el campo email en blanco");
                            }
                        }
                    }
                }
                public int _Linea { get { return _nLinea; } set { _nLinea = value; } }
                public string _Tipo { get { return _cTipo; } set { _cTipo = value; } }

                private DestinatariosInforme loParent;

                /// <summary>
                /// The setter casts to DestinatariosInforme, so passing any other object type
                /// throws an InvalidCastException.
                /// </summary>
                public object _Parent { get { return this.loParent; } set { this.loParent = (DestinatariosInforme)value; } }

                public Destinatario() { }

                /// <summary>
                /// A row counts as filled only when both the address and the description hold
                /// non-whitespace text.
                /// </summary>
                public bool Fila_Plena() => !string.IsNullOrWhiteSpace(_Email) && !string.IsNullOrWhiteSpace(_Definicion);

                /// <summary>
                /// Returns true when FUNCTIONS._Validar_Email accepts the address; otherwise it
                /// sends a fixed message through the parent's error handler and returns false.
                /// </summary>
                private bool _ValidarEmail(string tcEmail)
                {
                    bool llReturn = true;
                    if (FUNCTIONS._Validar_Email(tcEmail))
                        llReturn = true;
                    else
                    {
                        var mensaje = "La dirección de correo introducida no es correcta.";
                        this.loParent.Destinatarios__Error_Validar_Valor(mensaje);
                        llReturn = false;
                    }
                    return llReturn;
                }
            }
        }
    }
}
