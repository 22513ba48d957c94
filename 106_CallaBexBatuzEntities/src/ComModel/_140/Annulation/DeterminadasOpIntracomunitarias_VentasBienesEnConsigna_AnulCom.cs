/*
 * Stores Cabecera with VentasEnConsigna annulment entries for COM callers, accepting them as an
 * assigned array or through repeated AddVentasEnConsigna calls. The getter returns the assigned
 * array if present and otherwise a copy of the added list. Dispose disposes what both stores hold
 * before nulling them and Cabecera.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("22FA0731-DC1E-4A86-BF54-C179FDF87449"), ProgId("CallaBex_Batuz_140_Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom"), ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)), ComVisible(true)]
    public class DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom : IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionVentaEnConsignaCom[] VentasEnConsigna
        {
            get
            {
                // For example, after two AddVentasEnConsigna calls and then assigning a
                // one-element array, this returns the one-element array, and the two added entries
                // are not seen.
                if (this._ventasEnConsignaField != null)
                {
                    return this._ventasEnConsignaField;
                }
                if ((this._ventasEnConsignaList != null) && (this._ventasEnConsignaList.Count > 0))
                {
                    // A new array is built on each read, so callers that edit it leave the stored
                    // list unchanged.
                    return this._ventasEnConsignaList.ToArray();
                }
                // Null here means no array was assigned and nothing was added.
                return this._ventasEnConsignaField;
            }
            set
            {
                this._ventasEnConsignaField = value;
            }
        }

        public void AddVentasEnConsigna(IAnulacionVentaEnConsignaCom VentasEnConsignaCom)
        {
            try
            {
                if (this._ventasEnConsignaList == null)
                {
                    // Lazy creation keeps the list null until the first add, so Dispose can skip
                    // it entirely.
                    this._ventasEnConsignaList = new List<IAnulacionVentaEnConsignaCom>();
                }
                if (this._ventasEnConsignaList != null)
                {
                    this._ventasEnConsignaList.Add(VentasEnConsignaCom);
                }
            }
            catch (Exception exception)
            {
                // Any failure while adding surfaces as a plain Exception with the inner message
                // appended.
                throw new Exception("Error al añadir un VentasEnConsigna a la lista. " + exception.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                IAnulacionVentaEnConsignaCom[] ventasEnConsignaField;
                // Both stores are cleaned, list first and then array, inside one try whose empty
                // catch keeps exceptions from entries from reaching the caller.
                if (this._ventasEnConsignaList != null)
                {
                    using (List<IAnulacionVentaEnConsignaCom>.Enumerator enumerator = this._ventasEnConsignaList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.Dispose();
                        }
                    }
                    this._ventasEnConsignaList.Clear();
                    this._ventasEnConsignaList = null;
                }
                if (this._ventasEnConsignaField != null)
                {
                    ventasEnConsignaField = this._ventasEnConsignaField;
                    for (int i = 0; i < ventasEnConsignaField.Length; i++)
                    {
                        ventasEnConsignaField[i].Dispose();
                    }
                    this._ventasEnConsignaField = null;
                }
                if (this.Cabecera != null)
                {
                    // Cabecera is only dereferenced, not disposed.
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Written by the property setter only.
        /// </summary>
        private IAnulacionVentaEnConsignaCom[] _ventasEnConsignaField;
        private List<IAnulacionVentaEnConsignaCom> _ventasEnConsignaList;
    }
}
