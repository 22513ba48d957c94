using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_2;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;
using System.Text;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_2
{
    /// <summary>
    /// Clase static donde se configuran las transformaciones en automapper de los modeles.
    /// </summary>
    public static class Ingresos_ConfacturaConSGAutomapper
    {
        #region Private Fields

        /// <summary>
        /// Representa el error ocurrido en el proceso del mapeo COM ==> Contrato de Entidad.
        /// </summary>
        private static string _msgError;

        #endregion

        #region Propiedad

        /// <summary>
        /// Error ocurrido en el proceso del mapeo COM ==> Contrato de Entidad.
        /// </summary>
        public static string MsgError { get { return _msgError; } }

        #endregion

        #region Methods

        /// <summary>
        /// Metodo de mapeo COM entity a DataContract entity utilizando Automapper.
        /// </summary>
        /// <returns>Contrato de Entidad.</returns>
        public static LROEPF140IngresosConFacturaConSGAltaPeticion
            EntitiesAutoMapping(IIngresos_ConfacturaConSGCom comEntity)
        {
            // Stays null when the input is null, when configuration fails or when mapping throws,
            // so callers must check for null and then read MsgError.
            LROEPF140IngresosConFacturaConSGAltaPeticion vatEntityContract = null;

            try
            {
                // Configuration is rebuilt on every call, so a map set up by another mapper class
                // in between does not leak into this one.
                if (comEntity != null && InitializeAutomapper())
                {
                    vatEntityContract = Mapper.Map<IIngresos_ConfacturaConSGCom, LROEPF140IngresosConFacturaConSGAltaPeticion>(comEntity);
                    // Set after mapping so the model type is always 140, whatever the source
                    // header held. Mapping must have created Cabecera, or this line throws and is
                    // reported as a 2002 error.
                    vatEntityContract.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception e)
            {
                // Keeps the text from 11 characters after "Property:" onward. If that marker is
                // absent, IndexOf gives -1 and the text from index 10 is kept. A message shorter
                // than 10 characters then makes Substring throw out of this handler.
                _msgError = "2002 | Exception: " + e.Message.Substring(e.Message.IndexOf("Property:") + 11);
            }

            return vatEntityContract;
        }

        /// <summary>
        /// Inicia la configuracion de automapper.
        /// </summary>
        /// <returns>True si se produjo la configuracion y false en caso contrario.</returns>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Mapper is a static, process-wide configuration, so it is reset before Initialize
                // to drop the maps of whichever mapper ran last. Concurrent calls from different
                // mapper classes share that single state.
                Mapper.Reset();

                // Initialize runs the lambda immediately. retVal only becomes true if every
                // CreateMap inside it completes.
                Mapper.Initialize(cfg =>
                {

                    // The signed invoice field is converted by CastTicketBai rather than by
                    // convention, because the source holds a string and the target holds bytes.
                    // MaxDepth(32) stops nested mapping at 32 levels.
                    cfg.CreateMap<IIngresoConSGCodificadoCom, IngresoConSGCodificadoType>().MaxDepth(32)
                        .ForMember(dest => dest.TicketBai, act => act.MapFrom(scr => CastTicketBai(scr.TicketBai)));


                    // Ingresos is mapped explicitly; the nested items then use the
                    // IIngresoConSGCodificadoCom map declared above.
                    cfg.CreateMap<IIngresos_ConfacturaConSGCom, LROEPF140IngresosConFacturaConSGAltaPeticion>().MaxDepth(32)
                        .ForMember(dest => dest.Ingresos, act => act.MapFrom(src => src.Ingresos));

                    retVal = true;
                });
            }
            catch (Exception e)
            {
                // 2001 marks a configuration failure, keeping the full message. 2002 marks a
                // mapping failure.
                _msgError = "2001 | Exception: " + e.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Casting de la propiedad TicketBai COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo TicketBai para el contrato de Entidad.</returns>
        private static byte[] CastTicketBai(string value)
        {
            byte[] objTicketBai;

            try
            {
                //**********
                // Ticket 39907 - Cambiamos el mapeo del campo TicketBai para que quede como esta en el campo en dotnet. 
                // Si esta encriptado, se queda como esta y si no lo esta se intenta encriptar en BASE-64.
                //***********

                // Comprobamos que el valor no venga como string.Empty
                if (string.IsNullOrEmpty(value))
                {
                    // A null or empty source gives a null field, never an empty array.
                    return null;
                }
                
                // Comprobamos si esta encriptado por defecto en B64
                string result = Xml.Base64Decode(value, false);

                // Si el retorno es = a Empty, no estaba encriptado por defecto en B64
                if (!string.IsNullOrEmpty(result))
                {
                    // An empty result from Xml.Base64Decode is read as "not Base64". Otherwise the
                    // decoded text, not the original string, is stored as UTF-8 bytes.
                    objTicketBai = System.Text.Encoding.UTF8.GetBytes(result);
                }
                // En caso de no estar encriptado en B64, lo dejamos como esta
                else
                {
                    // Anything that did not decode is stored as the UTF-8 bytes of the text
                    // exactly as received.
                    objTicketBai = System.Text.Encoding.UTF8.GetBytes(value);
                }
            }
            catch (Exception x)
            {
                // If decoding throws, the raw value is still stored as UTF-8, so only a failure of
                // that second encoding stops the mapping.
                try
                {
                    // Como ultima opcion intentamos codificar en bytes dejando el dato como llega en value
                    objTicketBai = System.Text.Encoding.UTF8.GetBytes(value);
                }
                catch
                {
                    string vatMsgError = "Error al mapear un tipo TicketBai factura encriptada. " + x.Message;
                    TraceUtils.TraceError(vatMsgError);
                    // Rethrown so the whole mapping fails and is reported under code 2002 by
                    // EntitiesAutoMapping.
                    throw new Exception(vatMsgError);
                }

            }
          
            return objTicketBai;
        }
        #endregion
    }
}
