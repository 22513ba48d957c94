/*
 * A code-and-label text box for branches, bound to the sucursales table of the OFFLINE database.
 * Codes are four characters long with '0' as the fill character, and the label shows the nombre
 * column. The browser lists codigo and nombre for the same table.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
   ///  Componente de entrada para la seleccion de sucursales
   /// </summary>

    public class txtsucursales : ewtxtcodlabel
    {
        protected override void _Cargar_Propiedades()
        {
 	         // The base is called first so the assignments below replace its defaults.
 	         base._Cargar_Propiedades(); 
            
            _Tactil = false;
            _Codigo = "";
            _Relleno ='0';
            _Clave = "codigo";
            _Len = 4;
            _Expandir =false;
            _Database = "OFFLINE";
            _Tabla = "sucursales";
            _Nombre = "nombre";
            // Names the maintenance associated with this box, "sucursales".
            _Mante = "sucursales";
               
            _Browser_Clave = "codigo";
            _Browser_Database = "OFFLINE";
            // The browser's default field is nombre while its key stays codigo.
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "sucursales";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de sucursales";
        }
    }
}
