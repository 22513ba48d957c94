// Written from its callers (ModeloFiscal*, Modelo130, ModeloFiscalRetencionesTerritorioComun,
// FormModelo, UserPresentaciones): the saved history of the generations of a tax form, one line per
// generation, kept in the table COMUNES.HISTORICOMODELO whose columns carry the names of the
// line's properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using brinoria.ewbase;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;
using Newtonsoft.Json;

namespace CallaBex.S50.Modelos
{
    public class HistoricoModelo : ewManteTRel<HistoricoModelo.Generacion, HistoricoModelo.Clave>
    {
        private bool _lSustitutiva;
        private bool _lComplementaria;
        private bool _lPresentacionDirecta;
        private bool _lAnual;

        #region "Constructores"

        /// <summary>
        /// History of one company's tax form; with tcAny the lines of that natural year only, with an
        /// empty tcAny those of every year.
        /// </summary>
        public HistoricoModelo(string tcEmpresa, string tcModelo, bool tlSustitutiva, bool tlComplementaria, bool tlPresentacionDirecta, string tcAny, bool tlAnual)
        {
            _lSustitutiva = tlSustitutiva;
            _lComplementaria = tlComplementaria;
            _lPresentacionDirecta = tlPresentacionDirecta;
            _lAnual = tlAnual;

            crearEstructura();

            _Claves._Empresa._Valor = tcEmpresa;
            _Claves._Modelo._Valor = tcModelo;
            _Claves._EjercicioNatural._Valor = tcAny;
            _Claves._EjercicioNatural._EsFiltro = !string.IsNullOrWhiteSpace(tcAny);
        }

        #endregion

        #region "crearEstructura"

        private void crearEstructura()
        {
            _DataBase = "COMUNES";
            _Tabla = "HISTORICOMODELO";
            _OrdenarPor = "LINEA";
            _Condicion = "";
            _Titulo_Browser = "";

            _AddCampoTRel("_Empresa", "Empresa", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Modelo", "Modelo", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Linea", "Linea", false, true, false, "", gridColumnsTypes.Entero, null, 0, null, "");
            _AddCampoTRel("_Version", "Version", true, true, false, "Versión", gridColumnsTypes.Entero, null, 0, null, "");
            _AddCampoTRel("_EjercicioNatural", "EjercicioNatural", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Ejercicio", "Ejercicio", true, true, false, "Ejercicio", gridColumnsTypes.Entero, null, 0, null, "");
            // An annual form has a single period, so the period column is shown only for the others.
            _AddCampoTRel("_Periodo", "Periodo", !_lAnual, true, false, "Periodo", gridColumnsTypes.Entero, null, 0, null, "");
            _AddCampoTRel("_PeriodoIni", "PeriodoIni", true, true, false, "Desde", gridColumnsTypes.Fecha, null, 0, null, "");
            _AddCampoTRel("_PeriodoFin", "PeriodoFin", true, true, false, "Hasta", gridColumnsTypes.Fecha, null, 0, null, "");
            _AddCampoTRel("_Fecha", "Fecha", true, true, false, "Generada", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Descripcion", "Descripcion", true, true, false, "Descripción", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Sustitutiva", "Sustitutiva", _lSustitutiva, true, false, "Sustitutiva", gridColumnsTypes.Lógico, null, 0, null, "");
            _AddCampoTRel("_Complementaria", "Complementaria", _lComplementaria, true, false, "Complementaria", gridColumnsTypes.Lógico, null, 0, null, "");
            _AddCampoTRel("_Numero", "Numero", _lSustitutiva || _lComplementaria, true, false, "Número", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Mod_id", "Mod_id", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_FicheroBorrador", "FicheroBorrador", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            // The .dec file is what is filed by hand; with direct filing it is not shown.
            _AddCampoTRel("_FicheroDEC", "FicheroDEC", !_lPresentacionDirecta, true, false, "Fichero", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Calculations", "Calculations", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Detalle", "Detalle", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_SourceEntries", "SourceEntries", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
        }

        #endregion

        /// <summary>
        /// Version the next generation takes: one more than the highest version in the history
        /// (1 for an empty history).
        /// </summary>
        public int _VersionHistorico()
        {
            return (_Items.Count == 0 ? 0 : _Items.Max(reg => reg._Version)) + 1;
        }

        #region "Clase Clave"

        public class Clave : IClaves
        {
            public ClaveTRel _Empresa { get; set; }
            public ClaveTRel _Modelo { get; set; }
            public ClaveTRel _EjercicioNatural { get; set; }
            public ClaveTRel _Linea { get; set; }

            public Clave()
            {
                _Empresa = new ClaveTRel(); _Empresa._EsFiltro = true; _Empresa._EsCampoLinea = false;
                _Modelo = new ClaveTRel(); _Modelo._EsFiltro = true; _Modelo._EsCampoLinea = false;
                // The natural year only filters the history: lines are numbered per company and model.
                _EjercicioNatural = new ClaveTRel(); _EjercicioNatural._EsFiltro = false; _EjercicioNatural._EsCampoLinea = false; _EjercicioNatural._EsClave = false;
                _Linea = new ClaveTRel(); _Linea._EsFiltro = false; _Linea._EsCampoLinea = true;
            }
        }

        #endregion

        #region "Clase Generacion"

        /// <summary>
        /// One generation of the form: its period, the files downloaded, the results of the
        /// calculation (JSON, "ResultadosDeclaracion" holding the boxes) and the detail of the fiscal
        /// records it was made from.
        /// </summary>
        public class Generacion : ILinTRel
        {
            protected HistoricoModelo _oParent;

            public string _Empresa { get; set; } = "";
            public string _Modelo { get; set; } = "";
            public int _Linea { get; set; }
            public int _Version { get; set; }
            public string _EjercicioNatural { get; set; } = "";
            public Int16 _Ejercicio { get; set; }
            public Int16 _Periodo { get; set; }
            public DateTime _PeriodoIni { get; set; }
            public DateTime _PeriodoFin { get; set; }
            public DateTime _Fecha { get; set; }
            public string _Descripcion { get; set; } = "";
            public bool _Sustitutiva { get; set; }
            public bool _Complementaria { get; set; }

            /// <summary>
            /// Receipt number of a complementary return, or number of the return a substitute one
            /// replaces.
            /// </summary>
            public string _Numero { get; set; } = "";
            public string _Mod_id { get; set; } = "";
            public string _FicheroBorrador { get; set; } = "";
            public string _FicheroDEC { get; set; } = "";
            public string _Calculations { get; set; } = "";
            public string _Detalle { get; set; } = "";
            public string _SourceEntries { get; set; } = "";

            public string _NumeroJustificante
            {
                get { return _Complementaria ? _Numero : ""; }
            }

            public string _NumeroDeclaracionAnterior
            {
                get { return _Sustitutiva ? _Numero : ""; }
            }

            /// <summary>
            /// The detail is kept as XML, the form in which it is shown.
            /// </summary>
            public DetalleHistorico _DetalleHistorico
            {
                set { _Detalle = JsonConvert.DeserializeXmlNode(JsonConvert.SerializeObject(value), "DetalleHistorico").OuterXml; }
            }

            public object _Parent
            {
                get { return _oParent; }
                set { _oParent = (HistoricoModelo)value; }
            }

            public void _AddSourceEntries(ISourceEntry toSourceEntries)
            {
                _SourceEntries = toSourceEntries == null ? "" : JsonConvert.SerializeObject(toSourceEntries);
            }

            /// <summary>
            /// Keeps the results of the return under "ResultadosDeclaracion".
            /// </summary>
            public void _AddCalculations(Dictionary<string, object> toResultados)
            {
                AddCalculation("ResultadosDeclaracion", new JavaScriptSerializer().Serialize(toResultados));
            }

            /// <summary>
            /// Keeps the content of a calculation file downloaded (xml or json) under its extension.
            /// </summary>
            public void _AddCalculations(string tcFichero)
            {
                AddCalculation(Path.GetExtension(tcFichero).TrimStart('.').ToLower(), File.ReadAllText(tcFichero));
            }

            private void AddCalculation(string tcClave, string tcValor)
            {
                JavaScriptSerializer loSerializer = new JavaScriptSerializer();
                Dictionary<string, string> loCalculations = string.IsNullOrWhiteSpace(_Calculations)
                    ? new Dictionary<string, string>()
                    : loSerializer.Deserialize<Dictionary<string, string>>(_Calculations);
                loCalculations[tcClave] = tcValor;
                _Calculations = loSerializer.Serialize(loCalculations);
            }

            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_Modelo);
            }
        }

        #endregion
    }
}
