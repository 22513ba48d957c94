/*
 * Holds a batch of goods removals under one header. Removals come either as a full array set on
 * BienesBaja or one at a time through AdBienesBaja, which fills a list created on demand. Reading
 * BienesBaja returns the array if present, otherwise a copy of a non-empty list, otherwise null.
 * Dispose disposes every item in both stores and then drops the stores and the header.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using System;
    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A6D1D9A9-E7DA-49E1-812E-380707A57486")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.Bienes_BajaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IBienes_BajaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Bienes_BajaCom : IBienes_BajaCom
    {
        #region Private Members
        /// <summary>
        /// AdBienesBaja allocates this list on its first call; until then it is null.
        /// </summary>
        private List<IBienBajaCom> _bienesBajaList = null;
        private IBienBajaCom[] _bienesBajaField;
        #endregion

        #region Public Methods
        public ICabeceraCom Cabecera { get; set;}
        public IBienBajaCom[] BienesBaja
        {
            get
            {
                if (this._bienesBajaField != null)
                    return this._bienesBajaField;
                else
                {
                    // The copy is rebuilt on each read, so edits to a returned array never change
                    // the list.
                    if (this._bienesBajaList != null && this._bienesBajaList.Count > 0)
                        return this._bienesBajaList.ToArray();
                    else
                        return this._bienesBajaField;
                }
            }
            set { this._bienesBajaField = value; }
        }

         /// <summary>
         /// Appends to the list, which is hidden from BienesBaja while an array is assigned there.
         /// </summary>
         public void AdBienesBaja(IBienBajaCom PagosCom)
        {
            try
            {
                if (this._bienesBajaList == null)
                    this._bienesBajaList = new List<IBienBajaCom>();

                if (this._bienesBajaList != null)
                    this._bienesBajaList.Add(PagosCom);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Bien a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (this._bienesBajaList != null)
                {
                    // Each BienBajaCom.Dispose releases its Renta and IVA references. An item held
                    // in both stores is disposed twice, with no further effect the second time.
                    foreach (IBienBajaCom poDesglosePagoCom in this._bienesBajaList)
                        poDesglosePagoCom.Dispose();

                    this._bienesBajaList.Clear();
                    this._bienesBajaList = null;
                }
                if (this._bienesBajaField != null)
                {
                    foreach (IBienBajaCom poBienBajaCom in this._bienesBajaField)
                        poBienBajaCom.Dispose();

                    this._bienesBajaField = null;
                }

                // Exceptions anywhere in this block are swallowed, so Dispose does not throw.
                if (this.Cabecera != null)
                    this.Cabecera = null;
            }
            catch(Exception) { }
        }
    #endregion
    }
}
