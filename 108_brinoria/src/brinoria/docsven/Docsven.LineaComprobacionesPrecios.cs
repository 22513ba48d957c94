using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class Docsven
	{
	
		public partial class obveVanLin:IDocVentaLin
		{
			
			/// <summary>
			/// Chooses the price field for _CalcularPrecio from the VAT-included flag and
			/// multi-currency mode, then recalculates with the maximum-amount prompt turned off.
			/// </summary>
			public void _ComprobacionesCalculoPreciosLinea()
			{
				// Actualizar el flag de que se está calculando en divisa de base
				ActualizarCalculoDivisaSegunBase("");
				
				// PRECIOIVA, PRECIODIVISAIVA, PRECIODIVISA
				string sCampoPrecio = (_oDocVentaRef._Cabecera._IvaInc ? "PRECIOIVA" : "");
				if (_oDocVentaRef._Multidivisa)
				{
					sCampoPrecio = (_oDocVentaRef._Cabecera._IvaInc ? "PRECIODIVISAIVA" : "PRECIODIVISA");
				
					// Si _CalculoDivisaSegunBase es 2 indica que se está calculando en divisa de base
					// y ponemos sCampoPrecio=PRECIOIVA o vacío
					if (_oDocVentaRef._Cabecera._CalculoDivisaSegunBase==2)
					{
						// Value 2 means the calculation runs in base currency, so the
						// base-currency fields apply. An empty name means the price without VAT in
						// base currency.
						sCampoPrecio = (_oDocVentaRef._Cabecera._IvaInc ? "PRECIOIVA" : "");
					}
					else
					{
						sCampoPrecio = (_oDocVentaRef._Cabecera._IvaInc ? "PRECIODIVISAIVA" : "PRECIODIVISA");
					}
				}
				
				bool bContinuar = true;
				
				// Fase 1.136.2
				// Evitar que pregunte por el importe máximo de la línea al calcular el precio
				// de venta base. Esto se debe a que el precio es el del producto pero puede
				// calcular un descuento en el precio que haga saltar la condición
			    _oDocVentaRef._lPreguntarPorMaximoImporte = false;
				// If this call throws, _lPreguntarPorMaximoImporte stays false, because nothing
				// here restores it.
				this._CalcularPrecio(sCampoPrecio, ref bContinuar, false);
				// Reactivamos la validación
                _oDocVentaRef._lPreguntarPorMaximoImporte = true;
			}
		}
	}
}
