using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Información ANULAR que complementa al SII para la plataforma.
    /// [N]Facturas recibidas anuladas/canceladas para las que la plataforma del SII NO DESEA incorporar información de la factura original cancelada y la factura original cancelada no formaba parte del REGISTRO de partida.
    /// ID: 9971 - Elemento no monitorizado.
    /// </summary>
    [Guid("119DCD4A-4B18-4C7C-992B-F8FD7BC381E5"), ProgId("CallaBex_Batuz_240_Annulation.FacturasRecibidas_AnulCom"), ComSourceInterfaces(typeof(IFacturasRecibidas_AnulCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class FacturasRecibidas_AnulCom : IFacturasRecibidas_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionFacturaRecibidaCom> _FacturasRecibidasList;
        private IAnulacionFacturaRecibidaCom[] _FacturasRecibidasField;
        /// <summary>
        /// [N+]LRToAnular sin SG
        /// ID: 7229 - Elemento no monitorizado.
        /// </summary>
        public IAnulacionFacturaRecibidaCom[] FacturasRecibidas
        {
            get
            {
                // A non-null assigned array always wins over entries added with the Add method.
                if (_FacturasRecibidasField != null) return _FacturasRecibidasField;
                // Each read returns a new copy, so edits to that array are lost.
                if (_FacturasRecibidasList != null && _FacturasRecibidasList.Count > 0) return _FacturasRecibidasList.ToArray();
                // Null when nothing was assigned or added.
                return _FacturasRecibidasField;
            }
            set
            {
                // Reassigning null re-exposes the entries that were added earlier.
                _FacturasRecibidasField = value;
            }
        }

        public void AddFacturasRecibidas(IAnulacionFacturaRecibidaCom FacturasRecibidasCom)
        {
            try
            {
                // The list is created on the first add, and null entries are accepted.
                if (_FacturasRecibidasList == null) _FacturasRecibidasList = new List<IAnulacionFacturaRecibidaCom>();
                if (_FacturasRecibidasList != null)
                {
                    _FacturasRecibidasList.Add(FacturasRecibidasCom);
                }
            }
            catch (Exception ex)
            {
                // The original exception is reduced to its message text.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Only the header is disposed; the entries are simply dropped.
        /// </summary>
        public void Dispose()
        {
            if (Cabecera != null)
            {
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_FacturasRecibidasList != null)
            {
                _FacturasRecibidasList.Clear();
                _FacturasRecibidasList = null;
            }
            if (_FacturasRecibidasField != null)
            {
                _FacturasRecibidasField = null;
            }
        }
    }

    /// <summary>
    /// Factura Recibida
    /// [N]Factura recibida anulada/cancelada para la que la plataforma del SII NO DESEA incorporar información de la factura original cancelada y la factura original cancelada no formaba parte del REGISTRO de partida.
    /// ID: 7230 - Elemento no monitorizado.
    /// </summary>
    [Guid("2BD508F4-274F-4A2F-BD0F-4D39C34852E0"), ProgId("CallaBex_Batuz_240_Annulation.AnulacionFacturaRecibidaCom"), ComSourceInterfaces(typeof(IAnulacionFacturaRecibidaCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionFacturaRecibidaCom : IAnulacionFacturaRecibidaCom
    {
        /// <summary>
        /// [N]ID Factura Recibida anulada.
        /// ID: 7253 - Elemento no monitorizado.
        /// </summary>
        public IIDFacturaConEmisorCom IDRecibida { get; set; }

        /// <summary>
        /// Clears the identifier reference without disposing it.
        /// </summary>
        public void Dispose()
        {
            if (IDRecibida != null)
            {
                IDRecibida = null;
            }
        }
    }

    /// <summary>
    /// ID Factura Recibida anulada.
    /// ID: 9975 - Elemento no monitorizado.
    /// </summary>
    [Guid("3FD432B7-105D-461D-9F79-F704A72D73C6"), ProgId("CallaBex_Batuz_240_Annulation.IDFacturaConEmisorCom"), ComSourceInterfaces(typeof(IIDFacturaConEmisorCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDFacturaConEmisorCom : IIDFacturaConEmisorCom
    {
        /// <summary>
        /// [N]serie de la factura expedida.
        /// ID: 7254 - Elemento no monitorizado.
        /// </summary>
        public string SerieFactura { get; set; }

        /// <summary>
        /// [N]Número de la factura expedida.
        /// ID: 7255 - Elemento no monitorizado.
        /// </summary>
        public string NumFactura { get; set; }

        /// <summary>
        /// [N]Fecha-expedición de la factura.
        /// ID: 7256 - Elemento no monitorizado.
        /// </summary>
        public string FechaExpedicionFactura { get; set; }

        /// <summary>
        /// [N]EmisorFacturaRecibida
        /// ID: 7257 - Elemento no monitorizado.
        /// </summary>
        public IDocumentoTypeCom EmisorFacturaRecibida { get; set; }

        /// <summary>
        /// Only the issuer reference is cleared; the series, number and date strings remain set.
        /// </summary>
        public void Dispose()
        {
            if (EmisorFacturaRecibida != null)
            {
                EmisorFacturaRecibida = null;
            }
        }
    }
}
