/*
 * A code-and-name text box for the entidad_c table of the RGPD database. It is set up like the
 * other lookup boxes, with tooltips added, and its browser button gets an empty maintenance name.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtentidad_c : ewtxtcodlabel
    {
        #region Constructores

        public txtentidad_c() : base() { }

        #endregion Constructores

        #region Eventos

        #endregion Eventos

        #region Funciones

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // The code width is 8, against 2 or 3 for the sibling lookup boxes.
            _Len = 8;
            _Expandir = false;
            _Database = "RGPD";
            _Tabla = "entidad_c";
            _Nombre = "nombre";
            // The maintenance name is RGPDENTIDADES, while the browser button's name is cleared
            // below.
            _Mante = "RGPDENTIDADES";
            _Browser_Clave = "codigo";
            _Browser_Database = "RGPD";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "entidad_c";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de entidades";
            _TooltipBrowser = "Consultar entidades";
            _TooltipMante = "Mantenimiento de entidades";
            // Set last and directly on the browser button, apart from the _Mante value above.
            _btBrowser.NombreMantenimiento = string.Empty;
        }

        #endregion Funciones
    }
}
