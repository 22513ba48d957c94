using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;

namespace brinoria.docsven
{
    /// <summary>
    /// Picks the VAT rate for a company, customer, item and date. It chooses the implementation for
    /// the product edition on each call.
    /// </summary>
    public class Politica_Tipo_IVA
    {

        #region Campos
        public string _Empresa
        {
            get { return cEmpresa; }
            set { cEmpresa = value; }
        }
        public string _Cliente
        {
            get { return cCliente; }
            set { cCliente = value; }
        }
        public string _Articulo
        {
            get { return cArticulo; }
            set { cArticulo = value; }
        }

        public DateTime? _Fecha
        {
            get { return dFecha; }
            set { dFecha = value; }
        }
        private string cEmpresa = string.Empty;
        private string cCliente = string.Empty;
        private string cArticulo = string.Empty;
        private DateTime? dFecha = null;
        private IGestionTipoIVA _oGestionTipoIva;
        private IArticulo _oArticulo;
        private IObra _oObra;
        #endregion

        /// <summary>
        /// With this constructor no collaborators are set, so _Tipo_IVA uses the parameterless
        /// Zallavia policy.
        /// </summary>
        public Politica_Tipo_IVA()
        {
        }

        /// <summary>
        /// toObra is passed on only when at least one of the other two collaborators is not null.
        /// </summary>
        public Politica_Tipo_IVA(IGestionTipoIVA toTipoIVa, IArticulo toArticulo, IObra toObra = null)
        {
            _oGestionTipoIva = toTipoIVa;
            _oArticulo = toArticulo;
            _oObra = toObra;
        }

        /// <summary>
        /// Reads wl_torbetro on every call rather than caching it, unlike EW_PRECIOS. The Murano path
        /// ignores the injected collaborators.
        /// </summary>
        public string _Tipo_IVA()
        {
            IPolitica_Tipo_IVA_ERP _oPolitica_IVA_ERP;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == false)
            {
                // If both are null, the Zallavia policy is built without collaborators, even when
                // toObra was supplied.
                if (this._oGestionTipoIva != null || this._oArticulo != null)
                {
                    _oPolitica_IVA_ERP = new Politica_Tipo_IVA_Zallavia(this._oGestionTipoIva, this._oArticulo, this._oObra);
                }
                else
                    _oPolitica_IVA_ERP = new Politica_Tipo_IVA_Zallavia();
            }
            else
                _oPolitica_IVA_ERP = new Politica_Tipo_IVA_Murano();
            // The four properties are copied into the new policy object before the rate is asked
            // for, and this is done the same way on both paths.
            _oPolitica_IVA_ERP._Cliente = this._Cliente;
            _oPolitica_IVA_ERP._Empresa = this._Empresa;
            _oPolitica_IVA_ERP._Articulo = this._Articulo;
            _oPolitica_IVA_ERP._Fecha = this._Fecha;
            return _oPolitica_IVA_ERP._Tipo_IVA();
        }
    
}
}
