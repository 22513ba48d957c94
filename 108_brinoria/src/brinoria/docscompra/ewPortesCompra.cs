/*
 * Holds the settings for shipping charges on a purchase document behind IPortes. Setting the
 * supplier code builds or updates a cached supplier. Turning on prompt-payment inclusion clears
 * the VAT-included flag, so the order in which these two flags are set matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static brinoria.functions.FUNCTIONS;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
        #region variables de proceso
        Proveedor _oProveedor;
		dynamic _oDocCompraRef;
        bool _lIva_Incluido;
		DataTable _dtPortes;
        Dictionary<string, Object> _dicLineaCopia;
		
		public bool _Error;

        public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
        public string _Numero { get => _cNumero; set => _cNumero = value; }
        #endregion

        int _nTipo_Portes;
        bool _lCambioCuenta;
		decimal _nGastosNF;
        decimal _nKmDestino;
        decimal _nKmFrontera;
        bool _lTriangular;

        /// <summary>
        /// Uses the reference document's database when one is set, otherwise "gestion"; being
        /// dynamic, _EjercicioDB is resolved at runtime.
        /// </summary>
        string EjercicioDB => _oDocCompraRef != null ? _oDocCompraRef._EjercicioDB : "gestion";

        public string _Proveedor
        {
            get
            {
                // Gives an empty string, not null, when no supplier is loaded.
                if (_oProveedor != null)
                    return _oProveedor._Codigo;
                else return string.Empty;
            }

            set
            {
                string _cCodigoReal = "";				
                // The code is first passed through _Punto_Por_Ceros, and the checks below compare
                // that result.
                _cCodigoReal = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(value, Convert.ToInt32(0));
                // The first assignment creates the supplier; later ones keep the same instance and
                // change its code only when it differs.
                if (_oProveedor == null)
                    _oProveedor = new Proveedor(_cCodigoReal);
                else if (_cCodigoReal != _oProveedor._Codigo)
					_oProveedor._Codigo = _cCodigoReal;
			}
        }

        public bool _Iva_Incluido { get => _lIva_Incluido; set => _lIva_Incluido = value; }
        public bool _Incluir_ProntoPago
        {
            // A true value clears _Iva_Incluido, so _Iva_Incluido must be set to true after this
            // to keep it.
            get => _lIncluir_ProntoPago; set
            {
                _lIncluir_ProntoPago = value;
                if (value) _lIva_Incluido = false; // Si incluyo en pronto pago, el importe es siempre sin iva incluido
            }
        }

        public bool _Incluir_EnFactura { get => _lIncluir_EnFactura; set => _lIncluir_EnFactura = value; }
    }
}
