/*
 * Holds a map-distribution configuration made of a postal-code column, a town column and a
 * dictionary of per-column entries, and converts it to and from XML. The parameterless, boolean
 * and XElement constructors leave both column definitions null, so _IsConfigured stays false until
 * both are assigned. The two-column constructor seeds one active entry under the key "contador".
 * Assigning _Columns stamps the postal-code and town codes onto every entry only when both columns
 * are already set, so set those columns first. _ToXElement writes Activo, Codigo and each entry,
 * and the XElement constructor reads them back without restoring the column definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace brinoria.formul.Clases
{
    public class GoogleMapsConfig
    {
        /// <summary>
        /// True only when both the postal-code and town columns are set; _ColumnPoblacionRel plays
        /// no part in it.
        /// </summary>
        public bool _IsConfigured
        {
            get
            {
                return _oColumnCP != null && _oColumnPoblacion != null;
            }
        }

        #region Columnas
        /// <summary>
        /// Keyed by entry code; the XElement constructor uses each entry's _Codigo as key, and the
        /// two-column constructor uses "contador".
        /// </summary>
        private Dictionary<string,GoogleMapsConfigColums> _oColumns = new Dictionary<string, GoogleMapsConfigColums>();
        /// <summary>
        /// Devuelve o establece la columna que corresponde al campo Código Postal
        /// </summary>
        public ColumnDefinition _ColumnCP
        {
            get { return _oColumnCP; }
            set { _oColumnCP = value; }
        }
        /// <summary>
        /// Devuelve o establece la columna que corresponde al campo Población
        /// </summary>
        public ColumnDefinition _ColumnPoblacion
        {
            get { return _oColumnPoblacion; }
            set { _oColumnPoblacion = value; }
        }
        /// <summary>
        /// Devuelve o establece la columna que corresponde al campo Población la cual actúa de relación para la población (Hemos de recordar que pueden ser campos que no estén en la misma tabla)
        /// </summary>
        public ColumnDefinition _ColumnPoblacionRel
        {
            get { return _oColumnPoblacionRel; }
            set { _oColumnPoblacionRel = value; }
        }
        #endregion

        #region Atributos
        private string _cCodigo = "";
        private string _cErrorMessage = "";
        private bool _bGoogleMaps = false;
        public string _Codigo
        {
            get
            {
                if (_ColumnCP != null && _ColumnPoblacion != null) 
                {
                    _cCodigo = string.Format("{0}@@{1}", _ColumnCP._Codigo, _ColumnPoblacion._Codigo);
                }
                return _cCodigo;
            }
        }
        public bool _Activo
        {
            get { return _bGoogleMaps; }
            set { _bGoogleMaps = value; }
        }
        public Dictionary<string,GoogleMapsConfigColums> _Columns
        {
            get { return _oColumns; }
            // Codes are copied only at assignment time, so entries added to the dictionary later,
            // or columns assigned afterwards, keep their old CP and town codes.
            set 
            { 
                _oColumns = value; 
                if (_IsConfigured)
                {
                    foreach (GoogleMapsConfigColums olGoogleColumn in _oColumns.Values) 
                    {
                        olGoogleColumn._CodigoCP = _oColumnCP._Codigo;
                        olGoogleColumn._CodigoPoblacion = _oColumnPoblacion._Codigo;
                    }
                }
            }
        }
        private ColumnDefinition _oColumnCP = null; // Columna Código Postal
        private ColumnDefinition _oColumnPoblacion = null; // Columna Población
        private ColumnDefinition _oColumnPoblacionRel = null; // Columna de la Bbdd relacioan Población (El campo puede venir de una tabla de Bbdd diferente, ej. el campo codigo_grupo de la tabla de direcciones viene de la tabla albaran).
        /// <summary>
        /// Children are ordered Activo, Codigo, then one GoogleMapsColumn per entry in dictionary
        /// enumeration order; the reading constructor looks them up by name.
        /// </summary>
        public XElement _ToXElement()
        {
            List<XElement> loColumns = new List<XElement>();
            loColumns.Add(new XElement("Activo", (_bGoogleMaps ? bool.TrueString : bool.FalseString)));
            loColumns.Add(new XElement("Codigo", _Codigo));
            foreach (GoogleMapsConfigColums olCol in _Columns.Values)
            {
                loColumns.Add(olCol._ToXElement());
            }
            return new XElement("GoogleMapsConfig", loColumns.ToArray());
        }

        /// <summary>
        /// Columnas Aactivas
        /// </summary>
        public List<GoogleMapsConfigColums> _ActiveColumns
        {
            get
            {
                // Builds a new filtered list on every access, so callers get a snapshot rather
                // than a live view.
                return _Columns.Values.Where(loCol => loCol._Activo).ToList();
            }
        }

        public string _ErrorMessage
        {
            get
            {
                return _cErrorMessage;
            }
            set
            {
                _cErrorMessage = value;
            }
        }
        #endregion

        #region Constructores
        public GoogleMapsConfig()
        {
        }
        /// <summary>
        /// Both arguments are dereferenced, so passing null throws NullReferenceException; the
        /// seeded entry's title becomes "Distribución por localización".
        /// </summary>
        public GoogleMapsConfig(ColumnDefinition toCp, ColumnDefinition toPoblacion)
        {
            _oColumnCP = toCp;
            _oColumnPoblacion = toPoblacion;
            GoogleMapsConfigColums olCol = new GoogleMapsConfigColums(tlActivo: true, tcTitulo: "localización");
            olCol._CodigoCP = _oColumnCP._Codigo;
            olCol._CodigoPoblacion = _oColumnPoblacion._Codigo;

            _oColumns.Add("contador", olCol);
        }
        public GoogleMapsConfig(bool tlActivo)
        {
            _bGoogleMaps = tlActivo;
        }
        /// <summary>
        /// Activo and Codigo must exist or .Value throws NullReferenceException. Convert.ToBoolean
        /// accepts "True"/"False" in any case and throws FormatException otherwise. Two columns
        /// with the same Codigo make Dictionary.Add throw ArgumentException.
        /// </summary>
        public GoogleMapsConfig(XElement toElement)
        {
            _bGoogleMaps = Convert.ToBoolean(toElement.Element("Activo").Value);
            _cCodigo = toElement.Element("Codigo").Value;
            foreach (XElement olCol in toElement.Elements("GoogleMapsColumn"))
            {
                GoogleMapsConfigColums olGoogleColumn = new GoogleMapsConfigColums(olCol);
                _oColumns.Add(olGoogleColumn._Codigo, olGoogleColumn);
            }
        }
        #endregion

        /// <summary>
        /// Clears the message and then records only the first failure, checking for no active
        /// entries before blank titles. Whitespace-only titles also fail; the result is true
        /// exactly when no message was set.
        /// </summary>
        public bool _IsValid()
        {
            _ErrorMessage = "";

            if (_ActiveColumns.Count() == 0)
                _ErrorMessage = "Debe seleccionar al menos una columna";
            else if (_ActiveColumns.Where(f => string.IsNullOrEmpty(f._Titulo) || string.IsNullOrWhiteSpace(f._Titulo)).Count() > 0)
                _ErrorMessage = "Debe especificar el título";

            return string.IsNullOrEmpty(_ErrorMessage);
        }

        public class GoogleMapsConfigColums
        {
            #region Atributos
            private string _cTitulo = "";
            /// <summary>
            /// The default matches the "contador" key used by the two-column constructor.
            /// </summary>
            private string _cCodigo = "contador";
            private string _cCodigoCP = ""; // Codigo de la Columna que corresponde al campo Código Postal
            private string _cCodigoPoblacion = ""; // Codigo de la columna que corresponde a la Población
            private string _cCampo = "";
            private bool _bActivo = false;
            private ColumnDefinition _oColDefinition = null;
            public string _Codigo
            {
                get
                {
                    return _cCodigo;
                }
            }
            public string _Campo
            {
                get
                {
                    return _cCampo;
                }
            }
            public string _CodigoCP
            {
                get { return _cCodigoCP; }
                internal set { _cCodigoCP = value; }
            }
            public string _CodigoPoblacion
            {
                get { return _cCodigoPoblacion; }
                internal set { _cCodigoPoblacion = value; }
            }
            public ColumnDefinition _ColumnDefinition
            {
                get
                {
                    return _oColDefinition;
                }
                // Copies the definition's code and title into _cCodigo and _cCampo, and fills
                // _cTitulo only when it is empty, so a title already set, including the
                // constructor's "Distribución por ..." text, is kept. Assigning null clears the
                // definition but leaves code and field untouched.
                set
                {
                    _oColDefinition = value;
                    if (value != null)
                    {
                        _cCodigo = _oColDefinition._Codigo;
                        _cCampo = _oColDefinition._Titulo;
                        if (string.IsNullOrEmpty(_cTitulo))
                        {
                            _cTitulo = _oColDefinition._Titulo;
                        }
                    }
                }
            }
            public bool _Activo
            {
                get
                {
                    return _bActivo;
                }
                set
                {
                    _bActivo = value;
                }
            }
            public string _Titulo
            {
                get
                {
                    return _cTitulo;
                }
                set
                {
                    _cTitulo = value;
                }
            }

            /// <summary>
            /// Writes the backing fields directly, using the element names the XElement constructor
            /// reads back.
            /// </summary>
            public XElement _ToXElement()
            {
                List<XElement> loColumns = new List<XElement>();
                loColumns.Add(new XElement("Codigo", _Codigo));
                loColumns.Add(new XElement("Activo", (_Activo ? bool.TrueString : bool.FalseString)));
                loColumns.Add(new XElement("Titulo", _Titulo));
                loColumns.Add(new XElement("CodigoCP", this._cCodigoCP));
                loColumns.Add(new XElement("CodigoPoblacion", this._cCodigoPoblacion));
                loColumns.Add(new XElement("Campo", this._cCampo));
                return new XElement("GoogleMapsColumn", loColumns.ToArray());
            }
            #endregion

            #region Constructores
            /// <summary>
            /// Lower-cases the given title with the current culture and prefixes it; a null
            /// tcTitulo throws NullReferenceException.
            /// </summary>
            public GoogleMapsConfigColums(bool tlActivo, string tcTitulo)
            {
                _cTitulo = string.Format("Distribución por {0}", tcTitulo.ToLower());
                _bActivo = tlActivo;

            }
            public GoogleMapsConfigColums(bool tlActivo)
            {
                _bActivo = tlActivo;
            }
            /// <summary>
            /// All six child elements are required, and a missing one throws
            /// NullReferenceException. The column definition is not restored, so _ColumnDefinition
            /// stays null after loading.
            /// </summary>
            public GoogleMapsConfigColums(XElement toElement)
            {
                _bActivo = Convert.ToBoolean(toElement.Element("Activo").Value);
                _cTitulo = Convert.ToString(toElement.Element("Titulo").Value);
                _cCodigo = Convert.ToString(toElement.Element("Codigo").Value);
                _cCodigoCP = Convert.ToString(toElement.Element("CodigoCP").Value);
                _cCampo = Convert.ToString(toElement.Element("Campo").Value);
                _cCodigoPoblacion = Convert.ToString(toElement.Element("CodigoPoblacion").Value);
            }
            #endregion
        }

        /// <summary>
        /// Explicit values 0 to 2 distinguish a field that cannot be used, a postal-code field and
        /// a town field.
        /// </summary>
        public enum TipoCampo
        {
            NoPermite = 0,
            CodigoPostal = 1,
            Poblacion = 2
        }
    }
}
