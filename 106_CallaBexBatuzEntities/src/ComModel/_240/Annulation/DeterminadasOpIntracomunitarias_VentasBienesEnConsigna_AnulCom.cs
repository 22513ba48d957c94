using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Información ANULAR específica del sistema tributario de territorios forales y régimen de delegación fiscal de la Comunidad de Madrid al margen de la plataforma.
    /// [N]Determinadas operaciones intracomunitarias (listado homologado dentro de OtraInfoTrascTributaria_Extended_AnulCom_240). 
    /// ID: 9975 - Elemento no monitorizado.
    /// </summary>
    [Guid("A6DE1707-EF77-4C57-89CB-CBFF29415735"), ProgId("CallaBex_Batuz_240_Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom"), ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom : IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionVentaEnConsignaCom> _VentasEnConsignaList;
        private IAnulacionVentaEnConsignaCom[] _VentasEnConsignaField;
        /// <summary>
        /// [N+]Ventas en consigna de bienes remitidos por empresarios.
        /// </summary>
        public IAnulacionVentaEnConsignaCom[] VentasEnConsigna
        {
            get
            {
                // A non-null array from the setter wins over anything added with the Add method.
                if (_VentasEnConsignaField != null) return _VentasEnConsignaField;
                // A new array is built from the list on every read, so changes to the returned
                // array are not kept.
                if (_VentasEnConsignaList != null && _VentasEnConsignaList.Count > 0) return _VentasEnConsignaList.ToArray();
                // Null here means that no array was assigned and no entry was added.
                return _VentasEnConsignaField;
            }
            set
            {
                // Setting null makes the added entries visible again.
                _VentasEnConsignaField = value;
            }
        }

        public void AddVentasEnConsigna(IAnulacionVentaEnConsignaCom _VentasEnConsignaCom)
        {
            try
            {
                // The list is created lazily on the first add.
                if (_VentasEnConsignaList == null) _VentasEnConsignaList = new List<IAnulacionVentaEnConsignaCom>();
                if (_VentasEnConsignaList != null)
                {
                    // Null and repeated entries are stored as given.
                    _VentasEnConsignaList.Add(_VentasEnConsignaCom);
                }
            }
            catch (Exception ex)
            {
                // Only the inner message survives in the new exception.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// The header is disposed, while the entries are only released by reference.
        /// </summary>
        public void Dispose()
        {
            if (Cabecera != null)
            {
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_VentasEnConsignaList != null)
            {
                _VentasEnConsignaList.Clear();
                _VentasEnConsignaList = null;
            }
            if (_VentasEnConsignaField != null)
            {
                _VentasEnConsignaField = null;
            }
        }
    }

    /// <summary>
    /// Venta en consigna
    /// ID: 7275 - Elemento no monitorizado.
    /// </summary>
    [Guid("802A577B-D5EE-4E22-83C2-EB26238071F2"), ProgId("CallaBex_Batuz_240_Annulation.AnulacionVentaEnConsignaCom"), ComSourceInterfaces(typeof(IAnulacionVentaEnConsignaCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionVentaEnConsignaCom : IAnulacionVentaEnConsignaCom
    {
        /// <summary>
        /// [N]Identificador de la operación venta en consigna
        /// ID: 7140 - Elemento no monitorizado.
        /// </summary>
        public IIDVentaEnConsignaCom IDVentaEnConsigna { get; set; }

        /// <summary>
        /// Clears the identifier reference without disposing it.
        /// </summary>
        public void Dispose()
        {
            if (IDVentaEnConsigna != null)
            {
                IDVentaEnConsigna = null;
            }
        }
    }

    /// <summary>
    /// Identificador de la operación VEC
    /// ID: 8925 - Elemento no monitorizado.
    /// </summary>
    [Guid("019AFAB5-E69F-42BF-8243-649CABE9DA3A"), ProgId("CallaBex_Batuz_240_Annulation.IDVentaEnConsignaCom"), ComSourceInterfaces(typeof(IIDVentaEnConsignaCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDVentaEnConsignaCom : IIDVentaEnConsignaCom
    {
        /// <summary>
        /// [N]Identificador del registro en el fiscal.
        /// ID: 7276 - Elemento no monitorizado.
        /// </summary>
        public IIDRegistroDeclaradoCom IdRegistroDeclarado { get; set; }

        /// <summary>
        /// Clears the declared-record reference without disposing it.
        /// </summary>
        public void Dispose()
        {
            if (IdRegistroDeclarado != null)
            {
                IdRegistroDeclarado = null;
            }
        }
    }
}
