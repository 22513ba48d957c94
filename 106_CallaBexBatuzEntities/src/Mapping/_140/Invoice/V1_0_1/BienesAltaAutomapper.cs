/*
 * Converts a COM-side goods-registration entity into the 140 request contract through AutoMapper's
 * static, process-wide Mapper. EntitiesAutoMapping first rebuilds the global configuration with
 * InitializeAutomapper and only then maps, so the maps below are the ones in force for that call.
 * The object-typed Item of each goods-type block cannot be mapped by name convention. A resolver
 * picks the concrete destination type from the exact runtime type of the source and hands it to
 * one helper per goods type. Helpers trace and rethrow their errors; the public entry point
 * catches them and keeps the text in the static _msgError, which MsgError exposes.
 */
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
    public static class BienesAltaAutomapper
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
        public static LROEPF140BienesAltaAltaModifPeticion
            EntitiesAutoMapping(IBienesAltaCom comEntity)
        {
            // Stays null when comEntity is null, when configuration fails or when mapping throws,
            // so a null result tells the caller to read MsgError.
            LROEPF140BienesAltaAltaModifPeticion vatEntityContract = null;

            try
            {
                // The short-circuit means a null entity never touches the shared Mapper, and
                // mapping runs only after this class's maps have been installed.
                if ((comEntity != null) && InitializeAutomapper())
                {
                    vatEntityContract = Mapper.Map<IBienesAltaCom, LROEPF140BienesAltaAltaModifPeticion>(comEntity);
                    // Set after mapping so the header model is fixed to Item140 whatever the
                    // source carried.
                    vatEntityContract.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception e)
            {
                // Mapping failures are tagged 2002. When the message contains "Property:", the
                // text kept starts 11 characters after the start of that 9-character marker, which
                // skips the marker and the two characters that follow it.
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
                // The other mappers in this namespace reconfigure the same static Mapper, so the
                // configuration is cleared and rebuilt on every call before mapping.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // The destination Item is declared as object, so it is filled by the
                    // type-switching resolver instead of by name matching; MaxDepth(32) caps how
                    // deep nested maps recurse.
                    cfg.CreateMap<IDatosTipoBienCom, DatosTipoBienType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => DatosTipoBienType_Item_Map(scr.Item)));

                    // The root map relies on same-name member matching and reuses the goods-type
                    // map above for nested goods blocks.
                    cfg.CreateMap<IBienesAltaCom, LROEPF140BienesAltaAltaModifPeticion>().MaxDepth(32);
                    // Initialize runs this lambda before it returns, so the flag reports whether
                    // the configuration lambda ran to its end.
                    retVal = true;
                });
            }
            catch (Exception e)
            {
                // Configuration failures are tagged 2001, which keeps them apart from the 2002
                // mapping failures.
                _msgError = "2001 | Exception: " + e.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Mapea una propiedad de tipo Object Destino, segun sea el objeto Origen.
        /// </summary>
        /// <param name="value">Origen.</param>
        /// <returns>Objeto.</returns>
        private static object DatosTipoBienType_Item_Map(object value)
        {
            // Stays null when the runtime type is none of the four handled classes. The comparison
            // is on the exact type, so a subclass of one of them also yields null.
            object vatDatosTipoBienType_Item = null;

            try
            {
                if (value.GetType() == typeof(TipoBienInmuebleCom))
                {
                    vatDatosTipoBienType_Item = TipoBienInmuebleType_Map((TipoBienInmuebleCom)value);
                }
                else if (value.GetType() == typeof(TipoBienOtroCom))
                {
                    vatDatosTipoBienType_Item = TipoBienOtroType_Map((TipoBienOtroCom)value);
                }
                else if (value.GetType() == typeof(TipoBienTelefonoCom))
                {
                    vatDatosTipoBienType_Item = TipoBienTelefonoType_Map((TipoBienTelefonoCom)value);
                }
                else if (value.GetType() == typeof(TipoBienVehiculoCom))
                {
                    vatDatosTipoBienType_Item = TipoBienVehiculoType_Map((TipoBienVehiculoCom)value);
                }
            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto DatosTipoBienType_Item_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                // Rethrowing makes the whole map fail; EntitiesAutoMapping catches the exception
                // and records it as a 2002 error.
                throw new Exception(vatMsgError);
            }
            return vatDatosTipoBienType_Item;
        }

        /// <summary>
        /// Casting de la propiedad TipoBienVehiculoType COMModel.
        /// </summary>
        /// <returns>Objeto the tipo TipoBienVehiculoType.</returns>
        private static object TipoBienVehiculoType_Map(object value)
        {
            //********
            // Ticket 51724
            // Mapped the two values "Matricula" and "TipoVehiculo".
            //********

            object vatTipoBienVehiculoType = value;
            try
            {
                // When the type does not match, the input object is returned unchanged, because
                // the result starts out as value.
                if (value.GetType() == typeof(TipoBienVehiculoCom))
                {
                    // TipoVehiculo is converted by numeric enum value, so the COM and contract
                    // enums must keep matching underlying numbers.
                    vatTipoBienVehiculoType = new TipoBienVehiculoType()
                    {
                        Matricula = ((TipoBienVehiculoCom)value).Matricula,
                        TipoVehiculo = (TipoVehiculoEnum)((TipoBienVehiculoCom)value).TipoVehiculo
                    };
                }

            }
            catch (Exception x)
            {
                // Same trace-and-rethrow pattern as the resolver, so a failure here also ends as a
                // 2002 error.
                string vatMsgError = "Error al mapear un objeto string o TipoBienVehiculoType_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            return vatTipoBienVehiculoType;
        }

        /// <summary>
        /// Casting de la propiedad TipoBienTelefonoType COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo TipoBienTelefonoType para el contrato de Entidad.</returns>
        private static object TipoBienTelefonoType_Map(object value)
        {
            object vatTipoBienTelefonoType = value;
            try
            {
                // A non-matching type passes through untouched, as in the vehicle helper.
                if (value.GetType() == typeof(TipoBienTelefonoCom))
                {
                    vatTipoBienTelefonoType = new TipoBienTelefonoType()
                    {
                        NumeroTelefono = ((TipoBienTelefonoCom)value).NumeroTelefono
                    };
                }
            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto string o TipoBienTelefonoType_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            return vatTipoBienTelefonoType;
        }

        /// <summary>
        /// Casting de la propiedad TipoBienOtroType COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo TipoBienOtroType para el contrato de Entidad.</returns>
        private static object TipoBienOtroType_Map(object value)
        {
            object vatTipoBienOtroType = value;
            try
            {
                // Only the additional description is copied; any other input type is returned as
                // it came.
                if (value.GetType() == typeof(TipoBienOtroCom))
                {
                    vatTipoBienOtroType = new TipoBienOtroType()
                    {
                        DescripcionAdicional = ((TipoBienOtroCom)value).DescripcionAdicional
                    };
                }
            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto string o TipoBienOtroType_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            return vatTipoBienOtroType;
        }

        /// <summary>
        /// Casting de la propiedad TipoBienInmuebleType COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo TipoBienInmuebleType para el contrato de Entidad.</returns>
        private static object TipoBienInmuebleType_Map(object value)
        {
            object vatTipoBienInmuebleType = value;
            try
            {
                if (value.GetType() == typeof(TipoBienInmuebleCom))
                {
                    // The address goes through DireccionType_Map, which lets a missing address
                    // stay null. The cadastral flag is converted by enum value, and its Specified
                    // companion is copied so that XmlSerializer's Specified convention decides
                    // whether the optional element is written.
                    vatTipoBienInmuebleType = new TipoBienInmuebleType()
                    {
                        Direccion = (DireccionType)DireccionType_Map(((TipoBienInmuebleCom)value).Direccion),
                        MarcaReferenciaCatastralInexistente = (SiNoEnum)((TipoBienInmuebleCom)value).MarcaReferenciaCatastralInexistente,
                        MarcaReferenciaCatastralInexistenteSpecified = ((TipoBienInmuebleCom)value).MarcaReferenciaCatastralInexistenteSpecified,
                        ReferenciaCatastral = ((TipoBienInmuebleCom)value).ReferenciaCatastral,
                        ImporteValorSuelo = ((TipoBienInmuebleCom)value).ImporteValorSuelo,
                        ImporteValorConstruccion = ((TipoBienInmuebleCom)value).ImporteValorConstruccion
                    };
                }

            }
            catch (Exception x)
            {
                // An error raised inside DireccionType_Map arrives here already wrapped, so the
                // message carries both prefixes.
                string vatMsgError = "Error al mapear un objeto string o TipoBienInmuebleType_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            return vatTipoBienInmuebleType;
        }

        /// <summary>
        /// Casting de la propiedad DireccionType COMModel-ContratoEntidad.
        /// </summary>
        /// <returns>Objeto the tipo DireccionType para el contrato de Entidad.</returns>
        private static object DireccionType_Map(object value)
        {
            object vatDireccionType = value;
            //**********
            // Ticket 49320 - Revision TicketBai
            // Controlamos que la dirección venga nula porque es "opcional"
            //*********
            if (value == null)
            {
                // Returning null early keeps an absent optional address from reaching GetType.
                return vatDireccionType;
            }
            try
            {
                if (value.GetType() == typeof(DireccionCom))
                {
                    // Country, abbreviation and province are converted by numeric enum value. Only
                    // country and province carry Specified flags, so Siglas is always set from the
                    // source.
                    vatDireccionType = new DireccionType()
                    {
                        CodigoPais = (CountryType)((DireccionCom)value).CodigoPais,
                        CodigoPaisSpecified = ((DireccionCom)value).CodigoPaisSpecified,
                        Siglas = (SiglasEnum)((DireccionCom)value).Siglas,
                        Via = ((DireccionCom)value).Via,
                        Numero = ((DireccionCom)value).Numero,
                        Letra = ((DireccionCom)value).Letra,
                        Piso = ((DireccionCom)value).Piso,
                        Mano = ((DireccionCom)value).Mano,
                        Municipio = ((DireccionCom)value).Municipio,
                        CodigoPostal = ((DireccionCom)value).CodigoPostal,
                        CodigoProvincia = (ProvinciaEnum)((DireccionCom)value).CodigoProvincia,
                        CodigoProvinciaSpecified = ((DireccionCom)value).CodigoProvinciaSpecified
                    };
                }

            }
            catch (Exception x)
            {
                string vatMsgError = "Error al mapear un objeto string o DireccionType_Map. " + x.Message;
                TraceUtils.TraceError(vatMsgError);
                throw new Exception(vatMsgError);
            }
            // Returns the new DireccionType, or the original object when its type is not
            // DireccionCom.
            return vatDireccionType;
        }
        #endregion
    }
}
