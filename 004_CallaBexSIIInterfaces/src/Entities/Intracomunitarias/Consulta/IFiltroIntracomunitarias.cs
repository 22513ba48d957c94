/*
 * Declares the filter for intra-community queries: an invoice identifier, a presentation date
 * range, a modified-invoice enum, a paging key and a tax period. Object members pair with
 * COM-hidden ...Instantiated flags. The one enum uses a Specified flag instead, because an enum
 * cannot be null and needs some other way to be marked absent.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IFiltroIntracomunitarias
    {
        #region properties
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool IDFacturaInstantiated
        {
            get;
            set;
        }
        CallaBex.SII.Interfaces.Entities.Factura.IIDFactura IDFactura
        {
            get;
            set;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool FechaPresentacionInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The date filter is a range type, IRangoFechaPresentacionType, from the shared Entities
        /// namespace, and the AgenciasViaje filter uses the same type.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IRangoFechaPresentacionType FechaPresentacion
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.FacturaModificadaType FacturaModificada
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. By XmlSerializer's naming rule, a class's
        /// FacturaModificada is emitted only while FacturaModificadaSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool FacturaModificadaSpecified
        {
            get;
            set;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ClavePaginacionInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The paging key reuses IIDFactura, the same type as IDFactura. The AgenciasViaje filter
        /// types its ClavePaginacion as IPersonaFisicaJuridica instead.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Factura.IIDFactura ClavePaginacion
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Uses the shared Entities.IPeriodoImpositivo, the same type as the Alta record.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
