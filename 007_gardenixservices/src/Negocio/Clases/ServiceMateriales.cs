/*
 * Manages the material lines of a service document: a grid-bound list of Linia rows stored in the
 * serv_mat table of the SERVICES database, keyed by exercise, company, number, letter and line.
 * Each Linia validates its article, gets its price through the owning service (a
 * Documentos.Services reached through the parent's _DocService) and keeps its amount as units ×
 * price less two chained discounts. Edits to article, units or date also mirror the line into a
 * stock regularization document (StockAlbRegulari): _ActualizarStock reuses or creates one
 * document per line date, _DescontarStock removes the line's entry, and the line keeps the link in
 * _AlbReg, _AlbReg_lin and _AlbReg_eje. A line whose sale delivery note matches the service's own
 * note counts as transferred and refuses edits and deletion. _Load, or the _DocService setter,
 * must supply the service before the stock methods run; _Load also fills _Lineas, which they
 * iterate.
 */
using brinoria.articulo;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.perfiles.Forms;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos.UserControls;
using velnetor;
using brinoria.usuario;
using gardenix.services.Negocio.Documentos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.tpv;
using Diccionarios = brinoria.@global.Diccionarios;
using brinoria.interficies;

namespace gardenix.services.Negocio.Clases
{
    /// <summary>
    /// Binds the serv_mat grid to Linia rows keyed by Clave. The instance fields below are read
    /// from global configuration and from the current user once, when the object is built, and
    /// CrearEstructura then uses them to decide column visibility.
    /// </summary>
    public class ServiceMateriales : ewManteTRel<ServiceMateriales.Linia, ServiceMateriales.Clave>
    {
        /// <summary>
        /// Raised from serv_mat__Error_Validar_Valor with the base validation message, so a form
        /// can show it. Raising it also refreshes the data.
        /// </summary>
        public event _Error_Validar_serv_mat_Handler _Error_Validar_serv_mat;

        public delegate void _Error_Validar_serv_mat_Handler(string tcErrorMessage);


        /// <summary>
        /// Display and rounding masks shared by every instance, built once from the global mask
        /// table when the class is first used. _oMascaraImporte formats the cost and amount
        /// columns.
        /// </summary>
        public static ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        public  static ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

        /// <summary>
        /// The price, percentage and units masks are attached to their grid columns in
        /// CrearEstructura.
        /// </summary>
        private static ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private static ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private static ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private static ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));


        /// <summary>
        /// The owning service document. It is set by _Load from the principal maintenance or by the
        /// _DocService setter, and _ActualizarStock reads it to spot lines already transferred to
        /// the service's own delivery note.
        /// </summary>
        private Documentos.Services loDocService;

        /// <summary>
        /// Per-user special-option flags read once per instance. When the first is true, the price
        /// and amount columns are hidden; when the second is true, the cost column is hidden.
        /// </summary>
        private bool llAccesoDenegadoUsuarioVerPrecioServicio = Usuario._This._Opcesp("0072");
        private bool llAccesoDenegadoUsuarioVerCostesServicio = Usuario._This._Opcesp("0082");

        /// <summary>
        /// Number of discount columns configured globally. With 0, both Dto1 and Dto2 are hidden
        /// and forced to zero when prices are fetched again. With 1, only Dto1 is kept. With 2 or
        /// more, both are kept. Convert.ToInt16 throws if the setting is outside the Int16 range.
        /// </summary>
        private int _NumeroDeColumnasDeDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_vAlbDtos"));
        private string _lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")).Trim();


        #region Clases anidadas

        /// <summary>
        /// Key of a material line. Exercise, company, number and letter are flagged as filters, and
        /// the line number is flagged as the per-row field. _Load copies the first four from the
        /// owning service.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Ejercicio
            {
                get;
                set;
            }

            public ClaveTRel _Empresa
            {
                get;
                set;
            }

            public ClaveTRel _Numero
            {
                get;
                set;
            }

            public ClaveTRel _Letra
            {
                get;
                set;
            }

            public ClaveTRel _Linea
            {
                get;
                set;
            }

            public Clave()
            {
                this._Ejercicio = new ClaveTRel();
                this._Ejercicio._EsFiltro = true;
                this._Empresa = new ClaveTRel();
                this._Empresa._EsFiltro = true;
                this._Numero = new ClaveTRel();
                this._Numero._EsFiltro = true;
                this._Letra = new ClaveTRel();
                this._Letra._EsFiltro = true;
                this._Linea = new ClaveTRel();
                this._Linea._EsCampoLinea = true;
            }
        }

        /// <summary>
        /// One material row. Most setters have side effects: they check the parent's _bIsLoading
        /// and do nothing extra while it is loading. Otherwise they recalculate the service, price
        /// the line again or resync its stock regularization entry. loParent must be assigned
        /// through _Parent before _Coste, _Unidades, _Fecha or _DocService are used.
        /// </summary>
        [Serializable()]
        public class Linia : obveVanLin, ILinTRel, IDocumentoLineaExtensiones, IDocumentLinea 
        {
            [DocumentoBase.ReportProperty("SageReportsGroup", "","SageReportsGroup")]
            public string _SageReportsGroup { get { return "material"; } }
            [DocumentoBase.ReportProperty("SageReportsGroupLin", "", "SageReportsGroupLin")]
            public string _SageReportsGroupLin { get { return string.Format("material_{0}",_Linea); } }

            /// <summary>
            /// Re-entrancy flag for _Unidades. While it is true, a set only stores the value. This
            /// lets the setter replace the units with the serial count without running the stock
            /// and price logic a second time.
            /// </summary>
            public bool lUnidadesLlamadaRecursiva;

            private string _privateEjercicio = "";
            private string _privateEmpresa = "";
            private string _privateNumero = "";

            private string _privateArticulo = "";
            private string _privateNombre = "";

            private int _privateLinea;
            private decimal _privateUnidades;
            private decimal _privateCoste;
            private decimal _privateDto1;
            private decimal _privateDto2;
            private decimal _privatePrecio;
            private decimal _privateImporte;
            /// <summary>
            /// New lines default to today's date, and that date picks the regularization document
            /// they join.
            /// </summary>
            private System.DateTime _privateFecha = System.DateTime.Today;

            /// <summary>
            /// Parts (letter, number, exercise) of the sale delivery note the line was transferred
            /// to; _CodigoAlbaran holds the combined display form.
            /// </summary>
            private string _privateAlb_ejer = "";
            private string _privateAlb_let = "";
            private string _privateAlbaran = "";
                
            /// <summary>
            /// Link to the stock regularization document line that mirrors this material.
            /// _AddLineaAlbaranRegular fills it and _BuscarYBorrarLineaAlbaranRegulari clears it.
            /// </summary>
            private string _privateAlbReg = "";
            private long _privateAlbReg_lin;
            private string _privateAlbReg_eje = "";

            private string _privateCodigoAlbaran = "";

            private ServiceMateriales loParent;

            /// <summary>
            /// Re-entrancy guard around loParent._ActualizarStock. The stock sync can write this
            /// line's units back, and the flag keeps that nested set from starting another sync.
            /// </summary>
            private bool _ActualizandoStock;


            #region Metodos de columnas visibles

            [DocumentoBase.ReportProperty("COLOR", "", "Color")]
            public override string _Color { get; set; }
            [DocumentoBase.ReportProperty("TALLA", "", "Talla")]
            public override string _Talla { get; set; }
            [DocumentoBase.ReportProperty("ALMACEN", "", "Almacen")]
            public override string _Almacen { get; }
            public override string _Letra { get; set; }
            #endregion
            public override void _UpdateSilent(Dictionary<string, object> toValores)
            {
            }

            /// <summary>
            /// True only when an article object exists and that article tracks serial numbers.
            /// Assignments are ignored.
            /// </summary>
            public override bool _UsaSeries
            {
                get { return this._oArticulo != null && this._oArticulo._UsaSeries; } set { }
            }

            /// <summary>
            /// Lot tracking depends on the service document's date, so it is false when the parent
            /// has no service. Assignments are ignored.
            /// </summary>
            public override bool _UsaLotes
            {
                get
                {
                    if (this._oArticulo != null)
                    {
                        if (this.loParent._DocService==null)
                        {
                            return false;
                        }
                        return this._oArticulo._Con_Lotes(((Documentos.Services)this.loParent._DocService)._Fecha);
                    }
                    return false;
                }
                set{}
            }
            /// <summary>
            /// Serial-tracked quantity, computed rather than stored: the number of serial detail
            /// rows returned by the extension, with the sign of _Unidades. Example: two serial rows
            /// on a line of -3 units give -2. Articles without series, or a failed lookup, give 0.
            /// </summary>
            public override Int32 _UnidadesConSerie
            {
                get
                {
                    if (this._oArticulo == null || !this._oArticulo._UsaSeries)
                    {
                        return 0;
                    }
                    DataTable dt = new DataTable();
                    if (ExtensionesVentasExtServices.__Obtener_Detalle(this, ref dt))
                    {
                        int xDecremento = 1;
                        if (this._Unidades<0)
                        {
                            xDecremento = -1;
                        }
                        return xDecremento * dt.Rows.Count;
                    }
                    else
                    {
                        return 0;
                    }
                 
                }
                set
                {
                    base._UnidadesConSerie = value;
                }
            }

            public string _Ejercicio
            {
                get
                {
                    return this._privateEjercicio;
                }
                set
                {
                    this._privateEjercicio = value;
                }
            }

            public override string _Empresa
            {
                get
                {
                    return this._privateEmpresa;
                }
                set
                {
                    this._privateEmpresa = value;
                }
            }

            public override string _Numero
            {
                get
                {
                    return this._privateNumero;
                }
                set
                {
                    this._privateNumero = value;
                }
            }


            [DocumentoBase.ReportProperty("LINEA", "", "Línea")]
            public override int _Linea
            {
                get
                {
                    return this._privateLinea;
                }
                set
                {
                    this._privateLinea = value;
                }
            }


            /// <summary>
            /// Setting the article validates it and looks it up. On success, it fills the name and
            /// cost and syncs stock. On a lookup error, it shows the message and keeps the previous
            /// article and values. With no parent yet, the value is stored as given.
            /// </summary>
            [DocumentoBase.ReportProperty("ARTICULO", "", "Artículo")]
            public override string _Articulo
            {
                get
                {
                    return this._privateArticulo;
                }
                set
                {
                    if (this.loParent != null)
                    {
                        // A rejected article (a changed article, no default VAT, or a forbidden
                        // article kind) leaves the line untouched, because the private field is
                        // never written.
                        if (!this._ValorCorrectoArticulo(value))
                        {
                            return;
                        }
                        if (value != null && !string.IsNullOrWhiteSpace(value))
                        {
                            //recoger el valor actual por si debemos borrar la linea
                            string vcNombre = this._Nombre;
                            decimal vnCoste = this._Coste;
                            decimal vnPrecio = this._Precio;
                            decimal vnDto1 = this._Dto1;
                            decimal vnDto2 = this._Dto2;
                            decimal vnImporte = this._Importe;

                            //comprueba el articulo en la base de datos
                            bool llOferta = false;
                            eTipoCodigoBarras leTipoCodigoDeBarras = eTipoCodigoBarras.Normal;
                            decimal vnUnidades = this._Unidades;
                            decimal vnPeso = this._Peso;
                            decimal vnCajas = this._Cajas;
                            string lcNombre = this._Nombre;

                            //Por ahora pasaremos las unidades del detalle de materiales y no la de la consulta inicial del service
                            string lcValida = this._oArticulo._Buscar_Articulo(ref vnUnidades, ref vnPeso, ref vnCajas,
                                                                        ref llOferta, ref lcNombre, ref leTipoCodigoDeBarras, this, value);
                            //si convertir articulo devuelve error entonces no continuaremos
                            if (!string.IsNullOrEmpty(lcValida))
                            {
                                // The lookup failed: report the error, then restore the article
                                // code and the snapshot taken above, so the row keeps its old
                                // values.
                                this._DocService._MessageBox(lcValida,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.OK
                                    );
                                // value becomes the current code, so the store at the end of the
                                // setter keeps the old article.
                                value = this._Articulo;
                                this._Nombre = vcNombre;
                                this._Coste = vnCoste;
                                this._Precio = vnPrecio;
                                this._Dto1 = vnDto1;
                                this._Dto2 = vnDto2;
                                this._Importe = vnImporte;
                            }
                            else
                            {
                                // The stored code is the one the lookup resolved, which can differ
                                // from the text that was typed.
                                value = this._oArticulo._Codigo;
                                // When the lookup returned a different quantity, the code is
                                // stored first. The _Unidades setter, which sets prices and syncs
                                // stock by article, then already sees the new article.
                                if (this._Unidades != vnUnidades)
                                {
                                    this._privateArticulo = value;
                                    this._Unidades = vnUnidades;
                                }

                                // While rows are loaded from the database only the code is stored;
                                // name, cost, series and stock are left alone.
                                if (!this.loParent._bIsLoading)
                                {
                                    //De momento esta opcion simplemente crear la linea de detalle del articulo en series, no se devuelve el valor del mante
                                    if (this._UsaSeries && this._DocService != null && this._DocService._LinkForm)
                                    {
                                        this._DocService._FormMante._Pintar_Series(null, this._Linea);
                                    }
                                    // The name is taken from the resolved article object, not from
                                    // the lookup's name output.
                                    this._Nombre = this._oArticulo._Nombre;


                                    // Cost is recalculated and the code stored before the stock
                                    // sync, because _ActualizarStock skips lines without an
                                    // article.
                                    this._Recalcular_Coste();
                                    this._privateArticulo = value;
                                    if (!this._ActualizandoStock)
                                    {
                                        this._ActualizandoStock = true;
                                        loParent._ActualizarStock(this);
                                        this._ActualizandoStock = false;
                                    }
                                }
                              
                            }

                        }
                        else
                        {
                            // A blank article clears the row's name, cost, price, discounts and
                            // amount.
                            value = "";
                            this._Nombre = "";
                            this._Coste = 0;
                            this._Precio = 0;
                            this._Dto1 = 0;
                            this._Dto2 = 0;
                            this._Importe = 0;

                        }
                    }
                    this._privateArticulo = value;
                }
            }


            /// <summary>
            /// Asks the service for the price and discounts of this article at the current
            /// quantity. _Unidades reads the result through the keys precio, dto1 and dto2. The
            /// cost is refreshed as a side step.
            /// </summary>
            private Dictionary<string, object> _ObtenerPreciosYDescuentos()
            {
                Dictionary<string, object> loValoresRetornar = this._DocService._ObtenerPreciosYDescuentosArticuloSegunServicio(this._Articulo, this._Unidades);
                this._Recalcular_Coste();
                return loValoresRetornar;
            }


            /// <summary>
            /// The extension is always asked first and may fill the cost itself. The article's cost
            /// is used when the extension gave none for a coded line, or when the cost is still
            /// zero. So a zero cost is filled again even after the extension answered.
            /// </summary>
            public override void _Recalcular_Coste()
            {
                if ((!this.__ObtenerCosteLineaDesdeExtensionesServices(this) && !string.IsNullOrWhiteSpace(this._Articulo)) || this._Coste == 0)
                {
                    this._Coste = this._oArticulo._Coste("", null);
                }
            }

            /// <summary>
            /// Delegates to the extended sales logic; true means it supplied this line's cost.
            /// </summary>
            public bool __ObtenerCosteLineaDesdeExtensionesServices(Linia toLinea)
            {
                return new VentasExtendidasServices(this)._ObtenerCosteLinea(toLinea);
            }


            /// <summary>
            /// A non-blank name is kept only while the current article passes
            /// _ValorCorrectoArticulo, and a blank name is always accepted. Any other assignment is
            /// dropped, and the validator may already have shown a message.
            /// </summary>
            [DocumentoBase.ReportProperty("ARTICULO_NOMBRE", "", "Nombre")]
            public string _Nombre
            {
                get
                {
                    return this._privateNombre;
                }
                set
                {
                    if (!string.IsNullOrWhiteSpace(value) && this._ValorCorrectoArticulo(this._Articulo))
                    {
                        this._privateNombre = value;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            this._privateNombre = value;
                        }
                    }
                }
            }

            /// <summary>
            /// Only a real change on a modifiable line does anything. Outside loading, the line's
            /// old regularization entry is removed and serial items may override the count. The
            /// service then sets the price again and recalculates, and the entry is rebuilt for the
            /// new quantity. The amount is recalculated last in every case.
            /// </summary>
            [DocumentoBase.ReportProperty("UNIDADES", "", "Unidades")]
            public override decimal _Unidades
            {
                get
                {
                    return this._privateUnidades;
                }
                set
                {
                    if (this._privateUnidades != value)
                    {
                        if (this._EsLineaModificable(true))
                        {
                            this._privateUnidades = value;
                            if (this.lUnidadesLlamadaRecursiva)
                            {
                                return;
                            }
                            if (this.loParent != null && !this.loParent._bIsLoading)
                            {
                                // The old regularization entry is removed before prices are
                                // fetched; _ActualizarStock below adds it back with the new
                                // quantity.
                                this.loParent._DescontarStock(this);
                                ExtensionesVentasExtServices.__Show(this, null);
                                // With series and a linked form, the quantity is replaced by the
                                // number of serial rows; the flag makes that nested set only store
                                // the value.
                                if (this._UsaSeries && this._DocService != null && this._DocService._LinkForm)
                                {
                                    lUnidadesLlamadaRecursiva = true;
                                    this._Unidades = this._UnidadesConSerie;
                                    lUnidadesLlamadaRecursiva = false;
                                    this._DocService._FormMante._Pintar_Series(null, this._Linea);
                                
                                }
                            }

                            // Price and discounts are fetched again for the new quantity, so a
                            // quantity change overwrites prices typed by hand. Discounts beyond
                            // the configured column count are forced to 0.
                            if (!loParent._bIsLoading && this._DocService != null)
                            {
                                var vlData = this._ObtenerPreciosYDescuentos();
                                this._Precio = System.Convert.ToDecimal(vlData["precio"]);
                                this._Dto1 = this.loParent._NumeroDeColumnasDeDto > 0 ? System.Convert.ToDecimal(vlData["dto1"]) : 0;
                                this._Dto2 = this.loParent._NumeroDeColumnasDeDto > 1 ? System.Convert.ToDecimal(vlData["dto2"]) : 0;
                                this._DocService._RecalculoLineas(true);

                                if (!this._ActualizandoStock)
                                {
                                    this._ActualizandoStock = true;
                                    loParent._ActualizarStock(this);
                                    this._ActualizandoStock = false;
                                }
                            }

                            // Runs even while loading, so loaded rows get their amount from units,
                            // price and discounts.
                            this._CalcularImporte();
                        }
                    }
                }
            }


            /// <summary>
            /// Stores the cost, then asks the service to recalculate its lines, but only outside
            /// loading and with non-zero units. With zero units, _CosteTotal stays 0 whatever the
            /// cost, so the recalc is skipped.
            /// </summary>
            [DocumentoBase.ReportProperty("COSTE", "", "Coste")]
            public decimal _Coste
            {
                get
                {
                    return this._privateCoste;
                }
                set
                {
                    this._privateCoste = value;
                    if (this.loParent._bIsLoading || this._DocService == null)
                    {
                        return;
                    }
                    int num = (this._Unidades != 0 ? 1 : 0);
                    if (num == 0)
                    {
                        return;
                    }
                    this._DocService._RecalculoLineas(true);
                }
            }

            /// <summary>
            /// Dto1, Dto2 and Precio each recompute _Importe on every set, including during
            /// loading.
            /// </summary>
            [DocumentoBase.ReportProperty("DTO1", "", "Dto1")]
            public decimal _Dto1
            {
                get
                {
                    return this._privateDto1;
                }
                set
                {
                    this._privateDto1 = value;
                    this._CalcularImporte();
                }
            }
            [DocumentoBase.ReportProperty("DTO2", "", "Dto2")]
            public decimal _Dto2
            {
                get
                {
                    return this._privateDto2;
                }
                set
                {
                    this._privateDto2 = value;
                    this._CalcularImporte();
                }
            }
            [DocumentoBase.ReportProperty("PRECIO", "", "Precio")]
            public decimal _Precio
            {
                get
                {
                    return this._privatePrecio;
                }
                set
                {
                    this._privatePrecio = value;
                    this._CalcularImporte();
                }
            }


            /// <summary>
            /// A plain store. _CalcularImporte overwrites it whenever price, discounts or units
            /// change, so a typed amount lasts only until then.
            /// </summary>
            [DocumentoBase.ReportProperty("IMPORTE", "", "Importe")]
            public decimal _Importe
            {
                get
                {
                    return this._privateImporte;
                }
                set
                {
                    this._privateImporte = value;
                }
            }
            /// <summary>
            /// Derived and not stored: unit cost times units, e.g. 2.50 × 4 = 10.00.
            /// </summary>
            [DocumentoBase.ReportProperty("COSTE_TOTAL", "", "Coste total")]
            public decimal _CosteTotal
            {
                get
                {
                    return this._Coste * this._Unidades;
                }
            }

            /// <summary>
            /// Changing the date of a modifiable line resyncs stock, which can move its entry to a
            /// regularization document with the new date.
            /// </summary>
            public override System.DateTime _Fecha
            {
                get
                {
                    return this._privateFecha;
                }
                set
                {
                    if (this._EsLineaModificable(true))
                    {
                        this._privateFecha = value;
                        if (!this.loParent._bIsLoading && this._DocService != null && !this._ActualizandoStock)
                        {
                            this._ActualizandoStock = true;
                            this.loParent._ActualizarStock(this);
                            this._ActualizandoStock = false;
                        }
                    }
                }
            }

            #region Campos de traspaso a albaran de venta

            /// <summary>
            /// During loading, each of these three setters rebuilds _CodigoAlbaran as letter +
            /// number + "/" + exercise, from the incoming part and the parts already set. Once all
            /// three are loaded the code is complete, whatever their order. Outside loading they
            /// only store.
            /// </summary>
            [DocumentoBase.ReportProperty("ALBARAN_EJER", "", "Ejercicio")]
            public string _Alb_ejer
            {
                get
                {
                    return this._privateAlb_ejer;
                }
                set
                {
                    if (this.loParent!=null && this.loParent._bIsLoading)
                    {
                        this._CodigoAlbaran = this._Alb_let + this._Albaran + "/" + value;
                    }
                    this._privateAlb_ejer = value;
                }
            }
            [DocumentoBase.ReportProperty("ALBARAN_LETRA", "", "Serie")]
            public string _Alb_let
            {
                get
                {
                    return this._privateAlb_let;
                }
                set
                {
                    if (this.loParent != null && this.loParent._bIsLoading)
                    {
                        this._CodigoAlbaran = value + this._Albaran + "/" + this._Alb_ejer;
                    }
                    this._privateAlb_let = value;
                }
            }
            [DocumentoBase.ReportProperty("ALBARAN_NUM", "", "Número")]
            public string _Albaran
            {
                get
                {
                    return this._privateAlbaran;
                }
                set
                {
                    if (loParent != null && loParent._bIsLoading)
                    {
                        this._CodigoAlbaran = this._Alb_let + value + "/" + this._Alb_ejer;
                    }
                    this._privateAlbaran = value;
                }
            }

            [DocumentoBase.ReportProperty("ALBREG", "", "AlbReg")]
            public string _AlbReg
            {
                get
                {
                    return this._privateAlbReg;
                }
                set
                {
                    this._privateAlbReg = value;
                }
            }
            [DocumentoBase.ReportProperty("ALBREG_LIN", "", "AlbReg_lin")]
            public long _AlbReg_lin
            {
                get
                {
                    return this._privateAlbReg_lin;
                }
                set
                {
                    this._privateAlbReg_lin = value;
                }
            }
            [DocumentoBase.ReportProperty("ALBREG_EJE", "", "AlbReg_eje")]
            public string _AlbReg_eje
            {
                get
                {
                    return this._privateAlbReg_eje;
                }
                set
                {
                    this._privateAlbReg_eje = value;
                }
            }

            #endregion
            /// <summary>
            /// Outside loading, input is normalised into a 17-character code: a 2-character letter,
            /// a 10-character right-aligned number (or 2 extra letter characters plus an
            /// 8-character number), "/" and a 4-character exercise. The code is accepted only if
            /// that sale delivery note exists; otherwise the previous code and parts are kept.
            /// Input with a blank letter and number clears all parts.
            /// </summary>
            public string _CodigoAlbaran
            {
                get
                {
                    return this._privateCodigoAlbaran;
                }
                set
                {
                    if (loParent != null)
                    {
                        object loValueInit = value;
                        if (this.loParent != null && !this.loParent._bIsLoading)
                        {
                            // Number width defaults to 10; it drops to 8 when two more letter
                            // characters come before the number.
                            int lnMaxLengthAlbaran = 10;
                            //formateamos lo enviado por el usuario con las justificaciones correctas en el tamaño
                            value = value.PadRight(17);//solo para asegurar al minimo tamaño
                            // The first two characters are always the letter, even if digits were
                            // typed there.
                            string lc_AlbaranLetra = value.Substring(0, 2);
                            value = value.Substring(2).Trim().PadRight(2);
                            string lc_AlbaranLetraTemp = value.Substring(0, 2);
                            // If the character after the letter is a digit, a space or '/' (codes
                            // 48–57, 32, 47), the number starts there. Otherwise two more
                            // characters are kept as letter text and fill the front of the
                            // 10-character number field. Example: "AB CD123" keeps "CD" and pads
                            // "123" to 8.
                            if (Convert.ToChar((Convert.ToChar(lc_AlbaranLetraTemp.Substring(0, 1)))) >= 48 &&
                                Convert.ToChar(Convert.ToChar(lc_AlbaranLetraTemp.Substring(0, 1))) <= 57 ||
                                Convert.ToChar(Convert.ToChar(lc_AlbaranLetraTemp.Substring(0, 1))) == 32 ||
                                Convert.ToChar(Convert.ToChar(lc_AlbaranLetraTemp.Substring(0, 1))) == 47
                                )
                            {
                                lc_AlbaranLetraTemp = "";
                            }
                            else
                            {
                                lnMaxLengthAlbaran = 8;
                                value = value.Substring(2);
                            }
                            // Number: the text before the last '/' (or all of it when there is
                            // none), trimmed and right-aligned to the width; longer text keeps its
                            // first characters. Example: "A 45" gives letter "A " and number "
                            // 45".
                            string lc_AlbaranNumero = !value.Contains("/") ? value.Trim().PadLeft(lnMaxLengthAlbaran).Substring(0, lnMaxLengthAlbaran) : value.Substring(0, value.LastIndexOf("/")).Trim().PadLeft(lnMaxLengthAlbaran).Substring(0, lnMaxLengthAlbaran);
                            // Exercise: the 4 characters after the last '/', right-aligned. With
                            // no '/', the current global exercise wc_any is used.
                            string lc_AlbaranEjercicio = !value.Contains("/") ? "/" + EW_GLOBAL._GetVariable("wc_any").ToString() : "/" + value.Substring(value.LastIndexOf("/") + 1).Trim().PadLeft(4).Substring(0, 4);
                            // A short exercise is widened: three characters get a leading "2", and
                            // two or fewer get "20". A single character leaves a gap, so "7"
                            // becomes "20 7".
                            if (lc_AlbaranEjercicio.Substring(1, 1) == " ")
                            {
                                if (lc_AlbaranEjercicio.Substring(1, 2) != "  ")
                                {
                                    lc_AlbaranEjercicio = "/2" + lc_AlbaranEjercicio.Substring(2);
                                }
                                else
                                {
                                    lc_AlbaranEjercicio = "/20" + lc_AlbaranEjercicio.Substring(3);
                                }
                            }
                            // The assembled code has 17 characters: letter at positions 0–1,
                            // number at 2–11, '/' at 12 and exercise at 13–16. _ExisteAlbaran and
                            // the split below rely on these fixed positions.
                            value = lc_AlbaranLetra + lc_AlbaranLetraTemp + lc_AlbaranNumero + lc_AlbaranEjercicio;
                            // Only a code with something in the letter or number part is looked
                            // up. A code holding only the exercise clears the link.
                            if (loValueInit != null && !string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(value.Substring(0, 12)))
                            {
                                var lcBackUpeAlb_letAlb = this._Alb_let;
                                var lcBackUpeAlbaran = this._Albaran;
                                var lcBackUpeAlb_ejerAlb = this._Alb_ejer;
                                // When the note is missing, the previous code stays and the
                                // backed-up parts are written back.
                                if (!this._ExisteAlbaran(value))
                                {
                                    value = this._CodigoAlbaran;
                                    this._Alb_let = lcBackUpeAlb_letAlb;
                                    this._Albaran = lcBackUpeAlbaran;
                                    this._Alb_ejer = lcBackUpeAlb_ejerAlb;
                                }
                                else
                                {
                                    // Found: the three stored parts are cut from the fixed
                                    // positions, and the code is rebuilt from them in the same
                                    // 17-character layout.
                                    this._Alb_let = value.Substring(0, 2);
                                    this._Albaran = value.Substring(2, 10).Trim().PadLeft(10);
                                    this._Alb_ejer = value.Substring(13, 4);
                                    value = this._Alb_let + this._Albaran + "/" + this._Alb_ejer;
                                }
                            }
                            else
                            {
                                value = "";
                                this._Alb_let = "";
                                this._Alb_ejer = "";
                                this._Albaran = "";
                            }

                        }
                    }
                    this._privateCodigoAlbaran = value;
                }
            }


            /// <summary>
            /// Link to the owning ServiceMateriales, typed as object. The setter casts, so any
            /// other type throws InvalidCastException.
            /// </summary>
            public object _Parent
            {
                get { return this.loParent; }
                set { this.loParent = (ServiceMateriales)value; }
            }

            #region Variables de control para saber si la linea es modificable
            /// <summary>
            /// Global feature switches read when each line is created. _ValorCorrectoArticulo uses
            /// the lot, size/colour, box and weight switches to refuse such articles as materials.
            /// </summary>
            private bool _TrabajaConTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            private bool _TrabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
            private bool _TrabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
            private bool _TrabajaConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
            private bool _TrabajaConLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

            #endregion
            /// <summary>
            /// The parent's service, cast to Documentos.Services; loParent must already be set.
            /// </summary>
            public Documentos.Services _DocService
            {
                get
                {
                    return (Documentos.Services)this.loParent._DocService;
                }
            }
         
            public Linia()
            {

            }
            /// <summary>
            /// A row counts as filled when it has an article or a name.
            /// </summary>
            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(this._Articulo) || !string.IsNullOrWhiteSpace(this._Nombre);
            }
            /// <summary>
            /// The article object is created on first use from the current article code and given
            /// to the stock updater as well, so both work on the same article object.
            /// </summary>
            public override brinoria.articulo.Articulo _oArticulo
            {
                get
                {
                    if (this._oArti == null)
                    {
                        this._oArti = new brinoria.articulo.Articulo();
                        if (!string.IsNullOrWhiteSpace(this._Articulo))
                        {
                            this._oArti._Codigo = this._Articulo;
                        }
                        this._oUpdatestock._oArticulo = this._oArti;
                    }
                    return this._oArti;
                }
                set
                {
                    if (this._oArti == null)
                    {
                        this._oArti = new brinoria.articulo.Articulo();
                        this._oUpdatestock._oArticulo = this._oArti;
                    }
                    this._oArti = value;
                }
            }
            /// <summary>
            /// Amount = units × price × (1 − Dto1/100) × (1 − Dto2/100), rounded with the service's
            /// total mask. Example: 3 units at 10.00 with 10% and 5% gives 30 × 0.90 × 0.95 =
            /// 25.65.
            /// </summary>
            public void _CalcularImporte()
            {
                this._Importe = Documentos.Services._oMascaraImport.Redondeo(Convert.ToDecimal(this._Unidades *
                                                         this._Precio *
                                                         (1 - this._Dto1 / 100) *
                                                         (1 - this._Dto2 / 100)));
            }

            #region Metodos de validación
            /// <summary>
            /// Decides whether value may become this line's article. The extension hook gives the
            /// first verdict, and the built-in rules can only turn it into a refusal. An existing
            /// article cannot be replaced by a different one. A first article needs a default VAT
            /// type and must not be lot, size/colour, box or weight handled, nor have _Tipo 2.
            /// Setting the same article again keeps the hook's verdict. A refusal is shown only
            /// when a form is linked.
            /// </summary>
            private bool _ValorCorrectoArticulo(string value)
            {
                string lcErrText = "";
                bool lbAllowed = ExtensionesVentasExtServices.__Gestion_Delegada_Ext_Articulo_Before_Check(this, CampsDocVentaLin.Articulo, value, ref lcErrText);
                if (!string.IsNullOrWhiteSpace(this._Articulo) && string.Compare(this._Articulo, value) != 0)
                {
                    lbAllowed = false;
                    lcErrText = "No se permite modificar el articulo. " + Environment.NewLine +
                                "Pruebe a borrar el articulo e introducir uno de nuevo.";
                }
                else if (string.IsNullOrWhiteSpace(this._Articulo))
                {
                    // Uncoded articles need a default VAT type for the service's _Cliente and
                    // _Obra; without one, no first article is accepted at all.
                    if (string.IsNullOrWhiteSpace(new ArticuloSinCodificar(this._DocService._Cliente, this._DocService._Obra)._TipoIva))
                    {
                        lbAllowed = false;
                        lcErrText = "No tiene asignado IVA por defecto en la empresa. " + Environment.NewLine +
                            "Deberá asignar algún valor a este campo para poder introducir articulos sin codificar en materiales.";
                    }
                    else
                    {
                        Articulo loArticulo = new Articulo(value);
                        if (_TrabajaConLotes && (loArticulo != null) && loArticulo._Con_Lotes())
                        {
                            lbAllowed = false;
                            lcErrText =
                        "Imposible utilizar como material del servicio artículos con tratamiento de lotes." + Environment.NewLine +
                        "Puede incluir estos artículos posteriormente en albarán del servicio si lo necesita facturar";
                        }
                        else if (_TrabajaConTyC && loArticulo != null && loArticulo._Con_TallasyColores)
                        {
                            lbAllowed = false;
                            lcErrText =
                        "Imposible utilizar como material del servicio artículos con tratamiento de tallas y colores." + Environment.NewLine +
                        "Puede incluir estos artículos posteriormente en albarán del servicio si lo necesita facturar";
                        }
                        else if (_TrabajaConCajas && loArticulo != null && loArticulo._Con_Cajas)
                        {
                            lbAllowed = false;
                            lcErrText =
                        "Imposible utilizar como material del servicio artículos con tratamiento de cajas." + Environment.NewLine +
                        "Puede incluir estos artículos posteriormente en albarán del servicio si lo necesita facturar";
                        }
                        else if (_TrabajaConPeso && loArticulo != null && loArticulo._Con_Peso)
                        {
                            lbAllowed = false;
                            lcErrText =
                        "Imposible utilizar como material del servicio artículos con tratamiento de peso." + Environment.NewLine +
                        "Puede incluir estos artículos posteriormente en albarán del servicio si lo necesita facturar";
                        }
                        else if (loArticulo != null && loArticulo._Tipo == 2)
                        {
                            lbAllowed = false;
                            lcErrText =
                        "Imposible utilizar como material del servicio conceptos facturables." + Environment.NewLine +
                        "Puede incluir estos conceptos posteriormente en albarán del servicio si lo necesita facturar";
                        }

                    }

                }
                if (!lbAllowed && this._DocService._LinkForm)
                {
                      this._DocService._MessageBox(lcErrText,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Hand,
                                                            MessageBoxDefaultButton.Button1,
                                                            DialogResult.OK);
                }
                return lbAllowed;
            }

            /// <summary>
            /// Checks the 17-character code against the sale delivery note headers of the code's
            /// exercise. That exercise must have a database alias, and a row with this company,
            /// number and letter must exist. An exercise without an alias counts as missing.
            /// </summary>
            private bool _ExisteAlbaran(string value)
            {
                bool lbAllowed = false;
                string lcLetraAlbaran = value.Substring(0, 2);
                string lcNumeroAlbaran = value.Substring(2, 10).Trim().PadLeft(10);
                string lcEjercicioAlbaran = value.Substring(13, 4);
                if (DB._oAliasDBEjer.ContainsKey(lcEjercicioAlbaran))
                {
                    DataTable ldtComp = new DataTable();
                    // The table name is the exercise's alias plus C_ALBVEN, and the values go
                    // through DB.SQLString.
                    if (DB.SQLExec(string.Format("SELECT COUNT(*) AS registros FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3}",
                                                DB._oAliasDBEjer[lcEjercicioAlbaran] + "C_ALBVEN",
                                                DB.SQLString(this._Empresa),
                                                DB.SQLString(lcNumeroAlbaran),
                                                DB.SQLString(lcLetraAlbaran)), ref ldtComp) &&
                        ldtComp != null && ldtComp.Rows.Count > 0 && Convert.ToDecimal(ldtComp.Rows[0][0]) > 0)
                    {
                        lbAllowed = true;
                    }
                }

                //Informamos solo si queremos que se informe en el mensaje
                if (this._DocService._LinkForm && !string.IsNullOrWhiteSpace(value) && value.Trim() != "/" && !lbAllowed)
                {
                    // The message explains the accepted input format; a blank code or a bare "/"
                    // fails without any message.
                    string lcMsg = "No Existe el albarán número: " + value + "\n\nPara poder asociar un número de documento puedes utilizar la tecla F4 y seleccionar un documento o introducir directamente el número de documento con el siguiente formato:\n[Serie de documento][Número de documento sin espacios] /[Ejercicio fiscal del documento]";

                    this._DocService._MessageBox(lcMsg,
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Hand,
                                                           MessageBoxDefaultButton.Button1,
                                                           DialogResult.OK);
                }
                return lbAllowed;
            }
            #endregion
            /// <summary>
            /// A line is locked when it has an article and its exercise + company + letter + number
            /// equal the service's own delivery note, which marks it as transferred there. During
            /// loading, or without a parent, every line is modifiable. _Unidades, _Fecha and
            /// _DeleteItem depend on this check.
            /// </summary>
            public bool _EsLineaModificable(bool lSacarMensaje = true)
            {
               bool lbModificable = true;
                if (!string.IsNullOrWhiteSpace(this._Articulo) && loParent!=null && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(this._DocService._Albaran) && this._DocService._AlbaranEjercicio + this._DocService._Empresa + this._DocService._AlbaranLetra + this._DocService._Albaran == (this._Alb_ejer + this._Empresa + this._Alb_let + this._Albaran))
                {
                    string lcMsg = "Esta línea ha sido traspasada a un documento de venta." + Environment.NewLine +
                                   "Si la quiere modificar o eliminar tendrá que eliminar antes el documento."; 
                    if (lSacarMensaje && this._DocService._LinkForm)
                    {
                        this._DocService._MessageBox(lcMsg, 
                                                           MessageBoxButtons.OK, 
                                                           MessageBoxIcon.Hand, 
                                                           MessageBoxDefaultButton.Button1, 
                                                           DialogResult.OK);
                    }
                    lbModificable = false;
                }
                return lbModificable;

            }
        }

        #endregion

        /// <summary>
        /// The table and grid columns are defined right away. The masks, user flags and discount
        /// count have already been read by field initializers before this runs.
        /// </summary>
        public ServiceMateriales()
        {
            this.CrearEstructura();
        }

        /// <summary>
        /// Registers the validation handler and declares each serv_mat column in grid order: hidden
        /// key fields, the visible article and price block, the sale delivery note link and the
        /// regularization link. The first argument of _AddCampoTRel names the Linia property bound
        /// to the column.
        /// </summary>
        private void CrearEstructura()
        {
            this._Error_Validar_Valor += new _Error_Validar_Valor_Handler(this.serv_mat__Error_Validar_Valor);
            base._DataBase = "SERVICES";
            base._Tabla = "serv_mat";
            base._Condicion = "";
            base._Titulo_Browser = "Buscar serv_mat";

            #region Campos en claves
            // Key columns are hidden; their values come from the owning service in _Load.
            ewCampoTRel loEjercicio;
            loEjercicio = _AddCampoTRel("_Ejercicio", "Ejercicio", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loEjercicio._Editable = true;
            loEjercicio._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loEjercicio._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loEjercicio._ExpandirPunto = false;
            loEjercicio._FormatString = "";
            loEjercicio._PermiteDuplicados = true;
            loEjercicio._TipoColumna = gridColumnsTypes.Texto;
            loEjercicio._Titulo = "EJERCICIO";
            loEjercicio._Updatable = true;
            loEjercicio._Validar_Asignar_Cargando = false;
            loEjercicio._Validar_Dato_BaseDatos = "";
            loEjercicio._Validar_Dato_Campos = "";
            loEjercicio._Validar_Dato_CampoTRel_Asignar = "";
            loEjercicio._Validar_Dato_Clave = "";
            loEjercicio._Validar_Dato_Tabla = "";
            loEjercicio._Visible = false;

            ewCampoTRel loEmpresa;
            loEmpresa = _AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loEmpresa._Editable = true;
            loEmpresa._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loEmpresa._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loEmpresa._ExpandirPunto = false;
            loEmpresa._FormatString = "";
            loEmpresa._PermiteDuplicados = true;
            loEmpresa._TipoColumna = gridColumnsTypes.Texto;
            loEmpresa._Titulo = "EMPRESA";
            loEmpresa._Updatable = true;
            loEmpresa._Validar_Asignar_Cargando = false;
            loEmpresa._Validar_Dato_BaseDatos = "";
            loEmpresa._Validar_Dato_Campos = "";
            loEmpresa._Validar_Dato_CampoTRel_Asignar = "";
            loEmpresa._Validar_Dato_Clave = "";
            loEmpresa._Validar_Dato_Tabla = "";
            loEmpresa._Visible = false;

            ewCampoTRel loNumero;
            loNumero = _AddCampoTRel("_Numero", "Numero", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loNumero._Editable = true;
            loNumero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loNumero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loNumero._ExpandirPunto = false;
            loNumero._FormatString = "";
            loNumero._PermiteDuplicados = true;
            loNumero._TipoColumna = gridColumnsTypes.Texto;
            loNumero._Titulo = "NUMERO";
            loNumero._Updatable = true;
            loNumero._Validar_Asignar_Cargando = false;
            loNumero._Validar_Dato_BaseDatos = "";
            loNumero._Validar_Dato_Campos = "";
            loNumero._Validar_Dato_CampoTRel_Asignar = "";
            loNumero._Validar_Dato_Clave = "";
            loNumero._Validar_Dato_Tabla = "";
            loNumero._Visible = false;

            ewCampoTRel loLetra;
            loLetra = _AddCampoTRel("_Letra", "Letra", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loLetra._AnchoColumna = System.Convert.ToDecimal(7);
            loLetra._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            loLetra._Editable = true;
            loLetra._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loLetra._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loLetra._ExpandirPunto = false;
            loLetra._FormatString = "";
            loLetra._PermiteDuplicados = true;
            loLetra._TipoColumna = gridColumnsTypes.Texto;
            loLetra._Titulo = "LETRA";
            loLetra._Updatable = true;
            loLetra._Validar_Asignar_Cargando = false;
            loLetra._Validar_Dato_BaseDatos = "";
            loLetra._Validar_Dato_Campos = "";
            loLetra._Validar_Dato_CampoTRel_Asignar = "";
            loLetra._Validar_Dato_Clave = "";
            loLetra._Validar_Dato_Tabla = "";
            loLetra._Visible = false;

            ewCampoTRel loLinea;
            loLinea = _AddCampoTRel("_Linea", "Linea", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loLinea._Editable = true;
            loLinea._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loLinea._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loLinea._ExpandirPunto = false;
            loLinea._FormatString = "";
            loLinea._PermiteDuplicados = true;
            // The line key column is typed Entero, while the other key columns are text.
            loLinea._TipoColumna = gridColumnsTypes.Entero;
            loLinea._Titulo = "LINEA";
            loLinea._Updatable = true;
            loLinea._Validar_Asignar_Cargando = false;
            loLinea._Validar_Dato_BaseDatos = "";
            loLinea._Validar_Dato_Campos = "";
            loLinea._Validar_Dato_CampoTRel_Asignar = "";
            loLinea._Validar_Dato_Clave = "";
            loLinea._Validar_Dato_Tabla = "";
            loLinea._Visible = false;

            #endregion

            #region Campos que se usan tanto en pedidos como en albaranes de venta

            ewCampoTRel loArticulo;
            // The article column is checked against the GESTION articulo table by Codigo, copies
            // Nombre and Cost_ult1, and offers article browse and maintenance buttons.
            loArticulo = _AddCampoTRel("_Articulo", "Articulo", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loArticulo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loArticulo._Editable = true;
            loArticulo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loArticulo._Error_Validar_Dato = "El código introducido no se encuentra en el fichero de artículos.";
            loArticulo._ExpandirPunto = false;
            loArticulo._FormatString = "";
            loArticulo._PermiteDuplicados = true;
            loArticulo._TipoColumna = gridColumnsTypes.Texto;
            loArticulo._Titulo = "Articulo";
            loArticulo._Updatable = true;
            loArticulo._Validar_Asignar_Cargando = true;
            loArticulo._Validar_Dato_BaseDatos = "GESTION";
            loArticulo._Validar_Dato_Tabla = "articulo";
            loArticulo._Validar_Dato_Clave = "Codigo";
            loArticulo._Validar_Dato_Campos = "Nombre,Cost_ult1";
            loArticulo._Validar_Dato_CampoTRel_Asignar = "Nombre,Cost_ult1";
            loArticulo._Validar_Asignar_Cargando = true;
            loArticulo._Visible = true;
            loArticulo._Browser = new brinoria.botones.btBrowArticulo();
            ((brinoria.botones.btBrowArticulo)(loArticulo._Browser))._Condicion = "";
            loArticulo._Mante = new brinoria.botones.btManteArticulos();

            ewCampoTRel loNombre;
            loNombre = _AddCampoTRel("_Nombre", "Nombre", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loNombre._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            loNombre._Editable = true;
            loNombre._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loNombre._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loNombre._ExpandirPunto = false;
            loNombre._FormatString = "";
            loNombre._PermiteDuplicados = true;
            loNombre._TipoColumna = gridColumnsTypes.Texto;
            loNombre._Titulo = "Nombre";
            loNombre._Updatable = true;
            loNombre._Validar_Asignar_Cargando = false;
            loNombre._Validar_Dato_BaseDatos = "";
            loNombre._Validar_Dato_Campos = "";
            loNombre._Validar_Dato_CampoTRel_Asignar = "";
            loNombre._Validar_Dato_Clave = "";
            loNombre._Validar_Dato_Tabla = "";
            loNombre._Visible = true;

            ewCampoTRel loUnidades;
            loUnidades = _AddCampoTRel("_Unidades", "Unidades", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loUnidades._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loUnidades._Editable = true;
            loUnidades._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loUnidades._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loUnidades._ExpandirPunto = false;
            loUnidades._FormatString = "";
            loUnidades._PermiteDuplicados = true;
            loUnidades._TipoColumna = gridColumnsTypes.Número;
            loUnidades._Titulo = "Unidades";
            loUnidades._Updatable = true;
            loUnidades._Validar_Asignar_Cargando = false;
            loUnidades._Validar_Dato_BaseDatos = "";
            loUnidades._Validar_Dato_Campos = "";
            loUnidades._Validar_Dato_CampoTRel_Asignar = "";
            loUnidades._Validar_Dato_Clave = "";
            loUnidades._Validar_Dato_Tabla = "";
            loUnidades._Visible = true;
            loUnidades._Mascara = _oMascaraUnidades;

            ewCampoTRel loCoste2;
            loCoste2 = _AddCampoTRel("_Coste", "Coste", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loCoste2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            // Cost is editable only when the services configuration allows it, and it is hidden
            // from users with the cost restriction.
            loCoste2._Editable = SERVICES._ServicesConfig._PermitirModificarCosteMaterial;
            loCoste2._ExpandirPunto = false;
            loCoste2._FormatString = "";
            loCoste2._PermiteDuplicados = true;
            loCoste2._TipoColumna = gridColumnsTypes.Número;
            loCoste2._Titulo = "Coste";
            loCoste2._Updatable = true;
            loCoste2._Validar_Asignar_Cargando = false;
            loCoste2._Validar_Dato_BaseDatos = "";
            loCoste2._Validar_Dato_Campos = "";
            loCoste2._Validar_Dato_CampoTRel_Asignar = "";
            loCoste2._Validar_Dato_Clave = "";
            loCoste2._Validar_Dato_Tabla = "";
            loCoste2._Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
            loCoste2._Mascara = _oMascaraImporte;

            ewCampoTRel loPrecio2;
            loPrecio2 = _AddCampoTRel("_Precio", "Precio", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loPrecio2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loPrecio2._Editable = true;
            loPrecio2._ExpandirPunto = false;
            loPrecio2._FormatString = "";
            loPrecio2._PermiteDuplicados = true;
            loPrecio2._TipoColumna = gridColumnsTypes.Número;
            loPrecio2._Titulo = "Precio";
            loPrecio2._Updatable = true;
            loPrecio2._Validar_Asignar_Cargando = false;
            loPrecio2._Validar_Dato_BaseDatos = "";
            loPrecio2._Validar_Dato_Campos = "";
            loPrecio2._Validar_Dato_CampoTRel_Asignar = "";
            loPrecio2._Validar_Dato_Clave = "";
            loPrecio2._Validar_Dato_Tabla = "";
            // Price and amount appear only when material prices are enabled and the user is not
            // restricted; the discount columns also follow the configured count.
            loPrecio2._Visible = SERVICES._ServicesConfig._ColumnaPrecioMaterial && !llAccesoDenegadoUsuarioVerPrecioServicio;
            loPrecio2._Mascara = _oMascaraPrecio;

            ewCampoTRel loDto1_2;
            loDto1_2 = _AddCampoTRel("_Dto1", "Dto1", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loDto1_2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loDto1_2._Editable = true;
            loDto1_2._ExpandirPunto = false;
            loDto1_2._FormatString = "";
            loDto1_2._PermiteDuplicados = true;
            loDto1_2._TipoColumna = gridColumnsTypes.Número;
            loDto1_2._Titulo = "Dto1";
            loDto1_2._Updatable = true;
            loDto1_2._Validar_Asignar_Cargando = false;
            loDto1_2._Validar_Dato_BaseDatos = "";
            loDto1_2._Validar_Dato_Campos = "";
            loDto1_2._Validar_Dato_CampoTRel_Asignar = "";
            loDto1_2._Validar_Dato_Clave = "";
            loDto1_2._Validar_Dato_Tabla = "";
            loDto1_2._Visible = SERVICES._ServicesConfig._ColumnaPrecioMaterial && _NumeroDeColumnasDeDto > 0;
            loDto1_2._Mascara = _oMascaraPorcent;

            ewCampoTRel loDto2_2;
            loDto2_2 = _AddCampoTRel("_Dto2", "Dto2", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loDto2_2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loDto2_2._Editable = true;
            loDto2_2._ExpandirPunto = false;
            loDto2_2._FormatString = "";
            loDto2_2._PermiteDuplicados = true;
            loDto2_2._TipoColumna = gridColumnsTypes.Número;
            loDto2_2._Titulo = "Dto2";
            loDto2_2._Updatable = true;
            loDto2_2._Validar_Asignar_Cargando = false;
            loDto2_2._Validar_Dato_BaseDatos = "";
            loDto2_2._Validar_Dato_Campos = "";
            loDto2_2._Validar_Dato_CampoTRel_Asignar = "";
            loDto2_2._Validar_Dato_Clave = "";
            loDto2_2._Validar_Dato_Tabla = "";
            loDto2_2._Visible = SERVICES._ServicesConfig._ColumnaPrecioMaterial && _NumeroDeColumnasDeDto > 1;
            loDto2_2._Mascara = _oMascaraPorcent;

            ewCampoTRel loImporte2;
            loImporte2 = _AddCampoTRel("_Importe", "Importe", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loImporte2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loImporte2._Editable = true;
            loImporte2._ExpandirPunto = false;
            loImporte2._FormatString = "";
            loImporte2._PermiteDuplicados = true;
            loImporte2._TipoColumna = gridColumnsTypes.Número;
            loImporte2._Titulo = "Importe";
            loImporte2._Updatable = true;
            loImporte2._Validar_Asignar_Cargando = false;
            loImporte2._Validar_Dato_BaseDatos = "";
            loImporte2._Validar_Dato_Campos = "";
            loImporte2._Validar_Dato_CampoTRel_Asignar = "";
            loImporte2._Validar_Dato_Clave = "";
            loImporte2._Validar_Dato_Tabla = "";
            loImporte2._Visible = SERVICES._ServicesConfig._ColumnaPrecioMaterial && !llAccesoDenegadoUsuarioVerPrecioServicio;
            loImporte2._Mascara = _oMascaraImporte;


            ewCampoTRel loFecha2;
            loFecha2 = _AddCampoTRel("_Fecha", "Fecha", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loFecha2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loFecha2._Editable = true;
            loFecha2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loFecha2._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loFecha2._ExpandirPunto = false;
            loFecha2._FormatString = "";
            loFecha2._PermiteDuplicados = true;
            loFecha2._TipoColumna = gridColumnsTypes.Fecha;
            loFecha2._Titulo = "Fecha";
            loFecha2._Updatable = true;
            loFecha2._Validar_Asignar_Cargando = false;
            loFecha2._Validar_Dato_BaseDatos = "";
            loFecha2._Validar_Dato_Campos = "";
            loFecha2._Validar_Dato_CampoTRel_Asignar = "";
            loFecha2._Validar_Dato_Clave = "";
            loFecha2._Validar_Dato_Tabla = "";
            loFecha2._Visible = true;

            #endregion

            #region Campos de traspaso a albaran de venta

            ewCampoTRel loAlbTemp_let2;
            loAlbTemp_let2 = _AddCampoTRel("_Alb_let", "Alb_let", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loAlbTemp_let2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            // The three stored delivery note parts are hidden and read-only; users edit the
            // combined _CodigoAlbaran instead.
            loAlbTemp_let2._Editable = false;
            loAlbTemp_let2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loAlbTemp_let2._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loAlbTemp_let2._ExpandirPunto = false;
            loAlbTemp_let2._FormatString = "";
            loAlbTemp_let2._PermiteDuplicados = true;
            loAlbTemp_let2._TipoColumna = gridColumnsTypes.Texto;
            loAlbTemp_let2._Titulo = "Letra";
            loAlbTemp_let2._Updatable = true;
            loAlbTemp_let2._Validar_Asignar_Cargando = false;
            loAlbTemp_let2._Validar_Dato_BaseDatos = "";
            loAlbTemp_let2._Validar_Dato_Campos = "";
            loAlbTemp_let2._Validar_Dato_CampoTRel_Asignar = "";
            loAlbTemp_let2._Validar_Dato_Clave = "";
            loAlbTemp_let2._Validar_Dato_Tabla = "";
            loAlbTemp_let2._Visible = false;

            ewCampoTRel loAlbaran2;
            loAlbaran2 = _AddCampoTRel("_Albaran", "Albaran", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loAlbaran2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loAlbaran2._Editable = false;
            loAlbaran2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loAlbaran2._Error_Validar_Dato = "El Albarán indicado no existe.";
            loAlbaran2._ExpandirPunto = false;
            loAlbaran2._FormatString = "";
            loAlbaran2._PermiteDuplicados = true;
            loAlbaran2._TipoColumna = gridColumnsTypes.Texto;
            loAlbaran2._Titulo = "Número";
            loAlbaran2._Updatable = true;
            loAlbaran2._Validar_Asignar_Cargando = true;
            loAlbaran2._Validar_Dato_BaseDatos = "";
            loAlbaran2._Validar_Dato_Tabla = "";
            loAlbaran2._Validar_Dato_Clave = "";
            loAlbaran2._Validar_Dato_Campos = "";
            loAlbaran2._Validar_Dato_CampoTRel_Asignar = "";
            loAlbaran2._Validar_Asignar_Cargando = false;
            loAlbaran2._Visible = false;


            ewCampoTRel loPruebaNuevaClaveAlb_let2;
            // Combined delivery note code, 17 characters wide and captioned "Alb. Venta". It is
            // validated against GESTION c_albven by Letra+Numero and writes back _Alb_let and
            // _Albaran. It is not updatable, unlike the three parts it is built from.
            loPruebaNuevaClaveAlb_let2 = _AddCampoTRel("_CodigoAlbaran", "", true, true, true, "Alb. Venta", gridColumnsTypes.Texto, "", System.Convert.ToDecimal(17), null, "");
            loPruebaNuevaClaveAlb_let2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loPruebaNuevaClaveAlb_let2._Editable = true;
            loPruebaNuevaClaveAlb_let2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loPruebaNuevaClaveAlb_let2._Error_Validar_Dato = "El Albarán indicado no existe.\n\nPara poder asociar un número de documento puedes utilizar la tecla F4 y seleccionar un documento o introducir directamente el número de documento con el siguiente formato:\n[Serie de documento][Número de documento sin espacios] /[Ejercicio fiscal del documento]";
            loPruebaNuevaClaveAlb_let2._ExpandirPunto = false;
            loPruebaNuevaClaveAlb_let2._PermiteDuplicados = true;
            loPruebaNuevaClaveAlb_let2._Titulo = "Alb. Venta";
            loPruebaNuevaClaveAlb_let2._Updatable = false;
            loPruebaNuevaClaveAlb_let2._Validar_Asignar_Cargando = true;
            loPruebaNuevaClaveAlb_let2._Validar_Dato_BaseDatos = "GESTION";
            loPruebaNuevaClaveAlb_let2._Validar_Dato_Tabla = "c_albven";
            loPruebaNuevaClaveAlb_let2._Validar_Dato_Clave = "Letra+Numero";
            loPruebaNuevaClaveAlb_let2._Validar_Dato_Campos = "Letra,Numero";
            loPruebaNuevaClaveAlb_let2._Validar_Dato_CampoTRel_Asignar = "_Alb_let,_Albaran";
            loPruebaNuevaClaveAlb_let2._Validar_Asignar_Cargando = true;
            loPruebaNuevaClaveAlb_let2._Visible = true;
            loPruebaNuevaClaveAlb_let2._Browser = new brinoria.botones.btBrowAlbaranVenta();
            loPruebaNuevaClaveAlb_let2._Mante = new brinoria.botones.btMante();

            ewCampoTRel loAlb_ejer2;
            loAlb_ejer2 = _AddCampoTRel("_Alb_ejer", "Alb_ejer", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loAlb_ejer2._Editable = false;
            loAlb_ejer2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loAlb_ejer2._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loAlb_ejer2._ExpandirPunto = false;
            loAlb_ejer2._FormatString = "";
            loAlb_ejer2._PermiteDuplicados = true;
            loAlb_ejer2._TipoColumna = gridColumnsTypes.Texto;
            loAlb_ejer2._Titulo = "Ejercicio Alb.V.";
            loAlb_ejer2._Updatable = true;
            loAlb_ejer2._Validar_Asignar_Cargando = false;
            loAlb_ejer2._Validar_Dato_BaseDatos = "";
            loAlb_ejer2._Validar_Dato_Campos = "";
            loAlb_ejer2._Validar_Dato_CampoTRel_Asignar = "";
            loAlb_ejer2._Validar_Dato_Clave = "";
            loAlb_ejer2._Validar_Dato_Tabla = "";
            loAlb_ejer2._Visible = false;

            #endregion

            #region Campos que se actualizan en el albarán regularizador en caso necesario
            // Regularization link: the document number is shown, checked against GESTION C_ALBARE
            // and opened with F5; its line and exercise stay hidden.
            ewCampoTRel loAlbReg;
            loAlbReg = _AddCampoTRel("_AlbReg", "Albreg", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loAlbReg._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            loAlbReg._Editable = false;
            loAlbReg._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loAlbReg._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loAlbReg._ExpandirPunto = false;
            loAlbReg._FormatString = "";
            loAlbReg._PermiteDuplicados = true;
            loAlbReg._TipoColumna = gridColumnsTypes.Texto;
            loAlbReg._Titulo = "Alb. regulación";
            loAlbReg._Updatable = true;
            loAlbReg._Validar_Asignar_Cargando = true;
            loAlbReg._Validar_Dato_BaseDatos = "GESTION";
            loAlbReg._Validar_Dato_Tabla = "C_ALBARE";
            loAlbReg._Validar_Dato_Clave = "";
            loAlbReg._Validar_Dato_Campos = "";
            loAlbReg._Validar_Dato_CampoTRel_Asignar = "";
            loAlbReg._Visible = true;
            loAlbReg._Mante = new brinoria.botones.btMante();

            ewCampoTRel loAlbReg_lin;
            loAlbReg_lin = _AddCampoTRel("_AlbReg_lin", "AlbReg_lin", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loAlbReg_lin._Editable = false;
            loAlbReg_lin._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loAlbReg_lin._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loAlbReg_lin._ExpandirPunto = false;
            loAlbReg_lin._FormatString = "";
            loAlbReg_lin._PermiteDuplicados = true;
            loAlbReg_lin._TipoColumna = gridColumnsTypes.Texto;
            loAlbReg_lin._Titulo = "Num. Linea Alb. reg.";
            loAlbReg_lin._Updatable = true;
            loAlbReg_lin._Validar_Asignar_Cargando = true;
            loAlbReg_lin._Validar_Dato_BaseDatos = "";
            loAlbReg_lin._Validar_Dato_Campos = "";
            loAlbReg_lin._Validar_Dato_CampoTRel_Asignar = "";
            loAlbReg_lin._Validar_Dato_Clave = "";
            loAlbReg_lin._Validar_Dato_Tabla = "";
            loAlbReg_lin._Visible = false;

            ewCampoTRel loAlbReg_eje;
            loAlbReg_eje = _AddCampoTRel("_AlbReg_eje", "AlbReg_eje", true, true, true, "", gridColumnsTypes.Texto, null, System.Convert.ToDecimal(0), null, "");
            loAlbReg_eje._Editable = false;
            loAlbReg_eje._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loAlbReg_eje._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loAlbReg_eje._ExpandirPunto = false;
            loAlbReg_eje._FormatString = "";
            loAlbReg_eje._PermiteDuplicados = true;
            loAlbReg_eje._TipoColumna = gridColumnsTypes.Texto;
            loAlbReg_eje._Titulo = "Ejercicio Alb. reg.";
            loAlbReg_eje._Updatable = true;
            loAlbReg_eje._Validar_Asignar_Cargando = true;
            loAlbReg_eje._Validar_Dato_BaseDatos = "";
            loAlbReg_eje._Validar_Dato_Campos = "";
            loAlbReg_eje._Validar_Dato_CampoTRel_Asignar = "";
            loAlbReg_eje._Validar_Dato_Clave = "";
            loAlbReg_eje._Validar_Dato_Tabla = "";
            loAlbReg_eje._Visible = false;
            #endregion
        }

        /// <summary>
        /// F5 on a non-empty _AlbReg cell opens that regularization document. On a non-empty
        /// _CodigoAlbaran cell, it opens the linked sale delivery note as a modal dialog, loaded
        /// from the current row's company, number, letter and exercise. The grid row index is used
        /// as the position in _Lineas, so the two must line up.
        /// </summary>
        public void mantegrid__F5_BeforeClick(object sender, ref brinoria.botones.btMante toMante)
        {
            int columnaActualDondeEstamos = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
            if (!string.IsNullOrWhiteSpace((((Mantegrid)sender)._CurrentCel.Value.ToString())) && columnaActualDondeEstamos == ((Mantegrid)sender)._Grid.Columns.IndexOf(((Mantegrid)sender)._Grid.Columns["_AlbReg"]))
            {
                StockAlbRegulari goAlbSt = new StockAlbRegulari();
                goAlbSt._Numero = ((Mantegrid)sender)._CurrentCel.Value.ToString();
                goAlbSt._Show();
            }
            if (!string.IsNullOrWhiteSpace((((Mantegrid)sender)._CurrentCel.Value.ToString())) && columnaActualDondeEstamos == ((Mantegrid)sender)._Grid.Columns.IndexOf(((Mantegrid)sender)._Grid.Columns["_CodigoAlbaran"]))
            {

                var frmExec = new frmDocVentaAlbaran();
                var loLin = this._Lineas[((Mantegrid)sender)._Grid.CurrentRow.Index];
                frmExec._Mantener_Ejecucion = true;
                frmExec._Documento._Load(loLin._Empresa, loLin._Albaran, loLin._Alb_let, loLin._Alb_ejer);
                frmExec._ShowDialog();
            }
        }

        /// <summary>
        /// Forwards base validation errors to _Error_Validar_serv_mat and then refreshes. With no
        /// subscriber, the error is dropped and nothing is refreshed.
        /// </summary>
        private void serv_mat__Error_Validar_Valor(string errorMessage)
        {
            if (_Error_Validar_serv_mat != null)
            {
                _Error_Validar_serv_mat(errorMessage);
                // Necesario para actualizar la información en el formulario de materiales cuando cambiamos de ejercicio.
               base._Refresh("");
            }
        }

        /// <summary>
        /// Carga los valores de su servicio
        /// </summary>
        public override void _Load()
        {

            // The owning service comes from the principal maintenance. Its key values are copied
            // into the filter keys before base._Load runs, and the loaded items are then exposed
            // as _Lineas.
            this.loDocService = (Documentos.Services)base._ewMantePrincipal;
            if (this.loDocService != null)
            {
                this._Claves._Ejercicio._Valor = this.loDocService._Ejercicio;
                this._Claves._Empresa._Valor = this.loDocService._Empresa;
                this._Claves._Numero._Valor = this.loDocService._Numero;
                this._Claves._Letra._Valor = this.loDocService._Letra;
            }
            base._Load();
            // _Lineas is the list the stock methods and the F5 lookup use; it is only filled after
            // this load.
            this._Lineas = this._Items;
        }

        /// <summary>
        /// Typed as object; the setter casts to Documentos.Services, so any other type throws.
        /// </summary>
        public object _DocService
        {
            get
            {
                return this.loDocService;
            }
            set
            {
                this.loDocService = (Documentos.Services)value;
            }
        }

        /// <summary>
        /// Deletion is refused for transferred lines, or when the extension vetoes it. After a
        /// successful delete, the line's regularization entry is removed and the lines are saved.
        /// The service recalculates whenever the vetoes pass, so a failed base delete still
        /// triggers a recalc.
        /// </summary>
        public override bool _DeleteItem(Linia toItem)
        {
            // Called with the message enabled, so a locked line tells the user why it can't be
            // deleted.
            if (!toItem._EsLineaModificable())
            {
                return false;
            }
            if (!ExtensionesVentasExtServices.__Delete_Extendido(toItem, false))
            {
                return false;
            }
            bool lbRetornar = base._DeleteItem(toItem);
            if (lbRetornar)
            {
                //Recuperamos el stock
                this._DescontarStock(toItem);
                this._Save();
            }
            //Hacemos un calculo de lineas para indicar que hay lineas nuevas o borradas
            ((Documentos.Services)this._DocService)._RecalculoLineas(true);
            return lbRetornar;
        }


        /// <summary>
        /// Removes each line's regularization entry, then saves the material lines.
        /// </summary>
        public void _RecuperarTodoStock()
        {
            foreach (Linia loLin in this._Lineas)
            {
                this._DescontarStock(loLin);
            }
            this._Save();
        }
        /// <summary>
        /// Syncs each line into a regularization document, reusing or creating one per date, then
        /// saves the material lines.
        /// </summary>
        public void _DescontarTodoStock()
        {
            foreach (Linia loLin in this._Lineas)
            {
                this._ActualizarStock(loLin);
            }
            this._Save();
        }
        /// <summary>
        /// Bound list of lines, set by _Load from the base items.
        /// </summary>
        public BindingList<Linia> _Lineas { get; set; }

        public void _SaveLinea(Linia toItem)
        {
            if (toItem.Fila_Plena())
            {

                //Comprobar si la linea no esta en el ConsultaInicial y no esta en activos
                string lcPrimaryKey = this._ClaveRegistro(toItem, false);
                if (this._ConsultaInicial.Select(lcPrimaryKey).Count() <= 0 && this.updatedItems.Contains(toItem))
                {
                }
            }


        }
        
        /// <summary>
        /// Removes the line's entry from its regularization document and clears the line's link. If
        /// the document can't be loaded, the link is left as it is. The document object is saved
        /// either way.
        /// </summary>
        public void _DescontarStock(Linia toItem)

        {
            StockAlbRegulari goAlbSt = new StockAlbRegulari();
            bool llCargarAlbaranRegulari = this._CargarAlbaranRegulari(toItem, ref goAlbSt);
            if (llCargarAlbaranRegulari)
            {
                this._BuscarYBorrarLineaAlbaranRegulari(toItem, goAlbSt);

            }
            goAlbSt._Save();

        }
        /// <summary>
        /// Este codigo gestiona la actualizacion de datos en un  albaran regularizar de los propios albaranes del services
        /// </summary>
        public void _ActualizarStock(Linia toItem)
        {
            // Lines without an article, and lines transferred to the service's own delivery note,
            // are not mirrored into stock.
            if (string.IsNullOrWhiteSpace(toItem._Articulo) || 
                (!string.IsNullOrWhiteSpace(toItem._Albaran) &&
                toItem._Alb_ejer + toItem._Empresa + toItem._Alb_let + toItem._Albaran == 
                this.loDocService._AlbaranEjercicio + this.loDocService._Empresa + 
                this.loDocService._AlbaranLetra + this.loDocService._Albaran))
            {
                return;
            }
            //Obtener el AlbaranRegular del material, en caso de no tenerlo creaselo y añadele la linea 
            //y en caso de ya existir conseguir la letra número y linea


            StockAlbRegulari goAlbSt = new StockAlbRegulari();
            // There are three cases. If the linked document still has the line's date, its line is
            // updated in place. Otherwise the line leaves its old document and joins a document
            // already used by another line with the same date. Failing that, a new document is
            // created, but only for non-zero units, with observations naming the service as letter
            // + number + "/" + exercise.
            bool llCargarAlbaranRegulari = this._CargarAlbaranRegulari(toItem, ref goAlbSt);
            // This date test compares full DateTime values, while the same-date search below
            // compares only the date parts.
            if (llCargarAlbaranRegulari && goAlbSt._Fecha == toItem._Fecha)
            {
                this._BuscarYActualizarLinea(toItem, goAlbSt);
            }
            else
            {
                if (llCargarAlbaranRegulari)
                {
                    this._BuscarYBorrarLineaAlbaranRegulari(toItem, goAlbSt);
                }
                if (this._BuscarAlbaranRegulariConMismaFecha(toItem, ref goAlbSt))
                {
                    this._AddLineaAlbaranRegular(goAlbSt, toItem);
                }
                else if (toItem._Unidades != 0)
                {
                    goAlbSt = this._CrearAlbaranRegulari(toItem._Letra + toItem._Numero + "/" + toItem._Ejercicio, toItem);
                }


            }
            // goAlbSt is null only when creating a document failed; otherwise the loaded or
            // created document is saved.
            if (goAlbSt != null)
            {
                goAlbSt._Save();
            }

        }
        /// <summary>
        /// Busca en las lineas de todos los albaranes regulaciones del servicio si hay mas de un albaran con la fecha de la
        /// del material en curso y si la tiene carga el albaran de regularizaicon en el parametro de salida
        /// </summary>
        private bool _BuscarAlbaranRegulariConMismaFecha(Linia toItem, ref StockAlbRegulari stockAlbRegulari)
        {


            // Takes the first material line with the same calendar date and a regularization link,
            // and loads that document into the output parameter.
            Linia loLinAlbReg = this._Lineas.Where(loLin => loLin._Fecha.Date == toItem._Fecha.Date && !string.IsNullOrWhiteSpace(loLin._AlbReg)).FirstOrDefault();
            if (loLinAlbReg != null && this._CargarAlbaranRegulari(loLinAlbReg, ref stockAlbRegulari))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Finds the regularization line by the stored line number; a value above 32767 makes
        /// Convert.ToInt16 throw. It deletes that line, deletes the whole document when no lines
        /// remain, and saves. The material's link is cleared even when no matching line was found,
        /// and the result is always true.
        /// </summary>
        private bool _BuscarYBorrarLineaAlbaranRegulari(Linia toItem, StockAlbRegulari goAlbSt)
        {
            //Busca la linea que le corresponde en el albaran regulaizar
            StockAlbRegulari.ArticuloStockAlbRegulari loLinAlbReg = new StockAlbRegulari.ArticuloStockAlbRegulari(goAlbSt);
            Int16 lcLinea = Convert.ToInt16(toItem._AlbReg_lin);
            loLinAlbReg = goAlbSt._Lineas.Where(loLin => loLin._Linea == lcLinea).FirstOrDefault();
            if (loLinAlbReg != null)
            {
                loLinAlbReg._Delete();
                if (goAlbSt._Lineas.Count() == 0)
                {
                    goAlbSt._Delete();
                }
                goAlbSt._Save();
            }
            toItem._AlbReg = "";
            toItem._AlbReg_lin = 0;
            toItem._AlbReg_eje = "";
            return true;
        }

        /// <summary>
        /// Creates and saves a new regularization document for one material line. It takes the type
        /// from the services config, the global warehouse, the next number, the line's date without
        /// time, and observations naming the service. It returns null when the save fails. toItem
        /// must be given, because its date is read.
        /// </summary>
        private StockAlbRegulari _CrearAlbaranRegulari(string tcNumService, Linia toItem = null)
        {
            StockAlbRegulari goAlbSt = new StockAlbRegulari();
            goAlbSt._New();
            goAlbSt._TipoRegularizacion = SERVICES._ServicesConfig._TipoRegularizacion;
            goAlbSt._Almacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            goAlbSt._Numero = goAlbSt._Obten_Nuevo_Numero();
            goAlbSt._Fecha = toItem._Fecha.Date;
            goAlbSt._Observaciones = "Alb.Reg. AUTOMÁTICO por creación de lineas de materiales en el servicio " + tcNumService.Trim();
            //Colocaremos operario
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
            {
                string lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                if (!string.IsNullOrWhiteSpace(lcCajaTPV))
                {
                    CajaVenta loCaj = new CajaVenta(lcCajaTPV);
                    goAlbSt._Operario = Convert.ToString(loCaj._Campo("operario"));
                }
                if (string.IsNullOrWhiteSpace(goAlbSt._Operario))
                {
                    DataTable ldtOpe = new DataTable();
                    DB.SQLExec(" Select operario From " + DB.SQLDatabase("GESTION", "CODIGOS"), ref ldtOpe);

                    if (ldtOpe.Rows.Count > 0)
                    {
                        goAlbSt._Operario = ldtOpe.Rows[0].ItemArray[0].ToString();
                    }
                    else
                    {
                        goAlbSt._Operario = "01";
                    }
                        FUNCTIONS._DisposeDatatable(ref ldtOpe);
                }

            }


            // The material line is added before the first save; _AddLineaAlbaranRegular links it
            // to the document's number and line.
            this._AddLineaAlbaranRegular(goAlbSt, toItem);
            bool llRetorno = goAlbSt._Save();
            if (llRetorno)
            {
                string lcAlbReg = goAlbSt._Numero;
            }
            else
            {
                return null;
            }
            return goAlbSt;
        }
        /// <summary>
        /// Loads the regularization document named in the line's _AlbReg, for the service's
        /// company, into the given object, creating the object when it is null. Success means
        /// _Numero is non-blank after _Load, so a line with no link yields false.
        /// </summary>
        private bool _CargarAlbaranRegulari(Linia toItem, ref StockAlbRegulari stockAlbRegulari)
        {
            if (stockAlbRegulari == null)
            {

                stockAlbRegulari = new StockAlbRegulari();
            }

            stockAlbRegulari._Numero = toItem._AlbReg;
            stockAlbRegulari._Empresa = toItem._DocService._Empresa;
            stockAlbRegulari._Load();
            if (string.IsNullOrWhiteSpace(stockAlbRegulari._Numero))
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Updates the matching regularization line in place. Series prompting and lot handling are
        /// switched off, so setting units doesn't ask for serials or lots. Units are copied, and if
        /// the document brings them down to zero the material is zeroed too. Boxes and weight are
        /// copied only when non-zero, under the same zeroing rule. The settings are then restored
        /// and the series transferred. When no line matches, a new one is added.
        /// </summary>
        private void _BuscarYActualizarLinea(Linia toItem, StockAlbRegulari stockAlbRegulari)
        {
            StockAlbRegulari.ArticuloStockAlbRegulari loLinAlbReg = new StockAlbRegulari.ArticuloStockAlbRegulari(stockAlbRegulari);
            Int16 lcLinea = Convert.ToInt16(toItem._AlbReg_lin);
            loLinAlbReg = stockAlbRegulari._Lineas.Where(loLin => loLin._Linea == lcLinea).FirstOrDefault();
            if (loLinAlbReg != null)
            {
                //Desactivar la posibilidad de que pida series en caso de que el articulo lo use, esta accion debe hacerse 
                //primero pues esto no debe preguntar por los datos cargados al pasarle las unidades que metio el usuario en materiales
                var lbVenSerieTemp = loLinAlbReg._oArticulo._Venserie;
                var lbUsaLotes = loLinAlbReg._UsaLotes;
                loLinAlbReg._oArticulo._Venserie = false;
                loLinAlbReg._ForzarUsaLotes = true;
                loLinAlbReg._UsaLotes = false;

                //Actualizamos Unidades
                loLinAlbReg._Unidades = toItem._Unidades;
                // Setting the material's units to zero runs the full Linia._Unidades setter for
                // that line.
                if (loLinAlbReg._Unidades == 0)
                {
                    toItem._Unidades = 0;
                }
                //Actualizamos cajas del albaran regularizador
                if (toItem._Cajas != 0)
                {
                    loLinAlbReg._Cajas = toItem._Cajas;
                    if (loLinAlbReg._Cajas == 0)
                    {
                        toItem._Cajas = 0;
                    }
                }
                //Actualizamos peso
                if (toItem._Peso != 0)
                {
                    loLinAlbReg._Peso = toItem._Peso;
                    if (loLinAlbReg._Peso == 0)
                    {
                        toItem._Peso = 0;
                    }
                }

                //Activar la posibilidad de que pida series en caso de que el articulo lo use
                loLinAlbReg._oArticulo._Venserie = lbVenSerieTemp;
                loLinAlbReg._ForzarUsaLotes = false;
                loLinAlbReg._UsaLotes = lbUsaLotes;
                SerieDocServices loSerieServices = new SerieDocServices();
                loSerieServices._Traspasar_AllSeries_Linea_AAlbarán(toItem, loLinAlbReg);
            }
            else
            {
                //Agregar la linea
                this._AddLineaAlbaranRegular(stockAlbRegulari, toItem);
            }

        }
        /// <summary>
        /// Adds a regularization line for the material. The article is added with zero quantities,
        /// then units are set with series, lots and breakdown prompting switched off. If the
        /// document leaves units at zero, the material's units become zero, the new line is deleted
        /// and nothing is linked. Otherwise properties, name, boxes and weight are set and the
        /// settings restored. The material is then linked to this document's number and line, and
        /// its series are transferred.
        /// </summary>
        private void _AddLineaAlbaranRegular(StockAlbRegulari stockAlbRegulari, Linia loLin)
        {
            StockAlbRegulari.ArticuloStockAlbRegulari loStocAlbaranRegulaci = new StockAlbRegulari.ArticuloStockAlbRegulari(stockAlbRegulari);
            stockAlbRegulari._AddLinea(loStocAlbaranRegulaci);
            //Cargamos la linea temporal manualmente sin que el codigo nos pregunte por alguna partida
            loStocAlbaranRegulaci._Add(loLin._Articulo, 0,
                                                      loLin._Talla, loLin._Color,
                                                      System.Convert.ToDecimal(0),
                                                      System.Convert.ToDecimal(0));


            //Desactivar la posibilidad de que pida series en caso de que el articulo lo use, esta accion debe hacerse 
            //primero pues esto no debe preguntar por los datos cargados al pasarle las unidades que metio el usuario en materiales
            var lbVenSerieTemp = loStocAlbaranRegulaci._oArticulo._Venserie;
            var lbUsaLotes = loStocAlbaranRegulaci._UsaLotes;
            bool lbDesgloce = loStocAlbaranRegulaci._oArticulo._Desglose;
            loStocAlbaranRegulaci._oArticulo._Venserie = false;
            loStocAlbaranRegulaci._ForzarUsaLotes = true;
            loStocAlbaranRegulaci._UsaLotes = false;
            loStocAlbaranRegulaci._oArticulo._Desglose = false;


            //Se pasan los valores correctos que requiere ahora la linea
            loStocAlbaranRegulaci._Unidades = loLin._Unidades;
            if (loStocAlbaranRegulaci._Unidades == 0)
            {
                loLin._Unidades = 0;
                loStocAlbaranRegulaci._Delete();
                return;
            }
            loStocAlbaranRegulaci._Establecer_Propiedades_AlbRegulari(loLin._Articulo, loLin._Talla, loLin._Color, loLin._Unidades, 0, true);
            // The line's name comes from the material's _Definicion, not from _Nombre.
            loStocAlbaranRegulaci._NombreArticulo = loLin._Definicion;

            //Actualizamos cajas del albaran regularizador
            if (loLin._Cajas != 0)
            {
                loStocAlbaranRegulaci._Cajas = loLin._Cajas;
                if (loStocAlbaranRegulaci._Cajas == 0)
                {
                    loLin._Cajas = 0;
                }
            }
            //Actualizamos peso
            if (loLin._Peso != 0)
            {
                loStocAlbaranRegulaci._Peso = loLin._Peso;
                if (loStocAlbaranRegulaci._Peso == 0)
                {
                    loLin._Peso = 0;
                }
            }

            //Activar la posibilidad de que pida series en caso de que el articulo lo use
            loStocAlbaranRegulaci._oArticulo._Venserie = lbVenSerieTemp;
            loStocAlbaranRegulaci._ForzarUsaLotes = false;
            loStocAlbaranRegulaci._UsaLotes = lbUsaLotes;
            loStocAlbaranRegulaci._oArticulo._Desglose = lbDesgloce;

            // The link stores the current global exercise wc_any, not one taken from the line's
            // date.
            loLin._AlbReg = loStocAlbaranRegulaci._Numero;
            loLin._AlbReg_lin = loStocAlbaranRegulaci._Linea;
            loLin._AlbReg_eje = EW_GLOBAL._GetVariable("wc_any").ToString();
            SerieDocServices loSerieServices = new SerieDocServices();
            loSerieServices._Traspasar_AllSeries_Linea_AAlbarán(loLin, loStocAlbaranRegulaci);
        }
    }
}
