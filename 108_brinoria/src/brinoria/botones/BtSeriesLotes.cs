/*
 * Toolbar button that runs series/lot assignment for the document line under the grid cursor. A
 * click first records the grid that raised it, then calls EjecutarAsignacion. That raises
 * _Click_Before, which subscribers may veto. It then resolves the document from the current row if
 * none is set, then the line at that row's index. Work is handed to ControladorBotonesExtension,
 * which picks the implementation; _Click_After is then raised and the line is cleared. Document,
 * line and grid live on the manager, so the button and the manager always share one state.
 */
using System;

using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.enumerations;
using brinoria.interficies;
using static brinoria.docsven.Docsven;
using static brinoria.docscompra.DocsCompra;

namespace brinoria.botones
{
    public class BtSeriesLotes : btMante
    {
        protected IBotonExtensionManager OperationManager = new ControladorBotonesExtension();
        /// <summary>
        /// Pass-through to the manager, like _DocLinea and _GridArt, so whatever is set here is
        /// what the chosen implementation receives.
        /// </summary>
        public dynamic _Documento {
            get { return OperationManager._Documento; }
            set { OperationManager._Documento = value; }
        }

        public IDocumentoLineaExtensiones _DocLinea {
            get { return OperationManager._LineaDocumento; }
            set { OperationManager._LineaDocumento = value; }
        }

        public Mantegrid _GridArt {
            get { return OperationManager._Grid; }
            set { OperationManager._Grid = value; }
        }

        /// <summary>
        /// tlOk travels by reference through every subscriber; any of them can set it false to
        /// cancel the run before anything is resolved.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler();

        public event _Click_After_Handler _Click_After;

        private bool intalacionConSeries = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_series"));
        private bool intalacionConLotes = ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

        public BtSeriesLotes() {
            Text = "Venta extendida";
            Image = brinoria.images.Properties.Resources.codigos_barras;
            _Click_BeforeExtended += BtExtensiones__Click_BeforeExtended;

            // Shown when either module is installed, or when profile editing is on, even if
            // neither module is installed.
            if(intalacionConSeries || intalacionConLotes || brinoria.global.EW_GLOBAL._EdicionPerfiles) {
                Visible = true;
            } else {
                Visible = false;
            }
        }

        public void EjecutarAsignacion(ewCampo toUnidades = null, bool tlAutomatico = false) {
            bool tlOk = true;

            // Nothing is resolved or executed if a _Click_Before subscriber cleared tlOk;
            // _Click_After is then not raised either.
            lanzarEventoClickBefore(ref tlOk);
            if(tlOk) {
                if(!recuperarDatosParaOperar(tlAutomatico)) {
                    return;
                }

                OperationManager.Ejecutar(toUnidades, tlAutomatico);

                lanzarEventoClickAfter();
                // Clearing the line makes the next run reselect it from the current row. The
                // document is not cleared, so later runs keep the document already found.
                _DocLinea = null;
            }
        }

        private bool recuperarDatosParaOperar(bool tlAutomatico) {

            if(!obtenerDocumentoDeTrabajo()) {
                return false;
            }

            if(!obtenerLineaDeTrabajo()) {
                return false;
            }

            return true;
        }

        protected virtual bool obtenerDocumentoDeTrabajo() {

            if(!tengoDocumento()) {

                // Needs a grid with a current row; without one the run stops here unless a
                // document was assigned beforehand.
                if(tengoGrid() && _GridArt._Grid.CurrentRow != null && _GridArt._Grid.CurrentRow.Index >= 0) {
                    var CN_oFila = _GridArt._Grid.CurrentRow.DataBoundItem;

                    // The row's bound item decides the kind of document: a sale line gives its
                    // DocVenta, and any other row is treated as a purchase line and gives its
                    // DocCompra.
                    if(CN_oFila is obveVanLin) {
                        _Documento = ((obveVanLin)CN_oFila).DocVenta;
                    } else {
                        _Documento = ((ewDocCompraLin)CN_oFila).DocCompra;
                    }

                } else {
                    return false;
                }

            }
            return tengoDocumento();
        }

        protected virtual bool obtenerLineaDeTrabajo() {
            if(!tengoLinea()) {
                if(_GridArt != null && _GridArt._Grid.RowCount > 0) {
                    // The grid's current row index is used directly as the index into the
                    // document's line list, so grid rows must be in the same order as
                    // _Documento._Lineas.
                    _DocLinea = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];
                } else {
                    return false;
                }
            }
            return true;
        }

        protected bool tengoLinea() {
            return _DocLinea != null;
        }

        protected bool tengoGrid() {
            return _GridArt != null;
        }

        protected bool tengoDocumento() {
            return _Documento != null;
        }

        private bool tengoNumero() {
            bool Ok = false;
            if(tengoDocumento() && !string.IsNullOrWhiteSpace(_Documento._Numero)) {
                Ok = true;
            }
            return Ok;
        }

        /// <summary>
        /// The sender becomes the working grid only if no grid was set before, so an explicitly
        /// assigned grid is kept.
        /// </summary>
        private void BtExtensiones__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOkMante) {
            if(_GridArt == null && sender is Mantegrid) {
                _GridArt = (Mantegrid)sender;
            }

            EjecutarAsignacion();

            // Setting tlOkMante to false stops the base button's own click handling after this
            // assignment has run.
            tlOkMante = false;

        }

        private void lanzarEventoClickAfter() {
            if(_Click_After != null) {
                _Click_After();
            }
        }

        private void lanzarEventoClickBefore(ref bool tlOk) {
            if(_Click_Before != null) {
                _Click_Before(ref tlOk);
            }
        }
    }
}
