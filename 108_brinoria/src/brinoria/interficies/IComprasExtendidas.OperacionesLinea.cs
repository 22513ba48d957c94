/*
 * Declares the line-level part of a partial interface for purchase-document extensions: showing,
 * updating, deleting and querying lines, checking whether an operation is permitted, and a
 * header-level update. Several methods report failure through a bool result and a ref message
 * string.
 */
using System.Collections.Generic;
using brinoria.docscompra;
using System.Data;

namespace brinoria.interficies
{
    public partial interface IComprasExtendidas
    {
        /// <summary>
        /// Se puede obtener el mensaje de error que se asigna en la compilación
        /// </summary>
        string _Error_Message { get; set; }

        bool _Show(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, object toRestrictions, ref string tcMensajeError);

        bool _Update(IDocCompraLin toLinea);

        bool _Delete(IDocCompraLin toLinea, bool tlAbono);

        bool _Obtener_Detalle(IDocCompraLin toLinea, ref DataTable tdtResultados);

        bool _Se_Puede_Borrar(IDocCompraLin toLinea);

        bool _Operacion_Permitida(IDocCompraLin toLinea, CampsDocCompraLin teCampo,  object toValue, ref string tcMensajeRespuesta);

        /// <summary>
        /// This _Update overload takes the header, all its lines and the changed header field with
        /// its value.
        /// </summary>
        bool _Update(IDocCompraCab toCabecera, IEnumerable<IDocCompraLin> toLineas, CampsDocCompraCab teCampo, object toValue);
    }
}
