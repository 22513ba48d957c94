/*
 * Reads and writes string values in a named AppSettings section of a configuration file, either
 * the running executable's or the one for a given executable path. _LlegirConfig returns the
 * stored value or the caller's default, and can call _GuardarConfig to write that default when the
 * key is absent. _GuardarConfig adds or updates the key, creating the section if needed, then
 * saves only the modified settings.
 */
using System.Configuration;

namespace brinoria.global
{
    public static class EW_CONFIG
    {
        public static bool _GuardarConfig(string tcSeccio, string tcClave, string tcValor)
        {
            return _GuardarConfig(tcSeccio, tcClave, tcValor, "");
        }
        /// <summary>
        /// Returns true only when the save succeeds; an empty or whitespace tcFitxerConfig means
        /// the running executable's configuration.
        /// </summary>
        public static bool _GuardarConfig(string tcSeccio, string tcClave, string tcValor, string tcFitxerConfig)
        {
            bool lbRetorna = false;

            KeyValueConfigurationElement loConfig = null;
            Configuration loVariables;

            if (string.IsNullOrWhiteSpace(tcFitxerConfig))
            {
                loVariables = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            else
            {
                loVariables = ConfigurationManager.OpenExeConfiguration(tcFitxerConfig);
            }

            // A missing section gives null and is created below, but a section of another type
            // under this name makes the cast throw.
            AppSettingsSection singleSection = (AppSettingsSection)loVariables.GetSection(tcSeccio);
            if (singleSection == null)
            {
                singleSection = new AppSettingsSection();
                loVariables.Sections.Add(tcSeccio, singleSection);
            }

            // Keys match exactly and case-sensitively, so "Clave" and "clave" become separate
            // entries.
            foreach (KeyValueConfigurationElement loElem in singleSection.Settings)
            {
                if (loElem.Key == tcClave)
                {
                    loConfig = loElem;
                    break;
                }
            }

            if (loConfig == null)
            {
                loConfig = new KeyValueConfigurationElement(tcClave, tcValor);
                singleSection.Settings.Add(loConfig);
            }
            else
            {
                loConfig.Value = tcValor;
            }

            // A locked section keeps the in-memory change, but it is not written and the method
            // returns false.
            if (singleSection.SectionInformation.IsLocked)
            {
                lbRetorna = false;
            }
            else
            {
                try
                {
                    // Any exception while saving is swallowed, so the result stays false.
                    loVariables.Save(ConfigurationSaveMode.Modified);
                    lbRetorna = true;
                }
                catch
                {

                }
            }

            return lbRetorna;
        }

        public static string _LlegirConfig(string tcSeccio, string tcClave, string tcValorDef = "", bool tbAgregarSiNoExiste = false)
        {
            return _LlegirConfig(tcSeccio, tcClave, tcValorDef, tbAgregarSiNoExiste, "");
        }

        /// <summary>
        /// Example: with no key "Max" in section "App", calling this with default "10" and
        /// tbAgregarSiNoExiste true writes "10" to the file and returns "10"; the write's own
        /// result is not checked.
        /// </summary>
        public static string _LlegirConfig(string tcSeccio, string tcClave, string tcValorDef, bool tbAgregarSiNoExiste, string tcFitxerConfig)
        {

            // The default is the result whenever the key is missing, including when the section
            // itself does not exist.
            string lcRetorna = tcValorDef;

            KeyValueConfigurationElement loConfig = null;
            Configuration loVariables;

            //Abrimos el fichero de configuracion
            if (string.IsNullOrWhiteSpace(tcFitxerConfig))
            {
                loVariables = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            else
            {
                loVariables = ConfigurationManager.OpenExeConfiguration(tcFitxerConfig);
            }

            //Seccio de configuracion
            AppSettingsSection singleSection = (AppSettingsSection)loVariables.GetSection(tcSeccio);

            //Buscamos la clave
            if (singleSection != null)
            {
                foreach (KeyValueConfigurationElement loElem in singleSection.Settings)
                {
                    if (loElem.Key == tcClave)
                    {
                        loConfig = loElem;
                        break;
                    }
                }
            }

            //Devolvemos el valor si estaba definido o el valor por defecto
            if (loConfig != null)
            {
                lcRetorna = loConfig.Value;
            }
            else
            {
                //sino estaba definida la clave, i indicamos que volem crearla amb valor por defecto, la creem
                if (tbAgregarSiNoExiste) _GuardarConfig(tcSeccio, tcClave, tcValorDef, tcFitxerConfig);
            }

            return lcRetorna;
        }

    }
}
