namespace CallaBex.SII.Interfaces.Entities
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Error code and text for a rejected record; both are optional, so either may be absent.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IError
    {
        ///<summary>
        ///Este tipo representa un campo de 4 dígitos en el que se reflejará el código de error al 
        ///presentar la factura.\n 
        ///Formato de salida de código de error: xs:integer, 4 dígitos.
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        [XmlElement(DataType = "integer")]
        string CodigoError { get; set; }
        ///<summary>
        /// Este tipo representa un campo de texto en el que se reflejará la descripción del error al 
        /// presentar la factura, por ejemplo 'IVA no sujeto MAL informado: en Recibidas, solamente podrá ser 'N', 'D' o 'I.E.NS..''
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string DescripcionError { get; set; }
    }
}
