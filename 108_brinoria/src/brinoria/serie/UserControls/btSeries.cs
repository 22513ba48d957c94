/*
 * Provides the "Detalle de series" button, which starts serial-number assignment through a
 * BotonesExtensiones controller. The button stores no document, line or grid of its own; each of
 * those properties forwards to the controller. The controller is created lazily as
 * BotonExtensionSeriesImpl on first access. Assignment can start from the inherited before-click
 * hook, from btSeries_Click or from _Asignacion_Series. Each path runs EjecutarAsignacion and then
 * raises _Click_After, and all but btSeries_Click first raise _Click_Before, whose subscribers can
 * cancel by setting the ref flag to false.
 */
using brinoria.botones;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;
namespace brinoria.serie.UserControls
{
    /// <summary>
    /// Asignacion de series
    /// </summary>
    public class btSeries : btMante, interficies.IObjetoDocumento
    {
        private BotonesExtensiones _oControladorBoton;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Any read or write of the forwarding properties creates the default controller; replacing
        /// it afterwards does not carry over the document, line or grid already passed to the old
        /// one.
        /// </summary>
        private BotonesExtensiones _ControladorBoton
        {
            get
            {
                if (_oControladorBoton == null)
                {
                    _oControladorBoton = new BotonExtensionSeriesImpl();
                }
                return _oControladorBoton;
            }

            set
            {
                _oControladorBoton = value;
            }
        }
        /// <summary>
        /// The setter casts to dynamic, so the setDocumento overload is chosen by the value's
        /// runtime type.
        /// </summary>
        public object _Documento
        {
            get
            {
                return _ControladorBoton.getDocumento();
            }
            set
            {
                _ControladorBoton.setDocumento((dynamic)value);
            }
        }
        public interficies.IDocumentoLineaExtensiones _DocLinea
        {
            get
            {
                return _ControladorBoton.getLinea();
            }
            set
            {
                _ControladorBoton.setLinea(value);
            }
        }
        public objetos.UserControls.Mantegrid _GridArt
        {
            get
            {
                return _ControladorBoton.getGrid();
            }
            set
            {
                _ControladorBoton.setGrid(value);
            }
        }

        /// <summary>
        /// tlOk starts as true and a subscriber can veto the assignment by setting it to false;
        /// with several subscribers, each one sees the value left by the previous one.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;

        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        public btSeries()
        {
            Text = "Detalle de series";
            this.Image = images.Properties.Resources.Series_32x32;
            Visible = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_series")) || global.EW_GLOBAL._EdicionPerfiles;
            // Routes the inherited before-click hook into the series assignment flow.
            _Click_BeforeExtended += BtSeries__Click_BeforeExtended;
        }

        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        public void _Asignacion_Series(decimal tnOldUnidades = 0, bool tlAutomatico = false)
        {
            bool lbOk = true;
            LanzarEventoClickBefore(ref lbOk);
            if (lbOk == true)
            {
                // Old and new values both get tnOldUnidades, so passing 5 gives _OldVal 5 and
                // _NewVal 5; tlAutomatico is passed straight through.
                _ControladorBoton.EjecutarAsignacion(new ewbase.ewCampo() { _NewVal = tnOldUnidades, _OldVal = tnOldUnidades }, tlAutomatico);
                LanzarEventoClickAfter();
            }
        }
        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        private void BtSeries__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            // Adopts the sending grid only when none is set yet, so a grid assigned explicitly is
            // kept.
            if (_GridArt == null && sender is Mantegrid)
            {
                _GridArt = (Mantegrid)sender;
            }

            bool lbOk = true;
            LanzarEventoClickBefore(ref lbOk);
            if (lbOk == true)
            {
                _ControladorBoton.EjecutarAsignacion(null, false);
                LanzarEventoClickAfter();
            }
            // Set to false on every path, whether the assignment ran or was vetoed, so the caller
            // always gets a negative result from this hook.
            tlOk = false;
        }

        /// <summary>
        /// Unlike the other entry points, this one skips _Click_Before, so subscribers cannot veto
        /// it.
        /// </summary>
        public void btSeries_Click(object sender, EventArgs e)
        {
            _ControladorBoton.EjecutarAsignacion(null, false);
            LanzarEventoClickAfter();
        }
        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        private void LanzarEventoClickAfter()
        {
            // The null-conditional call lets the button run with no subscribers.
            _Click_After?.Invoke();
        }
        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        private void LanzarEventoClickBefore(ref bool tlOk)
        {
            _Click_Before?.Invoke(ref tlOk);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal and only if it was
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
