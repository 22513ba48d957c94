/*
 * Carries four amounts as strings, each with a plain get and set, plus a list type whose interface
 * calls forward to ListBase. No parsing, rounding or validation happens here, so the text of each
 * amount is exactly what the caller assigned.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    
    [Serializable()]
    
    public class DesgloseRectificacion : IDesgloseRectificacion
    {
        
        /// <summary>
        /// All four fields start as null and stay null until set, so an amount that was never
        /// assigned can be told apart from an empty string.
        /// </summary>
        private string _baseRectificadaField;
        
        private string _cuotaRecargoRectificadoField;
        
        private string _cuotaRectificadaField;
        
        private string _cargaImpositivaImplicitaRectificadaField;  

		
        public string BaseRectificada
        {
            get
            {
                return this._baseRectificadaField;
            }
            set
            {
                this._baseRectificadaField = value;
            }
        }
        
        public string CuotaRectificada
        {
            get
            {
                return this._cuotaRectificadaField;
            }
            set
            {
                this._cuotaRectificadaField = value;
            }
        }
        
        public string CuotaRecargoRectificado
        {
            get
            {
                return this._cuotaRecargoRectificadoField;
            }
            set
            {
                this._cuotaRecargoRectificadoField = value;
            }
        }

        public string CargaImpositivaImplicitaRectificada
        {
            get
            {
                return this._cargaImpositivaImplicitaRectificadaField;
            }
            set
            {
                this._cargaImpositivaImplicitaRectificadaField = value;
            }
        }
        
        
    }

    /// <summary>
    /// Pairs the interface type with the concrete DesgloseRectificacion for ListBase. Both
    /// constructors hand straight to ListBase, so whatever it does with an empty or given list
    /// applies here.
    /// </summary>
    public class DesgloseRectificacionList : Domain.Entities.COM.ListBase<IDesgloseRectificacion, DesgloseRectificacion>, IDesgloseRectificacionList
    {
        public DesgloseRectificacionList() : base() { }
        public DesgloseRectificacionList(System.Collections.Generic.List<IDesgloseRectificacion> list) : base(list) { }

        /// <summary>
        /// Declared explicitly, so callers holding IDesgloseRectificacionList reach ListBase's
        /// ToList, ToArray and ToObject. These members don't appear on the class's own public
        /// surface.
        /// </summary>
        System.Collections.Generic.IList<IDesgloseRectificacion> IDesgloseRectificacionList.ToList()
        {
            return base.ToList();
        }

        IDesgloseRectificacion[] IDesgloseRectificacionList.ToArray()
        {
            return base.ToArray();
        }

        void IDesgloseRectificacionList.ToObject(System.Collections.Generic.IList<IDesgloseRectificacion> list)
        {
            base.ToObject(list);
        }
    }
}
