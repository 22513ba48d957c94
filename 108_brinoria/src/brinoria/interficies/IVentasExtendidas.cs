/*
 * Extension points for custom sales programs over Docsven lines. Most take one IDocVentaLin, some
 * with a CampsDocVentaLin field and a value, and all return bool. Messages come back through ref
 * strings and detail rows through a ref DataTable.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.docsven;

namespace brinoria.interficies
{
    /// <summary>
    /// Interficie que debe ser implementada por los programas en custom de ventas extendidos
    /// </summary>
    public interface IVentasExtendidas
    {
        /// <summary>
        /// Besides the line, field and value, this call receives an untyped toRestrictions and
        /// writes any error text into the ref string.
        /// </summary>
        bool _Show(Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestrictions, ref string tcMensajeError);
        bool _Update(Docsven.IDocVentaLin toLinea);
        bool _Delete(Docsven.IDocVentaLin toLinea, bool tlAbono);
        bool _Obtener_Detalle(Docsven.IDocVentaLin toLinea, ref DataTable tdtResultados);
        bool _Se_Puede_Borrar(Docsven.IDocVentaLin toLinea);
        bool _Operacion_Permitida(Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeRespuesta);
        /// <summary>
        /// This overload works at header level: it receives the header, its lines, a
        /// CampsDocVentaCab field and a value.
        /// </summary>
        bool _Update(Docsven.IDocVentaCab toCabecera, IEnumerable<Docsven.IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue);
        bool _ObtenerCosteLinea(Docsven.IDocVentaLin toLinea);
    }
}
