/*
 * Holds three string amounts with plain get and set and no link between them. Values pass through
 * unconverted and read null until assigned.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using System;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class NoSujeta : INoSujeta
    {        
        /// <summary>
        /// Digits and underscores in the property names are part of the declared names and carry
        /// into any XML element names derived from them.
        /// </summary>
        private string _importePorArticulos7_14_OtrosField;        
        private string _importePorArticulos9_Otros;        
        private string _importeTAIReglasLocalizacionField;

        public string ImportePorArticulos7_14_Otros
        {
            get
            {
                return this._importePorArticulos7_14_OtrosField;
            }
            set
            {
                this._importePorArticulos7_14_OtrosField = value;
            }
        }

        public string ImportePorArticulos9_Otros
        {
            get
            {
                return this._importePorArticulos9_Otros;
            }
            set
            {
                this._importePorArticulos9_Otros = value;
            }
        }

        public string ImporteTAIReglasLocalizacion
        {
            get
            {
                return this._importeTAIReglasLocalizacionField;
            }
            set
            {
                this._importeTAIReglasLocalizacionField = value;
            }
        }
    }
}
