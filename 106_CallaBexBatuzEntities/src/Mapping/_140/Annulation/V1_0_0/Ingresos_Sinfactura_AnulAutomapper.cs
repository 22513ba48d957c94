/*
 * Converts an IIngresos_Sinfactura_AnulCom entity into an
 * LROEPF140IngresosSinFacturaAnulacionPeticion with AutoMapper's static Mapper.
 * EntitiesAutoMapping rebuilds a configuration that holds one top-level map and maps nested
 * members by name. It then maps the entity and sets the header model to Item140. Caught errors
 * give null and a MsgError text coded 2001 for configuration or 2002 for mapping.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
	public static class Ingresos_Sinfactura_AnulAutomapper
	{
        /// <summary>
        /// Latest caught error text; it is only written in catch blocks, so successful calls do not
        /// clear it.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140IngresosSinFacturaAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom comEntity)
        {
            LROEPF140IngresosSinFacturaAnulacionPeticion _message = null;
            try
            {
                // A null entity returns null without reconfiguring the Mapper.
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom, LROEPF140IngresosSinFacturaAnulacionPeticion>(comEntity);
                    // Overrides the mapped Modelo with Item140; a null Cabecera throws and is
                    // reported as 2002.
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Text from 11 characters past the start of "Property:"; when the label is absent,
                // IndexOf is -1 and the text starts at index 10.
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
                // Reset discards maps that other classes registered on the shared static Mapper,
                // which is why each call re-registers its own.
                Mapper.Reset();
                Mapper.Initialize(cfg =>
                {              


                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom, LROEPF140IngresosSinFacturaAnulacionPeticion>()
                    .MaxDepth(32);
              
                    // Set last, so true means the map was registered without error.
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // Leaves retVal false so that no mapping is attempted.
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
