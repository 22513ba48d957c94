/*
 * Maps an IBienes_MejoraCom object to an LROEPF140BienesMejoraAltaModifPeticion with AutoMapper's
 * static Mapper. Each call to EntitiesAutoMapping resets and reconfigures that global Mapper, maps
 * the input and then fixes the header model. Errors come back as a null result or a coded text in
 * MsgError.
 */
namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
	public static class Bienes_MejoraAutomapper
    {
        #region Privates
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Reset empties the process-wide configuration, so maps that other classes
                // registered no longer exist after this line.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // MaxDepth(32) stops nested mapping for this pair after 32 levels.
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom,
                    Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140BienesMejoraAltaModifPeticion>().MaxDepth(32);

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
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140BienesMejoraAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140BienesMejoraAltaModifPeticion retVal = null;

            try
            {
                // A null input skips all work and returns null without writing MsgError.
                if (comEntity != null)
                {
                    if (InitializeAutomapper())
                    {
                        retVal = AutoMapper.Mapper.Map<Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom,
                                                       Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140BienesMejoraAltaModifPeticion>(comEntity);
                        retVal.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The message is cut to start 11 characters after the start of "Property:". With
                // the marker at index 12, the text from index 23 on is kept.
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
