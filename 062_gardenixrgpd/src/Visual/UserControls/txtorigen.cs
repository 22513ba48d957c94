/*
 * A code-and-name text box for the origen table of the RGPD database. It only overrides
 * _Cargar_Propiedades to fill in the inherited lookup, maintenance and browser settings.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtorigen : ewtxtcodlabel
    {
        #region Constructores

        public txtorigen() : base() { }

        #endregion Constructores

        #region Eventos

        #endregion Eventos

        #region Funciones

        protected override void _Cargar_Propiedades()
        {
            // The base runs first so these assignments take precedence.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "RGPD";
            _Tabla = "origen";
            _Nombre = "nombre";
            // The maintenance name is rgpdorigen, while the lookup and browser both use the origen
            // table.
            _Mante = "rgpdorigen";
            _Browser_Clave = "codigo";
            _Browser_Database = "RGPD";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            // Empty, so the browser lists the table's rows without an extra condition.
            _Browser_Condicion = "";
            _Browser_Tabla = "origen";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de origenes";
        }

        #endregion Funciones
    }
}
