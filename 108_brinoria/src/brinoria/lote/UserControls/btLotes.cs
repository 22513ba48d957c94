/*
 * Provides a batch button for document screens that hands its document, line and grid to a lazily
 * created BotonExtensionLotesImpl controller. When running as an executable, the constructor sets
 * visibility and caption from the global batch configuration. Assignment runs through the
 * controller either directly on click or through _Asignacion_Lotes, which can pass a units field
 * and an automatic flag. The before-extended handler can first capture the sending grid.
 */
using brinoria.botones;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Drawing;

namespace brinoria.lote.UserControls
{

    public class btLotes : btMante, IObjetoDocumento
    {

        private BotonesExtensiones _oControladorBoton;
        /// <summary>
        /// Creates the BotonExtensionLotesImpl on first read, so _Documento, _DocLinea and _GridArt
        /// all share one controller, even when they are set before any click.
        /// </summary>
        private BotonesExtensiones _ControladorBoton
        {
            get
            {
                if (_oControladorBoton == null)
                {
                    _oControladorBoton = new BotonExtensionLotesImpl();
                }
                return _oControladorBoton;
            }
            set
            {
                _oControladorBoton = value;
            }
        }

        public object _Documento
        {
            get
            {
                return _ControladorBoton.getDocumento();
            }
            set
            {
                // The dynamic cast makes the setDocumento overload be chosen at run time from the
                // value's actual type.
                _ControladorBoton.setDocumento((dynamic)value);
            }
        }


        public IDocumentoLineaExtensiones _DocLinea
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


        public Mantegrid _GridArt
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
        /// Field initializers run before the constructor body, so this is already filled when the
        /// caption is read below.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        public btLotes()
        {

            // When _EsEjecutable is false, visibility and caption keep their defaults.
            if (EW_GLOBAL._EsEjecutable)
            {
                if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes || EW_GLOBAL._EdicionPerfiles)
                {
                    Visible = true;
                    if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
                    {
                        // For example, a _Definicion of "Lotes  " becomes the caption "Lotes".
                        Text = _oLotesConfig._Definicion.Trim();
                    }
                    else
                    {
                        // When shown only for profile editing, the label falls back on the
                        // "wl_torbetro" flag because no configured batch name applies.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        {
                            Text = "Partidas";
                        }
                        else
                        {
                            Text = "Lotes";
                        }
                    }
                }
                else
                {
                    Visible = false;
                }
            }



            Image = brinoria.images.Properties.Resources.Lotes_32x32;

            Click += btLotes_Click;
            _Click_BeforeExtended += btLotes__Click_BeforeExtended;
        }

        private void btLotes__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            // Fills the grid only when none was assigned, so an explicitly set _GridArt takes
            // precedence over the sender.
            if (_GridArt == null)
            {
                if (sender is Mantegrid)
                {
                    _GridArt = (Mantegrid)sender;
                }
            }
            // After any grid capture, this reports false through the ref flag to whatever raised
            // _Click_BeforeExtended.
            tlOk = false;

        }

        public void btLotes_Click(object sender, EventArgs e)
        {
            // Runs the assignment with no units field and in non-automatic mode.
            _ControladorBoton.EjecutarAsignacion(null, false);
            lanzarEventoClickAfter();
        }

        public void _Asignacion_Lotes(ewCampo toUnidades = null, bool tlAutomatico = false)
        {
            bool tlOk = true;
            // tlOk starts true, and the assignment runs only if the before step leaves it true.
            this.lanzarEventoClickBefore(ref tlOk);
            if (tlOk)
            {
                _ControladorBoton.EjecutarAsignacion(toUnidades, tlAutomatico);
                lanzarEventoClickAfter();
            }
        }



        private void lanzarEventoClickAfter()
        {
        }

        private void lanzarEventoClickBefore(ref bool tlOk)
        {
        }





    }


}
