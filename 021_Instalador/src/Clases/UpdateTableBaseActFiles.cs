/*
 * Creates the actfiles table in ZALLAVIASYS with columns for the comunes code, path, file name,
 * checksum and modification time. On failure it keeps DB.Error_Message and returns false.
 */
namespace Instalador.Clases
{
    public class UpdateTableBaseActFiles : UpdateTableBase
    {
        public override string _TableName => "actfiles";

        public override bool _CreateTable()
        {
            if (!DB.SQLExec(string.Format("CREATE TABLE {0} ( [COMUNES][nvarchar](8) NOT NULL, [RUTA][nvarchar](255) NOT NULL, [ARCHIVO][nvarchar](255) NOT NULL, [CHECKSUM][nvarchar](64) NOT NULL, [MODIFIED][datetime] NOT NULL) ", DB.SQLDatabase("ZALLAVIASYS", _TableName))))
            {
                _ErrorMessage = DB.Error_Message;
                return false;
            }
            return true;
        }
    }
}
