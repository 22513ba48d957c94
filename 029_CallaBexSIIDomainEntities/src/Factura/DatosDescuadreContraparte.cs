/*
 * Holds five amount-like values, ImporteTotal and four Sum… figures, as plain strings. Nothing
 * parses, formats or validates them. Each property reads or writes its own backing field and
 * nothing else, so the values never affect one another.
 */
using CallaBex.SII.Interfaces.Entities.Factura;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura
{
    /// <summary>
    /// Corresponds to the XML Schema Complex Type DescuadreContraparte
    /// </summary>


    public class DatosDescuadreContraparte : IDatosDescuadreContraparte
    {
        /// <remarks/>
        private string importeTotalField;

        /// <remarks/>
        private string sumBaseImponibleField;

        /// <remarks/>
        private string sumBaseImponibleISPField;

        /// <remarks/>
        private string sumCuotaField;

        /// <remarks/>
        private string sumCuotaRecargoEquivalenciaField;

        /// <remarks/>
        public string SumBaseImponibleISP
        {
            get
            {
                // Returns null until a value is assigned, because the string field has no
                // initializer.
                return this.sumBaseImponibleISPField;
            }
            set
            {
                // Stored exactly as given: null or an empty string is kept as is, and nothing
                // checks that the text is a number, so whoever sets it must supply it in its final
                // form.
                this.sumBaseImponibleISPField = value;
            }
        }

        /// <remarks/>
        public string SumBaseImponible
        {
            get
            {
                return this.sumBaseImponibleField;
            }
            set
            {
                this.sumBaseImponibleField = value;
            }
        }

        /// <remarks/>
        public string SumCuota
        {
            get
            {
                return this.sumCuotaField;
            }
            set
            {
                this.sumCuotaField = value;
            }
        }

        /// <remarks/>
        public string SumCuotaRecargoEquivalencia
        {
            get
            {
                return this.sumCuotaRecargoEquivalenciaField;
            }
            set
            {
                this.sumCuotaRecargoEquivalenciaField = value;
            }
        }

        /// <remarks/>
        public string ImporteTotal
        {
            get
            {
                return this.importeTotalField;
            }
            set
            {
                // Nothing here computes ImporteTotal from the Sum… properties or compares it with
                // them, so a total that does not match their sum is accepted unchanged.
                this.importeTotalField = value;
            }
        }
    }
}
