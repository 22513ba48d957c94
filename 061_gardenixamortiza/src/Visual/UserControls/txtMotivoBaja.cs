/*
 * Code-and-name lookup box over the MOT_BAJA table of the AMORTIZA database, with MOTBAJA as its
 * maintenance form. Codes are two characters long with '0' as fill. The browse list shows CODIGO
 * and NOMBRE, with NOMBRE as its default field.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class txtMotivoBaja : ewtxtcodlabel
    {
        public txtMotivoBaja()
            : base()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            // The base setup runs first, so every value assigned below replaces the base default.
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "AMORTIZA";
            _Tabla = "MOT_BAJA";
            _Nombre = "NOMBRE";
            _Mante = "MOTBAJA";
            _Browser_Clave = "CODIGO";
            _Browser_Database = "AMORTIZA";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "MOT_BAJA";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de motivos de baja";
        }
    }
}
