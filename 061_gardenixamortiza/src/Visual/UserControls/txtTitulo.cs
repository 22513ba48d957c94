/*
 * Code-and-name lookup box over the TITULOSBIE table of the AMORTIZA database, with TITULOPOS as
 * its maintenance form. _Cargar_Propiedades applies the base setup and then sets two-character
 * codes padded with spaces. It also sets a browse list of CODIGO and NOMBRE that defaults to the
 * code.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class txtTitulo : ewtxtcodlabel
    {
        public txtTitulo()
            : base()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";

            //Propiedades de la tabla
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "AMORTIZA";
            _Tabla = "TITULOSBIE";
            _Nombre = "NOMBRE";
            // The maintenance key TITULOPOS differs from the table name TITULOSBIE, so the two are
            // set separately.
            _Mante = "TITULOPOS";
            _Mensaje_No_Existe = "El título no existe";
            _Relleno = ' ';

            //Propiedades del browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "AMORTIZA";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TITULOSBIE";
            _Browser_Titulos_Campos = "Código, Nombre ";
            _Browser_Titulo = "Listado de títulos de posesión del bien";

            //Propiedades de los tooltips de los botones
            _TooltipBrowser = "Consultar títulos";
            _TooltipMante = "Mantenimiento de títulos";
        }
    }
}
