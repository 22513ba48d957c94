/*
 * Declares enumerations nested in Articulo, plus four helper classes for articles. ArtLot maps
 * rows of table ARTLOT in database LOTES, keyed by ARTICULO, through the ewMante field dictionary.
 * ReferenciaArticulo copies a supplier reference row into fields and computes two costs on demand.
 * The first is the cost in the reference's currency: price per unit, then cascaded discounts, plus
 * unit expense, rounded by that currency's mask. The second converts that cost to the company
 * currency. BuscarPorBarras only holds barcode lookup results, and ArticuloAlbaranes reports which
 * kind of stock movement in the current year will supply an article's last cost.
 */
using System;
using System.ComponentModel;
using System.Data;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;

namespace brinoria.articulo
{

    public partial class Articulo : ewMante, IArticulo, IGestionTipoIVA
    {
        // Constantes para las tablas relacionadas de esta clase
        public enum ManteTRels_Articulo
        {
            /// <summary>
            /// No member has an explicit value, so they count from 0 in the order written.
            /// Inserting or reordering a member renumbers every member after it.
            /// </summary>
            Idiomas,
            Imagenes,
            Precios,
            Referencias,
            Ofertas,
            Barras,
            StockMaxMinAlmacen,
            Escandallos,
            CamposAdicionales,
            TallasColores,
            UltimosCostes
        };

        // Constantes para el tipo de artículo
        public enum TipoArticulo
        {
            /// <summary>
            /// The values start at 1, so default(TipoArticulo), which is 0, is not a named member.
            /// </summary>
            [Description("Ventas y Compras")]
            VentasCompras = 1,
            [Description("Ventas")]
            Ventas = 2,
            [Description("Compras")]
            Compras = 3
        };

        /// <summary>
        /// This enum separates goods from billable concepts, while TipoArticulo records the sales
        /// or purchases direction. Its values also start at 1 and have no zero member.
        /// </summary>
        public enum eTiposArticulo
        {
            [Description("Artículos")]
            Articulo = 1,
            [Description("conceptos facturables")]
            ConceptoFacturable = 2
        };

        // Constantes para el tipo de desglose
        public enum TipoDesglose
        {
            /// <summary>
            /// SinDesglose is 0, so it is the default value of the type.
            /// </summary>
            [Description("")]
            SinDesglose = 0,
            [Description("Precio producto final")]
            PrecioProductoPrincipal = 1,
            [Description("Precio producto componentes")]
            PrecioProductoComponentes = 2,
            [Description("Ambos precios")]
            AmbosPrecios = 3,
            [Description("Componentes como comentario")]
            NoControlarStock = 4
        };

        // Constantes para el tipo de escandallo
        public enum TipoEscandallo
        {
            /// <summary>
            /// SinDesglose is 0, so it is the default value. Values 1 to 4 record which flows,
            /// among sales, purchases and production, the kit takes part in.
            /// </summary>
            [Description("")]
            SinDesglose = 0,
            [Description("Venta y producción")]
            Ventas = 1,
            [Description("Compra y producción")]
            Compras = 2,
            [Description("Venta, compra y producción")]
            VentasCompras = 3,
            [Description("Solo producción")]
            Produccion = 4,
            // Written from their callers in 079 (the order-linking kit kinds).
            [Description("Fórmula")]
            Formula = 5,
            [Description("Desglose")]
            Desglose = 6,
            [Description("Línea de pedido")]
            LineaPedido = 7
        };

        // Constantes para el tipo de costes en componentes de escandallos
        public enum TipoCosteEscandallo
        {
            /// <summary>
            /// SinTipo is 0, so it is the default value of the type.
            /// </summary>
            [Description("Sin tipo")]
            SinTipo = 0,
            [Description("Ventas")]
            Ventas = 1,
            [Description("Compras")]
            Compras = 2
        };

        /// <summary>
        /// The display text lives in the Description attributes, separate from the member names.
        /// Any stored value should be matched by its number.
        /// </summary>
        public enum PorcentajePuntoVerde
        {
            [Description("Sin punto verde")]
            SinPV = 0,
            [Description("% sobre importe")]
            SobreImporteEu = 1,
            [Description("€ sobre importe")]
            SobreImportePorcentaje = 2,
            [Description("% sobre unidades")]
            PorcentajeSobreUnidades = 3
        };
    }

    /// <summary>
    /// Ficha "Artículo/Pesos y Medidas".
    /// </summary>
    public class ArtLot : ewMante
    {
        /// <summary>
        /// Binds the object to the ARTLOT row of one article. ARTICULO serves as both the key
        /// column and the name column.
        /// </summary>
        public ArtLot(string tcCodigoArticulo)
        {
            _Clave = "ARTICULO";
            _DataBase = "LOTES";
            _Tabla = "ARTLOT";
            _Codigo = tcCodigoArticulo;
            _Campo_Nombre = "ARTICULO";
        }
        /// <summary>
        /// Sets the same table mapping but leaves _Codigo as the base class sets it, so no article
        /// is selected yet.
        /// </summary>
        public ArtLot()
        {
            _Clave = "ARTICULO";
            _DataBase = "LOTES";
            _Tabla = "ARTLOT";
            _Campo_Nombre = "ARTICULO";
        }

        /// <summary>
        /// Each property in this class has the same setter: it writes _NewVal only when the column
        /// exists in _lisCampos. A write made before the fields are loaded is dropped without
        /// error. The getter converts whatever _Campo returns, and Convert.ToBoolean throws on
        /// DBNull.
        /// </summary>
        public Boolean _Lote
        {
            set
            {
                if (_lisCampos.ContainsKey("LOTE")) _lisCampos["LOTE"]._NewVal = value;
            }
            get { return Convert.ToBoolean(_Campo("LOTE")); }
        }

        public Boolean _Lote2
        {
            set
            {
                if (_lisCampos.ContainsKey("LOTE2")) _lisCampos["LOTE2"]._NewVal = value;
            }
            get { return Convert.ToBoolean(_Campo("LOTE2")); }
        }

        /// <summary>
        /// A DBNull column is mapped to null here, so a missing date can be read without an
        /// exception.
        /// </summary>
        public DateTime? _Fecha
        {
            set
            {
                if (_lisCampos.ContainsKey("FECHA")) _lisCampos["FECHA"]._NewVal = value;
            }
            get
            {
                if (_Campo("FECHA") == DBNull.Value) return null;
                else return Convert.ToDateTime(_Campo("FECHA"));
            }
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, so this getter and the other string
        /// getters return "" for a null column.
        /// </summary>
        public string _Registro
        {
            set
            {
                if (_lisCampos.ContainsKey("REGISTRO")) _lisCampos["REGISTRO"]._NewVal = value;
            }
            get { return Convert.ToString(_Campo("REGISTRO")); }
        }

        public string _Categoria
        {
            set
            {
                if (_lisCampos.ContainsKey("CATEGOR")) _lisCampos["CATEGOR"]._NewVal = value;
            }
            get { return Convert.ToString(_Campo("CATEGOR")); }
        }

        public string _Fitoges
        {
            set
            {
                if (_lisCampos.ContainsKey("FITOGES")) _lisCampos["FITOGES"]._NewVal = value;
            }
            get { return Convert.ToString(_Campo("FITOGES")); }
        }

        public Boolean _SoloPeso
        {
            set
            {
                if (_lisCampos.ContainsKey("SOLOPESO")) _lisCampos["SOLOPESO"]._NewVal = value;
            }
            get { return Convert.ToBoolean(_Campo("SOLOPESO")); }
        }
    }

    public class ReferenciaArticulo : IReferenciaArticulo
    {
        #region _Variables
        /// <summary>
        /// A missing column leaves these defaults in place: empty strings and zero amounts.
        /// </summary>
        private String _cArticulo = string.Empty;
        private String _cTalla = string.Empty;
        private String _cColor = string.Empty;
        private String _cProveedor = string.Empty;
        private String _cDivisa = string.Empty;
        private String _cReferencia = string.Empty;
        private decimal _nPCompraDiv = 0;
        private decimal _nDto1 = 0;
        private decimal _nDto2 = 0;
        private decimal _nDto3 = 0;
        private decimal _nDto4 = 0;
        private decimal _nDto5 = 0;
        private decimal _nDto6 = 0;
        private decimal _nGastoUnitario = 0;
        private decimal _nPeso = 0;
        private decimal _nUnicaja = 0;
        private int _nTipo_PVP = 0;
        /// <summary>
        /// The exchange rate defaults to one, which makes CalcularCoste skip currency conversion.
        /// </summary>
        private decimal _nCambio = decimal.One;
        private string _cDivisaEmpresa = string.Empty;
        private DataRow _drReferencia = null;

        private bool _lPeso;
        private bool _lCajas;

        /// <summary>
        /// Both currency objects are loaded only when first needed and are cached across calls to
        /// the cost properties.
        /// </summary>
        private brinoria.ewbase.Divisa _oDivisaEmpresa = null;
        private brinoria.ewbase.Divisa _oDivisa = null;
        #endregion

        #region _Constructores
        /// <summary>
        /// Only the global settings are read here. _drReferencia stays null, so every value must
        /// come through the setters.
        /// </summary>
        public ReferenciaArticulo()
        {
            ConstructorPrivado();
        }

        public ReferenciaArticulo(DataRow tdrReferencia)
        {
            camposReferencia(tdrReferencia, false);
        }

        public ReferenciaArticulo(DataRow tdrReferencia, bool tlColDtosFrom3)
        {
            // The flag chooses the layout: true reads dto3..dto6, false dto4..dto7.
            camposReferencia(tdrReferencia, tlColDtosFrom3);
        }

        /// <summary>
        /// ConstructorPrivado runs first, then the row is stored. The Valor helpers read
        /// _drReferencia, so it must be set before any of them is called.
        /// </summary>
        private void camposReferencia(DataRow tdrReferencia, bool tlColDtosFrom3)
        {
            ConstructorPrivado();

            _drReferencia = tdrReferencia;

            _cArticulo = ValorString("articulo");
            _cTalla = ValorString("talla");
            _cColor = ValorString("color");

            // The reference is trimmed here, the same as in the _Referencia setter.
            _cReferencia = ValorString("referencia").Trim();
            _cProveedor = ValorString("proveedor");
            _cDivisa = ValorString("moneda");

            _nPCompraDiv = ValorDecimal("pcompra");
            _nDto1 = ValorDecimal("dto1");
            _nDto2 = ValorDecimal("dto2");

            if (!tlColDtosFrom3)
            {
                // On this branch the column dto3 is never read.
                _nDto3 = ValorDecimal("dto4");
                _nDto4 = ValorDecimal("dto5");
                _nDto5 = ValorDecimal("dto6");
                _nDto6 = ValorDecimal("dto7");
            }
            else
            {
                _nDto3 = ValorDecimal("dto3");
                _nDto4 = ValorDecimal("dto4");
                _nDto5 = ValorDecimal("dto5");
                _nDto6 = ValorDecimal("dto6");
            }

            _nGastoUnitario = ValorDecimal("gasto");
            _nPeso = ValorPeso("peso");
            _nTipo_PVP = ValorEntero("tipo_pvp");
            _nUnicaja = ValorDecimal("unicaja");
            // A zero rate, which is also what a missing column yields, is replaced by one. As a
            // result, a reference without a rate gets no conversion.
            decimal cambio = ValorDecimal("cambio");
            if (cambio == decimal.Zero)
            {
                cambio = decimal.One;
            }
            _nCambio = cambio;
        }
        #endregion

        #region _Propiedades
        public string _Articulo { get => _cArticulo; set => _cArticulo = value; }
        public string _Talla { get => _cTalla; set => _cTalla = value; }
        public string _Color { get => _cColor; set => _cColor = value; }
        public string _Proveedor { get => _cProveedor; set => _cProveedor = value; }

        /// <summary>
        /// The value is trimmed as it is stored. A null value throws NullReferenceException.
        /// </summary>
        public string _Referencia { get => _cReferencia; set => _cReferencia = value.Trim(); }
        public string _Divisa { get => _cDivisa; set => _cDivisa = value; }

        public decimal _PCompraDiv { get => _nPCompraDiv; set => _nPCompraDiv = value; }
        public decimal _Dto1 { get => _nDto1; set => _nDto1 = value; }
        public decimal _Dto2 { get => _nDto2; set => _nDto2 = value; }
        public decimal _Dto3 { get => _nDto3; set => _nDto3 = value; }
        public decimal _Dto4 { get => _nDto4; set => _nDto4 = value; }
        public decimal _Dto5 { get => _nDto5; set => _nDto5 = value; }
        public decimal _Dto6 { get => _nDto6; set => _nDto6 = value; }
        public decimal _GastoUnitario { get => _nGastoUnitario; set => _nGastoUnitario = value; }
        public decimal _Peso { get => _nPeso; set => _nPeso = value; }
        public int _Tipo_PVP { get => _nTipo_PVP; set => _nTipo_PVP = value; }
        public decimal _Unicaja { get => _nUnicaja; set => _nUnicaja = value; }

        public decimal _Cambio { get => _nCambio; set => _nCambio = value; }
        /// <summary>
        /// Neither cost is stored. Each read recomputes it from the current fields, so changes made
        /// through the setters take effect at once.
        /// </summary>
        public decimal _CosteDiv
        {
            get => CalcularCosteDivisa();
        }
        public decimal _Coste
        {
            get => CalcularCoste();
        }
        #endregion

        #region _Privado
        /// <summary>
        /// The company currency and the weight and box settings are read once, here. Later changes
        /// to those global variables do not reach an existing instance.
        /// </summary>
        private void ConstructorPrivado()
        {
            _cDivisaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
            _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        }

        /// <summary>
        /// Each Valor helper returns the type's default when the row lacks the column, so the row
        /// can carry any subset of the columns. ValorString returns "" for DBNull. ValorDecimal and
        /// ValorEntero pass DBNull to Convert, which throws on it.
        /// </summary>
        private string ValorString(string tcColumnName)
        {
            var lcResult = string.Empty;
            if (_drReferencia.Table.Columns.Contains(tcColumnName))
            {
                lcResult = Convert.ToString(_drReferencia[tcColumnName]);
            }
            return lcResult;
        }
        private decimal ValorDecimal(string tcColumnName)
        {
            decimal lnResult = 0;
            if (_drReferencia.Table.Columns.Contains(tcColumnName))
            {
                lnResult = Convert.ToDecimal(_drReferencia[tcColumnName]);
            }
            return lnResult;
        }
        private int ValorEntero(string tcColumnName)
        {
            int lnResult = 0;
            if (_drReferencia.Table.Columns.Contains(tcColumnName))
            {
                lnResult = Convert.ToInt32(_drReferencia[tcColumnName]);
            }
            return lnResult;
        }
        /// <summary>
        /// Weight is read as text and parsed by ConvertPeso, so a comma decimal separator in the
        /// column is accepted.
        /// </summary>
        private decimal ValorPeso(string tcColumnName)
        {
            decimal lnResult = 0;
            if (_drReferencia.Table.Columns.Contains(tcColumnName))
            {
                var lcPeso = Convert.ToString(_drReferencia[tcColumnName]);
                lnResult = ConvertPeso(lcPeso);
            }

            return lnResult;
        }

        /// <summary>
        /// A comma is replaced by a dot and the text parsed with the invariant culture, so "1.5"
        /// gives 1.5 whatever the current culture. Blank text gives 0, and non-numeric text
        /// throws FormatException.
        /// </summary>
        private decimal ConvertPeso(string tcPeso)
        {
            string peso = Convert.ToString(tcPeso).Replace(",", ".");
            if (string.IsNullOrWhiteSpace(peso))
                return 0.0M;
            return Convert.ToDecimal(peso, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Per-box pricing applies only if all of these hold: the weight setting is off or the
        /// weight is zero, the box setting is on, tipo_pvp is not 1, and unicaja is not zero.
        /// </summary>
        private decimal CalcularCosteDivisa()
        {

            //Si el artículo tiene peso == 0 o no esta activo el parámetro o tipo_pvp==1 en la referencia teoricamnte calcula con el precio directamente a través de los descuentos.
            bool tlCalcularPorCajas = (!this._lPeso || this._nPeso == 0) && this._lCajas && this._nTipo_PVP != 1 && this._nUnicaja != 0;

            // Example: a price of 12 with unicaja 6 and tipo_pvp 2 gives 2. Discounts of 10 and 5
            // then give 1.8 and then 1.71, and a unit expense of 0.2 gives 1.91 before rounding.
            decimal lnResult = _PCompraDiv;

            if (tlCalcularPorCajas)
            {
                // Types 2 and 3 divide by the units per box, and type 4 divides by 1000. Any other
                // type keeps the price as it is. Type 4 still needs a non-zero unicaja to reach
                // this switch.
                switch (this._nTipo_PVP)
                {
                    case 2:
                    case 3://Cajas
                        lnResult /= _nUnicaja;
                        break;
                    case 4://Peso
                        lnResult /= 1000;
                        break;
                }
            }
            // The unit expense is added after the discounts, so the discounts never reduce it.
            lnResult = AplicaDescuentos(lnResult) + _nGastoUnitario;

            // The currency is loaded on first use and reloaded when the reference's currency code
            // changes. When the code is blank, a currency already cached is reused.
            if (_oDivisa == null || (!string.IsNullOrWhiteSpace(_cDivisa) && _oDivisa._Codigo != _cDivisa))
            {
                _oDivisa = new brinoria.ewbase.Divisa(_cDivisa);
                _oDivisa._Load();
            }

            // The rounding uses the sale-price mask of the reference's currency, not the
            // company's.
            lnResult = _oDivisa._MascaraPrecioVenta.Redondeo(lnResult);

            return lnResult;
        }

        /// <summary>
        /// The starting value is already rounded in the reference's currency. Conversion happens
        /// only when that currency is not blank, differs from the company currency, and the rate is
        /// not one. In every other case that value is returned unchanged.
        /// </summary>
        private decimal CalcularCoste()
        {
            decimal lnResult = CalcularCosteDivisa();

            // Solo hay que hacer la conversion si no son la misma divisa
            if (_cDivisaEmpresa != _cDivisa && !string.IsNullOrWhiteSpace(_cDivisa))
            {
                // A negative rate is clamped to zero before it is compared with one.
                decimal lnCambio = _Cambio > decimal.Zero ? _Cambio : decimal.Zero;
                if (lnCambio != decimal.One)
                {

                    // The company currency object is cached in the same way as the reference
                    // currency, and reloaded only if the company code changes.
                    if (_oDivisaEmpresa == null || _oDivisaEmpresa._Codigo != _cDivisaEmpresa)
                    {
                        _oDivisaEmpresa = new brinoria.ewbase.Divisa(_cDivisaEmpresa);
                        _oDivisaEmpresa._Load();
                    }

                    lnResult = brinoria.ewbase.Divisa._Conversion_En_Divisa(
                        lnResult,
                        _cDivisa,
                        _cDivisaEmpresa,
                        _oDivisaEmpresa._MascaraPrecioVenta._Mascara_VFP,
                        lnCambio
                        );
                    // After conversion, the result is rounded again with the company currency's
                    // sale-price mask.
                    lnResult = _oDivisaEmpresa._MascaraPrecioVenta.Redondeo(lnResult);
                }
            }

            return lnResult;
        }

        /// <summary>
        /// Discounts are applied in cascade, each to the amount left by the one before. For
        /// example, 100 with 10 and 10 gives 90 and then 81, a total cut of 19 percent rather than
        /// 20. Zero discounts are skipped.
        /// </summary>
        private decimal AplicaDescuentos(decimal tnCoste)
        {
            if (_Dto1 != 0)
                tnCoste -= (tnCoste * _nDto1) / 100;

            if (_Dto2 != 0)
                tnCoste -= (tnCoste * _nDto2) / 100;

            if (_Dto3 != 0)
                tnCoste -= (tnCoste * _nDto3) / 100;

            if (_Dto4 != 0)
                tnCoste -= (tnCoste * _nDto4) / 100;

            if (_Dto5 != 0)
                tnCoste -= (tnCoste * _nDto5) / 100;

            if (_Dto6 != 0)
                tnCoste -= (tnCoste * _nDto6) / 100;
            return tnCoste;
        }
        #endregion
    }

    /// <summary>
    /// A plain carrier of public fields with no logic. Its strings start empty and every other
    /// field starts at its type's default.
    /// </summary>
    public class BuscarPorBarras
    {
        public Decimal _Unidades;
        public decimal _PesoPrecio;
        public string _NombreArticulo = string.Empty;
        public bool _CancelLisArt;
        public decimal _Unicaja;
        public string _Lote = string.Empty;
        public DateTime? _Caducidad;
        public string _Agrupacion = string.Empty;
        public string _Almacen = string.Empty;
        public decimal _UnidAgrup;
        public brinoria.@global.eTipoCodigoBarras _TipoCodigoBarras;

        public BuscarPorBarras()
        {
        }
    }

    /// <summary>
    /// Works out whether an article was purchased, given opening stock or regularized in the
    /// current year. It returns a message for the user that explains where the last cost comes
    /// from.
    /// </summary>
    public class ArticuloAlbaranes : IArticuloAlbaranes
    {

        #region enum
        public enum TipoMovimientoCompra
        {
            [Description("Sin movimientos")]
            SinMovimiento = 0,

            [Description("Albarán de compra, de producción o transformación")]
            AlbaranCompra = 1,

            [Description("Stock inicial")]
            StockInicial = 2,

            [Description("Inventario de regularización")]
            InventarioRegularizacion = 3
        };
        #endregion
        #region public
        public ArticuloAlbaranes()
        {

        }
        /// <summary>
        /// Uses this overload when the caller needs only the yes-or-no answer and the message. The
        /// kind of movement found is thrown away.
        /// </summary>
        public bool ArticuloCompradoEjercicioActual(ref string mensaje, string empresa, string articulo, string almacen = "", string talla = "", string color = "")
        {

            TipoMovimientoCompra tipoMovimientoCompra = TipoMovimientoCompra.SinMovimiento;

            mensaje = string.Empty;
            return ArticuloCompradoEjercicioActual(ref mensaje, ref tipoMovimientoCompra, empresa, articulo, almacen, talla, color);
        }
        /// <summary>
        /// Sources are checked in a fixed priority: purchase delivery notes, then opening stock,
        /// then regularization. The first source with rows wins, and later sources are not queried.
        /// On false, mensaje stays empty and tipoMovimientoCompra keeps whatever the caller passed
        /// in.
        /// </summary>
        public bool ArticuloCompradoEjercicioActual(ref string mensaje, ref TipoMovimientoCompra tipoMovimientoCompra, string empresa, string articulo, string almacen = "", string talla = "", string color = "")
        {
            mensaje = string.Empty;
            bool lbResultado = false;
            // The data-access implementation is fetched from the injector on each call.
            var articulosDA = DependencyInjector.Instance.Retrieve<IArticulosDA>();
            DataTable ldtResult = new DataTable();

            //Verificar si existe un movimiento de compra
            ldtResult = articulosDA.GetAlbaranesCompra(articulo, almacen, talla, color);

            if (ldtResult.Rows.Count > 0)
            {
                string psWhere_AlbaranCod_ProTran = "";
                // When the wl_protran setting is on, production and transformation are added to
                // the wording of both sentences.
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_protran")))
                {
                    psWhere_AlbaranCod_ProTran = "/producción/transformación";
                }

                // One row gets the singular wording. Two or more rows get the plural.
                if (ldtResult.Rows.Count == 1)
                {
                    mensaje = "Existe un albarán de compra" + psWhere_AlbaranCod_ProTran;
                }
                else
                {
                    mensaje = "Existen albaranes de compra" + psWhere_AlbaranCod_ProTran;
                }

                mensaje += " para el artículo " + articulo.Trim() + " en este ejercicio." + Environment.NewLine + Environment.NewLine;
                mensaje += "El último coste se obtiene a partir del último albarán de compra" + psWhere_AlbaranCod_ProTran + ".";
                lbResultado = true;
                tipoMovimientoCompra = TipoMovimientoCompra.AlbaranCompra;
            }
            else
            {
                //Verificar si existe un movimiento de Stock Inicial
                ldtResult = articulosDA.GetStokInicial(empresa, articulo, almacen, talla, color);

                if (ldtResult.Rows.Count > 0)
                {
                    mensaje = "Existe un stock inicial para el artículo " + articulo.Trim() + " en este ejercicio." + Environment.NewLine + Environment.NewLine + "El último coste se obtiene a partir del stock inicial.";
                    lbResultado = true;
                    tipoMovimientoCompra = TipoMovimientoCompra.StockInicial;
                }
                else
                {
                    //Verificar si existe un movimiento de regulazación de inventario
                    ldtResult = articulosDA.GetRegularizacion(articulo, almacen, talla, color);

                    if (ldtResult.Rows.Count > 0)
                    {
                        mensaje = "Existe una regularización para el artículo " + articulo.Trim() + " en este ejercicio." + Environment.NewLine + Environment.NewLine + "El último coste se obtiene a partir de la regularización.";
                        lbResultado = true;
                        tipoMovimientoCompra = TipoMovimientoCompra.InventarioRegularizacion;
                    }
                }
            }

            // Runs on every path, after the message has been built, and is given the table from
            // the last query that ran.
            brinoria.functions.FUNCTIONS._DisposeDatatable(ldtResult);
            return lbResultado;
        }
        /// <summary>
        /// A call with exactly these four arguments binds here, not to the overload with optional
        /// parameters, because C# prefers the candidate that needs no default values. Both give
        /// empty warehouse, size and colour filters.
        /// </summary>
        public bool ArticuloCompradoEjercicioActual(ref string mensaje, ref TipoMovimientoCompra tipoMovimientoCompra, string empresa, string articulo)
        {
            mensaje = string.Empty;
            return ArticuloCompradoEjercicioActual(ref mensaje, ref tipoMovimientoCompra, empresa, articulo, string.Empty, string.Empty, string.Empty);
        }

        #endregion

    }

}
