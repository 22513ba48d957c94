namespace CallaBex.SII.Interfaces.Entities
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using Factura;

    /// <summary>
    /// Identifies a party by NIF or by IDOtro, with the name in NombreRazon.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPersonaFisicaJuridica
    {
        object Item { get; set; }
        ///<summary>
        /// Este campo representa el nombre y apellidos o razón social asociado al NIF informado
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string NombreRazon {  get;set;}
        ///<summary>
        /// Este campo representa el NIF asociado a la Entidad que está en el censo definida en TIPO_NIF. 
        ///El tipo de NIF será el correspondiente a la identificación del emisor de la factura o bien la del cliente o destinatario de la operación. 
        ///Si TIPO_NIF es distinto de 02, 
        ///entonces NIF es requerido obligatorio y se validará usando el valor informado, la validación del NIF debe emitir la excepción correspondiente si no pasa la validación
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        [ComVisible(false)]
        bool NIFInstantiated { get; set; }
        /// <summary>
        /// Carries no rules of its own here; the NIF rules above refer to NIF below.
        /// </summary>
        string NIFRepresentante {  get;set;}

        ///<summary>
        /// Interfaz para IDOtro
        ///</summary>
        [ComVisible(false)]
        bool IDOtroInstantiated { get; set; }
        /// <summary>
        /// Alternative to NIF, with its own Instantiated flag hidden from COM.
        /// </summary>
        IIDOtro IDOtro {  get;set;}
        /// <summary>
        /// The summary above NIFInstantiated applies here: unless TIPO_NIF is 02 this NIF is
        /// required and validated.
        /// </summary>
        string NIF { get; set; }
    }
}
