/*
 * A code-and-name text box for the categorias table of the RGPD database. It sets the inherited
 * lookup, maintenance and browser settings and also gives tooltips for the browser and maintenance
 * actions.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtcategorias : ewtxtcodlabel
    {
        #region Constructores

        public txtcategorias() : base() { }

        #endregion Constructores

        #region Eventos

        #endregion Eventos

        #region Funciones

        protected override void _Cargar_Propiedades()
        {
            // Called first so the values below take precedence over the base's.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "RGPD";
            _Tabla = "categorias";
            _Nombre = "nombre";
            // The maintenance name is RGPDCATEGORIAS, not the table name, unlike _Tabla and
            // _Browser_Tabla.
            _Mante = "RGPDCATEGORIAS";
            _Browser_Clave = "codigo";
            _Browser_Database = "RGPD";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "categorias";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de categorías";
            // These two tooltips are set here; txtbaselegal does not set them.
            _TooltipBrowser = "Consultar categorías";
            _TooltipMante = "Mantenimiento de categorías";
        }

        #endregion Funciones
    }
}
