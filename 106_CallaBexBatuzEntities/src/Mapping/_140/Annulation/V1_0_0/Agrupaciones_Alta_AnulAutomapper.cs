using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    /// <summary> Agrupaciones_Alta_AnulAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Annulation.V1_0_0 </summary>
    public static class Agrupaciones_Alta_AnulAutomapper
    {
        /// <summary>
        /// Holds the last failure text, "2001" for configuration and "2002" for mapping. A
        /// successful call leaves it unchanged.
        /// </summary>
        private static string _msgError;

        /// <summary>Mapper propio de esta clase, independiente de la configuración global.</summary>
        private static AutoMapper.IMapper _mapper;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Annulation.V1_0_0.LROEPF140AgrupacionesAltaAnulacionPeticion o null</returns>
        public static Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140AgrupacionesAltaAnulacionPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom comEntity)
        {
            // Null when the input is null, configuration fails or the mapping throws.
            Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140AgrupacionesAltaAnulacionPeticion xEntity = null;
            try
            {
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        xEntity = _mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom, Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140AgrupacionesAltaAnulacionPeticion>(comEntity);
                        // The enum comes from the Annulation namespace, not the Invoice one. It
                        // forces model 140 and needs a non-null Cabecera.
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Annulation.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // Keeps the text 11 characters after the start of "Property:", which is two
                // characters past the label.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return xEntity;
        }

        /// <summary>Inicializa el componente Automapper para el mapeado de entidades</summary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            try
            {
                // Builds a configuration owned by this class only, registering this single map.
                var config = new AutoMapper.MapperConfiguration(cfg =>
                {
                    // MaxDepth(32) caps nested mapping depth.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom, XSDGenerated._140.Annulation.V1_0_0.LROEPF140AgrupacionesAltaAnulacionPeticion>()
                        .MaxDepth(32);
                    retVal = true;
                });
                _mapper = config.CreateMapper();
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;
        }
    }
}
