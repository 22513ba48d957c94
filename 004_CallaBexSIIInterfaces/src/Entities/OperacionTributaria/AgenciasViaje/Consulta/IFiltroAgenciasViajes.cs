/*
 * Declares the filter for travel-agency queries: a tax period, a counterparty, a presentation date
 * range, a modified-invoice enum and a paging key. Object members pair with COM-hidden
 * ...Instantiated flags, and the enum uses a Specified flag because it cannot be null. Unlike the
 * intra-community filter, it has no invoice identifier.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Enum;
    using System.Runtime.InteropServices;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IFiltroAgenciasViajes
    {
        #region properties

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// Reuses the shared Entities period type, as the Alta record does.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPeriodoImpositivo PeriodoImpositivo
        {
            get;
            set;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool ContraparteInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// The counterparty uses the same IPersonaFisicaJuridica type as the paging key below.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica Contraparte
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
        /// XmlIgnore keeps this flag out of the XML. Under XmlSerializer's Specified naming rule,
        /// FacturaModificada is written only while this flag is true.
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
        /// The paging key is an IPersonaFisicaJuridica here, not the IIDFactura the intra-community
        /// filter uses, so code shared between the two filters cannot treat their paging keys
        /// alike.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica ClavePaginacion
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
