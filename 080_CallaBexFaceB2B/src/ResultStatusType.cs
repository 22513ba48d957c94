using System.Runtime.InteropServices;
using CallaBex.FaceB2B.Interfaces;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Resultado del envio de facturas.
    /// </summary>
    [ComVisible(true)]
    [Guid("44C89E93-D088-4A1F-B8A7-EE8379068FDC")]
    [ProgId("CallaBex_FaceB2B.ResultStatusType")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IServices))]
    public class ResultStatusType : IResultStatusType
    {

        /// <summary>
        ///Código que representa el resultado de la factura, existen dos opciones en función de si se aceptó o no la misma
        /// 0000 Estado de la factura aceptado con éxito
        /// 9999 El estado de la factura ha sido rechazado
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Referencia bien sea del mensaje de éxito como en el caso de motivo del error.
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Referencia bien sea del mensaje de éxito o en el caso de error del motivo detallado del error.
        /// </summary>
        public string Detail { get; set; }
        /// <summary>
        /// En el caso de satisfactoriedad de la factura, se emite el número del evento que representa el movimiento. 
        /// Este número se puede utilizar para recuperar los representantes visuales de todos los tipos de eventos de entrada de facturas al sistema
        /// </summary>
        public string TrackingCode { get; set; }
    }
}
