/*
 * Decides whether a sales document line may move from a previous quantity to a new one without
 * leaving its article, or any component of its breakdown, below zero stock. Lines with no article
 * code or tax type, assembly articles or lines, and size/colour articles with neither size nor
 * colour set pass straight away. The check projects existences at the header's date and warehouse,
 * adds back the previous units and subtracts the new ones. A shortfall goes to
 * _Validar_Stock_Ampliado, and only blocks the line with a message when the document's _llStock
 * flag is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.articulo;
using velnetor;
using brinoria.@global;


namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			public virtual bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "")
            {
                bool rdRetorno = true;

                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo) == true)
                {
                    return true;
                }
                if (string.IsNullOrWhiteSpace(this._TipoIva) == true)
                {
                    return true;
                }
                if (_oArticulo._EsMontaje || _oDocVentaRef._EsLineaMontaje(this))
                {
                    return true;
                }
                if (Convert.ToBoolean(_oArticulo._Campo("lcolor")))
                {
                    if (string.IsNullOrWhiteSpace(this._Talla.Trim()) == true && string.IsNullOrWhiteSpace(this._Color.Trim()) == true)
                    {
                        return true;
                    }
                }
                bool lcStock = Convert.ToBoolean(_oArticulo._Campo("stock"));
                int lnEscaneable = Convert.ToInt32(_oArticulo._Campo("tipo_escan"));

                // When this is true the component loop is skipped, and the component shortfall
                // message is not shown.
                bool lForzarEscProduccion = _oDocVentaRef._llEscProd || Convert.ToBoolean(this._oArticulo._Campo("des_esc"));

                bool TipoEscandalloOK;
                // Breakdown types 0, 1 and 3 allow the component check; any other value, such as
                // 2, disables it.
                if (lnEscaneable == 1 || lnEscaneable == 3)
                {
                    TipoEscandalloOK = true;
                }
                else
                {
                    TipoEscandalloOK = lnEscaneable == 0;
                }

                int lnDesglose = Convert.ToInt32(_oArticulo._Campo("desglose"));

                decimal ldStockAnt;

                decimal ldStockComp;

                ldStockAnt = 0.0m;

                // When the article's "stock" field is true, its own stock is not calculated and
                // ldStockAnt stays 0, so only the components can cause a shortfall.
                if (!lcStock)
                {
                    #region Forzar stock de CMP perqué el de Peso no es calcula bé per a motius comercials
                    // The calculation type is saved here so it can be restored at the end, because
                    // the weight type is swapped for the duration of the calculation.
                    _oArticulo._Stock._Fecha = null;
                    Stock.TipoCalculo lnTipoCalculo = _oArticulo._Stock._TipoCalculo;

                    if (_oArticulo._Stock._TipoCalculo == Stock.TipoCalculo.Peso)
                    {
                        // The global variable picks which calculation type replaces weight:
                        // Stocks2 when it is true, Stocks otherwise.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock")))
                        {
                            //Cargamos todos los stocks (se utiliza lotes para adaptar el método para calcular stocks por lote)
                            _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                        }
                        else
                        {
                            //El nuevo stock optimizado sólo devuelve cuando sea peso el campo CMP
                            //Guardamos el stock actual para calcular uno correctamente y luego reponerlo
                            _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                        }
                    }

                    _oArticulo._Calcular_Stock(this._oDocVentaRef._Cabecera._Fecha, this._oDocVentaRef._Cabecera._Almacen, this._Talla, this._Color);

                    // Projected stock after the change, for example 10 in existences, 2 units
                    // before and 15 now gives 10 + 2 - 15 = -3, a shortfall.
                    ldStockAnt = _oArticulo._Stock._Total_Existencias + tnUnidadesAnt - tnUnidadesAct;
                    _oArticulo._Stock._TipoCalculo = lnTipoCalculo;
                    #endregion
                }

                ldStockComp = 0;

                // Breakdown type 4 is excluded from the component check even when the other
                // conditions hold.
                if ((ldStockAnt >= 0) && TipoEscandalloOK && !lForzarEscProduccion && lnDesglose != 4)
                {
                    DataTable ldtClonComp = new DataTable();

                    // The table assigned here is the one disposed after the loop.
                    ldtClonComp = (_oArticulo.Escandallo);

                    if (ldtClonComp.Rows.Count != 0)
                    {
                        //Recorremos los componentes hasta encontrar alguno sin stock suficiente.
                        //Puede pasar que con el articulo actual tengamos stock y luego no
                        foreach (DataRow dtrCompAux in ldtClonComp.Rows)
                        {
                            Articulo loArtCompAux = new Articulo(Convert.ToString(dtrCompAux["componente"]), "", "");

                            if (!Convert.ToBoolean(loArtCompAux._Campo("stock")))
                            {
                                loArtCompAux._Calcular_Stock(this._oDocVentaRef._Cabecera._Fecha, this._oDocVentaRef._Cabecera._Almacen);
                                // Previous and new units are scaled by the component's units per
                                // article, for example 5 in existences, 2 per article, 1 before
                                // and 4 now gives 5 + 2 - 8 = -1.
                                ldStockComp = loArtCompAux._Stock._Total_Existencias + tnUnidadesAnt * Convert.ToDecimal(dtrCompAux["unidades"]) - tnUnidadesAct * Convert.ToDecimal(dtrCompAux["unidades"]);

                                // The first component that would go negative marks the whole line
                                // as short; components flagged "stock" are not checked.
                                if (ldStockComp < 0)
                                {
                                    ldStockAnt = -1;
                                    break;
                                }
                            }
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ref ldtClonComp);
                }

                // A zero or negative new quantity is never blocked, so clearing a line always
                // passes.
                if (ldStockAnt < 0 && tnUnidadesAct > 0)
                {
                    // ldStockAnt is passed by reference, so the extended check can change it
                    // before the messages below are chosen.
                    this._Validar_Stock_Ampliado(tnUnidadesAnt, tnUnidadesAct, ref ldStockAnt);

                    if (_oDocVentaRef._llStock)
                    {
                        // The component message is used when a component ended below zero;
                        // otherwise the article's own shortfall decides.
                        if (TipoEscandalloOK && ldStockComp < 0)
                        {
                            if (!lForzarEscProduccion)
                            {
                                _oDocVentaRef._MessageBox("No hay stock disponible para el artículo " + this._Articulo + "\no alguno de sus componentes." + Environment.NewLine + tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            }
                            rdRetorno = false;
                        }
                        else if (ldStockAnt < 0)
                        {
                            // A line using serial numbers whose new units equal its units with
                            // serials is accepted without a message.
                            if (this._UsaSeries && tnUnidadesAct == this._UnidadesConSerie)
                            {
                                return true;
                            }

                            _oDocVentaRef._MessageBox("No hay stock disponible para el artículo " + this._Articulo + "." + Environment.NewLine + tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            rdRetorno = false;
                        }
                    }
                }

                return rdRetorno;
            }
		}
	}
}
