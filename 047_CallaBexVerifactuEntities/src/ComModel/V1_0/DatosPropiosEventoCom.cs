/*
 * Holds the event-specific data of an event as one untyped item, and lets COM clients read or
 * write it through one property per allowed payload type. Item and every Item_ property read and
 * write the same private field, so setting one replaces whatever another set.
 * ClassInterfaceType.None means COM clients see only the implemented interface, and the Guid and
 * ProgId fix how the class is registered.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("7FF7CB98-EF0C-48D5-83C1-E67191BB11AD")]
    [ProgId("CallaBex_Verifactu_V1_0.DatosPropiosEventoCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDatosPropiosEventoCom))]
    [ComVisible(true)]
    public class DatosPropiosEventoCom : IDatosPropiosEventoCom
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

        /// <summary>
        /// Each typed getter casts the shared field to the concrete class, not to the interface. A
        /// null field gives null, while an item stored as another payload type, for example through
        /// Item_ResumenEventos, throws InvalidCastException here.
        /// </summary>
        public IDeteccionAnomaliasRegEventoCom Item_DeteccionAnomaliasRegEvento
        {
            get { return (DeteccionAnomaliasRegEventoCom)this._itemField; }
            set { this._itemField = value; }
        }

        public IDeteccionAnomaliasRegFacturacionCom Item_DeteccionAnomaliasRegFacturacion
        {
            get { return (DeteccionAnomaliasRegFacturacionCom)this._itemField; }
            set { this._itemField = value; }
        }

        public IExportacionRegEventoPeriodoCom Item_ExportacionRegEventoPeriodo
        {
            get { return (ExportacionRegEventoPeriodoCom)this._itemField; }
            set { this._itemField = value; }
        }

        public IExportacionRegFacturacionPeriodoCom Item_ExportacionRegFacturacionPeriodo
        {
            get { return (ExportacionRegFacturacionPeriodoCom)this._itemField; }
            set { this._itemField = value; }
        }

        public ILanzamientoProcesoDeteccionAnomaliasRegEventoCom Item_LanzamientoProcesoDeteccionAnomaliasRegEvento
        {
            get { return (LanzamientoProcesoDeteccionAnomaliasRegEventoCom)this._itemField; }
            set { this._itemField = value; }
        }

        public ILanzamientoProcesoDeteccionAnomaliasRegFacturacionCom Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion
        {
            get { return (LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)this._itemField; }
            set { this._itemField = value; }
        }

        /// <summary>
        /// The order of these views carries no meaning; only the runtime type of the stored item
        /// decides which getter succeeds.
        /// </summary>
        public IResumenEventosCom Item_ResumenEventos
        {
            get { return (ResumenEventosCom)this._itemField; }
            set { this._itemField = value; }
        }
    }
}
