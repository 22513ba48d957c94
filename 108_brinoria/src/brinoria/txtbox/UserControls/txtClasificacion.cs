/*
 * Sets up the control to pick classifications from the CLASIF table in COMUNES, taking image,
 * colour and font fields from each row. The maintenance button is rerouted so that it opens the
 * CLASIFICACIONES maintenance.
 */
using System.Windows.Forms;
using brinoria.@global;
using brinoria.botones.Clases;

namespace brinoria.txtbox.UserControls
{
    public class txtClasificacion: ewtxtcodlabel
    {
        public txtClasificacion()
        {

        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "CODIGO";
            // The length is fixed at 5 rather than read from the global length dictionary, and
            // codes are padded with spaces.
            _Len = 5;
            _Expandir = false;

            _Database = "COMUNES";
            _Tabla = "CLASIF";
            _Nombre = "NOMBRE";
            _Mante = "ARTICULO";
            _Imagen = "FOTO";
            // These name the CLASIF columns holding a row's back colour, fore colour and font,
            // next to the FOTO image column.
            _CampoBackColor = "BACKCOLOR";
            _CampoForeColor = "FORECOLOR";
            _CampoFont = "FONTTPV";
            _Mensaje_No_Existe = "El código de artículo no existe";

            //Propiedades del Browser
            
            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "CLASIF";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de clasificaciones";

            _TooltipBrowser = "Consultar clasificaciones";
            _TooltipMante = "Mantenimiento de clasificaciones";

            _btMante._Click_Before += _btMante__Click_Before;
        }


        /// <summary>
        /// Sets tlOk to false, then opens the CLASIFICACIONES maintenance through a temporary
        /// btMantes that the using block disposes once PerformClick returns.
        /// </summary>
        private void _btMante__Click_Before(ref bool tlOk)
        {
            tlOk = false;
            using (btMantes Arg = new btMantes())
            {
                Arg._NombreMante = "CLASIFICACIONES";

                Arg.PerformClick();
            }
        }
    }
}
