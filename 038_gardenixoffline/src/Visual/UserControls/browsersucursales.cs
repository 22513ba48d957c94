/*
 * Presets the inherited browser to list Codigo and Nombre from the OFFLINE database's sucursales
 * table, keyed by Codigo, defaulting to Nombre.
 */
using brinoria.botones;

namespace gardenix.offline.Visual.UserControls
{
    public class browsersucursales : btBrowser
    {
        public browsersucursales()
            : base()
        {
            this._Campos = "Codigo,Nombre";
            this._Campo_Predet = "Nombre";
            this._Clave = "Codigo";
            this._DataBase = "OFFLINE";
            this._Tabla = "sucursales";
            this._Titulo = "Listado de mantenimiento de sucursales";
            this._Titulos_Campos = "Código,Nombre";
        }
    }
}
