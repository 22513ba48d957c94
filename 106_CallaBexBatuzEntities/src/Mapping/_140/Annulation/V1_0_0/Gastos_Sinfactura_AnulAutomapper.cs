/*
 * Converts an IGastos_Sinfactura_AnulCom entity into an LROEPF140GastosSinFacturaAnulacionPeticion
 * with AutoMapper's static Mapper, configured with a single map and no custom member rules.
 * EntitiesAutoMapping rebuilds that configuration on each call, maps the entity and sets the
 * header model to Item140. Caught errors give a null result and a MsgError text coded 2001 or
 * 2002.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
	public static class Gastos_Sinfactura_AnulAutomapper
	{
        /// <summary>
        /// Latest caught error text, never reset by a successful call.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140GastosSinFacturaAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom comEntity)
        {
            LROEPF140GastosSinFacturaAnulacionPeticion _message = null;
            try
            {
                // Because of the short-circuit, a null entity does not rebuild the configuration.
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom, LROEPF140GastosSinFacturaAnulacionPeticion>(comEntity);
                    // Overrides the mapped Modelo; a null Cabecera throws and becomes a 2002
                    // error.
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Text 11 characters past the start of "Property:"; without that label, it starts
                // at index 10.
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
                // After Reset, only the map below exists, so nested members map by name alone.
                Mapper.Reset();
                Mapper.Initialize(cfg =>
                {
                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom, LROEPF140GastosSinFacturaAnulacionPeticion>()
                    .MaxDepth(32);
              
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // retVal stays false, so no mapping is attempted.
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;


        }

        #endregion

    }
}
