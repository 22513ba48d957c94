namespace CallaBex.SII.Interfaces.Entities
{
    using System.Runtime.InteropServices;
    /// <summary>
    ///  Este tipo recoge los datos relativos a quién y cuándo presenta el SII.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDatosPresentacion
    {
        ///<summary>
        /// Este tipo representa un campo de 9 caracteres para recoger el NIF.\n 
        ///Los formatos admitidos son:\n 
        ///- Nacionales tipo 1: 99999999R \n 
        ///- Nacionales tipo 2: Y9999999R\n 
        ///Si no se está autorizado exactamente para actuar
        /// en nombre del presentador, el servicio devolverá en la respuesta el mensaje de error correspondiente.
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string NIFPresentador {  get;set;}
    ///<summary>
    /// Estampación del instante de la presentación, generado a partir de la fecha del sistema en UTC en formato ISO 8601: YYYY-MM-DDThh:mm:ssZ
    ///</summary>
    ///<minOccurs>1</minOccurs>
    ///<maxOccurs>1</maxOccurs>
    string TimestampPresentacion {  get;set;}
    ///<summary>
    /// Siendo la <<fecha y hora de presentación>> la contenida en TimestampPresentacion se determina: 
    /// A F A <<fecha y hora de presentación>> <<número de envío>> / <<NIF presentador>> Ej: AFA2012-10-10T11:32:56.000Z12345/123456789Z 
    /// Formato de salida: xs:string de 46 caracteres, no admite el carácter /
    ///</summary>
    ///<minOccurs>1</minOccurs>
    ///<maxOccurs>1</maxOccurs>
    string CSV {  get;set;}
}
}
