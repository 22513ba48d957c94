/*
 * Converts an Osatu TicketBAI communication object into the generated TicketBAI type with
 * AutoMapper, and reports failures through a static message instead of an exception.
 * EntitiesAutoMapping rebuilds the mapper configuration, maps the whole object, and returns null
 * on null input or on failure. The mapper and the error text are static fields shared by every
 * caller. The helper methods translate nested parts, such as the header and the invoice
 * identifier, into their generated counterparts.
 */
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Osatu.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Osatu.V1_2_2;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0;
using System;

namespace CallaBex.TicketBAI.Entities.Mapping.Osatu.V1_2_2
{
    public static partial class OsatuTicketBaiAutomapper
    {
        /// <summary>
        /// Holds "code | Exception: text" from the most recent failure, or null after a
        /// configuration that builds without error.
        /// </summary>
        private static string _msgError;
        private static IMapper _mapper;
        public static string MsgError
        {
            get { return _msgError; }
        }
        /// <summary>
        /// Callers should check for a null result and then read MsgError. A null comEntity returns
        /// null without clearing the earlier message.
        /// </summary>
        public static OsatuTicketBAI EntitiesAutoMapping(IOsatuTicketBAICom comEntity)
        {
            OsatuTicketBAI ffVBAI = null;
            try
            {
                if (comEntity != null)
                {
                    InitializeAutomapper();
                    ffVBAI = _mapper.Map<IOsatuTicketBAICom, OsatuTicketBAI>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // Keeps only the text that starts 11 characters after the start of "Property:" in
                // the exception message.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return ffVBAI;
        }
        private static bool InitializeAutomapper()
        {
            // Becomes true only if the configuration lambda runs to its end, which happens while
            // MapperConfiguration is being constructed.
            bool retVal = false;
            // Clearing the message here means a successful mapping leaves no stale error behind.
            _msgError = null;
            try
            {
                // Builds a mapper of this class before every mapping, so no other call can reset it
                // while this one is mapping.
                _mapper = new MapperConfiguration(cfg =>
                {
                    cfg.CreateMap<IOsatuTicketBAICom, OsatuTicketBAI>().MaxDepth(32);

                    cfg.CreateMap<IOsatuTicketBAICom, OsatuTicketBAI>()
                      .MaxDepth(32)
                     .ForMember(dest => dest.Cabecera, act => act.MapFrom((scr, dest) => { return Cabecera_Map(scr.Cabecera); }))
                    ;

                    cfg.CreateMap<ICabeceraCom, CabeceraType>()
                      .MaxDepth(32)
                    .ForMember(dest => dest.IDVersion, act => act.MapFrom((scr, dest) => { return Verison_Map(scr.IDVersionTBAI); }))
                    ;

                    cfg.CreateMap<IOsatuTicketBAICom, OsatuTicketBAI>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.IDFactura, act => act.MapFrom((scr, dest) => { return IDFactura_Map(scr.IDFactura); }))
                    ;

                    cfg.CreateMap<IDetalleInmuebleCom, DetalleInmuebleType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.SituacionInmueble, act => act.MapFrom((scr, dest) => { return SituacionInmueble_Map(scr.SituacionInmueble); }))
                    ;

                    retVal = true;
                }).CreateMapper();
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Only an object whose runtime type is exactly CabeceraCom is rebuilt; any other object is
        /// returned unchanged. A null value fails at GetType and comes back as the wrapped
        /// exception.
        /// </summary>
        private static object Cabecera_Map(object value)
        {
            object retVal = value;  // By default retVal equal value
            try
            {
                if (value.GetType() == typeof(CabeceraCom))
                    retVal = new CabeceraType()
                    {
                        IDVersion = Verison_Map(((CabeceraCom)value).IDVersionTBAI)
                    };
            }
            catch (Exception ex)
            {
                string msgerr = "Error al mapear un objeto string a IDVersion. " + ex.Message;
                Tools.TraceUtils.TraceError(msgerr);
                throw new Exception(msgerr);
            }

            return retVal;
        }
        
        /// <summary>
        /// The cast keeps the underlying numeric value, so each IDVersionEnum member must have the
        /// same number as its IDVersionType counterpart.
        /// </summary>
        private static IDVersionType Verison_Map(IDVersionEnum value)
        {
            try
            {
                return (IDVersionType)value;
            }
            catch (Exception ex)
            {
                string msgerr = "Error al mapear un tipo IDVersionType. " + ex.Message;
                Tools.TraceUtils.TraceError(msgerr);
                throw new Exception(msgerr);
            }
        }

        /// <summary>
        /// Copies NIF, series, number and issue date from an exact IDFacturaCom into IDFacturaType;
        /// any other type passes through as is.
        /// </summary>
        private static object IDFactura_Map(object value)
        {
            object retVal = value;  // By default retVal equal value
            try
            {
                if (value.GetType() == typeof(IDFacturaCom))
                    retVal = new IDFacturaType()
                    {
                        NIF = ((IDFacturaCom)value).NIF,
                        SerieFactura = ((IDFacturaCom)value).SerieFactura,
                        NumFactura = ((IDFacturaCom)value).NumFactura,
                        FechaExpedicionFactura = ((IDFacturaCom)value).FechaExpedicionFactura
                    };
            }
            catch (Exception ex)
            {
                string msgerr = "Error al mapear un objeto a IDFacturaType. " + ex.Message;
                Tools.TraceUtils.TraceError(msgerr);
                throw new Exception(msgerr);
            }

            return retVal;
        }
    }

}
