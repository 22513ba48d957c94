namespace CallaBex.SII.Interfaces.Entities
{
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Este tipo representa el registro principal del libro de IVA.\n 
    /// Recoge el bloque de datos obligatorios  correspondientes a cualquier registro del IVA (emitido o recibido), 
    /// así como los posibles campos opcionales.
    /// </summary>
    public interface IRegistroSii
    {
        /// <summary>
        /// The Instantiated flags in these entities are hidden from COM and sit beside the property
        /// they name.
        /// </summary>
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        /// <summary>
        /// If its Ejercicio is absent, the service takes the period of the current date.
        /// </summary>
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
    }
}
