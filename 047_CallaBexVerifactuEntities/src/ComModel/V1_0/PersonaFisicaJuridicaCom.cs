/*
 * Identifies a natural or legal person for COM clients by name, representative NIF, and one
 * identifier that is either a NIF string or an IDOtro structure. Both identifier forms share one
 * object field, read and written by Item and by the typed views Item_NIF and Item_IDOtro, so
 * setting one replaces the other. Dispose only drops that shared reference.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("6F99C6B8-502D-4EE6-8704-EFE9528C2B67")]
    [ProgId("CallaBex_Verifactu_V1_0.PersonaFisicaJuridicaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPersonaFisicaJuridicaCom))]
    [ComVisible(true)]
    public class PersonaFisicaJuridicaCom : IPersonaFisicaJuridicaCom
    {
        // Campos privados
        private object _itemField;

        // Propiedades
        public object Item 
        { 
            get 
            {
                return this._itemField;
            }
            set 
            { 
                this._itemField = value; 
            } 
        }

        public string NIFRepresentante { get; set; }
        public string NombreRazon { get; set; }

        public string Item_NIF 
        { 
            get 
            { 
                return (string)this._itemField; 
            } 
            set 
            { 
                this._itemField = value; 
            } 
        }

        /// <summary>
        /// Casting a stored NIF string to IIDOtroCom throws InvalidCastException, as does reading
        /// Item_NIF when an IDOtro is stored. A null field returns null from either view.
        /// </summary>
        public IIDOtroCom Item_IDOtro 
        { 
            get 
            { 
                return (IIDOtroCom)this._itemField; 
            } 
            set 
            { 
                this._itemField = value;
            } 
        }

        /// <summary>
        /// Libera los recursos asignados por el objeto evitando fugas de memoria.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // After Dispose, Item and both typed views return null until a new identifier is
                // set; the name fields are left as they are.
                if (this._itemField != null)    this._itemField = null;
            }
            catch (Exception)
            {

            }
        }
    }
}
