namespace CallaBex.SII.Interfaces.Entities
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Optional date range for filtering queries by presentation date.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRangoFechaPresentacionType
    {
        ///<summary>
        /// Este campo representa la fecha más antigua de las presentaciones por las que se quiere consultar, en formato ISO 8601:YYYY-MM-DD
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string Desde {  get;set;}
        /// <summary>
        /// Latest presentation date of the range; keep it in the YYYY-MM-DD form used by Desde.
        /// </summary>
        string Hasta {  get;set;}
    }
}
