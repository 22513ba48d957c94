using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_1;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_1
{
    /// <summary>
    /// Clase static donde se configuran las transformaciones en automapper de los modeles.
    /// </summary>
    public static class Bienes_BajaAutomapper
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
        public static LROEPF140BienesBajaAltaModifPeticion
            EntitiesAutoMapping(IBienes_BajaCom comEntity)
        {
            // Returned as null if the input is null or on any failure; the cause is left in
            // MsgError.
            LROEPF140BienesBajaAltaModifPeticion vatEntityContract = null;

            try
            {
                if ((comEntity != null) && InitializeAutomapper())
                {
                    vatEntityContract = Mapper.Map<IBienes_BajaCom, LROEPF140BienesBajaAltaModifPeticion>(comEntity);
                    // Model 140 is forced after mapping, overriding the source. Cabecera must be
                    // set by the mapping.
                    vatEntityContract.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception e)
            {
                // Takes the message from 11 characters past "Property:". When the marker is
                // absent, the start index is 10.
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
                // Clears the shared static configuration so only this class's maps are active for
                // the following Map call.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // Gain or loss Item is either a detail object or a plain string, so it is
                    // resolved by runtime type.
                    cfg.CreateMap<IGananciaOPerdidaCom, GananciaOPerdidaType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => GananciaOPerdidaType_Item_Map(scr.Item)));

                    cfg.CreateMap<IBienes_BajaCom, LROEPF140BienesBajaAltaModifPeticion>().MaxDepth(32);

                    retVal = true;
                });
            }
            catch (Exception e)
            {
                _msgError = "2001 | Exception: " + e.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Mapea una propiedad de tipo Object Destino, segun sea el objeto Origen.
        /// </summary>
        /// <param name="value">Origen.</param>
        /// <returns>Objeto.</returns>
        private static object GananciaOPerdidaType_Item_Map(object value)
        {
            // A value that is neither GananciaDetalleCom nor string maps to null.
            object vatGananciaOPerdidaType_Item = null;

            try
            {
                if (value == null)
                {
                    vatGananciaOPerdidaType_Item = null;
                }
                else if (value.GetType() == typeof(GananciaDetalleCom))
                {
                    vatGananciaOPerdidaType_Item = GananciaDetalleType_Map((GananciaDetalleCom)value);
                }
                else if (value.GetType() == typeof(string))
                {
                    // String values are copied as they are, with no conversion.
                    vatGananciaOPerdidaType_Item = (string)value;
                }
            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto GananciaOPerdidaType_Item_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            return vatGananciaOPerdidaType_Item;
        }

        /// <summary>
        /// Casting de la propiedad GananciaDetalleType COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo GananciaDetalleType para el contrato de Entidad.</returns>
        private static object GananciaDetalleType_Map(object value)
        {
            object vatGananciaDetalleType = value;
            try
            {
                if (value.GetType() == typeof(GananciaDetalleCom))
                {
                    // Only the transmission gain and the reinvestment-exempt gain are copied.
                    vatGananciaDetalleType = new GananciaDetalleType()
                    {
                        GananciaTransmision = ((GananciaDetalleCom)value).GananciaTransmision,
                        GananciaExentaReinversion = ((GananciaDetalleCom)value).GananciaExentaReinversion
                    };
                }

            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto string o GananciaDetalleType_Map_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            return vatGananciaDetalleType;
        }

        #endregion
    }
}
