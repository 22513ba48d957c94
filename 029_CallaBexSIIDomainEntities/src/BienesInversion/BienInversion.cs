/*
 * Carries one RegistroSii record with three child objects: an invoice id, an Alta detail and a
 * PersonaFisicaJuridica exposed as EntidadSucedida. Each child is kept in its own ObjectContainer
 * and exposed through its interface type. Every child has a public companion flag. The getter sets
 * that flag to true on any read, and the setter clears it only when the container reads back null
 * after the assignment. Assigning a non-null value therefore leaves the flag as it was.
 */
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.BienesInversion;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;
using _Entities = CallaBex.SII.Interfaces.Entities;
using _Domain = CallaBex.SII.Domain.Entities.BienesInversion;
using _Entity = CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;

namespace CallaBex.SII.Domain.Entities.BienesInversion
{
    public class BienInversion : RegistroSii, _Interface.IBienInversion
    {
        /// <summary>
        /// Raised by every read of IDFactura, even one that returns null. Being a plain settable
        /// property, callers can also force it either way.
        /// </summary>
        public bool IDFacturaInstantiated { get; set; }

        public _Factura.IIDFactura IDFactura
        {
            get { IDFacturaInstantiated = true; return _iDFacturaField.Instance; }
            // The null test reads the container back rather than the incoming value, so the flag
            // drops only when the container itself reports null.
            set { _iDFacturaField.Instance = value; if (_iDFacturaField.Instance == null) IDFacturaInstantiated = false; }
        }

        public bool DetalleBienInversionInstantiated { get; set; }

        public _Entity.IDetalleBienInversion DetalleBienInversion
        {
            get { DetalleBienInversionInstantiated = true; return _detalleBienInversionField.Instance; }
            set { _detalleBienInversionField.Instance = value; if (_detalleBienInversionField.Instance == null) DetalleBienInversionInstantiated = false; }
        }

        public bool EntidadSucedidaInstantiated { get; set; }

        public _Entities.IPersonaFisicaJuridica EntidadSucedida
        {
            get { EntidadSucedidaInstantiated = true; return _entidadSucedidaField.Instance; }
            set { _entidadSucedidaField.Instance = value; if (_entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false; }
        }

        private readonly ObjectContainer<_Entity.IDetalleBienInversion, _Domain.Alta.DetalleBienInversion> _detalleBienInversionField = new ObjectContainer<_Entity.IDetalleBienInversion, BienesInversion.Alta.DetalleBienInversion>();
        private readonly ObjectContainer<_Factura.IIDFactura, Factura.IDFactura> _iDFacturaField = new ObjectContainer<_Factura.IIDFactura, Factura.IDFactura>();
        private readonly ObjectContainer<_Entities.IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<_Entities.IPersonaFisicaJuridica, PersonaFisicaJuridica>();
    }
}
