/*
 * Turns an IAgrupaciones_BajaCom object into an LROEPF140AgrupacionesBajaAltaModifPeticion with
 * AutoMapper's static Mapper, which is reset and set up again on every call to
 * EntitiesAutoMapping. Failures yield a coded message in MsgError instead of an exception.
 */
namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
	public static class Agrupaciones_BajaAutomapper
    {
        #region Privates
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom,
                    Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesBajaAltaModifPeticion>().MaxDepth(32);

                    // Initialize runs this callback before it returns, so the flag is true only
                    // after CreateMap has run without throwing.
                    retVal = true;
                });
            }
            catch (System.Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }
        #endregion

        #region Entities AutoMapping
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesBajaAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesBajaAltaModifPeticion retVal = null;

            try
            {
                if (comEntity != null)
                {
                    // Initialization runs on each call because Reset wipes the shared
                    // configuration, and another class may have replaced the maps since the last
                    // call.
                    if (InitializeAutomapper())
                    {
                        retVal = AutoMapper.Mapper.Map<Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom,
                                                       Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesBajaAltaModifPeticion>(comEntity);
                        // Every request built here gets the Item140 model, whatever the source
                        // carried.
                        retVal.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // IndexOf gives the start of "Property:", and 11 is added to it. With the marker
                // at index 20, the message is kept from index 31.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return retVal;
        }
        #endregion

        #region Privates Class Attr
        public static string MsgError
        {
            get { return _msgError; }
        }
        /// <summary>
        /// Static and shared by all callers. Only the catch blocks write it, and nothing clears it.
        /// </summary>
        private static string _msgError;
		#endregion
    }
}
