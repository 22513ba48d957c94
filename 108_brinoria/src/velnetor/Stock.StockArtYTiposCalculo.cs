/*
 * StockArt works out the stock figures for one article in one warehouse, size and colour. It
 * points a Stock engine at that single key by setting each min/max range pair to the same value,
 * runs the engine, and copies each total from the one-row tables it returns into public decimal
 * fields. The calculation kind picks the path: the series and model kinds read only existences,
 * available and virtual stock, Lotes sums the batch table directly, and every other kind reads the
 * full set of movement totals. When optimisation is on, a repeat call within a set number of
 * milliseconds can reuse the previous figures. _Clear, _Clonar and _FiltrarDetalleStock reset,
 * copy or query the stored results.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using brinoria.@global;
using brinoria.db;
using brinoria.articulo;
using brinoria.empresa;

namespace velnetor
{
    public partial class Stock:brinoria.interficies.IStock
    {
        /// <summary>
        /// The values are numbered explicitly, so inserting a member does not shift the numbers
        /// already in use. StockArt._GetStock sends Series, SeriesAgrupado, Modelos and
        /// ModelosAgrupado down one branch and Lotes down another. Every other value, including
        /// Stocks, Stocks2, Peso, Cajas, Recalculo and CosteUltimo, takes the full default path.
        /// </summary>
        public enum TipoCalculo
        {
            /// <summary>
            /// Stocks: Devuelve una tabla en la cual contendrá el stock general, de cajas , de lotes.
            /// </summary>
            Stocks = 0,
            /// <summary>
            /// Stocks2: Devuelve una tabla en la cual NO contendrá el stock de cajas , de lotes.
            /// </summary>
            Stocks2 = 1,
            Peso = 2,
            Cajas = 3,
            Recalculo = 4,
            /// <summary>
            /// Devuelve una tabla en la cual contendrá el dsestock por series.
            /// </summary>
            Series = 5,
            /// <summary>
            /// In StockArt._GetStock this kind takes the existences figure from StockLotes, which
            /// queries the batch table directly, and not from the engine's existences table.
            /// </summary>
            Lotes = 6,
            /// <summary>
            /// Devuelve una tabla en la cual contendrá el dsestock por series agrupado por artículos.
            /// </summary>
            SeriesAgrupado = 7,
            /// <summary>
            /// Devuelve una tabla en la cual contendrá el desestock por movimientos - Estructura Estadístico Anual por Modelos (Movimientos + Series + Stock)
            /// </summary>
            Modelos = 8,
            /// <summary>
            /// Devuelve una tabla en la cual contendrá el desestock por movimientos - Estructura Estadístico Anual por Modelos (Movimientos + Stock) 
            /// </summary>
            ModelosAgrupado = 9,
            // Written from its callers in 078 (ActualizacionCostesEspecificos.cs): the last-cost kind,
            // which those callers keep instead of forcing Stocks.
            CosteUltimo = 10

        }
        /// <summary>
        /// These members have no explicit values, so they are numbered from 0 in declaration order.
        /// Inserting or reordering a member changes the number of every member after it.
        /// </summary>
        public enum TipoValoracion
        {
            IncluyendoDepositos,
            DepositosVenta,
            SinDepositos,
            DepositosCompra,
            ExistenciasDepositosCompra,
            ExistenciasDepositosVenta,
            SoloDepositos,
            ConDepositosCompra, 
            ConDepositosVenta
        }

    }

    /// <summary>
    /// One instance holds the selection key, the engine and the last results for a single article.
    /// Each full _GetStock call overwrites all of the result fields.
    /// </summary>
    public class StockArt
    {
        /// <summary>
        /// Within this file only GetCalculatedStockArt sets this field. _Clonar does not list it,
        /// so a clone starts with Guid.Empty.
        /// </summary>
        public Guid _Guid;
        /// <summary>
        /// _GetStock uses the warehouse, article, size and colour below as both the minimum and the
        /// maximum of the engine's ranges, so each range narrows to one value.
        /// </summary>
        public string _Almacen = "";
        public string _Articulo = "";
        public string _Talla = "";
        public string _Color = "";
        /// <summary>
        /// The constructors set this from the kind held by the freshly created Stock engine. Field
        /// initialisers run before a constructor body, so Stock already exists at that point.
        /// </summary>
        public Stock.TipoCalculo _TipoCalculo;
        public Stock Stock = new Stock();
        /// <summary>
        /// When this is true, _GetStock can return early and keep the previous figures. The window
        /// is _MilisegundosConsultas. With the default 1000 ms and a last query at 10:00:00.000, a
        /// call at 10:00:00.600 returns early and a call at 10:00:01.200 queries again.
        /// </summary>
        public bool _OptimizarConsultas = false;
        public DataTable _dtDetallStock = new DataTable();        
        public int _MilisegundosConsultas = 1000;
        /// <summary>
        /// Every _GetStock call copies this value into Stock._CalcularCostes before the engine
        /// runs.
        /// </summary>
        public bool _CalcularCostes = true;
        private bool _bFiltrar_Delegacion = true;

        /// <summary>
        /// This is the time of the last real query, taken from Stock._HoraConsulta. While it is
        /// null the early-return check cannot pass, so the next _GetStock always queries. _Clear
        /// sets it back to null.
        /// </summary>
        DateTime? _tHoraConsulta;

        public DateTime? _HoraConsulta
        {
            get { return _tHoraConsulta; }
        }

        /// <summary>
        /// This date is handed to Stock._Fecha unchanged, and null is allowed.
        /// </summary>
        public DateTime? _Fecha = null;
        /// <summary>
        /// A full _GetStock resets every total to zero first. A total is then filled only when its
        /// engine query returns exactly one row, so a result with zero rows or several rows leaves
        /// it at 0.
        /// </summary>
        public decimal _Total_Inicial = 0;
        public decimal _Total_Entradas = 0;
        public decimal _Total_Entradas_Traspasadas = 0;
        public decimal _Total_Salidas = 0;
        public decimal _Total_Salidas_Traspasadas = 0;
        public decimal _Total_Regularizaciones = 0;
        public decimal _Total_Depositos_Ventas = 0;
        public decimal _Total_Depositos_Compras = 0;
        public decimal _Total_Existencias = 0;
        public decimal _Total_Devoluciones_Prov = 0;
        public decimal _Total_Pedidos_Venta = 0;
        public decimal _Total_Pedidos_Compra = 0;
        public decimal _Total_Salida_Prod = 0;
        public decimal _Total_Entrada_Prod = 0;
        public decimal _Total_Salida_Trans = 0;
        public decimal _Total_Entrada_Trans = 0;
        public decimal _Total_En_Produccion = 0;
        public decimal _Total_Pendiente_Produccion = 0;
        public decimal _Total_En_Transformacion = 0;
        public decimal _Total_Pendiente_Transformacion = 0;
        public decimal _Total_Previsto_Transformacion = 0;
        public decimal _Total_Disponible = 0;
        public decimal _Total_Virtual = 0;
        /// <summary>
        /// The default path fills both average-price fields from the inbound row. The series and
        /// model path fills them from the existences row instead.
        /// </summary>
        public decimal _Total_PmCompra = 0;
        public decimal _Total_PmStock = 0;
        /// <summary>
        /// This field is filled only on the series and model path of _GetStock and stays 0 on every
        /// other path.
        /// </summary>
        public decimal _Total_Coste_Ultimo = 0;

        public bool _Filtrar_Delegacion
        {
            get
            {
                return _bFiltrar_Delegacion;
            }

            set
            {
                _bFiltrar_Delegacion = value;
            }
        }

        #region constructores
        public StockArt()
        {
            _TipoCalculo = Stock._TipoCalculo;
        }
        /// <summary>
        /// Use this constructor to turn on the early-return window. A call such as new
        /// StockArt(true) binds here, because a bool cannot convert to the DateTime? first
        /// parameter of the other constructor.
        /// </summary>
        public StockArt(bool optimizarconsultas, int milisegundosconsultas=1000)
        {
            _OptimizarConsultas = optimizarconsultas;
            _MilisegundosConsultas = milisegundosconsultas;
            _TipoCalculo = Stock._TipoCalculo;
        }
        /// <summary>
        /// A call with no arguments binds to the parameterless constructor and not to this one,
        /// because overload resolution prefers the candidate that needs no default arguments. Size
        /// and colour are kept only when the global wl_color variable converts to true; otherwise
        /// they stay empty.
        /// </summary>
        public StockArt(DateTime? tdFecha = null, string tcAlmacen = "", string tcArticulo = "", string tcTalla = "", string tcColor = "")
        {
            _Fecha = tdFecha;
            _Almacen = tcAlmacen;
            _Articulo = tcArticulo;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                _Talla = tcTalla;
                _Color = tcColor;
            }
            _TipoCalculo = Stock._TipoCalculo;
        }
        #endregion

        /// <summary>
        /// Stock de lotes del artículo, almacén, talla y color
        /// </summary>
        /// <returns></returns>
        private decimal StockLotes()            
        {           
            decimal ltResultado = 0;
            string TSQL = string.Empty;
            DataTable DT = new DataTable();
            // StockLotes sums batch units for one article, size and colour. An empty or whitespace
            // warehouse means the sum covers all warehouses, and the result adds up the grouped
            // rows of every warehouse. It returns 0 when the query fails
            // or finds no rows.
            string lcCondicion = EW_GLOBAL._Consolida("EMPRESA", true, false);
            string lcSQL = "SELECT articulo,almacen,talla,color, sum(unidades) as unidades " +
                           "FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") +
                           "  WHERE " + lcCondicion +
                           " AND ARTICULO  = " + DB.SQLString(_Articulo);
            // An empty or whitespace warehouse adds no warehouse filter, which widens the query to
            // every warehouse.
            if (!string.IsNullOrWhiteSpace(_Almacen))
            {
                lcSQL = lcSQL + " AND ALMACEN = " + DB.SQLString(_Almacen);
            }
            // Size and colour are always filtered, even when they are empty, so only rows whose
            // size and colour equal these exact values are counted.
            lcSQL = lcSQL + " AND TALLA = " + DB.SQLString(_Talla) +
                               " AND COLOR = " + DB.SQLString(_Color) +
                               " GROUP BY articulo, almacen, talla, color";

            // If SQLExec returns false, the loop is skipped and the method returns 0.
            if (DB.SQLExec(lcSQL, ref DT) && DT.Rows.Count > 0)
            {
                // Warehouse groups are added together. For example, 5 units in one warehouse and 3
                // in another return 8.
                foreach (DataRow row in DT.Rows) ltResultado += Convert.ToDecimal(row["UNIDADES"]);
            }
            return ltResultado;
        }

        /// <summary>
        /// This method narrows the engine to one key, runs it, and copies the results into the
        /// total fields. The selected calculation kind decides which totals are read.
        /// </summary>
        public void _GetStock()
        {
            Stock._Fecha = _Fecha;
            Stock._Almacen_Min = _Almacen;
            Stock._Almacen_Max = _Almacen;
            Stock._Articulo_Min = _Articulo;
            Stock._Articulo_Max = _Articulo;
            // Brand, family and subfamily ranges are reset to empty strings on every call, so any
            // values left on the engine from earlier use are discarded.
            Stock._Marca_Min = "";
            Stock._Marca_Max = "";
            Stock._Familia_Min = "";
            Stock._Familia_Max = "";
            Stock._Subfamilia_Min = "";
            Stock._Subfamilia_Max = "";
            Stock._Talla_Min = _Talla;
            Stock._Talla_Max = _Talla;
            Stock._Color_Min = _Color;
            Stock._Color_Max = _Color;
            Stock._CalcularCostes = _CalcularCostes;
            // Early return needs all four conditions: optimisation on, _HiHaCanvis returning
            // false, the engine's kind already equal to the requested kind, and an earlier query
            // time recorded.
            if (_OptimizarConsultas && !Stock._HiHaCanvis() && Stock._TipoCalculo == _TipoCalculo && _tHoraConsulta != null)
            {
                // AddMilliseconds moves the last query time forward by the window, and the cached
                // figures are kept only while that moment is still in the future.
                if (_tHoraConsulta.Value.AddMilliseconds(_MilisegundosConsultas) > DateTime.Now)
                {
                    return;
                }
            }

            // The kind is assigned only after the check above, because that check compares the
            // engine's previous kind with the requested one. Assigning it earlier would make the
            // comparison always true.
            Stock._TipoCalculo = _TipoCalculo;
            Stock._GetStock();
            _tHoraConsulta = Stock._HoraConsulta;
            _dtDetallStock = Stock._dtDetallStock;

            DataTable DT = new DataTable();
            _Total_Inicial = 0;
            _Total_Entradas = 0;
            _Total_Entradas_Traspasadas = 0;
            _Total_Salidas = 0;
            _Total_Salidas_Traspasadas = 0;
            _Total_Regularizaciones = 0;
            _Total_Depositos_Ventas = 0;
            _Total_Depositos_Compras = 0;
            _Total_Devoluciones_Prov = 0;
            _Total_Pedidos_Venta = 0;
            _Total_Pedidos_Compra = 0;
            _Total_Salida_Prod = 0;
            _Total_Entrada_Prod = 0;
            _Total_Entrada_Trans = 0;
            _Total_Salida_Trans = 0;
            _Total_En_Produccion = 0;
            _Total_Pendiente_Produccion = 0;
            _Total_En_Transformacion = 0;
            _Total_Pendiente_Transformacion = 0;
            _Total_Previsto_Transformacion = 0;
            _Total_Existencias = 0;
            _Total_Disponible = 0;
            _Total_Virtual = 0;
            _Total_PmCompra = 0;
            _Total_PmStock = 0;
            _Total_Coste_Ultimo = 0;
            // All totals are zero at this point, so any branch that returns early leaves the
            // totals it does not read at 0.
            switch (_TipoCalculo)
            {
                case Stock.TipoCalculo.Series:
                case Stock.TipoCalculo.SeriesAgrupado:
                case Stock.TipoCalculo.Modelos:
                case Stock.TipoCalculo.ModelosAgrupado:
                    DT = Stock._Existencias();
                    // The existences row also carries the average prices and the last cost, so on
                    // this path the existences row is the only source of those figures.
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Existencias = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                        _Total_PmCompra = Convert.ToDecimal(DT.Rows[0]["PMCOMPRA"]);
                        _Total_PmStock = Convert.ToDecimal(DT.Rows[0]["PMSTOCK"]);
                        _Total_Coste_Ultimo = Convert.ToDecimal(DT.Rows[0]["COST_ULT"]);
                    }
    
                    DT = Stock._Disponible(false, false, false, false);
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Disponible = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }

                    DT = Stock._Virtual();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Virtual = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    // On this path the inbound, outbound, order, production and transformation
                    // totals stay 0.
                    return;                   
                // Stock._GetStock has already run above for this kind, but only the batch sum from
                // StockLotes is kept. _Total_Disponible and _Total_Virtual stay 0.
                case Stock.TipoCalculo.Lotes: 
                    _Total_Existencias = StockLotes();
                    return; 
                default:

                    // The default path reads each movement query in turn, and each one fills its
                    // own total independently of the others.
                    DT = Stock._Inicial();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Inicial = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Entradas();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Entradas = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                        // Here the average prices come from the inbound row. The existences query
                        // further down reads only TOTAL, so these values are kept.
                        _Total_PmCompra = Convert.ToDecimal(DT.Rows[0]["PMCOMPRA"]);
                        _Total_PmStock = Convert.ToDecimal(DT.Rows[0]["PMSTOCK"]);
                    }
                    DT = Stock._Entradas_Traspasadas();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Entradas_Traspasadas = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Salidas();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Salidas = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Salidas_Traspasadas();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Salidas_Traspasadas = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Regularizaciones();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Regularizaciones = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Depositos_Ventas();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Depositos_Ventas = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Depositos_Compras();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Depositos_Compras = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Devoluciones_Prov();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Devoluciones_Prov = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Pedidos_Venta();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Pedidos_Venta = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Pedidos_Compra();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Pedidos_Compra = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }

                    DT = Stock._Salida_Prod();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Salida_Prod = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Entrada_Prod();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Entrada_Prod = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Salida_Trans();
                    if (DT.Rows.Count == 1) 
                    {
                        _Total_Salida_Trans = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Entrada_Trans();
                    if (DT.Rows.Count == 1) 
                    {
                        _Total_Entrada_Trans = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }

                    DT = Stock._En_Produccio();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_En_Produccion = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Pendent_Produccio();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Pendiente_Produccion = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    } 
                    DT = Stock._En_Transformacion();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_En_Transformacion = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    } 
                    DT = Stock._Pendent_Transformacion();                    
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Pendiente_Transformacion = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Previsto_Transformacion();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Previsto_Transformacion = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }

                    // Only TOTAL is read from this row, so on this path _Total_Coste_Ultimo stays
                    // 0.
                    DT = Stock._Existencias();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Existencias = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    DT = Stock._Disponible(false, false, false, false);
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Disponible = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }

                    DT = Stock._Virtual();
                    if (DT.Rows.Count == 1)
                    {
                        _Total_Virtual = Convert.ToDecimal(DT.Rows[0]["TOTAL"]);
                    }
                    break;
            }
        }

        /// <summary>
        /// The article comes from the argument and not from _Articulo, while the warehouse comes
        /// from this instance. The work is delegated to Articulo._StockAlmacenMinimoMaximo.
        /// </summary>
        public DataTable _getStockAlmacenMM(string tcArticulo)
        {
            DataTable DT = new DataTable();
            Articulo ArtWms = new Articulo(tcArticulo);
            return ArtWms._StockAlmacenMinimoMaximo(_Almacen);

        }

        /// <summary>
        /// Clearing the query time means the next _GetStock always queries, whatever the
        /// optimisation settings. The detail table keeps its columns, and only its rows are
        /// removed.
        /// </summary>
        public void _Clear()
        {
            _tHoraConsulta = null;
            _dtDetallStock.Clear();
            _Total_Inicial = 0;
            _Total_Entradas = 0;
            _Total_Entradas_Traspasadas = 0;
            _Total_Salidas = 0;
            _Total_Salidas_Traspasadas = 0;
            _Total_Regularizaciones = 0;
            _Total_Depositos_Ventas = 0;
            _Total_Depositos_Compras = 0;
            _Total_Devoluciones_Prov = 0;
            _Total_Pedidos_Venta = 0;
            _Total_Pedidos_Compra = 0;
            _Total_Salida_Prod = 0;
            _Total_Entrada_Prod = 0;
            _Total_Salida_Trans = 0;
            _Total_Entrada_Trans = 0;
            _Total_En_Produccion = 0;
            _Total_Pendiente_Produccion = 0;
            _Total_En_Transformacion = 0;
            _Total_Pendiente_Transformacion = 0;
            _Total_Previsto_Transformacion = 0;
            _Total_Existencias = 0;
            _Total_Disponible = 0;
            _Total_Virtual = 0;
            _Total_PmCompra = 0;
            _Total_PmStock = 0;
            _Total_Coste_Ultimo = 0;
        }

        /// <summary>
        /// The clone is built with the parameterless constructor, and then the initializer assigns
        /// the listed fields. The initializer's _TipoCalculo replaces the one the constructor took
        /// from the new engine. The engine is cloned through Stock._Clonar, and the detail table is
        /// duplicated with DataTable.Copy, so filtering or clearing the clone leaves the original's
        /// rows alone. Fields that are not listed keep their declared defaults in the clone: _Guid
        /// is Guid.Empty, _Total_Coste_Ultimo is 0, _OptimizarConsultas is false,
        /// _MilisegundosConsultas is 1000, and _CalcularCostes and _Filtrar_Delegacion are true.
        /// </summary>
        public virtual StockArt _Clonar()
        {
            return new StockArt
            {
                Stock = (velnetor.Stock)Stock._Clonar(),
                _Almacen = _Almacen,
                _Articulo = _Articulo,
                _Color = _Color,
                _dtDetallStock = _dtDetallStock.Copy(),
                _Fecha = _Fecha,
                _Talla = _Talla,
                _tHoraConsulta = _tHoraConsulta,
                _TipoCalculo = _TipoCalculo,
                _Total_Depositos_Compras = _Total_Depositos_Compras,
                _Total_Depositos_Ventas = _Total_Depositos_Ventas,
                _Total_Devoluciones_Prov = _Total_Devoluciones_Prov,
                _Total_Disponible = _Total_Disponible,
                _Total_En_Produccion = _Total_En_Produccion,
                _Total_En_Transformacion = _Total_En_Transformacion,
                _Total_Entrada_Prod = _Total_Entrada_Prod,
                _Total_Entradas = _Total_Entradas,
                _Total_Entradas_Traspasadas = _Total_Entradas_Traspasadas,
                _Total_Existencias = _Total_Existencias,
                _Total_Inicial = _Total_Inicial,
                _Total_Pedidos_Compra = _Total_Pedidos_Compra,
                _Total_Pedidos_Venta = _Total_Pedidos_Venta,
                _Total_Pendiente_Produccion = _Total_Pendiente_Produccion,
                _Total_Pendiente_Transformacion = _Total_Pendiente_Transformacion,
                _Total_Previsto_Transformacion = _Total_Previsto_Transformacion,
                _Total_PmCompra=_Total_PmCompra,
                _Total_PmStock=_Total_PmStock,
                _Total_Regularizaciones = _Total_Regularizaciones,
                _Total_Salida_Prod = _Total_Salida_Prod,
                _Total_Salida_Trans = _Total_Salida_Trans,
                _Total_Entrada_Trans = _Total_Entrada_Trans,
                _Total_Salidas = _Total_Salidas,
                _Total_Salidas_Traspasadas = _Total_Salidas_Traspasadas,
                _Total_Virtual = _Total_Virtual
            };
        }

        /// <summary>
        /// The filter uses DataView RowFilter expression syntax and the order uses Sort syntax.
        /// Empty strings return every current row in stored order, and CurrentRows leaves out
        /// deleted rows.
        /// </summary>
        public DataTable  _FiltrarDetalleStock(string tcFiltro="",string tcOrder="",string[] aSelectedColumns=null)
        {
            DataTable dtReturn;
            DataView dw = new DataView(this._dtDetallStock, tcFiltro, tcOrder, DataViewRowState.CurrentRows);
            // With a column list, ToTable keeps only those columns, in the given order, and does
            // not remove duplicate rows because distinct is false. An unknown column name throws.
            if (aSelectedColumns != null && aSelectedColumns.Length > 0)
            {
                dtReturn = dw.ToTable(false, aSelectedColumns);
                

            }
            else
            {
                dtReturn = dw.ToTable();
            }
            

            // The returned table is a new DataTable, so changing it does not change
            // _dtDetallStock.
            return dtReturn;
        }

        /// <summary>
        /// The initializer runs after the constructor body, so teTipoCalculo replaces the kind the
        /// constructor took from the engine. _OptimizarConsultas is false and no query time is
        /// recorded yet, so the _GetStock call always queries.
        /// </summary>
        public static StockArt GetCalculatedStockArt(Guid toGuid, DateTime? tdFecha, string tcAlmacen, string tcArticulo, string tcTalla, string tcColor, Stock.TipoCalculo teTipoCalculo)
        {
            StockArt SA = new StockArt(tdFecha, tcAlmacen, tcArticulo, tcTalla, tcColor) { _Guid = toGuid, _TipoCalculo = teTipoCalculo };
            SA._GetStock();
            return SA;
        }
    }
}
