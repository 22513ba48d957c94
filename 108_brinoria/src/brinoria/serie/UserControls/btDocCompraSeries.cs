/*
 * A btMante button that starts series capture by delegating to a BotonExtensionSeriesImpl
 * controller, which is created on first use. The document, line and grid properties are forwarded
 * to that controller, so they share its state. A click from the base class's extended before-click
 * hook or from _DoClick raises _Click_Before. Any handler can cancel by setting the flag to false.
 * Otherwise the controller's assignment runs and _Click_After is raised. At run time the button
 * hides itself unless the wl_series global variable is true or profile editing is active.
 */
using brinoria.botones;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.serie.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.serie.UserControls
{
    public class btDocCompraSeries : btMante, IObjetoDocumento
    {
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public delegate void _Click_After_Handler();

        private brinoria.botones.BotonesExtensiones _oControladorBoton;

        /// <summary>
        /// Created on first read, so _Documento, _DocLinea and _GridArt all go to the same
        /// controller instance; assigning through the setter replaces it.
        /// </summary>
        private brinoria.botones.BotonesExtensiones _ControladorBoton { get => _oControladorBoton == null ? _oControladorBoton = new BotonExtensionSeriesImpl() : _oControladorBoton; set => _oControladorBoton = value; }
        
        /// <summary>
        /// Casting to dynamic makes overload resolution for setDocumento happen at run time on the
        /// value's actual type.
        /// </summary>
        public object _Documento { get => _ControladorBoton.getDocumento(); set => _ControladorBoton.setDocumento((dynamic)value); }

        public IDocumentoLineaExtensiones _DocLinea { get => _ControladorBoton.getLinea(); set => _ControladorBoton.setLinea(value); }
        
        public Mantegrid _GridArt { get => _ControladorBoton.getGrid(); set => _ControladorBoton.setGrid(value); }

        

        /// <summary>
        /// Eventos
        /// </summary>
        public event _Click_Before_Handler _Click_Before;

        public event _Click_After_Handler _Click_After;

        public btDocCompraSeries()
        {
            Image = brinoria.images.Properties.Resources.Series_32x32;
            _PropiedadesDeEstilos._AplicarEstilos = true;//Estilos EWeb cuando se aplican
            this._Click_BeforeExtended += new btMante._Click_BeforeExtended_Handler(this.btDocCompraSeries__Click_BeforeExtended);
        }

        void btDocCompraSeries__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            // Adopts the grid that raised the event when none was assigned, so the controller gets
            // a grid without explicit wiring.
            if (this._GridArt == null && sender is Mantegrid)
            {
                this._GridArt = (Mantegrid)sender;
            }

            bool llOk = true;
            LanzarEventoClickBefore(ref llOk);

            if (llOk)
            {
                _ControladorBoton.EjecutarAsignacion(null, false);
                LanzarEventoClickAfter();
            }
            // Set to false on every path, independent of llOk and of the assignment.
            tlOk = false;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // Convert.ToBoolean turns a null variable into false.
                if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_series")) || global.EW_GLOBAL._EdicionPerfiles)
                {
                    _Tooltip = "Captura de series";
                }
                else
                {
                    // Setting Visible to false here raises OnVisibleChanged again, but the outer
                    // check then skips it; in the designer the button stays visible.
                    this.Visible = this.DesignMode;
                }

            }
        }

        /// <summary>
        /// Programmatic click with the same before, assign and after sequence, but it does not
        /// adopt a grid.
        /// </summary>
        public void _DoClick()
        {
            bool llOk = true;
            LanzarEventoClickBefore(ref llOk);

            if (llOk)
            {
                _ControladorBoton.EjecutarAsignacion(null, false);
                LanzarEventoClickAfter();
            }

        }

        private void LanzarEventoClickAfter()
        {
            (_Click_After)?.Invoke();
        }

        /// <summary>
        /// Handlers receive the flag by reference; any of them can set it to false to skip the
        /// assignment and the after event.
        /// </summary>
        private void LanzarEventoClickBefore(ref bool tlOk)
        {
            (_Click_Before)?.Invoke(ref tlOk);
        }
    }
}
