using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin
		{
			protected internal decimal _CalcularPrecio(string tcTipoPrecio, ref bool tlContinuar, bool tlPrecioCoste = true)
			{
				return _CalcularPrecio(tcTipoPrecio, true, ref tlContinuar, tlPrecioCoste);
			}

			private decimal Descuento_Lineal(decimal tnImporte,
				decimal tnDto1 = 0,
				decimal tnDto2 = 0,
				decimal tnDto3_Imp = 0,
				decimal tnDto4 = 0,
				decimal tnDto5 = 0,
				decimal tnDto6 = 0,
				decimal tnDto7 = 0,
				bool tlEsDivisa = false
				)
			{
				return EW_PRECIOS._Descuento_Lineal(tnImporte,
					tnDto1, tnDto2, tnDto3_Imp, tnDto4, tnDto5, tnDto6, tnDto7,
					tlEsDivisa == false ? EW_GLOBAL._Moneda : _oDocVentaRef._oDivisa._Cabecera);
			}

			/// <summary>
			/// Devuelve la Base Imponible partiendo del Total y Porcentaje
			/// </summary>
			/// <param name="tnTotal">Total</param>
			/// <param name="tnPercent">Porccentaje de Impuesto</param>
			/// <returns></returns>
			private decimal Calcular_Base(decimal tnTotal, decimal tnPercent)
			{
				decimal lnBase = 0;
				decimal lnTotal2 = 0m;
				decimal lnPercent = 0m;

				// Strips the tax out of a tax-inclusive total: base = total * 100 / (100 + rate);
				// e.g. 121 at 21 gives 12100 / 121 = 100.
				lnTotal2 = tnTotal * 100;
				lnPercent = tnPercent + 100;
				// Guards the division when the rate is -100; the base then stays 0.
				if (lnPercent != 0)
				{
					lnBase = lnTotal2 / lnPercent;
				}
				return lnBase;
			}

			private void LineasRelacionadasDefinicion(string[] taLineas)
			{
				int lnLinea;
				int lnCuentaLinea;

				// Obtenemos el número de líneas
				lnLinea = taLineas.Count();
				// Ponemos control si la ultima linea viene vacia
				if ((lnLinea > 0) && (string.IsNullOrWhiteSpace(taLineas[lnLinea - 1])))
				{
					lnLinea = lnLinea - 1;
				}
				// Si hay líneas, insertamos las líneas nuevas
				if (lnLinea > 0)
				{
					string lcAmpliacion = AsiAmpliacionDefinicion();

					lnCuentaLinea = this._Linea;
					for (int i = 0; i < lnLinea; i++)
					{

						dynamic lcLinea = null;
						// COMPROBAMOS SI HAY LINEAS RELACIONADAS
						List<IDocVentaLin> laLineasRelacionadas = this._Lineas_Asociadas();

						// SI EXISTEN LINEAS RELACIONADAS 
						if (laLineasRelacionadas.Count > 0)
						{
							// New lines go after the highest linked line, so each pass places its
							// line below the ones already added.
							int lnMaxLinea = laLineasRelacionadas.Max(lcConsulta => lcConsulta._Linea);
							if (lnMaxLinea > lnCuentaLinea)
							{
								lnCuentaLinea = lnMaxLinea;
							}
						}

						// AHORA COMPROBAMOS SI HAY HUECO DISPONIBLE EN EL DOCUMENTO
						// Si falla insertamos la linea para no perder dato anterior que si aceptaba
						if (!_oDocVentaRef._Puedo_Insertar_Linea_Final(lnCuentaLinea))
						{
							// ponemos linea donde quede hueco.
							lnCuentaLinea = lnCuentaLinea + 1;
							lcLinea = _oDocVentaRef._InsertLinea(lnCuentaLinea);
						}
						else
						{
							lcLinea = _oDocVentaRef._AddLinea();
						}

						lcLinea._Escandal = lcAmpliacion;
						lcLinea._Definicion = taLineas[i];
						lcLinea = null;
					}
				}
			}

			private string AsiAmpliacionDefinicion()
			{
				string lcRetorno = null;

				// SI EXISTE TOMO EL ID, SI NO GENERO EL MIO.
				if (string.IsNullOrWhiteSpace(this._Escandal) == true)
				{
					// The first call creates the shared id and stores it on this line with an
					// "AMP" prefix; later calls reuse it.
					lcRetorno = FUNCTIONS._Random_Asi(14, '0');
					this._Escandal = ("AMP" + lcRetorno);
				}
				else
				{
					lcRetorno = this._Escandal.Replace("AMP", "");
				}

				//lo ponemos al final para evitar los + significativos que al clonar siempre quedaría ahi a 1
				lcRetorno = lcRetorno.Trim() + "AMP";
				return lcRetorno;
			}
		}
	}
}
