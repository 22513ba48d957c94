/*
 * Converts an ICriterioCajaCriterioCobrosYPagos_CobrosCom object into the matching request type
 * with AutoMapper's static Mapper. EntitiesAutoMapping resets and reconfigures that Mapper on each
 * call. Beside the top-level map, a second map fills OperacionOriginalCobroType.Item through
 * hand-written helpers that pick the target class by the exact runtime type of the source item. A
 * helper failure is logged, rethrown and finally caught by EntitiesAutoMapping, which writes it to
 * MsgError and returns what it has.
 */
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
	public static class CriterioCajaCriterioCobrosYPagos_CobrosAutomapper
    {
        #region Privates
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Reset wipes the shared static configuration, so both maps below must be
                // registered again on every call.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {

                    // AutoMapper does not convert Item itself. The resolver casts the source and
                    // passes its Item to OperacionOriginalCobroType_Item_Map.
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Common.IOperacionOriginalCobroCom,
                                  Entities.XSDGenerated._140.Invoice.V1_0_0.OperacionOriginalCobroType>().MaxDepth(32)
                    .ForMember(dest => dest.Item, act => act.MapFrom(
                        scr => OperacionOriginalCobroType_Item_Map(((Interfaces140.Entities.ComModel.Common.IOperacionOriginalCobroCom)scr).Item)
                                       ));

                    cfg.CreateMap<Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom,
                    Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAltaModifPeticion>().MaxDepth(32);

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
        /// Dispatch uses GetType() equality, not "is". A subclass of either Com class matches
        /// neither branch and yields null, as does any other type. A null item throws on GetType,
        /// which is logged and rethrown with the Spanish prefix.
        /// </summary>
        private static object OperacionOriginalCobroType_Item_Map(object value)
        {
            object retVal = null;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDFacturaCom))
                {
                    retVal = IDFacturaType_Map((Entities.ComModel._140.Common.IDFacturaCom)value);
                }
                else if (value.GetType() == typeof(Entities.ComModel._140.Common.CobroSinFacturaCom))
                {
                    retVal = CobroSinFacturaType_Map((Entities.ComModel._140.Common.CobroSinFacturaCom)value);
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto OperacionOriginalCobroType. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }

        /// <summary>
        /// Copies series, number and issue date into a new IDFacturaType. Because retVal starts as
        /// the input, a value of any other type is returned unchanged.
        /// </summary>
        private static object IDFacturaType_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDFacturaCom))
                {
                    retVal = new Entities.XSDGenerated._140.Invoice.V1_0_0.IDFacturaType
                    {
                        SerieFactura = ((Entities.ComModel._140.Common.IDFacturaCom)value).SerieFactura,
                        NumFactura = ((Entities.ComModel._140.Common.IDFacturaCom)value).NumFactura,
                        FechaExpedicionFactura = ((Entities.ComModel._140.Common.IDFacturaCom)value).FechaExpedicionFactura
                    };
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o IDFactura. " + ex.Message;
                TraceUtils.TraceError(sLog);
                // The new exception keeps only the message text. The original exception is not
                // attached as an inner exception.
                throw new Exception(sLog);
            }

            return retVal;
        }
        /// <summary>
        /// Builds a CobroSinFacturaType from a CobroSinFacturaCom. Input of any other type passes
        /// through unchanged because retVal starts as the input.
        /// </summary>
        private static object CobroSinFacturaType_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.CobroSinFacturaCom))
                {
                    // The TipoIngreso cast keeps the numeric value. For example, a source value of
                    // 2 becomes whichever TipoIngresoEnum member has the value 2.
                    retVal = new Entities.XSDGenerated._140.Invoice.V1_0_0.CobroSinFacturaType
                    {
                        TipoIngreso = (XSDGenerated._140.Invoice.V1_0_0.TipoIngresoEnum)((Entities.ComModel._140.Common.CobroSinFacturaCom)value).TipoIngreso,
                        FechaOperacion = ((Entities.ComModel._140.Common.CobroSinFacturaCom)value).FechaOperacion,
                        Linea = ((Entities.ComModel._140.Common.CobroSinFacturaCom)value).Linea
                    };
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o CobroSinFactura. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }
        #endregion

        #region Entities AutoMapping
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAltaModifPeticion
            EntitiesAutoMapping(
            Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAltaModifPeticion retVal = null;

            try
            {
                if (comEntity != null)
                {
                    // The configuration is rebuilt before every Map call, because another class's
                    // Reset may have replaced it since the last call.
                    if (InitializeAutomapper())
                    {
                        retVal = AutoMapper.Mapper.Map<Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom,
                                                       Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAltaModifPeticion>(comEntity);
                        // After mapping, the header model is forced to Item140.
                        retVal.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The text is kept from 11 characters after the start of "Property:". A marker at
                // index 40 keeps the text from index 51.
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
        /// Static text shared by all callers. It is written only on failure and never cleared.
        /// </summary>
        private static string _msgError;
		#endregion
    }
}
