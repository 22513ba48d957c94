namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtTerritorios : ewtxtcodlabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="txtTerritorios"/> class.
        /// </summary>
        public txtTerritorios()
        {
        }

        /// <summary>
        /// Territories have no maintenance screen, so _Mante is empty and the button is hidden.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = false;
            _Tactil = false;

            _Codigo = "";
            // Codes up to 10 characters padded with spaces rather than zeros.
            _Relleno = ' ';
            _Len = 10;
            _Clave = "CODIGO";
            _Expandir = false;
            _Database = "TPV";
            _Tabla = "TERRITORIOS";
            // The name column is TERRITORIO, not NOMBRE, for both the label and the browser.
            _Nombre = "TERRITORIO";
            _Concepto = "TERRITORIO";
            _Mante = "";
            _Mostrar_Mante = false;
            _Imagen = "";
            _Mensaje_No_Existe = "El código de territorio no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "TPV";

            _Browser_Campo_Predet = "TERRITORIO";

            _Browser_Campos = "CODIGO,TERRITORIO";

            _Browser_Condicion = "";

            _Browser_Tabla = "TERRITORIOS";
            _Browser_Titulos_Campos = "Código,Territorio";
            _Browser_Titulo = "Listado de territorios";

            _TooltipBrowser = "Consultar territorios";
            _TooltipMante = "Mantenimiento de territorios";
        }
    }
}
