using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_2;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_2
{
    /// <summary>
    /// Clase static donde se configuran las transformaciones en automapper de los modeles.
    /// </summary>
    public static class Ingresos_SinfacturaAutomapper
    {
        #region Private Fields

        /// <summary>
        /// Representa el error ocurrido en el proceso del mapeo COM ==> Contrato de Entidad.
        /// </summary>
        private static string _msgError;

        #endregion

        #region Propiedad

        /// <summary>
        /// Error ocurrido en el proceso del mapeo COM ==> Contrato de Entidad.
        /// </summary>
        public static string MsgError { get { return _msgError; } }

        #endregion

        #region Methods

        /// <summary>
        /// Metodo de mapeo COM entity a DataContract entity utilizando Automapper.
        /// </summary>
        /// <returns>Contrato de Entidad.</returns>
        public static LROEPF140IngresosSinFacturaAltaModifPeticion
            EntitiesAutoMapping(IIngresos_SinfacturaCom comEntity)
        {
            // Stays null when the input is null or when either step fails; the reason is left in
            // MsgError.
            LROEPF140IngresosSinFacturaAltaModifPeticion vatEntityContract = null;

            try
            {
                if (comEntity != null && InitializeAutomapper())
                {
                    vatEntityContract = Mapper.Map<IIngresos_SinfacturaCom, LROEPF140IngresosSinFacturaAltaModifPeticion>(comEntity);
                    // Forces model 140 after mapping, overriding the source. Mapping must have
                    // produced Cabecera.
                    vatEntityContract.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception e)
            {
                // Text is kept from 11 characters after "Property:". When the marker is absent,
                // the start index is 10.
                _msgError = "2002 | Exception: " + e.Message.Substring(e.Message.IndexOf("Property:") + 11);
            }

            return vatEntityContract;
        }

        /// <summary>
        /// Inicia la configuracion de automapper.
        /// </summary>
        /// <returns>True si se produjo la configuracion y false en caso contrario.</returns>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // The static configuration is shared with the other mappers, so it is cleared
                // first so only the maps below apply.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // The identity document Item is a polymorphic object, so it goes through
                    // IDOtroCom_Map instead of convention mapping.
                    cfg.CreateMap<IDocumentoPersonaCom, DocumentoPersonaType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    // All other members of the request map by matching names.
                    cfg.CreateMap<IIngresos_SinfacturaCom, LROEPF140IngresosSinFacturaAltaModifPeticion>().MaxDepth(32);

                    retVal = true;
                });
            }
            catch (Exception e)
            {
                _msgError = "2001 | Exception: " + e.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Casting de la propiedad IDOtro COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo IDOtroType para el contrato de Entidad o un string en caso de ser un string e contruccion.</returns>
        private static object IDOtroCom_Map(object value)
        {
            // Any value that is not exactly IDOtroCom, such as a plain identifier string, is
            // returned unchanged.
            object vatIDOtroType = value;
            try
            {
                // This is an exact type match, so a subclass of IDOtroCom is passed through
                // unconverted. A null value throws here and is rewrapped below.
                if (value.GetType() == typeof(IDOtroCom))
                {
                    vatIDOtroType = new IDOtroType()
                    {
                        CodigoPais = (CountryType)((IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((IDOtroCom)value).IDType,
                        ID = ((IDOtroCom)value).ID
                    };
                }

            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto string o IDOtro. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                // Rethrown so the whole mapping fails and EntitiesAutoMapping reports it under
                // code 2002.
                throw new Exception(vatMsgError);
            }
            return vatIDOtroType;
        }
        #endregion
    }
}
