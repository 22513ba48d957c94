/*
 * Invoice body fields: invoice type, rectification data, grouped and rectified invoice lists,
 * regime keys, amounts and descriptions. Optional enums follow the XmlSerializer Specified
 * convention, and amounts are strings. The type itself has no COM attributes.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    public interface IFacturaDetalle
    {
        #region Properties

        ClaveTipoFacturaType TipoFactura { get; set; }
        ClaveTipoRectificativaType TipoRectificativa { get; set; }

        /// <summary>
        /// TipoFactura has no Specified flag, but TipoRectificativa does, so only the rectification
        /// type can be left out.
        /// </summary>
        [XmlIgnore]
        bool TipoRectificativaSpecified { get; set; }

        [ComVisible(false)]
        bool FacturasAgrupadasInstantiated { get; set; }
        /// <summary>
        /// With IsNullable false, null entries are skipped instead of written as nil elements. Both
        /// lists share one list type and differ only by item element name.
        /// </summary>
        [XmlArrayItem("IDFacturaAgrupada", IsNullable = false)]
        IIDFacturaARList FacturasAgrupadas { get; set; }

        [ComVisible(false)]
        bool FacturasRectificadasInstantiated { get; set; }
        [XmlArrayItem("IDFacturaRectificada", IsNullable = false)]
        IIDFacturaARList FacturasRectificadas { get; set; }

        [ComVisible(false)]
        bool ImporteRectificacionInstantiated { get; set; }
        IDesgloseRectificacion ImporteRectificacion { get; set; }

        string FechaOperacion { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia { get; set; }

        /// <summary>
        /// The primary regime key has no Specified flag, so it is always written; the two
        /// additional keys each have one.
        /// </summary>
        [XmlIgnore]
        bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 { get; set; }

        [XmlIgnore]
        bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 { get; set; }

        string NumRegistroAcuerdoFacturacion { get; set; }

        string ImporteTotal { get; set; }

        string BaseImponibleACoste { get; set; }

        string DescripcionOperacion { get; set; }

        string RefExterna { get; set; }

        #endregion
    }
}
