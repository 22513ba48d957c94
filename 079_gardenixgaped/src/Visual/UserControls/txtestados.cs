/*
 * Configures an ewtxtcodlabel for the "estados" table in the GAPED database by overriding
 * _Cargar_Propiedades.
 */
namespace gardenix.gaped.Visual.UserControls {
    using brinoria.txtbox.UserControls;

    public class txtestados       : ewtxtcodlabel    {
        protected override void _Cargar_Propiedades() {
            // Base defaults load first, so the assignments below override them.
            base._Cargar_Propiedades();

            _Tactil = false; _Codigo = ""; _Relleno = '0';
            _Clave = "codigo";   _Len = 2; _Expandir = false;
            _Database = "GAPED"; _Tabla = "estados"; _Nombre = "nombre"; _Mante = "estados";

            _Browser_Clave = "codigo"; _Browser_Database = "GAPED";  _Browser_Campo_Predet="nombre";
            _Browser_Campos = "codigo,nombre";    _Browser_Condicion = ""; _Browser_Tabla = "estados"; 
            // The two titles line up with the two fields in _Browser_Campos, code then name.
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de estados";
            _TooltipBrowser = "Consultar estados";
        }
    }
}
