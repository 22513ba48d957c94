/*
 * Holds the type-specific data of a good as exactly one object in a single field. Item exposes
 * that object untyped. Inmueble, Otro, Telefono and Vehiculo are typed views of the same field:
 * setting any of them replaces whatever was stored, and reading one casts the stored object to
 * that type.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using System;

    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("7A9392D2-4FE5-4F9F-B83A-99E0127FF268")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DatosTipoBienCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IDatosTipoBienCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DatosTipoBienCom : IDatosTipoBienCom
    {
        #region Private Members
        /// <summary>
        /// The four typed properties and Item all read and write this single field.
        /// </summary>
        private object _itemField;
        #endregion

        #region Public Methods
            public object Item { get{ return this._itemField; } set { this._itemField = value; } }
            /// <summary>
            /// Each typed getter throws InvalidCastException when the field holds another type, for
            /// example reading Inmueble after Vehiculo was set. An empty field reads as null from
            /// every view.
            /// </summary>
            public ITipoBienInmuebleCom Inmueble { get { return (ITipoBienInmuebleCom)this._itemField; } set { this._itemField = value; } }
            public ITipoBienOtroCom Otro { get { return (ITipoBienOtroCom)this._itemField; } set { this._itemField = value; } }
            public ITipoBienTelefonoCom Telefono { get { return (ITipoBienTelefonoCom)this._itemField; } set { this._itemField = value; } }
            public ITipoBienVehiculoCom Vehiculo { get { return (ITipoBienVehiculoCom)this._itemField; } set { this._itemField = value; } }
            /// <summary>
            /// Nulls the field without disposing the stored detail object.
            /// </summary>
            public void Dispose()
            {
                try
                {                    
                    if (this._itemField != null)
                        this._itemField = null;
                }
                catch(Exception) { }
            }
        #endregion
    }
}
