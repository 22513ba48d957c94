#pragma warning disable
using CallaBex.S50.Fabricacion.Negocio.Clases;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
	public partial class AlbaranProduccion : brinoria.ewbase.DocumentoBase, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea
	{
		public partial class AlbaranProduccionDetalle : brinoria.ewbase.ewManteTRel<global::CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia, global::CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Clave>
		{
			public partial class Linia : brinoria.interficies.ILinTRel, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea
			{
				private bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "")
				{
					bool functionReturnValue = false;
					functionReturnValue = true;
					// An article with a blank code passes without any stock check; when _oArticulo
					// is null the next line reads it anyway.
					if (_oArticulo != null && string.IsNullOrWhiteSpace(_oArticulo._Codigo))
					{
						return true;
					}
					// A colour-managed article with neither size nor colour set yet is not
					// checked, since stock is kept per size and colour.
					if (global::System.Convert.ToBoolean(_oArticulo._Campo("lcolor")) && string.IsNullOrWhiteSpace(_Talla.Trim()) && string.IsNullOrWhiteSpace(_Color.Trim()))
					{
						return true;
					}
					// Si el artículo no maneja stock, no entramos en ninguna validación.
					bool llStock = global::System.Convert.ToBoolean(_oArticulo._Campo("stock"));
					int lnTipoEscan = global::System.Convert.ToInt32(_oArticulo._Campo("tipo_escan"));
					bool llDesEscProd = loParent._llEscProd || global::System.Convert.ToBoolean(_oArticulo._Campo("des_esc"));
					bool llControlStock = lnTipoEscan == 1 || lnTipoEscan == 3;
					bool llComponentesSerie = global::System.Convert.ToBoolean(_oArticulo._Campo("venserie"));

					int lnTipoDesglose = global::System.Convert.ToInt32(_oArticulo._Campo("desglose"));

					// The check only runs when the "stock" field is false; when it is true the
					// method returns true untouched.
					if (!llStock)
					{
						_oArticulo._Stock._Fecha = null;
						// Clearing the stock date first makes the calculation use the line date
						// passed here. Example: 10 in stock, 4 before and 6 now gives 10 + 4 - 6 =
						// 8.
						_oArticulo._Calcular_Stock(_Fecha, _Almacen, _Talla, _Color);
						// Válido cuando no hay desglose
						decimal lnStockResul = _oArticulo._Stock._Total_Existencias + tnUnidadesAnt - tnUnidadesAct;
						// y además el escandallo es combinado.
						decimal lnStockResultComp;
						lnStockResultComp = 0;
						// Components are only checked when the article itself has enough stock,
						// the scan type is 1 or 3, component generation is off, and the breakdown
						// type is not 4.
						if (lnStockResul >= 0 && llControlStock && llDesEscProd == false && lnTipoDesglose != 4)
						{
							System.Data.DataTable ldtEscandallo = new System.Data.DataTable();
							ldtEscandallo = _oArticulo.Escandallo;
							if (ldtEscandallo.Rows.Count != 0)
							{
								// Solo valido si es escandallo combinado.
								foreach (System.Data.DataRow dr in ldtEscandallo.Rows)
								{
									// Each component is loaded with blank size and colour, so its
									// stock is read as a whole and not per size or colour.
									brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(dr["componente"].ToString(), "", "");
									if (!global::System.Convert.ToBoolean(loArticulo._Campo("stock")))
									{
										// No tiene stock.
										loArticulo._Calcular_Stock(_Fecha, _Almacen, "", "");
										// Válido cuando no hay desglose
										lnStockResultComp = loArticulo._Stock._Total_Existencias + tnUnidadesAnt * global::System.Convert.ToDecimal(dr["unidades"]) - tnUnidadesAct * global::System.Convert.ToDecimal(dr["unidades"]);
										// The per-component need is the change in units times the
										// component quantity. Example: 5 in stock, 2 before and 4
										// now, 3 per unit gives 5 + 6 - 12 = -1, which stops the
										// loop.
										if (lnStockResultComp < 0)
										{
											// Forcing the result negative makes the article fail
											// even though its own stock was enough.
											lnStockResul = -1;
											break;
										}
									}
								}
							}
						}
						// Only an increase of units on a document that controls stock gives an
						// error; zero or negative current units always pass.
						if (lnStockResul < 0 && tnUnidadesAct > 0 && loParent._llStock)
						{
							if (llControlStock && lnStockResultComp < 0)
							{
								// While generating from components no message is set, but the line
								// still fails.
								if (!llDesEscProd)
								{
									// Informamos de la falta de stock válido cuando no estemos en GenerarDesdeEscandallo
									((AlbaranProduccion)loParent._ewMantePrincipal)._Error_Message = "No hay stock disponible para el artículo " + _Articulo + global::System.Environment.NewLine + tcMensaje;
								}
								functionReturnValue = false;
							}
							else if (lnStockResul < 0)
							{
								((AlbaranProduccion)loParent._ewMantePrincipal)._Error_Message = "No hay stock disponible para el artículo " + _Articulo + "." + global::System.Environment.NewLine + tcMensaje;
								functionReturnValue = false;
							}
						}
					}
					return functionReturnValue;
				}

				/// <summary>
				/// Opens the size and colour dialog. The first selected row updates this line, and
				/// each other row becomes a new line saved straight away. It returns false on
				/// cancel or when nothing was selected.
				/// </summary>
				public virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
				{
					System.Data.DataTable ldtDetalle = null;
					bool llEstatus = true;
					bool llOk = true;
					decimal lnFirstValue;
					lnFirstValue = 0;
					if (llEstatus)
					{
						// llOk comes back from the form constructor; when it is false no dialog is
						// shown and ldtDetalle stays null, so the original values are restored
						// below.
						var loFrmTallasColores = new brinoria.formul.Forms.frmUnidadesTallasColores(_oArticulo, out llOk);
						//
						if (llOk)
						{
							loFrmTallasColores._Talla = _Talla;
							loFrmTallasColores._Color = _Color;
							loFrmTallasColores._Unidades = _Unidades;
							loFrmTallasColores._ShowDialog();
							if (loFrmTallasColores.DialogResult == global::System.Windows.Forms.DialogResult.OK)
							{
								ldtDetalle = loFrmTallasColores._Tallas_Colores_Sel;
							}
							else if (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))
							{
								// solo si la talla y el color no están informados, se devuelve el valor original
								_nUnidades._NewVal = _nUnidades._OldVal;
								// On cancel with size or colour still blank, only the units are
								// restored and the method returns at once, skipping the restore of
								// size and colour further down.
								return false;
							}
						}
					}
					if (ldtDetalle != null && ldtDetalle.Rows.Count > 0)
					{
						AlbaranProduccion.AlbaranProduccionDetalle.Linia llin = new AlbaranProduccion.AlbaranProduccionDetalle.Linia();
						bool llFirsLine = true;
						//Recorremos las lineas..
						//: realizamos la creación/actualización directa en la tabla de líneas,
						//: ya que en caso de hacerlo a través del grid, generaba demasiada
						//: actividad (llamada a los eventos de refrescar el grid, calcular
						//: totales, etc), alentizando mucho la inserción.
						string lcAlmacen = string.Empty;
						foreach (System.Data.DataRow dr in ldtDetalle.Rows)
						{
							// Sizes and colours are padded to the dictionary field length because
							// keys are stored fixed width.
							string lcTalla = dr["talla"].ToString().Trim().PadRight(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla));
							string lcColor = dr["color"].ToString().Trim().PadRight(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color));
							decimal lnUnidad = global::System.Convert.ToDecimal(dr["unidades"]);
							string lcAux = string.Empty;
							//Si es la primera línea en este caso no hay que
							//tocar la talla, Color y Unidades de esta ya que
							//es la linea seleccionada.
							if (llFirsLine == true)
							{
								// The first row uses the raw dialog value, not the padded lcColor,
								// on this line.
								_oArticulo._Color = dr["color"].ToString();
								_oArticulo._Stock._Color = dr["color"].ToString();
								_cColor._NewVal = dr["color"].ToString();
								_privateColor = dr["color"].ToString();
								//
								_oArticulo._Talla = dr["talla"].ToString();
								_oArticulo._Stock._Talla = dr["talla"].ToString();
								//Lo cambiamos directamente sin usar el campo ya que hay que usar
								//la talla expandida.
								_cTalla._NewVal = dr["talla"].ToString();
								_privateTalla = dr["talla"].ToString();
								//
								llin._cAlmacen._OldVal = string.Empty;
								llin._cAlmacen._NewVal = _Almacen;
								// The first line's warehouse is kept for every extra line, so all
								// split lines share it.
								lcAlmacen = _Almacen;
								//
								_nUnidades._NewVal = global::System.Convert.ToDecimal(dr["unidades"]);
								_nUnidades._NewVal = lnUnidad;
								_privateUnidades = lnUnidad;
								// The old units are kept so they can be restored if stock fails.
								lnFirstValue = global::System.Convert.ToDecimal(_nUnidades._OldVal);
								//
								//Calculamos el peso en función de las Unidades
								if (_oArticulo._Con_Peso)
								{
									_nPeso._NewVal = global::System.Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
									//
								}

								// When stock is not enough, the units go back to their value
								// before the dialog instead of being rejected.
								if (_Validar_Stock(lnFirstValue, global::System.Convert.ToDecimal(_nUnidades._NewVal), string.Empty) == false)
								{
									_privateUnidades = lnFirstValue;
									_nUnidades._NewVal = lnFirstValue;
								}
								//
								_Acabado = true;
								//
								_Recalcular_Coste();
								//
								loParent._llIsEscandallo = true;
								//
								guardarLinea();
								//
								loParent._llIsEscandallo = false;
								//
								llFirsLine = false;
							}
							else
							{
								// Each extra line is added to the collection with an article object
								// of its own, so the size and colour set on it below leave this
								// line's article as it is.
								llin = loParent._NewItem(-1);
								//
								llin._cArticulo._OldVal = string.Empty;
								llin._cArticulo._NewVal = _oArticulo._Codigo;
								llin._privateArticulo = _oArticulo._Codigo;
								llin._oArticulo = new brinoria.articulo.Articulo(_oArticulo._Codigo, "", "");
								//
								llin._cTalla._OldVal = string.Empty;
								llin._cTalla._NewVal = lcTalla;
								llin._privateTalla = lcTalla;
								llin._oArticulo._Talla = lcTalla;
								llin._oArticulo._Stock._Talla = lcTalla;
								//
								llin._cColor._OldVal = string.Empty;
								llin._cColor._NewVal = lcColor;
								llin._privateColor = lcColor;
								llin._oArticulo._Color = lcColor;
								llin._oArticulo._Stock._Color = lcColor;
								//
								llin._cAlmacen._OldVal = string.Empty;
								llin._cAlmacen._NewVal = lcAlmacen;
								llin._privateAlmacen = lcAlmacen;
								//
								llin._privateNombre = _oArticulo._Nombre;
								// Old units of 0 mark the new line as adding all of its units for
								// stock.
								llin._nUnidades._OldVal = 0m;
								llin._nUnidades._NewVal = global::System.Convert.ToDecimal(dr["unidades"]);
								llin._privateUnidades = global::System.Convert.ToDecimal(dr["unidades"]);
								// A stock failure sets the line to zero units but still keeps it.
								if (llin._Validar_Stock(0m, llin._Unidades, string.Empty) == false)
								{
									llin._privateUnidades = 0;
									llin._nUnidades._NewVal = 0;
								}
								//
								llin._Acabado = true;
								//
								llin._Coste = llin._oArticulo._Coste(lcAlmacen, llin._Fecha);
								//
								loParent._llIsEscandallo = true;
								//
								guardarLinea();
								//
								loParent._llIsEscandallo = false;
								//
								string lcMensaje = string.Empty;
								// The extensions are told about the units after the line is saved,
								// so they see the stored line.
								llin.__Gestion_Delegada_Ext_Unidades(llin._Unidades, ref lcMensaje);
							}
						}
						llEstatus = true;
					}
					else
					{
						// A null table means the dialog was cancelled or not shown; an empty table
						// means nothing was picked, and size, colour and units are cleared.
						if (ldtDetalle == null)
						{
							// si cancela -> vuelve a poner las originales
							_cColor._NewVal = _cColor._OldVal;
							_cTalla._NewVal = _cTalla._OldVal;
							_nUnidades._NewVal = _nUnidades._OldVal;
						}
						else
						{
							// si no hubo talla o color -> pone un color y una talla genérico
							_cColor._NewVal = "";
							_cTalla._NewVal = "";
							_nUnidades._NewVal = 0;
							_oArticulo._Color = "";
							_oArticulo._Talla = "";
						}
						llEstatus = false;
					}
					return llEstatus;
				}

				private void guardarLinea()
				{
					// Saving only happens outside loading and with a current grid cell, which is
					// needed to restore the selection after the save.
					if (!loParent._bIsLoading && loParent._Grid != null && ((brinoria.objetos.UserControls.Mantegrid)loParent._Grid)._Grid.CurrentCell != null)
					{
						// The flag blocks nested saves started while the document save is already
						// running.
						if (!((AlbaranProduccion)loParent._ewMantePrincipal)._lSemaforoGuardarLinea)
						{
							((AlbaranProduccion)loParent._ewMantePrincipal)._lSemaforoGuardarLinea = true;
							int lnIndice = ((brinoria.objetos.UserControls.Mantegrid)loParent._Grid)._Grid.CurrentCell.RowIndex;
							int lnColumna = ((brinoria.objetos.UserControls.Mantegrid)loParent._Grid)._Grid.CurrentCell.ColumnIndex;
							((AlbaranProduccion)loParent._ewMantePrincipal)._Save();
							((brinoria.objetos.UserControls.Mantegrid)loParent._Grid)._Grid.Rows[lnIndice].Cells[lnColumna].Selected = true;
							((AlbaranProduccion)loParent._ewMantePrincipal)._lSemaforoGuardarLinea = false;
						}
					}
				}

				/// <summary>Valida que la talla esté definida para el artículo.</summary>
				/// <returns>Verdadero o Falso</returns>
				private bool Validar_Talla(string tcTalla)
				{
					bool functionReturnValue = false;
					functionReturnValue = true;
					if (!string.IsNullOrWhiteSpace(tcTalla))
					{
						// Padded to the size length before the lookup, because stored sizes are
						// fixed width; a blank size is accepted.
						tcTalla = tcTalla.Trim().PadRight(loParent._nLongTalla);
						string[] lcCampos = new string[] {"ARTICULO", "TALLA"};
						string[] laValores = new string[] {_Articulo, tcTalla};
						if (string.IsNullOrWhiteSpace(global::System.Convert.ToString(loParent._produccionDA.SQLValor("ART_TALL", lcCampos, laValores, "TALLA", "COMUNES"))))
						{
							((AlbaranProduccion)loParent._ewMantePrincipal)._Error_Message = "La talla indicada no está definida para este artículo.";
							functionReturnValue = false;
						}
					}
					return functionReturnValue;
				}

				/// <summary>Valida que el color esté definida para el artículo.</summary>
				/// <returns>Verdadero o Falso</returns>
				private bool Validar_Color(string tcColor)
				{
					bool functionReturnValue = false;
					functionReturnValue = true;
					if (!string.IsNullOrWhiteSpace(tcColor))
					{
						// Padded to the colour length for the same fixed-width lookup; a blank
						// colour is accepted.
						tcColor = tcColor.Trim().PadRight(loParent._nLongColor);
						string[] lcCampos = new string[] {"ARTICULO", "COLOR"};
						string[] laValores = new string[] {_Articulo, tcColor};
						if (string.IsNullOrWhiteSpace(global::System.Convert.ToString(loParent._produccionDA.SQLValor("ART_COLO", lcCampos, laValores, "COLOR", "COMUNES"))))
						{
							((AlbaranProduccion)loParent._ewMantePrincipal)._Error_Message = "El color indicado no está definido para este artículo.";
							functionReturnValue = false;
						}
					}
					return functionReturnValue;
				}

				/// <summary>: Realiza el cálculo del coste en función del almacén y
				///: la fecha de la línea del albarán de producción.</summary>
				internal void _Recalcular_Coste()
				{
					// An extension that supplies the cost takes priority; otherwise the cost comes
					// from the article for the line's warehouse and date.
					if (!this.__ObtenerCosteLineaDesdeExtensiones())
					{
						if (!string.IsNullOrWhiteSpace(_Articulo))
						{
							_Coste = _oArticulo._Coste(_Almacen, _Fecha);
						}
					}
				}

				/// <summary>Elimina la línea</summary>
				/// <returns>Verdadero o falso</returns>
				public bool _Delete()
				{
					bool functionReturnValue = true;
					if (_oArticulo != null && !string.IsNullOrWhiteSpace(_oArticulo._Codigo))
					{
						// Null units with zero weight make _Update_Stock take the whole line out
						// of stock before the extended delete runs.
						_nUnidades._NewVal = null;
						_nPeso._NewVal = 0;
						_Update_Stock();
						functionReturnValue = this.__Delete_Extendido();
					}
					return functionReturnValue;
				}

				/// <summary>Guarda la línea</summary>
				/// <returns>Verdadero o falso</returns>
				public bool _Save()
				{
					bool functionReturnValue = false;
					functionReturnValue = true;
					return functionReturnValue;
				}

				internal void _UpdateEwCampos()
				{
					// Commits the pending values of the tracked fields as their old values.
					_cArticulo._Update();
					_cAlmacen._Update();
					_dFecha._Update();
					_cTalla._Update();
					_cColor._Update();
					_nUnidades._Update();
					_nPeso._Update();
				}
			}
		}

		public delegate bool _DisplayMessageAlmacenLinea(string message, string title);

		public delegate bool _DisplayMessageArticuloBaja(string message, string title);

		public delegate bool _DisplayMessageBorrarDocumentoEjercicioAnterior(string message, string title);

		public delegate bool _DisplayMessageDuplicarPartes(string message, string title);

		public delegate bool _DisplayMessageMantenerComponentes(string message, string title);
	}
}
#pragma warning restore
