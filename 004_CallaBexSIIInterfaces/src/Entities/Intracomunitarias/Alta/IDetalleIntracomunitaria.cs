/*
 * Declares the detail of one intra-community operation: enum codes for operation type, declared
 * key and member state, free-text fields held as strings, a successor entity and a
 * prior-registration enum. Enums are value types and cannot be null, so the one enum that may be
 * left out gets a ...Specified flag, while the successor entity gets an ...Instantiated flag
 * hidden from COM.
 */
using System;

namespace CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    using CallaBex.SII.Interfaces.Enum;

    #region  Interface

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public partial interface IDetalleIntracomunitaria
    {
        #region properties

        CallaBex.SII.Interfaces.Enum.OperacionIntracomunitariaTypeTipoOperacion TipoOperacion
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.OperacionIntracomunitariaTypeClaveDeclarado ClaveDeclarado
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.CountryMiembroType EstadoMiembro
        {
            get;
            set;
        }

        /// <summary>
        /// PlazoOperacion and the text fields below it are plain strings, and this interface sets
        /// no length or format rule on them.
        /// </summary>
        string PlazoOperacion
        {
            get;
            set;
        }

        string DescripcionBienes
        {
            get;
            set;
        }

        string DireccionOperador
        {
            get;
            set;
        }

        string FacturasODocumentacion
        {
            get;
            set;
        }

        string RefExterna
        {
            get;
            set;
        }

        string NumRegistroAcuerdoFacturacion
        {
            get;
            set;
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        bool EntidadSucedidaInstantiated
        {
            get;
            set;
        }
        /// <summary>
        /// This uses the same IPersonaFisicaJuridica type that IIntracomunitaria uses for its
        /// Contraparte.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica EntidadSucedida
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. Under XmlSerializer's name-based Specified
        /// convention, a class's RegPrevioGGEEoREDEMEoCompetencia is written only while the flag is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        bool RegPrevioGGEEoREDEMEoCompetenciaSpecified
        {
            get;
            set;
        }
        CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia
        {
            get;
            set;
        }
        #endregion
    }
    #endregion
}
