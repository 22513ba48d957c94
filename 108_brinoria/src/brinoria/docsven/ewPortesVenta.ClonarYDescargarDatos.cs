/*
 * Builds a copy of the portes data bound to another sales document, and resets the fields to blank
 * defaults. _Clonar reads company, number and letter from the target document through dynamic
 * binding and copies every other value from this instance's properties. _DescargarDatos puts back
 * space-padded strings, zeros and flags. Two private helpers check whether the linked document is
 * something other than a sales invoice, and clear and dispose a DataTable.
 */
using System.Data;
using System.Data.SqlClient;


namespace brinoria.docsven
{
    public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        #region IPortes Members

        /// <summary>
        /// The target document must expose _Empresa, _Numero and _Letra at runtime, or the dynamic
        /// calls throw. The key fields come from the target and not from this instance, so the
        /// clone belongs to the new document.
        /// </summary>
        public virtual brinoria.interficies.IPortes _Clonar(object toDocumento)
        {
            ewPortesVenta loPortesVenta = new ewPortesVenta();

            loPortesVenta._oDocVentaRef = toDocumento;

            loPortesVenta._cEmpresa = ((dynamic)toDocumento)._Empresa;
            loPortesVenta._cNumero = ((dynamic)toDocumento)._Numero;
            loPortesVenta._cLetra = ((dynamic)toDocumento)._Letra;
            loPortesVenta._cCliente = _Cliente;
            loPortesVenta._lIva_Incluido = _Iva_Incluido;
            loPortesVenta._lIncluir_ProntoPago = _Incluir_ProntoPago;
            loPortesVenta._lIncluir_EnFactura = _Incluir_EnFactura;
            loPortesVenta._nImporte = _Importe;
            loPortesVenta._nImporteDivisa = _ImporteDivisa;
            loPortesVenta._cTipo_Iva = _Tipo_Iva;
            loPortesVenta._cAgencia = _Agencia;
            loPortesVenta._nTipo_Portes = _Tipo_Portes;
            loPortesVenta._lManual = _Manual;
            loPortesVenta._cCondiciones_Entrega = _Condiciones_Entrega;
            loPortesVenta._nGastosNF = _GastosNF;
            loPortesVenta._nKmDestino = _KmDestino;
            loPortesVenta._nKmFrontera = _KmFrontera;
            loPortesVenta._Triangular = _Triangular;
            loPortesVenta._TablaPortes = _cTablaPortes;

            return loPortesVenta;
        }

        #endregion

        public void _DescargarDatos()
        {
            // The key fields go back to space-filled strings of fixed widths (2, 10, 2), not to
            // empty strings.
            _cEmpresa = new string(' ', 2);
            _cNumero = new string(' ', 10);
            _cLetra = new string(' ', 2);
            _cCliente = string.Empty;
            _lIva_Incluido = false;
            // Early-payment inclusion defaults to the opposite of _llTorbetro.
            _lIncluir_ProntoPago = !_llTorbetro;
            _lIncluir_EnFactura = true;
            _nImporte = 0.0m;
            _nImporteDivisa = 0.0m;
            _cTipo_Iva = string.Empty;
            _cAgencia = new string(' ', 3);
            _nTipo_Portes = 0;
            _lManual = false;
            _cCondiciones_Entrega = new string(' ', 3);
            _nGastosNF = 0.0m;
            _nKmDestino = 0.0m;
            _nKmFrontera = 0.0m;
            _lTriangular = false;
            _dicLineaCopia = null;
        }

        private bool DocumentoNoFactura()
        {
            // Returns true when no document is linked, or when the linked document's
            // _TipoDocumento is anything other than FacturaVenta.
            return ((dynamic)this._oDocVentaRef != null && ((dynamic)this._oDocVentaRef)._TipoDocumento != eTipoDocumento.FacturaVenta || (dynamic)this._oDocVentaRef == null);
        }

        private void DisposeDatatable(DataTable tdtDatatable)
        {
            // A null table is skipped. Otherwise its rows are cleared before it is disposed.
            if (tdtDatatable != null && tdtDatatable.Rows != null)
            {
                tdtDatatable.Rows.Clear();
                tdtDatatable.Dispose();
            }
        }

    }
}
