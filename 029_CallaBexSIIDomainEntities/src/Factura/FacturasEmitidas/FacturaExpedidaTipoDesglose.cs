/*
 * Offers two alternative breakdowns, each in its own container with its own Instantiated flag, and
 * exposes through Item whichever was read last for XML output. Item is updated only by the two
 * getters, never by the setters. After assigning DesgloseFactura, Item keeps its old object until
 * DesgloseFactura is read. Reading both getters leaves Item holding the second one read.
 */
using System;
using System.Xml.Serialization;

using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class FacturaExpedidaTipoDesglose : IFacturaExpedidaTipoDesglose
    {
        private readonly ObjectContainer<ITipoSinDesglose, TipoSinDesglose> _desgloseFactura = new ObjectContainer<ITipoSinDesglose, TipoSinDesglose>();
        private readonly ObjectContainer<ITipoConDesglose, TipoConDesglose> _desgloseTipoOperacion = new ObjectContainer<ITipoConDesglose, TipoConDesglose>();
        
        /// <summary>
        /// XmlSerializer picks the element name from Item's runtime type: a TipoSinDesglose is
        /// written as DesgloseFactura and a TipoConDesglose as DesgloseTipoOperacion. When reading,
        /// the element name decides which class is built into Item.
        /// </summary>
        [XmlElement("DesgloseFactura", typeof(TipoSinDesglose))]
        [XmlElement("DesgloseTipoOperacion", typeof(TipoConDesglose))]
        public object Item
        {
            get;
            set;
        }

        public bool DesgloseFacturaInstantiated { get; set; }
        public ITipoSinDesglose DesgloseFactura
        {
            get
            {
                DesgloseFacturaInstantiated = true;
                // Item is assigned before the return, so every read of this property makes it the
                // choice serialized.
                Item = this._desgloseFactura.Instance;
                return this._desgloseFactura.Instance;
            }
            set
            {
                this._desgloseFactura.Instance = value;
                if (this._desgloseFactura.Instance == null)DesgloseFacturaInstantiated = false; 
            }
        }

        public bool DesgloseTipoOperacionInstantiated { get; set; }
        public ITipoConDesglose DesgloseTipoOperacion
        {
            get
            {
                DesgloseTipoOperacionInstantiated = true; 
                Item = this._desgloseTipoOperacion.Instance;
                return this._desgloseTipoOperacion.Instance;
            }
            set
            {
                this._desgloseTipoOperacion.Instance = value;
                if (this._desgloseTipoOperacion.Instance == null)DesgloseTipoOperacionInstantiated = false; 
            }
        }
    }
}
