/*
 * Base for per-table installers: each subclass names a table, creates it, and stores failure text.
 */
namespace Instalador.Clases
{
    public abstract class UpdateTableBase : VerificarBase, Instalador.Interfaces.IUpdateTable
    {
        public abstract string _TableName { get;  }

        string _cError;
        public string _ErrorMessage { get => _cError; set => _cError = value; }

        public abstract bool _CreateTable();
    }
}
