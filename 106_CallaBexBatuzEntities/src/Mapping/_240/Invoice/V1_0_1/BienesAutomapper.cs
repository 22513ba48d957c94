/*
 * Maps an IBienesCom entity to an LROEPJ240BienesAltaModifPeticion request through AutoMapper's
 * static Mapper, then sets the header model to Item240. Each call rebuilds the global
 * configuration just before mapping. Failures come back as a null result and a coded message in
 * the static MsgError, not as an exception.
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
    public static class BienesAutomapper
    {
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }


        #region Methods

        public static LROEPJ240BienesAltaModifPeticion EntitiesAutoMapping(IBienesCom comEntity)
        {
            LROEPJ240BienesAltaModifPeticion xml = null;
            try
            {
                // A null entity skips configuration and returns null. A failed configuration also
                // returns null, with message 2001 set.
                if (comEntity != null && InitializeAutomapper())
                {
                    xml = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom, LROEPJ240BienesAltaModifPeticion>(comEntity);
                        xml.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception exception)
            {
                // Keeps the text from 11 characters past the start of "Property:". That skips the
                // 9-character marker and two more characters. If the marker is absent, IndexOf
                // gives -1, so the text from index 10 on is kept.
                _msgError = "2002 | Exception: " + exception.Message.Substring(exception.Message.IndexOf("Property:") + 11);
            }
            return xml;
        }
        private static bool InitializeAutomapper()
        {

            bool retVal = false;
            try
            {
                // Reset clears every map on the global static Mapper, including maps another class
                // set up there.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<IBienesCom, LROEPJ240BienesAltaModifPeticion>()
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
