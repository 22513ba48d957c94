/*
 * Converts an IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom entity into an
 * LROEPF140ArrendamientosLocalesNegociosAnulacionPeticion with AutoMapper's static Mapper.
 * EntitiesAutoMapping rebuilds the configuration through InitializeAutomapper, maps the entity and
 * sets the header model to Item140. When an IDocumentoCom is mapped to DocumentoType, its Item
 * goes through IDOtroCom_Map. That method builds an IDOtroType from an exact IDOtroCom and returns
 * any other value unchanged. Caught errors give null and a MsgError text coded 2001 or 2002.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
	public static class OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulAutomapper
	{
        /// <summary>
        /// Latest caught error text; successful calls leave it unchanged.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140ArrendamientosLocalesNegociosAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom comEntity)
        {
            LROEPF140ArrendamientosLocalesNegociosAnulacionPeticion _message = null;
            try
            {
                // A null entity returns null without reconfiguring or touching MsgError.
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom, LROEPF140ArrendamientosLocalesNegociosAnulacionPeticion>(comEntity);
                    // Runs after mapping, so Modelo is Item140 whatever the source held; a null
                    // Cabecera is reported as a 2002 error.
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Keeps the text from 11 characters past the start of "Property:", skipping the
                // 9-character label plus two characters; without the label, IndexOf is -1 and the
                // text starts at index 10.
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
                // Reset clears maps that any earlier caller registered on the shared Mapper.
                Mapper.Reset();
                // DocumentoType.Item is the only custom rule; other members, including nested
                // documents, map by name within MaxDepth(32).
                Mapper.Initialize(cfg =>
                {              
                    //DocumentoAnteriorCom
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Common.IDocumentoCom, DocumentoType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item,
                                act => act.MapFrom(
                                scr => IDOtroCom_Map(scr.Item)));

                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom, LROEPF140ArrendamientosLocalesNegociosAnulacionPeticion>()
                    .MaxDepth(32);
              
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // With retVal false, EntitiesAutoMapping skips mapping and returns null.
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

                // Exact runtime type match: subclasses of IDOtroCom fall to the else branch, and a
                // null value throws in GetType and is handled by the catch.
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
                else
                {
                    // Passes any other Item value through to DocumentoType.Item as it is.
                    retVal = value;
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
