/*
 * Holds one enum with its Specified partner and one string amount, plus a list type that forwards
 * its interface calls to ListBase. Sujeta uses the list's entry 0 as its Exenta value.
 */
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class SujetaExenta : ISujetaExenta
	{
        private string _baseImponibleField;
		
		private CallaBex.SII.Interfaces.Enum.CausaExencionType _causaExencionField;
		
		/// <summary>
		/// XmlSerializer writes CausaExencion only while this is true. The CausaExencion setter
		/// does not set it, so both must be assigned for the value to appear.
		/// </summary>
		private bool _causaExencionFieldSpecified;

        public CallaBex.SII.Interfaces.Enum.CausaExencionType CausaExencion {
				get {
					return this._causaExencionField;
				}
				set {
					this._causaExencionField = value;
				}
			}
			
			[XmlIgnore()]
			public bool CausaExencionSpecified {
				get {
					return this._causaExencionFieldSpecified;
				}
				set {
					this._causaExencionFieldSpecified = value;
				}
			}
			
        public string BaseImponible {
			get {
				return this._baseImponibleField;
			}
			set {
				this._baseImponibleField = value;
			}
		}        
	}

    /// <summary>
    /// Sujeta fills this list through Count, Add, Create, Get and ReplaceItem, all of which come
    /// from ListBase.
    /// </summary>
    public class SujetaExentaList : Domain.Entities.COM.ListBase<ISujetaExenta, SujetaExenta>, ISujetaExentaList
    {
        public SujetaExentaList() : base() { }

        public SujetaExentaList(System.Collections.Generic.List<ISujetaExenta> list) : base(list) { }

        /// <summary>
        /// Each explicit interface member forwards to ListBase unchanged.
        /// </summary>
        System.Collections.Generic.IList<ISujetaExenta> ISujetaExentaList.ToList()
        {
            return base.ToList();
        }

        ISujetaExenta[] ISujetaExentaList.ToArray()
        {
            return base.ToArray();
        }

        void ISujetaExentaList.ToObject(System.Collections.Generic.IList<ISujetaExenta> list)
        {
            base.ToObject(list);
        }
    }
}
