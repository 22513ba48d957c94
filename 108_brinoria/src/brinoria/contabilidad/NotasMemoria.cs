/*
 * Sets up a maintenance over the NOTASMEM table in the Gestion database, keyed by Codigo, with its
 * titles and screen id; both constructors run the same setup, and one of them also sets the code.
 */
namespace brinoria.contabilidad
{
    public class NotasMemoria : ewbase.ewMante
    {
        #region Constructores y Destructores
        public NotasMemoria()
        {
            _Init();
        }

        public NotasMemoria(string tcCodigo)
        {
            _Init();
            _Codigo = tcCodigo;
        }
        #endregion


        private void _Init()
        {
            _lTodos = true;

            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "NOTASMEM";
            _Pantalla = "NOTAS";

            _TituloMantenimiento = "Mantenimiento de notas para la memoria";
            _TituloMenu = "Nota para la memoria";
            _TituloCabecera = "Notas para la memoria";

        }
    }
}
