/*
 * Supplies the report filter values for one payment line. When a cash-movement line is set, its
 * year, company, letter, payment form and till, plus _NumCobro and _Numero, go into the dictionary
 * that the inherited _CrearReport uses for both filters and data. Without a line, no keys are
 * added.
 */
using System;
using System.Collections.Generic;

using brinoria.db;
using brinoria.images;
using brinoria.interficies;
using brinoria.reports;

namespace brinoria.tpv.Clases
{
    public class DocPrintTPVDatafonoPayTef : DocPrintTPV
    {
        #region PROPIEDADES

        public String _Numero
        {
            get { return this._nNumero; }
            set { this._nNumero = value; }
        }

        private String _nNumero = "";

        public Decimal _NumCobro 
        {
            get { return this._nNumCobro; }
            set { this._nNumCobro = value; }
        }
        private Decimal _nNumCobro = 0;

        public IMovCajaLinea _MovCaja
        {
            get { return this._oMovCaja; }
            set { this._oMovCaja = value; }
        }
        private IMovCajaLinea _oMovCaja = null;


        #endregion

        public DocPrintTPVDatafonoPayTef(IDocumentoImprimible loDocumentoImprimible)
            : base(loDocumentoImprimible)
        {

        }

        /// <summary>
        /// A null reference is replaced with a new dictionary. Dictionary.Add throws if a key is
        /// already present, so the incoming dictionary must not already hold these keys;
        /// _CrearReport passes a new, empty one.
        /// </summary>
        protected override void _Configurar_obtencion_filtros(ref Dictionary<String, Object> toDiccionario)
        {
            if (toDiccionario == null)
                toDiccionario = new Dictionary<string, object>();

            if (this._oMovCaja != null)
            {
                toDiccionario.Add("ejercicio", this._oMovCaja._MovCaja._Ejercicio);
                toDiccionario.Add("empresa", this._oMovCaja._MovCaja._Empresa);
                toDiccionario.Add("letra", this._oMovCaja._MovCaja._Letra);
                toDiccionario.Add("fcobro", this._oMovCaja._Forma_Cob);
                toDiccionario.Add("caja", this._oMovCaja._MovCaja._Caja);
                // When these were never set, the defaults are sent: 0 for the collection number
                // and an empty string for the number.
                toDiccionario.Add("numoper", this._NumCobro);
                toDiccionario.Add("numero", this._Numero);
            }
        }
    }
}
