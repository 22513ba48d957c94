/*
 * Defines COM-visible data holders that the Annulation types and interfaces use: property bags for
 * identifiers, operation data and quarterly amounts. Values are kept exactly as assigned and are
 * never validated, and dates and amounts are strings. OperacionOriginalCobroCom stores one object
 * that callers read as either of two interface shapes. AnulacionBienCom is the item type whose
 * Dispose the Bienes wrappers call.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Common {
    using System.Runtime.InteropServices;
    using System;
    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    
    
    [GuidAttribute("4AF47FF9-4035-4C56-A8AC-1B0C9BDDFDD7")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.OperacionOriginalCobroCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IOperacionOriginalCobroCom))]
    public class OperacionOriginalCobroCom : IOperacionOriginalCobroCom {
        
        private object _itemField;
        
        /// <summary>
        /// Item, ConFactura and SinFactura share _itemField, so setting any one of them replaces
        /// the others. Item accepts any object without a type check.
        /// </summary>
        public object Item {
            get {
                return this._itemField;
            }
            set {
                this._itemField = value;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when the stored object does not implement
        /// IIDFacturaCom. For example, this happens after SinFactura was set to a
        /// CobroSinFacturaCom, unless that object also implements IIDFacturaCom. An empty store
        /// reads as null.
        /// </summary>
        public IIDFacturaCom ConFactura {
            get {
                return ((IIDFacturaCom)(this._itemField));
            }
            set {
                this._itemField = value;
            }
        }
        
        /// <summary>
        /// Mirrors ConFactura: it reads the same stored object cast to ICobroSinFacturaCom, so
        /// reading the shape that was not set fails in the same way.
        /// </summary>
        public ICobroSinFacturaCom SinFactura {
            get {
                return ((ICobroSinFacturaCom)(this._itemField));
            }
            set {
                this._itemField = value;
            }
        }
        
        /// <summary>
        /// Drops the stored reference without disposing the object behind it.
        /// </summary>
        public void Dispose() {
            try {
                if ((this._itemField != null)) {
                    this._itemField = null;
                }
            }
            catch (System.Exception) {                
            }
        }
    }
    
    [GuidAttribute("CF53515B-B310-4398-A2EA-59E2041FA0A4")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.CobroSinFacturaCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(ICobroSinFacturaCom))]
    public class CobroSinFacturaCom : ICobroSinFacturaCom {
        
        public TipoIngresoEnum TipoIngreso { get; set; }
        
        /// <summary>
        /// Held as a string with no parsing, so any format checks fall to the code that consumes
        /// it. Linea stays 0 until it is set.
        /// </summary>
        public string FechaOperacion { get; set; }
        
        public int Linea { get; set; }
    }
    
    [GuidAttribute("BEA4A89A-C264-412D-816C-CAF809584BE8")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.PagoSinFacturaCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IPagoSinFacturaCom))]
    public class PagoSinFacturaCom : IPagoSinFacturaCom {
        
        public string FechaOperacion { get; set; }
        
        public ConceptoEnum Concepto { get; set; }
        
        public int Linea { get; set; }
    }
    
    /// <summary>
    /// Ejercicio stays 0 and IdRegistro stays null until they are assigned, and nothing here checks
    /// either value.
    /// </summary>
    [GuidAttribute("133D7FF4-BF37-4C07-AF1D-6C060FD15BB6")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.IDRegistroDeclaradoCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IIDRegistroDeclaradoCom))]
    public class IDRegistroDeclaradoCom : IIDRegistroDeclaradoCom {
        
        public int Ejercicio { get; set; }
        
        public PeriodoEnum Periodo { get; set; }
        
        public string IdRegistro { get; set; }
    }
    
    /// <summary>
    /// The four quarterly amounts are strings, so a null, empty or non-numeric value passes through
    /// unchanged.
    /// </summary>
    [GuidAttribute("597193CF-9E6D-40D1-8356-375672B52314")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.ImportesTrimestresCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IImportesTrimestresCom))]
    public class ImportesTrimestresCom : IImportesTrimestresCom {
        
        public string ImporteTrimestre1 { get; set; }
        
        public string ImporteTrimestre2 { get; set; }
        
        public string ImporteTrimestre3 { get; set; }
        
        public string ImporteTrimestre4 { get; set; }
    }
    
    /// <summary>
    /// Item type shared by the Bienes wrappers. Its Dispose clears only the IDBien reference and
    /// leaves the referenced object untouched.
    /// </summary>
    [GuidAttribute("EDE28FD2-6051-4780-97BF-57C285F7C552")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.AnulacionBienCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IAnulacionBienCom))]
    public class AnulacionBienCom : IAnulacionBienCom {
        
        public IIDBienInversionModelo140Com IDBien { get; set; }
        
        public void Dispose() {
            if ((this.IDBien != null)) {
                this.IDBien = null;
            }
        }
    }
    
    [GuidAttribute("87B8AF11-20E0-4A2D-8AB8-1B4EA1F64763")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.IDBienInversionModelo140Com")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IIDBienInversionModelo140Com))]
    public class IDBienInversionModelo140Com : IIDBienInversionModelo140Com {
        
        public string ReferenciaBien { get; set; }
    }

    /// <summary>
    /// A plain reference holder that the grouping items expose through IDAgrupacionAlta and
    /// IDAgrupacionBaja.
    /// </summary>
    [GuidAttribute("FF2F8C8F-EAE0-4A71-ACC1-D2E153675BF2")]
    [ProgIdAttribute("CallaBex_Batuz_140_Common.IDAgrupacionCom")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ComSourceInterfacesAttribute(typeof(IIDAgrupacionCom))]
    public class IDAgrupacionCom : IIDAgrupacionCom {
        
        public string ReferenciaAgrupacion { get; set; }
    }
}
