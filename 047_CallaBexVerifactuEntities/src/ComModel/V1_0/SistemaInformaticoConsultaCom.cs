/*
 * Query-side description of an information system for COM clients. It has the same fields as
 * SistemaInformaticoCom plus Specified flags for NombreRazon and Version. Item, Item_NIF and
 * Item_IDOtro read and write one backing field holding either a tax-id string or an IIDOtroCom
 * object, so whichever was assigned last decides what the typed getters can return. Dispose clears
 * only that field.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    [Guid("9389B382-96F7-4775-8B45-2F9109DAB059")]
    [ProgId("CallaBex_Verifactu_V1_0.SistemaInformaticoConsultaCom")]
    [ComSourceInterfaces(typeof(ISistemaInformaticoConsultaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SistemaInformaticoConsultaCom : ISistemaInformaticoConsultaCom
    {
        /// <summary>
        /// This is an untyped store. Any other object set through Item, such as an int, makes both
        /// typed getters throw on cast.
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

        /// <summary>
        /// Independent of NombreRazon: setting the name leaves this flag false until it is set
        /// explicitly.
        /// </summary>
        public bool NombreRazonSpecified { get; set; }

        public string Item_NIF
        {
            get
            {
                // The cast fails with InvalidCastException when an IIDOtroCom was stored last.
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
                // The cast fails when a string was stored last, for example after Item_NIF was
                // set.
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

        /// <summary>
        /// Like NombreRazonSpecified, this flag is not set by assigning Version.
        /// </summary>
        public bool VersionSpecified { get; set; }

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
            // Any exception is caught and ignored, and every other property keeps its value.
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
