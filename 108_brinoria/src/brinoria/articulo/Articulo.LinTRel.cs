using brinoria.ewbase;

namespace brinoria.articulo
{
    public partial class Articulo
    {
        /// <summary>
        /// Relación de referencias de proveedor
        /// </summary>
        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            /// <summary>
            /// Una referencia de un articulo de un proveedor.
            /// </summary>
            public partial class Referencia : LinTRelBase
            {
                private Articulo.Referencias loParent;

                /// <summary>
                /// Calcular coste de una referencia (nueva o ya existente) aplicando la P.Compra y %descuentos recibida, enviado gastos asociado a esta.
                /// </summary>
                /// <param name="tnPCompra">P.Compra de la referencia.</param>
                /// <param name="tnGastos">Gastos de la referencia.</param>
                private decimal CalcularCoste(decimal tnPCompra, decimal tnGastos)
                {
                    bool llSinPeso = !TrabajaConPeso || ((dynamic)_Parent)._Articulo._Peso == 0;

                    // The price is only converted when the company works with boxes, the item has
                    // no weight in use, Tipo_PVP is not 1 and _Unicaja is nonzero, so the division
                    // below never divides by zero.
                    if (TrabajaConCajas & llSinPeso && loParent._Articulo._Tipo_PVP != 1 && loParent._Articulo._Unicaja != 0)
                    {
                        if (((dynamic)_Parent)._Articulo._Tipo_PVP == 2 || ((dynamic)_Parent)._Articulo._Tipo_PVP == 3)
                        {
                            // Tipo_PVP 2 or 3 divides the box price by the units per box: 24.00
                            // with _Unicaja 12 gives 2.00 per unit.
                            tnPCompra = tnPCompra / ((dynamic)_Parent)._Articulo._Unicaja;
                        }
                        else if (((dynamic)_Parent)._Articulo._Tipo_PVP == 4)
                        {
                            // Tipo_PVP 4 divides the purchase price by 1000, so a price of 12.50
                            // becomes 0.0125 per unit before discounts are applied.
                            tnPCompra /= 1000;
                        }
                    }
                    // Expenses are added after the discount, so they are never discounted.
                    return _AplicaDescuento(tnPCompra) + tnGastos;
                }
            }
        }
    }
}
