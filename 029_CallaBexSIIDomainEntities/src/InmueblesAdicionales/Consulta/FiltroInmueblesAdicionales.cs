/*
 * Filters an InmueblesAdicionales query by one IIDFactura identifier. The identifier is kept in an
 * ObjectContainer, with a flag that a read of IDFactura sets and a null assignment clears.
 */
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta
{
    public class FiltroInmueblesAdicionales : IFiltroInmueblesAdicionales
    {
        /// <summary>
        /// Declared outside the region, it still belongs to IDFactura below. It is public and
        /// writable, so code elsewhere can change it without touching the identifier.
        /// </summary>
        public bool IDFacturaInstantiated { get; set; }
        #region IIDFactura IDFactura Element

        #region Container Instantiation
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFactura = new ObjectContainer<IIDFactura, IDFactura>();

        public IIDFactura IDFactura
        {
            get
            {
                IDFacturaInstantiated = true;
                return _iDFactura.Instance;
            }
            set
            {
                _iDFactura.Instance = value;
                if (_iDFactura.Instance == null)
                    IDFacturaInstantiated = false;
            }
        }
        #endregion
        #endregion
    }
}
