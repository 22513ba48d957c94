/*
 * Configures a two-character code lookup over table TIPO_RET in database GESTION. It is keyed on
 * CODIGO, takes names from NOMBRE, and has _Mante set to TIPO_RET.
 */
namespace brinoria.txtbox.UserControls
{
    public partial class txtTipoRet : ewtxtcodlabel
    {
        public txtTipoRet() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Called first, so every value set below overrides the base.
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "TIPO_RET";
            _Nombre = "NOMBRE";
            _Mante = "TIPO_RET";
            _Mensaje_No_Existe = "El código del tipo de retención no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            // The browse defaults to NOMBRE, and its titles map in order to CODIGO and NOMBRE.
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TIPO_RET";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de tipos de retención";

            _TooltipBrowser = "Consultar tipos de retención";
            _TooltipMante = "Mantenimiento de tipos de retención";
        }
    }
}
