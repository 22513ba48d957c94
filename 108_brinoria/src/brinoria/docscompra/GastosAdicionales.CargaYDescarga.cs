/*
 * Caches the current purchase document's company, supplier, number and type code, and clears those
 * fields, all totals and the expense and article tables when data is unloaded.
 */
using CallaBex.ERP.SEPA;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        private void RefreshPropertiesDocumento()
        {
            // Recaches only when a document is set and the cached supplier is blank or its number
            // or supplier differs, so repeated calls on the same document change nothing.
            if (this._oDocumento != null && (string.IsNullOrWhiteSpace(_cProveedor) || _cNumero != this._oDocumento._Numero || _cProveedor != this._oDocumento._Cabecera._Proveedor))
            {
                _cEmpresa = this._oDocumento._Empresa;
                _cProveedor = this._oDocumento._Cabecera._Proveedor;
                _cNumero = this._oDocumento._Numero;
                _lFactura = (_oDocumento is ewDocCompraFACTURA);

                // An invoice gives "1", any other document "0".
                _cTipo = _lFactura == true ? "1" : "0";
                
                // Tariffs apply only with non-blank _cAranceles and an extracomunitario supplier.
                _lAranceles = (!string.IsNullOrWhiteSpace(_cAranceles) && _Documento._Cabecera._oProveedor._TipoProveedor == Proveedor.TipoProveedor.Extracomunitario);
            }
        }

        public void _Load()
        {
            RefreshDocumento();
        }

        public void _DescargarDatos()
        {
            _cEmpresa = string.Empty; _cNumero = string.Empty; _cProveedor = string.Empty; _cTipo = string.Empty;
            _TotalGastosMoneda = 0; _TotalGastos = 0; _TotalReparto = 0; _TotalImporte = 0;
            _TotalAranceles = 0; _TotalImporteArticulosAranceles = 0;

            _lLoadArticulosFactura = false;

            // Null tables stay null and empty ones are left untouched.
            if(this._Gastos != null && this._Gastos.Rows.Count > 0)
            {
                this._Gastos.Clear();
            }

            if (this._Articulos != null && this._Articulos.Rows.Count > 0)
            {
                this._Articulos.Clear();
            }
        }
    }
}
