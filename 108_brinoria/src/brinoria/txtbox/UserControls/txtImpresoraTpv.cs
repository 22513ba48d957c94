namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtImpresoraTpv : ewtxtcodlabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="txtImpresoraTpv"/> class.
        /// </summary>
        public txtImpresoraTpv()
        {
        }

        /// <summary>
        /// Point-of-sale printers come from the TPV database, table IMPRESOR.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            // Empty is accepted, so no printer may be selected.
            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            // Three-character codes padded with spaces, e.g. "1" becomes "  1".
            _Relleno = ' ';
            _Len = 3;
            _Clave = "CODIGO";
            _Expandir = false;
            _Database = "TPV";
            _Tabla = "IMPRESOR";
            _Nombre = "NOMBRE";
            _Concepto = "NOMBRE";
            _Mante = "IMPRESOR";
            _Mostrar_Mante = true;
            _Imagen = "";
            _Mensaje_No_Existe = "El código de impresora no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "TPV";

            _Browser_Campo_Predet = "NOMBRE";

            _Browser_Campos = "CODIGO,NOMBRE";

            _Browser_Condicion = "";

            _Browser_Tabla = "IMPRESOR";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de impresoras";

            _TooltipBrowser = "Consultar impresoras";
            _TooltipMante = "Mantenimiento de impresoras";
        }
    }
}
