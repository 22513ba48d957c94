/*
 * Configures a browser button over table plinter_c in the IDATOS database, keyed by Codigo and
 * listing Codigo and Nombre.
 */
namespace gardenix.idatos.Visual.UserControls
{
    public class browserplinter_c : brinoria.botones.btBrowser
    {
        public browserplinter_c()
        {
            _Campos = "Codigo,Nombre";  
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "IDATOS";
            _Tabla = "plinter_c";
            _Titulo = "Listado de mantenimiento de plinter_c";
            // Titles pair with _Campos by position, so both lists must keep the same order and
            // count.
            _Titulos_Campos = "Código,Nombre";
        }
    }
}
