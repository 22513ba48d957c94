/*
 * Configures a two-character code lookup over table DEFVALES in database TPV. It is keyed on
 * CODIGO, takes names from NOMBRE, and has _Mante set to DEFVALES.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtDefVales : ewtxtcodlabel
    {
        public txtDefVales() : base()
        {

        }

        protected override void _Cargar_Propiedades()
        {
            // Runs first, so each assignment below overrides the base value.
            base._Cargar_Propiedades();

            _Valor_Vacio       = true;
            _Tactil            = false;
            _Codigo            = "";
            _Relleno           = '0';
            _Clave             = "CODIGO";
            _Len               = 2;
            _Expandir          = false;
            _Database          = "TPV";
            _Tabla             = "DEFVALES";
            _Nombre            = "NOMBRE";
            _Mante             = "DEFVALES";
            _Mensaje_No_Existe = "El código de definición de vale no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "TPV";
            // The default browse field is CODIGO, whereas txtFormaCobro and txtTipoRet use their
            // name column.
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "DEFVALES";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de definición de vales";



            _TooltipBrowser = "Consultar vales";
            _TooltipMante = "Mantenimiento de vales";
        }

    }
}
