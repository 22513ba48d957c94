namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtGrupoContribuyente : ewtxtcodlabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="txtGrupoContribuyente"/> class.
        /// </summary>
        public txtGrupoContribuyente()
        {
        }

        /// <summary>
        /// Taxpayer groups live in the COMUNES database, shared rather than per company.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            // Empty values are accepted, so the group is optional.
            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            // Two-character codes padded with spaces, e.g. "A" becomes " A".
            _Relleno = ' ';
            _Len = 2;
            _Clave = "CODIGO";
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "G_CONTRI";
            _Nombre = "NOMBRE";
            _Concepto = "NOMBRE";
            _Mante = "G_CONTRI";
            _Mostrar_Mante = true;
            _Imagen = "";
            _Mensaje_No_Existe = "El código de grupo de contribuyentes no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";

            _Browser_Campos = "CODIGO,NOMBRE";

            _Browser_Condicion = "";

            _Browser_Tabla = "G_CONTRI";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de grupos de contribuyentes";

            _TooltipBrowser = "Consultar grupos de contribuyentes";
            _TooltipMante = "Mantenimiento de grupos de contribuyentes";
        }
    }
}
