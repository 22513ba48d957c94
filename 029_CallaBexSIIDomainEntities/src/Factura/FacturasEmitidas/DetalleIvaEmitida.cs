/*
 * Extends the DetalleIVA record with one more string amount and wraps it in a typed list that
 * forwards each interface call to ListBase.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    
    [Serializable()]
    
    public class DetalleIvaEmitida : DetalleIVA, IDetalleIvaEmitida
    {
        
        /// <summary>
        /// This is the only field added on top of DetalleIVA. It is stored as text with no
        /// conversion and reads null until assigned.
        /// </summary>
        private string _cuotaRepercutidaField;

        
        public string CuotaRepercutida
        {
            get
            {
                return this._cuotaRepercutidaField;
            }
            set
            {
                this._cuotaRepercutidaField = value;
            }
        }
    }

    public class DetalleIvaEmitidaList : Domain.Entities.COM.ListBase<IDetalleIvaEmitida, DetalleIvaEmitida>, IDetalleIvaEmitidaList
    {
        public DetalleIvaEmitidaList() : base() { }

        public DetalleIvaEmitidaList(System.Collections.Generic.List<IDetalleIvaEmitida> list) : base(list) { }

        /// <summary>
        /// Each explicit interface member just calls the matching ListBase method, so behaviour on
        /// empty or null input is ListBase's.
        /// </summary>
        System.Collections.Generic.IList<IDetalleIvaEmitida> IDetalleIvaEmitidaList.ToList()
        {
            return base.ToList();
        }

        IDetalleIvaEmitida[] IDetalleIvaEmitidaList.ToArray()
        {
            return base.ToArray();
        }

        void IDetalleIvaEmitidaList.ToObject(System.Collections.Generic.IList<IDetalleIvaEmitida> list)
        {
            base.ToObject(list);
        }
    }
}
