/*
 * Shows the stock of the article on the current grid line in two text boxes, one for units and one
 * for weight, and handles focus entering the lines grid. _Refrescar_Stock reads article, size and
 * color from the current row and keeps one StockArt object between calls. It skips the query when
 * that key is unchanged, unless _ActualizarStocks forces a refresh. mantegridLinies_Enter adds a
 * first line to an empty valid document, or else re-runs column-change handling and column setup.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

#nullable disable
namespace velnetor.Forms
{
  public partial class FormDocumentStock : FormBaseDocumento, IProgresoObserver<ProgresoProceso>
  {
    protected internal virtual void _Refrescar_Stock()
    {
      string articulo = "";
      string talla = "";
      string color = "";
      int index = 0;
      Decimal existencias = new Decimal();
      bool sinCambios = false;
      // With no current cell, both boxes show zero, formatted with the units mask.
      if (this.mantegridLinies._Grid.CurrentCell == null)
      {
        this.txtStock.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
        this.txtStockPeso.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
      }
      else
      {
        index = this.mantegridLinies._Grid.CurrentCell.RowIndex;
        articulo = this.mantegridLinies._Grid["articulo", index].Value.ToString();
        // For an empty article both boxes show zero. A cached StockArt also gets a blank article,
        // so the next non-empty article cannot match the cache and a new query runs.
        if (string.IsNullOrWhiteSpace(articulo))
        {
          if (this._StockPrincipalArt != null)
          {
            this._StockPrincipalArt._Articulo = "";
            this.txtStock.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
            this.txtStockPeso.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
          }
          else
          {
            this.txtStock.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
            this.txtStockPeso.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
          }
        }
        else
        {
          // Size and color are read only when the grid has those columns. Otherwise they stay
          // empty strings, and those empty strings are what gets compared with the cache.
          if (this.mantegridLinies._Grid.Columns.Contains("talla"))
            talla = this.mantegridLinies._Grid["talla", index].Value.ToString();
          if (this.mantegridLinies._Grid.Columns.Contains("color"))
            color = this.mantegridLinies._Grid["color", index].Value.ToString();
          if (this._StockPrincipalArt == null)
            this._StockPrincipalArt = new StockArt(DateTime.Now, this._oDocumento._Almacen, articulo, talla, color);
          else if (this._StockPrincipalArt._Articulo == articulo && this._StockPrincipalArt._Talla == talla && this._StockPrincipalArt._Color == color && this._StockPrincipalArt._Almacen == this._oDocumento._Almacen && !this._ActualizarStocks)
          {
            // Same article, size, color and warehouse with no forced refresh: the boxes keep their
            // current values and no query runs.
            sinCambios = true;
          }
          else
          {
            // A changed key updates the cached object in place instead of creating a new one.
            this._StockPrincipalArt._Almacen = (string) this._oDocumento._Almacen;
            this._StockPrincipalArt._Articulo = articulo;
            this._StockPrincipalArt._Talla = talla;
            this._StockPrincipalArt._Color = color;
          }
          if (!sinCambios)
          {
            Articulo oArticulo = this._oDocumento._oDocumentLineas[index]._oArticulo;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock")))
              this._StockPrincipalArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
            else
              this._StockPrincipalArt._TipoCalculo = Stock.TipoCalculo.Stocks;
            // Cost calculation is switched off for the one or two stock queries below and switched
            // back on afterwards.
            this._StockPrincipalArt._CalcularCostes = false;
            this._StockPrincipalArt._GetStock();
            existencias = this._StockPrincipalArt._Total_Existencias;
            this.txtStock.Text = Convert.ToDecimal(existencias).ToString(this._MascaraUnidades._Mascara_Net);
            // The weight query reuses the same object with the Peso calculation type. This happens
            // only when the form uses weight and the article has weight; in every other case the
            // weight box shows zero.
            if (this._Peso && oArticulo._Con_Peso)
            {
              this._StockPrincipalArt._TipoCalculo = Stock.TipoCalculo.Peso;
              this._StockPrincipalArt._GetStock();
              existencias = this._StockPrincipalArt._Total_Existencias;
              this.txtStockPeso.Text = Convert.ToDecimal(existencias).ToString(this._MascaraUnidades._Mascara_Net);
            }
            else
              this.txtStockPeso.Text = Convert.ToDecimal(0).ToString(this._MascaraUnidades._Mascara_Net);
            this._StockPrincipalArt._CalcularCostes = true;
          }
          // The flag is cleared even when no query ran, so a forced refresh applies only once.
          this._ActualizarStocks = false;
        }
      }
    }

    protected internal virtual void mantegridLinies_Enter(object sender, EventArgs e)
    {
      // Nothing happens while _EstadoDocumento is zero.
      if (this._EstadoDocumento != 0)
      {
        // An empty line list on a valid, editable document gets a first line, and then the
        // controls are locked. Documents with lines, or invalid ones, get column handling for the
        // current cell instead.
        if (this._oDocumento._DocumentLineas.Count == 0 && this._oDocumento._Es_Valido())
        {
          if (!this._ReadOnly)
          {
            this._oDocumento._AddLinea();
            this._Bloquear_Controles();
          }
        }
        else
        {
          this._MantegridLinies__ColChange(this.mantegridLinies._Grid.CurrentCell);
          this._Configurar_Columnas();
        }
      }
    }
  }
}
