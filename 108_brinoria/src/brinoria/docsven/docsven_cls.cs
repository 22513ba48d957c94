#region Librerias  
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using static brinoria.db.DB;
using static brinoria.@global.EW_GLOBAL;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;
using brinoria.ewbase;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.contabilidad;
using CallaBex.SII.Interfaces;
using CallaBex.ERP.SEPA;
using CallaBex.SII;
using brinoria.interficies;
using System.Linq;
using System.Drawing;
#endregion


namespace brinoria.docsven
{
  public partial class Docsven
  {
    ///<summary>Docsven::obveVan</summary>
    public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
        where _TipoDocCab : IDocVentaCab
        where _TipoDocLin : IDocVentaLin
        where _TipoDocPie : IDocVentaPie
    {
      #region Funciones Publicas

      //--- Inicio Tratamiento Seccion de Referencia Articulo ---  
      /// <summary>
      /// Campo codigo para los documentos cuando se imprimen con la sección "SECCION_REFERENCIAPRO_LTARTICU" activada y tiene datos en la REFERPRO del artículo.
      /// </summary>
      /// <param name="aoLineas"> Linea del documento de ventas</param>
      /// <param name="ldtLineas">Datos de la:cDocTab.SECCION_REFERENCIAPRO_LTARTICU.</param>
      protected void _UsarRefereciaArticulo(IEnumerable<IDocVentaLin> aoLineas, ref DataTable ldtLineas)
      {
        /* Si tenemos la pre referencia codificada*/
        if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_impref", false)) == true) // option.prereferencia.codifica
        {
          /* Creamos una columna de datos */
          ldtLineas.Columns.Add("referpro_tmp", typeof(string));
          /* Obtenemos el campo REFERPRO si existe si no se queda en blanco el campo codigo */
          _Obtener_Datos_ReferPro(_Lineas as IEnumerable<IDocVentaLin>, "referpro_tmp", ref ldtLineas);
          /* Filtramos para actualizar el campo codigo */
          ldtLineas.AsEnumerable().Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow["referpro_tmp"]).Trim())).ToList().ForEach(f => f["codigo"] = f["referpro_tmp"]);
          /* Borramos la columna que hemos de usar */
          ldtLineas.Columns.Remove("referpro_tmp");
        }
      }
      /// <summary>
      /// Obteniene la colección de datos agrupados por: codigo almacen y descripción.
      /// </summary>
      /// <param name="tdtLineas"></param>
      /// <returns></returns>
      /// lastupdate 2024-01-15 tag #A042-291223
      protected virtual DataTable _AgruparDatosSageReports(DataTable tdtLineas)
      {
        string lcEscandall;
        List<DataRow> lfFiltro;

        // Kit parents are rows whose escandal starts with "AMP"; the list is materialised first
        // because the loop rewrites escandal on the same rows it filters.
        foreach (DataRow ledRow in tdtLineas.AsEnumerable().Where(loRow => Convert.ToString(loRow["escandal"]).StartsWith("AMP")).ToList())
        {
          // Children carry the parent's code moved to the end, e.g. a parent "AMP12" is matched by
          // children whose trimmed escandal is "12AMP".
          lcEscandall = $"{Convert.ToString(ledRow["escandal"]).Replace("AMP", "").Trim()}AMP";
          lfFiltro = tdtLineas.AsEnumerable().Where(loRowEscandall => Convert.ToString(loRowEscandall["escandal"]).Trim() == lcEscandall).ToList();
          /*Si no se ha encontrado un escandallo hijo el padre deja de ser padre y se trata de un articulo normal*/
          if (lfFiltro.Count > 0)
          {
            // The key starts with "@AMP@" so the grouping below keeps it; it joins the parent's
            // identifying fields so two different kits never share a group.
            lcEscandall = $"@AMP@{ledRow["codigo"]}@{ledRow["descripcion"]}@{ledRow["talla"]}@{ledRow["color"]}@{ledRow["precio"]}@{ledRow["percen_iva"]}@{ledRow["percen_recarg_iva"]}@{ledRow["dto1"]}@{ledRow["dto2"]}@{ledRow["ubica"]}";
            // Child descriptions are joined to the key with no separator after the parent's ubica,
            // so a change in child order or text makes a different key.
            lcEscandall = lcEscandall + string.Join("@", lfFiltro.Select(a => Convert.ToString(a["descripcion"]).Trim()));
            ledRow["escandal"] = lcEscandall;
            // Parent and children get the same key so they stay adjacent and identifiable once
            // rows are regrouped.
            lfFiltro.ForEach(a => a["escandal"] = lcEscandall);
          }
        }
        // Lines with equal code, warehouse, description, size, colour, prices, VAT, discounts,
        // location and kit key collapse into one printed line; unidades, peso, cajas and amounts
        // are summed, series and lots are collected.
        var ldtLineasAux = tdtLineas.AsEnumerable().GroupBy(linea =>
          new
          {
            codigo = linea.Field<string>("codigo"),
            almacen = linea.Field<string>("almacen"),
            definicion = linea.Field<string>("descripcion"),
            talla = linea.Field<string>("talla"),
            color = linea.Field<string>("color"),
            precio = linea.Field<decimal>("precio"),
            preciomon = linea.Field<decimal>("preciomon"),
            percen_iva = linea.Field<decimal>("percen_iva"),
            tipo_iva = linea.Field<string>("tipo_iva"),
            percen_recarg_iva = linea.Field<decimal>("percen_recarg_iva"),
            dto1 = linea.IsNull("dto1") ? 0 : linea.Field<decimal>("dto1"),
            dto2 = linea.IsNull("dto2") ? 0 : linea.Field<decimal>("dto2"),
            ubica = linea.Field<string>("ubica"),
            escandal = linea.Field<string>("escandal").Trim() == "INTERNAL" || linea.Field<string>("escandal").StartsWith("@AMP@") ? linea.Field<string>("escandal").Trim() : string.Empty,
          }
        ).Select(grup => new
        {
          grup.Key.codigo,
          grup.Key.almacen,
          grup.Key.definicion,
          grup.Key.talla,
          grup.Key.color,
          grup.Key.precio,
          grup.Key.preciomon,
          grup.Key.dto1,
          grup.Key.dto2,
          grup.Key.ubica,
          grup.Key.percen_iva,
          grup.Key.tipo_iva,
          grup.Key.percen_recarg_iva,
          series = grup.Select(linea => linea.Field<string>("series")).Where(serie => !serie.Trim().Equals(string.Empty)),
          lotes = grup.Select(linea => linea.Field<string>("lotes")).Where(lote => !lote.Trim().Equals(string.Empty)),
          unidades = grup.Sum(camp => camp.Field<decimal>("unidades")),
          peso = grup.Sum(camp => camp.Field<decimal>("peso")),
          cajas = grup.Sum(camp => camp.Field<decimal>("cajas")),
          importe = grup.Sum(camp => camp.Field<decimal>("importe")),
          importemon = grup.Sum(camp => camp.Field<decimal>("importemon")),
          importeiva = grup.Sum(camp => camp.Field<decimal>("importeiva")),
          pverde = grup.Sum(camp => camp.Field<decimal>("pverde")),
          grup.Key.escandal,
          linia = grup.Min(camp => camp.Field<string>("linia")),
        });
        // Clone copies only the schema, so the grouped rows replace the original ones; extra
        // columns not set below come out as DBNull.
        tdtLineas = tdtLineas.Clone();

        foreach (var loRow in ldtLineasAux)
        {
          DataRow ldRow = tdtLineas.NewRow();
          ldRow["codigo"] = loRow.codigo;
          ldRow["almacen"] = loRow.almacen;
          ldRow["descripcion"] = Convert.ToString(loRow.definicion).Trim();
          // Series and lots are appended on new lines of the description, e.g. "SCREW\nSERIES: A1,
          // A2"; blank entries were already filtered out.
          if (loRow.series.Count() > 0)
          {
            string lcSeries = string.Join(", ", loRow.series);
            if (!string.IsNullOrEmpty(lcSeries))
              ldRow["descripcion"] = $"{ldRow["descripcion"]}{Environment.NewLine}SERIES: {lcSeries}";
          }

          if (loRow.lotes.Count() > 0)
          {
            string lcLotes = string.Join(", ", loRow.lotes);
            // The lot label comes from the wc_deflote setting in upper case rather than a fixed
            // word.
            if (!string.IsNullOrEmpty(lcLotes))
              ldRow["descripcion"] = $"{ldRow["descripcion"]}{Environment.NewLine}{Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_deflote")).ToUpper()}: {lcLotes}";
          }

          ldRow["peso"] = loRow.peso;
          ldRow["color"] = loRow.color;
          ldRow["talla"] = loRow.talla;
          ldRow["unidades"] = loRow.unidades;
          ldRow["cajas"] = loRow.cajas;
          ldRow["precio"] = loRow.precio;
          ldRow["dto1"] = loRow.dto1;
          ldRow["dto2"] = loRow.dto2;
          ldRow["importe"] = loRow.importe;
          ldRow["preciomon"] = loRow.preciomon;
          ldRow["importemon"] = loRow.importemon;
          ldRow["ubica"] = loRow.ubica;
          ldRow["escandal"] = loRow.escandal;
          // The lowest linia of the group is kept as the group's line number, so later lookups by
          // linia go to the first original line.
          ldRow["linia"] = loRow.linia;
          ldRow["tipo_iva"] = loRow.tipo_iva;
          ldRow["percen_iva"] = loRow.percen_iva;
          ldRow["percen_recarg_iva"] = loRow.percen_recarg_iva;
          ldRow["importeiva"] = loRow.importeiva;
          ldRow["pverde"] = loRow.pverde;
          tdtLineas.Rows.Add(ldRow);
        }
        return tdtLineas;
      }
      /// <summary>
      /// Agregamos la información del iva de resumen (cuando es iva inclusivo debemos restar aquella parte que aparece en la línea del documento).
      /// </summary>
      /// <param name="toLin"></param>
      /// <param name="ldRow"></param>
      /// <param name="tlValorado"></param>
      protected void _AddInfoIVA(IDocVentaLin toLin, DataRow ldRow, bool tlValorado)
      {
        decimal liIvaTan = 0, liRecTan = 0;

        // The non-short-circuit & evaluates both sides; VAT percentages are only read for valued
        // documents, otherwise they stay 0.
        if (_Pie._Iva != null & tlValorado == true)
        {
          // When the line's VAT code is not in the footer summary, both percentages stay 0.
          DataRow ldRow2 = _Pie._Iva.AsEnumerable().Where(loRow => Convert.ToString(loRow["codigo"]) == toLin._TipoIva).FirstOrDefault();

          if (ldRow2 != null)
          {
            liIvaTan = Convert.ToDecimal(ldRow2["iva_tan"]);
            liRecTan = Convert.ToDecimal(ldRow2["rec_tan"]);
          }
        }

        // Each column is written only if the caller's table has it, so tables with different
        // layouts can share this method.
        if (ldRow.Table.Columns.Contains("tipo_iva"))
          ldRow["tipo_iva"] = toLin._TipoIva;

        if (ldRow.Table.Columns.Contains("percen_iva"))
          ldRow["percen_iva"] = liIvaTan;

        if (ldRow.Table.Columns.Contains("percen_recarg_iva"))
          ldRow["percen_recarg_iva"] = liRecTan;
      }

      //--- Fin Tratamiento Seccion de Referencia Articulo ---
      #endregion Funciones Publicas
      #region Métodos Privados

      /// <summary>
      /// Obtenemos los datos que se utilizan en el SageReports.
      /// </summary>
      /// <param name="toLineas">Colección de lineas</param>
      /// <param name="tcColumnaResultado">Columna donde se guarda el resultado</param>
      /// <param name="tdtDatos">Datos inicial donde se agrega el resultado</param>
      /// lastUpdate 2023-12-20 tag #FACTURAQUEST-6905
      protected void _Obtener_Datos_ReferPro(IEnumerable<IDocVentaLin> toLineas, string tcColumnaResultado, ref DataTable tdtDatos)
      {
        // The result column is added even when there are no rows or lines, so callers can always
        // read and remove it.
        if (tdtDatos != null && !tdtDatos.Columns.Contains(tcColumnaResultado))
        {
          tdtDatos.Columns.Add(tcColumnaResultado, typeof(string));
        }

        if (tdtDatos != null && tdtDatos.Rows.Count > 0 && toLineas != null && toLineas.LongCount() > 0 && !string.IsNullOrWhiteSpace(tcColumnaResultado))
        {
          DataTable ldtReferPro = new DataTable();
          // Supplier references are fetched in one query for all lines, then matched per row in
          // memory.
          obtenerDatosReferenciasProveedor(toLineas, ref ldtReferPro);

          tdtDatos.AsEnumerable().ToList().ForEach(loEle =>
          {
            // The currency passed is always the document's _Divisa; rows without a match get an
            // empty string.
            loEle[tcColumnaResultado] = obtenerReferenciaProveedorConcreta(loEle.Field<string>("codigo"), loEle.Field<string>("talla"), loEle.Field<string>("color"), _Divisa, ldtReferPro).TrimEnd();
          });
        }
      }        
        
      /// <summary>
      /// Metodo que me devuelve una tabla auxiliar (ldtReferPro) con las referencias de proveedor en función de las artículos/talla/color pasados en las líneas de venta e introducidos en pantalla
      /// y que no están contabilziados en base de datos.
      /// </summary>
      /// <param name="toLineas">Colección vacía para guardar las lineas a pasar</param>
      /// <param name="tdtReferpro">Ref. Proveedor, Artículo, Talla y Color a pasar</param>
      private void obtenerDatosReferenciasProveedor(IEnumerable<IDocVentaLin> toLineas, ref DataTable tdtReferpro)
      {
        string lcWhere = "";

        // Lines without an item code or VAT type (comments, blank lines) are left out of the
        // query; identical item/size/colour triples become a single condition.
        var lueItems = toLineas.Where(loEle => !string.IsNullOrWhiteSpace(loEle._Articulo) && !string.IsNullOrWhiteSpace(loEle._TipoIva))
                                      .GroupBy(loLinea => new { articulo = loLinea._Articulo, talla = loLinea._Talla, color = loLinea._Color })
                                      .Select(g => new { g.Key.articulo, g.Key.talla, g.Key.color, moneda = _Divisa,
                                          condicion = $"(ARTICULO = " +
                                          $"{DB.SQLString(g.Key.articulo)} AND " +
                                          $"TALLA = {DB.SQLString(g.Key.talla)} AND " +
                                          $"COLOR = {DB.SQLString(g.Key.color)} AND " +
                                          $"MONEDA = {DB.SQLString(_Divisa)}) " }).ToList();

        // With no qualifying lines the WHERE is only "1 = 1", so the whole REFERPRO table is read.
        lcWhere = (lueItems.Any()) ? string.Format(" WHERE 1 = 1 AND ({0})", string.Join(" OR ", lueItems.ConvertAll(f => f.condicion))) : " WHERE 1 = 1";

        // Sorted by PREDET descending so the default reference comes first for each item; the
        // lookup below takes the first match.
        DB.SQLExec($"SELECT ARTICULO, TALLA, COLOR, MONEDA, REFERENCIA FROM {DB.SQLDatabase($"GESTION", "REFERPRO")} {lcWhere}  ORDER BY ARTICULO, PREDET DESC "
            , ref tdtReferpro, 0, false);
      }

      /// <summary>
      /// Método que nos devuelve la referencia de un proveedor en función del artículo/talla /color y moneda.
      /// </summary>
      /// <param name="tcArticulo">Código del artículo al que se le buscan los datos</param>
      /// <param name="tcTalla">Talla del artículo requerido</param>
      /// <param name="tcColor">Color del artículo a obtener</param>
      /// <param name="tcMoneda">Divisa en la que se quiere la referencia</param>
      /// <param name="tdtDatosReferpro">Datos de referencia de la tabla de proveedor devueltos por la consulta, inicialmente a bd y luego desde memoria</param>
      /// <returns>La referencia de la línea del documento</returns>
      /// lastupdate 2023-12-20 tag #FACTURAQUEST-6905
      private string obtenerReferenciaProveedorConcreta(string tcArticulo, string tcTalla, string tcColor, string tcMoneda, DataTable tdtDatosReferpro)
      {
        string lcResult = "";

        // The column check guards against a failed or empty query leaving a table without the
        // expected schema.
        if (tdtDatosReferpro != null && tdtDatosReferpro.Rows.Count > 0 && !string.IsNullOrWhiteSpace(tcArticulo) && tdtDatosReferpro.Columns.Contains("ARTICULO") && tdtDatosReferpro.Columns.Contains("TALLA") && tdtDatosReferpro.Columns.Contains("COLOR") && tdtDatosReferpro.Columns.Contains("MONEDA"))
        {
          // Values go through DB.SQLString so quotes inside codes do not break the DataTable
          // filter expression.
          DataRow[] ldrReferencia = tdtDatosReferpro.Select("articulo = " + DB.SQLString(tcArticulo) +
            " and talla = " + DB.SQLString(tcTalla) +
            " and color = " + DB.SQLString(tcColor)
            + " and moneda = " + DB.SQLString(tcMoneda));

          if (ldrReferencia.Any())
            lcResult = Convert.ToString(ldrReferencia.First()["REFERENCIA"]).TrimEnd();
        }
        return lcResult;
      }
      /// <summary>
      /// Valida que la linea sea válida.
      /// (Se valida para trackear el IDTABLET en el caso de que el ultimo campo siempre sea uno fantasma).
      /// </summary>
      /// lastUpdate 2024-01-15 tag #A042-291223
      protected virtual bool _ValidaLineaSageReports(IDocVentaLin toLin)
      {
        bool llOk = true;

        // Reference comparison: only the very last element of _Lineas is checked, so any other
        // blank line passes.
        if (toLin == (object)_Lineas.Last()) //Es la última línea
        {
          string lcDescripcion = Convert.ToString(toLin._Definicion).Trim();
          string lcArticulo = Convert.ToString(toLin._Articulo).Trim();
          string lcCodigoIVA = Convert.ToString(toLin._TipoIva).Trim();
          // The last line is rejected only when description, item and VAT code are all blank.
          llOk = (!string.IsNullOrEmpty(lcDescripcion) || !string.IsNullOrEmpty(lcArticulo) || !string.IsNullOrEmpty(lcCodigoIVA));
        }
        return llOk;
      }
      #endregion

      #region Validaciones desde la factura
      /// <summary>
      /// Realizamos esta validación de forma enpública para usarla también desde otros métodos.
      /// </summary>
      /// <param name="tlPresentarMensaje"></param>
      public bool _ValidacionTipoOperacionFactura(bool tlPresentarMensaje = true)
      {
        if (_DatosAdicionalesFactura != null)
        {
          // The VAT summary of the footer is passed so the operation type can be checked against
          // the rates actually used.
          if (!((DatosAdicionalesFactura)_DatosAdicionalesFactura)._ValidacionTipoOperacion(_DatosAdicionalesFactura._DatosGenerales._Operacion, _DatosAdicionalesFactura._DatosReferenciasCatastrales, out string tcMensaje, tlPresentarMensaje: true, _Pie._Iva))
          {
            // With tlPresentarMensaje false the result is returned without a message, for silent
            // checks from other methods.
            if (tlPresentarMensaje && !string.IsNullOrWhiteSpace(tcMensaje))
            {
              _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            return false;
          }
        }
        return true;
      }
      #endregion

      public virtual void ObtenerDatosSageReportsPuntoVerde(DataTable tdtLineas)
      {
        // The recycling-fee summary is only added when the _llIm_Art_Resu option is on.
        if (!_llIm_Art_Resu)
          return;
        // Only lines with a non-zero fee and a fee item on their article take part.
        List<IDocVentaLin> laoLineasConPuntoVerde = _Lineas.Where(lnLin => lnLin._PuntoVerde != 0 && !string.IsNullOrWhiteSpace(lnLin._oArticulo._PVerdeArticulo)).ToList().ConvertAll(lnLin => (IDocVentaLin)lnLin);
        Dictionary<string, object[]> ldrPVerde = new Dictionary<string, object[]>();
        decimal liUnidades, liPuntoVerde, liImporteTotal;
        string lcTipoIva = string.Empty;
        foreach (IDocVentaLin loLin in laoLineasConPuntoVerde)
        {
          string lcArticuloPuntoVerde = loLin._oArticulo._PVerdeArticulo;
          // Lines are aggregated by fee item code: units and fee amount are added, while
          // description and VAT type stay those of the first line found.
          if (ldrPVerde.ContainsKey(lcArticuloPuntoVerde))
          {
            object[] laoDatosResumen = { "", 0, 0, "" };
            if (ldrPVerde.TryGetValue(lcArticuloPuntoVerde, out laoDatosResumen))
            {
              laoDatosResumen[1] = Convert.ToDecimal(laoDatosResumen[1]) + loLin._Unidades;
              laoDatosResumen[2] = Convert.ToDecimal(laoDatosResumen[2]) + loLin._PuntoVerde;
            }
          }
          else
          {
            //Descripcion 0 - Unidades 1 - Importe 2
            object[] laoDatosResumen = { SQLValor("ARTICULO", "CODIGO", lcArticuloPuntoVerde, "NOMBRE").ToString(), loLin._Unidades, loLin._PuntoVerde, string.IsNullOrWhiteSpace(loLin._TipoIvaPV) ? loLin._TipoIva : loLin._TipoIvaPV };
            // Element 3 is the VAT type for the fee: _TipoIvaPV if set, else the line's own VAT
            // type.
            ldrPVerde.Add(lcArticuloPuntoVerde, laoDatosResumen);
          }
        }
        if (ldrPVerde.Count > 0)
        {
          // A heading row is added before the detail rows, named after the wc_desimpart setting.
          DataRow ldRowCab = NewRowDatosSageReports(tdtLineas);
          ldRowCab["descripcion"] = "Resumen de " + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_desimpart")).Trim();
          tdtLineas.Rows.Add(ldRowCab);
          foreach (KeyValuePair<string, object[]> oKeyValue in ldrPVerde)
          {
            object[] laoDatosResumen = oKeyValue.Value;
            liUnidades = Convert.ToDecimal(laoDatosResumen[1]);
            liPuntoVerde = Convert.ToDecimal(laoDatosResumen[2]);
            //Factura B2B && Iva inclusivo solo en el resumen del punto verde
            if (_Cabecera._IvaInc)
            {
              lcTipoIva = Convert.ToString(laoDatosResumen[3]);
              decimal liIVA = Convert.ToDecimal(_Informacion_Tipo_Iva(lcTipoIva)["iva"]);
              if (_llRecIvaInc && _Pie._RecEquiv)
                liIVA += Convert.ToDecimal(_Informacion_Tipo_Iva(lcTipoIva)["recarg"]);
              if (liIVA != 0)
                liPuntoVerde += _Calcular_Importe_TPC(liPuntoVerde, liIVA, _Cabecera._oDivisa._MascaraImporte._Mascara_VFP);
            }   
            DataRow ldRow = NewRowDatosSageReports(tdtLineas);
            ldRow["codigo"] = Convert.ToString(oKeyValue.Key);
            ldRow["descripcion"] = Convert.ToString(laoDatosResumen[0]);
            ldRow["unidades"] = liUnidades;
            // Unit price is the total divided by units, rounded to 6 decimals, e.g. 12.10 / 4 =
            // 3.025; with zero or negative units the total is shown as the price.
            ldRow["precio"] = liUnidades > 0 ? _Round(liPuntoVerde / liUnidades, 6) : liPuntoVerde;
            ldRow["importe"] = liPuntoVerde;
            tdtLineas.Rows.Add(ldRow);
          }
        }
      }
      /// <summary>
      /// Nueva row.
      /// </summary>
      /// <returns></returns>
      private DataRow NewRowDatosSageReports(DataTable tdtLineas)
      {
        DataRow ldRow = tdtLineas.NewRow();

        foreach(DataColumn loColumn in ldRow.Table.Columns)
        {
          if(loColumn.DataType == typeof(decimal))
          {
            // Decimal columns start at 0 with scale 1 (0.0) instead of DBNull, so summary rows do
            // not leave empty numeric cells.
            ldRow[loColumn] = new decimal(0, 0, 0,false ,1);
          }
        }

        return ldRow;
      }
      /// <summary>
      /// Proporciona los datos de la cabecera y las líneas del documento, ordenados por empresa, numero, letra y linia.
      /// (Se crean columnas solo si no existen (En caso de que exista se le añade el prefijo cabecera_ al dato de la cabecera)
      /// </summary>
      /// <param name="tdtDatos"></param>
      /// <returns></returns>
      /// lastUpdate 2024-01-15 tag #A042-291223
      public virtual void _Obtener_Datos_SageReports_Adicional(DataTable tdtDatos)
      {
        string lcSQLCabecera, lcSQLLinea;
        DataTable ldtCab = new DataTable(), ldtLin = new DataTable();
        List<string> columnasHijoCreadasInicialmente = new List<string>(), columnasPadreCreadasInicialmente = new List<string>();

        // The number is padded to 10 characters to match how it is stored in the table.
        lcSQLCabecera = string.Format("SELECT c.* FROM {0} c WHERE c.empresa = {1} AND c.numero = {2} AND c.letra = {3} " +
          "Order by c.empresa, c.numero, c.letra ",
          SQLDatabase("GESTION", _cTablaCab),
          DB.SQLString(_Empresa), DB.SQLString(_Numero, 10, ' ', true), DB.SQLString(_Letra));
        lcSQLLinea = string.Format(
          "SELECT d.* FROM {0} c INNER JOIN {1} d ON c.NUMERO = d.NUMERO AND c.LETRA = d.LETRA AND c.EMPRESA = d.EMPRESA "
          + "WHERE c.empresa = {2} AND  c.numero = {3} AND c.letra = {4} Order by c.empresa,c.numero,c.letra,d.linia ",
          SQLDatabase("GESTION", _cTablaCab),
          SQLDatabase("GESTION", _cTablaDatos),
          DB.SQLString(_Empresa), DB.SQLString(_Numero, 10, ' ', true), DB.SQLString(_Letra));

        // Nothing is added when either query fails.
        if (SQLExec(lcSQLCabecera, ref ldtCab) && SQLExec(lcSQLLinea, ref ldtLin))
        {
          foreach (DataColumn loColCab in ldtCab.Columns)
          {
            string lcColumName = loColCab.ColumnName.ToLower();

            /*Si coeaxisten nombres de campo cabecera y hijo se concatena el campo "cabecera_" a la cabecera del campo (Para que exista diferenciación entre campos que existen tanto en la cabecera como en las líneas)*/
            if (tdtDatos.Columns.Contains(lcColumName))
            {
              lcColumName = $"cabecera_{lcColumName}";
            }

            if (!tdtDatos.Columns.Contains(lcColumName))
            {
              tdtDatos.Columns.Add(lcColumName);
              // Only the columns created here are filled later, so existing values in tdtDatos are
              // never overwritten.
              columnasPadreCreadasInicialmente.Add(lcColumName);
            }
          }

          foreach (DataColumn loColLin in ldtLin.Columns)
          {
            string lcColumName = loColLin.ColumnName.ToLower();

            if (!tdtDatos.Columns.Contains(lcColumName))
            {
              tdtDatos.Columns.Add(lcColumName);
              columnasHijoCreadasInicialmente.Add(lcColumName);
            }
          }
          if (ldtCab.Rows.Count > 0 && ldtLin.Rows.Count > 0)
          {
            foreach (DataRow loRowDatos in tdtDatos.Rows)
            {
              foreach (string lcColumName in columnasPadreCreadasInicialmente)
              {
                if(lcColumName.StartsWith("cabecera_"))
                {
                  // The prefix is removed to read the original header column, and the header's
                  // first row is copied into every row.
                  loRowDatos[lcColumName] = ldtCab.Rows[0][lcColumName.Replace("cabecera_", "")];
                }else
                {
                  loRowDatos[lcColumName] = ldtCab.Rows[0][lcColumName];
                }
              }

              // Rows with negative linia get no line data; Convert.ToInt32 throws if linia is
              // DBNull.
              if (Convert.ToInt32(loRowDatos["linia"]) >= 0) //Si son líneas libres, no busca campo linia
              {
                // The first line with the same linia is used; with no match the line columns stay
                // empty.
                DataRow[] laDatosLineas = ldtLin.Select(string.Format("linia = {0}", loRowDatos["linia"]));
                if (laDatosLineas.Length > 0)
                {
                  foreach (string lcColName in columnasHijoCreadasInicialmente)
                  {
                    loRowDatos[lcColName] = laDatosLineas[0][lcColName];
                  }
                }
              }
            }
          }
        }
        return;
      }

      /// <summary>
      /// En caso de que estemos hablando de comentarios o lineas de cabecera, nuestro código y tipo de iva serán null o "".
      /// En este caso no mostramos los campos de series y lotes que muchas veces aparecen a nulo y esto genera un error a la hora de 
      /// mostrarlo en el contenido de la descripción.
      /// </summary>
      /// <param name="toRow"></param>
      /// <returns></returns>
      private bool _EsLineaComentario(DataRow toRow)
      {
        // A row counts as a comment only when both the code and the VAT type are null or empty.
        return (toRow.IsNull("CODIGO") || string.IsNullOrEmpty(Convert.ToString(toRow["CODIGO"]))) && (toRow.IsNull("TIPO_IVA") || string.IsNullOrEmpty(Convert.ToString(toRow["TIPO_IVA"])));
      }

    } //cls obveVan
    #region Documentos Ventas Clases
    #endregion Documentos Ventas Clases

  }  //cls DocsVen
  #region clases auxiliares
  #endregion clases auxiliares
  #region "Facturae 3.0 >>"
  #endregion
}
