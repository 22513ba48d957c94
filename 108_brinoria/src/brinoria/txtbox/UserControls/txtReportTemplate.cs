/*
 * Configures a lookup over table REPLAN in database COMUNES, keyed on ID with names from NOMBRE.
 * It starts at code "0", has _Valor_Vacio false, and supplies browse titles and tooltips.
 */
namespace brinoria.txtbox.UserControls
{
    public partial class txtReportTemplate : ewtxtcodlabel
    {
        public txtReportTemplate() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = false;
            _Tactil = false;
            // No _Len or _Relleno is assigned here, so those keep the base values.
            _Codigo = "0";
            _Clave = "ID";
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "REPLAN";
            _Nombre = "NOMBRE";
            _Mante = "REPLAN";
            _Mensaje_No_Existe = "El código de la plantilla no existe";
            _PrimeraVez = false;

            _Browser_Clave = "ID";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "ID,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "REPLAN";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de plantillas";

            _TooltipBrowser = "Consultar plantillas";
            _TooltipMante = "Mantenimiento de plantillas";
        }

        /// <summary>
        /// Returns false for this field in every case.
        /// </summary>
        protected override bool EvaluarOrigenManual()
        {
            return false;
        }
    }
}
