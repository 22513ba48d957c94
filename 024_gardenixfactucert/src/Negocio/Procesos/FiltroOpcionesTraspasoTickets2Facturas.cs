using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using System.Collections.Generic;
using brinoria.functions;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.Negocio.Procesos
{
    /// <summary>
    /// Traspaso de varios tiquet a 1 solo factura.
    /// </summary>
    public class FiltroOpcionesTraspasoTickets2Facturas : FiltrosOpcionesProcesoBase
    {
        /// <summary>
        /// Both accept and cancel always return true, so this filter never blocks the transfer of
        /// tickets to one invoice.
        /// </summary>
        private TraspasoTickets2FacturasFactuCert _MiListado;

        /// <summary>
        /// Llamada al guardar, patron presentación.
        /// </summary>
        /// <returns></returns>
        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null,                                      Dictionary<string, object> toOpcionesVisuals = null)
        {
            return true;
        }

        /// <summary>
        /// Llamada al cancelar. Se puede definir un mensaje que saldrá automáticamente
        /// </summary>
        /// <returns></returns>
        public override bool _Cancelar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            return true;
        }

        public FiltroOpcionesTraspasoTickets2Facturas()
        {
            // The concrete listing is built here and kept typed so subclass members can be used
            // without repeated casts.
            _Listado = new TraspasoTickets2FacturasFactuCert();
            _MiListado = (TraspasoTickets2FacturasFactuCert)_Listado;
        }
    }
}
