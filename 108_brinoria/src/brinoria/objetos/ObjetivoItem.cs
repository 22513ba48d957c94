/*
 * Holds one target row (key, period name and decimal value) that the grid edits and that is stored
 * as JSON.
 */
using System;
using System.Web.Script.Serialization;

namespace brinoria.objetos
{
    public class ObjetivoItem
    {
        String _cClave = "";
        public string _Clave
        {
            get { return _cClave; }
            set { _cClave = value; }
        }
        String _cNombre = "";
        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }
        Decimal _nValor = 0.0m;
        public Decimal _Valor
        {
            get { return _nValor; }
            set { _nValor = value; }
        }

        /// <summary>
        /// JavaScriptSerializer builds each item through this constructor when deserializing a list
        /// of targets, then sets the public properties.
        /// </summary>
        public ObjetivoItem()
        {

        }
        public ObjetivoItem(string tcClave, string tcNombre, decimal tnValor)
        {

            this._cClave = tcClave;
            this._cNombre = tcNombre;
            this._nValor = tnValor;
        }

        /// <summary>
        /// Returns the item's three public properties as JSON.
        /// </summary>
        public override string ToString()
        {
            JavaScriptSerializer oject = new JavaScriptSerializer();
            return oject.Serialize(this);
        }
    }
}
