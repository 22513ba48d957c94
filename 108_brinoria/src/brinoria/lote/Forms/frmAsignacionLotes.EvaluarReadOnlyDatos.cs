/*
 * Decides whether the lot assignment data may be edited, by type-testing the line held in
 * _oLinVenDetLotes._Lineas. An automatic stock document whose units differ from its summed lot
 * units locks editing. A finished production or transformation document locks it, and so does a
 * line whose parent's main document is finished.
 */
using System.Linq;
using System.Windows.Forms;

using brinoria.formul.Forms;
using static velnetor.StockINI;

using brinoria.reports;
using brinoria.lote.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;

namespace brinoria.lote.Forms
{
	public partial class frmAsignacionLotes : FormSatelite
	{
		#region Metodos Privados
		bool EvaluarReadOnlyDatos() 
		{
			bool _bReadOnly = false;

			if(_oLinVenDetLotes._Lineas!=null)
			{
				// Held as dynamic so _Parent can be read on detail lines; checks only ever set the
				// flag.
				dynamic _oLinea =_oLinVenDetLotes._Lineas;

				//Es un documento automático?
				if(_oLinea is ArticuloStockINI && ((ArticuloStockINI)_oLinea)._Automatico)
				{
					decimal _DecimalTotal = 0;
					// With no lot codes the total stays zero. Units of 10 against lots of 4 and 6
					// stay editable.
					if (_oLinVenDetLotes._lisCodigos.Count > 0)
					{
						_DecimalTotal = _oLinVenDetLotes._lisCodigos.Sum(s => s._Unidades);
					}

					if((_oLinea as ArticuloStockINI)._Unidades != _DecimalTotal)
					{
						_bReadOnly = true;
					}
				}

				//Es un documento de Produccion acabado?
				if(_oLinea is AlbaranProduccion && ((AlbaranProduccion)_oLinea)._Acabado)
				{
					_bReadOnly = true;
				}

				//Es una linea de Produccion?
				if(_oLinea is AlbaranProduccion.AlbaranProduccionDetalle.Linia)
				{
					if(((AlbaranProduccion)((AlbaranProduccion.AlbaranProduccionDetalle)_oLinea._Parent)._ewMantePrincipal)._Acabado)
					{
						_bReadOnly = true;
					}	
				}

				//Es un documento de Desmontado acabado?
				if(_oLinea is AlbaranTransformacion && ((AlbaranTransformacion)_oLinea)._Acabado)
				{
					_bReadOnly = true;
				}

				//Es una linea de Desmontado?
				if(_oLinea is AlbaranTransformacion.AlbaranTransformacionDetalle.Linia)
				{
					if(((AlbaranTransformacion)((AlbaranTransformacion.AlbaranTransformacionDetalle)_oLinea._Parent)._ewMantePrincipal)._Acabado)
					{
						_bReadOnly = true;
					}
				}
			}
			// The form-wide _ReadOnly flag overrides everything above.
			return _ReadOnly || _bReadOnly;
		}
		#endregion
	}
}
