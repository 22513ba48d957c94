/*
 * Filters sale-document lines down to those still open for a state update, groups them by article,
 * size and colour, and shares each warehouse's stock among the lines a user marks. The constructor
 * gives each line its estado and relacion from the estados table and applies the fixed filters and
 * the caller's filter. It then builds one GrupoDeLineasPorArticulo per group, and each group reads
 * today's stock per warehouse and recalculates straight away. _Show opens
 * frmActualizacionEstadosManual over this object, and afterwards GetSeleccionados and
 * GetNoSeleccionados split the rows by each line's Seleccionar flag. Every finished recalculation
 * raises CalculoRealizado through the parent.
 */
using brinoria.articulo;
using static brinoria.articulo.Articulo;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using gardenix.gaped.Visual.Forms;

namespace gardenix.gaped.Negocio.Clases
{
   sealed class ActualizaEstadosVentaSeleccion
   {
      #region Events

      public delegate void CalculoRealizadoHandler(object sender, EventArgs e);

      public event CalculoRealizadoHandler CalculoRealizado;

      internal void LanzarEvento_CalculoRealizado()
      {
         // EventArgs is passed as null, so handlers must not read e; the sender is this selection
         // object, not the group that recalculated.
         CalculoRealizado?.Invoke(this, null);
      }

      #endregion
      private DataTable _datos;

      private DataTable _estados;

      /// <summary>
      /// Assigned once, at the end of FormatearDatos; GetSeleccionados and GetNoSeleccionados walk
      /// it in group order.
      /// </summary>
      public List<GrupoDeLineasPorArticulo> _Items { get; set; }

      /// <summary>
      /// Loaded on first use by GetAlmacenes and then shared by every group.
      /// </summary>
      private Dictionary<string, string> _dicAlmacenes;

      /// <summary>
      /// Appended after "1=1 " in DataTable.Select, so a non-empty value must start with a
      /// connector such as AND; an empty value keeps every row.
      /// </summary>
      private string _filtroEstados = string.Empty;

      private bool _incluirSinEstado = true;

      private ActualizaEstadosVentaSeleccion()
      {
      }

      public ActualizaEstadosVentaSeleccion(DataTable datos, DataTable estados, string filtroEstados, bool incluirSinEstado)
      {
         // A null or empty datos table is rejected because there is nothing to group; an empty
         // estados table is accepted and every line then falls back to the blank default row.
         if (datos == null || datos.Rows.Count == 0)
         {
            throw new NotSupportedException("No hay datos para seleccionar");
         }

         this._datos = datos;
         this._estados = estados ?? throw new NotSupportedException("No se han recibido datos de estados");
         this._filtroEstados = filtroEstados;
         this._incluirSinEstado = incluirSinEstado;



         // All filtering, grouping and stock reading happen here, inside the constructor.
         FormatearDatos();
      }

      private void FormatearDatos()
      {
         // The column must be added before NewRow below, so that defaultRow also has a relacion
         // field to read.
         this._datos.Columns.Add(new DataColumn("relacion", typeof(string)));

         // This row is detached and all its fields are DBNull, so Field<string> yields null; a
         // line with no match in _estados ends up with a blank estado and a blank relacion.
         DataRow defaultRow = this._datos.NewRow();

         foreach (DataRow row in this._datos.AsEnumerable().Cast<DataRow>())
         {
            string empresa = Convert.ToString(row["empresa"]);
            string documento = Convert.ToString(row["documento"]);
            string serie = Convert.ToString(row["letra"]);
            int linea = Convert.ToInt32(row["linia"]);

            // Matches on empresa, document number, letra and line number with a linear scan of
            // _estados for each line; if there are duplicates, the first match wins.
            DataRow rowEstado = this._estados.AsEnumerable().Cast<DataRow>().Where(e => (e.Field<string>("Empresa") == empresa)
                                                        && (e.Field<string>("numero") == documento)
                                                        && (e.Field<string>("letra") == serie)
                                                        && (e.Field<int>("linia") == linea)).DefaultIfEmpty(defaultRow).First();

            row["estado"] = rowEstado.Field<string>("estado");
            row["relacion"] = rowEstado.Field<string>("relacion");
         }

         // Keeps only lines with no relacion. Example: estado PP with a blank relacion is kept, DI
         // with a relacion is dropped, and a blank estado is kept only when _incluirSinEstado is
         // true.
         this._datos = ExtensionesListados.__CopyToDataTable(this._datos.AsEnumerable().Cast<DataRow>().Where(row =>
                                                     string.IsNullOrWhiteSpace(row.Field<string>("relacion")) &&
                                                     (
                                                        row.Field<string>("estado") == "PP" ||
                                                        row.Field<string>("estado") == "DI" ||
                                                        _incluirSinEstado && string.IsNullOrWhiteSpace(row.Field<string>("estado"))
                                                     )).ToList());

         // A second pass applies the caller's filter; the "1=1 " prefix keeps the expression valid
         // when the filter is empty.
         this._datos = ExtensionesListados.__CopyToDataTable(this._datos.Select("1=1 " + this._filtroEstados).ToList());

         // Every group receives the same cached warehouse dictionary, and each group queries stock
         // once per warehouse while it is being built.
         this._Items = (from r in this._datos.AsEnumerable().Cast<DataRow>()
                        group r by new
                        {
                           Articulo = Convert.ToString(r.Field<string>("articulo")),
                           Nombre = Convert.ToString(r.Field<string>("nombre_articulo")),
                           Talla = Convert.ToString(r.Field<string>("talla")),
                           Color = Convert.ToString(r.Field<string>("color"))
                        } into art
                        select new GrupoDeLineasPorArticulo(this, art.Key.Articulo, art.Key.Nombre, art.Key.Talla, art.Key.Color, art.ToList(), GetAlmacenes())).ToList();
      }

      public Dictionary<string, string> GetAlmacenes()
      {
         // Later calls return the same instance, so all groups see the same warehouse keys.
         if (_dicAlmacenes == null)
         {
            _dicAlmacenes = brinoria.articulo.Almacen.ObtenerTodosLosAlmacenes();
         }

         return this._dicAlmacenes;
      }

      public bool _Show()
      {
         frmActualizacionEstadosManual frmActualizacionEstadosManual = new frmActualizacionEstadosManual
         {
            Negocio = this
         };
         // Any dialog result other than Cancel counts as accepted.
         if (frmActualizacionEstadosManual.ShowDialog() == DialogResult.Cancel)
         {
            return false;
         }

         return true;
      }

      public DataTable GetSeleccionados()
      {
         List<DataRow> rows = new List<DataRow>();
         this._Items.ForEach(g => rows.AddRange(g.ObtenerSeleccionados()));

         // CopyToDataTable throws on an empty sequence, so null is returned when no rows were
         // collected, and callers must check for it.
         if (rows.Count > 0)
         {
            return rows.CopyToDataTable();
         }

         return null;
      }

      public DataTable GetNoSeleccionados()
      {
         List<DataRow> rows = new List<DataRow>();
         this._Items.ForEach(g => rows.AddRange(g.ObtenerNoSeleccionados()));

         if (rows.Count > 0)
         {
            return rows.CopyToDataTable();
         }

         return null;
      }
   }

   /// <summary>
   /// Holds the lines of one article, size and colour, each warehouse's stock at start, and the
   /// stock left after marked lines have consumed it.
   /// </summary>
   internal sealed class GrupoDeLineasPorArticulo
   {
      #region PropiedadesExt

      private readonly ActualizaEstadosVentaSeleccion _parent;

      public string Articulo { get; set; }

      public string Nombre { get; set; }

      public string Talla { get; set; }

      public string Color { get; set; }

      #endregion

      private Dictionary<string, string> _almacenes = new Dictionary<string, string>();

      /// <summary>
      /// Snapshot read once at construction; it is never changed afterwards.
      /// </summary>
      private Dictionary<string, decimal> _stockOriginal = new Dictionary<string, decimal>();

      /// <summary>
      /// Working copy that CalcularEstados resets from _stockOriginal at the start of every pass.
      /// </summary>
      private Dictionary<string, decimal> _stock = new Dictionary<string, decimal>();

      private List<GrupoDeLineasPorArticuloItem> _Items;

      public GrupoDeLineasPorArticulo(ActualizaEstadosVentaSeleccion parent, string codigoArticulo, string nombre, string talla, string color, List<DataRow> rows, Dictionary<string, string> almacenes)
      {
         this._parent = parent;
         this.Articulo = codigoArticulo;
         this.Nombre = nombre;
         this.Talla = talla;
         this.Color = color;
         this._almacenes = almacenes;

         // Order matters: CalcularEstados indexes _stockOriginal by warehouse and walks _Items, so
         // both must be filled first.
         InicializarStocs();
         InicializarItems(rows);

         foreach (string codigoAlmacen in this._almacenes.Keys)
         {
            CalcularEstados(codigoAlmacen);
         }
      }

      private void InicializarStocs()
      {
         using (brinoria.articulo.Articulo articulo = new brinoria.articulo.Articulo(this.Articulo, this.Talla, this.Color))
         {

            // The global wl_OptmStock variable selects the Stocks2 calculation; otherwise Stocks
            // is used.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_OptmStock")))
            {
               articulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
            }
            else
            {
               articulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;
            }

            articulo._Stock._Talla = this.Talla;
            articulo._Stock._Color = this.Color;
            // Stock is read as of today, per warehouse, for this size and colour.
            articulo._Stock._Fecha = DateTime.Today;

            foreach (string codigoAlmacen in this._almacenes.Keys)
            {
               articulo._Stock._Almacen = codigoAlmacen;
               articulo._Stock._GetStock();

               // The same quantity seeds both the fixed snapshot and the working copy.
               this._stockOriginal.Add(codigoAlmacen, articulo._Stock._Total_Existencias);
               this._stock.Add(codigoAlmacen, articulo._Stock._Total_Existencias);
            }
         }
      }

      public decimal GetStockOriginal(string codigoAlmacen)
      {
         if (this._stockOriginal.ContainsKey(codigoAlmacen))
         {
            return this._stockOriginal[codigoAlmacen];
         }

         // A warehouse that was not loaded yields 0 instead of throwing.
         return 0;
      }
      public decimal GetStock(string codigoAlmacen)
      {
         if (this._stock.ContainsKey(codigoAlmacen))
         {
            return this._stock[codigoAlmacen];
         }

         return 0;
      }

      private void InicializarItems(List<DataRow> rows)
      {
         this._Items = new List<GrupoDeLineasPorArticuloItem>();

         rows.ForEach(r => _Items.Add(new GrupoDeLineasPorArticuloItem(this, r)));
      }

      public List<GrupoDeLineasPorArticuloItem> GetItems()
      {
         return this._Items;
      }

      public List<GrupoDeLineasPorArticuloItem> GetItemsByAlmacen(string almacen)
      {
         // Lines whose Almacen is not among the loaded warehouse keys are never reached by the
         // constructor's recalculation loop.
         return this._Items.Where(i => i.Almacen == almacen).ToList();
      }


      public List<DataRow> ObtenerSeleccionados()
      {
         List<DataRow> Rows = new List<DataRow>();

         // Returns an empty list, never null, when no line is marked.
         List<GrupoDeLineasPorArticuloItem> seleccionados = this._Items.Where(i => i.Seleccionar).ToList();
         if (seleccionados.Any())
         {
            Rows = seleccionados.Select(s => s.GetRow()).ToList();
         }

         return Rows;
      }

      public List<DataRow> ObtenerNoSeleccionados()
      {
         List<DataRow> Rows = new List<DataRow>();

         List<GrupoDeLineasPorArticuloItem> seleccionados = this._Items.Where(i => !i.Seleccionar).ToList();
         if (seleccionados.Any())
         {
            Rows = seleccionados.Select(s => s.GetRow()).ToList();
         }

         return Rows;
      }

      public void MarcarDesmarcar(bool nuevoEstado, string codigoAlmacen)
      {
         // Sets the flag on every line of this warehouse, then recalculates once with that same
         // list; other warehouses are left untouched.
         List<GrupoDeLineasPorArticuloItem> lineas = GetItemsByAlmacen(codigoAlmacen);
         lineas.ForEach(linea => linea.CambiarSeleccionadoA(nuevoEstado));
         CalcularEstados(codigoAlmacen, lineas);
      }

      public Dictionary<string, decimal> ObtenerAlmacenesConStock()
      {
         // Returns the internal dictionary itself, holding every loaded warehouse, including those
         // at zero; changes made through it alter GetStockOriginal and later passes.
         return this._stockOriginal;
      }

      /// <summary>
      /// Guards against re-entry while a pass is running.
      /// </summary>
      bool _calculando;

      public void CalcularEstados(string codigoAlmacen, IEnumerable<GrupoDeLineasPorArticuloItem> lineas = null)
      {
         // Re-entrant calls and blank warehouse codes return without raising CalculoRealizado.
         if (this._calculando || string.IsNullOrWhiteSpace(codigoAlmacen))
         {
            return;
         }

         if (lineas == null)
         {
            lineas = GetItemsByAlmacen(codigoAlmacen);
         }

         this._calculando = true;

         // codigoAlmacen must be a key loaded by InicializarStocs, or the indexer throws; each
         // pass restarts from the full snapshot.
         this._stock[codigoAlmacen] = this._stockOriginal[codigoAlmacen];

         // Lines are processed in list order, so earlier marked lines take stock first. Example:
         // if the original stock is 5 and the first marked line's ConsumirStock returns -2, the
         // next line is shown Stock 0 while _stock holds -2.
         foreach (GrupoDeLineasPorArticuloItem linea in lineas)
         {
            // The line sees the remaining stock clamped at zero; the unclamped value is kept for
            // the next consumption.
            linea.Stock = Math.Max(this._stock[codigoAlmacen], 0);
            linea.CalcularEstado();

            if (linea.Seleccionar)
            {
               this._stock[codigoAlmacen] = linea.ConsumirStock(this._stock[codigoAlmacen]);
            }
         }

         this._calculando = false;
         Trace.WriteLineIf(Debugger.IsAttached, string.Format("Calculando almacen {0} para {1} lineas", 
                           codigoAlmacen, lineas.Count()));

         // Raised after every completed pass, including the passes run from this group's
         // constructor, before the parent has assigned _Items.
         this._parent.LanzarEvento_CalculoRealizado();
      }
   }

}
