/*
 * Describes one tax breakdown line for COM clients: tax, regime key, rate, base, quotas and
 * surcharge, plus one choice between an operation qualification and an exemption. That choice
 * lives in a single object field, read and written by Item and by two typed enum views, so setting
 * one view replaces the other. Enum values that may be absent each have a bool flag, because an
 * enum property always holds some value.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("8936B6D2-8DF1-4D97-A2A4-19EC1C2FE27E")]
    [ProgId("CallaBex_Verifactu_V1_0.DetalleCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleCom))]
    [ComVisible(true)]
    public class DetalleCom: IDetalleCom
    {
        // Campos privados
        private object itemField;
        public ImpuestoEnum Impuesto { get; set; }
        public bool ImpuestoSpecified { get; set; }
        public IdOperacionesTrascendenciaTributariaEnum ClaveRegimen { get; set; }
        public bool ClaveRegimenSpecified { get; set; }
        /// <summary>
        /// For XmlSerializer these attributes pick the element name from the runtime type of Item:
        /// a boxed CalificacionOperacionEnum is written as CalificacionOperacion, and a boxed
        /// OperacionExentaEnum as OperacionExenta.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CalificacionOperacion", typeof(CalificacionOperacionEnum))]
        [System.Xml.Serialization.XmlElementAttribute("OperacionExenta", typeof(OperacionExentaEnum))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
        public CalificacionOperacionEnum Item_CalificacionOperacion
        {
            get
            {
                // Unboxes the shared field. If nothing has been stored, the field is null and the
                // cast throws NullReferenceException, so check Item before reading either typed
                // view.
                return (CalificacionOperacionEnum)this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
        public OperacionExentaEnum Item_OperacionExenta
        {
            get
            {
                return (OperacionExentaEnum)this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
        /// <summary>
        /// Rates and amounts are strings, passed through without parsing.
        /// </summary>
        public string TipoImpositivo { get; set; }
        public string BaseImponibleOimporteNoSujeto { get; set; }
        public string BaseImponibleACoste { get; set; }
        public string CuotaRepercutida { get; set; }
        public string TipoRecargoEquivalencia { get; set; }
        public string CuotaRecargoEquivalencia { get; set; }

    }
}
