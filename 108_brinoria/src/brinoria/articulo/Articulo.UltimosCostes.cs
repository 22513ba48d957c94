/*
 * Manages the rows of table Art_ultcos in database "Gestion" for one article as a grid, one
 * UltimoCoste per warehouse, size and color, with Clave as its key. The constructor builds the
 * columns through CrearEstructura and, when an article is given, filters the key on that article's
 * code. _Load first asks the data-access object to insert last-cost rows for the article, then
 * loads through the base class. _RecalcularPMPorTyCyAlmacen fills the two average-cost columns of
 * a row by briefly switching the shared Articulo to that row's size, color and calculation type,
 * then putting the old values back.
 */
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;

namespace brinoria.articulo
{
    public partial class Articulo
    {
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "se considera necesario y va acorde con los estandares utilizados en EW")]
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposable", Justification = "No se llama a liberar")]
        public class UltimosCostes : ewManteTRel<UltimosCostes.UltimoCoste, UltimosCostes.Clave>
        {
            /// <summary>
            /// True only while _Save is running base._Save, so other code can tell that a save is
            /// in progress.
            /// </summary>
            protected internal bool _lSaving;
            protected internal DataTable _dtUltimosCostesAnt;
            public IUltimosCostesDA _UltimosCostesDA;
            /// <summary>
            /// Never null once the constructor has run, because a missing article is replaced by a
            /// new Articulo.
            /// </summary>
            public Articulo _Articulo => _oArticulo;
            Articulo _oArticulo;

            /// <summary>
            /// Passes null for both, so the article is a new Articulo and the data-access object
            /// comes from the dependency container.
            /// </summary>
            [ExcludeFromCodeCoverage]
            public UltimosCostes() : this(null, null)
            {
            }

            [ExcludeFromCodeCoverage]
            public UltimosCostes(Articulo toArticulo) : this(toArticulo, null)
            {
            }

            public UltimosCostes(IUltimosCostesDA ultimosCostesDA) : this(null, ultimosCostesDA)
            {
            }

            /// <summary>
            /// The field and the article are assigned before CrearEstructura, which reads both. The
            /// base receives the argument exactly as passed, possibly null. Without an article, the
            /// article key keeps the empty value set by Clave.
            /// </summary>
            public UltimosCostes(Articulo toArticulo, IUltimosCostesDA ultimosCostesDA) : base(ultimosCostesDA)
            {
                _UltimosCostesDA = ultimosCostesDA;
                _oArticulo = toArticulo ?? new Articulo();
                CrearEstructura();

                if (toArticulo != null)
                {
                    _Claves._Articulo._Valor = toArticulo._Codigo;
                }
            }

            /// <summary>
            /// Empty, so cloning from another collection copies nothing into this one.
            /// </summary>
            public override void _Clonar(IManteTRel manteTRelOrigen)
            {
            }

            [ExcludeFromCodeCoverage]
            public override void _Load()
            {
                // When the check fails, nothing is loaded and the current rows are kept.
                if (DebeCargarUltimosCostes())
                {
                    CargarUltimosCostes();
                }
            }

            [ExcludeFromCodeCoverage]
            protected virtual bool DebeCargarUltimosCostes()
            {
                // A null or empty code short-circuits, so no existence check is made for it.
                return !string.IsNullOrEmpty(_oArticulo._Codigo) && Articulo._ExisteArticulo(_oArticulo._Codigo);
            }

            [ExcludeFromCodeCoverage]
            protected virtual void CargarUltimosCostes()
            {
                // Runs before base._Load, so any rows it writes for this code are included in the
                // load that follows.
                _UltimosCostesDA.InsertarUltimosCostes(_oArticulo._Codigo);
                base._Load();
            }

            [ExcludeFromCodeCoverage]
            public override bool _Save()
            {
                _lSaving = true;
                bool lSaved = base._Save();
                _lSaving = false;
                return lSaved;
            }

            [ExcludeFromCodeCoverage]
            public void _RecalcularPMPorTyCyAlmacen(UltimoCoste loUltimoCoste)
            {
                // When the article's flag is off, _PMStock and _PMCompra on the row stay as they
                // were.
                if (_Articulo._ActualizarPreciosMediosEnUltimosCostes)
                {
                    // The Articulo is shared, so its size, color and calculation type are saved
                    // first and restored last. Example: for a row with warehouse "01", size "M"
                    // and color "R", the article is set to M/R, both averages are computed for
                    // "01", and then the previous size, color and type return.
                    string tallaOriginal = _Articulo._Talla;
                    string colorOriginal = _Articulo._Color;
                    Stock.TipoCalculo tipoCalculo = _Articulo._Stock._TipoCalculo;

                    AsignarTallaYColorTemporal(loUltimoCoste);
                    AjustarTipoCalculoSiEsNecesario();

                    loUltimoCoste._PMStock = ObtenerCosteMedioStock(loUltimoCoste._Almacen);
                    loUltimoCoste._PMCompra = ObtenerCosteMedioCompra(loUltimoCoste._Almacen);

                    RestaurarTipoCalculo(tipoCalculo);
                    RestaurarTallaYColor(tallaOriginal, colorOriginal);
                }
            }

            [ExcludeFromCodeCoverage]
            protected virtual void AsignarTallaYColorTemporal(UltimoCoste loUltimoCoste)
            {
                _Articulo._Talla = loUltimoCoste._Talla;
                _Articulo._Color = loUltimoCoste._Color;
            }

            [ExcludeFromCodeCoverage]
            protected virtual void AjustarTipoCalculoSiEsNecesario()
            {
                // Lotes, Series, SeriesAgrupado and Stocks2 are all computed as Stocks. Any other
                // type is left as it is.
                if (_Articulo._Stock._TipoCalculo == Stock.TipoCalculo.Lotes ||
                    _Articulo._Stock._TipoCalculo == Stock.TipoCalculo.Series ||
                    _Articulo._Stock._TipoCalculo == Stock.TipoCalculo.SeriesAgrupado ||
                    _Articulo._Stock._TipoCalculo == Stock.TipoCalculo.Stocks2)
                {
                    _Articulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                }
            }

            [ExcludeFromCodeCoverage]
            protected virtual decimal ObtenerCosteMedioStock(string almacen)
            {
                return _Articulo._Coste_Medio_stock(almacen);
            }

            [ExcludeFromCodeCoverage]
            protected virtual decimal ObtenerCosteMedioCompra(string almacen)
            {
                return _Articulo._Coste_Medio_Compra(almacen);
            }

            [ExcludeFromCodeCoverage]
            protected virtual void RestaurarTipoCalculo(Stock.TipoCalculo tipoCalculoOriginal)
            {
                _Articulo._Stock._TipoCalculo = tipoCalculoOriginal;
            }

            [ExcludeFromCodeCoverage]
            protected virtual void RestaurarTallaYColor(string tallaOriginal, string colorOriginal)
            {
                _Articulo._Talla = tallaOriginal;
                _Articulo._Color = colorOriginal;
            }

            /// <summary>
            /// Crea la estructura de _UltimosCostes para que se cargue independientemente de Articulo
            /// </summary>
            private void CrearEstructura()
            {
                // The container is used only when the constructor was given no data-access object.
                if (_UltimosCostesDA == null)
                {
                    _UltimosCostesDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<IUltimosCostesDA>();
                }

                _DataBase = "Gestion";
                _Tabla = "Art_ultcos";
                _Condicion = "";

                // The article's currency mask formats all three numeric columns added below.
                ewMascara loMascaraCampo = _Articulo._DivisaMascaraImporte;

                _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Artículo", gridColumnsTypes.Texto, null);
                _AddCampoTRel("_Almacen", "Almacen", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Almacen", gridColumnsTypes.Texto, null);

                // Size and color columns are always added and updatable. The global variable only
                // decides whether they are visible, so rows keep these key fields either way.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    _AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Talla", gridColumnsTypes.Texto, null);
                    _AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Color", gridColumnsTypes.Texto, null);
                }
                else
                {
                    _AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Talla", gridColumnsTypes.Texto, null);
                    _AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Color", gridColumnsTypes.Texto, null);
                }

                // Added only if the physical table has the column. It is the only editable column
                // in this grid.
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Cost_Ult"))
                {
                    _AddCampoTRel("_Cost_Ult", "Cost_Ult", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Último coste", gridColumnsTypes.Número, loMascaraCampo);
                }

                // The empty field name leaves these two columns unbound to the table and not
                // updatable. Their values come from _RecalcularPMPorTyCyAlmacen.
                _AddCampoTRel("_PMStock", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "P.M. Stock", gridColumnsTypes.Número, loMascaraCampo);
                _AddCampoTRel("_PMCompra", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "P.M. Compra", gridColumnsTypes.Número, loMascaraCampo);
            }

            [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "se considera necesario y va acorde con los estandares utilizados en EW")]
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo { get; set; }

                public ClaveTRel _Almacen { get; set; }

                public ClaveTRel _Talla { get; set; }

                public ClaveTRel _Color { get; set; }

                public Clave()
                {
                    // Only the article key filters the load. Every value starts as an empty
                    // string.
                    _Almacen = new ClaveTRel { _EsFiltro = false };
                    _Articulo = new ClaveTRel { _EsFiltro = true };
                    _Talla = new ClaveTRel { _EsFiltro = false };
                    _Color = new ClaveTRel { _EsFiltro = false };
                    _Articulo._Valor = "";
                    _Almacen._Valor = "";
                    _Talla._Valor = "";
                    _Color._Valor = "";
                }
            }

            [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "se considera necesario y va acorde con los estandares utilizados en EW")]
            public class UltimoCoste : ILinTRel
            {
                public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }
                public string _Almacen { get { return _cAlmacen; } set { _cAlmacen = value; } }
                public string _NombreAlmacen { get { return _cNombreAlmacen; } set { _cNombreAlmacen = value; } }
                public string _Guid { get { return _cGuid; } set { _cGuid = value; } }
                public string _Talla { get { return _cTalla; } set { _cTalla = value; } }
                public string _NombreTalla { get { return _cNombreTalla; } set { _cNombreTalla = value; } }
                public string _Color { get { return _cColor; } set { _cColor = value; } }
                public string _NombreColor { get { return _cNombreColor; } set { _cNombreColor = value; } }
                public decimal _PMStock { get { return _dPMStock; } set { _dPMStock = value; } }
                public decimal _PMCompra { get { return _dPMCompra; } set { _dPMCompra = value; } }

                public decimal _Cost_Ult { get => Cost_Ult; set => Cost_Ult = value; }

                /// <summary>
                /// The setter casts, so a value of another type throws InvalidCastException, while
                /// null is accepted.
                /// </summary>
                public object _Parent { get => loParent; set => loParent = (Articulo.UltimosCostes)value; }

                private string _cArticulo = "", _cAlmacen = "", _cNombreAlmacen = "", _cGuid = "", _cTalla = "", _cNombreTalla = "", _cColor = "", _cNombreColor = "";

                private decimal _dPMStock, _dPMCompra;
                private Articulo.UltimosCostes loParent;
                private decimal Cost_Ult;

                public UltimoCoste()
                {
                }

                /// <summary>
                /// A row counts as filled once it has a warehouse. A warehouse that is null, empty
                /// or only whitespace leaves it unfilled.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Almacen);
                }
            }
        }
    }
}
