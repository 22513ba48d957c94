/*
 * Converts an ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom entity into an
 * LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAnulacionPeticion request through AutoMapper's
 * static Mapper. EntitiesAutoMapping first rebuilds the global mapping configuration with
 * InitializeAutomapper, then maps the entity and sets the header model. In that configuration,
 * each OperacionOriginalCobroType.Item goes through OperacionOriginalCobroType_Item_Map. That
 * method uses the Item's exact runtime type to hand it to IDFacturaType_Map or
 * CobroSinFacturaType_Map. Errors caught in EntitiesAutoMapping leave a null result and a text in
 * MsgError, coded 2001 for configuration and 2002 for mapping.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
	/// <summary>
	/// Besides _msgError, the class keeps no state of its own, but every call reconfigures the
	/// process-wide Mapper, so it shares that state with every other class that uses the static
	/// Mapper.
	/// </summary>
	public static class CriterioCajaCriterioCobrosYPagos_Cobros_AnulAutomapper
	{
        /// <summary>
        /// Holds the text of the latest caught failure; it is assigned only in catch blocks, so a
        /// later successful call leaves an older message in place.
        /// </summary>
        private static String _msgError;
        public static String MsgError
        {
            get { return _msgError; }
        }

        /// <summary>
        /// Returns null when comEntity is null or InitializeAutomapper returns false; in the null
        /// case MsgError is not touched.
        /// </summary>
        public static LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom comEntity)
        {
            LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAnulacionPeticion _message = null;
            try
            {
                if (comEntity != null && InitializeAutomapper())
                {
                    _message = Mapper.Map<Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom, LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAnulacionPeticion>(comEntity);
                    // Runs after mapping, so Modelo ends up as Item140 whatever the source held; a
                    // null Cabecera throws here and is reported as a 2002 error.
                    _message.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // Keeps the text from 11 characters past the start of "Property:", skipping that
                // 9-character label and two more characters; when the label is absent, IndexOf
                // gives -1 and the kept text starts at index 10.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return _message;
        }
        #region Metodo AutoMapping
        /// <summary>
        /// Returns true only when the configuration lambda ran to its end, because retVal is set as
        /// its last step.
        /// </summary>
        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;
            try
            {
                // Reset clears any maps configured earlier on the static Mapper, including those
                // from other classes, before this class's maps are registered.
                Mapper.Reset();
                // Only the Item member gets a custom rule; the top-level map relies on
                // AutoMapper's name matching, and MaxDepth(32) caps how deep nested objects are
                // mapped.
                Mapper.Initialize(cfg =>
                {              
                 
                    //OperacionOrig
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Common.IOperacionOriginalCobroCom, OperacionOriginalCobroType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item,
                                act => act.MapFrom(
                                scr => OperacionOriginalCobroType_Item_Map(scr.Item)));        

                    //ComEntity - XmlEntity
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom, LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAnulacionPeticion>()
                    .MaxDepth(32);
              
                    retVal = true;

                });
            }
            catch (Exception ex)
            {
                // With retVal still false, EntitiesAutoMapping skips the mapping and returns null.
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;


        }

        /// <summary>
        /// Mapeo de Item de tipo OperacionOriginalCobroType
        /// </summary>      
        private static object OperacionOriginalCobroType_Item_Map(object value)
        {
            object retVal = null;
            try
            {

                // Compares exact runtime types, so a subclass of either Com type matches neither
                // branch and the result stays null; a null value makes GetType throw into the
                // catch below.
                if (value.GetType() == typeof(IDFacturaCom))
                {
                    // IDFacturaType_Map repeats the type check, which always passes on this path.
                    retVal = IDFacturaType_Map((IDFacturaCom)value);
                }
                else if (value.GetType() == typeof(CobroSinFacturaCom))
                {
                    retVal = CobroSinFacturaType_Map((CobroSinFacturaCom)value);
                }

            }
            catch (Exception ex)
            {
                String _msg = "Error al mapear un objeto OperacionOriginalCobroType. " + ex.Message;
                Tools.TraceUtils.TraceError(_msg);

                // The rethrown Exception carries the traced text and leaves Mapper.Map, ending in
                // the 2002 handler of EntitiesAutoMapping.
                throw new Exception(_msg);
            }
            return retVal;
        }

        /// <summary>
        /// Mapeo de Item de tipo IDFacturaType
        /// </summary>      
        private static object IDFacturaType_Map(object value)
        {
            // Starts as the input, so a value that is not exactly IDFacturaCom comes back
            // unchanged.
            object retVal = value;
            try
            {

                if (value.GetType() == typeof(IDFacturaCom))
                {
                    // Copies the three invoice identity fields one for one.
                    retVal = new IDFacturaType
                    {
                        SerieFactura = ((IDFacturaCom)value).SerieFactura,
                        NumFactura = ((IDFacturaCom)value).NumFactura,
                        FechaExpedicionFactura = ((IDFacturaCom)value).FechaExpedicionFactura
                    };
                }
            }
            catch (Exception ex)
            {
                String _msg = "Error al mapear un objeto string o IDFactura. " + ex.Message;

                Tools.TraceUtils.TraceError(_msg);

                throw new Exception(_msg);
            }
            return retVal;
        }


        /// <summary>
        /// Mapeo de Item de tipo CobroSinFacturaType
        /// </summary>      
        private static object CobroSinFacturaType_Map(object value)
        {
            // Starts as the input, so a value that is not exactly CobroSinFacturaCom comes back
            // unchanged.
            object retVal = value;
            try
            {

                if (value.GetType() == typeof(CobroSinFacturaCom))
                {
                    // TipoIngreso is converted to TipoIngresoEnum by an explicit enum cast of its
                    // underlying value, while FechaOperacion and Linea are copied directly.
                    retVal = new CobroSinFacturaType
                    {
                        TipoIngreso = (TipoIngresoEnum)((CobroSinFacturaCom)value).TipoIngreso,
                        FechaOperacion = ((CobroSinFacturaCom)value).FechaOperacion,
                        Linea = ((CobroSinFacturaCom)value).Linea
                    };
                }
            }
            catch (Exception ex)
            {
                String _msg = String.Concat("Error al mapear un objeto string o CobroSinFactura. ", ex.Message);

                Tools.TraceUtils.TraceError(_msg);

                throw new Exception(_msg);
            }
            return retVal;
        }


        #endregion

    }
}
