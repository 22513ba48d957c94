// Written from its callers (_ExtensionDocumento, ExtensionEW and the add-ons' extensions): no
// file held it.
namespace brinoria.ewbase
{
    /// <summary>
    /// One property of a document extension: the property of the extension object, the table
    /// field it is stored in and, when it is shown in the lines grid, its column.
    /// </summary>
    public class DefPropiedad
    {
        public string _DataPropertyName { get; set; }

        /// <summary>
        /// Table field of the property; a property without one is neither loaded nor saved.
        /// </summary>
        public string _CampoTabla { get; set; }

        /// <summary>
        /// Whether the value is written when the extension is saved.
        /// </summary>
        public bool _Updatable { get; set; } = true;

        /// <summary>
        /// Whether the value is carried to the extension of the document it is passed on to.
        /// </summary>
        public bool _Traspasable { get; set; }

        /// <summary>
        /// Column of the lines grid; null when the property has none.
        /// </summary>
        public DefColumna _ColumnaGrid { get; set; }

        // Checks made on a value typed in the column, as ewCampoTRel has them for the columns of
        // the maintenance grids.
        public bool _PermiteDuplicados { get; set; } = true;
        public string _Error_Duplicados { get; set; } = "";
        public bool _ExpandirPunto { get; set; }

        /// <summary>
        /// Lookup of the value: table (and database) where _Validar_Dato_Clave must hold it; the
        /// fields read, and the properties (comma separated, in the same order) they are copied
        /// to.
        /// </summary>
        public string _Validar_Dato_BaseDatos { get; set; } = "";
        public string _Validar_Dato_Tabla { get; set; } = "";
        public string _Validar_Dato_Clave { get; set; } = "";
        public string _Validar_Dato_Campos { get; set; } = "";
        public string _Validar_Dato_Columna_Asignar { get; set; } = "";
        public string _Error_Validar_Dato { get; set; } = "";

        /// <summary>
        /// Whether the lookup also runs while the document loads.
        /// </summary>
        public bool _Validar_Asignar_Cargando { get; set; }

        public DefPropiedad(string tcDataPropertyName, string tcCampoTabla = "", bool tlTraspasable = false)
        {
            _DataPropertyName = tcDataPropertyName;
            _CampoTabla = tcCampoTabla;
            _Traspasable = tlTraspasable;
        }
    }
}
