// Written from its caller (NoCompatible.GetTerminalesNoCompatiblesWeb): the licence's terminals as
// the services know them (terminales/<licence>, a JSON list of TerminalJson).
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class ClassTerminal
    {
        public List<TerminalJson> _Terminales { get; private set; } = new List<TerminalJson>();

        public bool _GetTerminales(string tcLicencia, ref string tcResult)
        {
            string lcError = "";
            tcResult = Functions.Realizar_Peticion_Web(Params._GetValueGlobal("wc_ServicesSage50_WS").ToString() + "terminales/" + tcLicencia, ref lcError, true);
            if (!string.IsNullOrWhiteSpace(lcError) || string.IsNullOrWhiteSpace(tcResult)) { tcResult = lcError; return false; }
            try
            {
                _Terminales = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TerminalJson>>(tcResult) ?? new List<TerminalJson>();
                return true;
            }
            catch (Newtonsoft.Json.JsonException ex) { tcResult = ex.Message; return false; }
        }
    }
}
