/*
 * Describes one node of the onboarding tree: its version, order, texts, icon, visibility, action,
 * tags, dates and child nodes. It is also a Newtonsoft.Json converter that turns JSON declared as
 * the INodo interface into concrete Nodo objects. The list getters build empty lists on demand, so
 * callers can add to them without null checks. When a read fails, ReadJson puts the error text in
 * _Mensaje_Error on the converter itself and returns an empty Nodo instead of throwing.
 */
using Newtonsoft.Json;
using CallaBex.Onboarding.Interfaces;
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Clases
{
    [Serializable]
    public class Nodo : JsonConverter, INodo, IDisposable
    {
        private int _nId;
        public int _Id
        {
            get { return _nId; }
            set { _nId = value; }
        }

        private string _cVersion = string.Empty;
        public string _Version
        {
            get { return _cVersion; }
            set { _cVersion = value; }
        }

        private int _nOrden;
        public int _Orden
        {
            get { return _nOrden; }
            set { _nOrden = value; }
        }

        private string _cDescripcion = string.Empty;
        public string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }

        private string _cToolTipText = string.Empty;
        public string _ToolTipText
        {
            get { return _cToolTipText; }
            set { _cToolTipText = value; }
        }

        private string _cIcono = string.Empty;
        public string _Icono
        {
            get { return _cIcono; }
            set { _cIcono = value; }
        }

        private bool _lVisible;
        public bool _Visible
        {
            get { return _lVisible; }
            set { _lVisible = value; }
        }

        private int _nCaducidad;
        public int _Caducidad
        {
            get { return _nCaducidad; }
            set { _nCaducidad = value; }
        }

        private IAccion _oAccion;
        public IAccion _Accion
        {
            get { return _oAccion; }
            set { _oAccion = value; }
        }

        private int _nCategoria;
        public int _Categoria
        {
            get { return _nCategoria; }
            set { _nCategoria = value; }
        }

        private string _cKey = string.Empty;
        public string _IdKey
        {
            get { return _cKey; }
            set { _cKey = value; }
        }

        private string _cEtiqueta = string.Empty;
        public string _Etiquetas
        {
            get { return _cEtiqueta; }
            set { _cEtiqueta = value; }
        }

        private DateTime? _dFechaEtiqueta;
        public DateTime? _FechaEtiqueta
        {
            // As with _FechaUpdate, a null stored date reads back as DateTime.MinValue, not null.
            get { return Convert.ToDateTime(_dFechaEtiqueta); }
            set { _dFechaEtiqueta = value; }
        }

        private List<IEtiqueta> _listEtiquetas;
        public List<IEtiqueta> _ListaEtiquetas
        {
            get
            {
                // The list is created on first read; assigning null makes the next read create a
                // fresh empty list.
                if(_listEtiquetas == null) _listEtiquetas =  new List<IEtiqueta>();
                return _listEtiquetas;
            }
            set { _listEtiquetas = value; }
        }

        private DateTime? _dFechaUpdate;
        public DateTime? _FechaUpdate
        {
            get { return Convert.ToDateTime(_dFechaUpdate); }
            set { _dFechaUpdate = value; }
        }

        private int _nMaxNodos;
        public int _MaxNodos
        {
            get { return _nMaxNodos; }
            set { _nMaxNodos = value; }
        }

        private DateTime? _dFechaVisto;
        public DateTime? _FechaVisto
        {
            // Unlike the other dates, this getter returns the raw nullable value, so a node with
            // no date set reads as null.
            get { return _dFechaVisto; }
            set { _dFechaVisto = value; }
        }

        private string _cColor = string.Empty;
        public string _Color
        {
            get { return _cColor; }
            set { _cColor = value; }
        }

        private List<INodo> _listNodos;
        public List<INodo> _Nodos
        {
            get
            {
                // A leaf node reads as an empty list rather than null, so the tree can be walked
                // recursively without null checks.
                if(_listNodos == null) _listNodos = new List<INodo>();
                return _listNodos;
            }
            set { _listNodos = value;}
        }

        private int _nIdNodo;
        public int _IdNodo
        {
            get { return _nIdNodo; }
            set { _nIdNodo = value; }
        }

        private string _cCompilacion = string.Empty;
        public string _Compilacion
        {
            get { return _cCompilacion; }
            set {  _cCompilacion = value; }
        }

        private string _cMensajeError =string.Empty;
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }

        private IVersion _loVersion;
        public IVersion _oVersion
        {
            get { return _loVersion; }
            set { _loVersion = value; }
        }

        public void Dispose()
        {
        }

        public override bool CanConvert(Type objectType)
        {
            // This matches only the exact interface type. The nested Deserialize call for the
            // concrete Nodo in ReadJson therefore does not come back into this converter, and
            // properties typed as Nodo are left to the default reader.
            return objectType == typeof(INodo);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Starts from an empty Nodo so that a failed read still returns a usable object.
            object loRetorno = new Nodo();
            try
            {
                loRetorno = serializer.Deserialize(reader, typeof(Nodo));
            }
            catch (Exception loException)
            {
                // The message is stored on the converter instance, not on the returned node, so a
                // caller must check the converter after deserializing to learn of a failure.
                _Mensaje_Error = loException.Message;
            }
            return loRetorno;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            
        }
    }
}
