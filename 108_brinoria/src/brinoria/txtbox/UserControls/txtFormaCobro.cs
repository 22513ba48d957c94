/*
 * Configures a two-character code lookup over table f_cobros in database tpv. It is keyed on
 * codigo, takes names from nombre, and has _Mante set to f_cobros.
 */
namespace brinoria.txtbox.UserControls
{
    public partial class txtFormaCobro : ewtxtcodlabel
    {
        public txtFormaCobro() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Runs before the assignments, so they override the base values.
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // The same _Len and _Relleno as txtDefVales, though the database and table names here
            // are lowercase.
            _Len = 2;
            _Expandir = false;
            _Database = "tpv";
            _Tabla = "f_cobros";
            _Nombre = "nombre";
            _Mante = "f_cobros";
            _Mensaje_No_Existe = "El código de la forma de cobro no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "tpv";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "f_cobros";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de formas de cobro";

            _TooltipBrowser = "Consultar formas de cobro";
            _TooltipMante = "Mantenimiento de formas de cobro";
        }
    }
}
