/*
 * A code-and-name text box for the baselegal table of the RGPD database. Its only job is to
 * override _Cargar_Propiedades and fill in the inherited lookup, maintenance and browser settings.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtbaselegal : ewtxtcodlabel
    {
        #region Constructores

        public txtbaselegal() : base() { }

        #endregion Constructores

        #region Eventos

        #endregion Eventos

        #region Funciones

        protected override void _Cargar_Propiedades()
        {
            // The base runs first, so each assignment below replaces whatever value the base gave.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "RGPD";
            // The _Tabla and _Browser_Tabla values name the same table, and both key columns are
            // codigo. The box and its browser list therefore read the same rows.
            _Tabla = "baselegal";
            _Nombre = "nombre";
            _Mante = "baselegal";
            _Browser_Clave = "codigo";
            _Browser_Database = "RGPD";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "baselegal";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de base legal";
        }

        #endregion Funciones
    }
}
