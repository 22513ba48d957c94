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
    [Guid("E1DEA359-D505-4148-A218-283B29F2BD4F"), ProgId("CallaBex_Batuz_240_Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom"), ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom : IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        private List<IAnulacionTransferenciaPericialOtroCom> _TransferenciasList;
        private IAnulacionTransferenciaPericialOtroCom[] _TransferenciasField;
        /// <summary>
        /// [N+]Transferencias periciales u otras transferencias establecidas comercialmente.
        /// </summary>
        public IAnulacionTransferenciaPericialOtroCom[] TransferenciasPericialesOtros
        {
            get
            {
                // An array assigned through the setter takes precedence, so entries added with the
                // Add method are hidden for as long as that array is not null.
                if (_TransferenciasField != null) return _TransferenciasField;
                // Each read builds a new array copy of the list, so writing into the returned
                // array does not change the stored entries.
                if (_TransferenciasList != null && _TransferenciasList.Count > 0) return _TransferenciasList.ToArray();
                // Reached only when nothing was assigned and nothing was added, so the result is
                // null rather than an empty array.
                return _TransferenciasField;
            }
            set
            {
                // Assigning null brings the added entries back into view; assigning any array,
                // even an empty one, hides them.
                _TransferenciasField = value;
            }
        }

        public void AddTransferencias(IAnulacionTransferenciaPericialOtroCom TransferenciasCom)
        {
            try
            {
                // The list is created on the first add, so an object that never receives an entry
                // keeps it null and the getter returns null.
                if (_TransferenciasList == null) _TransferenciasList = new List<IAnulacionTransferenciaPericialOtroCom>();
                if (_TransferenciasList != null)
                {
                    // Null and duplicate entries are accepted without any check and keep their
                    // insertion order.
                    _TransferenciasList.Add(TransferenciasCom);
                }
            }
            catch (Exception ex)
            {
                // The rethrow keeps only the message text of the original exception, not its type
                // or stack trace.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Only the header is disposed; the entries are dropped from the list and array without
        /// being disposed themselves.
        /// </summary>
        public void Dispose()
        {
            if (Cabecera != null)
            {
                Cabecera.Dispose();
                Cabecera = null;
            }

            if (_TransferenciasList != null)
            {
                _TransferenciasList.Clear();
                _TransferenciasList = null;
            }
            if (_TransferenciasField != null)
            {
                _TransferenciasField = null;
            }
        }
    }

    /// <summary>
    /// Transferencias periciales u otras transferencias establecidas comercialmente
    /// ID: 7273 - Elemento no monitorizado.
    /// </summary>
    [Guid("023FDC1E-6A11-4EAC-AB2C-E547C8A3CDD7"), ProgId("CallaBex_Batuz_240_Annulation.AnulacionTransferenciaPericialOtroCom"), ComSourceInterfaces(typeof(IAnulacionTransferenciaPericialOtroCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class AnulacionTransferenciaPericialOtroCom : IAnulacionTransferenciaPericialOtroCom
    {
        /// <summary>
        /// [N]Identificación de la operación
        /// ID: 7141 - Elemento no monitorizado.
        /// </summary>
        public IIDTransferenciaPericialOtroCom IDTransferenciaPericialOtro { get; set; }

        /// <summary>
        /// Drops the reference to the identifier without disposing it.
        /// </summary>
        public void Dispose()
        {
            if (IDTransferenciaPericialOtro != null)
            {
                IDTransferenciaPericialOtro = null;
            }
        }
    }

    /// <summary>
    /// Identificador de la operación TP_u_Otros
    /// ID: 8996 - Elemento no monitorizado.
    /// </summary>
    [Guid("617843F8-3AF7-40B4-819B-BD9C7DBB4197"), ProgId("CallaBex_Batuz_240_Annulation.IDTransferenciaPericialOtroCom"), ComSourceInterfaces(typeof(IIDTransferenciaPericialOtroCom)), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class IDTransferenciaPericialOtroCom : IIDTransferenciaPericialOtroCom
    {
        /// <summary>
        /// NIF + nombre-razon del Vendedor y/o Otra identificacion.
        /// ID: 8902 - Elemento no monitorizado.
        /// </summary>
        public INIFNIFIVACom EmisorFactura { get; set; }

        /// <summary>
        /// [N]Serie de la factura.
        /// ID: 7930 - Elemento no monitorizado.
        /// </summary>
        public string SerieFactura { get; set; }

        /// <summary>
        /// [N]Número de la factura expedida.
        /// ID: 7144 - Elemento no monitorizado.
        /// </summary>
        public string NumFactura { get; set; }

        /// <summary>
        /// [N]Fecha-expedición de la factura.
        /// ID: 7073 - Elemento no monitorizado.
        /// </summary>
        public string FechaExpedicionFactura { get; set; }

        /// <summary>
        /// [N]Fecha Opreación
        /// ID: 8483 - Elemento no monitorizado.
        /// </summary>
        public string FechaOperacion { get; set; }

        /// <summary>
        /// Only the issuer reference is cleared; the string fields keep their values after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            if (EmisorFactura != null)
            {
                EmisorFactura = null;
            }
        }
    }
}
