/*
 * Opens the REG_COMUNICACIONES listing as a dialog by simulating a click on a listing button. A
 * before-show handler configures the listing for the SageConnect service and hides the shortcut
 * and favourites options.
 */
using brinoria.listados.Listados;
using brinoria.formul.Forms;
using brinoria.botones.Clases;
using brinoria.enumerations;
using brinoria.ewbase;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.SageNetwork.Negocio.Listados
{
    [ExcludeFromCodeCoverage]
    internal class RegistroComunicaciones
    {
        internal void SageConnectRegistroComunicaciones()
        {
            btListados vlBtn = new btListados()
            {
                _NombreListado = "REG_COMUNICACIONES",
                _ShowDialog = true
            };

            // Removing the handler and then adding it leaves exactly one subscription of this
            // handler on the button.
            vlBtn._Evento_ShowListado_before -= new btListados._btListado_Show_Before_Handler(btListado__Evento_ShowListado_before);
            vlBtn._Evento_ShowListado_before += new btListados._btListado_Show_Before_Handler(btListado__Evento_ShowListado_before);

            // The handler must already be attached here, because the click is what shows the
            // listing.
            vlBtn.PerformClick();   // Simulamos que se ha realizado un click sobre el botón
        }

        private void btListado__Evento_ShowListado_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            // Only a RegistroComunicacionesSC listing is configured; any other form is shown
            // unchanged, and tlOk is never changed.
            if (toForm != null && toForm._Listado != null && toForm._Listado is RegistroComunicacionesSC)
            {
                RegistroComunicacionesSC listaRegistroComunicaciones = (RegistroComunicacionesSC)toForm._Listado;
                // The service type is set before _LoadDefaultConfig runs, so that call sees
                // SageConnect.
                listaRegistroComunicaciones._TipoServicio = TipoServicioSage.SageConnect;
                listaRegistroComunicaciones._LoadDefaultConfig();
                toForm._MostrarCrearAccesoDirecto = false;
                toForm._MostrarAccesoFavoritos = false;
            }
              
        }
    }
}
