using brinoria.@global;
using brinoria.txtbox;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtMarca : ewtxtcodlabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="txtMarca"/> class.
        /// </summary>
        public txtMarca()
        {
        }

        /// <summary>
        /// Brand lookup on GESTION.MARCAS with touch display columns like families.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            // Empty is accepted, so a brand is optional.
            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            // Length comes from the configured wn_marcas length, so padding with '0' depends on
            // installation settings.
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_marcas));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "MARCAS";
            _Nombre = "NOMBRE";
            _Mante = "MARCAS";
            // FOTO, colours, font and VERTPV feed the touch presentation of each brand.
            _Imagen = "FOTO";
            _CampoBackColor = "BACKCOLOR";
            _CampoForeColor = "FORECOLOR";
            _CampoFont = "FONTTPV";
            _CampoVisible = "VERTPV";

            _Mensaje_No_Existe = "El código de la marca no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";

            _Browser_Campos = "CODIGO,NOMBRE";

            _Browser_Condicion = "";
            _Browser_Tabla = "MARCAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de marcas";

            _TooltipBrowser = "Consultar marcas";
            _TooltipMante = "Mantenimiento de marcas";
        }
    }
}
