/*
 * Creates the actprocesos table in ZALLAVIASYS with the comunes code, process name, checksum and
 * modification time, and no key or defaults. On failure it keeps DB.Error_Message and returns
 * false.
 */
namespace Instalador.Clases
{
    public class UpdateTableBaseActProcesos : UpdateTableBase
    {
        public override string _TableName => "actprocesos";

        public override bool _CreateTable()
        {
            if (!DB.SQLExec(string.Format("CREATE TABLE {0} ([COMUNES][nvarchar](8) NOT NULL, [PROCESO][nvarchar](255) NOT NULL, [CHECKSUM][nvarchar](64) NOT NULL, [MODIFIED][datetime] NOT NULL) ", DB.SQLDatabase("ZALLAVIASYS", _TableName))))
            {
                _ErrorMessage = DB.Error_Message;
                return false;
            }
            return true;
        }
    }
}
