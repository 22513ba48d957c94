// Written from its caller (MinRequirementsConsulta) and from the program's own class of that name
// (108's brinoria.ewbase.Diagnostico.MinRequirements): this machine's figures, posted to the
// services' RequisitosMinimos/ to learn whether it meets the minimum requirements.
using System;
using System.Collections.Generic;
using Instalador.Clases;

namespace Instalador.ClasesInstalar
{
    public class MinRequirements
    {
        public string License { get; set; }
        public bool IsServer { get; set; }
        private string UseMode { get; set; }
        private long TotalMemory { get; set; }
        public long DiscSpace { get; set; }
        private int NumberOfCores { get; set; }
        private int Architecture { get; set; }
        public string LanguageISOCode { get; set; }

        public MinRequirements(ModoUso teModoUso)
        {
            TotalMemory = (long)Functions._GetTotalMemoryInBytes();
            NumberOfCores = Environment.ProcessorCount;
            Architecture = Environment.Is64BitOperatingSystem ? 64 : 32;
            LanguageISOCode = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            DiscSpace = (long)(Functions._DiskSpace("C") * 1024 * 1024 * 1024);
            UseMode = Functions._GetEnumDescription(teModoUso);
            License = "sage50";
        }

        public void GetMinRequirementWebservice(out MinRequirementResult toResultado)
        {
            bool llWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            string lcDatos = "Licencia=" + License + "&EsServidor=" + (IsServer ? "1" : "0") + "&MemoriaTotal=" + TotalMemory +
                "&EspacioDiscoLibre=" + DiscSpace + "&NumeroCores=" + NumberOfCores + "&Arquitectura=" + Architecture + "&Idioma=" + LanguageISOCode +
                "&SoMajorVersion=" + (llWindows ? Environment.OSVersion.Version.Major : 0) + "&SoMinorVersion=" + (llWindows ? Environment.OSVersion.Version.Minor : 0) +
                "&ModoUso=" + UseMode;
            string lcResultado, lcError;
            // As the program does: when the service can't be reached, the requirements count as met.
            if (!Functions._WebServicePost(Params._GetValueGlobal("wc_ServicesSage50_WS").ToString() + "RequisitosMinimos/", lcDatos, out lcResultado, out lcError, true))
            {
                toResultado = new MinRequirementResult { Error = 0, msgsError = new Dictionary<string, string> { { "99", "OK" } } };
                return;
            }
            try
            {
                toResultado = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<MinRequirementResult>(lcResultado ?? "") ?? new MinRequirementResult();
            }
            catch (Exception e)
            {
                toResultado = new MinRequirementResult { Error = 1, msgsError = new Dictionary<string, string> { { "9", "Se ha producido un error al consultar los requisitos mínimos " + Environment.NewLine + "Resultado: " + Environment.NewLine + lcResultado + Environment.NewLine + "Mensaje: " + Environment.NewLine + e.Message } } };
            }
        }
    }
}
