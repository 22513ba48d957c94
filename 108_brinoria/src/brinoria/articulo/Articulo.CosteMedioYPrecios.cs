/*
 * Article logic for four jobs: finding the article for a document line, reporting stock cost per
 * warehouse, looking up sale and purchase prices, and listing warehouses, sizes and colours.
 * _Buscar_Articulo takes its barcode result either from an already-filled _dictBarras or from
 * _Buscar_Por_Barras, then checks the article's status against the line. The cost methods drive a
 * Stock object: _Coste_Medio_Almacen builds its own, while _Coste_Medio_stock and
 * _Coste_Medio_Compra share the _Stock member and recalculate only when its filters change. The
 * _Talla and _Color fields filled by a barcode read feed both _Precio overloads.
 */
using velnetor;
namespace brinoria.articulo
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using db;
  using docsven;
  using ewbase;
  using functions;
  using @global;
  using interficies;
  using formul;
  using formul.Forms;

  public partial class Articulo : ewMante, IArticulo, IGestionTipoIVA
  {
    /// <summary>
    /// Size and colour are set only when a barcode read in _Buscar_Articulo supplies them. They are
    /// not cleared in this file, so an earlier value stays in place until it is overwritten.
    /// </summary>
    public string _Talla = string.Empty;
    public string _Color = string.Empty;

    /// <summary>
    /// Convenience overload for callers that do not need the barcode type. It starts from
    /// eTipoCodigoBarras.Normal and discards whatever value the full overload writes back.
    /// </summary>
    public string _Buscar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo,IDocumentLinea toLinea, String tcCodigoCandidato = "")
    {
      eTipoCodigoBarras teTipoCodigoBarras = eTipoCodigoBarras.Normal;
      return _Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, ref teTipoCodigoBarras, toLinea, tcCodigoCandidato);
    }

    /// <summary>
    /// Returns an empty string when the article may go on toLinea, and a user-facing message
    /// otherwise. The ref arguments receive quantity, weight, units per box, name and barcode type,
    /// but only when a barcode match supplies them.
    /// </summary>
    public string _Buscar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo, ref eTipoCodigoBarras teTipoCodigoBarras, IDocumentLinea toLinea, String tcCodigoCandidato = "")
    {
      bool lCancelLisArt = false;
      bool lPrevalidacionDatos = false;
      string rcAgrupacion = string.Empty;

      bool tlResult = false;

      // With both codes blank it returns "" at once, which callers cannot tell apart from a
      // successful lookup.
      if (string.IsNullOrWhiteSpace(_Codigo) && string.IsNullOrWhiteSpace(tcCodigoCandidato))
        return "";

      // An article that already has a name and whose loaded code equals the candidate counts as
      // loaded, so the barcode search is skipped.
      if ((!string.IsNullOrWhiteSpace(_Nombre) && tcCodigoCandidato == _Codigo))
        lPrevalidacionDatos = true;
      else
      {
        Decimal rnUnidadesAgrupacion = 0;

        // A blank candidate with a loaded but unnamed article falls to tlEsCodigoBarras = false,
        // which ends in the "not found" message.
        if (!string.IsNullOrWhiteSpace(tcCodigoCandidato))
        {
          // Only purchase lines provide a supplier for the barcode search; any other line passes
          // an empty string.
          string tcProveedor = toLinea is IDocCompraLin ? ((IDocCompraLin)toLinea)._Proveedor : "";

          // A non-empty _dictBarras holds a barcode read made earlier, and its values are used
          // without looking at the candidate. Any key that is missing leaves the matching ref
          // argument or field as it was.
          if (_dictBarras.Count > 0)
          {
            // Without a "tcCodigo" key, tlEsCodigoBarras keeps the value the caller passed in.
            if (_dictBarras.ContainsKey("tcCodigo"))
              tlEsCodigoBarras = !string.IsNullOrWhiteSpace(Convert.ToString(_dictBarras["tcCodigo"]));

            if (tlEsCodigoBarras)
            {
              if (_dictBarras.ContainsKey("tcNombreArticulo"))
                tcNombreArticulo = Convert.ToString(_dictBarras["tcNombreArticulo"]);

              if (_dictBarras.ContainsKey("tnUnidades"))
                tnUnidades = Convert.ToDecimal(_dictBarras["tnUnidades"]);

              if (_dictBarras.ContainsKey("tnPesoPrecio"))
                tnPeso = Convert.ToDecimal(_dictBarras["tnPesoPrecio"]);

              if (_dictBarras.ContainsKey("tlCancelLisArt"))
                lCancelLisArt = Convert.ToBoolean(_dictBarras["tlCancelLisArt"]);

              if (_dictBarras.ContainsKey("tnUnicaja"))
                tnUniCaja = Convert.ToDecimal(_dictBarras["tnUnicaja"]);

              if (_dictBarras.ContainsKey("tcAgrupacion"))
                rcAgrupacion = Convert.ToString(_dictBarras["tcAgrupacion"]);

              if (_dictBarras.ContainsKey("tnUnidAgrup"))
                rnUnidadesAgrupacion = Convert.ToDecimal(_dictBarras["tnUnidAgrup"]);

              // This is an unboxing cast, so the stored object must be an eTipoCodigoBarras or its
              // underlying integer type; anything else throws InvalidCastException.
              if (_dictBarras.ContainsKey("teTipoCodigoBarras"))
                teTipoCodigoBarras = (eTipoCodigoBarras)_dictBarras["teTipoCodigoBarras"];

              if (_dictBarras.ContainsKey("tcTalla"))
                _Talla = Convert.ToString(_dictBarras["tcTalla"]);

              if (_dictBarras.ContainsKey("tcColor"))
                _Color = Convert.ToString(_dictBarras["tcColor"]);
            }
          }
          else
            tlEsCodigoBarras = _Buscar_Por_Barras(tcCodigoCandidato, ref tcNombreArticulo, ref tnUnidades, ref tnPeso, ref lCancelLisArt, ref tnUniCaja, ref rcAgrupacion, ref rnUnidadesAgrupacion, ref teTipoCodigoBarras, tcProveedor, toLinea);
        }
        else
          tlEsCodigoBarras = false;
        // Apart from the prevalidated case, only a barcode match counts as found.
        tlResult = tlEsCodigoBarras;
      }

      // An article marked as withdrawn (_Baja) is rejected even after a successful match.
      if (lPrevalidacionDatos||tlResult)
      {
        if (_Baja)
          return "El artículo está dado de baja. " + Environment.NewLine + "No se puede añadir al documento.";
      }
      else
        return "El código introducido no se encuentra en el fichero de artículos";

      // Runs last, so the line-type check happens only for articles that were found and are not
      // withdrawn.
      return ValidarBuscarArticuloStocks(toLinea);
    }

    private string ValidarBuscarArticuloStocks(IDocumentLinea toLinea)
    {
      // Articles of type 2 are refused on stock-document lines; every other combination passes.
      if (this._Tipo == 2 && toLinea is IDocStockLinea)
      {
        return "No se puede añadir un concepto facturable a los documentos de stocks.";
      }
      return "";
    }

    /// <summary>
    /// Same rule as the _Baja check in _Buscar_Articulo, without a message: false only for
    /// withdrawn articles.
    /// </summary>
    public bool EsArticuloValido()
    {
      bool isValid = true;

      if (this._Baja)
      {
        isValid = false;
      }

      return isValid;
    }

    /// <summary>
    /// Builds one row per warehouse, and per size/colour in the new stock calculation, with stock,
    /// unit cost and valuation. tnTipo 0 values stock at PMSTOCK; any other value rebuilds stock
    /// from the opening figures plus movements and values it at PMCOMPRA. tdFecha goes straight to
    /// Stock._Fecha.
    /// </summary>
    public DataTable _Coste_Medio_Almacen(int tnTipo = 0, DateTime? tdFecha = null)
    {
      DataTable dt = new DataTable();
      DataTable dtAlmacenes = new DataTable();

      // This global flag decides both the column layout and which set of Stock queries is used.
      bool lNuevoCalculoStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));

      dt.Columns.Add("ALMACEN", typeof(string)).DefaultValue = "";
      dt.Columns.Add("NOMBRE", typeof(string)).DefaultValue = "";
      // The same condition guards the TALLA/COLOR writes in the row loop, so columns and values
      // stay in step.
      if (lNuevoCalculoStock && this._Con_TallasyColores)
      {
        dt.Columns.Add("TALLA", typeof(string)).DefaultValue = "";
        dt.Columns.Add("COLOR", typeof(string)).DefaultValue = "";
      }
      // EXIST_PESO exists only for articles handled by weight with a non-zero _Peso; the writes
      // further down use the same test.
      if (this._lPeso && this._Peso != 0)
      {
        dt.Columns.Add("EXIST_PESO", typeof(Decimal)).DefaultValue = 0;//ESCALADO
      }
      dt.Columns.Add("EXISTENCIAS", typeof(Decimal)).DefaultValue = 0;
      dt.Columns.Add("COSTE", typeof(Decimal)).DefaultValue = 0;
      dt.Columns.Add("VALORACION", typeof(Decimal)).DefaultValue = 0;
      
      DataTable dtAlmacen = this._Almacenes();

      string tcAlmacen = string.Empty;
      string tcNombreAlm = string.Empty;

      decimal tnCosteAlmacen = 0;
      decimal tnValoracion = 0;

      Stock Stk = new Stock();

      Stk._Fecha = tdFecha;
      // Setting equal minimum and maximum codes limits every Stock query to this one article.
      Stk._Articulo_Min = this._Codigo;
      Stk._Articulo_Max = this._Codigo;
      Stk._TipoCalculo = Stock.TipoCalculo.Stocks;

      if (lNuevoCalculoStock)
      {
        if (tnTipo == 0)
        {
          dtAlmacenes = Stk._Existencias(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtCompras = Stk._Depositos_Compras(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtVentas = Stk._Depositos_Ventas(true, false, this._Con_TallasyColores, this._Con_TallasyColores);

          if (this._Con_TallasyColores)
          {
            // Rows with a blank size or colour are dropped, so only the size/colour breakdown is
            // kept and blank rows are not added a second time.
            dtAlmacenes = new DataView(dtAlmacenes) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtCompras = new DataView(dtCompras) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtVentas = new DataView(dtVentas) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
          }

          // Every accumulation writes into dtAlmacenes by ref, so it must be loaded first. In this
          // branch purchase deposits pass true and sales deposits pass false.
          this._Costes_Almacenes_Acumular(dtCompras, ref dtAlmacenes, true);
          this._Costes_Almacenes_Acumular(dtVentas, ref dtAlmacenes, false);
        }
        else
        {
          dtAlmacenes = Stk._Inicial(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtCompras = Stk._Entradas(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtTrasCompra = Stk._Entradas_Traspasadas(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtTrasVenta = Stk._Salidas_Traspasadas(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtProd = Stk._Entrada_Prod(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtTrasProd = Stk._Entrada_Trans(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          DataTable dtRegCompra = Stk._Regularizaciones_Compra(true, false, this._Con_TallasyColores, this._Con_TallasyColores);
          
          if (this._Con_TallasyColores)
          {
            dtAlmacenes = new DataView(dtAlmacenes) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtCompras = new DataView(dtCompras) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtTrasCompra = new DataView(dtTrasCompra) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtTrasVenta = new DataView(dtTrasVenta) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtProd = new DataView(dtProd) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtTrasProd = new DataView(dtTrasProd) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
            dtRegCompra = new DataView(dtRegCompra) { RowFilter = "TALLA <> '' AND COLOR <> ''" }.ToTable();
          }

          // In the movements branch, only outgoing transfers pass true. Purchase regularisations
          // are added here but not in the old-calculation branch below.
          this._Costes_Almacenes_Acumular(dtCompras, ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(dtTrasCompra, ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(dtTrasVenta, ref dtAlmacenes, true);
          this._Costes_Almacenes_Acumular(dtProd, ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(dtTrasProd, ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(dtRegCompra, ref dtAlmacenes, false);
        }
      }
      else
      {
        // The old calculation has no size/colour breakdown and no deposit adjustment for tnTipo 0.
        if (tnTipo == 0)
          dtAlmacenes = Stk._Existencias(true, false, false, false);
        else
        {
          dtAlmacenes = Stk._Inicial(true, false, false, false);
          this._Costes_Almacenes_Acumular(Stk._Entradas(true, false, false, false), ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(Stk._Entradas_Traspasadas(true, false, false, false), ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(Stk._Salidas_Traspasadas(true, false, false, false), ref dtAlmacenes, true);
          this._Costes_Almacenes_Acumular(Stk._Entrada_Prod(true, false, false, false), ref dtAlmacenes, false);
          this._Costes_Almacenes_Acumular(Stk._Entrada_Trans(true, false, false, false), ref dtAlmacenes, false);
        }
      }

      // The outer loop follows _Almacenes, so output rows come in warehouse-code order. Stock rows
      // whose warehouse is not in that list are left out.
      foreach (DataRow rowAlm in dtAlmacen.Rows)
      {
        tcAlmacen = Convert.ToString(rowAlm["codigo"]).Trim();
        // DataTable column lookup ignores case here, so "NOMBRE" finds the lower-case "nombre"
        // column returned by _Almacenes.
        tcNombreAlm = Convert.ToString(rowAlm["NOMBRE"]).Trim();

        foreach (DataRow row in dtAlmacenes.Rows)
        {
          if (Convert.ToString(row["ALMACEN"]).Trim() == tcAlmacen)
          {
            DataRow rowAWork = dt.NewRow();

            rowAWork["ALMACEN"] = tcAlmacen;
            rowAWork["NOMBRE"] = tcNombreAlm;
            if (lNuevoCalculoStock && this._Con_TallasyColores)
            {
              rowAWork["TALLA"] = Convert.ToString(row["TALLA"]).Trim();
              rowAWork["COLOR"] = Convert.ToString(row["COLOR"]).Trim();
            }
            rowAWork["EXISTENCIAS"] = Convert.ToDecimal(row["TOTAL"]);
            if (this._lPeso && this._Peso != 0)
            {
              // Example: TOTAL 10 with _Peso 0.5 gives EXIST_PESO 5.
              rowAWork["EXIST_PESO"] = Convert.ToDecimal(row["TOTAL"]) * this._Peso;//ESCALADO
            }
            // With wl_torbetro set, the last cost per warehouse replaces the average, whatever tnTipo
            // is.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
              tnCosteAlmacen = this._Coste_Ultimo_TORBETRO(tcAlmacen, null, "");
            else
            {
              // tnTipo picks the cost column: 0 uses the stock average (PMSTOCK), any other value
              // uses the purchase average (PMCOMPRA).
              if (tnTipo == 0)
                tnCosteAlmacen = Convert.ToDecimal(row["PMSTOCK"]);
              else
                tnCosteAlmacen = Convert.ToDecimal(row["PMCOMPRA"]);
            }

            // The cost is rounded to the decimals of the sale-price mask before it is stored, and
            // the valuation uses this rounded figure. Example: 1.234 with 2 decimals gives 1.23,
            // and TOTAL 10 then values at 12.30.
            tnCosteAlmacen = FUNCTIONS._Round(tnCosteAlmacen, Divisa._Decimals_Mascara(this._cMascPrecioVen));

            rowAWork["COSTE"] = tnCosteAlmacen;
            
            tnValoracion = tnCosteAlmacen * Convert.ToDecimal(row["TOTAL"]);

            if (this._lPeso && this._Peso != 0)//ESCALADO
            {
              // For weighed articles the valuation is scaled by weight as well. Continuing the
              // example, 12.30 × 0.5 gives 6.15.
              rowAWork["VALORACION"] = tnValoracion * this._Peso;
            }
            else
            {
              rowAWork["VALORACION"] = tnValoracion;
            }
            
            dt.Rows.Add(rowAWork);
          }
        }
      }
      // Both working tables are released here; only dt is handed back to the caller.
      FUNCTIONS._DisposeDatatable(dtAlmacenes);
      FUNCTIONS._DisposeDatatable(dtAlmacen);

      return dt;
    }

    /// <summary>
    /// Shares this._Stock with _Coste_Medio_Compra. Stock is recalculated when the warehouse, the
    /// date or the size/colour assignment changes; otherwise Obtener_Stock(false) works from the
    /// current state. The result is rounded to the sale-price mask decimals.
    /// </summary>
    public decimal _Coste_Medio_stock(string tcAlmacen = "", DateTime? tdFecha = null)
    {
      // The comparison has to run before the two assignments below overwrite the previous filter
      // values.
      bool bRecalcular = tcAlmacen != this._Stock._Almacen || tdFecha != this._Stock._Fecha;

      this._Stock._Almacen = tcAlmacen;
      this._Stock._Fecha = tdFecha;

      // Asignar_Talla_Color_Stock runs on every call, even when bRecalcular is already true,
      // because it is evaluated before the OR.
      bool bUpdate = this.Asignar_Talla_Color_Stock();
      bRecalcular = bRecalcular || bUpdate;
      this.Obtener_Stock(bRecalcular);

      return FUNCTIONS._Round(Convert.ToDecimal(this._Stock._Total_PmStock), Divisa._Decimals_Mascara(this._cMascPrecioVen));
    }

    public decimal _Coste_Medio_Compra(string tcAlmacen = "", DateTime? tdFecha = null)
    {
      bool bRecalcular = tcAlmacen != this._Stock._Almacen || tdFecha != this._Stock._Fecha;

      this._Stock._Almacen = tcAlmacen;
      this._Stock._Fecha = tdFecha;

      bool bUpdate = this.Asignar_Talla_Color_Stock();
      bRecalcular = bRecalcular || bUpdate;
      this.Obtener_Stock(bRecalcular);

      // Unlike _Coste_Medio_stock, the purchase average comes back unrounded.
      return Convert.ToDecimal(this._Stock._Total_PmCompra);
    }

    /// <summary>
    /// Returns the price, the two discounts and the gift article taken from the first rows of the
    /// two tables EW_PRECIOS._PrecioVenta fills. The current _Talla/_Color fields are part of the
    /// lookup.
    /// </summary>
    public Dictionary<string, object> _Precio(string tcCliente, DateTime tdFecha, string tcDivisa, decimal tnUniMin = 1, decimal tnUniMax = 1, string tcTarifa = "")
    {
      Dictionary<string, object> dic = new Dictionary<string, object>();
      DataTable dtable = new DataTable();
      DataTable dt = new DataTable();

      if (tnUniMin != 1 && tnUniMax == 1)
        tnUniMax = tnUniMin;

      // Only tnUniMin is passed on as the quantity.
      EW_PRECIOS._PrecioVenta(tcCliente, this._Codigo, tdFecha, ref dtable, ref dt, tcDivisa, tnUniMin, "", this._Talla, this._Color, tcTarifa);

      if (dtable.Rows.Count > 0)
      {
        // The raw column objects are stored without conversion, while the fallback values are
        // boxed int 0. Callers should convert these values rather than cast them directly to
        // decimal.
        dic["precio"] = dtable.Rows[0]["precio"];
        dic["dto1"] = dtable.Rows[0]["dto1"];
        dic["dto2"] = dtable.Rows[0]["dto2"];
      }
      else
      {
        dic["precio"] = 0;
        dic["dto1"] = 0;
        dic["dto2"] = 0;

      }

      if (dt.Rows.Count > 0)
      {
        dic["regalo"] = dt.Rows[0]["articulore"];
      }
      else
      {
        dic["regalo"] = "";
      }


      FUNCTIONS._DisposeDatatable(dtable);
      FUNCTIONS._DisposeDatatable(dt);
      return dic;
    }


    /// <summary>
    /// Resolves a tariff price with any active offer applied, trying size/colour first and then the
    /// article level, and finally converts it to the VAT basis that tbIvaInc asks for.
    /// </summary>
    public decimal _Precio(DateTime tdFecha, string tcTarifa, bool tbIvaInc)
    {
      DataTable dtable = new DataTable();
      decimal tnPrecio = 0.0m;


      // The size/colour price is tried only when both fields are set.
      if (!string.IsNullOrWhiteSpace(_Talla) && !string.IsNullOrWhiteSpace(_Color))
      {
        tnPrecio = Convert.ToDecimal(DB.SQLValor(table: "PVPCOL", columns: new string[] { "ARTICULO", "TARIFA", "TALLA", "COLOR" }, operators: new string[] { _Codigo, tcTarifa, _Talla, _Color }, expression: "PVP", database: "GESTION"));
        // Selects offers for this tariff or for a blank tariff, valid on tdFecha, for this size
        // and colour, with desde and hasta both 0. There is no ORDER BY, so when several offers
        // match, the database decides which row comes first.
        DB.SQLExec("SELECT tarifa, talla, color, pvp, descuento  FROM " + DB.SQLDatabase("OFERTAS") + " WHERE articulo = " + DB.SQLString(_Codigo) + " AND (tarifa = " + DB.SQLString(tcTarifa) + " OR tarifa = '') " + " AND fecha_in <= " + DB.SQLString(tdFecha) + " AND fecha_fin >= " + DB.SQLString(tdFecha) + " AND talla = " + DB.SQLString(_Talla) + " AND color = " + DB.SQLString(_Color) + " AND desde = 0 and hasta = 0", ref dtable);

        if (dtable != null && dtable.Rows.Count > 0)
        {
          // An offer pvp above zero replaces the price, and then its discount is applied. Example:
          // pvp 20 with descuento 10 gives 18.
          if (Convert.ToDecimal(dtable.Rows[0]["pvp"]) > 0)
            tnPrecio = Convert.ToDecimal(dtable.Rows[0]["pvp"]);

          if (Convert.ToDecimal(dtable.Rows[0]["descuento"]) > 0)
            tnPrecio = tnPrecio * (1m - (Convert.ToDecimal(dtable.Rows[0]["descuento"]) / 100m));
        }
      }

      // The article-level price and offers are used when there was no size/colour, or when that
      // step produced 0, which includes a 100% discount.
      if (tnPrecio == 0)
      {
        tnPrecio = Convert.ToDecimal(DB.SQLValor(table: "PVP", columns: new string[] { "ARTICULO", "TARIFA" }, operators: new string[] { _Codigo, tcTarifa }, expression: "PVP", database: "GESTION"));
        DB.SQLExec("SELECT tarifa, talla, color, pvp, descuento  FROM " + DB.SQLDatabase("OFERTAS") + " WHERE articulo = " + DB.SQLString(_Codigo) + " AND (tarifa = " + DB.SQLString(tcTarifa) + " OR tarifa = '') " + " AND fecha_in <= " + DB.SQLString(tdFecha) + " AND fecha_fin >= " + DB.SQLString(tdFecha) + " AND desde = 0 and hasta = 0", ref dtable);
        if (dtable != null && dtable.Rows.Count > 0)
        {
          if (Convert.ToDecimal(dtable.Rows[0]["pvp"]) > 0)
            tnPrecio = Convert.ToDecimal(dtable.Rows[0]["pvp"]);

          if (Convert.ToDecimal(dtable.Rows[0]["descuento"]) > 0)
            tnPrecio = tnPrecio * (1m - (Convert.ToDecimal(dtable.Rows[0]["descuento"]) / 100m));
        }
      }

      // The VAT rate comes from the article's TIPO_IVA, and whether tariff prices include VAT
      // comes from TARIFAS.IVA_INC.
      string tcTipoIva = DB.SQLValor(table: "ARTICULO", columns: "CODIGO", operators: this._Codigo, expression: "TIPO_IVA", database: "GESTION").ToString();
      Decimal tnIva = Convert.ToDecimal(DB.SQLValor(table: "TIPO_IVA", columns: "CODIGO", operators: tcTipoIva, expression: "IVA", database: "GESTION"));
      bool tlIvaInc = Convert.ToBoolean(DB.SQLValor(table: "TARIFAS", columns: "CODIGO", operators: tcTarifa, expression: "IVA_INC", database: "GESTION"));

      // Converts only when the two bases differ. With 21% VAT, 121 VAT-included becomes 100, and
      // 100 VAT-excluded becomes 121.
      if (tlIvaInc == true && tbIvaInc == false)
      {
        tnPrecio = tnPrecio / (1m + (tnIva / 100m));
      }
      else if (tlIvaInc == false && tbIvaInc == true)
      {
        tnPrecio = tnPrecio + ((tnPrecio * tnIva) / 100m);
      }

      FUNCTIONS._DisposeDatatable(dtable);

      return tnPrecio;

    }

    /// <summary>
    /// Reads the supplier's purchase price and discounts for this article, size, colour and
    /// currency, newest fecha_ult first. A second query against the rows with blank size and colour
    /// runs when nothing is found, or when wl_pvpcomprin or tlIncluir is set and the article's
    /// actua_colo is 1.
    /// </summary>
    public Dictionary<string, decimal> _Precio_Compra(string tcProveedor, string tcDivisa = "", string tcTalla = "", string tcColor = "", bool tlIncluir = false)
    {
      Dictionary<string, decimal> dict = new Dictionary<string, decimal>();
      DataTable dt = new DataTable();
      string tcSql = "";
      bool tlPvpCompraIni = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pvpcomprin"));

      tcSql = "SELECT pcompra, dto1, dto2, dto4, dto5, dto6, dto7 FROM " + DB.SQLDatabase("gestion", "referpro") + " where proveedor = " + DB.SQLString(tcProveedor) + " AND articulo=" + DB.SQLString(_Codigo) + " AND talla=" + DB.SQLString(tcTalla) + " AND color=" + DB.SQLString(tcColor) + " AND moneda=" + DB.SQLString(tcDivisa) + " order by fecha_ult desc ";
      DB.SQLExec(tcSql, ref dt);
      if (dt.Rows.Count == 0 || ((tlPvpCompraIni || tlIncluir) && Convert.ToInt32(_Campo("actua_colo")) == 1))
      {
        tcSql = "SELECT pcompra, dto1, dto2, dto4, dto5, dto6, dto7, fecha_ult FROM " + DB.SQLDatabase("gestion", "referpro") + " where proveedor = " + DB.SQLString(tcProveedor) + " AND articulo=" + DB.SQLString(_Codigo) + " AND talla=' ' AND color=' ' AND moneda=" + DB.SQLString(tcDivisa) + " ";
        // With tlIncluir, every row for this supplier, article and currency is added whatever its
        // size or colour, and newest comes first. Without it, the second query has no ORDER BY.
        if (tlIncluir)
        {
          tcSql += "UNION (SELECT pcompra, dto1, dto2, dto4, dto5, dto6, dto7, fecha_ult FROM " + DB.SQLDatabase("gestion", "referpro") + " where proveedor = " + DB.SQLString(tcProveedor) + " AND articulo=" + DB.SQLString(_Codigo) + " AND moneda=" + DB.SQLString(tcDivisa) + ") ";
          tcSql += " order by fecha_ult desc ";
        }
        DB.SQLExec(tcSql, ref dt);
      }
      // Keys dto3 to dto6 are filled from columns dto4 to dto7, and no dto3 column is read. With
      // no rows, every value is 0 and regexiste is 0.
      dict.Add("dto1", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto1"]) : 0.0m);
      dict.Add("dto2", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto2"]) : 0.0m);
      dict.Add("dto3", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto4"]) : 0.0m);
      dict.Add("dto4", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto5"]) : 0.0m);
      dict.Add("dto5", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto6"]) : 0.0m);
      dict.Add("dto6", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto7"]) : 0.0m);
      dict.Add("pcompra", (dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["pcompra"]) : 0.0m));
      dict.Add("regexiste", (dt.Rows.Count > 0 ? 1.0m : 0.0m));

      FUNCTIONS._DisposeDatatable(dt);

      return dict;
    }

    /// <summary>
    /// Same dictionary as the overload above, without any size/colour filter: newest fecha_ult
    /// first for supplier, article and currency. A call that passes exactly a supplier and a
    /// currency binds to this overload.
    /// </summary>
    public Dictionary<string, decimal> _Precio_Compra(string tcProveedor, string tcDivisa = "")
    {
      Dictionary<string, decimal> dict = new Dictionary<string, decimal>();
      DataTable dt = new DataTable();

      DB.SQLExec("SELECT pcompra, dto1, dto2, dto4, dto5, dto6, dto7 FROM " + DB.SQLDatabase("gestion", "referpro") + " where proveedor = " + DB.SQLString(tcProveedor) + " AND articulo=" + DB.SQLString(_Codigo) + " AND moneda=" + DB.SQLString(tcDivisa) + " order by fecha_ult desc ", ref dt);

      dict.Add("dto1", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto1"]) : 0.0m);
      dict.Add("dto2", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto2"]) : 0.0m);
      dict.Add("dto3", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto4"]) : 0.0m);
      dict.Add("dto4", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto5"]) : 0.0m);
      dict.Add("dto5", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto6"]) : 0.0m);
      dict.Add("dto6", dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["dto7"]) : 0.0m);
      dict.Add("pcompra", (dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0]["pcompra"]) : 0.0m));
      dict.Add("regexiste", (dt.Rows.Count > 0 ? 1.0m : 0.0m));

      FUNCTIONS._DisposeDatatable(dt);

      return dict;
    }

    /// <summary>
    /// Shows the given table in a read-only modal selection form and returns the row the user
    /// picked.
    /// </summary>
    public virtual DataRow _Seleccionar_Articulos(string tcCaption, DataTable tdtArt)
    {
      Seleccionar frmSeleccionar = new Seleccionar();
      frmSeleccionar._Solo_lectura = true;
      frmSeleccionar._DataTable = tdtArt;
      frmSeleccionar._Titulo = tcCaption;
      frmSeleccionar._TipoFormulario = _TiposFormulario.Normal;
      frmSeleccionar._ShowDialog();

      return frmSeleccionar._DataRowSelect;
    }

    /// <summary>
    /// Lists warehouse code and name in code order; _Coste_Medio_Almacen reads "codigo" and
    /// "NOMBRE" from this table.
    /// </summary>
    public virtual DataTable _Almacenes()
    {
      DataTable dtable = new DataTable();

      string tcWhere = string.Empty;

      DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("GESTION", "ALMACEN") + " " + tcWhere + "ORDER BY codigo ", ref dtable);

      return dtable;
    }

    /// <summary>
    /// Lists the article's sizes with their names in t.orden order. wl_colorgrupem limits them to
    /// the wc_grupo group, and wl_torbetro matches a.grupoerp to the size's grupo. Each fragment
    /// starts with "and" so it can be appended after the article condition.
    /// </summary>
    public virtual DataTable _Tallas()
    {
      DataTable dtable = new DataTable();

      string tcWhere = "";

      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")))
      {
        tcWhere = "and a.grupo = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_grupo").ToString()) + " ";
      }

      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
      {
        tcWhere += " and a.grupoerp = t.grupo ";
      }

      DB.SQLExec("SELECT a.talla as codigo, t.nombre FROM " + DB.SQLDatabase("COMUNES", "ART_TALL") + " a INNER JOIN " + DB.SQLDatabase("COMUNES", "TALLAS") + " t ON t.codigo=a.talla WHERE a.articulo = " + DB.SQLString(this._Codigo) + " " + tcWhere + "ORDER BY t.orden ", ref dtable);

      return dtable;
    }

    /// <summary>
    /// Lists the article's colours with name and rgb, ordered by name. wl_colorgrupem applies the
    /// same group filter as _Tallas.
    /// </summary>
    public virtual DataTable _Colores()
    {
      DataTable dtable = new DataTable();

      string tcWhere = "";

      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")))
      {
        tcWhere = "and a.grupo = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_grupo").ToString()) + " ";
      }
      // With wl_torbetro set, colours are restricted to the current company, whereas sizes are matched
      // on grupoerp instead.
      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
      {
        tcWhere += "and c.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + " ";
      }

      DB.SQLExec("SELECT a.color as codigo, c.nombre, c.rgb FROM " + DB.SQLDatabase("COMUNES", "ART_COLO") + " a INNER JOIN " + DB.SQLDatabase("COMUNES", "COLORES") + " c ON c.codigo=a.color WHERE a.articulo = " + DB.SQLString(this._Codigo) + " " + tcWhere + "ORDER BY c.nombre ", ref dtable);

      return dtable;
    }
  }
}
