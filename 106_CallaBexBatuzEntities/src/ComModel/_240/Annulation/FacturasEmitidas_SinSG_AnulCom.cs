/*
 * Holds an issued-invoice annulment batch exposed through COM: a header plus entries that each
 * identify one cancelled invoice. Callers fill the entries either by assigning a whole array to
 * FacturasEmitidas or by appending one at a time with AddFacturasEmitidas, and the getter decides
 * which store wins. Dispose disposes the header and drops both stores.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Información ANULAR que complementa al SII para la plataforma.
    /// [N]Facturas emitidas para las que la plataforma del SII NO DESEA incorporar información de la factura original cancelada.
    /// ID: 9973 - Elemento no monitorizado.
    /// </summary>
    [Guid("7B57AAA3-50F7-4327-A15C-5B568449BEFD"), ProgId("CallaBex_Batuz_240_Annulation.FacturasEmitidas_SinSG_AnulCom"), ComSourceInterfaces(typeof(IFacturasEmitidas_SinSG_AnulCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class FacturasEmitidas_SinSG_AnulCom : IFacturasEmitidas_SinSG_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionFacturaEmitidaSinSGCom> _FacturasEmitidasList;
        private IAnulacionFacturaEmitidaSinSGCom[] _FacturasEmitidasField;
        /// <summary>
        /// [N+]Facturas Emitidas
        /// </summary>
        public IAnulacionFacturaEmitidaSinSGCom[] FacturasEmitidas
        {
            get
            {
                // An assigned array, even an empty one, takes precedence and hides anything added
                // through AddFacturasEmitidas; for example, two added entries plus an assigned
                // one-element array yield that single element.
                if (_FacturasEmitidasField != null) return _FacturasEmitidasField;
                // ToArray builds a new array on every call, so writing into the returned array
                // leaves the list unchanged.
                if (_FacturasEmitidasList != null && _FacturasEmitidasList.Count > 0) return _FacturasEmitidasList.ToArray();
                // Reached only when no array was assigned and the list is missing or empty, so the
                // result is null rather than an empty array.
                return _FacturasEmitidasField;
            }
            set
            {
                _FacturasEmitidasField = value;
            }
        }

        public void AddFacturasEmitidas(IAnulacionFacturaEmitidaSinSGCom FacturasEmitidasCom)
        {
            try
            {
                // The list is created on the first add; a null argument is stored as it is.
                if (_FacturasEmitidasList == null) _FacturasEmitidasList = new List<IAnulacionFacturaEmitidaSinSGCom>();
                if (_FacturasEmitidasList != null)
                {
                    _FacturasEmitidasList.Add(FacturasEmitidasCom);
                }
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown as a plain Exception that keeps only its
                // message text.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // The header is disposed before its reference is cleared, while the entries are
                // only dropped.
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
    /// [N]Factura Emitida Anulada sin información de sustitución en la plataforma.
    /// ID: 9966 - Elemento no monitorizado.
    /// </summary>
    [Guid("DB00F332-1CC9-40B7-AD12-4FAF8AEF0A20"), ProgId("CallaBex_Batuz_240_Annulation.AnulacionFacturaEmitidaSinSGCom"), ComSourceInterfaces(typeof(IAnulacionFacturaEmitidaSinSGCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionFacturaEmitidaSinSGCom : IAnulacionFacturaEmitidaSinSGCom
    {
        /// <summary>
        /// [N]ID Factura Emitida anulada.
        /// ID: 9965 - Elemento no monitorizado.
        /// </summary>
        public IIDFacturaCom IDFactura { get; set; }

        public void Dispose()
        {
            if (IDFactura != null)
            {
                // Only clears the reference; the ID object itself is not disposed here.
                IDFactura = null;
            }
        }
    }
}
