/*
 * Extends the shared invoice filter with a pagination key, an invoice identifier kept in an object
 * container.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta
{
    using Entities.Consulta;
    using Entities.Factura;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Intracomunitarias.Consulta;

    public class FiltroIntracomunitarias : RegistroFiltroFacturasSii, IFiltroIntracomunitarias
    {
        private readonly COM.ObjectContainer<IIDFactura, IDFactura> _clavePaginacionField = new COM.ObjectContainer<IIDFactura, IDFactura>();

        /// <summary>
        /// Becomes true on the first read of ClavePaginacion and returns to false only when null is
        /// assigned.
        /// </summary>
        public bool ClavePaginacionInstantiated { get; set; }

        public IIDFactura ClavePaginacion
        {
            get {
                ClavePaginacionInstantiated = true;
                return this._clavePaginacionField.Instance;
            }
            set
            {
                this._clavePaginacionField.Instance = value;
                // Assigning a non-null key does not itself set the flag; only a later read does.
                if (this._clavePaginacionField.Instance == null) ClavePaginacionInstantiated = false;
            }
        }
    }
}
