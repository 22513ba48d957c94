/*
 * Pairs an enum with a list of DetalleIvaEmitida entries held in an ObjectContainer.
 * DesgloseIVAInstantiated records whether that list has been read.
 */
using System;
using System.Xml.Serialization;

using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class SujetaNoExenta : ISujetaNoExenta
    {
        private readonly ObjectContainer<IDetalleIvaEmitidaList, DetalleIvaEmitidaList> _desgloseIVAField = new ObjectContainer<IDetalleIvaEmitidaList, DetalleIvaEmitidaList>();

        
        /// <summary>
        /// No Specified flag goes with this enum, so it defaults to the enum's zero value and
        /// nothing here marks it as unset.
        /// </summary>
        private TipoOperacionSujetaNoExentaType _tipoNoExentaField;


        public CallaBex.SII.Interfaces.Enum.TipoOperacionSujetaNoExentaType TipoNoExenta
        {
            get
            {
                return _tipoNoExentaField;
            }
            set
            {
                _tipoNoExentaField = value;
            }
        }

        
        public bool DesgloseIVAInstantiated { get; set; }

        
        /// <summary>
        /// Each entry is written as a DetalleIVA element. The flag is set on every read and cleared
        /// only when the container holds null after a set.
        /// </summary>
        [XmlArrayItem("DetalleIVA", IsNullable = false)]
        public IDetalleIvaEmitidaList DesgloseIVA
        {
            get
            {
                DesgloseIVAInstantiated = true;
                return this._desgloseIVAField.Instance;
            }
            set
            {
                this._desgloseIVAField.Instance = value;
                if (this._desgloseIVAField.Instance == null) DesgloseIVAInstantiated = false;
            }
        }
    }
}
