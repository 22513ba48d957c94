/*
 * Holds one category record (id, description, node limit, update date, node list, order and
 * visibility) and also acts as a Json.NET converter, so lists typed as ICategoria can be
 * deserialized into concrete Categoria objects. Callers add an instance to
 * JsonSerializerSettings.Converters. Json.NET then calls CanConvert for each ICategoria value and
 * ReadJson to build it. A read error is not thrown; it is kept in _Mensaje_Error on the converter
 * instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Clase que contiene el elemento de la colección Categorias, pertenecientes a un tip
    /// </summary>
    [Serializable]
    public class Categoria : JsonConverter, ICategoria, IDisposable
    {
        #region Propiedades

        #region _Id
        private int _nId = 0;

        public int _Id
        {
            get
            {
                return this._nId;
            }
            set
            {
                this._nId = value;
            }
        }
        #endregion _Id

        #region _Descripcion
        private string _cDescripcion = string.Empty;

        public string _Descripcion
        {
            get
            {
                return this._cDescripcion;
            }
            set
            {
                this._cDescripcion = value;
            }
        }
        #endregion _Descripcion

        #region _MaxNodos
        private int _nMaxNodos = 0;

        public int _MaxNodos
        {
            get
            {
                return this._nMaxNodos;
            }
            set
            {
                this._nMaxNodos = value;
            }
        }
        #endregion _MaxNodos

        #region _FechaUpdate
        private DateTime? _dFechaUpdate = null;

        public DateTime? _FechaUpdate
        {
            get
            {
                // The nullable field goes through Convert.ToDateTime, so an unset date comes back
                // as DateTime.MinValue and this getter never yields null.
                return Convert.ToDateTime(this._dFechaUpdate);
            }
            set
            {
                this._dFechaUpdate = value;
            }
        }
        #endregion _FechaUpdate

        #region _Nodos
        private List<INodo> _listNodos = null;
        public List<INodo> _Nodos
        {
            get
            {
                // The list is created on first read, so callers can add nodes without a null
                // check; assigning null only brings back a fresh empty list on the next read.
                if (this._listNodos == null)
                {
                    this._listNodos = new List<INodo>();
                }

                return this._listNodos;
            }
            set
            {
                this._listNodos = value;
            }
        }
        #endregion _Nodos
        #region _Orden
        private int _nOrden;

        public int _Orden
        {
            get { return this._nOrden; }
            set { this._nOrden = value; }
        }
        #endregion _Orden

        #region _Visible
        private bool _lVisible = false;

        public bool _Visible
        {
            get { return this._lVisible; }
            set { this._lVisible = value; }
        }
        #endregion _Visible

        private string _cMensajeError = string.Empty;

        public string _Mensaje_Error
        {
            get
            {
                return this._cMensajeError;
            }
            set
            {
                this._cMensajeError = value;
            }
        }

        #endregion

        #region Métodos Públicos

        public void Dispose()
        {
        }

        /// <summary>
        /// Only the interface matches, not Categoria itself, so the inner Deserialize call in
        /// ReadJson, which asks for Categoria, is handled by the default contract instead of
        /// re-entering this converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(ICategoria);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // This default is what the caller receives when deserialization throws, so a bad
            // element becomes an empty category instead of an exception.
            object retVal = new Categoria();
            try
            {
                retVal = serializer.Deserialize(reader, typeof(Categoria));
            }
            catch (Exception Ex)
            {
                // The message is stored on the converter instance that Json.NET is using, not on
                // the object handed back.
                this._Mensaje_Error = Ex.Message;
            }
            return retVal;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }
        #endregion
    }

}
