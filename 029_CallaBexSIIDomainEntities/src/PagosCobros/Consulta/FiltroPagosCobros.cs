/*
 * Filter shared by both payment query classes: one class implements IFiltroCobrosEmitidas and
 * IFiltroPagosRecibidas, so both containers hold this same concrete type. It carries an IDFactura
 * kept in a container with an Instantiated flag, plus a numeric ClavePaginacion paired with a
 * Specified flag.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta
{
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
    using System.Xml.Serialization;

    public class FiltroPagosCobros : IFiltroCobrosEmitidas, IFiltroPagosRecibidas
    {
        public bool IDFacturaInstantiated { get; set; }
        public IIDFactura IDFactura
        {
            // Any read raises IDFacturaInstantiated; the setter clears it only when Instance reads
            // back as null.
            get { IDFacturaInstantiated = true; return _iDFacturaField.Instance; }
            set { _iDFacturaField.Instance = value; if (_iDFacturaField.Instance == null) IDFacturaInstantiated = false; }
        }
        private readonly Domain.Entities.COM.ObjectContainer<IIDFactura, Domain.Entities.Factura.IDFactura> _iDFacturaField = new Domain.Entities.COM.ObjectContainer<IIDFactura, Domain.Entities.Factura.IDFactura>();
        private double _clavePaginacionField;
        private bool _clavePaginacionFieldSpecified;
        public double ClavePaginacion
        {
            get
            {
                return this._clavePaginacionField;
            }
            set
            {
                this._clavePaginacionField = value;
            }
        }
        /// <summary>
        /// Under the XmlSerializer Specified convention, ClavePaginacion is written only while this
        /// flag is true. XmlIgnore keeps the flag itself out of the XML. Setting ClavePaginacion
        /// does not raise the flag, so callers set both.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool ClavePaginacionSpecified
        {
            get
            {
                return this._clavePaginacionFieldSpecified;
            }
            set
            {
                this._clavePaginacionFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore 1591
