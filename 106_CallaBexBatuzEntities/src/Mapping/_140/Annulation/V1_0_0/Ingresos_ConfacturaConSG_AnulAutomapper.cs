/*
 * Converts an IIngresos_ConfacturaConSG_AnulCom entity into an
 * LROEPF140IngresosConFacturaConSGAnulacionPeticion with AutoMapper's static Mapper.
 * EntitiesAutoMapping rebuilds the configuration through InitializeAutomapper, maps the entity and
 * sets the header model to Item140. When an IAnulacionFacturaConSGCom is mapped to
 * AnulacionFacturaConSGType, its AnulacionTicketBai string goes through CastTicketBai.
 * CastTicketBai Base64-decodes the string and returns its UTF-8 bytes. Caught errors give null and
 * a MsgError text coded 2001 or 2002.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class Ingresos_ConfacturaConSG_AnulAutomapper
    {
        /// <summary>
        /// Latest caught error text; successful calls leave it unchanged.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140IngresosConFacturaConSGAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom comEntity)
        {
            LROEPF140IngresosConFacturaConSGAnulacionPeticion _message = null;
            try
            {
                // A null entity returns null before any configuration work.
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom, LROEPF140IngresosConFacturaConSGAnulacionPeticion>(comEntity);
                    // Applied after mapping, so it overrides the source's Modelo; a null Cabecera
                    // surfaces as a 2002 error.
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Starts 11 characters past the start of "Property:"; if the label is missing,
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
                // Clears maps registered on the shared static Mapper by other callers, so this
                // class must always reconfigure before mapping.
                Mapper.Reset();
                // AnulacionTicketBai is the only member with a custom rule; the rest map by name
                // within MaxDepth(32).
                Mapper.Initialize(cfg =>
                {              
                 
                    //AnulacionFacturaConSG
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IAnulacionFacturaConSGCom, AnulacionFacturaConSGType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.AnulacionTicketBai,
                                 act => act.MapFrom(
                                 scr => CastTicketBai(scr.AnulacionTicketBai)));


                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom, LROEPF140IngresosConFacturaConSGAnulacionPeticion>()
                    .MaxDepth(32);
              
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // With retVal false, EntitiesAutoMapping returns null without mapping.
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
                // Base64Decode yields a string, so the result is that text re-encoded as UTF-8
                // bytes, not the raw decoded bytes.
                return System.Text.Encoding.UTF8.GetBytes(Tools.Xml.Base64Decode(value, false));
            }
            catch (Exception ex)
            {
                String _msg = "Error al mapear un tipo TicketBai factura encriptada. " + ex.Message;
                Tools.TraceUtils.TraceError(_msg);

                // Leaves Mapper.Map and is recorded by EntitiesAutoMapping as a 2002 error.
                throw new Exception(_msg);
            }
        }

        #endregion

    }
}
