/*
 * A code-and-name text box for the motisupr table of the RGPD database. It only overrides
 * _Cargar_Propiedades to fill in the inherited lookup, maintenance and browser settings.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtmotisupr : ewtxtcodlabel
    {
        #region Constructores

        public txtmotisupr() : base() { }

        #endregion Constructores

        #region Eventos

        #endregion Eventos

        #region Funciones

        protected override void _Cargar_Propiedades()
        {
            // The base runs first so these assignments win.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            // The lookup key and the browser key are both codigo, and the displayed name column is
            // nombre.
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "RGPD";
            _Tabla = "motisupr";
            _Nombre = "nombre";
            _Mante = "motisupr";
            _Browser_Clave = "codigo";
            _Browser_Database = "RGPD";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            // Matches _Tabla, so typed codes and the browser list use the same table.
            _Browser_Tabla = "motisupr";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de motivos de supresión";
        }

        #endregion Funciones
    }
}
