/*
 * Describes, for COM clients, the information system that produced a record. The producer is
 * identified either by a tax-id string or by an IIDOtroCom object. Item, Item_NIF and Item_IDOtro
 * all share one backing field, so the last assignment through any of them decides what the others
 * return. Each enum has a separate Specified flag that its setter does not update. Dispose only
 * clears the shared field.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    [Guid("D97C5719-306B-4432-B24F-4FB2FC35872F")]
    [ProgId("CallaBex_Verifactu_V1_0.SistemaInformaticoCom")]
    [ComSourceInterfaces(typeof(ISistemaInformaticoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SistemaInformaticoCom : ISistemaInformaticoCom
    {
        /// <summary>
        /// Holds either a string or an IIDOtroCom. Nothing here checks which type was stored.
        /// </summary>
        private object _itemField;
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

        public string NombreRazon
        {
            get;
            set;
        }

        public string Item_NIF
        {
            get
            {
                // This is a direct cast. It throws InvalidCastException if the field holds an
                // IIDOtroCom, and returns null if nothing is stored.
                return (string)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public IIDOtroCom Item_IDOtro
        {
            get
            {
                // Throws InvalidCastException when the field holds a string, for example right
                // after Item_NIF was set. Returns null when nothing is stored.
                return (IIDOtroCom)this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public string NombreSistemaInformatico
        {
            get;
            set;
        }

        public string IdSistemaInformatico
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string NumeroInstalacion
        {
            get;
            set;
        }

        public SiNoEnum TipoUsoPosibleSoloVerifactu
        {
            get;
            set;
        }

        public bool TipoUsoPosibleSoloVerifactuSpecified
        {
            get;
            set;
        }

        public SiNoEnum TipoUsoPosibleMultiOT
        {
            get;
            set;
        }

        public bool TipoUsoPosibleMultiOTSpecified
        {
            get;
            set;
        }

        public SiNoEnum IndicadorMultiplesOT
        {
            get;
            set;
        }

        public bool IndicadorMultiplesOTSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Metodo para liberar los recursos del objeto.
        /// </summary>
        public void Dispose()
        {
            // Only the shared item field is reset. Name, version, installation number and the enum
            // flags keep their values, and any exception is swallowed.
            try
            {
                if (this._itemField != null)
                {
                    this._itemField = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
