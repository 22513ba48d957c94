using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Información ANULAR que complementa al SII para la plataforma.
    /// [N]Facturas emitidas para las que la plataforma del SII DESEA incorporar información de la factura original cancelada.
    /// ID: 9972 - Elemento no monitorizado.
    /// </summary>
    [Guid("5BE96068-4C6D-4EDB-821D-FB41054EB7D1"), ProgId("CallaBex_Batuz_240_Annulation.FacturasEmitidas_ConSG_AnulCom"), ComSourceInterfaces(typeof(IFacturasEmitidas_ConSG_AnulCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class FacturasEmitidas_ConSG_AnulCom : IFacturasEmitidas_ConSG_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionFacturaConSGCom> _FacturasEmitidasList;
        private IAnulacionFacturaConSGCom[] _FacturasEmitidasField;
        /// <summary>
        /// [N+]LRToAnular Facturas Emitidas        
        /// </summary>
        public IAnulacionFacturaConSGCom[] FacturasEmitidas
        {
            get
            {
                // An assigned array hides all entries added through the Add method until it is set
                // back to null.
                if (_FacturasEmitidasField != null) return _FacturasEmitidasField;
                // Returns a fresh copy of the list on each read.
                if (_FacturasEmitidasList != null && _FacturasEmitidasList.Count > 0) return _FacturasEmitidasList.ToArray();
                // Returns null when nothing was set or added; an empty array is never produced
                // here.
                return _FacturasEmitidasField;
            }
            set
            {
                _FacturasEmitidasField = value;
            }
        }

        public void AddFacturasEmitidas(IAnulacionFacturaConSGCom FacturasEmitidasCom)
        {
            try
            {
                // The list is created on the first add.
                if (_FacturasEmitidasList == null) _FacturasEmitidasList = new List<IAnulacionFacturaConSGCom>();
                if (_FacturasEmitidasList != null)
                {
                    _FacturasEmitidasList.Add(FacturasEmitidasCom);
                }
            }
            catch (Exception ex)
            {
                // The original exception type and stack trace are lost; only its message is
                // appended.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Entries are not disposed, only dereferenced.
        /// </summary>
        public void Dispose()
        {
            if (Cabecera != null)
            {
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_FacturasEmitidasList != null)
            {
                _FacturasEmitidasList.Clear();
                _FacturasEmitidasList = null;
            }
            if (_FacturasEmitidasField != null)
            {
                _FacturasEmitidasField = null;
            }
        }
    }

    /// <summary>
    /// [N]Facturas con información a incorporar en la anulación
    /// ID: 9967 - Elemento no monitorizado.
    /// </summary>
    [Guid("048C4E8C-4349-47DC-91BF-7DFBF202EEEE"), ProgId("CallaBex_Batuz_240_Annulation.AnulacionFacturaConSGCom"), ComSourceInterfaces(typeof(IAnulacionFacturaConSGCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionFacturaConSGCom : IAnulacionFacturaConSGCom
    {
        /// <summary>
        /// [N]CHO para anular tickets de Bizkaia
        /// ID: 10018 - Elemento no monitorizado.
        /// </summary>
        public string AnulacionTicketBai { get; set; }
    }
}
