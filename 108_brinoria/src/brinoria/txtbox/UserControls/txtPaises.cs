/*
 * Sets up the control to pick countries from the PAISES table in COMUNES, showing code and name in
 * the browser.
 */
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// User Control específico de código de Paises
    /// </summary>
    public class txtPaises : ewtxtcodlabel
    {
        public txtPaises()
        {

        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            // The code length is fixed at 3 and padded with '0', so a country code typed as 34 is
            // filled out to three characters.
            _Len = 3;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "PAISES";
            _Nombre = "NOMBRE";
            _Mante = "PAISES";
            _Mensaje_No_Existe = "El código de país no existe";

            //Propiedades del Browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "PAISES";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de paises";

            _TooltipBrowser = "Consultar paises";
            _TooltipMante = "Mantenimiento de paises";
        }
    }
}
