/*
 * Builds the posted and year-transfer stamp controls on the sales document's form, and exposes
 * base-class electronic invoice lookups, a direct-invoice flag and the closed-month check to the
 * rest of the assembly. _Cargar_Sellos creates each stamp hidden, adds it to the form, raises it
 * and places it against the article grid. The transfer stamp is placed with the posted stamp
 * passed in, so the posted block has to run first.
 */
using System;
using System.Linq;
using brinoria.objetos.UserControls;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA : brinoria.docventatpv.obveVanCabTPV
    {


        protected internal brinoria.objetos.UserControls.ewSelloContabilizada _loSelloContabilizada;



        public override void _Cargar_Sellos(bool tlForzar = false)
        {

            // Enters when the stamp was never built or a refresh is forced. A forced call on a
            // live control reuses it and only restacks and repositions it.
            if (_loSelloContabilizada == null | tlForzar == true)
            {
                if (_loSelloContabilizada == null || _loSelloContabilizada.IsDisposed)
                {
                    _loSelloContabilizada = new ewSelloContabilizada()
                    {
                        Visible = false,
                        Name = "sello_contabilizada"
                    };
                    _oDocVentaRef._oForm.Controls.Add(_loSelloContabilizada);
                }
                ((Control)_oDocVentaRef._oForm.Controls["sello_contabilizada"]).BringToFront();
                // After the posted stamp is raised, every ewSello on the form is raised again, so
                // those stay drawn above it.
                foreach (ewSello loCtl in ((FormBase)_oDocVentaRef._oForm).Controls.OfType<ewSello>())
                {
                    loCtl.BringToFront();
                }
                _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloContabilizada);
            }

            if (_loSelloTraspEjer == null | tlForzar == true)
            {
                if (_loSelloTraspEjer == null || _loSelloTraspEjer.IsDisposed)
                {
                    _loSelloTraspEjer = new ewSelloTraspEjer()
                    {
                        Visible = false,
                        Name = "sello_traspejer"
                    };
                    _oDocVentaRef._oForm.Controls.Add(_loSelloTraspEjer);
                }
                if (_oDocVentaRef != null && _oDocVentaRef._oForm != null)
                {
                    ((Control)_oDocVentaRef._oForm.Controls["sello_traspejer"]).BringToFront();
                }
                _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloTraspEjer, _loSelloContabilizada);
            }
        }



        protected internal string _RutaFacturaElectronica()
        {
            return _ConsultarRutaFacturaElectronica();
        }

        protected internal bool _ComprovacionExisteFacturaElectronica(ref string tcFichero, ref bool tlFicheroFirmado)
        {
            return _ExisteFacturaElectronica(ref tcFichero, ref tlFicheroFirmado);
        }

        /// <summary>
        /// Only stores the flag; nothing in this class reads it.
        /// </summary>
        protected internal void _ActivarFacturaDirecta(bool tlActivar)
        {
            _lFacturaDirecta = tlActivar;
        }

        /// <summary>
        /// Hides the base method with new to give it protected internal access, forwarding both
        /// arguments unchanged.
        /// </summary>
        protected internal new bool _Control_Mes_Cerrado(DateTime tdtFecha, bool tlPresentarMensaje = false)
        {
            return (base._Control_Mes_Cerrado(tdtFecha, tlPresentarMensaje));
        }

    }
}
