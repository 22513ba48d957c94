using CallaBex.Batuz.Tools;
using System;


namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_2
{
	/// <summary>
	/// Maps certain intra-community transfers. The counterpart's identifier Item is either a VAT
	/// id, converted here, or some other value that is passed through.
	/// </summary>
	public static class DeterminadasOpIntracomunitarias_TransfPericialesOtrosAutomapper
    {
        #region Privates
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Clears the shared static mapper used by every other mapper class. Both maps
                // below are registered again on each call.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // NIFNIFIVAPersona.Item is an object. The resolver converts a NIFIVATCom and
                    // leaves other values unchanged.
                    cfg.CreateMap<Interfaces240.Entities.ComModel.Invoice.INIFNIFIVAPersonaCom,
                                  Entities.XSDGenerated._240.Invoice.V1_0_2.NIFNIFIVAPersonaType>().MaxDepth(32)
                                  .ForMember(dest => dest.Item, act =>
                                  act.MapFrom(scr => IDOtroCom_Map(((Interfaces240.Entities.ComModel.Invoice.INIFNIFIVAPersonaCom)scr).Item)));

                    cfg.CreateMap<Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom,
                    Entities.XSDGenerated._240.Invoice.V1_0_2.LROEPJ240TransferenciasPericialesOtrosAltaModifPeticion>().MaxDepth(32);

                            retVal = true;
                });
            }
            catch (System.Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Only the exact type NIFIVATCom is converted; other values, including subclasses, are
        /// returned as they are. CodigoPaisSpecified is copied so the country is emitted only when
        /// set. A null Item throws and is rethrown with the message prefixed.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._240.Invoice.NIFIVATCom))
                {
                    retVal = new Entities.XSDGenerated._240.Invoice.V1_0_2.NIFIVAType
                    {
                        CodigoPais = (XSDGenerated._240.Invoice.V1_0_2.CountryMiembroType)((Entities.ComModel._240.Invoice.NIFIVATCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._240.Invoice.NIFIVATCom)value).CodigoPaisSpecified,
                        IDType = (XSDGenerated._240.Invoice.V1_0_2.NIF_IVAEnum)((Entities.ComModel._240.Invoice.NIFIVATCom)value).IDType,
                        ID = ((Entities.ComModel._240.Invoice.NIFIVATCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }
        #endregion

        #region Entities AutoMapping
        public static Entities.XSDGenerated._240.Invoice.V1_0_2.LROEPJ240TransferenciasPericialesOtrosAltaModifPeticion
            EntitiesAutoMapping(
            Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom comEntity)
        {
            Entities.XSDGenerated._240.Invoice.V1_0_2.LROEPJ240TransferenciasPericialesOtrosAltaModifPeticion retVal = null;

            try
            {
                if (comEntity != null)
                {
                    if (InitializeAutomapper())
                    {
                        retVal = AutoMapper.Mapper.Map<Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom,
                                                       Entities.XSDGenerated._240.Invoice.V1_0_2.LROEPJ240TransferenciasPericialesOtrosAltaModifPeticion>(comEntity);
                        // Model 240 is stamped after mapping and needs a non-null Cabecera;
                        // otherwise the exception goes to MsgError.
                        retVal.Cabecera.Modelo = XSDGenerated._240.Invoice.V1_0_2.Modelo240Enum.Item240;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Takes the text after "Property:". If the marker is not found, IndexOf returns -1
                // and the text starts at index 10.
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
