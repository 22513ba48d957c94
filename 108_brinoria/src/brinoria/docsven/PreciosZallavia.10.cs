/*
 * Validates the article being priced, resolves which tariff applies to the customer, and fills
 * shared in-memory tables with candidate prices, discounts and offers. Preu_traer_clie_tarifa_preu
 * and Preu_clie_tarifa_traer_tarifa copy article and customer data into instance fields that
 * Preu_calcular_descuentos then passes to each discount source. The row builders add rows to
 * ldt_CurPreu or ldt_Auxi while holding a lock on the table. The offer and quantity-discount
 * queries build SQL text with DB.SQLString and copy the matching rows into tables supplied by the
 * caller.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;

#endregion

namespace brinoria.docsven
{
  internal partial class PreciosZallavia : IPrecios
  {

    /// <summary>
    /// Returns 1 to stop pricing and 0 to continue, and on success copies the article's grouping
    /// fields into the fields read later by Preu_calcular_descuentos.
    /// </summary>
    private int Preu_traer_clie_tarifa_preu(Articulo toArticulo)
    {
      #region articulo

      new DataTable().Reset();
      // Because the five fields are joined before the test, this stops only when all of them are
      // empty or whitespace; an article with just a family code passes.
      if (string.IsNullOrWhiteSpace(toArticulo._Nombre + toArticulo._Familia + toArticulo._Marca + toArticulo._Subfamilia + toArticulo._Tipo_Iva))
        return 1;
      // A discontinued article is dealt with here only when _lSinAvisoArticulosBaja does not
      // suppress the warning.
      if (!_lSinAvisoArticulosBaja && toArticulo._Baja)
      {
        // Reactivating the article needs access level 2 on ARTICULO for the current company and
        // user; any other level stops pricing.
        if (EW_GLOBAL._Acceso(lc_empresa, lc_usuario, "ARTICULO") != 2)
        {
          _cMensajeError = "El artículo esta dado de baja y el usuario " + lc_usuario + " no tiene acceso a modificarlo.";
          if (_lMostrarMensajes)
            FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return 1;
        }
        // With messages hidden the answer defaults to OK, so a discontinued article is put back
        // into service without asking.
        DialogResult dialogResult = _lMostrarMensajes ? FUNCTIONS._MessageBox("El artículo " + toArticulo._Nombre.Trim() + " ha sido dado de baja el día " + toArticulo._Fechabaja.ToString() + "\n\n¿ Quiere volverlo a dar de alta ?", "Mensaje de sistema", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) : DialogResult.OK;
        if (dialogResult == DialogResult.Cancel)
          return 1;
        // Clears the baja flag and stamps modified for the row keyed by lc_Articulo; if the update
        // fails, pricing stops with return 1.
        if (!DB.SQLExec("update " + DB.SQLDatabase("gestion", "articulo") + " set baja=" + DB.SQLString(false) + ", modified = " + DB.SQLString(DateTime.Now) + " where codigo=" + DB.SQLString(lc_Articulo)))
        {
          _cMensajeError = "No se ha podido dar de alta el artículo. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.";
          if (_lMostrarMensajes)
            FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return 1;
        }
      }
      // The discount routines read these fields, so this method must run before
      // Preu_calcular_descuentos.
      lc_Familia = toArticulo._Familia;
      lc_Marca = toArticulo._Marca;
      lc_Subfamilia = toArticulo._Subfamilia;
      ln_Actua_colo = toArticulo._PreciosDistintos;
      ll_Lcolor = toArticulo._Con_TallasyColores;

      #endregion

      return 0;
    }

    /// <summary>
    /// Loads the customer's discounts, currency and offer flag, then picks a tariff and reads its
    /// VAT-included flag and currency. Always returns 0.
    /// </summary>
    private int Preu_clie_tarifa_traer_tarifa(Cliente toCliente)
    {
      #region traer infor de la tarifa.

      DataTable dataTable = new DataTable();
      ln_Dto1 = toCliente._Dto1;
      ln_Dto2 = toCliente._Dto2;
      lc_LinDes = toCliente._LineaDescuento;
      lc_MonedaCli = toCliente._Moneda;
      ll_OfertaCli = toCliente._Oferta;

      // Cleared first so that a tariff from an earlier call cannot carry over.
      lc_Tarifa = "";
      // For articles of type 2, the company's TARIFACF tariff takes precedence over every other
      // source.
      if (!string.IsNullOrWhiteSpace(toArticulo._Codigo) && toArticulo._Tipo == 2)
        lc_Tarifa = Convert.ToString(DB.SQLValor("empresa", "codigo", EW_GLOBAL._Empresa._Codigo, "TARIFACF"));

      // Fallback order: tcTarifaAlbaran, then the work tariff when wl_obra is on, then the
      // customer's sale tariff, then the global wc_tarifapret. Example: no tcTarifaAlbaran,
      // wl_obra off and an empty customer tariff end in wc_tarifapret.
      if (string.IsNullOrWhiteSpace(lc_Tarifa))
      {
        if (!string.IsNullOrWhiteSpace(tcTarifaAlbaran))
          lc_Tarifa = tcTarifaAlbaran;
        else
        {
          if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) && !string.IsNullOrWhiteSpace(tcObra))
          {
            lc_TarifaObra = (string)DB.SQLValor("obra", "codigo", tcObra, "tarifa", "comunes");
            if (!string.IsNullOrWhiteSpace(lc_TarifaObra))
              lc_Tarifa = lc_TarifaObra;
          }
          if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) || string.IsNullOrWhiteSpace(lc_TarifaObra))
            lc_Tarifa = toCliente._TarifaVenta;
          if (string.IsNullOrWhiteSpace(lc_Tarifa))
            lc_Tarifa = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
        }
      }
      // With no tariff at all, prices count as excluding VAT and are in the company currency.
      if (string.IsNullOrWhiteSpace(lc_Tarifa))
      {
        ll_IvaIncluido = false;
        lc_MonedaTarifa = lcMonedaEmpresa;
      }
      else
      {
        dataTable.Reset();
        DB.SQLExec("select iva_inc,moneda from " + DB.SQLDatabase("gestion", "tarifas") + " where codigo=" + DB.SQLString(lc_Tarifa), ref dataTable, 0, false);
        // A tariff code not found in tarifas gives VAT excluded and a currency of three spaces.
        ll_IvaIncluido = dataTable.Rows.Count > 0 ? Convert.ToBoolean(dataTable.Rows[0]["iva_inc"]) : false;
        lc_MonedaTarifa = dataTable.Rows.Count > 0 ? dataTable.Rows[0]["moneda"].ToString() : new string(' ', 3);
      }
      return 0;

      #endregion
    }

    /// <summary>
    /// Adds one row with orden 1 to ldt_CurPreu for the size and colour of r. The price is item's
    /// pvp, or ln_Tarifa when item is null or its pvp is zero; for example, pvp 12.50 gives 12.50
    /// and pvp 0 gives ln_Tarifa.
    /// </summary>
    private void Preu_crear_registre_resultat(DataRow r, DataRow item)
    {
      #region Traer PVP a los descuentos
      
      var data = new
      {
        orden = 1,
        talla = r.Field<string>("talla"),
        color = r.Field<string>("color"),
        pvp = (item == null ? 0M : item.Field<decimal>("pvp")) == 0M ? ln_Tarifa : (item == null ? 0M : item.Field<decimal>("pvp"))
      };
      DataRow row;
      // NewRow and Rows.Add each take the lock on ldt_CurPreu; the columns are filled outside the
      // lock on the row before it is added.
      lock (ldt_CurPreu)
        row = ldt_CurPreu.NewRow();
      row["orden"] = data.orden;
      row["talla"] = data.talla;
      row["color"] = data.color;
      row["tarifa"] = data.pvp;
      lock (ldt_CurPreu)
        ldt_CurPreu.Rows.Add(row);
      #endregion
    }

    /// <summary>
    /// Writes the discounts held in ln_Auxi1 and ln_Auxi2 into the row r, clears the offer flag and
    /// descuen, and computes the net price.
    /// </summary>
    private void Preu_crear_registre_auxiliar(DataRow r)
    {
      #region Gestionar el resultado

        decimal tarifa = Convert.ToDecimal(r["tarifa"]);
        lock (ldt_CurPreu)
        {
          r["dto1"] = this.ln_Auxi1;
          r["dto2"] = this.ln_Auxi2;
          r["oferta"] = false;
          r["descuen"] = 0;
          // The discounts compound rather than add: tarifa 100 with dto1 10 and dto2 5 gives 100 ×
          // 0.90 × 0.95 = 85.50, not 85.
          r["preutotal"] = tarifa * (1M - this.ln_Auxi1 / 100M) * (1M - this.ln_Auxi2 / 100M);
        }
      #endregion
    }
    
    /// <summary>
    /// Builds one row for ldt_Auxi from the values passed in, computing preutotal with the same
    /// compound formula as Preu_crear_registre_auxiliar.
    /// </summary>
    private void Preu_crear_ampliacio_linea_descuento(decimal dto1, decimal dto2, object tarifa, bool oferta, decimal descuen, int orden, string talla,
      string color, string dto3_imp, decimal canreg, string artreg, bool cajreg)
    {
      #region Formar linea de resultado

      DataRow toResultado;

      // As with ldt_CurPreu, NewRow and Rows.Add are locked separately and the columns are set in
      // between.
      lock (ldt_Auxi)
        toResultado = ldt_Auxi.NewRow();

      toResultado["dto1"] = dto1;
      toResultado["dto2"] = dto2;
      toResultado["tarifa"] = tarifa;

      decimal ltarifa = Convert.ToDecimal(tarifa);
      decimal ldto1 = Convert.ToDecimal(dto1);
      decimal ldto2 = Convert.ToDecimal(dto2);

      toResultado["preutotal"] = ltarifa * (1M - ldto1 / 100M) * (1M - ldto2 / 100M);
      toResultado["oferta"] = oferta;
      toResultado["descuen"] = descuen;
      toResultado["talla"] = talla;
      toResultado["color"] = color;
      toResultado["orden"] = orden;
      toResultado["dto3_imp"] = dto3_imp;
      toResultado["canreg"] = canreg;
      toResultado["artreg"] = artreg;
      toResultado["cajreg"] = cajreg;

      lock (ldt_Auxi)
        ldt_Auxi.Rows.Add(toResultado);

      #endregion
    }

    /// <summary>
    /// Runs each tariff and discount source in a fixed order against ldt_CurPreu. When ll_MultiTc
    /// is set, sources get the numbers 2 to 13 in turn, and all get 0 otherwise. _Lin_Desc_Escalado
    /// runs four times for levels 1 to 4, and _Lin_Desc runs last with no such number.
    /// </summary>
    private void Preu_calcular_descuentos()
    {
      #region Descuento_Linea_Familia

      _Tarifa_Cliente_Articulo(lc_Cliente, lc_Articulo, tcDivisa, ln_Tarifa, tcTalla, tcColor, tnUnidades, tdFecha, (ll_MultiTc ? 2 : 0), ref ldt_CurPreu, tdtCurTc);
      _Descuento_Familia(lc_Familia, tdFecha, tnUnidades, ln_Tarifa, (ll_MultiTc ? 3 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Tarifa_Marca(lc_Articulo, ln_Tarifa, (ll_MultiTc ? 4 : 0), ldt_CurPreu, tdtCurTc);
      _Tarifa_Cliente_Familia(lc_Cliente, lc_Familia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, (ll_MultiTc ? 5 : 0), ref ldt_CurPreu, tdtCurTc);
      _Tarifa_Cliente_Marca(lc_Cliente, lc_Marca, lc_Subfamilia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, lc_Familia, (ll_MultiTc ? 6 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Tarifa_Cliente_Subfamilia(lc_Cliente, lc_Subfamilia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, (ll_MultiTc ? 7 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Descuento_Subfamilia(lc_Subfamilia, tdFecha, tnUnidades, ln_Tarifa, (ll_MultiTc ? 8 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Tarifa_Cliente_ArrFamilia(lc_Cliente, lc_Familia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, (ll_MultiTc ? 9 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 1, (ll_MultiTc ? 10 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 2, (ll_MultiTc ? 11 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 3, (ll_MultiTc ? 12 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 4, (ll_MultiTc ? 13 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
      _Lin_Desc(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ref ldt_CurPreu, ln_Tarifa);

      #endregion
    }

    /// <summary>
    /// Looks up offers for the article valid on tdFecha, in tcDivisa or with no currency, that
    /// match the row's units or boxes and the offer hour window, and adds the matches to
    /// ldt_CurOferta.
    /// </summary>
    private void Preu_traer_ofertas(DataRow r, bool ll_Cajas, decimal ln_UniCajas, string tcArticulo, DateTime tdFecha, string tcDivisa, string lc_HoraOferta, ref bool ll_Consulta_Ok, ref DataTable ldt_CurOferta)
    {
      #region Calcular_Descuentos_Cantidad
      {
        DataTable dataTable = new DataTable();

        decimal lnUnidades = Convert.ToDecimal(r["unidades"]);
        decimal ln_Cajas = 0M;
        // The box count is units divided by units per box: 24 units at 6 per box is 4 boxes. With
        // zero units per box the unit count is used.
        if (ll_Cajas)
          ln_Cajas = ln_UniCajas != 0M ? lnUnidades / ln_UniCajas : lnUnidades;

        //filtramos por unidades o por cajas, sacando las válidas para esas unidades o importes, descartando las del otro concepto
        string lc_SQL = "select * from " + DB.SQLDatabase("gestion", "ofertas") +
                      " where articulo=" + DB.SQLString(tcArticulo) +
                      " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) +
                      " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='') ";

        // In box mode, an offer whose unidades flag is false is checked against the box count, and
        // any other offer against units.
        if (ll_Cajas && ln_UniCajas != 0M)
        {
          lc_SQL = lc_SQL + " and " + DB.SQLIif("unidades=" + DB.SQLFalse(),
                                                DB.SQLIif("desde!=0 and hasta=0",
                                                          DB.SQLIif("desde<=?ln_Cajas2", DB.SQLTrue(), DB.SQLFalse()),
                                                          DB.SQLIif("desde=0 and hasta!=0",
                                                                    DB.SQLIif("hasta>=?ln_Cajas2", DB.SQLTrue(), DB.SQLFalse()),
                                                                    DB.SQLIif(
                                                                      "(desde<=?ln_Cajas2 and hasta>=?ln_Cajas2) or (desde=0 and hasta=0)",
                                                                      DB.SQLTrue(),
                                                                      DB.SQLFalse()))),
                                                DB.SQLIif("desde!=0 and hasta=0",
                                                          DB.SQLIif("desde<=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                                                          DB.SQLIif("desde=0 and hasta!=0",
                                                                    DB.SQLIif("hasta>=?lnUnidades", DB.SQLTrue(),
                                                                              DB.SQLFalse()),
                                                                    DB.SQLIif(
                                                                      "(desde<=?lnUnidades and hasta>=?lnUnidades) or (desde=0 and hasta=0)",
                                                                      DB.SQLTrue(), DB.SQLFalse())))) + "=" + DB.SQLTrue();
        }
        else
        {
          // Range rule: desde alone is a minimum, hasta alone a maximum, both form an inclusive
          // range, and both zero always match. Example: desde 10 and hasta 0 match 12 units but
          // not 8.
          lc_SQL = lc_SQL + " and " + DB.SQLIif("desde!=0 and hasta=0",
                                                DB.SQLIif("desde<=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                                                DB.SQLIif("desde=0 and hasta!=0",
                                                          DB.SQLIif("hasta>=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                                                          DB.SQLIif(
                                                            "(desde<=?lnUnidades and hasta>=?lnUnidades) or (desde=0 and hasta=0)",
                                                            DB.SQLTrue(), DB.SQLFalse()))) + "=" + DB.SQLTrue();

        }
        // An empty hour or the blank '  :  ' mask means no limit; the hours are compared as
        // strings, so lc_HoraOferta must use the same format.
        lc_SQL = lc_SQL + " and (hora_ini='' or hora_ini='  :  ' or hora_ini<=" + DB.SQLString(lc_HoraOferta) + ")  and (hora_fin='' or hora_fin='  :  ' or hora_fin>=" + DB.SQLString(lc_HoraOferta) + ") ";
        // The placeholders are replaced only in a copy, so lc_SQL keeps them and can be filled
        // again with other values for the retry below.
        string lc_SQL2 = lc_SQL.Replace("?ln_Cajas2", DB.SQLString(ln_Cajas));
        lc_SQL2 = lc_SQL2.Replace("?lnUnidades", DB.SQLString(lnUnidades));

        if (DB.SQLExec(lc_SQL2, ref dataTable))
        {
          if (ll_Cajas && ln_UniCajas != 0M)
          {
            // For a negative quantity, such as a return, that finds nothing, the query is repeated
            // with the absolute value (-4 boxes becomes 4) and the signed value is restored
            // afterwards.
            if (ln_Cajas < 0M && dataTable.Rows.Count == 0)
            {
              decimal ln_Cajas1 = ln_Cajas;
              ln_Cajas = Math.Abs(ln_Cajas);
              lc_SQL2 = lc_SQL.Replace("?ln_Cajas2", DB.SQLString(ln_Cajas));
              lc_SQL2 = lc_SQL2.Replace("?lnUnidades", DB.SQLString(lnUnidades));

              dataTable.Reset();

              DB.SQLExec(lc_SQL2, ref dataTable);

              ln_Cajas = ln_Cajas1;
            }
          }
          else if (lnUnidades < 0M && dataTable.Rows.Count == 0)
          {
            decimal ln_Unidades = lnUnidades;
            lnUnidades = Math.Abs(lnUnidades);
            lc_SQL2 = lc_SQL.Replace("?ln_Cajas2", DB.SQLString(ln_Cajas));
            lc_SQL2 = lc_SQL2.Replace("?lnUnidades", DB.SQLString(lnUnidades));
            dataTable.Reset();
            // Only the unit retry reports its result through ll_Consulta_Ok; the other paths leave
            // it unchanged.
            ll_Consulta_Ok = DB.SQLExec(lc_SQL2, ref dataTable);
            lnUnidades = ln_Unidades;
          }
        }

        // Matches are copied into the caller's table under its lock, then the temporary table is
        // disposed.
        if (dataTable.Rows.Count > 0)
        {
          lock (ldt_CurOferta)
            foreach (DataRow row in dataTable.Rows)
              ldt_CurOferta.ImportRow(row);
        }

        FUNCTIONS._DisposeDatatable(dataTable);

      }
      #endregion
    }

    /// <summary>
    /// Fetches the customer's quantity discounts for this article in the row's size and colour.
    /// uni_max 0 means no upper limit, and the quantity is selected as a literal column so each
    /// copied row carries it.
    /// </summary>
    private void Preu_resultat_ofertas(DataRow r1, string tcCliente, string tcArticulo, DateTime tdFecha, string tcDivisa, ref DataTable ldt_CurDto)
    {
      #region Calcular_Descuentos_Cantidad_DB
      {
        decimal unidades = Convert.ToDecimal(r1["unidades"]);
        DataTable dataTable = new DataTable();
        DB.SQLExec("SELECT " + DB.SQLString(unidades) + " as unidades, talla,color,dto1, dto2, pvp from " + DB.SQLDatabase("gestion", "descuen") + " where cliente=" + DB.SQLString(tcCliente) + " and articulo=" + DB.SQLString(tcArticulo) + " and talla=" + DB.SQLString(r1["talla"]) + " and color=" + DB.SQLString(r1["color"]) + " and uni_min<=" + DB.SQLString(unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(unidades) + ") and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref dataTable);
        lock (ldt_CurDto)
          foreach (DataRow row in dataTable.Rows)
            ldt_CurDto.ImportRow(row);
        FUNCTIONS._DisposeDatatable(dataTable);

      }
      #endregion
    }

    /// <summary>
    /// Same search for customer entries by brand and subfamily with an empty family and a non-empty
    /// brand. Size and colour come back as blanks of the given widths through SQL space(), and no
    /// pvp column is read.
    /// </summary>
    private void Preu_resultat_ofertas_ampliacio(DataRow r1, int ln_AmpladaTalla, int ln_AmpladaColor, string tcCliente, string tcMarca, string tcSubFamilia, string tcFamilia, DateTime tdFecha, string tcDivisa, ref DataTable ldt_CurDto)
    {
      #region Calcular_Descuentos_Cantidad_BD_ampli
      {
        DataTable dataTable = new DataTable();
        decimal unidades = Convert.ToDecimal(r1["unidades"]);
        DB.SQLExec("SELECT " + DB.SQLString(unidades) + " as unidades, space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla, space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, dto1, dto2 from " + DB.SQLDatabase("gestion", "descuen") + " where cliente=" + DB.SQLString(tcCliente) + " and marca=" + DB.SQLString(tcMarca) + " and subfamilia=" + DB.SQLString(tcSubFamilia) + " and marca!='' and uni_min<=" + DB.SQLString(unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(unidades) + ") and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and familia='' and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref dataTable);
        lock (ldt_CurDto)
          foreach (DataRow row in dataTable.Rows)
            ldt_CurDto.ImportRow(row);
        FUNCTIONS._DisposeDatatable(dataTable);
      }
      #endregion
    }

  } 
}
