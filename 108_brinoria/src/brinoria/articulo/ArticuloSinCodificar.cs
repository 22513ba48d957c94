using System;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.db;
using brinoria.docscompra;
using brinoria.cliente;
using brinoria.@global;
using brinoria.empresa;


namespace brinoria.articulo
{
    /// <summary>
    /// Works out the VAT type for an item without an item code from an account and a project. The
    /// result is fixed in the constructor and exposed read-only through _TipoIva.
    /// </summary>
    public class ArticuloSinCodificar
    {
        private Cuenta _oCuenta;
        protected Cuenta _Cuenta =>  _oCuenta; 
        private Obra _oObra;
        protected Obra _Obra =>  _oObra; 
        string _oTipoIva = "";
        public string _TipoIva => _oTipoIva; 


        public ArticuloSinCodificar(string tcCuenta, string tcObra)
        {
            _oCuenta = new Cuenta(tcCuenta);
            _oObra = new Obra(tcObra);
            _Load();
        }

        /// <summary>
        /// Purchase side, in order: the extra-community supplier's own type, then the company, then
        /// the project (only when wl_obra is set and the project has one) or the supplier, then
        /// wc_civa_dol.
        /// </summary>
        private void _Load()
        {
            var lObraEscogeTipoIVA = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            if (!CONTABILIDAD._EsCliente(this._oCuenta._Codigo))
            {
                var oProveedor = new Proveedor(this._oCuenta._Codigo);

                // Only an extra-community supplier's VAT type overrides the company setting. For
                // any other supplier it is used only after the company and project have none.
                if (oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario)
                    this._oTipoIva = oProveedor._TipoIVA;

                if (string.IsNullOrWhiteSpace(this._oTipoIva))
                {
                    this._oTipoIva = EW_GLOBAL._Empresa._TipoIVA;

                    if (string.IsNullOrWhiteSpace(this._oTipoIva))
                        this._oTipoIva = lObraEscogeTipoIVA && !string.IsNullOrWhiteSpace(this._Obra._TipoIVA) ? this._Obra._TipoIVA : oProveedor._TipoIVA;

                    // Si el tipo de iva sigue sin informarse es porque ni la empresa, ni la obra, ni el proveedor tienen informado un tipo de iva
                    if (string.IsNullOrWhiteSpace(this._oTipoIva))                    
                        // Se recoge el tipo de iva por defecto de la empresa (wc_civa_dol)
                        this._oTipoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_civa_dol"));
                    
                }
            }
            else
            {
                // Sales side: company first, then the project (when wl_obra is set) or the
                // customer, then wc_viva_dol.
                var oCliente = new Cliente(this._oCuenta._Codigo);

                this._oTipoIva = EW_GLOBAL._Empresa._TipoIVA;

                if (string.IsNullOrWhiteSpace(this._oTipoIva))
                    this._oTipoIva = lObraEscogeTipoIVA && !string.IsNullOrWhiteSpace(this._Obra._TipoIVA) ? this._Obra._TipoIVA : oCliente._TipoIVA;

                if(string.IsNullOrWhiteSpace(this._oTipoIva))
                    // Se recoge el tipo de iva venta por defecto de la empresa (wc_viva_dol)
                    this._oTipoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_viva_dol"));
            }
        }
    }
}
