/*
 * Fixed FTP configuration identifiers, kept as string constants.
 */
namespace Instalador
{
    internal static class ConfigFTPIds
    {
        public const string FtpAddons = "6";
        public const string DiasMaxSinAcceso = "10";
        public const string DescargaCD = "19";
    }
}
