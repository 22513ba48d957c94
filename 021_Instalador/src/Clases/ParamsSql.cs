/*
 * Plain holder of SQL setup values kept as public fields: a version, folder paths, file and config
 * names, instance credentials and a folder size that defaults to 25.
 */
namespace Instalador.Clases
{
    public class ParamsSql
    {
        public string _version;
        public string _folder = "";
        public string _folder_log_base = "";
        public string _folder_log = "";
        public string _folder_reg = "";
        public string _file = "";
        public string _config = "";
        public string _SqlInstancia = "";
        public string _SqlPassword = "";
        public int _folder_size = 25;
    }
}
