/*
 * Converts a TicketBAI response built from the version 1.2.2 schema classes into its common-model
 * counterpart through AutoMapper. EntitiesAutoMapping rebuilds a private mapper configuration on
 * each non-null call and then maps with it. Errors do not escape as exceptions; they are stored in
 * the static MsgError text, with the prefix 2001 for configuration and 2002 for mapping. The
 * Salida member is resolved by a custom function, and its validation results are copied item by
 * item. All state is static and shared by every caller.
 */
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Tools;
using System;
using System.Collections.Generic;

namespace CallaBex.TicketBAI.Entities.Mapping
{
    /// <summary>
    /// Clase que se encarga de hacer un mapping entre las clases generadas por el xml schema 1.2.2.
    /// a su equivalente class common.
    /// </summary>
    public static class ticketBaiResponseAutomapper
    {
        /// <summary>
        /// InitializeAutomapper clears this text, so after a non-null call it holds only that
        /// call's error.
        /// </summary>
        private static string _msgError;
        private static IMapper _mapper;
        /// <summary>
        /// Read this right after EntitiesAutoMapping. A null result with null input leaves the
        /// previous text unchanged.
        /// </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>
        /// Returns null both for null input and when mapping fails.
        /// </summary>
        static public TicketBaiResponseCom EntitiesAutoMapping(TicketBaiResponse xsdEntity)
        {
            TicketBaiResponseCom entidades = null;
            try
            {
                if (xsdEntity != null)
                {
                    //Initialize
                    InitializeAutomapper();

                    entidades = _mapper.Map<TicketBaiResponse, TicketBaiResponseCom>(xsdEntity);
                }
            }
            catch (Exception ex)
            {
                // Keeps the exception text starting 11 characters after the start of the
                // "Property:" marker, so only that trailing part follows the 2002 prefix.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return entidades;
        }

        #region Métodos privados

        /// <summary>
        /// Replaces _mapper with a new configuration on every call. Returns true only when the
        /// configuration lambda, which MapperConfiguration runs on construction, reaches its end.
        /// </summary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            _msgError = null;

            try
            {
                //refrescar los settings de la configuración.
                // The configuration goes into a mapper of this class, not into the static AutoMapper
                // instance that the other mappers of the process use.
                _mapper = new MapperConfiguration(cfg =>
                {
                    // Indicamos el settings para resolver el tipo de los siguientes atributos Object
                    //Cualquier cambio en entrada se debe cambiar en ticketBaiAutoMapper

                    //Salida
                    cfg.CreateMap<TicketBaiResponseCom, TicketBaiResponse>().ReverseMap().MaxDepth(32);

                    // ReverseMap turns this expression into the TicketBaiResponse to
                    // TicketBaiResponseCom direction, so the Salida rule applies there and takes
                    // its value from Salida_Map.
                    cfg.CreateMap<TicketBaiResponseCom, TicketBaiResponse>().ReverseMap().MaxDepth(32)
                        .ForMember(dest => dest.Salida, act => act.MapFrom((scr, dest) => { return Salida_Map(scr.Salida); }));

                    retVal = true;
                }).CreateMapper();
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        #endregion

        #region Métodos auxiliares Mapper

        /// <summary>
        /// Only an object whose runtime type is exactly SalidaCom becomes a schema Salida, with six
        /// fields and the validation list copied. Any other type comes back unchanged. A null value
        /// fails at GetType and ends in the exception below.
        /// </summary>
        static object Salida_Map(object value)
        {
            object response = value;
            try
            {
                if (value.GetType() == typeof(SalidaCom))
                {
                    response = new Salida
                    {
                        IdentificadorTBAI = ((SalidaCom)value).IdentificadorTBAI,
                        FechaRecepcion = ((SalidaCom)value).FechaRecepcion,
                        Estado = ((SalidaCom)value).Estado,
                        Descripcion = ((SalidaCom)value).Descripcion,
                        Azalpena = ((SalidaCom)value).Azalpena,
                        CSV = ((SalidaCom)value).CSV,
                        ResultadosValidacion = ResultadosValidacion_Map(((SalidaCom)value).ResultadosValidacion)
                    };
                }
            }
            catch (Exception ex)
            {
                var msg = "Error al mapear un objeto Salida " + ex.Message;
                TraceUtils.TraceError(msg);
                // Traces first, then rethrows a plain Exception carrying the same message.
                throw new Exception(msg);
            }
            return response;
        }

        /// <summary>
        /// Copies Codigo, Descripcion and Azalpena of each item in order, so three inputs give a
        /// three-element array.
        /// </summary>
        static ResultadosValidacion[] ResultadosValidacion_Map(IResultadosValidacionCom[] value)
        {
            // Both null and an empty array give null, not an empty array.
            if ((value == null) || (value.Length.Equals(0)))
            {
                return null;
            }
            try
            {
                List<ResultadosValidacion> rCollection = new List<ResultadosValidacion>();
                foreach (IResultadosValidacionCom item in value)
                {
                    rCollection.Add(new ResultadosValidacion
                    {
                        Codigo = item.Codigo,
                        Descripcion = item.Descripcion,
                        Azalpena = item.Azalpena
                    });
                }

                return rCollection.ToArray();
            }
            catch (Exception ex)
            {
                var msg = "Error al mapear un objeto ResultadosValidacion " + ex.Message;
                TraceUtils.TraceError(msg);
                throw new Exception(msg);
            }
        }
        #endregion
    }
}
