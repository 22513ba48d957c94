namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
    {
        /// <summary>
        /// Calcula el gasto total aplicando las unidades en caso de que el artículo sea
        /// "Repartimiento" o "Repartimiento con cajas".
        /// </summary>
        /// <param name="tnGastoUnitario"></param>
        /// <returns></returns>
        private decimal calcularGastoTotal(decimal tnGastoUnitario)
        {
            if (_oArticulo._Tipo_PVP == 2 || _oArticulo._Tipo_PVP == 3)
            {
                // Zero units leaves the unit expense unchanged rather than zeroing it.
                if (_Unidades != 0)
                {
                    // Scales by units per box; with 12 units in 3 boxes a unit expense of 2
                    // becomes 8. Zero boxes counts as one box, so 12 units give 24.
                    tnGastoUnitario = tnGastoUnitario * (_Unidades / (_Cajas == 0 ? 1 : _Cajas));
                }
            }

            return tnGastoUnitario;
        }
    }
}
