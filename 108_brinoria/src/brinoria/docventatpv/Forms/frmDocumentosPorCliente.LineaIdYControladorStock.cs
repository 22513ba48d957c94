/*
 * Nested helpers for the customer documents form: two comparable identifiers for document headers
 * and document lines built from data rows, and a stock controller that decides whether sale lines
 * can be served from one warehouse. The identifiers order by company, letter and document, and the
 * line identifier also by line number. Both build string keys of the form
 * "--||company||letter||document||--" that can be used for lookups. Static overloads build the
 * same keys straight from a DataRowView using the current global company. The stock controller
 * keeps one StockArt per article, size and colour, reloads it on each lookup, and adjusts its
 * existences as lines are reserved or restored.
 */
using brinoria.articulo;
using brinoria.docsven;
using brinoria.@global;
using brinoria.formul.Forms;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.docventatpv.Forms;

public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
{
    #region Clases internas
    private sealed class LineaCabeceraId : IComparable<LineaCabeceraId>
    {
        /// <summary>
        /// Defaults to the global company; only the three-argument constructor replaces it, so
        /// identifiers built from a DataRow always carry the current company.
        /// </summary>
        private readonly string _empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _documento = string.Empty;
        private string _letra = string.Empty;

        public LineaCabeceraId(string empresa, string numero, string letra)
        {
            this._empresa = empresa;
            this._documento = numero;
            this._letra = letra;
        }

        /// <summary>
        /// The row supplies only document and letter; the company stays the global value set by the
        /// field initializer.
        /// </summary>
        public LineaCabeceraId(DataRow row)
        {
            this._documento = row.Field<string>("documento");
            this._letra = row.Field<string>("letra");
        }

        /// <summary>
        /// A null argument sorts before this instance. Otherwise the order is company, then letter,
        /// then document, using string CompareTo on each field.
        /// </summary>
        public int CompareTo(LineaCabeceraId other)
        {
            if (other == null) return 1;
            var empresaComparison = this._empresa.CompareTo(other._empresa);
            if (empresaComparison == 0)
            {
                var letraComparison = this._letra.CompareTo(other._letra);
                return letraComparison == 0 ? this._documento.CompareTo(other._documento) : letraComparison;
            }
            return empresaComparison;
        }

        /// <summary>
        /// For example, company "01", letter "A" and document "123" give "--||01||A||123||--".
        /// </summary>
        public string GetKeyDocumento() => "--||" + this._empresa + "||" + this._letra + "||" + this._documento + "||--";

        /// <summary>
        /// Matches the instance key only while the global company equals the identifier's _empresa,
        /// because the company is read here rather than taken from the row.
        /// </summary>
        public static string GetKeyDocumento(DataRowView rowView)
        {
            var empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var letra = rowView.Row.Field<string>("letra");
            var numero = rowView.Row.Field<string>("documento");
            return "--||" + empresa + "||" + letra + "||" + numero + "||--";
        }

        public string GetEmpresa() => this._empresa;
        public string GetLetra() => this._letra;
        public string GetDocumento() => this._documento;
    }

    private sealed class LineaDetalleId : IComparable<LineaDetalleId>
    {
        private int _linia;
        public decimal Importe = 0;
        public readonly decimal Unidades = 0;
        public readonly decimal Peso = 0;
        public readonly decimal Cajas = 0;
        private readonly string _empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _documento = string.Empty;
        private string _letra = string.Empty;
        public readonly string Articulo = string.Empty;
        public readonly string Talla = string.Empty;
        public readonly string Color = string.Empty;

        /// <summary>
        /// With a blank campoImporte, Importe stays 0. The "talla", "color", "peso" and "cajas"
        /// columns are read only when the table has them, so those fields keep their defaults
        /// otherwise. "articulo", "unidades" and "linia" must exist.
        /// </summary>
        public LineaDetalleId(DataRow row, string campoImporte = "")
        {
            this._documento = row.Field<string>("documento");
            this._letra = row.Field<string>("letra");
            this._linia = row.Field<int>("linia");
            if (!string.IsNullOrWhiteSpace(campoImporte)) this.Importe = row.Field<decimal>(campoImporte);
            
            this.Articulo = row.Field<string>("articulo");
            if (row.Table.Columns.Contains("talla")) this.Talla = row.Field<string>("talla");
            if (row.Table.Columns.Contains("color")) this.Color = row.Field<string>("color");

            this.Unidades = row.Field<decimal>("unidades");
            if (row.Table.Columns.Contains("peso")) this.Peso = row.Field<decimal>("peso");
            if (row.Table.Columns.Contains("cajas")) this.Cajas = row.Field<decimal>("cajas");
        }

        /// <summary>
        /// Same order as the header identifier, with the line number added as the final
        /// tie-breaker.
        /// </summary>
        public int CompareTo(LineaDetalleId other)
        {
            if (other == null) return 1;
            var empresaComparison = this._empresa.CompareTo(other._empresa);
            if (empresaComparison == 0)
            {
                var letraComparison = this._letra.CompareTo(other._letra);
                if (letraComparison == 0)
                {
                    var documentoComparison = this._documento.CompareTo(other._documento);
                    return documentoComparison == 0 ? this._linia.CompareTo(other._linia) : documentoComparison;
                }
                return letraComparison;
            }
            return empresaComparison;
        }

        public string GetKeyDocumento() => "--||" + this._empresa + "||" + this._letra + "||" + this._documento + "||--";
        public string GetKeyLinea() => "--||" + this._empresa + "||" + this._letra + "||" + this._documento + "||" + this._linia.ToString() + "||--";

        public static string GetKeyDocumento(DataRowView rowView)
        {
            var empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var letra = rowView.Row.Field<string>("letra");
            var numero = rowView.Row.Field<string>("documento");
            return "--||" + empresa + "||" + letra + "||" + numero + "||--";
        }

        public static string GetKeyLinea(DataRowView rowView)
        {
            var empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var letra = rowView.Row.Field<string>("letra");
            var numero = rowView.Row.Field<string>("documento");
            var linia = rowView.Row.Field<int>("linia").ToString();
            return "--||" + empresa + "||" + letra + "||" + numero + "||" + linia + "||--";
        }
        public string GetEmpresa() => this._empresa;
        public string GetLetra() => this._letra;
        public string GetDocumento() => this._documento;
        public int GetLinia() => this._linia;
    }

    private class ControladorStockCaptura
    {
        /// <summary>
        /// The stock check is skipped entirely when the global wl_stock flag is false.
        /// </summary>
        private readonly bool SePermiteVenderSiNoHayStock = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
        private Dictionary<string, StockArt> dicStock = new Dictionary<string, StockArt>();
        private readonly string _almacen = string.Empty;

        private ControladorStockCaptura() { }
        /// <summary>
        /// almacen must not be null, since TrimEnd is called on it.
        /// </summary>
        public ControladorStockCaptura(string almacen) : this() => this._almacen = almacen.TrimEnd();

        /// <summary>
        /// Lines without stock control, or lines when selling without stock is allowed, pass
        /// without touching the cache. With positive existences, a line is served only if its units
        /// do not exceed them. For example, 3 units against 5 existences are reserved, and 6 are
        /// refused. With zero or negative existences, only lines of zero or negative units are
        /// served.
        /// </summary>
        public bool ServirLinea(Docsven.IDocVentaLin linea)
        {
            if (SePermiteVenderSiNoHayStock || !TieneControlDeStock(linea)) { return true; }
            var stock = this.ConsultarStockArticulo(linea);
            var exito = false;
            if (stock._Total_Existencias.CompareTo(0) > 0)
            {
                if (linea._Unidades.CompareTo(stock._Total_Existencias) <= 0)
                {
                    this.Reservar(linea);
                    exito = true;
                }
            }
            else if (linea._Unidades.CompareTo(0) <= 0)
            {
                this.Reservar(linea);
                exito = true;
            }
            return exito;
        }

        /// <summary>
        /// Each call goes through ConsultarStockArticulo, so _GetStock runs again before the units
        /// are subtracted or added. Negative units raise the total in Reservar.
        /// </summary>
        public void Reservar(Docsven.IDocVentaLin linea) => this.ConsultarStockArticulo(linea)._Total_Existencias -= linea._Unidades;
        public void Restablecer(Docsven.IDocVentaLin linea) => this.ConsultarStockArticulo(linea)._Total_Existencias += linea._Unidades;

        /// <summary>
        /// A line is stock-controlled only when it has a VAT type, has an article code rather than
        /// being free text, and its article is not flagged to ignore stock.
        /// </summary>
        private bool TieneControlDeStock(Docsven.IDocVentaLin linea)
        {
            var esArticulo = !string.IsNullOrWhiteSpace(linea._TipoIva);
            var esTextoLibre = esArticulo && string.IsNullOrWhiteSpace(linea._Articulo);
            return esArticulo && !esTextoLibre && !linea._oArticulo._NoTenerEnCuentaStock;
        }

        private StockArt ConsultarStockArticulo(Docsven.IDocVentaLin linea)
        {
            // The warehouse is not part of the key because a controller works on a single
            // warehouse.
            var keyStock = "--||" + linea._Articulo + "||" + linea._Talla + "||" + linea._Color + "||--";
            StockArt stock;
            if (!this.dicStock.ContainsKey(keyStock))
            {
                // A new entry uses today's date and has its calculation type set before the first
                // _GetStock.
                stock = new StockArt(DateTime.Today, this._almacen, linea._Articulo, linea._Talla, linea._Color);
                this.ComprobarTipoCalculoDeStocks(linea._oArticulo, ref stock);
                stock._GetStock();
                this.dicStock.Add(keyStock, stock);
            }
            else
            {
                stock = this.dicStock[keyStock];
                // Cached entries get the warehouse reassigned and are reloaded on every lookup.
                stock._Almacen = this._almacen;
                stock._GetStock();
            }
            return stock;
        }

        private void ComprobarTipoCalculoDeStocks(Articulo toArticulo, ref StockArt toStockArt)
            => toStockArt._TipoCalculo = this.GetTipoCalculoStock(toArticulo);

        /// <summary>
        /// A Peso calculation type is replaced by Stocks2 or Stocks depending on the global
        /// wl_optmstock flag. The new type is written back into the article's own _Stock, so the
        /// article is changed as well as the returned value.
        /// </summary>
        private Stock.TipoCalculo GetTipoCalculoStock(Articulo toArticulo)
        {
            if (toArticulo._Stock._TipoCalculo == Stock.TipoCalculo.Peso)
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock")))
                    toArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                else
                    toArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
            }
            return toArticulo._Stock._TipoCalculo;
        }
    }
    #endregion
}
