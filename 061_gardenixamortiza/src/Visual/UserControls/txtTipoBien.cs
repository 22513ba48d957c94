/*
 * Code-and-name lookup box over the TIPOSBIEN table of the AMORTIZA database, with TIPOBIEN as its
 * maintenance form. _Cargar_Propiedades first runs the base setup and then sets the table, browser
 * and button-tooltip properties in three groups.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Bien")]
    public partial class txtTipoBien : ewtxtcodlabel
    {
        public txtTipoBien()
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
            _Tabla = "TIPOSBIEN";
            _Nombre = "NOMBRE";
            _Mante = "TIPOBIEN";
            _Mensaje_No_Existe = "El tipo de bien no existe";
            // The fill is a space here, unlike the '0' used by the MOT_BAJA and tipoamor boxes,
            // and codes stay two characters long.
            _Relleno = ' ';

            //Propiedades del browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "AMORTIZA";
            // The browse list defaults to the code column, whereas the MOT_BAJA box defaults to
            // NOMBRE.
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TIPOSBIEN";
            _Browser_Titulos_Campos = "Código, Nombre ";
            _Browser_Titulo = "Listado de tipos de bienes";

            //Propiedades de los tooltips de los botones
            _TooltipBrowser = "Consultar tipos de bienes";
            _TooltipMante = "Mantenimiento de tipos de bienes";
        }
    }
}
