/*
 * Converts an IGastos_ConfacturaCom object into an LROEPF140GastosConFacturaAltaModifPeticion
 * request using AutoMapper's static Mapper. EntitiesAutoMapping first calls InitializeAutomapper,
 * which resets and reconfigures Mapper on every call. It then maps the input, forces the header
 * model to Item140 and replaces empty FacturasRectificadasSustituidas arrays with null. During
 * mapping, IDOtroCom_Map converts a document's Item. Failures come back as a null result plus the
 * MsgError text.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_2;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_2
{
    public static class Gastos_ConfacturaAutomapper
    {
        /// <summary>
        /// Static and shared by all calls. Only the catch blocks write it, so it still holds the
        /// last failure after later successful calls.
        /// </summary>
        private static String _msgError;
        public static String MsgError { get { return _msgError; } }

        public static LROEPF140GastosConFacturaAltaModifPeticion EntitiesAutoMapping(IGastos_ConfacturaCom comEntity )
        {
            LROEPF140GastosConFacturaAltaModifPeticion entity = null;
            try
            {               
                if (comEntity != null && InitializeAutomapper())
                {
                    entity = Mapper.Map<IGastos_ConfacturaCom, LROEPF140GastosConFacturaAltaModifPeticion>(comEntity);
                    entity.Cabecera.Modelo = Modelo140Enum.Item140;

                    foreach (GastoConFacturaType gasto in entity.Gastos)
                    {
                        // A zero-length array becomes null, and a null header is skipped.
                        if (gasto.CabeceraFactura != null && gasto.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                            gasto.CabeceraFactura.FacturasRectificadasSustituidas = null;                        
                    }

                }
            }
            catch (Exception e)
            {
                // Keeps the text from two characters past the nine-character "Property:" label. If
                // the label is missing, IndexOf gives -1 and the kept text starts at index 10.
                _msgError = "2002 | Exception: " + e.Message.Substring(e.Message.IndexOf(@"Property:") + 11);
            }
            return entity;
        }

        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;

            try
            {
                // Mapper is process-wide, so this clears any maps left by another mapper class
                // before this class registers its own.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<IDocumentoPersonaCom, DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));      
                    
                    cfg.CreateMap<IGastos_ConfacturaCom, LROEPF140GastosConFacturaAltaModifPeticion>()
                       .MaxDepth(32);

                    retVal = true;
                });
            }
            catch (Exception e)
            {
                _msgError = "2001 | Exception: " + e.Message;
            }
            return retVal;
        }


        // IDOtro
        private static Object IDOtroCom_Map(Object value)
        {
            // Exact type check: only an object whose type is IDOtroCom itself becomes an
            // IDOtroType, with its enums cast by number. Any other value is returned unchanged.
            Object retVal = value;
            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    retVal = new IDOtroType()
                    {
                        CodigoPais = (CountryType)((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((Entities.ComModel._140.Common.IDOtroCom)value).IDType,
                        ID = ((Entities.ComModel._140.Common.IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception e)
            {
                string msgError = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }

            return retVal;
        }
    }
}
