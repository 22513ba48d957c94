/*
 * Pairs an IIDFactura identifier with an IDatosInmuebleList for one InmuebleAdicional record. Each
 * member has its own ObjectContainer and its own usage flag, which reading sets and a null
 * assignment clears. The two flags are independent, so reading one member does not mark the other.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta
{
    public class InmuebleAdicional : IInmuebleAdicional
    {
        #region IIDFactura IdFactura Element

        #region Container Instantiation
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFacturaField = new ObjectContainer<IIDFactura, IDFactura>();
        public bool IdFacturaInstantiated { get; set; }

        public IIDFactura IdFactura
        {
            get
            {
                IdFacturaInstantiated = true;
                return _iDFacturaField.Instance;
            }
            set
            {
                // Worked trace: a fresh object has both flags false; reading IdFactura sets only
                // IdFacturaInstantiated to true, and assigning null here drops that one back to
                // false.
                _iDFacturaField.Instance = value;
                if (_iDFacturaField.Instance == null)
                    IdFacturaInstantiated = false;
            }
        }
        #endregion
        #endregion


        #region IDatosInmuebleList DatosInmueble Element

        #region Container Instantiation
        private readonly ObjectContainer<IDatosInmuebleList, DatosInmuebleList> _datosInmuebleField = new ObjectContainer<IDatosInmuebleList, DatosInmuebleList>();
        public bool DatosInmuebleInstantiated { get; set; }

        /// <summary>
        /// Each list entry is written as a DetalleInmueble element. IsNullable = false tells the
        /// XmlSerializer not to emit xsi:nil for null entries.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("DetalleInmueble", IsNullable = false)]
        public IDatosInmuebleList DatosInmueble
        {
            get
            {
                DatosInmuebleInstantiated = true;
                return _datosInmuebleField.Instance;
            }
            set
            {
                _datosInmuebleField.Instance = value;
                if (_datosInmuebleField.Instance == null)
                    DatosInmuebleInstantiated = false;
            }
        }
        #endregion
        #endregion
    }

}
