/*
 * Converts an IAgrupaciones_AltaCom object into an LROEPF140AgrupacionesAltaAltaModifPeticion
 * through AutoMapper's static Mapper. EntitiesAutoMapping rebuilds the process-wide configuration
 * on each call, maps the input and then sets the header model. Errors are not thrown to the
 * caller; they leave a coded text in MsgError.
 */
namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
	public static class Agrupaciones_AltaAutomapper
    {
        #region Privates
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Reset clears the static configuration that every class in the process shares, so
                // only the map registered below is left and any map added by another class is
                // dropped.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom,
                    Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesAltaAltaModifPeticion>().MaxDepth(32);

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
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesAltaAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesAltaAltaModifPeticion retVal = null;

            try
            {
                if (comEntity != null)
                {
                    if (InitializeAutomapper())
                    {
                        retVal = AutoMapper.Mapper.Map<Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom,
                                                       Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140AgrupacionesAltaAltaModifPeticion>(comEntity);
                        // The model is set after mapping, so it is Item140 whatever the source
                        // held.
                        retVal.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The kept text starts 11 characters past the start of "Property:". If the marker
                // starts at index 30, the text from index 41 on is kept.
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
        private static string _msgError;
		#endregion
    }
}
