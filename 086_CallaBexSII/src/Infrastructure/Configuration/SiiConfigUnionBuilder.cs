using System.Reflection;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.Configuration
{
    /// <summary>
    /// Joins the settings a caller hands in with those of the configuration file.
    /// </summary>
    public class SiiConfigUnionBuilder
    {
        /// <summary>
        /// A copy of the file's settings in which every setting the caller's config holds (not
        /// null or empty) replaces the file's; a null config gives the file's settings alone.
        /// </summary>
        public ISiiConfig UnionConfigs(ISiiConfig config, SiiConfigFile configFile)
        {
            ISiiConfig union = configFile.CopyToSiiConfig();
            if (config != null)
            {
                foreach (PropertyInfo property in typeof(ISiiConfig).GetProperties())
                {
                    var value = (string) property.GetValue(config, null);
                    if (!string.IsNullOrEmpty(value))
                        property.SetValue(union, value, null);
                }
            }
            return union;
        }
    }
}
