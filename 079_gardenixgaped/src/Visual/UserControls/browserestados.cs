/*
 * Configures a browser over the estados table of the GAPED database. It lists Codigo and Nombre,
 * uses Codigo as the key and Nombre as the default field.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.botones;

namespace gardenix.gaped.Visual.UserControls
{

    public class browserestados : btBrowser
    {
        public browserestados() : base()
        {
            base._Campos = "Codigo,Nombre";
            base._Campo_Predet = "Nombre";
            base._Clave = "Codigo";
            base._DataBase = "GAPED";
            base._Tabla = "estados";
            base._Titulo = "Listado de mantenimiento de estados";
            base._Titulos_Campos = "Código,Nombre";
        }
    }
}
