/*
 * Declares insertion, deletion by key and update of program records, all returning nothing.
 */
namespace brinoria.ewbase.DataAccess
{
    public interface IProgramsDA
    {
        void InsertarRegistro(string clave, string nombre);
        void BorrarRegistro(string clave);
        void ActualizarRegistro(string nombre, string solucion, string smallprof);
    }
}
