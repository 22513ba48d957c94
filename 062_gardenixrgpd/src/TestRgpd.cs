/*
 * Triggers the bulk consent-request communication with a fixed first code and a fixed list of two
 * codes, and returns the process response as received.
 */
using gardenix.rgpd.Negocio;
using gardenix.rgpd.Negocio.Interficies;
using brinoria.interficies;
using CallaBex.S50.Addons;
using System.Collections.Generic;

namespace gardenix.rgpd
{
    public class TestRgpd
    {
        public IRespuestaProceso _TestComunicadoMasivoSolicitudConsentimiento()
        {
            return RgpdComunicadosOperation._ComunicadoMasivoSolicitudConsentimiento("00000001", new List<string> { "43000001", "43000002" });
        }
    }
}
