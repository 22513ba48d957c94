/*
 * Defines row and grid-maintenance classes nested in DepositoCuentas. Each class edits the lines
 * of a detail table in the "Gestion" database (dc_pfind or dc_pfas), keyed by company code and
 * line number, and dc_pfind also by a type number. Each maintenance pairs a Clave key class with a
 * row class that implements ILinTRel. CrearEstructura maps row properties to table columns and
 * attaches country lookups against Comunes.Paises. Country-code setters pad and validate through
 * the parent maintenance, and combo texts map to stored numeric document types. _Load copies the
 * main maintenance's company code into the key before the base load runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.botones;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.interficies;
namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        public partial class DepositoCuentasPF25 : ewManteTRel<DepositoCuentasPF25.PersonaFisica25, DepositoCuentasPF25.Clave>
        {
            public partial class PersonaFisica25 : ILinTRel
            {
                private string _cEmpresa = "";
                private String _cNombre = "";
                private String _cPDocumento = "";
                /// <summary>
                /// Starts at 2, the number the _TipoDocCombo setter assigns for the NIF
                /// description, so a new row shows NIF until another type is picked.
                /// </summary>
                private int _privateTipoDoc = 2;
                private String _cNIF = "";
                private String _cNacional = "";
                private String _cNombreNacional = "";
                private String _cPResiden = "";
                private String _cNombrePResiden = "";
                /// <summary>
                /// Initialised to zero. The property setters below accept any decimal as is.
                /// </summary>
                decimal _dPorcenDirecta = (decimal)0.0;
                decimal _dPorcenIndirecta = (decimal)0.0;


                /// <summary>
                /// _Tipo and _Linea read and write their backing fields directly, with no checks.
                /// </summary>
                public int _Tipo { get { return _nTipo; } set { _nTipo = value; } }

                public int _Linea { get { return _nLinea; } set { _nLinea = value; } }


                public String _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        _cNombre = value;
                    }
                }

                /// <summary>
                /// Country-of-document code. The setter normalises and validates a new non-blank
                /// value before storing it, and tells the parent whenever the stored value changes.
                /// </summary>
                public String _PDocumento
                {
                    get { return _cPDocumento; }
                    set
                    {
                        // Only a changed, non-blank value is normalised. For example, "7 " becomes
                        // "007" after Trim and PadLeft(3, '0'). A longer code such as "1234" is
                        // not cut, and blank or null values skip this block.
                        if (_cPDocumento != value && !string.IsNullOrWhiteSpace(value))
                        {
                            value = value.Trim().PadLeft(3, '0');
                            // The parent's check gets the column name, the padded value and this
                            // row. When it returns true, the new value is dropped, the old code is
                            // put back and the grid column is refreshed, so the block below sees
                            // no change.
                            if (loParent.CamposTRel_Validar_Valor("_PDocumento", value, this))
                            {
                                value = _cPDocumento;
                                loParent._Refresh("_PDocumento");
                            }
                        }
                        // Compared again after the possible revert, so _Exportar_Null runs only
                        // when the stored code actually changes. Blank values reach this point
                        // unpadded and are stored as given.
                        if (_cPDocumento != value)
                        {
                            _cPDocumento = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Bridge between the combo text the grid shows and the numeric _TipoDoc that is
                /// stored.
                /// </summary>
                public String _TipoDocCombo
                {
                    // Enum.Parse accepts the number as a string. With the default 2, the getter
                    // parses "2" into the TipoDoc member whose value is 2 and returns that
                    // member's description.
                    get { return ((TipoDoc)Enum.Parse(typeof(TipoDoc), Convert.ToString(_TipoDoc))).__GetDescription(); }
                    set
                    {
                        if (_TipoDocCombo != value)
                        {
                            // Each description maps to a fixed number from 1 to 6. Text that
                            // matches none of them leaves _TipoDoc as it was, and the earlier
                            // comparison skips the work when the text already matches.
                            if (value == TipoDoc.DNI.__GetDescription())
                                _TipoDoc = 1;
                            else if (value == TipoDoc.NIF.__GetDescription())
                                _TipoDoc = 2;
                            else if (value == TipoDoc.NIE.__GetDescription())
                                _TipoDoc = 3;
                            else if (value == TipoDoc.TIN.__GetDescription())
                                _TipoDoc = 4;
                            else if (value == TipoDoc.PASAPORTE.__GetDescription())
                                _TipoDoc = 5;
                            else if (value == TipoDoc.OTROS.__GetDescription())
                                _TipoDoc = 6;
                        }
                    }
                }

                /// <summary>
                /// Plain numeric document type. It is set either directly or through _TipoDocCombo.
                /// </summary>
                public int _TipoDoc
                {
                    get { return _privateTipoDoc; }
                    set
                    {
                        _privateTipoDoc = value;
                    }
                }

                public String _NIF
                {
                    get { return _cNIF; }
                    set
                    {
                        _cNIF = value;
                    }
                }

                public DateTime _FechaNacimiento
                {
                    get { return _dFechaNacimiento; }
                    set
                    {
                        _dFechaNacimiento = value;
                    }
                }
                /// <summary>
                /// Nationality code, handled the same way as _PDocumento: trimmed, padded to three
                /// digits, checked by the parent, reverted and refreshed when the check returns
                /// true, and reported through _Exportar_Null only on a real change.
                /// </summary>
                public String _Nacional
                {
                    get { return _cNacional; }
                    set
                    {
                        if (_cNacional != value && !string.IsNullOrWhiteSpace(value))
                        {
                            value = value.Trim().PadLeft(3, '0');
                            if (loParent.CamposTRel_Validar_Valor("_Nacional", value, this))
                            {
                                value = _cNacional;
                                loParent._Refresh("_Nacional");
                            }
                        }
                        if (_cNacional != value)
                        {
                            _cNacional = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Name shown next to the nationality code. The setter only stores the value when
                /// it differs.
                /// </summary>
                public String _NombreNacional
                {
                    get { return _cNombreNacional; }
                    set
                    {
                        if (_cNombreNacional != value)
                        {
                            _cNombreNacional = value;
                        }
                    }
                }

                /// <summary>
                /// Country-of-residence code, following the same pad, validate, revert and notify
                /// sequence as _Nacional.
                /// </summary>
                public String _PResiden
                {
                    get { return _cPResiden; }
                    set
                    {
                        if (_cPResiden != value && !string.IsNullOrWhiteSpace(value))
                        {
                            value = value.Trim().PadLeft(3, '0');
                            if (loParent.CamposTRel_Validar_Valor("_PResiden", value, this))
                            {
                                value = _cPResiden;
                                loParent._Refresh("_PResiden");
                            }
                        }
                        if (_cPResiden != value)
                        {
                            _cPResiden = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public String _NombrePResiden
                {
                    get { return _cNombrePResiden; }
                    set
                    {
                        if (_cNombrePResiden != value)
                        {
                            _cNombrePResiden = value;
                        }
                    }
                }

                /// <summary>
                /// Direct and indirect percentages. Each setter writes only when the value differs,
                /// with no bounds or rounding.
                /// </summary>
                public decimal _PorcenDirecta
                {
                    get { return _dPorcenDirecta; }
                    set
                    {
                        if (_dPorcenDirecta != value)
                        {
                            _dPorcenDirecta = value;
                        }
                    }
                }
                public decimal _PorcenIndirecta
                {
                    get { return _dPorcenIndirecta; }
                    set
                    {
                        if (_dPorcenIndirecta != value)
                        {
                            _dPorcenIndirecta = value;
                        }
                    }
                }

                /// <summary>
                /// Links the row to its grid maintenance. The setter casts, so assigning any other
                /// type throws InvalidCastException.
                /// </summary>
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (DepositoCuentas.DepositoCuentasPF25)value; }
                }

                public PersonaFisica25()
                { }
                /// <summary>
                /// A row counts as complete only when name, document, nationality and residence are
                /// all non-blank. Document type, document country, birth date and percentages are
                /// not checked.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Nombre)
                        && !string.IsNullOrWhiteSpace(_NIF)
                        && !string.IsNullOrWhiteSpace(_Nacional)
                        && !string.IsNullOrWhiteSpace(_PResiden);
                }
            }

        }
        /// <summary>
        /// Grid maintenance over the dc_pfind table. Its rows are filtered by company and by a type
        /// number that is fixed when the maintenance is built.
        /// </summary>
        public class DepositoCuentasPFInd : ewManteTRel<DepositoCuentasPFInd.PersonaFisicaInd, DepositoCuentasPFInd.Clave>
        {
            /// <summary>
            /// Key for dc_pfind lines. Company and type act as filters, and the line number
            /// identifies each row within them.
            /// </summary>
            public class Clave : IClaves
            {

                public ClaveTRel _Empresa { get; set; }

                public ClaveTRel _Tipo { get; set; }

                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Tipo = new ClaveTRel();
                    _Tipo._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    // The line key is marked as the line field, not a filter. All three key values
                    // start at "" or 0 until a constructor or _Load sets them.
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                    _Tipo._Valor = 0;
                }
            }

            /// <summary>
            /// One dc_pfind line. The setters hand validation and change notice to loParent, so
            /// _Parent must be set before any code field is assigned.
            /// </summary>
            public class PersonaFisicaInd : ILinTRel
            {
                private string _cEmpresa = "";
                private int _nTipo;
                private int _nLinea;
                private string _cNiffisica = "";
                private string _cNivel = "";
                private string _cDensocial = "";
                private string _cPDocumento = "";
                /// <summary>
                /// Defaults to 2, which the combo setter below maps to the NIF description.
                /// </summary>
                private int _privateTipoDoc = 2;
                private string _cNifjurid = "";
                private string _cNacional = "";
                private string _cNombreNacional = "";
                private string _cDomsocial = "";
                private string _cLei = "";
                /// <summary>
                /// Owning maintenance, set through _Parent.
                /// </summary>
                DepositoCuentas.DepositoCuentasPFInd loParent;

                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }

                public int _Tipo { get { return _nTipo; } set { _nTipo = value; } }

                public int _Linea { get { return _nLinea; } set { _nLinea = value; } }

                /// <summary>
                /// Same sequence as the other code setters: a changed, non-blank value is trimmed
                /// and padded to three digits, so "34" becomes "034". The parent's check returning
                /// true restores the old value and refreshes the column, and only a real change
                /// triggers _Exportar_Null.
                /// </summary>
                public String _PDocumento
                {
                    get { return _cPDocumento; }
                    set
                    {
                        if (_cPDocumento != value && !string.IsNullOrWhiteSpace(value))
                        {
                            value = value.Trim().PadLeft(3, '0');
                            if (loParent.CamposTRel_Validar_Valor("_PDocumento", value, this))
                            {
                                value = _cPDocumento;
                                loParent._Refresh("_PDocumento");
                            }
                        }
                        if (_cPDocumento != value)
                        {
                            _cPDocumento = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Uses TipoDocSociedades instead of TipoDoc, so this grid offers a shorter list of
                /// document types.
                /// </summary>
                public String _TipoDocCombo
                {
                    get { return ((TipoDocSociedades)Enum.Parse(typeof(TipoDocSociedades), Convert.ToString(_TipoDoc))).__GetDescription(); }
                    set
                    {
                        if (_TipoDocCombo != value)
                        {
                            // Only three texts are recognised, mapping to 2, 4 and 6. Any other
                            // text leaves _TipoDoc unchanged.
                            if (value == TipoDocSociedades.NIF.__GetDescription())
                                _TipoDoc = 2;
                            else if (value == TipoDocSociedades.TIN.__GetDescription())
                                _TipoDoc = 4;
                            else if (value == TipoDocSociedades.OTROS.__GetDescription())
                                _TipoDoc = 6;
                        }
                    }
                }

                public int _TipoDoc
                {
                    get { return _privateTipoDoc; }
                    set
                    {
                        _privateTipoDoc = value;
                    }
                }

                /// <summary>
                /// Plain pass-through properties. They store whatever they are given, with no
                /// padding or lookup.
                /// </summary>
                public String _Niffisica
                {
                    get { return _cNiffisica; }
                    set
                    {
                        _cNiffisica = value;
                    }
                }

                public String _Nivel
                {
                    get { return _cNivel; }
                    set
                    {
                        _cNivel = value;
                    }
                }

                public String _Densocial
                {
                    get { return _cDensocial; }
                    set
                    {
                        _cDensocial = value;
                    }
                }

                public String _Nifjurid
                {
                    get { return _cNifjurid; }
                    set
                    {
                        _cNifjurid = value;
                    }
                }

                /// <summary>
                /// Nationality code with the same trim, pad to three digits, parent check, revert
                /// and notify sequence as _PDocumento.
                /// </summary>
                public String _Nacional
                {
                    get { return _cNacional; }
                    set
                    {
                        if (_cNacional != value && !string.IsNullOrWhiteSpace(value))
                        {
                            value = value.Trim().PadLeft(3, '0');
                            if (loParent.CamposTRel_Validar_Valor("_Nacional", value, this))
                            {
                                value = _cNacional;
                                loParent._Refresh("_Nacional");
                            }
                        }
                        if (_cNacional != value)
                        {
                            _cNacional = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Display name for the nationality. CrearEstructura names it as the field that
                /// receives the looked-up country name.
                /// </summary>
                public String _NombreNacional
                {
                    get { return _cNombreNacional; }
                    set
                    {
                        if (_cNombreNacional != value)
                        {
                            _cNombreNacional = value;
                        }
                    }
                }

                public String _Domsocial
                {
                    get { return _cDomsocial; }
                    set
                    {
                        _cDomsocial = value;
                    }
                }

                public String _Lei
                {
                    get { return _cLei; }
                    set
                    {
                        _cLei = value;
                    }
                }

                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (DepositoCuentas.DepositoCuentasPFInd)value; }
                }

                public PersonaFisicaInd()
                { }
                /// <summary>
                /// A line is complete only when these seven text fields are all non-blank.
                /// _PDocumento and the document type are not required.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Niffisica) &&
                        !string.IsNullOrWhiteSpace(_Nivel) &&
                        !string.IsNullOrWhiteSpace(_Densocial) &&
                        !string.IsNullOrWhiteSpace(_Nifjurid) &&
                        !string.IsNullOrWhiteSpace(_Nacional) &&
                        !string.IsNullOrWhiteSpace(_Domsocial) &&
                        !string.IsNullOrWhiteSpace(_Lei)
                        ;
                }
            }

            /// <summary>
            /// Type value saved by the two-argument constructor and copied back into the key on
            /// every _Load. The other constructors leave it at 0.
            /// </summary>
            int tipo;

            /// <summary>
            /// Each constructor builds the column structure. The code-taking ones also seed the
            /// company filter first, and the last one seeds the type filter as well.
            /// </summary>
            public DepositoCuentasPFInd()
            {
                CrearEstructura();
            }
            public DepositoCuentasPFInd(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;

                CrearEstructura();
            }

            public DepositoCuentasPFInd(string tcCodigoEmpresa, int tnTipo)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                _Claves._Tipo._Valor = tnTipo;
                tipo = tnTipo;

                CrearEstructura();
            }

            /// <summary>
            /// Loads only when a main maintenance is attached. The company filter comes from its
            /// _Codigo and the type filter from tipo. For example, an instance built with ("X", 3)
            /// reloads with type 3, while one built with ("X") reloads with type 0.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((DepositoCuentas)_ewMantePrincipal)._Codigo;
                    _Claves._Tipo._Valor = tipo;
                    base._Load();
                }
            }

            /// <summary>
            /// Defines the table, its sort order and every column of the grid. Each _AddCampoTRel
            /// call maps a row property name to a table column name.
            /// </summary>
            void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "dc_pfind";
                _Condicion = "";
                // Lines come back sorted by the linea column.
                _OrdenarPor = " linea ";
                // Key columns are registered with only property and column names, with none of the
                // display settings the later calls pass.
                _AddCampoTRel("_Empresa", "Codigo");
                _AddCampoTRel("_Tipo", "Tipo");
                _AddCampoTRel("_Linea", "Linea");
                _AddCampoTRel("_Niffisica", "Niffisica", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Documento Pers. física", gridColumnsTypes.Texto, null, 10);
                _AddCampoTRel("_Nivel", "Nivel", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Nivel");
                _AddCampoTRel("_Densocial", "Densocial", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Denominación social");
                // Document-country column. It checks the code against Codigo in Comunes.Paises,
                // reading Nombre, and offers a browser and the PAISES maintenance for picking a
                // country.
                ewCampoTRel pDocumento = _AddCampoTRel("_PDocumento", "Paisnifjur", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "País exp.documento");
                // Several lines may share the same country code.
                pDocumento._PermiteDuplicados = true;
                pDocumento._Validar_Dato_BaseDatos = "Comunes";
                pDocumento._Validar_Dato_Tabla = "Paises";
                pDocumento._Validar_Dato_Clave = "Codigo";
                pDocumento._Validar_Dato_Campos = "Nombre";
                // Validation also runs while rows are being loaded, not only when they are edited.
                pDocumento._Validar_Asignar_Cargando = true;
                pDocumento._Browser = new btBrowser();
                pDocumento._Browser._Campos = "Codigo,Nombre";
                pDocumento._Browser._Campo_Predet = "Nombre";
                pDocumento._Browser._Clave = "Codigo";
                pDocumento._Browser._DataBase = "Comunes";
                pDocumento._Browser._Tabla = "Paises";
                pDocumento._Browser._Titulo = "Listado de países de expedición de documento";
                pDocumento._Browser._Titulos_Campos = "Código,Nombre";
                pDocumento._Browser.NombreMantenimiento = "PAISES";
                pDocumento._Mante = new btMante();
                pDocumento._Mante._NombreManteNet = "PAISES";
                // Stores the numeric type in Tiponifjur, registered with plain boolean flags
                // instead of the display overload.
                _AddCampoTRel("_TipoDoc", "Tiponifjur", false, true, false);
                // Combo column with an empty column name and Updatable.No, so the chosen text
                // reaches the table only through _TipoDoc, which the combo setter updates. The
                // items come from _getTipoDocSociedades.
                _AddCampoTRel("_TipoDocCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Tipo documento", gridColumnsTypes.Combo, null, 10, _getTipoDocSociedades());


                _AddCampoTRel("_Nifjurid", "Nifjurid", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Documento jurídico");

                // Nationality column, validated against the same Paises table.
                ewCampoTRel nacional = _AddCampoTRel("_Nacional", "Nacional", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Nacionalidad");
                nacional._PermiteDuplicados = true;
                nacional._Validar_Dato_BaseDatos = "Comunes";
                nacional._Validar_Dato_Tabla = "Paises";
                nacional._Validar_Dato_Clave = "Codigo";
                nacional._Validar_Dato_Campos = "Nombre";
                nacional._Validar_Asignar_Cargando = true;
                // A successful lookup assigns the country name to _NombreNacional.
                nacional._Validar_Dato_CampoTRel_Asignar = "_NombreNacional";
                nacional._Browser = new btBrowser();
                nacional._Browser._Campos = "Codigo,Nombre";
                nacional._Browser._Campo_Predet = "Nombre";
                nacional._Browser._Clave = "Codigo";
                nacional._Browser._DataBase = "Comunes";
                nacional._Browser._Tabla = "Paises";
                nacional._Browser._Titulo = "Listado de nacionalidades";
                nacional._Browser._Titulos_Campos = "Código,Nombre";
                nacional._Browser.NombreMantenimiento = "PAISES";
                nacional._Mante = new btMante();
                nacional._Mante._NombreManteNet = "PAISES";

                // Display-only name column with no table column, neither updatable nor editable.
                _AddCampoTRel("_NombreNacional", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre nacionalidad");

                // Registered after the nationality name column, so domicile and registry data come
                // last.
                _AddCampoTRel("_Domsocial", "Domsocial", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Domicilio social");
                _AddCampoTRel("_Lei", "Lei", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Datos registrales/LEI");
            }
            /// <summary>
            /// Builds the combo items from the description of every TipoDocSociedades member, in
            /// the order Enum.GetValues returns them, which is by underlying value. The
            /// _TipoDocCombo setter maps a picked item only if its text equals what
            /// __GetDescription returns for that member.
            /// </summary>
            private List<object> _getTipoDocSociedades()
            {
                List<object> loTiposDoc = new List<object>();

                foreach (TipoDocSociedades tipoDoc in Enum.GetValues(typeof(TipoDocSociedades)).Cast<TipoDocSociedades>())
                {
                    loTiposDoc.Add(tipoDoc._GetEnumDescription());
                }

                return loTiposDoc;
            }


        }
        public partial class DepositoCuentasPFAS : ewManteTRel<DepositoCuentasPFAS.PersonaFisicaAsimilada, DepositoCuentasPFAS.Clave>
        {

            /// <summary>
            /// Key for dc_pfas lines. It has only a company filter and the line field, with no
            /// type.
            /// </summary>
            public class Clave : IClaves
            {


                public ClaveTRel _Empresa { get; set; }


                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                }
            }

            public partial class PersonaFisicaAsimilada : ILinTRel
            {
                /// <summary>
                /// Backing fields for the line number, the birth date and the owning maintenance of
                /// each dc_pfas row.
                /// </summary>
                int _nLinea;
                DateTime _dFechaNacimiento;
                DepositoCuentas.DepositoCuentasPFAS loParent;
                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
            }

            /// <summary>
            /// Both constructors build the column structure. The second one first seeds the company
            /// filter.
            /// </summary>
            public DepositoCuentasPFAS()
            {
                CrearEstructura();
            }
            public DepositoCuentasPFAS(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                CrearEstructura();
            }

            /// <summary>
            /// As in the dc_pfind grid, it loads only when a main maintenance is attached, taking
            /// the company filter from its _Codigo.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((DepositoCuentas)_ewMantePrincipal)._Codigo;
                    base._Load();
                }
            }

            /// <summary>
            /// Column layout for dc_pfas. It has three country lookups, for document, nationality
            /// and residence, all against Comunes.Paises, plus a dated birth column.
            /// </summary>
            void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "dc_pfas";
                _Condicion = "";
                _OrdenarPor = " linea ";
                _AddCampoTRel("_Empresa", "Codigo");
                _AddCampoTRel("_Linea", "Linea");
                _AddCampoTRel("_Nombre", "Nombre", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Apellidos, Nombre");
                // The document country goes to column Paisnif. Unlike nationality and residence,
                // no name field is set to receive the looked-up name.
                ewCampoTRel pDocumento = _AddCampoTRel("_PDocumento", "Paisnif", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "País exp.documento");
                pDocumento._PermiteDuplicados = true;
                pDocumento._Validar_Dato_BaseDatos = "Comunes";
                pDocumento._Validar_Dato_Tabla = "Paises";
                pDocumento._Validar_Dato_Clave = "Codigo";
                pDocumento._Validar_Dato_Campos = "Nombre";
                pDocumento._Validar_Asignar_Cargando = true;
                pDocumento._Browser = new btBrowser();
                pDocumento._Browser._Campos = "Codigo,Nombre";
                pDocumento._Browser._Campo_Predet = "Nombre";
                pDocumento._Browser._Clave = "Codigo";
                pDocumento._Browser._DataBase = "Comunes";
                pDocumento._Browser._Tabla = "Paises";
                pDocumento._Browser._Titulo = "Listado de países de expedición de documento";
                pDocumento._Browser._Titulos_Campos = "Código,Nombre";
                pDocumento._Browser.NombreMantenimiento = "PAISES";
                pDocumento._Mante = new btMante();
                pDocumento._Mante._NombreManteNet = "PAISES";
                // The numeric type is stored in Tiponif, and the combo column beside it shows the
                // TipoDoc descriptions from _getTipoDoc.
                _AddCampoTRel("_TipoDoc", "Tiponif", false, true, false);
                _AddCampoTRel("_TipoDocCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Tipo documento", gridColumnsTypes.Combo, null, 10, _getTipoDoc());

                _AddCampoTRel("_NIF", "Nif", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Documento", gridColumnsTypes.Texto, null, 10);
                // Birth date uses a date column. New rows get a default value from the row-new
                // handler below.
                _AddCampoTRel("_FechaNacimiento", "Fechanac", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha de nacimiento", gridColumnsTypes.Fecha, null, 6);
                ewCampoTRel nacional = _AddCampoTRel("_Nacional", "Nacional", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Nacionalidad");
                nacional._PermiteDuplicados = true;
                nacional._Validar_Dato_BaseDatos = "Comunes";
                nacional._Validar_Dato_Tabla = "Paises";
                nacional._Validar_Dato_Clave = "Codigo";
                nacional._Validar_Dato_Campos = "Nombre";
                nacional._Validar_Asignar_Cargando = true;
                nacional._Validar_Dato_CampoTRel_Asignar = "_NombreNacional";
                nacional._Browser = new btBrowser();
                nacional._Browser._Campos = "Codigo,Nombre";
                nacional._Browser._Campo_Predet = "Nombre";
                nacional._Browser._Clave = "Codigo";
                nacional._Browser._DataBase = "Comunes";
                nacional._Browser._Tabla = "Paises";
                nacional._Browser._Titulo = "Listado de nacionalidades";
                nacional._Browser._Titulos_Campos = "Código,Nombre";
                nacional._Browser.NombreMantenimiento = "PAISES";
                nacional._Mante = new btMante();
                nacional._Mante._NombreManteNet = "PAISES";

                _AddCampoTRel("_NombreNacional", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre nacionalidad");

                // Residence column, validated like nationality. A successful lookup fills
                // _NombrePResiden.
                ewCampoTRel residen = _AddCampoTRel("_PResiden", "Presiden", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Residencia");
                residen._PermiteDuplicados = true;
                residen._Validar_Dato_BaseDatos = "Comunes";
                residen._Validar_Dato_Tabla = "Paises";
                residen._Validar_Dato_Clave = "Codigo";
                residen._Validar_Dato_Campos = "Nombre";
                residen._Validar_Asignar_Cargando = true;
                residen._Validar_Dato_CampoTRel_Asignar = "_NombrePResiden";
                residen._Browser = new btBrowser();
                residen._Browser._Campos = "Codigo,Nombre";
                residen._Browser._Campo_Predet = "Nombre";
                residen._Browser._Clave = "Codigo";
                residen._Browser._DataBase = "Comunes";
                residen._Browser._Tabla = "Paises";
                residen._Browser._Titulo = "Listado de países de residencia";
                residen._Browser._Titulos_Campos = "Código,Nombre";
                residen._Browser.NombreMantenimiento = "PAISES";
                residen._Mante = new btMante();
                residen._Mante._NombreManteNet = "PAISES";

                _AddCampoTRel("_NombrePResiden", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre país residencia");
            }

            /// <summary>
            /// Runs the base grid setup first and then subscribes to the grid's new-row event.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(this._ManteGrid__DataSource_Row_New_Event1);
            }

            /// <summary>
            /// When the grid inserts a row, the current item's birth date is set to today. The
            /// insert position passed in is not used.
            /// </summary>
            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                _CurrentItem._FechaNacimiento = DateTime.Today;
            }


            /// <summary>
            /// Lists the description of every TipoDoc member for the combo, in the order
            /// Enum.GetValues returns them. The texts must equal those the row's _TipoDocCombo
            /// setter compares against, or a picked item is not mapped to a number.
            /// </summary>
            private List<object> _getTipoDoc()
            {
                List<object> loTiposDoc = new List<object>();

                foreach (TipoDoc tipoDoc in Enum.GetValues(typeof(TipoDoc)).Cast<TipoDoc>())
                {
                    loTiposDoc.Add(tipoDoc._GetEnumDescription());
                }

                return loTiposDoc;
            }
        }
    }
}
