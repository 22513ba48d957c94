/*
 * Converts an IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom object into an
 * LROEPF140TransferenciasPericialesOtrosAnulacionPeticion request via AutoMapper's static Mapper,
 * which is reset and reconfigured on every call. The configuration adds a map for INIFNIFIVACom
 * whose Item goes through IDOtroCom_Map. That helper turns a NIFIVATypeCom into a NIFIVAType and
 * returns other values unchanged. Configuration and mapping errors, including those rethrown by
 * the helper, leave a coded text in MsgError and a null result.
 */
using System;
using AutoMapper;

using CallaBex.Batuz.Tools;

using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;

using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper
    {
        private static string _msgError;
        public static string MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140TransferenciasPericialesOtrosAnulacionPeticion EntitiesAutoMapping(IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom comEntity)
        {
            LROEPF140TransferenciasPericialesOtrosAnulacionPeticion xmlEntity = null;

            try
            {
                // Null input returns null without touching the shared configuration or MsgError.
                if (comEntity != null && InitializeAutomapper())
                {
                    // Mapear de Com a XML
                    xmlEntity = Mapper.Map<IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom, LROEPF140TransferenciasPericialesOtrosAnulacionPeticion>(comEntity);

                    // Añadimos otros datos de la cabecera
                    xmlEntity.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // For "x Property:ab", IndexOf is 2 and the substring starts at 13, past the label
                // and the two characters after it.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return xmlEntity;
        }

        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Volvemos a inicializar
                Mapper.Reset();

                // Inicializamos con el mapper de XML
                Mapper.Initialize(cfg =>
                {
                    // Item is an untyped member, so MapFrom sends it through IDOtroCom_Map.
                    // Defining this map alongside the request map lets nested INIFNIFIVACom values
                    // use it.
                    cfg.CreateMap<INIFNIFIVACom, NIFNIFIVAType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    cfg.CreateMap<IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom, LROEPF140TransferenciasPericialesOtrosAnulacionPeticion>()
                        .MaxDepth(32);

                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Métodos de mapeo para evitar errores del automapper por lo siguiente:
        /// 1. Hay clases en las que por culpa de herencia (que no existe en el WS) provoca diferencias de tipado entre las clases.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            // Starts as the input, so a value that is not exactly a NIFIVATypeCom, compared by
            // GetType, is passed through. A null Item makes GetType throw into the catch.
            object retVal = value;

            try
            {
                // Si recibimos una NIFIVATypeCom la transformamos, de lo contrario mantenemos sus valores
                if (value.GetType() == typeof(NIFIVATypeCom))
                {
                    // CodigoPais and IDType are converted by numeric value into CountryMiembroType
                    // and NIF_IVAEnum, so the source values must share those numbers.
                    // CodigoPaisSpecified is copied alongside the country.
                    retVal = new NIFIVAType
                    {
                        CodigoPais = (CountryMiembroType)((NIFIVATypeCom)value).CodigoPais,
                        CodigoPaisSpecified = ((NIFIVATypeCom)value).CodigoPaisSpecified,
                        IDType = (NIF_IVAEnum)((NIFIVATypeCom)value).IDType,
                        ID = ((NIFIVATypeCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                // The combined message is traced and then thrown as a plain Exception, which
                // leaves Mapper.Map and is recorded by EntitiesAutoMapping as a 2002 text.
                string exceptionMessage = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return retVal;
        }
    }
}
