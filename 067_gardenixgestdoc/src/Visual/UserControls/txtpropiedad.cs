/*
 * Code-and-label box bound to the propiedad table of the GESTDOC database. A code is looked up in
 * the codigo column and described by nombre, and the browse list shows codigo and nombre under a
 * maintenance title.
 */
using brinoria;
using brinoria.db;
using brinoria.txtbox.UserControls;

namespace gardenix.gestdoc.Visual.UserControls
{
    public class txtpropiedad : ewtxtcodlabel
    {
        public txtpropiedad()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults load first so the settings below override them.
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            // Codes use '0' as fill character with length 4.
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 4;
            _Expandir = false;
            _Database = "GESTDOC";
            _Tabla = "propiedad";
            _Nombre = "nombre";
            _Mante = "propiedad";

            _Browser_Clave = "codigo";
            _Browser_Database = "GESTDOC";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "propiedad";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de propiedades";
        }
    }
}
