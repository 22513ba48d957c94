/*
 * Converts an IIngresos_ConfacturaSinSG_AnulCom entity into an
 * LROEPF140IngresosConFacturaSinSGAnulacionPeticion with AutoMapper's static Mapper.
 * EntitiesAutoMapping rebuilds a configuration that holds one top-level map and relies on
 * property-name matching. It then maps the entity and sets the header model to Item140. Caught
 * errors give null and a MsgError text coded 2001 for configuration or 2002 for mapping.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
	public static class Ingresos_ConfacturaSinSG_AnulAutomapper
	{
        /// <summary>
        /// Latest caught error text; it is only written in catch blocks, so it can outlive later
        /// successful calls.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140IngresosConFacturaSinSGAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom comEntity)
        {
            LROEPF140IngresosConFacturaSinSGAnulacionPeticion _message = null;
            try
            {
                // Short-circuit: a null entity skips configuration and returns null.
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom, LROEPF140IngresosConFacturaSinSGAnulacionPeticion>(comEntity);
                    // Forces Modelo to Item140 after mapping; a null Cabecera throws and is
                    // reported as 2002.
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Keeps the text from 11 characters past the start of "Property:"; without the
                // label, IndexOf is -1 and the text starts at index 10.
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
                // Reset removes maps registered by other classes on the shared Mapper, so only the
                // map below is available afterwards.
                Mapper.Reset();
                Mapper.Initialize(cfg =>
                {              


                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom, LROEPF140IngresosConFacturaSinSGAnulacionPeticion>()
                    .MaxDepth(32);
              
                    // Set last, so true means the map was registered without error.
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // retVal stays false and EntitiesAutoMapping returns null without mapping.
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;


        }


        /// <summary>
        /// Mapeo de un string a un array de byte con Base64Decode 
        /// </summary>     
        private static byte[] CastTicketBai(string value)
        {
            try
            {
                return System.Text.Encoding.ASCII.GetBytes(Tools.Xml.Base64Decode(value, false));
            }
            catch (Exception ex)
            {
                String _msg = "Error al mapear un tipo TicketBai factura encriptada. " + ex.Message;
                Tools.TraceUtils.TraceError(_msg);
                throw new Exception(_msg);
            }
        }
        #endregion

    }
}
