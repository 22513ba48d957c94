/*
 * Holds a list of SujetaExenta entries and one SujetaNoExenta part, each in an ObjectContainer.
 * Exenta is a single-item view onto entry 0 of that list: its getter adds a fresh entry when the
 * list is empty, and its setter appends or replaces entry 0. Exenta and ExentaList therefore share
 * state.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using System;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
    [Serializable()]
    public class Sujeta: ISujeta
    {
        private readonly ObjectContainer<ISujetaExentaList, SujetaExentaList> _exentaList = new ObjectContainer<ISujetaExentaList, SujetaExentaList>();

        private readonly ObjectContainer<ISujetaNoExenta, SujetaNoExenta> _noExentaField = new ObjectContainer<ISujetaNoExenta, SujetaNoExenta>();

         public bool ExentaInstantiated { get; set; }
		
		public ISujetaExenta Exenta {
			get
            {
                // For example, on a new object the list is empty, so the first read adds one entry
                // made by Create and returns it. Later reads return that same entry 0.
                if (this._exentaList.Instance.Count == 0)
                {
                    ExentaListInstantiated = true;
                    this._exentaList.Instance.Add(this._exentaList.Instance.Create());
                }
                ExentaInstantiated = true;
                return this._exentaList.Instance.Get(0);
            }
			set
            {
                // The setter never touches ExentaInstantiated. When entries already exist it
                // overwrites only entry 0, so entries 1 and 2 of a three-entry list stay as they
                // were.
                if (this._exentaList.Instance.Count == 0)
                {
                    ExentaListInstantiated = true;
                    this._exentaList.Instance.Add(value);
                }
                else
                {
                    this._exentaList.Instance.ReplaceItem(0, value);
                }      
            }
		}

        public bool ExentaListInstantiated { get; set; }
        public ISujetaExentaList ExentaList
        {
            get
            {
                ExentaListInstantiated = true;
                return this._exentaList.Instance;
            }
            set
            {
                // Replacing the list also changes what Exenta reads and writes, because Exenta
                // always works on entry 0 of this container's list.
                this._exentaList.Instance = value;
                if (this._exentaList.Instance == null) ExentaListInstantiated = false;
            }
        }

		public bool NoExentaInstantiated { get; set; }
		
		public Interfaces.Entities.Factura.FacturasEmitidas.ISujetaNoExenta NoExenta {
			get
            {
                NoExentaInstantiated = true;
                return this._noExentaField.Instance;
            }
			set
            {
                this._noExentaField.Instance = value;
                if (this._noExentaField.Instance == null) NoExentaInstantiated = false;
            }
		}
    }
}
