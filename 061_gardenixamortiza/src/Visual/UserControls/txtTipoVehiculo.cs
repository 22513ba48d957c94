/*
 * Code-and-name lookup box over the VEHICULOS table of the AMORTIZA database, opening the
 * TIPOVEHIC maintenance form. After the base setup, _Cargar_Propiedades fills in the table, browse
 * and tooltip properties. Only the table, form and text values differ from txtTipoBien.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Vehiculo")]
    public partial class txtTipoVehiculo : ewtxtcodlabel
    {
        public txtTipoVehiculo()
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
            // _Tabla and _Browser_Tabla both name VEHICULOS. If one changes, the other must change
            // too, so that typed codes and browsed codes come from the same table.
            _Tabla = "VEHICULOS";
            _Nombre = "NOMBRE";
            _Mante = "TIPOVEHIC";
            _Mensaje_No_Existe = "El tipo de vehículo no existe";
            _Relleno = ' ';

            //Propiedades del browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "AMORTIZA";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "VEHICULOS";
            _Browser_Titulos_Campos = "Código, Nombre ";
            _Browser_Titulo = "Listado de tipos de vehículos";

            //Propiedades de los tooltips de los botones
            _TooltipBrowser = "Consultar tipos de vehículos";
            _TooltipMante = "Mantenimiento de tipos de vehículos";
        }
    }
}
