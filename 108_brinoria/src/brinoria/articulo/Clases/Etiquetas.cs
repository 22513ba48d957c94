/*
 * Manages label designs and the data lines printed on them. EtiquetaImprimir holds one line to
 * label. It is built from an article or a grid DataRow, and when GS1-128 is enabled in the lot
 * settings it also prepares bracketed, raw and caption text for each application identifier.
 * Etiqueta is one named design of a label type: its report file sits in a custom or base folder
 * under the server path, and its printer and default flag are stored as XML in the COMUNES
 * ETIQUETAS table for each terminal. Etiquetas loads the designs of one type for the current
 * terminal. It first copies rows that other terminals have and this terminal lacks, then adds base
 * report files that have no row.
 */
using brinoria.articulo.DataAccess;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.articulo.Clases
{
    public class Etiquetas
    {
        public enum TipoEtiqueta
        {
            [Description("Todas")]
            Todas = 0,
            [Description("Peso o artículo")]
            PesoArticulo,
            [Description("Sólo lote")]
            SoloLotes,
            [Description("Peso y lote")]
            PesoLote
        }

        public enum TipoBarras
        {
            [Description("Código de barras")]
            Barras = 0,
            [Description("Código de barras por talla y color")]
            BarrasTyC,
            [Description("Referencia de proveedor")]
            Referpro,
            [Description("Código de artículo")]
            Articulo,
            [Description("Composición códigos artículos, talla y color")]
            ArticuloTyC,
            [Description("Composición códigos artículos, lote y caducidad")]
            ArticuloLote
        }

        /// <summary>
        /// One line to label, with its article, variant, lot, quantities and the barcode strings
        /// derived from them. The lot settings are read from the global variable each time an
        /// instance is created, so a later replacement of that global value does not reach existing
        /// instances.
        /// </summary>
        public class EtiquetaImprimir
        {
            private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
            private string _cCodigo = string.Empty;
            private string _cTalla = string.Empty;
            private string _cColor = string.Empty;

            public bool _Sel { get; set; }
            /// <summary>
            /// Assigning a different code looks up the name in the GESTION ARTICULO table. When the
            /// lookup gives a non-blank name, the article and its size/colour and lot flags are
            /// reloaded. With a blank name, _Codigo and _Nombre already hold the new values while
            /// the previous article stays. Assigning the same code again does nothing.
            /// </summary>
            public string _Codigo
            {
                get => _cCodigo;
                set
                {
                    if (_cCodigo != value)
                    {
                        _cCodigo = value;
                        _Nombre = DB.SQLValor("ARTICULO", "CODIGO", value, "NOMBRE", "GESTION").ToString();

                        if (!(_Nombre == null) && !string.IsNullOrWhiteSpace(_Nombre))
                        {
                            string cCodigoAnterior = _Articulo._Codigo;
                            _Articulo = new Articulo(value);
                            _UsaTyc = _Articulo._Con_TallasyColores;
                            _UsaLote = _Articulo._Con_Lotes();

                            // The reset runs only when the line already held an article with a
                            // code. A first assignment therefore keeps values set before it, while
                            // switching articles clears variant, lot, quantities, the barcode
                            // counters and all thirty GS1 strings; _EAN14, _UnidadesEnvase and the
                            // _Barras texts are not reset.
                            if (!(cCodigoAnterior == null) && !string.IsNullOrWhiteSpace(cCodigoAnterior))
                            {
                                _Talla = string.Empty;
                                _Color = string.Empty;
                                _Lote = string.Empty;
                                _Caducidad = null;
                                _Etiquetas = 0;
                                _Unidades = 0;
                                _Peso = 0;
                                _NumCodBarras = 0;
                                _NumCodBarrasArt = 0;
                                _NumCodBarrasArticuloLote = 0;
                                _NumCodBarrasArticuloTyC = 0;
                                _NumCodBarrasProv = 0;
                                _NumCodBarrasTyC = 0;
                                _EANC01 = string.Empty;
                                _EANB01 = string.Empty;
                                _EAND01 = string.Empty;
                                _EANC02 = string.Empty;
                                _EANB02 = string.Empty;
                                _EAND02 = string.Empty;
                                _EANC17 = string.Empty;
                                _EANB17 = string.Empty;
                                _EAND17 = string.Empty;
                                _EANC15 = string.Empty;
                                _EANB15 = string.Empty;
                                _EAND15 = string.Empty;
                                _EANC11 = string.Empty;
                                _EANB11 = string.Empty;
                                _EAND11 = string.Empty;
                                _EANC13 = string.Empty;
                                _EANB13 = string.Empty;
                                _EAND13 = string.Empty;
                                _EANC10 = string.Empty;
                                _EANB10 = string.Empty;
                                _EAND10 = string.Empty;
                                _EANC30 = string.Empty;
                                _EANB30 = string.Empty;
                                _EAND30 = string.Empty;
                                _EANC37 = string.Empty;
                                _EANB37 = string.Empty;
                                _EAND37 = string.Empty;
                                _EANC310 = string.Empty;
                                _EANB310 = string.Empty;
                                _EAND310 = string.Empty;
                            }
                        }
                    }
                }
            }
            public string _Nombre { get; set; } = string.Empty;
            public string _Talla
            {
                get => _cTalla;
                set
                {
                    _cTalla = value;
                }
            }
            public string _Color
            {
                get => _cColor;
                set
                {
                    _cColor = value;
                }
            }
            public string _Lote { get; set; } = string.Empty;
            public DateTime? _Caducidad { get; set; }
            public int _Etiquetas { get; set; }
            public decimal _Unidades { get; set; }
            public decimal _Peso { get; set; }
            /// <summary>
            /// Filled only by the DataRow constructor.
            /// </summary>
            public int _UnidadesEnvase { get; set; }
            /// <summary>
            /// Text placed after identifiers 01 and 02 in the GS1 strings; taken trimmed from the
            /// EAN column and not padded or checked here.
            /// </summary>
            public string _EAN14 { get; set; } = string.Empty;
            /// <summary>
            /// Counters whose names follow the TipoBarras members; within this class they are only
            /// zeroed when the article changes.
            /// </summary>
            internal int _NumCodBarras { get; set; }
            internal int _NumCodBarrasTyC { get; set; }
            internal int _NumCodBarrasProv { get; set; }
            internal int _NumCodBarrasArt { get; set; }
            internal int _NumCodBarrasArticuloTyC { get; set; }
            internal int _NumCodBarrasArticuloLote { get; set; }
            internal string _Barras { get; set; } = string.Empty;
            internal string _BarrasTyC { get; set; } = string.Empty;
            internal string _BarrasProv { get; set; } = string.Empty;
            internal string _BarrasArt { get; set; } = string.Empty;
            internal string _BarrasArticuloTyC { get; set; } = string.Empty;
            internal string _BarrasArticuloLote { get; set; } = string.Empty;
            /// <summary>
            /// Starts as an empty Articulo so the _Codigo setter can read the previous code without
            /// a null check.
            /// </summary>
            internal Articulo _Articulo { get; set; } = new Articulo();
            public bool _UsaTyc { get; set; }
            public bool _UsaLote { get; set; }
            /// <summary>
            /// GS1 strings come in threes for each application identifier. C is the readable text
            /// with the identifier in brackets, B is the barcode data with the bare identifier, and
            /// D is a caption. They stay empty unless the DataRow constructor runs with GS1-128
            /// enabled.
            /// </summary>
            internal string _EANC01 { get; set; } = string.Empty;
            internal string _EANB01 { get; set; } = string.Empty;
            internal string _EAND01 { get; set; } = string.Empty;
            internal string _EANC02 { get; set; } = string.Empty;
            internal string _EANB02 { get; set; } = string.Empty;
            internal string _EAND02 { get; set; } = string.Empty;
            internal string _EANC17 { get; set; } = string.Empty;
            internal string _EANB17 { get; set; } = string.Empty;
            internal string _EAND17 { get; set; } = string.Empty;
            internal string _EANC15 { get; set; } = string.Empty;
            internal string _EANB15 { get; set; } = string.Empty;
            internal string _EAND15 { get; set; } = string.Empty;
            internal string _EANC11 { get; set; } = string.Empty;
            internal string _EANB11 { get; set; } = string.Empty;
            internal string _EAND11 { get; set; } = string.Empty;
            internal string _EANC13 { get; set; } = string.Empty;
            internal string _EANB13 { get; set; } = string.Empty;
            internal string _EAND13 { get; set; } = string.Empty;
            internal string _EANC10 { get; set; } = string.Empty;
            internal string _EANB10 { get; set; } = string.Empty;
            internal string _EAND10 { get; set; } = string.Empty;
            internal string _EANC30 { get; set; } = string.Empty;
            internal string _EANB30 { get; set; } = string.Empty;
            internal string _EAND30 { get; set; } = string.Empty;
            internal string _EANC37 { get; set; } = string.Empty;
            internal string _EANB37 { get; set; } = string.Empty;
            internal string _EAND37 { get; set; } = string.Empty;
            internal string _EANC310 { get; set; } = string.Empty;
            internal string _EANB310 { get; set; } = string.Empty;
            internal string _EAND310 { get; set; } = string.Empty;

            /// <summary>
            /// Leaves every field at its default; assigning _Codigo afterwards triggers the article
            /// lookup.
            /// </summary>
            public EtiquetaImprimir() { }

            /// <summary>
            /// Builds a selected line straight from a loaded article. It writes the backing fields
            /// rather than the _Codigo property, so no name lookup or reset happens. A negative
            /// label count is clamped, so -3 becomes 0.
            /// </summary>
            public EtiquetaImprimir(Articulo toArticulo, int tnEtiquetas, string tcTalla = "", string tcColor = "")
            {
                _Sel = true;
                _cCodigo = toArticulo._Codigo;
                _Nombre = toArticulo._Nombre;

                if (tnEtiquetas < 0)
                {
                    tnEtiquetas = 0;
                }

                _Etiquetas = tnEtiquetas;
                _cTalla = tcTalla;
                _cColor = tcColor;
                _Articulo = toArticulo;
                _UsaTyc = toArticulo._Con_TallasyColores;
                _UsaLote = toArticulo._Con_Lotes();
            }

            /// <summary>
            /// Builds a line from a grid row with columns SELECCIONADAS, ARTICULO, DEFINICION,
            /// TALLA, COLOR, LOTE, CADUCIDAD, ETIQUETAS, UNIDADES, PESO and EAN, plus PARCIAL and
            /// DECIMALES when GS1-128 is on.
            /// </summary>
            public EtiquetaImprimir(DataRow tdrLin)
            {
                _Sel = Convert.ToBoolean(tdrLin["SELECCIONADAS"]);
                // Goes through the property setter, so the name lookup and article load happen
                // here, before the row's own values are assigned.
                _Codigo = tdrLin["ARTICULO"].ToString().Trim();
                // The row's description replaces the name the setter looked up; if it is blank,
                // the article's name is used below.
                _Nombre = tdrLin["DEFINICION"].ToString().Trim();
                _Talla = tdrLin["TALLA"].ToString().Trim();
                _Color = tdrLin["COLOR"].ToString().Trim();
                // Replaces the article built by the setter with one that also carries size and
                // colour, and the flags below are read from this one.
                _Articulo = new Articulo(_Codigo, _Talla, _Color);

                if (string.IsNullOrWhiteSpace(_Nombre))
                {
                    _Nombre = _Articulo._Nombre;
                }

                _Lote = tdrLin["LOTE"].ToString().Trim();
                // A DBNull expiry stays null, which later leaves the date identifiers empty.
                _Caducidad = (tdrLin["CADUCIDAD"] != DBNull.Value ? Convert.ToDateTime(tdrLin["CADUCIDAD"]) : null);
                _Etiquetas = Convert.ToInt32(tdrLin["ETIQUETAS"]);
                _Unidades = Convert.ToDecimal(tdrLin["UNIDADES"]);
                _Peso = Convert.ToDecimal(tdrLin["PESO"]);
                _EAN14 = tdrLin["EAN"].ToString().Trim();
                _UsaTyc = _Articulo._Con_TallasyColores;
                _UsaLote = _Articulo._Con_Lotes();

                // Lot-tracked lines take the per-package count from the label count column, other
                // lines from the units column.
                if (_UsaLote)
                {
                    _UnidadesEnvase = Convert.ToInt32(tdrLin["ETIQUETAS"]);
                }
                else
                {
                    _UnidadesEnvase = Convert.ToInt32(tdrLin["UNIDADES"]);
                }

                // GS1-128 strings are built only when the lot settings enable them; otherwise
                // every C, B and D string stays empty.
                if (_oLotesConfig._Ean128)
                {
                    _EANC01 = "(01)" + _EAN14;
                    _EANB01 = "01" + _EAN14;
                    _EAND01 = "Articulo:" + _Nombre;
                    _EANC02 = "(02)" + _EAN14;
                    _EANB02 = "02" + _EAN14;
                    _EAND02 = "Articulo:" + _Nombre;


                    // Date identifiers need dates enabled in the settings and an expiry on the
                    // row. The one expiry date feeds the expiry, best-before, production and
                    // packaging identifiers alike.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        if (_Caducidad != null)
                        {
                            // The code form is YYMMDD, using the last two characters of the
                            // four-digit year text and zero-padded month and day; the caption
                            // shows the same parts as DD/MM/YY.
                            string cCaducidad = Convert.ToDateTime(_Caducidad).Year.ToString().Substring(2, 2) + Convert.ToDateTime(_Caducidad).Month.ToString().PadLeft(2, '0') + Convert.ToDateTime(_Caducidad).Day.ToString().PadLeft(2, '0');
                            string cFecha = Convert.ToDateTime(_Caducidad).Day.ToString().PadLeft(2, '0') + "/" + Convert.ToDateTime(_Caducidad).Month.ToString().PadLeft(2, '0') + "/" + Convert.ToDateTime(_Caducidad).Year.ToString().Substring(2, 2);

                            _EANC17 = "(17)" + cCaducidad;
                            _EANB17 = "17" + cCaducidad;
                            _EAND17 = "Fecha:" + cFecha;
                            _EANC15 = "(15)" + cCaducidad;
                            _EANB15 = "15" + cCaducidad;
                            _EAND15 = "Fecha:" + cFecha;
                            _EANC11 = "(11)" + cCaducidad;
                            _EANB11 = "11" + cCaducidad;
                            _EAND11 = "Fecha Producción:" + cFecha;
                            _EANC13 = "(13)" + cCaducidad;
                            _EANB13 = "13" + cCaducidad;
                            _EAND13 = "Fecha Envasado:" + cFecha;
                        }
                    }

                    // The lot is appended as is, with no length limit or separator, and still
                    // produces (10) when empty.
                    _EANC10 = "(10)" + _Lote;
                    _EANB10 = "10" + _Lote;
                    _EAND10 = "Lote:" + _Lote;

                    // Quantity falls back to PARCIAL when UNIDADES is zero. The code text is the
                    // whole number from Convert.ToInt32, which rounds a decimal to the nearest
                    // integer with halves going to even, padded to eight digits. So 12 units give
                    // 00000012 and (30)00000012, while the caption shows the value rounded to
                    // DECIMALES.
                    string cUds = Convert.ToString(_Unidades == 0 ? Convert.ToInt32(tdrLin["PARCIAL"]) : Convert.ToInt32(_Unidades)).PadLeft(8, '0');
                    string cUds2 = Convert.ToString(_Round(_Unidades == 0 ? Convert.ToInt32(tdrLin["PARCIAL"]) : _Unidades, Convert.ToInt32(tdrLin["DECIMALES"])));

                    _EANC30 = "(30)" + cUds;
                    _EANB30 = "30" + cUds;
                    _EAND30 = "Unidades:" + cUds2;
                    _EANC37 = "(37)" + cUds;
                    _EANB37 = "37" + cUds;
                    _EAND37 = "Unidades:" + cUds2;

                    // Weight text is the rounded value with any comma or dot removed, padded to
                    // six digits. DECIMALES becomes the identifier's fourth digit, so a rounded
                    // weight written 1,25 with DECIMALES 2 gives 000125 and (3102)000125.
                    string cPeso = Convert.ToString(_Round(_Peso, Convert.ToInt32(tdrLin["DECIMALES"]))).Replace(",", "").Replace(".", "").PadLeft(6, '0');
                    string cPeso2 = Convert.ToString(_Round(_Peso, Convert.ToInt32(tdrLin["DECIMALES"])));

                    _EANC310 = "(310" + Convert.ToString(tdrLin["DECIMALES"]) + ")" + cPeso;
                    _EANB310 = "310" + Convert.ToString(tdrLin["DECIMALES"]) + cPeso;
                    _EAND310 = "Peso:" + cPeso2;
                }
            }
        }

        /// <summary>
        /// One named label design of a type, tying a report file on the server to a database row.
        /// Name and type are lower-cased on assignment, and together with the terminal variable
        /// they select the rows queried here.
        /// </summary>
        public class Etiqueta : IEtiquetasPropiedades
        {
            public enum TipoEan
            {
                Ean8 = 1, Ean13 = 2, Ean128 = 3
            }

            /// <summary>
            /// Rewritten by _Comprobar and _Delete to the folder where the report was looked for or
            /// found.
            /// </summary>
            private string _cPathEtiquetas = string.Empty;
            private string _cNombre = string.Empty;
            private string _cImpresora = string.Empty;
            private string _cTipoEtiqueta = string.Empty;
            /// <summary>
            /// File name of the blank template that _Comprobar copies to start a new design.
            /// </summary>
            private string _cReportBase = "template.template";
            private bool _bImpresoraEtiqueta;
            private bool _bPredeterminada;
            /// <summary>
            /// Column names for the data table passed to the report. The default list serves
            /// article labels; the envioeti type or the list constructor replace it.
            /// </summary>
            private List<string> _lstFields = new List<string>
            {
                "codigo", "definicion", "ean8", "ean13", "precio", "lote", "caducidad", "serie", "tipo", "etiquetas", "fecha_rec", "nom_pro", "barras",
                "EANC01", "EANB01", "EAND01", "EANC02", "EANB02", "EAND02", "EANC10", "EANB10", "EAND10", "EANC11", "EANB11", "EAND11",
                "EANC13", "EANB13", "EAND13", "EANC15", "EANB15", "EAND15", "EANC17", "EANB17", "EAND17", "EANC30", "EANB30", "EAND30",
                "EANC37", "EANB37", "EAND37", "EANC310", "EANB310", "EAND310", "talla", "nom_talla", "color", "nom_color", "medida", "nom_medida",
                "carac", "nom_carac", "observacio", "definicion2", "nombre2", "familia", "nom_familia", "marca", "nom_marca",
                "precio_simbolo", "divisa", "simbolo_divisa", "iva_incluido"
            };
            System.Data.DataTable _oDataTable = new System.Data.DataTable();
            private string _cTableName = "articulo";


            /// <summary>
            /// Columns are added from the current field list only when the table is read with no
            /// columns. _TipoEtiqueta or the field list must therefore be set before the first
            /// read. A table assigned through the setter that already has columns is returned
            /// unchanged.
            /// </summary>
            public System.Data.DataTable _DataTable
            {
                get
                {
                    if (_oDataTable.Columns.Count == 0)
                    {
                        foreach (var fieldName in _lstFields)
                        {
                            _oDataTable.Columns.Add(fieldName);
                        }

                        _oDataTable.TableName = _cTableName;
                    }

                    return _oDataTable;
                }
                set => _oDataTable = value;
            }
            public string _TipoEtiqueta
            {
                get => _cTipoEtiqueta;
                // The value is lower-cased, so it must not be null. Only envioeti changes the
                // field list and table name; any other value keeps the current list, including an
                // earlier envioeti list.
                set
                {
                    _cTipoEtiqueta = value.ToLower();
                    if (_cTipoEtiqueta == "envioeti")
                    {
                        _lstFields = new List<string>
                        {
                            "NombreEmp", "DireccionEmp", "CodposEmp", "PoblacionEmp", "ProvinciaEmp",
                            "NombreCli", "DireccionCli", "CodposCli", "PoblacionCli", "ProvinciaCli",
                            "Telefono", "Conducto", "Bultos", "Portes", "Peso","Letra", "Documento"
                        };

                        _cTableName = "envioeti";
                    }
                }
            }
            public string _ReportBase
            {
                get => _cReportBase;
                set => _cReportBase = value;
            }
            /// <summary>
            /// Names are kept in lower case. _Load compares them with report file names also
            /// converted to lower case.
            /// </summary>
            public string _Nombre
            {
                get => _cNombre;
                // Names are kept in lower case. _Load compares them with report file names also
                // converted to lower case.
                set => _cNombre = value.ToLower();
            }
            public string _Impresora
            {
                get => _cImpresora;
                set => _cImpresora = value;
            }
            public bool _ImpresoraEtiqueta
            {
                get => _bImpresoraEtiqueta;
                set => _bImpresoraEtiqueta = value;
            }
            public bool _Predeterminada
            {
                get => _bPredeterminada;
                set => _bPredeterminada = value;
            }

            public Etiqueta()
            {
            }

            /// <summary>
            /// Replaces the default field list; setting _TipoEtiqueta to envioeti afterwards still
            /// overrides it.
            /// </summary>
            public Etiqueta(List<string> tlisCampos)
            {
                _lstFields = tlisCampos;
            }

            /// <summary>
            /// Writes this design's XML config for the current terminal, updating the existing row
            /// or inserting one. When this design is the default, every design of the type that
            /// _Load returns is first saved with the flag off, and that includes this one. Its own
            /// row is then rewritten with the flag on. Those nested saves do not cascade because
            /// their flag is false, and base files with no row gain a row through them.
            /// </summary>
            public void _Save()
            {
                string cSql = string.Empty;
                System.Data.DataTable ldtEtiqueta = new System.Data.DataTable();
                string cConfig = string.Empty;

                if (_Predeterminada)
                {
                    Etiquetas loEtiquetas = new Etiquetas
                    {
                        _TipoEtiqueta = _TipoEtiqueta
                    };
                    loEtiquetas._Load();
                    foreach (Etiquetas.Etiqueta item in loEtiquetas._Etiquetas)
                    {
                        item._Predeterminada = false;
                        item._Save();
                    }
                }

                // The row is found by terminal, type and name; the usuario column is only written
                // on insert.
                cSql = "SELECT config "
                     + "  FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " "
                     + " WHERE terminal = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal")) + " "
                     + "   AND tipo = " + DB.SQLString(_TipoEtiqueta) + " "
                     + "   AND nombre = " + DB.SQLString(_Nombre);
                DB.SQLExec(cSql, ref ldtEtiqueta, 0, false);

                cConfig = _EtiquetaConfigToXml();
                if (ldtEtiqueta != null && ldtEtiqueta.Rows.Count > 0)
                {
                    cSql = "UPDATE " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " "
                         + "   SET config = " + DB.SQLString(cConfig) + " "
                         + " WHERE terminal = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal")) + " "
                         + "   AND tipo = " + DB.SQLString(_TipoEtiqueta) + " "
                         + "   AND nombre = " + DB.SQLString(_Nombre);
                    DB.SQLExec(cSql);

                    return;
                }

                // usuario stores the user variable with _NET appended.
                cSql = "INSERT INTO " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " (terminal, usuario, tipo, nombre, config) "
                     + "     VALUES(" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))) + ", "
                     + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") + ", "
                     + DB.SQLString(_TipoEtiqueta) + ", "
                     + DB.SQLString(_Nombre) + ", "
                     + DB.SQLString(cConfig) + ")";
                DB.SQLExec(cSql);
            }

            /// <summary>
            /// Opens the report editor on nombre.report with this design's data table, whose table
            /// name becomes the title; filters are cleared first.
            /// </summary>
            public void _Design()
            {
                btImprimir btPrint = new btImprimir();
                btPrint._TipoReport = Report.TipoReport.Etiqueta;
                btPrint._TipoEtiqueta = _TipoEtiqueta;
                btPrint._Report = _Nombre + ".report";
                btPrint._DataTable = _DataTable;
                btPrint._Title = btPrint._DataTable.TableName;
                btPrint._Filtros.Clear();
                btPrint._Edit();
            }

            /// <summary>
            /// Prints nombre.report with _DataTable on the stored printer. The title is always
            /// articulo, whatever the table name.
            /// </summary>
            public void _Print()
            {
                btImprimir btPrint = new btImprimir();

                btPrint._TipoReport = Report.TipoReport.Etiqueta;
                btPrint._TipoEtiqueta = _TipoEtiqueta;
                btPrint._Report = _Nombre + ".report";
                btPrint._Filtros.Clear();
                btPrint._DataTable = _DataTable;
                btPrint._Title = "articulo";
                btPrint._Printer = _Impresora;
                btPrint._Print("");
            }

            /// <summary>
            /// Prepares a new design name. It returns false, touching nothing, when this terminal
            /// already has a row with that name and type. Otherwise it takes the template from the
            /// custom folder, or from the base folder when the custom one lacks it. It copies the
            /// template into the custom folder as nombre.report, overwriting any file there, and
            /// returns true. When neither folder has the template, nothing is copied and the result
            /// is still true. No database row is written here.
            /// </summary>
            public bool _Comprobar()
            {
                string cPath = string.Empty;
                System.Data.DataTable ldtEtiqueta = new System.Data.DataTable();
                string cSql = string.Empty;

                cSql = "SELECT nombre, config, terminal "
                     + "  FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " "
                     + " WHERE terminal = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal")) + " "
                     + "   AND nombre = " + DB.SQLString(_Nombre) + " "
                     + "   AND tipo = " + DB.SQLString(_TipoEtiqueta);
                DB.SQLExec(cSql, ref ldtEtiqueta, 0, false);
                if (ldtEtiqueta != null && ldtEtiqueta.Rows.Count > 0)
                {
                    return false;
                }

                // cPath stays the custom folder; it is both the first place searched for the
                // template and the destination of the copy.
                cPath = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathPersonalizado + _TipoEtiqueta + @"\";
                _cPathEtiquetas = cPath;

                if (!File.Exists(_cPathEtiquetas + _ReportBase))
                {
                    _cPathEtiquetas = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\";
                }

                if (File.Exists(_cPathEtiquetas + _ReportBase))
                {
                    if (Directory.Exists(cPath) == false)
                    {
                        Directory.CreateDirectory(cPath);
                    }

                    if (Directory.Exists(cPath))
                    {
                        File.Copy(_cPathEtiquetas + _ReportBase, cPath + _Nombre + ".report", true);
                        // The copy may keep a read-only flag from the template; clearing it lets
                        // the design be overwritten or deleted later.
                        _Treure_Solo_Lectura(cPath + _Nombre + ".report");
                    }
                }

                return true;
            }

            /// <summary>
            /// Deletes the design's file only when it is in the custom folder; a design found only
            /// in the base folder keeps its file. The row is then deleted by type and name with no
            /// terminal condition, so it is removed for every terminal.
            /// </summary>
            public void _Delete()
            {
                _cPathEtiquetas = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathPersonalizado + _TipoEtiqueta + @"\";

                if (!File.Exists(_cPathEtiquetas + _Nombre + ".report"))
                {
                    _cPathEtiquetas = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\";
                }
                else
                {
                    if (File.Exists(_cPathEtiquetas + _Nombre + ".report"))
                    {
                        _Treure_Solo_Lectura(_cPathEtiquetas + _Nombre + ".report");
                        File.Delete(_cPathEtiquetas + _Nombre + ".report");
                    }
                }

                string cSql = string.Empty;

                cSql = "DELETE "
                     + "  FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " "
                     + " WHERE tipo = " + DB.SQLString(_TipoEtiqueta) + " "
                     + "   AND nombre = " + DB.SQLString(_Nombre);
                DB.SQLExec(cSql);
            }

            /// <summary>
            /// Shows the properties dialog for this instance modally and returns the result it
            /// closed with.
            /// </summary>
            public DialogResult _Show()
            {
                frmEtiquetasPropiedades loForm = new frmEtiquetasPropiedades
                {
                    _Etiqueta = this
                };
                loForm._ShowDialog();

                return loForm.DialogResult;
            }

            /// <summary>
            /// Serialises name, type, printer and the two flags. The flags are written as True or
            /// False by ToString, which is the text Convert.ToBoolean reads back in _Load. Only
            /// printer and flags are read back; name and type come from the row.
            /// </summary>
            private string _EtiquetaConfigToXml()
            {
                XmlDocument xmlConfig = new XmlDocument();

                XmlNode loNodoXml = xmlConfig.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlConfig.AppendChild(loNodoXml);

                XmlNode loRootNode = xmlConfig.CreateElement("etiqueta");
                xmlConfig.AppendChild(loRootNode);

                XmlNode lonombre = xmlConfig.CreateElement("nombre");
                lonombre.InnerText = _Nombre;
                loRootNode.AppendChild(lonombre);

                XmlNode lotipo = xmlConfig.CreateElement("tipo");
                lotipo.InnerText = _TipoEtiqueta;
                loRootNode.AppendChild(lotipo);

                XmlNode loImpresora = xmlConfig.CreateElement("impresora");
                loImpresora.InnerText = _Impresora;
                loRootNode.AppendChild(loImpresora);

                XmlNode loImpresoraEtiqueta = xmlConfig.CreateElement("impresoraEtiqueta");
                loImpresoraEtiqueta.InnerText = (_ImpresoraEtiqueta).ToString();
                loRootNode.AppendChild(loImpresoraEtiqueta);

                XmlNode loPredeterminada = xmlConfig.CreateElement("predeterminada");
                loPredeterminada.InnerText = (_Predeterminada).ToString();
                loRootNode.AppendChild(loPredeterminada);

                return xmlConfig.OuterXml;
            }

            /// <summary>
            /// Clears only the read-only bit, keeping the other attributes; a file without that bit
            /// is left alone.
            /// </summary>
            private void _Treure_Solo_Lectura(string tcFile)
            {
                FileAttributes attributes = File.GetAttributes(tcFile);

                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(tcFile, attributes);
                }
            }
        }

        /// <summary>
        /// Folders under the wc_iniservidor path, each followed by the label type as a subfolder.
        /// The custom folder is searched first and receives copies from _Comprobar. The base folder
        /// is the fallback and the only one whose files _Load lists.
        /// </summary>
        public const string _cPathBase = @"\reports\brinoria.reports\etiquetas\base\";
        public const string _cPathPersonalizado = @"\reports\brinoria.reports\etiquetas\personalizados\";
        public const string _cReportBase = "template.template";
        public string _TipoEtiqueta { get => _cTipoEtiqueta; set => _cTipoEtiqueta = value; }

        private string _cPathEtiquetas = string.Empty;
        /// <summary>
        /// Replaced with a new list by each _Load call.
        /// </summary>
        public List<Etiqueta> _Etiquetas = new List<Etiqueta>();
        private string _cTipoEtiqueta = string.Empty;
        /// <summary>
        /// The terminal is read once, when the object is built, and is used to filter rows and to
        /// find missing copies.
        /// </summary>
        private readonly string _cTerminalActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).ToString().Trim();
        /// <summary>
        /// Reused by both queries in _Load, so after loading it holds only the current terminal's
        /// rows.
        /// </summary>
        private System.Data.DataTable ldtEtiqueta = new System.Data.DataTable();
        private IEtiquetasDA _etiquetasDA;

        public Etiquetas()
        {
            // The data access object comes from the dependency container and is used to insert
            // per-terminal copies of rows.
            _etiquetasDA = DependencyInjector.Instance.Retrieve<IEtiquetasDA>();
        }

        /// <summary>
        /// Rebuilds _Etiquetas for _TipoEtiqueta; a blank type leaves the list empty. It first
        /// fills gaps in this terminal's rows, then re-reads them, keeps those whose report exists
        /// in the custom or base folder and reads their config. Finally it adds each base report
        /// file that has no row, using default settings.
        /// </summary>
        public void _Load()
        {
            ldtEtiqueta = new System.Data.DataTable();
            string cSql = string.Empty;
            string cNombre = string.Empty;

            _Etiquetas = new List<Etiqueta>();

            if (string.IsNullOrWhiteSpace(_TipoEtiqueta))
            {
                return;
            }

            cSql = "SELECT nombre, config, terminal "
                 + "  FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " "
                 + " WHERE tipo = " + DB.SQLString(_TipoEtiqueta);
            // This first query covers all terminals, so designs missing on the current one can be
            // found.
            DB.SQLExec(cSql, ref ldtEtiqueta, 0, false);

            ComprobarEtiquetaTerminalActual(ldtEtiqueta);

            cSql = " SELECT nombre, config, terminal "
                 + "   FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " "
                 + "  WHERE tipo = " + DB.SQLString(_TipoEtiqueta) + " "
                 + "    AND terminal = " + DB.SQLString(_cTerminalActual);
            // The table is replaced by this terminal's rows only, including any inserted by the
            // previous step.
            DB.SQLExec(cSql, ref ldtEtiqueta, 0, false);

            _cPathEtiquetas = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\";
            string[] aFicheros;
            try
            {
                // Only the base folder is listed, so a custom report with no row never appears. If
                // the folder cannot be read, the error is shown and the method returns with the
                // list still empty.
                aFicheros = Directory.GetFiles(_cPathEtiquetas, "*.report").Select(path => Path.GetFileNameWithoutExtension(path)).ToArray();
            }
            catch (Exception ex)
            {
                _MessageBox(ex.Message);
                return;
            }

            foreach (DataRow ldrLinea in ldtEtiqueta.Rows)
            {
                cNombre = Convert.ToString(ldrLinea["nombre"]).Trim();

                // Comprobamos si la etiqueta es de usuario o base
                string cPath = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathPersonalizado + _TipoEtiqueta + @"\";
                _cPathEtiquetas = cPath;
                // A custom file takes precedence over a base file with the same name.
                if (!File.Exists(_cPathEtiquetas + cNombre + ".report"))
                {
                    _cPathEtiquetas = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\";
                }

                // Rows whose report is in neither folder are skipped, but their database row is
                // kept.
                if (File.Exists(_cPathEtiquetas + cNombre + ".report"))
                {
                    Etiqueta loEtiqueta = new Etiqueta
                    {
                        _TipoEtiqueta = _TipoEtiqueta,
                        _Nombre = cNombre
                    };
                    XmlDocument loXmlConfig = new XmlDocument();
                    loXmlConfig.LoadXml(System.Convert.ToString(ldrLinea["config"]));
                    foreach (XmlNode item in loXmlConfig.DocumentElement.SelectNodes("//*"))
                    {
                        switch (item.Name)
                        {
                            case "impresora":
                                loEtiqueta._Impresora = item.InnerText;
                                break;
                            case "impresoraEtiqueta":
                                loEtiqueta._ImpresoraEtiqueta = Convert.ToBoolean(item.InnerText);
                                break;
                            case "predeterminada":
                                loEtiqueta._Predeterminada = Convert.ToBoolean(item.InnerText);
                                break;
                        }
                    }

                    _Etiquetas.Add(loEtiqueta);
                }
            }

            bool bExiste;
            // Each base file is added unless a design from the rows already has its name, compared
            // in lower case. Added entries have an empty printer and both flags false.
            foreach (string cFile in aFicheros)
            {
                bExiste = false;
                foreach (Etiqueta item in _Etiquetas)
                {
                    if (item._Nombre == cFile.ToLower())
                    {
                        bExiste = true;
                        break;
                    }
                }

                if (bExiste == false)
                {
                    Etiqueta loEtiqueta = new Etiqueta
                    {
                        _TipoEtiqueta = _TipoEtiqueta,
                        _Nombre = cFile
                    };
                    _Etiquetas.Add(loEtiqueta);
                }
            }
        }

        /// <summary>
        /// Ensures the current terminal has a row for each design name of the type. It compares the
        /// distinct names across all terminals with the names this terminal holds, and only when
        /// the counts differ does it look for gaps. For example, with x and y on another terminal
        /// and only x here, the counts are 2 and 1, so y is inserted for this terminal.
        /// </summary>
        private void ComprobarEtiquetaTerminalActual(System.Data.DataTable ldtEtiqueta)
        {
            if (ldtEtiqueta != null && ldtEtiqueta.Rows.Count > 0)
            {
                List<string> lasNombresEtiquetas = ldtEtiqueta.AsEnumerable().Select(t => t.Field<string>("nombre")).Distinct().ToList();
                if (lasNombresEtiquetas.Count > 0)
                {
                    // Terminal values are trimmed before comparing, matching the trimmed
                    // _cTerminalActual.
                    List<string> lasNombresEtiquetastTerminalActual = ldtEtiqueta.AsEnumerable().Where(r => r.Field<string>("terminal").ToString().Trim() == _cTerminalActual).Select(g => g.Field<string>("nombre")).ToList();

                    if (lasNombresEtiquetastTerminalActual.Count != lasNombresEtiquetas.Count)
                    {
                        foreach (var item in lasNombresEtiquetas)
                        {
                            if (lasNombresEtiquetastTerminalActual.Contains(item) == false)
                            {
                                // The first row with that name, from any terminal, is passed to
                                // Insert together with the type.
                                var filaABuscar = ldtEtiqueta.AsEnumerable().Where(r => r.Field<string>("nombre").ToString() == item).Select(g => g).FirstOrDefault();
                                if (filaABuscar != null)
                                {
                                    _etiquetasDA.Insert(filaABuscar, _TipoEtiqueta); //creamos fila en la terminal actual para esa etiqueta
                                }
                            }
                        }
                    }
                }
            }
        }


    }
}
