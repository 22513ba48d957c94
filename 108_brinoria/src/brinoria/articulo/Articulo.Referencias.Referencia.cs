/*
 * Keeps a supplier reference line's currency consistent with its purchase price, expenses and
 * supplier. The _Moneda setter stores the new value, then restores the previous one when the
 * change is rejected. When currency is used in purchases, it refreshes the exchange rate for the
 * current supplier. _ValidarYActualizarDivisaProveedor runs after a supplier change, undoing it on
 * a currency clash.
 */
using System.Diagnostics.CodeAnalysis;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.articulo
{
	public partial class Articulo
	{
		public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
		{
			public partial class Referencia : LinTRelBase
			{
				public string _Moneda
                {
					get
					{
						return _cMoneda;
					}
					set
					{
						// A null value becomes the current currency, so the equality check below
						// returns with no change.
						if (value == null)
                        {
							value = _cMoneda;
                        }
						if (_cMoneda == value)
						{
							return;
						}

						// Saved so that every rejection path below can put the previous currency
						// back.
						var lcMonedaAnteriorInformada = _cMoneda;

						if (_SetValue(ref _cMoneda, value, "_Moneda"))
						{
							// Example: with _Pcompra 10 and previous currency set, any change is
							// reverted with an error; an empty previous currency lets the first
							// currency be set.
							if (_Parent != null && !_Parent._bIsLoading && (_Pcompra != 0 || _Gastos != 0) && !string.IsNullOrWhiteSpace(lcMonedaAnteriorInformada))
							{
								((Mantegrid)_Parent._Grid)._Show_Error_Message(string.Format("No se puede cambiar la divisa ya que se han informado previamente la tarifa o los gastos.", Environment.NewLine));
								_SetValue(ref _cMoneda, lcMonedaAnteriorInformada, "_Moneda");
								return;
							}

							// While loading, the value is kept without validation or rate update.
							if (_Parent == null || _Parent._bIsLoading)
							{
								return;
							}

							if (TrabajaConDivisaEnCompras)
							{
								if (string.IsNullOrWhiteSpace(value))
								{
									_SetValue(ref _cMoneda, lcMonedaAnteriorInformada, "_Moneda");
									return;
								}

								if (!_Validar_Nuevo_Registro_Generico(value, "_Moneda", "MONEDA", "GESTION"))
								{
									_SetValue(ref _cMoneda, lcMonedaAnteriorInformada, "_Moneda");
									return;
								}
								_ActualizarCambio(_oProveedor, value);
							}
							else
							{
								// A true result from the parent validation restores the previous
								// currency.
								if (_Parent.CamposTRel_Validar_Valor("_Moneda", value, this) == true)
								{
									_SetValue(ref _cMoneda, lcMonedaAnteriorInformada, "_Moneda");
								}
							}
						}
					}
				}

				[ExcludeFromCodeCoverage]
				void _ValidarYActualizarDivisaProveedor(string lcOldProveedor, string lcOldNombre)
				{
					if (TrabajaConDivisaEnCompras == false)
					{
						return;
					}

					// When the supplier and the line both use the default currency, the rate is
					// fixed at 1.
					if (_oProveedor._Moneda == _cMonedaDefecto && _Moneda == _cMonedaDefecto)
					{
						_Moneda = _cMonedaDefecto;
						_Cambio = 1;
						return;
					}

					if (_Pcompra != 0 || _Gastos != 0)
					{
						if (!string.IsNullOrWhiteSpace(_cProveedor))
						{
							if (_Moneda != _oProveedor._Moneda)
							{
								if (!string.IsNullOrWhiteSpace(_Moneda))
								{
									loParent._ShowError(string.Format("No se puede cambiar el proveedor ya que se ha informado previamente la divisa y esta no coincide con la del nuevo proveedor.", Environment.NewLine));
									_cProveedor = lcOldProveedor;
									_Nombre = lcOldNombre;
									return;
								}
							}
						}
					}
					// A supplier without a currency gets the rate for the default currency.
					if (string.IsNullOrWhiteSpace(_oProveedor._Moneda))
                    {
						_ActualizarCambio(_oProveedor, _cMonedaDefecto);
						return;
                    }
					_ActualizarCambio(_oProveedor, _oProveedor._Moneda);
				}
			}
		}
	}
}
