namespace CallaBex.SII.Interfaces.Entities
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Enum;
    
    /// <summary>
    /// Interfaz para el periodo impositivo
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPeriodoImpositivo
    {
        ///<summary>
        /// Este tipo representa un campo de 4 dígitos: opcionalmente se permite que este campo lleve dos dígitos decimales.
        ///Si el campo está informado, el servicio comprobará que es un valor numérico correcto. 
        /// La ausencia de este campo provocará que se entienda como período vigente el correspondiente a la fecha actual. 
        /// - En caso de envío trimestral podrá tener dos decimales: 0.1, 0.2, 0.3, 0.4. \n
        ///La ausencia de este campo provocará que se entienda como período vigente el correspondiente a la fecha actual.
        ///</summary>
        string Ejercicio {  get;set;}
        ///<summary>
        /// El campo tendrá una longitud de 2 caracteres. En este campo se informará el mes o trimestre correspondiente:
        /// "01","02","03","04","05","06","07","08","09","10",
        /// "11","12","1T","2T","3T","4T"
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        TipoPeriodoType Periodo {  get;set;}
    }
}
