using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los datos de facturas rectificativas
    /// </summary>
    public interface IDatosRectificativa
    {

        #region Propiedades
        /// <summary>
        /// Importe base imponible afectado.
        /// </summary>
        decimal _SIIBase { get; set; }
        /// <summary>
        /// Motivo de la rectificación expresado en texto de forma libre.
        /// </summary>
        string _SIIMotivo { get; set; }
        /// <summary>
        /// Serie+número del la factura original o la actual si es una complementaria a una factura. 
        /// </summary>
        string _SIIFactura { get; set; }
        /// <summary>
        /// Fecha de operación de la factura original.
        /// </summary>
        DateTime? _SIIFechaOperRecti { get; set; }
        /// <summary>
        /// Fecha de expedición de la factura original.
        /// </summary>
        DateTime? _SIIFechaRecti { get; set; }
        /// <summary>
        /// Código de factura rectificativa. Por defecto las preceden.
        /// </summary>
        int _SIIRectificar { get; set; }
        /// <summary>
        /// Razón social del receptor de su factura.
        /// </summary>
        string _FEOriRazCo { get; set; }
        /// <summary>
        /// Nombre y apellidos si el receptor de su factura es persona  física.
        /// </summary>
        string _FEOriRazDe { get; set; }
        /// <summary>
        /// Tipo de identificación del receptor de su factura. 
        /// -> Doble uso de campo:: SII & Facturacion Electronica (NIF vs Codigo Pais)
        /// </summary>
        string _FEOriTipDe { get; set; }
        /// <summary>
        /// Indica que quiere rectificar la última factura emitida
        /// en lugar de copiar los datos de otra factura anterior.
        /// </summary>
        bool _FEUltFra { get; set; }
        /// <summary>
        ///  Ejercicio de la factura original o la actual si es una complementaria a una factura emitida previamente. 
        /// </summary>
        string _SIIEjercicio { get; set; }
        /// <summary>
        /// Tipo de factura rectificativa, solo aplica cuando SIIRectificar=2 factura rectificativa por sustitución.
        /// </summary>
        string _SIITipo { get; set; }
        /// <summary>
        /// Importe cuota afectado.
        /// </summary>
        decimal _SIIIVA { get; set; }
        /// <summary>
        /// Importe cuota de recargo de equivalencia afectada.
        /// </summary>
        decimal _SIIRecargo { get; set; }

        #endregion

        /// <summary>
        /// Rutina que carga los valores para esta clase
        /// </summary>
        /// <param name="toDatos">DataRow con datos para cargar.</param>
        /// <returns>True : Si et ha ido bé. False: En caso contrario.</returns>
        bool _Load(DataRow toDatos);

        /// <summary>
        /// Rutina que carga los valores para esta clase.
        /// </summary>
        /// <param name="toAsiento">Asiento de donde cogemos los datos.</param>
        /// <returns>True : Si et ha ido bé. False: En caso contrario.</returns>
        bool _Load(IAsientos toAsiento);

        /// <summary>
        /// Rutina que guarda datos de la clase en las tablas correspondientes.
        /// </summary>
        /// <returns>True : Si et ha ido bé. False: En caso contrario.</returns>
        bool _Save();

        /// <summary>
        /// Rutina que copia los datos pasados por parámetros en nosotros (no copia referencias).
        /// </summary>
        /// <param name="toIDatosRectificativa">Objeto con los valores copiar.</param>        
        void _Clonar(IDatosRectificativa toIDatosRectificativa);

        /// <summary>
        /// Rutina que borra los valores que tengamos cargados.
        /// </summary>
        /// <returns>True : Si et ha ido bé. False: En caso contrario.</returns>
        bool _Delete();

        /// <summary>
        /// Rutina que compruba si existe alguna factura rectificativa.
        /// En caso afirmativo se le pregunta al usuario si la quiere ver.
        /// Caso, que quiera verla se muestra el mantenimiento de rectificativas.
        /// </summary>
        /// <param name="tlReadOnly">Indica si la operación es readonly o no.</param>
        /// <returns>True : Si et ha ido bé. False: En caso contrario.</returns>
        bool _ShowRectificativas(bool tlReadOnly);

        /// <summary>
        /// Rutina que compruba si existe alguna factura rectificativa.
        /// En caso afirmativo se le pregunta al usuario si la quiere ver.
        /// Caso, que quiera verla se muestra el mantenimiento de rectificativas.
        /// En este caso pasandole un parametro para evitar comprobaciones internas. (NO UTILIZAR NORMALMENTE SI NO SABES LO QUE HACES)
        /// </summary>
        /// <param name="tlReadOnly">Indica si la operación es readonly o no.</param>
        /// <param name="tlSinComprobaciones">Si su valor es verdadero no se realizan comprobaciones internas</param>
        /// <returns>True : Si et ha ido bé. False: En caso contrario.</returns>
        bool _ShowRectificativas(bool tlReadOnly, bool tlSinComprobaciones);

        /// <summary>
        /// Rutina que comprueba si el documento es rectificativo o no.
        /// </summary>
        /// <param name="toDocumento">Documento a comprobar</param>
        /// <returns>True : Si es un factura rectificativa.</returns>
        bool _EsRectificativa(Object toDocumento);
    }
}
