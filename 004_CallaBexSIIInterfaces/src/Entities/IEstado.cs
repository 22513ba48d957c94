namespace CallaBex.SII.Interfaces.Entities
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Interfaces.Enum;


    /// <summary>
    /// Per-record outcome: a required state plus an optional code and description when the record
    /// has an error.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEstado
    {
        ///<summary>
        /// Este tipo representa un campo en el que se reflejará el estado al presentar la factura.\n 
        /// Un texto que puede contener estos valores, siendo los demás inválidos:
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        EstadoRegistroSIIType EstadoRegistro {  get;set;}
        ///<summary>
        /// Este tipo representa un campo de 4 dígitos en el que se reflejará el código de error al 
        /// presentar la factura. Formato de salida de código de error: xs:integer, 4 dígitos.
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        [XmlElement(DataType = "integer")]
        string CodigoErrorRegistro {  get;set;}
        ///<summary>
        /// Este tipo representa un campo de texto en el que se reflejará la descripción del error al 
        /// presentar la factura, por ejemplo 'CUENTA-PAÍS destino incorrecto en comunitaria de entrega'
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string DescripcionErrorRegistro {  get;set;}
    }
}
