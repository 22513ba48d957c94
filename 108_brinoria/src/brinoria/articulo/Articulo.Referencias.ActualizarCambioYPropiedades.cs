/*
 * Keeps a supplier reference row's currency, exchange rate, reference and size consistent.
 * Changing the currency takes the supplier's agreed rate, and the reference and size setters
 * restore the previous value when a check rejects the new one. Checks and prompts are skipped
 * while the parent is loading.
 */
using brinoria.articulo;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace brinoria.articulo
{
	public partial class Articulo : ewMante
	{
		public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
		{
			public partial class Referencia : LinTRelBase
			{
				[ExcludeFromCodeCoverage]
				private void _ActualizarCambio(Proveedor toProv, string tcMoneda)
				{
					_Moneda = tcMoneda;

					// The default currency gets a rate of one and skips the supplier lookup.
					if (tcMoneda == _cMonedaDefecto)
					{
						_Cambio = decimal.One;
					}
					else
					{
						decimal num = toProv._CambioPactado(_Moneda, _Fecha_Ult);

						// A zero rate is replaced without asking. Otherwise the user is asked only
						// outside loading and only when the agreed rate differs from the current
						// one.
						if (_Cambio == 0 || (_Parent._bIsLoading == false &&
							num != _Cambio && (FUNCTIONS._MessageBox("¿ Desea actualizar el campo cambio del registro ?",
							"Mantenimiento artículos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
							DialogResult.Yes)))
						{
							_Cambio = num;
						}
					}
				}


				public string _Nombre
				{
					get
					{
						return _cNombre;
					}
					set
					{
						_cNombre = value;
					}
				}

				public string _Referencia
				{
					get
					{
						return _cReferencia;
					}
					set
					{
						if (_cReferencia == value) return;

						// A blank value, or one set during loading, is stored without validation.
						if (string.IsNullOrWhiteSpace(value) == false && _Parent._bIsLoading == false && _Validar_Referencia(value, _Proveedor) == false)
							value = _cReferencia;

						_cReferencia = value;
					}
				}

				public string _Talla
				{
					get
					{
						return _cTalla;
					}
					set
					{
						if (_cTalla == value) return;

						// Kept because _SetValue has already stored the new size when a check
						// needs to roll it back.
						string lcTemp = _cTalla;

						if (_SetValue(ref _cTalla, value, "_Talla"))
						{
							if (_Parent != null && _Parent._bIsLoading == false)
							{
								// Only one size check runs: the _lTorbetro check first, then
								// TrabajaConTyC, then the generic field validation.
								if (_lTorbetro)
								{
									if (string.IsNullOrWhiteSpace(value) == false)
										_Validar_Talla_Torbetro(value);
								}
								else if (TrabajaConTyC)
								{
									if (string.IsNullOrWhiteSpace(value) == false)
									{
										if (_Validar_Nuevo_Registro_Generico(value, "_Talla", "Tallas", "COMUNES") == false)
											_cTalla = lcTemp;
									}
									else
										_cTalla = lcTemp;
								}
								else if (_Parent.CamposTRel_Validar_Valor("_Talla", value, this))
									_cTalla = lcTemp;
							}
						}
					}
				}
			}
		}
	}
}
