/*
 * Wraps one purchase or sales document line in a transfer operation and classifies it once, when
 * it is built, into flags the transfer logic reads: article or comment, dollar article, stock
 * control, lot, serial, assembly, extended line and its place in a breakdown group. The
 * constructor stores the owning transfer, the line and its index, then runs ConfigurarLinea. That
 * method picks the purchase or sales reading from the parent and then adds the series and lot
 * rules on top. Later, _GetTipoCalculoStock normalizes the article's stock calculation type, and
 * the other methods answer questions from these flags and from _ParentLine, which is assigned from
 * outside.
 */
using log4net;
using log4net.Config;
using brinoria.articulo;
using brinoria.interficies;
using brinoria.reports;
using velnetor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.global;

namespace brinoria.formul.Forms
{
    public class OperacionTraspasoLinea
    {
        #region PROPIEDADES API.

        public bool _EsUnaCompra { get { return _Parent.EsUnaCompra; } }

        public bool _EsUnaVenta { get { return _Parent.EsUnaVenta; } }
        #endregion


        internal IDocumentLinea _LineaDocumento;

        private brinoria.articulo.Articulo _oArticulo;
        private bool esUnComentario;
        private bool esUnArticulo;
        private bool esUnArticuloDolar;
        private bool tieneControlStock;
        private bool esUnLote;
        private bool esUnaSerie;
        private bool esUnMontaje;
        private bool esUnaLineaExtendida;
        private bool esUnEscandallo;
        private bool esPrincipal;
        private bool esDetalle;

        public brinoria.articulo.Articulo _Articulo { get { return _oArticulo; } private set { _oArticulo = value; } }
        public bool _EsComentario { get { return esUnComentario; } private set { esUnComentario = value; } }
        public bool _EsArticulo { get { return esUnArticulo; } private set { esUnArticulo = value; } }
        public bool _EsArticuloDolar { get { return esUnArticuloDolar; } private set { esUnArticuloDolar = value; } }
        public bool _TieneControlStock { get { return tieneControlStock; } private set { tieneControlStock = value; } }
        public bool _EsUnLote { get { return esUnLote; } private set { esUnLote = value; } }
        public bool _EsUnaSerie { get { return esUnaSerie; } private set { esUnaSerie = value; } }

        public bool _EsUnMontaje { get { return esUnMontaje; } private set { esUnMontaje = value; } }

        public bool _EsUnaLineaExtendida { get { return esUnaLineaExtendida; } private set { esUnaLineaExtendida = value; } }
        public bool _EsUnEscandallo { get { return esUnEscandallo; } private set { esUnEscandallo = value; } }
        public bool _EsPrincipal { get { return esPrincipal; } internal set { esPrincipal = value; } }
        public bool _EsDetalle { get { return esDetalle; } internal set { esDetalle = value; } }
        public string _IdGrupo { get { return idGrupo; } internal set { idGrupo = value; } }

        /// <summary>
        /// Field initializers run before the constructor body, so both installation switches are
        /// read from the global variables as each line is created, before ConfigurarLinea uses
        /// them.
        /// </summary>
        private readonly bool _instalacionConLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesConfig"))._ModuloLotes;
        private readonly bool _instalacionConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private OperacionTraspaso _Parent;
        /// <summary>
        /// Stays -1 only when built through the private parameterless constructor; the public
        /// constructor overwrites it with the given index.
        /// </summary>
        internal readonly int _IndiceLinea = -1;
        internal List<OperacionTraspasoLinea> _LineasDetalle;
        internal OperacionTraspasoLinea _ParentLine;

        /// <summary>
        /// Stays empty for lines whose breakdown code is blank, because configurarEscandallos only
        /// assigns it when there is a code.
        /// </summary>
        private string idGrupo = String.Empty;

        private OperacionTraspasoLinea()
        {
        }

        public OperacionTraspasoLinea(OperacionTraspaso toParent, IDocumentLinea toLinea, int tnIndex)
        {
            _Parent = toParent;
            _LineaDocumento = toLinea;
            _IndiceLinea = tnIndex;
            ConfigurarLinea();
        }

        private void ConfigurarLinea()
        {
            // Any line whose parent is not a purchase takes the sales reading, so the parent's
            // purchase flag decides which line interface is used.
            if (_EsUnaCompra) {
                this.configurarLineaCompras();
            } else {
                this.configurarLineaVentas();
            }
        
            // An article line with a blank article code counts as a dollar article and gets no
            // stock control from the next line. The short-circuit means the article's stock
            // setting is read only for article lines that have a code.
            this.esUnArticuloDolar = this.esUnArticulo && string.IsNullOrWhiteSpace(this._LineaDocumento._Articulo);
            this.tieneControlStock = this._EsArticulo && !this._EsArticuloDolar && !this._Articulo._NoTenerEnCuentaStock;

            // Series and lots run after the basic stock flag and can only turn tieneControlStock
            // and esUnaLineaExtendida on, so a serial or lot article is stock-controlled even if
            // the article itself ignores stock.
            this.ConfiguracionLineaSeriesMontajes();
            this.ConfiguracionLineaLotes();
        }

        /// <summary>
        /// Si la instalación tiene lotes y el artículo controla lotes y la fecha de traspaso es posterior a la fecha de instalación de los lotes entonces la línea es un lote
        /// </summary>
        private void ConfiguracionLineaLotes()
        {
            if (_instalacionConLotes && _Articulo._Con_Lotes(_Parent.GetFechaTraspaso())) {
                this.esUnLote = true;
                this.esUnaLineaExtendida = true;
                this.tieneControlStock = true;
            } else {
                this.esUnLote = false;
            }
        }

        private void ConfiguracionLineaSeriesMontajes()
        {
            if (_instalacionConSeries && _Articulo._UsaSeries) {
                this.esUnaSerie = true;
                this.esUnaLineaExtendida = true;
                this.tieneControlStock = true;
                // Only sales lines can be assemblies; a serial article on a purchase line is never
                // marked as one.
                if (_EsUnaVenta) {
                    this.esUnMontaje = _Articulo._EsMontaje;
                }
                else {
                    this.esUnMontaje = false;
                }
            } else {
                this.esUnaSerie = false;
                this.esUnMontaje = false;
            }
        }


        private void configurarLineaCompras()
        {
            var oLinea = _LineaDocumento as IDocCompraLin;
            this._oArticulo = oLinea._oArticulo;
            // A line counts as an article when it carries a VAT type. Without one, a non-blank
            // description makes it a comment, and a line with neither is neither.
            this.esUnArticulo = !string.IsNullOrWhiteSpace(oLinea._TipoIva);
            this.esUnComentario = !this.esUnArticulo && !string.IsNullOrWhiteSpace(oLinea._Definicion);
            this.configurarEscandallos(oLinea._Escandal);
        }

        private void configurarLineaVentas()
        {
            var oLinea = _LineaDocumento as IDocVentaLin;
            this._oArticulo = oLinea._oArticulo;
            this.esUnArticulo = !string.IsNullOrWhiteSpace(oLinea._TipoIva);
            this.esUnComentario = !this.esUnArticulo && !string.IsNullOrWhiteSpace(oLinea._Definicion);
            this.configurarEscandallos(oLinea._Escandal);
        }

        private void configurarEscandallos(string tcEscandal)
        {
            this.esUnEscandallo = !string.IsNullOrWhiteSpace(tcEscandal);

            if (esUnEscandallo) {
                // Only trailing spaces are removed, so they cannot hide an AMP, LIN or TYC suffix.
                tcEscandal = tcEscandal.TrimEnd();

                // For expanded-definition codes, a trailing AMP marks a detail line and is cut
                // off, so "12AMP" gives group "12". Otherwise the code starts with AMP, the line
                // is principal and the first three characters are dropped, so "AMP12" gives "12".
                // A remaining LIN suffix is also removed, so "12LINAMP" groups as "12" too.
                if (esEscandalloDeDefinicionAmpliada(tcEscandal)) {
                    bool bEsAmpliacion = tcEscandal.ToUpper().EndsWith("AMP");
                    this.esPrincipal = !bEsAmpliacion;
                    this.esDetalle = bEsAmpliacion;
                    if (bEsAmpliacion) {
                        idGrupo = tcEscandal.Substring(0, tcEscandal.Length - 3);
                    }
                    else {
                        idGrupo = tcEscandal.Substring(3, tcEscandal.Length - 3);
                    }
                    // Ampliación Línea
                    if (idGrupo.ToUpper().EndsWith("LIN")) {
                        idGrupo = idGrupo.Substring(0, idGrupo.Length - 3);
                    }
                }
                else {
                    // Ampliación Tyc
                    if (tcEscandal.ToUpper().EndsWith("TYC")) {
                        this.esPrincipal = false;
                        this.esDetalle = false;
                        idGrupo = tcEscandal.Substring(0, tcEscandal.Length - 3);
                    } else {
                        // Otherwise a LIN suffix marks a detail line, so "7LIN" gives group "7".
                        // Any other code is a principal line whose whole trimmed code is the group
                        // id, so "7" and "7LIN" land in the same group.
                        bool bEsAmpliacion = tcEscandal.ToUpper().EndsWith("LIN");
                        this.esPrincipal = !bEsAmpliacion;
                        this.esDetalle = bEsAmpliacion;
                        if (bEsAmpliacion) {
                            idGrupo = tcEscandal.Substring(0, tcEscandal.Length - 3);
                        }
                        else {
                            idGrupo = tcEscandal;
                        }
                    }
                }
            }
        }

        private bool esEscandalloDeDefinicionAmpliada(string tcEscandal)
        {
            return tcEscandal.ToUpper().EndsWith("AMP") || tcEscandal.ToUpper().StartsWith("AMP");
        }

        /// <summary>
        /// Rewrites the stock calculation type on the article object itself before returning it, so
        /// every later reader of that article sees the change. Peso becomes Stocks2 when the global
        /// wl_optmstock is true and Stocks otherwise. Lotes does the same when the article has no
        /// lots on the transfer date. Series becomes Modelos when the article has a non-blank
        /// model.
        /// </summary>
        public Stock.TipoCalculo _GetTipoCalculoStock()
        {
            if (_Articulo._Stock._TipoCalculo == Stock.TipoCalculo.Peso) {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock"))) {
                    _Articulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                }
                else {
                    _Articulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                }
            }
            ///Si el tipo de calculo de stock esta configurado como control de stock por lotes pero la instalacion o el articulo no contolan lotes lo reset a stock optimizado o normal.
            if ((this._Articulo._Stock._TipoCalculo == Stock.TipoCalculo.Lotes) && !this._Articulo._Con_Lotes(_Parent.GetFechaTraspaso())) {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock"))) {
                    _Articulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                }
                else {
                    _Articulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                }
            }

            ///Si el tipo de calculo es de series y el articulo tiene modelo pasa a modelos.
            if ((this._Articulo._Stock._TipoCalculo == Stock.TipoCalculo.Series) && !String.IsNullOrWhiteSpace(this._Articulo._Modelo)) {
                _Articulo._Stock._TipoCalculo = Stock.TipoCalculo.Modelos;
            }
            return this._Articulo._Stock._TipoCalculo;
        }

        public bool _EsUnLineaDeDetalleDeUnMontaje()
        {
            // True only for a detail line whose _ParentLine has been assigned and is an assembly.
            // A detail line with no parent line yet gives false.
            if (_EsDetalle) {
                if (_ParentLine == null) {
                    return false;
                }
                return _ParentLine._EsUnMontaje;
            }
            return false;
        }

        public bool _TieneUnidades()
        {
            // Any non-zero quantity counts as having units, negative quantities included.
            return this._LineaDocumento._Unidades != 0m;
        }
    }
}
