/*
 * Selects and runs the series, lots or plain implementation for one document line. Ejecutar
 * classifies the line, fetches the matching implementation, and passes it the current document,
 * line and grid through Configurar before calling EjecutarAsignacion. Each implementation is
 * created on first use and reused for the life of this manager. The properties and selection
 * methods are virtual, so a subclass can substitute implementations or change the classification.
 */
using System;

using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.enumerations;
using brinoria.interficies;
using static brinoria.docsven.Docsven;
using brinoria.serie.UserControls;
using brinoria.lote.UserControls;

namespace brinoria.botones {
    public class ControladorBotonesExtension : IBotonExtensionManager {

        protected IBotonExtension _oControladorSeries;
        protected IBotonExtension _oControladorLotes;
        private IBotonExtension _oControladorNormal;
        private global.LotesConfig _oLotesConfig = (global.LotesConfig)global.EW_GLOBAL._GetVariable("wo_lotesconfig");

        /// <summary>
        /// Created lazily on first read and cached afterwards; the setter lets a subclass replace
        /// it. ControladorLotes and ControlardorNormal follow the same pattern.
        /// </summary>
        protected virtual IBotonExtension ControladorSeries {
            set {
                _oControladorSeries = value;
            }
            get {
                if(_oControladorSeries == null) {
                    _oControladorSeries = new BotonExtensionSeriesImpl();
                }
                return _oControladorSeries;
            }
        }

        protected virtual IBotonExtension ControladorLotes {
            set {
                _oControladorLotes = value;
            }
            get {
                if(_oControladorLotes == null) {
                    _oControladorLotes = new BotonExtensionLotesImpl();
                }
                return _oControladorLotes;
            }
        }

        protected virtual IBotonExtension ControlardorNormal {
            set {
                _oControladorNormal = value;
            }
            get {
                if(_oControladorNormal == null) {
                    _oControladorNormal = new BotonExtensionNormalImpl();
                }
                return _oControladorNormal;
            }
        }

        #region Version
        public dynamic _Documento { get; set; }
        public IDocumentoLineaExtensiones _LineaDocumento { get; set; }
        public Mantegrid _Grid { get; set; }
        #endregion

        public void Ejecutar(ewCampo toUnidades, bool tlAutomatico) {
            IBotonExtension oImplementacion = seleccionarImplementacion();
            // Configurar runs on every call because the cached implementation must receive the
            // document, line and grid current at this moment.
            oImplementacion.Configurar(_Documento, _LineaDocumento, _Grid);
            oImplementacion.EjecutarAsignacion(toUnidades, tlAutomatico);
        }

        protected virtual IBotonExtension seleccionarImplementacion() {
            IBotonExtension oControladorRetorno;
            // Montajes shares the series implementation, and any value not listed falls through to
            // the plain one.
            switch(determinarTipoDeLinea()) {
                case eTipoExtension.series:
                case eTipoExtension.montajes:
                    oControladorRetorno = ControladorSeries;
                    break;
                case eTipoExtension.lotes:
                    oControladorRetorno = ControladorLotes;
                    break;
                default:
                case eTipoExtension.ninguna:
                    oControladorRetorno = ControlardorNormal;
                    break;
            }

            return oControladorRetorno;
        }

        /// <summary>
        /// A null line gives ninguna. So does a sale or purchase line whose _TipoIva is blank,
        /// which skips both flags. Otherwise series is checked before lots, so a line flagged for
        /// both gets series. Only ninguna, series or lotes come out of here.
        /// </summary>
        protected virtual eTipoExtension determinarTipoDeLinea() {
            eTipoExtension oTipo = eTipoExtension.ninguna;
            if(_LineaDocumento != null) {

                if(_LineaDocumento is IDocVentaLin && string.IsNullOrWhiteSpace(((IDocVentaLin)_LineaDocumento)._TipoIva)) return oTipo;
                else if(_LineaDocumento is IDocCompraLin && string.IsNullOrWhiteSpace(((IDocCompraLin)_LineaDocumento)._TipoIva)) return oTipo;

                if(_LineaDocumento._UsaSeries == true) {
                    oTipo = eTipoExtension.series;
                } else if(_LineaDocumento._UsaLotes == true) {
                    oTipo = eTipoExtension.lotes;
                }
            }
            return oTipo;
        }
    }
}
