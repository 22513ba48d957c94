/*
 * Decides whether the document observations behind this button may be edited. The read-only flag
 * applies first, then a per-document-type rule picks the document's read-only flag, its in-use
 * flag or both. A supervisor or special-option override can then lift the read-only state on some
 * sales and purchase documents.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.usuario;

namespace brinoria.botones
{
	public partial class btDocObserv : brinoria.objetos.ewbutton, IObjetoDocumento, IObjetoRefresh
	{
        /// <summary>
		/// Ambito código.
		/// Devuelve TRUE si está marcada la casilla de Solo Lectura o si el tipo de documento es Factura de Venta o Factura de Compra y está en modalidad Definitivo
		/// </summary>
		private bool observacionesSoloLectura()
		{
			// The unconditional flag short-circuits everything, so no document or user check runs.
			if (_SoloLecturaIncondicional)
				return true;
			bool resultado = false;
            // With no document attached the result stays false, so observations are editable.
            if (_Documento != null)
            {
                switch (_Documento._TipoDocumento)
                {
                    case eTipoDocumento.FacturaVenta:
                        resultado = _Documento._Solo_Lectura;
                        break;
                    case eTipoDocumento.FacturaCompra:
                        resultado = _Documento._Solo_Lectura;
                        break;
                    case eTipoDocumento.PropuestaCompra:
                        resultado = _Documento._EnUso;
                        break;
                    case eTipoDocumento.PedidoCompra:
                        resultado = _Documento._EnUso;
                        break;
                    case eTipoDocumento.DepositoCompra:
                        resultado = _Documento._EnUso;
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        resultado = _Documento._EnUso;
                        break;
                    case eTipoDocumento.PedidoVenta:
                        resultado = _Documento._EnUso;
                        break;
                    case eTipoDocumento.DepositoVenta:
                        resultado = _Documento._EnUso;
                        break;
                    case eTipoDocumento.Ticket:
                        resultado = _Documento._EnUso;
                        break;
                    default:
                        // Types not listed, such as AlbaranVenta, Factura and AlbaranCompra, land
                        // here and are locked by either flag.
                        resultado = _Documento._Solo_Lectura || _Documento._EnUso;
                        break;
                }

                // The override only considers documents locked for being read-only, never those in
                // use. For in-use-only types this block never changes anything. Example: an
                // AlbaranVenta that is read-only and not in use gives true, and a SUPERVISOR user
                // then gets false.
                if (resultado && !_Documento._EnUso)
                {
                    if (
                        _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta
                        || _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Factura
                        || _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)
                    {
                        // The lock stays unless the trimmed user code is SUPERVISOR or the user
                        // has special option "0055".
                        resultado = Usuario._This._Codigo.Trim() != "SUPERVISOR" && !Usuario._This._Opcesp("0055");
                    }

                    if (
                        _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra
                        || _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                    {
                        // The purchase counterpart checks special option "0057" instead.
                        resultado = Usuario._This._Codigo.Trim() != "SUPERVISOR" && !Usuario._This._Opcesp("0057");
                    }
                }
            }
			
			return resultado;
		}
    }
}
