using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Original invoice being corrected. The amounts are decimal?, so a 0 amount is still emitted
    /// while a null one is not.
    /// </summary>
    [DataContract]
    public class CorrectedTransactionEntry
    {
        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Fecha de la operación original a corregir FECHA (2-9)
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public DateTime? CorrectedTransactionDate { get; set; }

        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Número de factura de la op. orig. a corregir LC
        /// </summary>
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string CorrectedTransactionID { get; set; }

        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Base imponible de la operación original a corregir IMPORTE
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public decimal? CorrectedTransactionNetAmount { get; set; }

        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Cuota de la operación original a corregir IMPORTE
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public decimal? CorrectedTransactionTaxAmount { get; set; }

        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Importe total de otros impuestos de la operación original a corregir IMPORTE
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public decimal? TotalOtherTaxAmount { get; set; }

        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Cuota de Recargo de Equivalencia de la operación original a corregir IMPORTE
        /// </summary>
        [DataMember(Order = 60, EmitDefaultValue = false)]
        public decimal? CorrectedTransactionSurTax { get; set; }

        /// <summary>
        /// Valores específicos IVA operaciones interior y ex. Periodo en el que se presentó la operación original a corregir LC
        /// </summary>
        [DataMember(Order = 70, EmitDefaultValue = false)]
        public string SubmittedPeriod { get; set; }

        /// <summary>
        /// Only the date differs between the two constructors. PrivateConstructor resets the
        /// remaining members for both.
        /// </summary>
        public CorrectedTransactionEntry()
        {
            this.CorrectedTransactionDate = null;
            this.PrivateConstructor();
        }

        /// <summary>
        /// Sets the original operation date and leaves every other member null.
        /// </summary>
        public CorrectedTransactionEntry(DateTime dt)
        {
            this.CorrectedTransactionDate = dt;
            this.PrivateConstructor();
        }

        /// <summary>
        /// Shared reset that both constructors call. A member added to this class needs resetting
        /// here to start unset.
        /// </summary>
        private void PrivateConstructor()
        {
            this.CorrectedTransactionID = null;
            this.CorrectedTransactionNetAmount = null;
            this.CorrectedTransactionTaxAmount =null;
            this.TotalOtherTaxAmount = null;
            this.CorrectedTransactionSurTax = null;
            this.SubmittedPeriod = null;
        }
    }
}
