/*
 * Decides whether freight charges may be recalculated automatically: missing keys or document
 * reference return false with _Error and _Mensaje_Error set, while inapplicable cases return false
 * without an error.
 */
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
        private bool ValidRecalcularPortes()
        {
            bool llDocVentaValido = _oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero);

            // Key properties are checked before the document reference, so when both are missing
            // this message is the one reported.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero))
            {
                _Error = true;
                _Mensaje_Error = "Propiedades clave registro PORTES no declaradas (_Recalcular_Portes)";
                return false;
            }

            if (!llDocVentaValido)
            {
                _Error = true;
                _Mensaje_Error = "Referencia a documento de venta no visual no instanciada (_Recalcular_Portes)";
                return false;
            }

            // Disabled automatic freight or manual freight only skip recalculation and are not
            // errors.
            if (!_llPortes_Automaticos)
                return false;

            if (_lManual)
                return false;

            if (string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._oCliente._Codigo))
                return false;

            // Deposit documents and quotes whose header is marked _Futuro are excluded.
            if (_oDocVentaRef != null && (_oDocVentaRef._TipoDocumento == eTipoDocumento.DepositoVenta || (_oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta && _oDocVentaRef._Cabecera._Futuro)))
                return false;
            return true;
        }
    }
}
