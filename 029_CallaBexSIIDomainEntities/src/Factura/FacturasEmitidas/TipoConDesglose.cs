/*
 * Holds two parts of the same TipoSinDesglose type in separate containers. Each has its own
 * Instantiated flag, which the getter sets and the setter clears only when the container then
 * yields null.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using System;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class TipoConDesglose : ITipoConDesglose
    {
        /// <summary>
        /// Entrega and PrestacionServicios share a type but not a container, so setting one leaves
        /// the other untouched and their flags move independently.
        /// </summary>
        private readonly ObjectContainer<ITipoSinDesglose, TipoSinDesglose> _entregaField = new ObjectContainer<ITipoSinDesglose, TipoSinDesglose>();

        private readonly ObjectContainer<ITipoSinDesglose, TipoSinDesglose> _prestacionServiciosField = new ObjectContainer<ITipoSinDesglose, TipoSinDesglose>();

        public bool PrestacionServiciosInstantiated { get; set; }

        public Interfaces.Entities.Factura.FacturasEmitidas.ITipoSinDesglose PrestacionServicios
        {
            get
            {
                PrestacionServiciosInstantiated = true;
                return this._prestacionServiciosField.Instance;
            }
            set
            {
                // Assigning a non-null value leaves the flag as it was. For example, on a new
                // object PrestacionServiciosInstantiated stays false until the getter runs.
                this._prestacionServiciosField.Instance = value;
                if (this._prestacionServiciosField.Instance == null) PrestacionServiciosInstantiated = false;
            }
        }

        public bool EntregaInstantiated { get; set; }

        public Interfaces.Entities.Factura.FacturasEmitidas.ITipoSinDesglose Entrega
        {
            get
            {
                EntregaInstantiated = true;
                return this._entregaField.Instance;
            }
            set
            {
                this._entregaField.Instance = value;
                if (this._entregaField.Instance == null) EntregaInstantiated = false;
            }
        }
    }    
}
