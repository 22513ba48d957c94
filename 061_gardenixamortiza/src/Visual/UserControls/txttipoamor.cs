/*
 * Code-and-name lookup box over the tipoamor table of the AMORTIZA database, which
 * txttipoamorDesdeHasta also uses for both ends of its range. Column names here are lowercase, and
 * codes are two characters long with '0' as fill.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class txttipoamor : ewtxtcodlabel
    {
        public txttipoamor() : base() { }
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "AMORTIZA";
            _Tabla = "tipoamor";
            _Nombre = "nombre";
            _Mante = "tipoamor";
            _Browser_Clave = "codigo";
            _Browser_Database = "AMORTIZA";
            // The browse list defaults to nombre rather than the code.
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tipoamor";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de tipoamor";
        }
    }
}
