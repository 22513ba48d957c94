/*
 * Builds the data set for a lot movement history listing from three source tables read through
 * g.Data: ParteTemporal_Transformacion, ParteTemporal_Ventas and ParteTemporal_Compras.
 * GenerarDatos collapses each source into one row per document and lot in a temporary table, then
 * copies the result into a model table with BuscarClonarEnDatatable. Model tables that end up with
 * no data get a single default row instead. It then drops the auxiliary _1 columns, merges the
 * three models into dsDatos, and resets column types on the merged Transformaciones, Venta and
 * Compras tables. GenerarDatosAlm does the same type resetting for the AlmacenComponenteSerie
 * table in dsDatos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.bbdd.acceso;
using brinoria.bbdd.clases;
using brinoria.listados.Clases;
using brinoria.variables;
using System.Data;
using gardenix.trazabilidad.Ventanas;
using static gardenix.trazabilidad.Negocio.Utils;
using brinoria.report;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using gardenix.trazabilidad.Ventanas.A___Auxiliares;

namespace gardenix.trazabilidad.Negocio.Listados
{
  public partial class LotesHistoricoMovimientos : brinoria.listados.Clases.Listados
  {
   
    DataSet dsAuxi = new DataSet();

    /// <summary>
    /// Runs in six fixed steps: build the temporary tables, build the model tables, group the
    /// source rows, copy them into the models, drop the _1 columns, then merge and set types. Each
    /// step depends on the column layout produced by the step before it, so reordering steps or
    /// columns breaks the later steps.
    /// </summary>
    void GenerarDatos()
    {
      // -----------------------------------------------------
      // 1. TABLAS TEMPORALES DE DATOS (Datos.xsd)
      // -----------------------------------------------------
      // Usamos esta tabla como almacén temporal para moldear los datos antes de clonarlos
      DataTable dtMoldeadoTrans = new DataTable("Transformaciones");
      // Rows.Add(object[]) fills columns by position, so this order is the layout every value
      // array in the three foreach loops below must follow. For example, position 12 is caducidad,
      // 13 is unidades and 14 is comcad. Adding or moving a column here means changing all three
      // arrays in the same way.
      dtMoldeadoTrans.Columns.Add("empresa", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("numero", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("articulo", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("nombre", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("lote", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("origen", typeof(System.Int32));
      dtMoldeadoTrans.Columns.Add("fecha", typeof(System.DateTime));
      dtMoldeadoTrans.Columns.Add("letra", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("tipo", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("cuenta", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("nomcuen", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("periodo", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("caducidad", typeof(System.DateTime));
      dtMoldeadoTrans.Columns.Add("unidades", typeof(System.Decimal));
      dtMoldeadoTrans.Columns.Add("comcad", typeof(System.DateTime));
      dtMoldeadoTrans.Columns.Add("almacen", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("peso", typeof(System.Decimal));
      dtMoldeadoTrans.Columns.Add("talla", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("color", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("componente", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("comnombre", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("comlot", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("comuni", typeof(System.Decimal));
      dtMoldeadoTrans.Columns.Add("compeso", typeof(System.Decimal));
      dtMoldeadoTrans.Columns.Add("comtalla", typeof(System.String));
      dtMoldeadoTrans.Columns.Add("comcolor", typeof(System.String));

      // Clone copies the column schema but no rows, so Ventas and Compras get the same names,
      // types and positions as Transformaciones. That is what lets one array layout fill any of
      // the three tables.
      DataTable dtMoldeadoVentas = dtMoldeadoTrans.Clone();
      dtMoldeadoVentas.TableName = "Ventas";

      DataTable dtMoldeadoCompras = dtMoldeadoTrans.Clone();
      dtMoldeadoCompras.TableName = "Compras";

      // -----------------------------------------------------
      // 2. DEFINICIÓN DE ESQUEMAS (Tablas Modelo: Modelo_Trans, etc.)
      // -----------------------------------------------------

      // --- MODELO TRANSFORMACIONES ---
      DataTable dtModeloTrans = new DataTable("Modelo_Trans");
      // Construir_ModeloBase runs before the extra columns are added, so its columns take the
      // leading positions. The first values in the default rows below, starting with
      // valAlmacenComponenteSerie, fill those base positions.
      ModelDefiniciones.Construir_ModeloBase(ref dtModeloTrans);

      // Columnas adicionales Transformaciones
      dtModeloTrans.Columns.Add("articulo", typeof(System.String));
      dtModeloTrans.Columns.Add("nombre", typeof(System.String));
      dtModeloTrans.Columns.Add("lote", typeof(System.String));
      dtModeloTrans.Columns.Add("fecha", typeof(System.DateTime));
      dtModeloTrans.Columns.Add("letra", typeof(System.String));
      dtModeloTrans.Columns.Add("tipo", typeof(System.String));
      dtModeloTrans.Columns.Add("cuenta", typeof(System.String));
      dtModeloTrans.Columns.Add("nomcuen", typeof(System.String));
      dtModeloTrans.Columns.Add("caducidad", typeof(System.DateTime));
      dtModeloTrans.Columns.Add("unidades", typeof(System.Decimal));
      dtModeloTrans.Columns.Add("periodo", typeof(System.String));
      dtModeloTrans.Columns.Add("almacen", typeof(System.String));
      dtModeloTrans.Columns.Add("peso", typeof(System.Decimal));
      dtModeloTrans.Columns.Add("talla", typeof(System.String));
      dtModeloTrans.Columns.Add("color", typeof(System.String));
      // Columnas de componente
      dtModeloTrans.Columns.Add("componente", typeof(System.String));
      // In this model comcad comes after comuni, while in dtMoldeadoTrans it comes right after
      // unidades. The two tables therefore do not line up column for column by position.
      dtModeloTrans.Columns.Add("comnombre", typeof(System.String));
      dtModeloTrans.Columns.Add("comlot", typeof(System.String));
      dtModeloTrans.Columns.Add("comuni", typeof(System.Decimal));
      dtModeloTrans.Columns.Add("comcad", typeof(System.DateTime));
      dtModeloTrans.Columns.Add("compeso", typeof(System.Decimal));
      dtModeloTrans.Columns.Add("comtalla", typeof(System.String));
      dtModeloTrans.Columns.Add("comcolor", typeof(System.String));

      // --- MODELO VENTAS ---
      DataTable dtModeloVentas = new DataTable("Modelo_Venta");
      // Modelo_Venta starts from the same base columns and repeats the Transformaciones names for
      // the main fields, in the same order as Modelo_Trans up to color.
      ModelDefiniciones.Construir_ModeloBase(ref dtModeloVentas);

      // Columnas comunes que coinciden con Transformaciones (Para poder clonar)
      dtModeloVentas.Columns.Add("articulo", typeof(System.String));
      dtModeloVentas.Columns.Add("nombre", typeof(System.String));
      dtModeloVentas.Columns.Add("lote", typeof(System.String));
      dtModeloVentas.Columns.Add("fecha", typeof(System.DateTime));
      dtModeloVentas.Columns.Add("letra", typeof(System.String));
      dtModeloVentas.Columns.Add("tipo", typeof(System.String));
      dtModeloVentas.Columns.Add("cuenta", typeof(System.String));
      dtModeloVentas.Columns.Add("nomcuen", typeof(System.String));
      dtModeloVentas.Columns.Add("caducidad", typeof(System.DateTime));
      dtModeloVentas.Columns.Add("unidades", typeof(System.Decimal));
      dtModeloVentas.Columns.Add("periodo", typeof(System.String));
      dtModeloVentas.Columns.Add("almacen", typeof(System.String));
      dtModeloVentas.Columns.Add("peso", typeof(System.Decimal));
      dtModeloVentas.Columns.Add("talla", typeof(System.String));
      dtModeloVentas.Columns.Add("color", typeof(System.String));

      // Columnas auxiliares
      dtModeloVentas.Columns.Add("articulo_1", typeof(System.String));
      // The _1 columns exist only while data is copied into the model. Step 5 removes every one of
      // them by name from both Ventas and Compras, so each column added here needs a matching
      // Remove in both of those lists.
      dtModeloVentas.Columns.Add("nombre_1", typeof(System.String));
      dtModeloVentas.Columns.Add("fecha_1", typeof(System.DateTime));
      dtModeloVentas.Columns.Add("letra_1", typeof(System.String));
      dtModeloVentas.Columns.Add("tipo_1", typeof(System.String));
      dtModeloVentas.Columns.Add("cuenta_1", typeof(System.String));
      dtModeloVentas.Columns.Add("nomcuen_1", typeof(System.String));
      dtModeloVentas.Columns.Add("periodo_1", typeof(System.String));
      dtModeloVentas.Columns.Add("caducidad_1", typeof(System.DateTime));
      dtModeloVentas.Columns.Add("unidades_1", typeof(System.Decimal));
      dtModeloVentas.Columns.Add("comcad_1", typeof(System.DateTime));
      dtModeloVentas.Columns.Add("almacen_1", typeof(System.String));
      dtModeloVentas.Columns.Add("peso_1", typeof(System.Decimal));
      dtModeloVentas.Columns.Add("talla_1", typeof(System.String));
      dtModeloVentas.Columns.Add("color_1", typeof(System.String));
      dtModeloVentas.Columns.Add("componente_1", typeof(System.String));
      dtModeloVentas.Columns.Add("comnombre_1", typeof(System.String));
      dtModeloVentas.Columns.Add("comlot_1", typeof(System.String));
      dtModeloVentas.Columns.Add("comuni_1", typeof(System.Decimal));
      dtModeloVentas.Columns.Add("compeso_1", typeof(System.Decimal));
      dtModeloVentas.Columns.Add("comtalla_1", typeof(System.String));
      dtModeloVentas.Columns.Add("comcolor_1", typeof(System.String));

      // --- MODELO COMPRAS ---
      DataTable dtModeloCompras = dtModeloVentas.Clone();
      // The clone is taken after all _1 columns have been added, so Compras has them too. Cloning
      // earlier would make every Compras Remove call in step 5 throw ArgumentException, because
      // DataColumnCollection.Remove fails on a name it does not hold.
      dtModeloCompras.TableName = "Modelo_Compra";

      // Each of these tables gets one default row right away. When sales or purchase data exists,
      // the model is not cleared again before BuscarClonarEnDatatable runs, so this row is still
      // in the table at that call.
      dtModeloVentas.Rows.Add(new object[] { valAlmacenComponenteSerie, "", "", 0, DateTime.Now, "F", "A", "543rr", "", new DateTime(1900, 1, 1), 0, "", "", 0, 0, (new DateTime(2025, 5, 14)), "", "", "", "", "", 0, "", 0, "", "", 0, 0, "", "", "", "" });
      dtModeloCompras.Rows.Add(new object[] { valAlmacenComponenteSerie, "", "", 0, DateTime.Now, "F", "A", "543rr", "", new DateTime(1900, 1, 1), 0, "", "", 0, 0, (new DateTime(2025, 5, 14)), "", "", "", "", "", 0, "", 0, "", "", 0, 0, "", "", "", "" });


      // -----------------------------------------------------
      // 3. MOLDEADO DE DATOS (LLENADO DE TABLAS TEMPORALES)
      // -----------------------------------------------------

      // A) TRANSFORMACIONES
      if (g.Data.IsNull("ParteTemporal_Transformacion") == false)
      {
        dtMoldeadoTrans.Clear();
        // Sorting by empresa and then numero matters because GroupBy emits groups in the order
        // their keys first appear. The grouped rows therefore come out in document order. ToList
        // runs the query once here; the Ventas and Compras queries stay deferred until their
        // foreach loops.
        var filasTemporalesTransformacion = g.Data.Table("ParteTemporal_Transformacion")
            .AsEnumerable().OrderBy(x => x["empresa"]).ThenBy(x => x["numero"])
            .ToList();

        // Produces one row per distinct componente and comlot within each empresa and numero. Rows
        // whose componente is blank are skipped, and every row needs a non-null componente for
        // Trim. Fields outside the key take the group's Max, not a sum: two rows of the same key
        // with unidades 5 and 8 yield unidades 8. Inside the projection, g is the group, not the
        // class member used above. Each group holds at least one row, so DefaultIfEmpty passes
        // rows through unchanged. The nullable Max ignores null dates and returns null only when
        // every row has a null date.
        var groupedData = filasTemporalesTransformacion
            .Where(item => item.Field<string>("componente").Trim() != "")
            .GroupBy(item => new
            {
              empresa = item.Field<string>("empresa"),
              numero = item.Field<string>("numero"),
              componente = item.Field<string>("componente"),
              comlot = item.Field<string>("comlot")
            })
            .Select(g => new
            {
              g.Key.empresa,
              g.Key.numero,
              articulo = g.Max(x => x.Field<string>("articulo")),
              nombre = g.Max(x => x.Field<string>("nombre")),
              lote = g.Max(x => x.Field<string>("lote")),
              origen = 2,
              fecha = g.Max(x => x.Field<DateTime>("fecha")),
              letra = g.Max(x => x.Field<string>("letra")),
              tipo = g.Max(x => x.Field<string>("tipo")),
              cuenta = g.Max(x => x.Field<string>("cuenta")),
              nomcuen = g.Max(x => x.Field<string>("nomcuen")),
              periodo = g.Max(x => x.Field<string>("periodo")),
              caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
              unidades = g.Max(x => x.Field<decimal>("unidades")),
              comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
              almacen = g.Max(x => x.Field<string>("almacen")),
              peso = g.Max(x => x.Field<decimal>("peso")),
              talla = g.Max(x => x.Field<string>("talla")),
              color = g.Max(x => x.Field<string>("color")),
              g.Key.componente,
              comnombre = g.Max(x => x.Field<string>("comnombre")),
              g.Key.comlot,
              comuni = g.Max(x => x.Field<decimal>("comuni")),
              compeso = g.Max(x => x.Field<decimal>("compeso")),
              comtalla = g.Max(x => x.Field<string>("comtalla")),
              comcolor = g.Max(x => x.Field<string>("comcolor")),
            });

        // The grouping query runs while this loop enumerates it. An empty source table, or one
        // where every componente is blank, adds no rows.
        foreach (var data in groupedData)
        {
          // The values follow the column order of dtMoldeadoTrans, with origen fixed at 2 for
          // every transformation row.
          dtMoldeadoTrans.Rows.Add(new object[] { data.empresa, data.numero, data.articulo, data.nombre, data.lote, data.origen, data.fecha, data.letra, data.tipo, data.cuenta, data.nomcuen, data.periodo, data.caducidad, data.unidades, data.comcad, data.almacen, data.peso, data.talla, data.color, data.componente, data.comnombre, data.comlot, data.comuni, data.compeso, data.comtalla, data.comcolor });
        }
      }

      // B) VENTAS
      if (g.Data.IsNull("ParteTemporal_Ventas") == false)
      {
        dtMoldeadoVentas.Clear();
        // Left deferred; the ordering and grouping run when the foreach below enumerates
        // groupedData.
        var filasTemporalesVentas = g.Data.Table("ParteTemporal_Ventas")
            .AsEnumerable().OrderBy(x => x["empresa"]).ThenBy(x => x["numero"]);

        // The sales key is empresa, numero, articulo and lote, and rows with a blank lote are
        // dropped, so each row needs a non-null lote. origen is 1 here. The component fields come
        // from the source columns componente2, comnombre2, comlot2, comuni2, compeso2, comtalla2
        // and comcolor2, and are stored under the plain names componente, comnombre and so on.
        // Decimal and DateTime fields read with a non-nullable Field need a value in every row,
        // because Field throws on DBNull for those types.
        var groupedData = filasTemporalesVentas
            .Where(item => item.Field<string>("lote").Trim() != "")
            .GroupBy(item => new
            {
              empresa = item.Field<string>("empresa"),
              numero = item.Field<string>("numero"),
              articulo = item.Field<string>("articulo"),
              lote = item.Field<string>("lote")
            })
            .Select(g => new
            {
              g.Key.empresa,
              g.Key.numero,
              g.Key.articulo,
              nombre = g.Max(x => x.Field<string>("nombre")),
              g.Key.lote,
              origen = 1,
              fecha = g.Max(x => x.Field<DateTime>("fecha")),
              letra = g.Max(x => x.Field<string>("letra")),
              tipo = g.Max(x => x.Field<string>("tipo")),
              cuenta = g.Max(x => x.Field<string>("cuenta")),
              nomcuen = g.Max(x => x.Field<string>("nomcuen")),
              periodo = g.Max(x => x.Field<string>("periodo")),
              caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
              unidades = g.Max(x => x.Field<decimal>("unidades")),
              comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
              almacen = g.Max(x => x.Field<string>("almacen")),
              peso = g.Max(x => x.Field<decimal>("peso")),
              talla = g.Max(x => x.Field<string>("talla")),
              color = g.Max(x => x.Field<string>("color")),
              componente = g.Max(x => x.Field<string>("componente2")),
              comnombre = g.Max(x => x.Field<string>("comnombre2")),
              comlot = g.Max(x => x.Field<string>("comlot2")),
              comuni = g.Max(x => x.Field<decimal>("comuni2")),
              compeso = g.Max(x => x.Field<decimal>("compeso2")),
              comtalla = g.Max(x => x.Field<string>("comtalla2")),
              comcolor = g.Max(x => x.Field<string>("comcolor2")),
            });

        foreach (var data in groupedData)
        {
          // The same positional layout as the transformation loop, so dtMoldeadoVentas columns
          // receive the values in identical order.
          dtMoldeadoVentas.Rows.Add(new object[] { data.empresa, data.numero, data.articulo, data.nombre, data.lote, data.origen, data.fecha, data.letra, data.tipo, data.cuenta, data.nomcuen, data.periodo, data.caducidad, data.unidades, data.comcad, data.almacen, data.peso, data.talla, data.color, data.componente, data.comnombre, data.comlot, data.comuni, data.compeso, data.comtalla, data.comcolor });
        }
      }

      // C) COMPRAS
      if (g.Data.IsNull("ParteTemporal_Compras") == false)
      {
        dtMoldeadoCompras.Clear();
        // Left deferred like the sales query; it runs during the foreach.
        var filasTemporalesCompras = g.Data.Table("ParteTemporal_Compras")
            .AsEnumerable().OrderBy(x => x["empresa"]).ThenBy(x => x["numero"]);

        // Grouped by the same empresa, numero, componente and comlot key as transformations, with
        // origen 2. The filter is on comlot, not componente: a row with a component but a blank
        // comlot is dropped, and each row needs a non-null comlot for Trim.
        var groupedData = filasTemporalesCompras
            .Where(item => item.Field<string>("comlot").Trim() != "")
            .GroupBy(item => new
            {
              empresa = item.Field<string>("empresa"),
              numero = item.Field<string>("numero"),
              componente = item.Field<string>("componente"),
              comlot = item.Field<string>("comlot")
            })
            .Select(g => new
            {
              g.Key.empresa,
              g.Key.numero,
              articulo = g.Max(x => x.Field<string>("articulo")),
              nombre = g.Max(x => x.Field<string>("nombre")),
              lote = g.Max(x => x.Field<string>("lote")),
              origen = 2,
              fecha = g.Max(x => x.Field<DateTime>("fecha")),
              letra = g.Max(x => x.Field<string>("letra")),
              tipo = g.Max(x => x.Field<string>("tipo")),
              cuenta = g.Max(x => x.Field<string>("cuenta")),
              nomcuen = g.Max(x => x.Field<string>("nomcuen")),
              periodo = g.Max(x => x.Field<string>("periodo")),
              caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
              unidades = g.Max(x => x.Field<decimal>("unidades")),
              comcad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("comcad")),
              almacen = g.Max(x => x.Field<string>("almacen")),
              peso = g.Max(x => x.Field<decimal>("peso")),
              talla = g.Max(x => x.Field<string>("talla")),
              color = g.Max(x => x.Field<string>("color")),
              g.Key.componente,
              comnombre = g.Max(x => x.Field<string>("comnombre")),
              g.Key.comlot,
              comuni = g.Max(x => x.Field<decimal>("comuni")),
              compeso = g.Max(x => x.Field<decimal>("compeso")),
              comtalla = g.Max(x => x.Field<string>("comtalla")),
              comcolor = g.Max(x => x.Field<string>("comcolor")),
            });

        foreach (var data in groupedData)
        {
          // Same value order as the other two loops; a change to the column list must be repeated
          // here.
          dtMoldeadoCompras.Rows.Add(new object[] { data.empresa, data.numero, data.articulo, data.nombre, data.lote, data.origen, data.fecha, data.letra, data.tipo, data.cuenta, data.nomcuen, data.periodo, data.caducidad, data.unidades, data.comcad, data.almacen, data.peso, data.talla, data.color, data.componente, data.comnombre, data.comlot, data.comuni, data.compeso, data.comtalla, data.comcolor });
        }
      }

      // -----------------------------------------------------
      // 4. CLONADO A MODELOS FINALES
      // -----------------------------------------------------

      // --- TRANSFORMACIONES ---
      dtModeloTrans.Clear();
      // Transformaciones gets a default row whether or not any source data exists. The Clear just
      // before it empties the model so that this row is the only one present before copying.
      dtModeloTrans.Rows.Add(new object[] { valAlmacenComponenteSerie, "", "", 0, DateTime.Now, "F", "A", "543rr", "", new DateTime(1900, 1, 1), 0, "", "", 0, 0, "", "", "", "", "", "", 0, "", 0, "", "", 0, 0, "", "" });
      // dtMoldeadoTrans is assigned once at the top of the method, so the copy is requested even
      // when grouping produced no rows.
      if (dtMoldeadoTrans != null) BuscarClonarEnDatatable(dtMoldeadoTrans, ref dtModeloTrans);

      // --- VENTAS ---
      // Copiar existentes o crear una fila por defecto
      if (dtMoldeadoVentas == null || dtMoldeadoVentas.Rows.Count == 0)
      {
        // This branch runs when ParteTemporal_Ventas is missing or every row had a blank lote. The
        // model is reset to exactly one default row.
        dtModeloVentas.Clear();
        dtModeloVentas.Rows.Add(new object[] { valAlmacenComponenteSerie, "", "", 0, DateTime.Now, "F", "A", "543rr", "", new DateTime(1900, 1, 1), 0, "", "", 0, 0, (new DateTime(2025, 5, 14)), "", "", "", "", "", 0, "", 0, "", "", 0, 0, "", "", "", "" });
      }
      else
      {
        // Otherwise the grouped sales rows are handed to BuscarClonarEnDatatable, while the model
        // still holds the default row added at creation.
        BuscarClonarEnDatatable(dtMoldeadoVentas, ref dtModeloVentas);
      }

      // --- COMPRAS ---
      if (dtMoldeadoCompras == null || dtMoldeadoCompras.Rows.Count == 0)
      {
        // Same empty case for purchases: no source table, or every comlot blank, leaves exactly
        // one default row.
        dtModeloCompras.Clear();
        dtModeloCompras.Rows.Add(new object[] { valAlmacenComponenteSerie, "", "", 0, DateTime.Now, "F", "A", "543rr", "", new DateTime(1900, 1, 1), 0, "", "", 0, 0, (new DateTime(2025, 5, 14)), "", "", "", "", "", 0, "", 0, "", "", 0, 0, "", "", "", "" });
      }
      else
      {
        // Grouped purchase rows are passed on with the model still holding its initial default
        // row.
        BuscarClonarEnDatatable(dtMoldeadoCompras, ref dtModeloCompras);
      }

      // -----------------------------------------------------
      // 5. LIMPIEZA DE COLUMNAS
      // -----------------------------------------------------

      dtModeloVentas.Columns.Remove("articulo_1");
      // The _1 columns are removed only after copying, so BuscarClonarEnDatatable still sees them.
      // Each name must exist, or Remove throws.
      dtModeloVentas.Columns.Remove("nombre_1");
      dtModeloVentas.Columns.Remove("fecha_1");
      dtModeloVentas.Columns.Remove("letra_1");
      dtModeloVentas.Columns.Remove("tipo_1");
      dtModeloVentas.Columns.Remove("cuenta_1");
      dtModeloVentas.Columns.Remove("nomcuen_1");
      dtModeloVentas.Columns.Remove("periodo_1");
      dtModeloVentas.Columns.Remove("caducidad_1");
      dtModeloVentas.Columns.Remove("unidades_1");
      dtModeloVentas.Columns.Remove("comcad_1");
      dtModeloVentas.Columns.Remove("almacen_1");
      dtModeloVentas.Columns.Remove("peso_1");
      dtModeloVentas.Columns.Remove("talla_1");
      dtModeloVentas.Columns.Remove("color_1");
      dtModeloVentas.Columns.Remove("componente_1");
      dtModeloVentas.Columns.Remove("comnombre_1");
      dtModeloVentas.Columns.Remove("comlot_1");
      dtModeloVentas.Columns.Remove("comuni_1");
      dtModeloVentas.Columns.Remove("compeso_1");
      dtModeloVentas.Columns.Remove("comtalla_1");
      dtModeloVentas.Columns.Remove("comcolor_1");

      // Replicar limpieza para Compras
      dtModeloCompras.Columns.Remove("articulo_1");
      // Compras got its _1 columns from the clone of Ventas, so this list must stay identical to
      // the Ventas list above.
      dtModeloCompras.Columns.Remove("nombre_1");
      dtModeloCompras.Columns.Remove("fecha_1");
      dtModeloCompras.Columns.Remove("letra_1");
      dtModeloCompras.Columns.Remove("tipo_1");
      dtModeloCompras.Columns.Remove("cuenta_1");
      dtModeloCompras.Columns.Remove("nomcuen_1");
      dtModeloCompras.Columns.Remove("periodo_1");
      dtModeloCompras.Columns.Remove("caducidad_1");
      dtModeloCompras.Columns.Remove("unidades_1");
      dtModeloCompras.Columns.Remove("comcad_1");
      dtModeloCompras.Columns.Remove("almacen_1");
      dtModeloCompras.Columns.Remove("peso_1");
      dtModeloCompras.Columns.Remove("talla_1");
      dtModeloCompras.Columns.Remove("color_1");
      dtModeloCompras.Columns.Remove("componente_1");
      dtModeloCompras.Columns.Remove("comnombre_1");
      dtModeloCompras.Columns.Remove("comlot_1");
      dtModeloCompras.Columns.Remove("comuni_1");
      dtModeloCompras.Columns.Remove("compeso_1");
      dtModeloCompras.Columns.Remove("comtalla_1");
      dtModeloCompras.Columns.Remove("comcolor_1");


      // -----------------------------------------------------
      // 6. MERGE FINAL
      // -----------------------------------------------------

      dsDatos.Merge(dtModeloTrans);
      // DataSet.Merge(DataTable) matches tables by name and, under the default
      // MissingSchemaAction.Add, adds any missing table or column. The models therefore carry
      // their names Modelo_Trans, Modelo_Venta and Modelo_Compra into dsDatos.
      dsDatos.Merge(dtModeloVentas);
      dsDatos.Merge(dtModeloCompras);

      // Limpieza FINAL para asegurar tipos
      dsDatos.Tables["Transformaciones"].Columns["peso"].DataType = System.Type.GetType("System.Decimal");
      // DataColumn.DataType can only be changed while the table holds no rows, so these
      // assignments need Transformaciones to be empty at this point. The Tables indexer returns
      // null for an unknown name, so the table must already exist in dsDatos.
      dsDatos.Tables["Transformaciones"].Columns["caducidad"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Transformaciones"].Columns["comcad"].DataType = System.Type.GetType("System.DateTime");

      // The same two conditions hold for Venta: the table must exist in dsDatos with every named
      // column and hold no rows when its types are set.
      dsDatos.Tables["Venta"].Columns["fecha"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Venta"].Columns["periodo"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Venta"].Columns["cuenta"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Venta"].Columns["unidades"].DataType = System.Type.GetType("System.Decimal");
      dsDatos.Tables["Venta"].Columns["comnombre"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Venta"].Columns["caducidad"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Venta"].Columns["comcad"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Venta"].Columns["cuenta"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Venta"].Columns["comlot"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Venta"].Columns["lote"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Venta"].Columns["peso"].DataType = System.Type.GetType("System.Decimal");
      dsDatos.Tables["Venta"].Columns["compeso"].DataType = System.Type.GetType("System.Decimal");
      dsDatos.Tables["Venta"].Columns["articulo"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Venta"].Columns["componente"].DataType = System.Type.GetType("System.String");

      // Compras must likewise exist in dsDatos with these columns and no rows before its column
      // types can be reassigned.
      dsDatos.Tables["Compras"].Columns["lote"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Compras"].Columns["comlot"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Compras"].Columns["caducidad"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Compras"].Columns["comcad"].DataType = System.Type.GetType("System.DateTime");
      dsDatos.Tables["Compras"].Columns["lote"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Compras"].Columns["peso"].DataType = System.Type.GetType("System.Decimal");
      dsDatos.Tables["Compras"].Columns["compeso"].DataType = System.Type.GetType("System.Decimal");
      dsDatos.Tables["Compras"].Columns["articulo"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["Compras"].Columns["componente"].DataType = System.Type.GetType("System.String");

    }

    /// <summary>
    /// Resets the column types of the AlmacenComponenteSerie table in dsDatos: almacen, componente
    /// and lote (plus their 2 variants) become string, and cantidad becomes decimal.
    /// </summary>
    void GenerarDatosAlm()
    {
      DataTable dtAlmacen = new DataTable("AlmacenComponenteSerie");
      // Merging a new, columnless table only adds AlmacenComponenteSerie to dsDatos when that name
      // is missing, and it brings no columns with it.
      dsDatos.Merge(dtAlmacen);
      // Because the merge adds no columns, all seven columns typed here must already be in
      // dsDatos' table. The table must also hold no rows, since DataType cannot change once a
      // column holds data.
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["almacen"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["componente"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["lote"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["almacen2"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["componente2"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["lote2"].DataType = System.Type.GetType("System.String");
      dsDatos.Tables["AlmacenComponenteSerie"].Columns["cantidad"].DataType = System.Type.GetType("System.Decimal");
    }
  }
}
