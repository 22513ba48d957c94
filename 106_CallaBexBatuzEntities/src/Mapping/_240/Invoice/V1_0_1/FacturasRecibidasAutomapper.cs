/*
 * Maps an IFacturasRecibidasCom entity to an LROEPJ240FacturasRecibidasAltaModifPeticion request
 * and sets the header model to Item240. Each call builds a fresh MapperConfiguration and stores
 * its mapper in _mapper, which EntitiesAutoMapping then uses, so configuration must come first.
 * The document Item member is resolved by IDOtroCom_Map. After mapping, an empty list of rectified
 * invoices on each invoice header becomes null. Failures return null and leave a coded message in
 * MsgError.
 */
using System;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1;
using ComModel = CallaBex.Batuz.Entities.ComModel._240;
using CommXSD = CallaBex.Batuz.Entities.XSDGenerated._240;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;

namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_1
{
    public static class FacturasRecibidasAutomapper
    {
        private static string _msgError;
        /// <summary>
        /// Replaced on each successful configuration and shared by every caller of this static
        /// class. It stays null until a configuration first succeeds.
        /// </summary>
        private static AutoMapper.IMapper _mapper;
        public static string MsgError { get { return _msgError; } }


        #region Methods

        public static LROEPJ240FacturasRecibidasAltaModifPeticion EntitiesAutoMapping(IFacturasRecibidasCom comEntity)
        {
            LROEPJ240FacturasRecibidasAltaModifPeticion xml = null;
            try
            {
                if (comEntity != null && InitializeAutomapper())
                {
                    // Uses the private mapper built by InitializeAutomapper, not the global static
                    // Mapper.
                    xml = _mapper.Map<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom, LROEPJ240FacturasRecibidasAltaModifPeticion>(comEntity);
                        xml.Cabecera.Modelo = Modelo240Enum.Item240;
                    // AutoMapper by default maps a null source collection to an empty array, so an
                    // empty FacturasRectificadasSustituidas is set back to null. FacturasRecibidas
                    // and that array are read without a null check.
                    foreach (var item in xml.FacturasRecibidas)
                    {
                        if (item.CabeceraFactura != null && item.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                            item.CabeceraFactura.FacturasRectificadasSustituidas = null;
                    }
                }
            }
            catch (Exception exception)
            {
                // Keeps the text from 11 characters after the start of "Property:", or from index
                // 10 when the marker is absent.
                _msgError = "2002 | Exception: " + exception.Message.Substring(exception.Message.IndexOf("Property:") + 11);
            }
            return xml;
        }
        private static bool InitializeAutomapper()
        {

            bool retVal = false;
            try
            {
                // The configuration is built for this class only, so maps from other mapper
                // classes are left untouched.
                var config = new AutoMapper.MapperConfiguration(cfg =>
                {

                    cfg.CreateMap<IDocumentoPersonaCom, DocumentoPersonaType>()
                    .MaxDepth(32)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => IDOtroCom_Map((scr as IDocumentoPersonaCom).Item));
                        }
                        );
                    cfg.CreateMap<IFacturasRecibidasCom, LROEPJ240FacturasRecibidasAltaModifPeticion>()
                    .MaxDepth(32);
                    // Set inside the configuration lambda, so true means both map definitions ran.
                    retVal = true;
                });
                // Assigned only after the configuration constructor returns, so a throwing
                // configuration leaves the previous mapper in place.
                _mapper = config.CreateMapper();
            }
            catch (Exception exception)
            {
                _msgError = "2001 | Exception: " + exception.Message;
            }

            return retVal;
        }




        /// <summary>
        /// Procedimiento de mapeo de un objeto IDOtroCom en IDOtroType
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object result = value;
            try
            {
                // Exact runtime type test: an IDOtroCom becomes an IDOtroType, with enums
                // converted by underlying number. Any other value is returned unchanged, and null
                // throws from GetType and is rethrown wrapped.
                if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Common.IDOtroCom))
                    result = new CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1.IDOtroType() { CodigoPais = (CountryType)(value as IDOtroCom).CodigoPais, CodigoPaisSpecified = (value as IDOtroCom).CodigoPaisSpecified ,
                            IDType = (TipoDocumentoIdentificativoEnum)(value as IDOtroCom).IDType, ID = (value as IDOtroCom).ID };
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }

            return result;
        }


        #endregion Methods
    }
}
