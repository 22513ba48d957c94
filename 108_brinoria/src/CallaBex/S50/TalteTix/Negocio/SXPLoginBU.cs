/*
 * Sets up the SXP login for the installation, and only when the data layer reports it active. It
 * first may switch the login off based on a licence check, then refreshes the two day-count common
 * variables from a remote JSON configuration fetched with code "16". That fetch is skipped when
 * either variable already has a value and the decrypted last licence-send date is today. Every
 * read and write goes through the injected ISXPLoginDA, and errors while decrypting or storing are
 * logged rather than thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.TalteTix.Negocio
{
    internal class SXPLoginBU : ISXPLoginBU
    {
        private readonly DataAccess.ISXPLoginDA _sxpLoginDA;
        public SXPLoginBU() { _sxpLoginDA = new DataAccess.SXPLoginDA(); }
        /// <summary>
        /// Tests can pass a data-access double here; a null argument throws at once instead of
        /// failing later on first use.
        /// </summary>
        public SXPLoginBU(DataAccess.ISXPLoginDA sxpLoginDA) { _sxpLoginDA = sxpLoginDA ?? throw new ArgumentNullException(nameof(sxpLoginDA));}

        [ExcludeFromCodeCoverage]
        public void ConfigurarSXPLogin()
        {
            if (_sxpLoginDA.ObtenerSXPLoginActivo())
            {
                // The day configuration still runs after a deactivation, because the active flag
                // is read only once above.
                DesactivarSXPLoginSiVersionEducativa();
                ConfigurarDiasConfigSXP();
            }
        }

        [ExcludeFromCodeCoverage]
        private void DesactivarSXPLoginSiVersionEducativa()
        {
            if (!brinoria.ewbase.LICENCIAS._BajaSuscripcion("STUDENT"))
                _sxpLoginDA.DesactivarSXPLogin();
        }

        [ExcludeFromCodeCoverage]
        private void ConfigurarDiasConfigSXP()
        {
            string diasAdminVar   = _sxpLoginDA.ObtenerVariableComunes("DIASADMINSXP");
            string diasLoginVar   = _sxpLoginDA.ObtenerVariableComunes("DIASLOGINSXP");

            // The same-day shortcut is tried only if at least one variable is non-blank; with both
            // blank the configuration is always fetched.
            if (!string.IsNullOrWhiteSpace(diasAdminVar) || !string.IsNullOrWhiteSpace(diasLoginVar))
            {
                string ultEnvioEnc = _sxpLoginDA.ObtenerUltEnvLicEncriptado();
                if (!string.IsNullOrWhiteSpace(ultEnvioEnc))
                {
                    try
                    {
                        var criptografia = new brinoria.functions.Clases.Criptografia();
                        DateTime ultEnvioLic = Convert.ToDateTime(criptografia.DesencriptaSimetricaAES(ultEnvioEnc));
                        if (DateTime.Now.Date == ultEnvioLic.Date)
                            return; // ¡Ya se ha hecho hoy! Salimos sin llamar a FUNCTIONS._GetConfigFTP (código "16")
                    }
                    catch (Exception exUltEnvio)
                    {
                        // A stored date that fails to decrypt or parse is logged and treated as
                        // not today, so the fetch below still happens.
                        brinoria.db.DB.Registrar_Error(exUltEnvio);
                    }
                }
            }

            string jsonDiasSXP = brinoria.functions.FUNCTIONS._GetConfigFTP("16");
            if (string.IsNullOrWhiteSpace(jsonDiasSXP))
                return;

            try
            {
                var diaConfigSXP = Newtonsoft.Json.JsonConvert.DeserializeObject<DiasConfigSXP>(jsonDiasSXP);
                if (diaConfigSXP == null)
                    return;

                // DIASADMINSXP is written only while no SXP administrator exists, whereas
                // DIASLOGINSXP is written every time the configuration parses.
                if (!_sxpLoginDA.ExisteAdministradorSXP())
                {
                    // Insert only when the read above returned null; a variable that exists but is
                    // blank is updated instead.
                    if (diasAdminVar == null)
                        _sxpLoginDA.InsertarVariableComunes("DIASADMINSXP", diaConfigSXP.DIASADMINSXP.ToString());
                    else
                        _sxpLoginDA.ActualizarVariableComunes("DIASADMINSXP", diaConfigSXP.DIASADMINSXP.ToString());
                }

                if (diasLoginVar == null)
                    _sxpLoginDA.InsertarVariableComunes("DIASLOGINSXP", diaConfigSXP.DIASLOGINSXP.ToString());
                else
                    _sxpLoginDA.ActualizarVariableComunes("DIASLOGINSXP", diaConfigSXP.DIASLOGINSXP.ToString());
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Properties missing from the JSON stay 0 and "0" is stored, e.g. {"DIASLOGINSXP":5}
        /// writes DIASLOGINSXP=5 and, when no administrator exists, DIASADMINSXP=0.
        /// </summary>
        private class DiasConfigSXP
        {
            public int DIASADMINSXP { get; set; }
            public int DIASLOGINSXP { get; set; }
        }
    }
}
