/*
 * Builds the settings for a purchase transfer from a dictionary of named parameters. Each key is
 * read into a public field, and missing keys fall back to Convert's null results: an empty string,
 * DateTime.MinValue, 0 or false. The currency settings come either from the dictionary or from the
 * global default currency.
 */
using System;
using ew = brinoria;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.docscompra
{
    public struct ConfiguracionTraspasoCompra
    {
        #region .: Campos Publicos :.

        public DateTime _Fecha;
        public string   _Almacen;
        public string   _Proveedor;
        public object   _DocumentoDestino;
        public string _Operario;
        public string _Numero;
        public string _FormaPago;
        public string _Obra;
        public string _Divisa;
        public decimal _Cambio;
        public bool _ActualizarCambio;
        
        #endregion

        #region .: Constructores :.

        /// <summary>
        /// If a key is absent, TryGetValue sets _oAux to null. For example, with no "fecha" key,
        /// _Fecha becomes DateTime.MinValue.
        /// </summary>
        public ConfiguracionTraspasoCompra(Dictionary<string , object> toParam)
        {
            
            // Reused for every key, so each read must come right before its own conversion.
            object _oAux;

            toParam.TryGetValue("fecha", out _oAux);
            _Fecha = Convert.ToDateTime(_oAux);

            toParam.TryGetValue("almacen", out _oAux);
            _Almacen = Convert.ToString(_oAux);

            toParam.TryGetValue("docudestino", out _oAux);
            // Kept as the raw object, with no conversion, so any type passes through.
            _DocumentoDestino = _oAux;

            toParam.TryGetValue("proveedor", out _oAux);
            _Proveedor = Convert.ToString(_oAux);

            toParam.TryGetValue("operario", out _oAux);
            _Operario = Convert.ToString(_oAux);

            toParam.TryGetValue("numero", out _oAux);
            _Numero = Convert.ToString(_oAux);

            toParam.TryGetValue("formapago", out _oAux);
            _FormaPago = Convert.ToString(_oAux);

            toParam.TryGetValue("obra", out _oAux);
            _Obra = Convert.ToString(_oAux);

            // When "divisa" is given but "cambio" is not, _oAux becomes null and _Cambio becomes
            // 0, not 1.
            if (toParam.ContainsKey("divisa"))
            {
                toParam.TryGetValue("divisa", out _oAux);
                _Divisa = Convert.ToString(_oAux);
                if (toParam.ContainsKey("divisa"))
                {
                    toParam.TryGetValue("cambio", out _oAux);
                }
                _Cambio = Convert.ToDecimal(_oAux);
                toParam.TryGetValue("actualizarcambio", out _oAux);
                _ActualizarCambio = Convert.ToBoolean(_oAux);
            }
            else
            {
                // With no currency given, this uses the global currency code with a rate of 1.0
                // and flags the rate for update.
                _Divisa = Convert.ToString(EW_GLOBAL._Moneda._Codigo);
                _Cambio = 1.0M;
                _ActualizarCambio = true;
            }
        }
        #endregion
    }
}
