/*
 * Converts an IGastos_Confactura_AnulCom entity into an LROEPF140GastosConFacturaAnulacionPeticion
 * with AutoMapper's static Mapper. EntitiesAutoMapping rebuilds the mapping configuration through
 * InitializeAutomapper, maps the entity and then sets the header model to Item140. Whenever an
 * IDocumentoCom is mapped to DocumentoType, its Item goes through IDOtroCom_Map. That method turns
 * an IDOtroCom into an IDOtroType and leaves any other value as it is. Caught errors yield null
 * and a MsgError text coded 2001 or 2002.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
	public static class Gastos_Confactura_AnulAutomapper
	{
        /// <summary>
        /// Keeps the latest caught error text; successful calls do not clear it.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140GastosConFacturaAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom comEntity)
        {
            LROEPF140GastosConFacturaAnulacionPeticion _message = null;
            try
            {
                // A null entity returns null without rebuilding the configuration or touching
                // MsgError.
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom, LROEPF140GastosConFacturaAnulacionPeticion>(comEntity);
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Skips 11 characters from the start of "Property:"; without that label, IndexOf
                // is -1 and the text starts at index 10.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return _message;
        }
        #region Metodo AutoMapping
        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;
            try
            {
                // Reset drops maps registered on the static Mapper by any earlier caller.
                Mapper.Reset();
                // Only DocumentoType.Item gets a custom rule; other members, and the root map,
                // follow name matching within MaxDepth(32).
                Mapper.Initialize(cfg =>
                {              
                    //DocumentoAnteriorCom
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Common.IDocumentoCom, DocumentoType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item,
                                act => act.MapFrom(
                                scr => IDOtroCom_Map(scr.Item)));     

                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom, LROEPF140GastosConFacturaAnulacionPeticion>()
                    .MaxDepth(32);
              
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // Leaves retVal false, so EntitiesAutoMapping returns null without mapping.
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;


        }

        /// <summary>
        /// Mapeo de Item de tipo IDOtroType
        /// </summary>      
        private static object IDOtroCom_Map(object value)
        {
            object retVal = value;
            try
            {

                // Exact type check: subclasses and other values pass through unchanged, and a null
                // value throws in GetType and is reported by the catch.
                if (value.GetType() == typeof(IDOtroCom))
                {
                    // CodigoPais and IDType are converted by enum casts, and CodigoPaisSpecified
                    // is copied so it stays paired with CodigoPais.
                    retVal = new IDOtroType
                    {
                        CodigoPais = (CountryType)((IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((IDOtroCom)value).IDType,
                        ID = ((IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                String _msg = String.Concat("Error al mapear un objeto string o IDOtro. ", ex.Message);

                Tools.TraceUtils.TraceError(_msg);

                // Propagates out of Mapper.Map to the 2002 handler in EntitiesAutoMapping.
                throw new Exception(_msg);
            }
            return retVal;
        }

        #endregion

    }
}
