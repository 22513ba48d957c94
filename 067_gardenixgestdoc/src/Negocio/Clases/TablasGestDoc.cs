// Written from their callers (Documento.cs, gestdocConfig.cs, frmPropDocumento.cs,
// frmFiltroPropiedades.cs, gridPropiedades.cs): the tables the documents read through
// fcTabla(), the encryption level of the configuration and the data types of a property.
using brinoria.db;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>Tablas de la base de datos GESTDOC.</summary>
    public enum eTablaGestDoc
    {
        CARP_USER,
        DOCUMENT_C,
        DOCUMENT_D,
        DOC_ENLACE,
        DOC_PROP,
        DOC_TAGS,
        DOC_USER,
        ENLACES,
        PROPIEDAD,
        TAGS
    }

    /// <summary>Tablas de la base de datos COMUNES.</summary>
    public enum eTablaCOMUNES
    {
        USUARIOS
    }

    public static class TablasGestDoc
    {
        /// <summary>Nombre completo de la tabla, como DB.SQLDatabase("GESTDOC", tabla).</summary>
        public static string fcTabla(this eTablaGestDoc teTabla)
        {
            return DB.SQLDatabase("GESTDOC", teTabla.ToString());
        }

        public static string fcTabla(this eTablaCOMUNES teTabla)
        {
            return DB.SQLDatabase("COMUNES", teTabla.ToString());
        }
    }

    /// <summary>Nivel de encriptación de la configuración (tipoenc).</summary>
    public enum eNivelEncrypt
    {
        Ninguno = 0,
        Documention = 1
    }

    /// <summary>
    /// Tipo de dato de una propiedad: los códigos 1 a 5 de la tabla de tipos de frmMantePropiedad.
    /// </summary>
    public enum eTipoPropiedad
    {
        Caracter = 1,
        Numerico = 2,
        Fecha = 3,
        Checkbox = 4,
        Lista = 5,
        // Names of another version that gridPropiedades uses.
        Numeric = Numerico,
        Date = Fecha,
        CheckBox = Checkbox,
        List = Lista
    }
}
