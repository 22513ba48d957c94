/*
 * Converts a COM-side annulation request, received through its interface, into the matching
 * XSD-generated class with AutoMapper. Each EntitiesAutoMapping call first rebuilds a mapper
 * configuration into the static _mapper field and then maps. For the entity-developer type, Item
 * goes through a custom resolver that turns an IDOtroCom into an IDOtro with parsed enums and
 * passes any other value through. Exceptions raised while mapping are caught: the result stays
 * null and a coded message is left in the static MsgError.
 */
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Tools;
using System;

namespace CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_0
{
    public static class AnulaTicketBaiAutomapper
    {
        private static string _msgError;
        private static IMapper _mapper;
        /// <summary>
        /// Text of the latest failure. It is reset to null each time the configuration is rebuilt,
        /// but a null entity skips that rebuild, so the field then still holds the previous call's
        /// message.
        /// </summary>
        public static string MsgError { get { return _msgError; } }

        // Mapea la Entidad COM a su correspondiente (puro XSD)
        public static AnulaTicketBai EntitiesAutoMapping(IAnulaTicketBaiCom_V1_0 comEntity)
        {
            // A null entity skips both configuration and mapping and yields null.
            AnulaTicketBai comEntityResponse = null;

            try
            {
                if (comEntity != null)
                {
                    InitializeAutomapper();
                    // Configuration is rebuilt on every call into a mapper of this class, so
                    // concurrent callers do not reset a shared global map.
                    comEntityResponse = _mapper.Map<IAnulaTicketBaiCom_V1_0, AnulaTicketBai>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // Keeps the text from 11 characters past the start of "Property:", which skips
                // that marker and the two characters after it. If the marker is absent, IndexOf
                // gives -1 and the cut starts at index 10.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);                    
            }

            return comEntityResponse;
        }
      
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            _msgError = null;

            try
            {
                // A configuration of this class, not the static Mapper shared by the other mappers.
                _mapper = new MapperConfiguration(cfg =>
                {
                    #region [Mapping IEntidadDesarrolladoraTypeCom_V1_0 -> EntidadDesarrolladoraType]

                    cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, EntidadDesarrolladoraType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item,
                            act => act.MapFrom((scr, dest) =>
                            {
                                return IDOtroCom_Map(scr.Item);
                            })
                        );

                    #endregion

                    #region [Mapping IAnulaTicketBaiCom_V1_0 -> AnulaTicketBai]

                    cfg.CreateMap<IAnulaTicketBaiCom_V1_0, AnulaTicketBai>()
                        .MaxDepth(32);

                    #endregion

                    // Runs inside the configuration callback, which the MapperConfiguration
                    // constructor executes, so true means both maps were registered without
                    // throwing.
                    retVal = true;
                }).CreateMapper();
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        private static object IDOtroCom_Map(object value)
        {
            // Starts as the input, so any value whose runtime type is not exactly IDOtroCom, such
            // as a string identifier, is returned unchanged; a null value fails at GetType and is
            // reported through the catch below.
            object valOut = value;
            
            try
            {
                // Modificamos los valores
                if (value.GetType() == typeof(IDOtroCom))
                {
                    valOut = new IDOtro()
                    {
                        CodigoPais = CountryType2_Map(((IDOtroCom)value).CodigoPais),
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = IDTypeType_Map(((IDOtroCom)value).IDType),
                        ID = ((IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                string msg = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(msg);
                throw new Exception(msg);
            }

            return valOut;
        }

        // Método para obtener el país indicado
        private static CountryType2 CountryType2_Map(string value)
        {
            try
            {
                // Enum.Parse matches member names case-sensitively and also accepts numeric text;
                // null, empty or unknown text throws, is traced, and is rethrown with a prefix.
                return (CountryType2)Enum.Parse(typeof(CountryType2), value);
            }
            catch (Exception ex)
            {
                string msg = "Error al mapear un tipo CountryType2. " + ex.Message;
                TraceUtils.TraceError(msg);
                throw new Exception(msg);
            }
        }

        // Método para obtener el tipo de ID indicado
        private static IDTypeType IDTypeType_Map(string value)
        {
            try
            {
                // Same parsing rules as CountryType2_Map, applied to IDTypeType.
                return (IDTypeType)Enum.Parse(typeof(IDTypeType), value);
            }
            catch (Exception ex)
            {
                string msg = "Error al mapear un tipo IDTypeType. " + ex.Message;
                TraceUtils.TraceError(msg);
                throw new Exception(msg);
            }
        }

    }
}
