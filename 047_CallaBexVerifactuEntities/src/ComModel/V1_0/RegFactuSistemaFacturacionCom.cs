/*
 * Builds a batch of invoice records under one header for COM clients. Records arrive in two ways:
 * AddRegistroAlta and AddRegistroAnulacion each wrap a registration or annulment record in a
 * RegistroFacturaCom and append it to a private list, while the RegistroFactura setter stores a
 * whole array. The getter never merges the two: an assigned array wins, and otherwise the list is
 * copied out. Dispose clears both stores.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System.Collections.Generic;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("DED26D14-A412-46E0-8C39-777DB6F8FA23")]
    [ProgId("CallaBex_Verifactu_V1_0.RegFactuSistemaFacturacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRegFactuSistemaFacturacionCom))]
    [ComVisible(true)]
    public class RegFactuSistemaFacturacionCom : IRegFactuSistemaFacturacionCom
    {
        // Atributos
        private List<IRegistroFacturaCom> _registroFacturasList;
        /// <summary>
        /// Holds the array set through RegistroFactura, kept apart from the list filled by the Add
        /// methods.
        /// </summary>
        private IRegistroFacturaCom[] _registroFacturasField;

        // Propiedades
        public ICabeceraCom Cabecera { get; set; }
        public IRegistroFacturaCom[] RegistroFactura
        {
            get
            {
                // An assigned array, even an empty one, takes priority: records added before or
                // after setting it are not returned while it is non-null.
                if (this._registroFacturasField != null)
                {
                    return this._registroFacturasField;
                }
                // With no array assigned, a non-empty list is copied by ToArray on every read, so
                // writing into the returned array does not change the list. Two adds followed by a
                // read give a new two-element array.
                if (this._registroFacturasList != null && this._registroFacturasList.Count > 0)
                {
                    return this._registroFacturasList.ToArray();
                }
                // Reached when no array is set and the list is null or empty, so the result is
                // null, not an empty array.
                return this._registroFacturasField;
            }
            set { this._registroFacturasField = value; }
        }

        // Métodos

        /// <summary>
        /// Añade un registro de alta a la lista de registros de facturas.
        /// </summary>
        /// <param name="registroFacturaAlta">El registro de alta.</param>
        public void AddRegistroAlta(IRegistroFacturacionAltaCom registroFacturaAlta)
        {
            // The registration record becomes the Item of a new wrapper; a null argument is not
            // rejected here.
            RegistroFacturaCom registroFactura
                    = new RegistroFacturaCom
                    {
                        Item = registroFacturaAlta
                    };
            try
            {
                // The list is created lazily on the first add, so it stays null until then and the
                // getter falls back to the array field.
                if (null == this._registroFacturasList)
                {
                    this._registroFacturasList = new List<IRegistroFacturaCom>();
                }
                if (null != this._registroFacturasList)
                {
                    this._registroFacturasList.Add(registroFactura);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // without the original as inner exception.
                throw new Exception("Error al añadir un RegistroFacturacionAlta a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Añade un registro de anulación a la lista de registros de facturas.
        /// </summary>
        /// <param name="registroFacturaAnulacion">El registro de anulación.</param>
        public void AddRegistroAnulacion(IRegistroFacturacionAnulacionCom registroFacturaAnulacion)
        {
            // Same steps as AddRegistroAlta but with an annulment record. Both kinds share one
            // list, so the returned array keeps their call order.
            RegistroFacturaCom registroFactura
                    = new RegistroFacturaCom
                    {
                        Item = registroFacturaAnulacion
                    };
            try
            {
                if (null == this._registroFacturasList)
                {
                    this._registroFacturasList = new List<IRegistroFacturaCom>();
                }
                if (null != this._registroFacturasList)
                {
                    this._registroFacturasList.Add(registroFactura);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un RegistroFacturacionAnulacion a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Libera los recursos asignados por el objeto evitando fugas de memoria.
        /// </summary>
        public void Dispose()
        {
            // Dispose drops the array and empties and drops the list, after which RegistroFactura
            // returns null; Cabecera is left set. The Add methods still work afterwards because
            // they recreate the list.
            if (this._registroFacturasField != null) this._registroFacturasField = null;
            if (this._registroFacturasList != null)
            {
                this._registroFacturasList.Clear();
                this._registroFacturasList = null;
            }
        }
    }
}
