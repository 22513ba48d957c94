/*
 * Gives purchase-invoice document extensions the error message captured by the base class, and
 * makes the parameterless load reuse the three-argument load. It uses the company, number and
 * supplier of the attached document.
 */
using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    /// <para>
    ///    Clase abstracta que extiende la funcionalidad de <see cref="brinoria.ewbase._ExtensionDocCompraDocumentoFactura"/>
    /// </para>
    /// </summary>
    public abstract class ExtensionBaseFacturaCompra : brinoria.ewbase._ExtensionDocCompraDocumentoFactura
    {
        #region Clases y enumeraciones
        #endregion

        #region Campos de instancia
        #endregion

        #region Propiedades de clase

        #endregion

        #region Propiedades de instancia

        /// <summary>
        /// Mensaje de error cautada.
        /// </summary>
        public string _MensajeError { get { return _Mensaje_Error; } }

        #endregion

        #region Constructores de instancia
        #endregion

        #region Métodos de clase
        #endregion

        #region Métodos de instancia

        /// <summary>
        /// Takes its key values from the attached _Documento, so a document must be assigned before
        /// this is called.
        /// </summary>
        public override bool _Load()
        {
            return _Load(_Documento._Empresa, _Documento._Numero, _Documento._Proveedor);
        }

        #endregion


    }
}
