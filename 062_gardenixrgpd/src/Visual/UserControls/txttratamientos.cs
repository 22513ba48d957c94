/*
 * A code-and-name text box for the tratamientos table of the RGPD database. It sets the inherited
 * lookup, maintenance and browser settings, with tooltips for the browser and maintenance actions.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txttratamientos : ewtxtcodlabel
    {
        #region Constructores

        public txttratamientos() : base() { }

        #endregion Constructores

        #region Eventos

        #endregion Eventos

        #region Funciones

        protected override void _Cargar_Propiedades()
        {
            // The base runs first so everything below overrides it.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // The code width is 3 here, against 2 for most of the sibling boxes and 8 for
            // txtentidad_c.
            _Len = 3;
            _Expandir = false;
            _Database = "RGPD";
            _Tabla = "tratamientos";
            _Nombre = "nombre";
            // The maintenance name RGPDTRATAMIENTOS differs from the tratamientos table name.
            _Mante = "RGPDTRATAMIENTOS";
            _Browser_Clave = "codigo";
            _Browser_Database = "RGPD";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tratamientos";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de tratamientos";
            _TooltipBrowser = "Consultar tratamientos";
            _TooltipMante = "Mantenimiento de tratamientos";
        }

        #endregion Funciones
    }
}
