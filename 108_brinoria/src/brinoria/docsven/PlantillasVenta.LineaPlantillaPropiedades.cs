/*<PlantillaVenta>*/

using System;
using System.Data;

using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{
	public partial class PlantillasVenta : ewMante
	{
		/// <summary>
		/// Líneas TRel de plantilla de venta
		/// </summary>
		public partial class LineasPlantilla : ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
		{
			/// <summary>
			/// Linea Plantilla de Venta
			/// </summary>
			public partial class LineaPlantilla : ILinTRel, IDocumentLinea
			{
				#region "Propiedades"

				/// <summary>
				/// Setting a size outside loading is validated first. The value is rejected and
				/// reverted when the parent's field hook returns true. It is also rejected when an
				/// article is set and the size is missing from the article's size table. Comparison
				/// with the stored size ignores trailing spaces, so a change only in trailing
				/// blanks skips validation but is still stored below.
				/// </summary>
				public string _Talla
				{
					get
					{
						return _privateTalla;
					}
					set
					{
						if (loParent != null && !loParent._bIsLoading)
						{
							if (_privateTalla.TrimEnd() != value.TrimEnd())
							{
								if (loParent.CamposTRel_Validar_Valor("_Talla", value, this))
								{
									value    = _privateTalla;
									loParent._Refresh("_Talla");
								}
								else if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(_Articulo))
								{
									// Each row's "codigo" is compared after trimming trailing
									// spaces. The loop keeps scanning after a match, and any match
									// counts.
									DataTable Tallas = _oArticulo._Tallas();
									var Existe    = false;
									foreach (var CurrentColor in Tallas.Rows)
									{
										if (((DataRow)CurrentColor).Field<string>("codigo").TrimEnd() == value.TrimEnd())
										{
											Existe  = true;
										}
									}
									if (Existe == false)
									{
										((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "La talla " + value + " no está asignada al artículo " + _Articulo + ". No se puede asignar.";
										value = _privateTalla;
										loParent._Refresh("_Talla");
									}
								}
							}
						}

						// This block runs for accepted changes and also while loading. It records
						// old and new values in _cTalla, keeps the article object's size in step,
						// and recalculates prices with an empty tariff.
						if (_privateTalla != value)
						{
							_cTalla._OldVal = _privateTalla;
							_cTalla._NewVal = value;
							_privateTalla = value;
							_oArticulo._Talla = value;

							if (loParent != null && !loParent._bIsLoading)
							{
								// For articles flagged "lcolor", the current color and units are
								// saved as old values, so the size, color and units grid works
								// from a consistent before-state.
								if (!string.IsNullOrEmpty(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")) == true)
								{
									_cColor._OldVal = _Color;
									_nUnidades._OldVal = _Unidades;
								}
							}
							_Recalcular_Precios("");
						}
					}
				}

				/// <summary>
				/// Follows the same validate, revert and store sequence as _Talla, checked against
				/// the article's color table. After a real change to a colored article, it also
				/// opens the size, color and units grid with true.
				/// </summary>
				public string _Color
				{
					get
					{
						return _privateColor;
					}
					set
					{
						if (loParent != null && !loParent._bIsLoading)
						{
							if (_privateColor.TrimEnd() != value.TrimEnd())
							{
								if (loParent.CamposTRel_Validar_Valor("_Color", value, this))
								{
									value    = _privateColor;
									loParent._Refresh("_Color");
								}
								else if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(_Articulo))
								{
									DataTable Colores = _oArticulo._Colores();
									var Existe    = false;
									foreach (var CurrentColor in Colores.Rows)
									{
										if (((DataRow)CurrentColor).Field<string>("codigo").TrimEnd() == value.TrimEnd())
										{
											Existe  = true;
										}
									}
									if (Existe == false)
									{
										((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "El color " + value + " no está asignado al artículo " + _Articulo + ". No se puede asignar.";
										value = _privateColor;
										loParent._Refresh("_Color");
									}
								}
							}
						}

						if (_privateColor != value)
						{
							_cColor._OldVal = _privateColor;
							_cColor._NewVal = value;
							_privateColor = value;
							_oArticulo._Color = value;

							if (loParent != null && !loParent._bIsLoading)
							{
								if (!string.IsNullOrEmpty(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")) == true)
								{
									_cTalla._OldVal = _Talla;
									_nUnidades._OldVal = _Unidades;
									_Show_Unidades_Tallas_Colores(true);
								}
							}
							_Recalcular_Precios("");
						}
					}
				}

				/// <summary>
				/// Units are derived from boxes times the article's "unicaja" field. For example, 3
				/// boxes with unicaja 12 give 36 units. The _Unidades setter runs only when that
				/// number differs, which avoids repeating its weight and price work.
				/// </summary>
				public decimal _Cajas
				{
					get
					{
						return _privateCajas;
					}
					set
					{
						if (_privateCajas != value)
						{
							_privateCajas = value;
							var oUnidades = value * Convert.ToDecimal(_oArticulo._Campo("unicaja"));
							if (oUnidades != _Unidades)
								_Unidades = oUnidades;
						}
					}
				}

				public decimal _Unidades
				{
					get
					{
						return _privateUnidades;
					}
					set
					{
						if (_privateUnidades != value)
						{
							// For weighed articles, the weight per unit is found before the units
							// are overwritten, because it depends on the old quantity. With _Peso
							// 10 and 4 old units, the per-unit weight is 2.5, so 6 new units give
							// _Peso 15. When _Peso is zero, the article's "peso" field is used
							// instead, with its dot replaced by a comma before conversion under
							// the current culture.
							if (_oArticulo._Con_Peso)
							{
								Decimal oPeso = 0.0M;

								if (_Peso == 0)
								{
									var strPeso = string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : Convert.ToString(_oArticulo._Campo("peso")).Trim();
									if (!string.IsNullOrWhiteSpace(strPeso))
									{
										oPeso = Convert.ToDecimal(strPeso.Replace(".", ","));
									}
								}
								else
								{
									// With zero old units, the whole current weight is taken as
									// the per-unit weight.
									oPeso = Convert.ToDecimal(_privateUnidades) != 0 ? _Peso / Convert.ToDecimal(_privateUnidades) : _Peso;
								}
								_Peso = value * oPeso;
							}
							_privateUnidades = value;
							// Unlike the size and color setters, loParent is not null-checked
							// here, so the line must already have a parent when units change.
							if (!loParent._bIsLoading)
							{
								_privateUnidades = value; // Para que luego pueda mirar el campo y no pillar el valor viejo
								_nUnidades._NewVal = value;

								// A colored article that is still missing a size or color opens
								// the grid with false. When that call returns false, units are
								// taken back from _nUnidades._NewVal, and that value also goes on
								// to the escandallo insertion.
								if ((string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color)) && (!string.IsNullOrEmpty(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")) == true))
								{
									// Muestra unidades, colores y tallas
									if (_Show_Unidades_Tallas_Colores(false) == false)
									{
										value = Convert.ToDecimal(_nUnidades._NewVal);
										_privateUnidades = Convert.ToDecimal(_nUnidades._NewVal);
									}
								}
								else if (_oArticulo._Tipo_Desglose != 2 && !_Escandallo.Contains("LIN"))
									_Recalcular_Precios(""); // calcula precio con unidades, colores y tallas

								_Insertar_Articulos_Escandallo(value, false);
							}
						}
					}
				}
				public decimal _Peso
				{
					get
					{
						return _privatePeso;
					}
					set
					{
						// Articles without weight always store zero, whatever value is passed.
						if (_oArticulo._Con_Peso)
							_privatePeso = value;
						else
							_privatePeso = 0;
					}
				}

				public bool _CalcularPrecio
				{
					get { return _lCalcularPrecio; }
					set
					{
						// Automatic pricing needs a coded article. Without one, the message
						// depends on _Cuenta: a non-blank account means an uncoded article, and a
						// blank one means a comment line. The flag is then forced to false.
						if (value == true && string.IsNullOrWhiteSpace(_Articulo))
						{
							if (!string.IsNullOrWhiteSpace(_Cuenta))
								((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "La línea corresponde a un artículo no codificado, el precio ha de ser informado." + Environment.NewLine + "No se puede calcular automáticamente el precio en la generación de documentos."; ;
							if (string.IsNullOrWhiteSpace(_Cuenta))
								((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "Es una línea de comentario." + Environment.NewLine + "No se puede calcular automáticamente el precio en la generación de documentos."; ;
							value = false;
						}
						if (_lCalcularPrecio != value)
						{
							_lCalcularPrecio = value;
							// Turning automatic pricing on clears all four prices. Turning it off
							// outside loading recalculates them with the header's _Tarifa.
							if (_lCalcularPrecio)
							{
								_Precio = 0;
								_PrecioDivisa = 0;
								_PrecioDivisaIVA = 0;
								_PrecioIVA = 0;
							}
							else if (!loParent._bIsLoading)
							{
								_Recalcular_Precios(((PlantillasVenta)loParent._ewMantePrincipal)._Tarifa);
							}
						}
					}
				}

				public decimal _Precio
				{
					get { return _nPrecio; }
					set { _nPrecio = value; }
				}

				public decimal _PrecioIVA
				{
					get { return _nPrecioIVA; }
					set { _nPrecioIVA = value; }
				}

				public decimal _PrecioDivisa
				{
					get { return _nPrecioDivisa; }
					set { _nPrecioDivisa = value; }
				}

				public decimal _PrecioDivisaIVA
				{
					get { return _nPrecioDivisaIVA; }
					set { _nPrecioDivisaIVA = value; }
				}

				public bool _CalcularDescuentos
				{
					get { return _lCalcularDescuentos; }
					set
					{
						// Follows the same article and account check as _CalcularPrecio. Turning
						// the flag on clears both discounts, while turning it off leaves them
						// unchanged.
						if (value == true && string.IsNullOrWhiteSpace(_Articulo))
						{
							if (!string.IsNullOrWhiteSpace(_Cuenta))
								((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "La línea corresponde a un artículo no codificado, los descuentos han de ser informados." + Environment.NewLine + "No se puede calcular automáticamente los descuentos en la generación de documentos.";
							if (string.IsNullOrWhiteSpace(_Cuenta))
								((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "Es una línea de comentario." + Environment.NewLine + "No se puede calcular automáticamente los descuentos en la generación de documentos.";
							value = false;
						}
						if (_lCalcularDescuentos != value)
						{
							_lCalcularDescuentos = value;
							if (_lCalcularDescuentos == true)
							{
								_Dto1 = 0;
								_Dto2 = 0;
							}
						}

					}
				}

				public decimal _Dto1
				{
					get { return _nDto1; }
					set { _nDto1 = value; }
				}

				public decimal _Dto2
				{
					get { return _nDto2; }
					set { _nDto2 = value; }
				}


				public string _TipoIVA
				{
					get { return _cTipoIVA; }
					set { _cTipoIVA = value; }
				}

				public decimal _Coste
				{
					get { return _cCoste; }
					set { _cCoste = value; }
				}

				public string _Cuenta
				{
					get { return _cCuenta; }
					set { _cCuenta = value; }
				}

				public string _Escandallo
				{
					get { return _cEscandallo; }
					set { _cEscandallo = value; }
				}

				public string _Usuario
				{
					get { return _cUsuario; }
					set { _cUsuario = value; }
				}


				public object _Parent
				{
					get { return loParent; }
					// Any object that is not a LineasPlantilla throws InvalidCastException on the
					// cast.
					set { loParent = (LineasPlantilla)value; }
				}
				#endregion

				#region "Métodos"

				/// <summary>
				/// A line counts as full when it has a template and either a definition or an
				/// article. Articles with sizes and colors also need both a size and a color, but
				/// only once units are non-zero. For example, with 0 units, a blank size still
				/// passes. The checks compare against "" only, so blank-but-spaced values count as
				/// filled.
				/// </summary>
				public bool Fila_Plena()
				{
					bool lResult = _Plantilla != "" && (_Definicion != "" || _Articulo != "");
					if ((_oArticulo._Con_TallasyColores && _Unidades != 0))
					{
						lResult = lResult && _Talla != "" && _Color != "";
					}
					return lResult;
				}

				#endregion

			}

		}
	}
}
/*</PlantillaVenta>*/
