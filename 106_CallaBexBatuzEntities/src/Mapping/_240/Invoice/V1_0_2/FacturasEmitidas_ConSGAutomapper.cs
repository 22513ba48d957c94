using System;
using CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_2;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;

namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_2
{
    /// <summary>
    /// Maps issued invoices coded by a billing software (ConSG) to the model 240 request. Empty
    /// collections are turned into null after mapping.
    /// </summary>
    public static class FacturasEmitidas_ConSGAutomapper
    {
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }


        #region Methods

        /// <summary>
        /// Returns null for null input, failed configuration (2001) or a mapping exception (2002).
        /// The last error stays in MsgError.
        /// </summary>
        public static LROEPJ240FacturasEmitidasConSGAltaPeticion EntitiesAutoMapping(IFacturasEmitidas_ConSGCom comEntity)
        {
            LROEPJ240FacturasEmitidasConSGAltaPeticion xml = null;
            try
            {
                if (comEntity != null && InitializeAutomapper())
                {
                    xml = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom, LROEPJ240FacturasEmitidasConSGAltaPeticion>(comEntity);
                    xml.Cabecera.Modelo = Modelo240Enum.Item240;
                    // AutoMapper yields empty arrays for null source collections; null leaves the
                    // element out of the request.
                    foreach (var item in xml.FacturasEmitidas)
                    {
                        if (item.OtraInformacionTrascendenciaTributaria != null && item.OtraInformacionTrascendenciaTributaria.Inmuebles.Length == 0)
                            item.OtraInformacionTrascendenciaTributaria.Inmuebles = null;
                    }
                }
            }
            catch (Exception exception)
            {
                _msgError = "2002 | Exception: " + exception.Message.Substring(exception.Message.IndexOf("Property:") + 11);
            }

            return xml;
        }

        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            try
            {
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom, LROEPJ240FacturasEmitidasConSGAltaPeticion>()
                    .MaxDepth(32);
                    retVal = true;
                });
            }
            catch (Exception exception)
            {
                _msgError = "2001 | Exception: " + exception.Message;
            }

            return retVal;
        }

        #endregion Methods
    }
}
