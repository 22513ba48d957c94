/*
 * Connects lote handling to sales document lines as a partial LoteDocVenta that extends Lote. The
 * overrides feed the base class the entry flag, the line's definition text and which
 * auto-assignment setting applies. Both field-driven _Show overloads start lote assignment for
 * quantity, weight, series, final price and maximum discount fields, editable unless the value is
 * false or the instance is already read-only. _Obtener_Detalle reads a line's lotes with SQL,
 * _Operacion_Permitida blocks changing a filled article, size or colour, and _Delete clears lotes
 * only for lines that use them.
 */
#region Using definitions

using brinoria.db;
using System;
using System.Data;

#endregion

namespace brinoria.lote.Clases
{
    partial class LoteDocVenta : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable, interficies.IAddons
    {
        #region Overrides

        protected override bool _Es_Documento_Entrada()
        {
            return _lDocEntrada;
        }
        protected override string _Obtener_Nombre_Articulo()
        {
            return this._oDocLin._Definicion;
        }

        /// <summary>
        /// A Ticket document takes the _Auto_Tpv setting; every other document type takes
        /// _Auto_Venta.
        /// </summary>
        protected override Boolean _Autoasignacion() { return this._oDocLin._TipoDocumento == docsven.eTipoDocumento.Ticket ? _oLotesConfig._Auto_Tpv : _oLotesConfig._Auto_Venta; }

        #endregion

        #region IVentasExtendidas
        public Boolean _Show(docsven.Docsven.IDocVentaLin toLinea, docsven.CampsDocVentaLin teCampo, Object toValue, Object toRestricciones, ref string tcMensajeError)
        {
            Boolean llRta = false;
            switch (teCampo)
            {
                case brinoria.docsven.CampsDocVentaLin.Series:
                case brinoria.docsven.CampsDocVentaLin.Unidades:
                case brinoria.docsven.CampsDocVentaLin.Peso:
                case brinoria.docsven.CampsDocVentaLin.PrecioVentaFinal:
                case brinoria.docsven.CampsDocVentaLin.PorcentajeDescuentoMaixmoA:
                    {
                        // Restrictions are kept on the instance before assignment starts, so the
                        // assignment sees the ones for this call.
                        _oRestricciones = toRestricciones;
                        // A null value sets _ReadOnly, and nothing in this class clears it, so
                        // later calls on the same instance also stay read-only.
                        if (toValue == null) _ReadOnly = true;
                        // Editable only when the value is not false and _ReadOnly is unset: true
                        // or any non-bool object gives editable, false gives read-only.
                        Boolean lReadOnly = ((toValue is bool) && ((bool)toValue) == false) || _ReadOnly;
                        this._Iniciar_Asignacion_Lotes(toLinea, !lReadOnly, false);
                        tcMensajeError = this._Error_Message;
                        // True for the handled fields even if assignment failed; the failure text
                        // goes back through tcMensajeError, while other fields return false.
                        llRta = true;
                        break;
                    }
            }
            return llRta;
        }
        public Boolean _Update(docsven.Docsven.IDocVentaLin toLinea)
        {
            return true;
        }
        public Boolean _Obtener_Detalle(docsven.Docsven.IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            string lcSqlStatement = String.Empty;
            // A zero _LineaReal queries LTPEDVE without period or line filters; any other value
            // queries LTALBVE, also filtered by this._cPeriodo and the line number.
            if (toLinea._LineaReal == 0)
                lcSqlStatement = " SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                                                    "  WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                                                    " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                                                    " AND LETRA = " + DB.SQLString(toLinea._Letra) +
                                                    " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                                                    " AND FECHA = " + DB.SQLString(toLinea._Fecha);
            else
                lcSqlStatement = " SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTALBVE") +
                                                    "  WHERE PERIODO = " + DB.SQLString(this._cPeriodo) +
                                                    "  AND EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                                                    " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                                                    " AND LETRA = " + DB.SQLString(toLinea._Letra) +
                                                    " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                                                    " AND FECHA = " + DB.SQLString(toLinea._Fecha) +
                                                    " AND LINIA    = " + DB.SQLString(toLinea._LineaReal);
            // The rows land in tdtResultados by reference, with columns CODIGO, UNIDADES and PESO,
            // and the return value is whatever DB.SQLExec reports.
            return DB.SQLExec(lcSqlStatement, ref tdtResultados);
        }

        public Boolean _Se_Puede_Borrar(docsven.Docsven.IDocVentaLin toLinea)
        {
            return true;
        }

        public Boolean _Operacion_Permitida(docsven.Docsven.IDocVentaLin toLinea, docsven.CampsDocVentaLin teCampo, Object toValue, ref string tcMensajeRespuesta)
        {
            // Blocks only replacing a field that already holds a value; an empty original or an
            // identical new value passes. toValue is cast to string, so a null new value compares
            // as different and is blocked.
            if ((teCampo == brinoria.docsven.CampsDocVentaLin.Articulo && !String.IsNullOrWhiteSpace(toLinea._Articulo) && String.Compare(toLinea._Articulo, (string)toValue) != 0) ||
                (teCampo == brinoria.docsven.CampsDocVentaLin.Talla && !String.IsNullOrWhiteSpace(toLinea._Talla) && String.Compare(toLinea._Talla, (string)toValue) != 0) ||
                (teCampo == brinoria.docsven.CampsDocVentaLin.Color && !String.IsNullOrWhiteSpace(toLinea._Color) && String.Compare(toLinea._Color, (string)toValue) != 0))
            {
                // The message names the lote definition from the global variable wc_deflote.
                String lcDefLote = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + lcDefLote + ". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }
            return true;
        }
        public Boolean _Delete(docsven.Docsven.IDocVentaLin toLinea, Boolean tlAbono)
        {
            Boolean llRta = true;
            // Lines that do not use lotes succeed without touching anything.
            if (toLinea._UsaLotes)
                llRta = _Delete_Linial(toLinea);
            return llRta;
        }
        #endregion


        #region IDocumentoLinea
        public bool _Delete(string tcLote, interficies.IDocumentLinea toLinea)
        {
            return true;
        }

        public Boolean _Show(object toPadre, interficies.IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        /// <summary>
        /// Same logic as the sales-line _Show overload, but no restrictions are stored before
        /// assignment starts.
        /// </summary>
        public Boolean _Show(interficies.IDocumentLinea toLinea, interficies.eCampoDocumentLinea teCampo, Object toValue, ref string tcMensajeError)
        {
            bool llRta = false;
            switch (teCampo)
            {
                case brinoria.interficies.eCampoDocumentLinea.Series:
                case brinoria.interficies.eCampoDocumentLinea.Cantidad:
                case brinoria.interficies.eCampoDocumentLinea.Peso:
                case brinoria.interficies.eCampoDocumentLinea.PrecioVentaFinal:
                case brinoria.interficies.eCampoDocumentLinea.PorcentajeDescuentoMaixmoA:
                    {
                        if (toValue == null) _ReadOnly = true;
                        // Example: with _ReadOnly unset, a value of true or a non-bool object
                        // gives editable, while false gives read-only.
                        Boolean lReadOnly = ((toValue is bool) && ((bool)toValue) == false) || _ReadOnly;
                        this._Iniciar_Asignacion_Lotes(toLinea, !lReadOnly, false);
                        tcMensajeError = this._Error_Message;
                        llRta = true;
                        break;
                    }
            }
            return llRta;
        }

        #endregion
    }
}
