/*
 * Handles lots for article lines on purchase documents that bring stock into the warehouse, and
 * both constructors mark the handler as an entry document. Deletion calls _Delete_Linial only for
 * lines that use lots, while update, detail and delete-permission checks always succeed. Changes
 * to quantity, price, discounts or VAT-included restart lot assignment, and changes to asset and
 * cost fields recalculate the line cost. A filled article, size or colour cannot be changed to a
 * different value. Locking combines the document's read-only flag with the line's served and
 * transfer units.
 */
using System;
using System.Data;
using brinoria.docscompra;
using brinoria.interficies;
namespace brinoria.lote.Clases {
    /// <summary>
    /// Manejan los lotes cuando se indica un articulo que usa lotes en un documento de entrada a almacen.
    /// </summary>
    public partial class LoteDocCompraDeposito : Lote, IComprasExtendidas, ILinVenDetOperable {
        #region CONSTRUCTORS

        public LoteDocCompraDeposito() {
            _lDocEntrada = true;
        }

        public LoteDocCompraDeposito(string tcLote, IDocumentLinea toDocumentoLin = null) {
            _lDocEntrada = true;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Lines without lots succeed without touching lots; otherwise the result of _Delete_Linial
        /// is returned.
        /// </summary>
        public bool _Delete(IDocCompraLin toLinea, bool tlAbono) {
            bool llRetorno = true;
            if (toLinea._UsaLotes) {
                llRetorno = _Delete_Linial(toLinea);
            }
            return llRetorno;
        }

        // Esta llamada se realiza cada vez que se borra un registro o cambia un valor; como en los demás documentos de lotes, no hay nada que actualizar aquí.
        public bool _Update(IDocCompraLin toLinea) {
            return true;
        }

        public bool _Obtener_Detalle(IDocCompraLin toLinea, ref DataTable tdtResultados) {
            return true;
        }

        public bool _Show(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError) {
            bool llRetorno = false;
            switch (teCampo) {
                case CampsDocCompraLin.Cantidad:
                case CampsDocCompraLin.Precio:
                case CampsDocCompraLin.Descuento:
                case CampsDocCompraLin.Descuentol:
                case CampsDocCompraLin.IvaIncluido:
                    _oRestricciones = toRestricciones;
                    // A null value forces read-only, and nothing in this method clears _ReadOnly
                    // again.
                    if (toValue == null) {
                        _ReadOnly = true;
                    }
                    // By precedence this reads (false bool) || _ReadOnly, so a false flag or a
                    // locked handler starts assignment with false, and any other value, including
                    // true, uses the call with no second argument.
                    if (toValue is bool && !(bool)toValue || _ReadOnly) {
                        _Iniciar_Asignacion_Lotes(toLinea, false);
                    } else {
                        _Iniciar_Asignacion_Lotes(toLinea);
                    }
                    tcMensajeError = _Error_Message;
                    llRetorno = true;
                    break;
                case CampsDocCompraLin.Activo_Fijo:
                case CampsDocCompraLin.Activo_Descripcion:
                case CampsDocCompraLin.CosteMercancia:
                case CampsDocCompraLin.LoteActivo:
                    // llRetorno stays false for these fields, so the caller gets false even after
                    // the cost is recalculated.
                    _Coste_Actualizar_Linea(toLinea);
                    break;
                default:
                    llRetorno = false;
                    break;
            }
            return llRetorno;
        }

        public bool _Se_Puede_Borrar(IDocCompraLin toLinea) {
            return true;
        }

        public bool _Operacion_Permitida(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, ref string tcMensajeRespuesta) {
            // A change is refused only when the stored value is non-blank and differs from the new
            // one; filling an empty field or entering the same value passes. The new value is cast
            // to string, so it must be a string or null.
            if ((teCampo == CampsDocCompraLin.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0) ||
                    (teCampo == CampsDocCompraLin.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0) ||
                    (teCampo == CampsDocCompraLin.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0)
            ) {
                // The refusal message names the text of the global variable wc_deflote.
                var lcWc_deflote = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con "+ lcWc_deflote +". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }

            return true;
        }

        protected override void _ComprobarBloqueos() {
            bool llSoloLectura = _oDocLin.DocCompra._Solo_Lectura;
            // Example: 5 served units with 0 to transfer lock the line, while 5 served with 2 to
            // transfer leave it editable unless the document is read-only.
            if (_oDocLin._Servidas != 0 && _oDocLin._Traspasar_Unidades == 0) {
                llSoloLectura = true;
            }
            // The OR keeps any earlier read-only state, such as one set by a null value in _Show.
            _ReadOnly |= llSoloLectura;
        }

        #endregion
    }
}
