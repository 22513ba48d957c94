using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_1;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_1
{
    /// <summary>
    /// Clase static donde se configuran las transformaciones en automapper de los modeles.
    /// </summary>
    public static class Bienes_RegularizacionAutomapper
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
        public static LROEPF140BienesRegularizacionAltaModifPeticion
            EntitiesAutoMapping(IBienes_RegularizacionCom comEntity)
        {
            // Stays null for null input or on failure; MsgError holds the coded reason.
            LROEPF140BienesRegularizacionAltaModifPeticion vatEntityContract = null;

            try
            {
                if ((comEntity != null) && InitializeAutomapper())
                {
                    vatEntityContract = Mapper.Map<IBienes_RegularizacionCom, LROEPF140BienesRegularizacionAltaModifPeticion>(comEntity);
                    // Forces model 140 after mapping. Mapping must produce Cabecera.
                    vatEntityContract.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception e)
            {
                // Keeps the text from 11 characters after "Property:". Without the marker, the
                // text from index 10 is kept.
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
                // Mapper is static and shared with the other mappers, so it is reset before this
                // single map is registered.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // No custom resolvers are needed here: every member maps by matching name, up
                    // to 32 nested levels.
                    cfg.CreateMap<IBienes_RegularizacionCom, LROEPF140BienesRegularizacionAltaModifPeticion>().MaxDepth(32);
                    retVal = true;
                });
            }
            catch (Exception e)
            {
                _msgError = "2001 | Exception: " + e.Message;
            }

            return retVal;
        }
        #endregion
    }
}
