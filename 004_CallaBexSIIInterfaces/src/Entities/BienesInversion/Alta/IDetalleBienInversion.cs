namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Alta
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Detail of one investment good. Every value is text, so callers format dates as YYYY-MM-DD
    /// and write percentages as numbers. Per the summaries below, ProrrataAnualDefinitiva is
    /// applied to the total VAT supported: 80 on 1000 of VAT gives 800 deductible.
    /// IdentificacionEntrega lists delivery notes separated by commas, such as "A12,A13".
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDetalleBienInversion
    {
        #region BienInversion

        ///<summary>
        /// Este campo representa la identificación del bien de inversión, número de serie, referencia, matrícula, bastidor, etc.
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string IdentificacionBien {  get;set;}
        ///<summary>
        /// Este campo representa la fecha en la que se inicia la utilización del bien de inversión, formato ISO 8601 (YYYY-MM-DD).
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string FechaInicioUtilizacion {  get;set;}
        ///<summary>
        /// Este campo representa el porcentaje de atribución definitiva del período 
        /// actual que se aplica sobre el IVA total soportado en los bienes, para obtener el IVA 
        /// deducible.
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string ProrrataAnualDefinitiva {  get;set;}
        ///<summary>
        /// Este campo representa la Cuota IVA soportado en la factura a regularizar.
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string RegularizacionAnualDeduccion {  get;set;}
        ///<summary>
        /// Este campo representa la identificación de los documentos que comprueban la 
        /// entrega del bien, normalmente el albarán. Se consignan de forma sintética separando los
        /// números de albarán con una ‘,’. Se especifican también las referencias de factura y registro si
        /// no coinciden con los indicados en los campos IDFactura y IDRegistroSII
        ///</summary>
        ///<minOccurs>1</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string IdentificacionEntrega {  get;set;}
        ///<summary>
        /// Este campo representa las Cuotas de IVA soportado deducido en las declaraciones ya 
        /// efectuadas
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string RegularizacionDeduccionEfectuada {  get;set;}
        ///<summary>
        /// Este campo representa la referencia externa que la identifica de forma
        /// inequívoca en la contabilidad de la empresa.
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string RefExterna {  get;set;}
        ///<summary>
        /// Interfaz para la EntidadSucedida
        ///</summary>
        [ComVisible(false)]
        bool EntidadSucedidaInstantiated { get; set; }
        /// <summary>
        /// Optional predecessor entity, paired with EntidadSucedidaInstantiated, which is hidden
        /// from COM.
        /// </summary>
        IPersonaFisicaJuridica EntidadSucedida {  get;set;}
        ///<summary>
        /// Este campo representa el número de registro interno asignado a esta facturación
        ///</summary>
        ///<minOccurs>0</minOccurs>
        ///<maxOccurs>1</maxOccurs>
        string NumRegistroAcuerdoFacturacion {  get;set;}
        #endregion

    }
}
