/**
    * @file DatosAdicionales.cs
    * @brief Gestiona los datos adicionales de los asientos
    */

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
//Para el caso del dataRow
using System.Data;
using System.Web.Script.Serialization;
using Newtonsoft.Json;


namespace brinoria.contabilidad {

    /// <summary>
    /// Clase que gestiona los datos addicionales de las referencias catastrales adicionales
    /// </summary>
    public class DatosAdicionalesReferenciasCatastrales : interficies.IDatosReferenciasCatastrales {
        /// <summary>
        /// Mensaje de error de la clase, lo captura en caso de excepciones en el proceso de 
        /// serialización y deserialización de datos
        /// </summary>
        public string _Mensaje_Error {
            get {
                return _cMensaje_Error;
            }
            set {
                _cMensaje_Error = value;
            }
        }
        private string _cMensaje_Error = string.Empty;
        /// <summary>
        /// Cadena de datos serializada de las referencias catastrales
        /// </summary>
        private string _cRefer_cat = string.Empty;

        /// <summary>
        /// Lista de datos de las referencias catastrales
        /// </summary>
        private BindingList<interficies.IAsientosDatosReferenciaCatastral> _oDatosReferenciaCatastrales = new BindingList<interficies.IAsientosDatosReferenciaCatastral>();


        /// <summary>
        /// Constructor de la clase, se crea el dato vacio
        /// </summary>
        public DatosAdicionalesReferenciasCatastrales() {

        }

        /// <summary>
        /// Propiedad en formato json con las referencias catastrales
        /// </summary>
        public string _Refer_cat { get { _Serialize(); return _cRefer_cat; } }

        /// <summary>
        /// Propiedad con los datos de la lista de referencias catastrales
        /// </summary>
        [JsonConverter(typeof(AsientosDatosReferenciaCatastralConverter))]
        public BindingList<interficies.IAsientosDatosReferenciaCatastral> _Referencias { get { return _oDatosReferenciaCatastrales; } set { _oDatosReferenciaCatastrales = value; } }

        /// <summary>
        /// Método que clona los datos de referencias catastrales de un objeto en otro
        /// </summary>
        /// <param name="toReferencias"></param>
        public void _Clonar(interficies.IDatosReferenciasCatastrales toReferencias) {

            if(toReferencias == null) { return; }
            // An empty source list does not clear this list: existing entries are only flagged
            // with _DeleteRef, so _Serialize drops them from the JSON while they stay in memory
            // and bound to any view.
            if (toReferencias._Referencias.Count <= 0) {
                _Referencias?.ToList().ForEach(r => r._DeleteRef = true);
                return;
            }

            // Entries are matched by _Linea; a matching entry is overwritten in place and an
            // unmatched one is appended as a new copy. Entries present here but absent from the
            // source are left untouched, not flagged for deletion.
            foreach (interficies.IAsientosDatosReferenciaCatastral loRefer in toReferencias._Referencias) {
                // If several entries share the same _Linea, only the first one found receives the
                // copied values.
                interficies.IAsientosDatosReferenciaCatastral loTarget = _Referencias.Where(l => l._Linea == loRefer._Linea).FirstOrDefault();
                if (loTarget != null) {
                    loTarget._Clonar(loRefer);
                } else {
                    interficies.IAsientosDatosReferenciaCatastral myNewTarget = new AsientosDatosReferenciaCatastral();
                    myNewTarget._Clonar(loRefer);
                    _Referencias.Add(myNewTarget);
                }
            }

        }


        /// <summary>
        /// Método que que carga los datos de las referencias catastrales desde a Asiento , 
        /// además si se ha cargado alguna referencia la descarga
        /// </summary>
        /// <param name="toAsiento"></param>
        /// <returns></returns>
        public bool _Load(interficies.IAsientos toAsiento) {
            // This replaces the list instance instead of filling the existing one, so any binding
            // held on the previous list no longer sees changes.
            _oDatosReferenciaCatastrales = toAsiento._ClonarReferenciaCatastral(toAsiento._DatosReferenciaCatastral);

            return true;
        }


        /// <summary>
        /// Método que cargar los datos a partir de un objeto datarowo , se busca en el campo de serialización 
        /// y se lanza el método de deserialización
        /// </summary>
        /// <param name="tdrDatos"></param>
        /// <returns></returns>
        public bool _Load(DataRow tdrDatos) {

            // A row without the refer_cat column, or with a blank value, leaves the current list
            // as it is; the method returns true in every case.
            if (tdrDatos.Table.Columns.Contains("refer_cat")) {
                string lcRefer_cat = Convert.ToString(tdrDatos["refer_cat"]).Trim();

                if (!string.IsNullOrWhiteSpace(lcRefer_cat)) {
                    _DeserializeFile(lcRefer_cat);
                }
            }

            return true;
        }

        /// <summary>
        /// Método que borra los datos de las referencias catastrales
        /// </summary>
        public void _DescargarDatos() {
            // Clears the list in place, keeping the same instance for anyone bound to it, and
            // resets the error message along with the data.
            _cMensaje_Error = string.Empty;
            _oDatosReferenciaCatastrales.Clear();
        }

        /// <summary>
        /// Método que serializa los datos de las referencias catastrales y obtiene la cadena de datos a 
        /// almacenar en el campo correspondiente en la base de datos
        /// </summary>
        /// <returns></returns>
        public string _Serialize() {
            string lcRefer_cats = string.Empty;
            if (_oDatosReferenciaCatastrales.Count > 0) {
                try {
                    JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                    //Conver el objeto en un string para guardarlo
                    List<interficies.IAsientosDatosReferenciaCatastral> loDatos = _oDatosReferenciaCatastrales.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(r._Codigo) && !r._DeleteRef).ToList();
                    // When every entry is filtered out, the stored text stays empty rather than
                    // becoming an empty JSON array.
                    if (loDatos != null && loDatos.Count > 0) {
                        lcRefer_cats = jsSerializer.Serialize(loDatos);
                    }
                } catch (Exception poEx) {
                    // A serialization failure is reported only through _Mensaje_Error; the stored
                    // text is then left empty, so a caller that does not check the message saves
                    // no references.
                    _cMensaje_Error = "No se ha podido serializar las referencias castastrales." + Environment.NewLine + poEx.Message;
                }
            }
            // The cached text is overwritten on every call, including with empty text when the
            // list is empty, so _Refer_cat never returns a stale value.
            _cRefer_cat = lcRefer_cats;
            return _cRefer_cat;
        }

        /// <summary>
        /// Método que deserializa la cadena JSON con las referencias catastrales
        /// </summary>
        public void _DeserializeFile(string tcCadenaJSON) {
            if (string.IsNullOrWhiteSpace(tcCadenaJSON)) { return; }
            string lcCadena = string.Empty;
            BindingList<AsientosDatosReferenciaCatastral> lodatosReferenciaCatastral = new BindingList<AsientosDatosReferenciaCatastral>();

            try {
                // The list is cleared before parsing, so malformed JSON leaves it empty and
                // reports the problem only through _Mensaje_Error.
                _oDatosReferenciaCatastrales.Clear();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Items are added one by one to the existing list so that the instance exposed by
                // _Referencias, and any binding on it, is kept.
                lodatosReferenciaCatastral = serializer.Deserialize<BindingList<AsientosDatosReferenciaCatastral>>(tcCadenaJSON);
                foreach (AsientosDatosReferenciaCatastral item in lodatosReferenciaCatastral) {
                    _oDatosReferenciaCatastrales.Add(item);
                }
            } catch (Exception poEx) {
                _cMensaje_Error = "No se ha podido deserializar las referencias castastrales, no contiene información válida." + Environment.NewLine + poEx.Message;
            }

        }

    }

    /// <summary>
    /// Clase de datos adicionales DOI
    /// </summary>
    public class DatosAdicionalesFacturaDOI : interficies.IDatosAdicionalesFacturaDOI {
        public int _SIIDOIOpe { get { return _nSIIDOIOpe; } set { _nSIIDOIOpe = value; } }
        private int _nSIIDOIOpe = 0;
        public int _SIIDOIDec { get { return _nSIIDOIDec; } set { _nSIIDOIDec = value; } }
        private int _nSIIDOIDec = 0;
        public int _SIIDOIPla { get { return _nSIIDOIPla; } set { _nSIIDOIPla = value; } }
        private int _nSIIDOIPla = 0;
        public string _SIIDOIDes { get { return _cSIIDOIDes; } set { _cSIIDOIDes = value; } }
        private string _cSIIDOIDes = "";
        public string _SIIDOIDoc { get { return _cSIIDOIDoc; } set { _cSIIDOIDoc = value; } }
        private string _cSIIDOIDoc = "";

        //----------------------------------------------------------------------------------------
        //Constructor
        //----------------------------------------------------------------------------------------
        public DatosAdicionalesFacturaDOI() { }

        //----------------------------------------------------------------------------------------
        //Método para cargar/volcar los datos a/de Asiento
        //----------------------------------------------------------------------------------------
        public bool _Load(interficies.IAsientos toAsiento) {
            _nSIIDOIOpe = toAsiento._DatosSII._SIIDOIOpe;
            _nSIIDOIDec = toAsiento._DatosSII._SIIDOIDec;
            _nSIIDOIPla = toAsiento._DatosSII._SIIDOIPla;
            _cSIIDOIDes = toAsiento._DatosSII._SIIDOIDes;
            _cSIIDOIDoc = toAsiento._DatosSII._SIIDOIDoc;
            return true;
        }

        //----------------------------------------------------------------------------------------
        //Método para cargar/volcar los datos a/de un DataRow
        //----------------------------------------------------------------------------------------
        public bool _Load(DataRow toDatos) {
            // Convert.ToInt32 turns a null value into 0 but throws on DBNull, so these columns
            // must hold values; a missing column throws as well.
            _nSIIDOIOpe = Convert.ToInt32(toDatos["siidoiope"]);
            _nSIIDOIDec = Convert.ToInt32(toDatos["siidoidec"]);
            _nSIIDOIPla = Convert.ToInt32(toDatos["siidoipla"]);
            // Text values are trimmed so that padding from fixed-width columns is not carried into
            // the entry.
            _cSIIDOIDes = Convert.ToString(toDatos["siidoides"]).Trim();
            _cSIIDOIDoc = Convert.ToString(toDatos["siidoidoc"]).Trim();
            return true;
        }

        //----------------------------------------------------------------------------------------
        //Métodos para descargar los datos
        //----------------------------------------------------------------------------------------
        public void _DescargarDatos() {
            // Clearing restores the same defaults that the fields are initialised with.
            _nSIIDOIOpe = 0;
            _nSIIDOIDec = 0;
            _nSIIDOIPla = 0;
            _cSIIDOIDes = "";
            _cSIIDOIDoc = "";
        }

        //----------------------------------------------------------------------------------------
        //Método para clonar
        //----------------------------------------------------------------------------------------
        public void _Clonar(interficies.IDatosAdicionalesFacturaDOI toDatosDOI) {
            // A null source is ignored and the current values are kept.
            if (toDatosDOI == null) { return; }
            _nSIIDOIOpe = toDatosDOI._SIIDOIOpe;
            _nSIIDOIDec = toDatosDOI._SIIDOIDec;
            _nSIIDOIPla = toDatosDOI._SIIDOIPla;
            _cSIIDOIDes = toDatosDOI._SIIDOIDes;
            _cSIIDOIDoc = toDatosDOI._SIIDOIDoc;
        }
    }
}
