/*
 * A COM-visible query response that holds the returned records and a pagination key, along with
 * the record class those entries use. Records arrive either by assigning a whole array or through
 * one AddRegistroRespuestaConsultaRegFacturacion call per record. The getter prefers the assigned
 * array and otherwise returns a copy of the added list.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("21BEAB05-CCA5-4EE6-835F-38D3C68C6691")]    
    [ProgId("CallaBex_Verifactu_V1_0.RespuestaConsultaFactuSistemaFacturacionCom")]
    [ComSourceInterfaces(typeof(IRespuestaConsultaFactuSistemaFacturacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RespuestaConsultaFactuSistemaFacturacionCom : IRespuestaConsultaFactuSistemaFacturacionCom
    {
        public IRegistroRespuestaConsultaRegFacturacionCom[] RegistroRespuestaConsultaFactuSistemaFacturacion
        {
            get
            {
                // An assigned array takes priority: once it is non-null, any records added through
                // the Add method are hidden from readers.
                if (_registroRespuestaField != null)
                {
                    return _registroRespuestaField;
                }

                // With no array assigned, the list is copied into a new array on every read, so
                // edits to the returned array never reach the list. For example, after two Add
                // calls and no assignment, each read returns a fresh two-element array.
                if (_registroRespuestaList != null && _registroRespuestaList.Count > 0)
                {
                    return _registroRespuestaList.ToArray();
                }

                // This is reached only when the array is null and the list is null or empty, so
                // callers get null rather than a zero-length array.
                return _registroRespuestaField;
            }
            set
            {
                _registroRespuestaField = value;
            }
        }


        private List<IRegistroRespuestaConsultaRegFacturacionCom> _registroRespuestaList;
        private IRegistroRespuestaConsultaRegFacturacionCom[] _registroRespuestaField;
        public IIDFacturaExpedidaBCCom ClavePaginacion { get; set; }

        /// <summary>
        /// Creates the list on first use and appends the record as given, with nulls and duplicates
        /// kept. Any failure is rethrown as a new Exception whose text is prefixed to the inner
        /// message.
        /// </summary>
        public void AddRegistroRespuestaConsultaRegFacturacion(IRegistroRespuestaConsultaRegFacturacionCom respuesta)
        {
            try
            {
                if (_registroRespuestaList == null)
                {
                    _registroRespuestaList = new List<IRegistroRespuestaConsultaRegFacturacionCom>();
                }
                _registroRespuestaList?.Add(respuesta);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un RegistroRespuestaConsulta a la lista. " + ex.Message);
            }
        }
    }

    /// <summary>
    /// A COM-visible single entry of a query response: the invoice identifier, record data,
    /// submission details and record status. Each is held by interface reference and left null
    /// until set.
    /// </summary>
    [ComVisible(true)]        
    [Guid("A937A74C-5B02-4215-BB10-199835C9C925")]    
    [ProgId("CallaBex_Verifactu_V1_0.RegistroRespuestaConsultaRegFacturacionCom")]
    [ComSourceInterfaces(typeof(IRegistroRespuestaConsultaRegFacturacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RegistroRespuestaConsultaRegFacturacionCom : IRegistroRespuestaConsultaRegFacturacionCom
    {
        public IIDFacturaExpedidaCom IDFactura { get; set; }
            
        public IRespuestaDatosRegistroFacturacionCom DatosRegistroFacturacion { get; set; }
            
        public IDatosPresentacion2Com DatosPresentacion { get; set; }
            
        public IEstadoRegFactuCom EstadoRegistro { get; set; }
    }
}
