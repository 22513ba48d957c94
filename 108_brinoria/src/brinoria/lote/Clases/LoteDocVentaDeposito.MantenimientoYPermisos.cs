/*
 * Handles lot-related line operations for deposit sales documents: deleting lines, vetoing field
 * edits, opening lot assignment from a line field, and renaming the lot table's series when the
 * header series changes. Several hooks here return true without doing anything. _Show stores
 * restrictions and a read-only flag on the instance, then calls _Iniciar_Asignacion_Lotes and
 * reads back _Error_Message, so those members are shared state across the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.docsven;
using System.Data;
using brinoria.ewbase;
using System.Collections;
using brinoria.reports;
using System.Windows.Forms;
using brinoria.@global;


namespace brinoria.lote.Clases
{
    #region DepositosVentasExtendido
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        #region ILinVenDetOperable

        /// <summary>
        /// Lines that do not use lots are reported as deleted successfully without any work;
        /// tlAbono does not affect the outcome.
        /// </summary>
        public bool _Delete(docsven.Docsven.IDocVentaLin toLinea, bool tlAbono)
        {

            bool respuesta = true;

            // Solo si usa lotes
            if (toLinea._UsaLotes)
            {
                // The result of the lot-level delete becomes the method's result.
                respuesta = _Delete_Linial(toLinea);
            }


            return respuesta;
        }

        private bool _Eliminar_Series_Deposito_Venta(docsven.Docsven.IDocVentaLin toLinea, bool tlAbono)
        {
            return true;
        }

        // Esta llamada se realiza cada vez que se borra un registro o cambia un valor; como en los demás documentos de lotes, no hay nada que actualizar aquí.
        public bool _Update(docsven.Docsven.IDocVentaLin toLinea)
        {
            return true;
        }

        /// <summary>
        /// Returns true and leaves tdtResultados as the caller passed it.
        /// </summary>
        public bool _Obtener_Detalle(docsven.Docsven.IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            return true;
        }

        public bool _Se_Puede_Borrar(docsven.Docsven.IDocVentaLin toLinea)
        {
            return true;
        }

        public bool _Operacion_Permitida(docsven.Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeRespuesta)
        {
          
            // An edit of article, size or colour is refused only when the line already holds a
            // non-blank value that differs from the new one. For example, _Articulo "A1" changed
            // to "A2" is refused, while a blank article set to "A2" is allowed. For these fields
            // toValue must be a string or null, or the cast throws.
            if (
                (teCampo == CampsDocVentaLin.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0)
                || (teCampo == CampsDocVentaLin.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0)
                || (teCampo == CampsDocVentaLin.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0)
                 )
            {
                // The message uses the lot term stored in the global variable wc_deflote.
                string deflote = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + deflote + ". " + Environment.NewLine +
                    "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }
            return true;
        }

        public static bool _Comprobaciones_Borrado_Series(docsven.obveVanDEPOSITO toDocumento)
        {
            return true;
        }

        public bool _Show(docsven.Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {


            // Returning false lets the header handle fields that are not listed below.
            bool tlRespuesta = false;


            //Show pueden lanzarlo tanto la cabecera como el detalle, damos por hecho que true devuelve el detale
            if (teCampo == CampsDocVentaLin.Peso ||
                teCampo == CampsDocVentaLin.Unidades
                || teCampo == CampsDocVentaLin.Talla
                || teCampo == CampsDocVentaLin.Color
                || teCampo == CampsDocVentaLin.Notas
                )
            {
                _oRestricciones = toRestricciones;
                // This method only ever sets _ReadOnly to true, so a null value keeps the instance
                // read-only for later calls here.
                if (toValue == null)
                {
                    _ReadOnly = true;
                }


                // Assignment opens editable only when toValue is not false and the instance is not
                // read-only. For example, toValue null sets _ReadOnly, so false is passed.
                if ((toValue is bool && (bool)toValue == false) || _ReadOnly == true)
                {
                    _Iniciar_Asignacion_Lotes(toLinea, false, false);
                }
                else
                {
                    _Iniciar_Asignacion_Lotes(toLinea, true, false);
                }

                //Existe algún error de lote
                tcMensajeError = _Error_Message;

                tlRespuesta = true;
            }

            return tlRespuesta;
        }

        public bool _Update(docsven.Docsven.IDocVentaCab toCabecera, IEnumerable<docsven.Docsven.IDocVentaLin> toLineas, docsven.CampsDocVentaCab teCampo, object toValue)
        {

            // Only a series change on a document that already has lines needs the lot rows moved.
            if (teCampo == CampsDocVentaCab.Serie && toLineas.Any())
            {
                string tcNumero = string.Empty;

                // toValue must be an ewCampo here. The row is keyed on the first line's company,
                // number and old letter, and it gets the new letter while the period stays the
                // same.
                ewCampo tSerie = (ewCampo)toValue;
                // La tabla de series debe actualizarse en caso de que exista el numero
                DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  SET PERIODO = " + DB.SQLString(_cPeriodo) + ",LETRA = " + DB.SQLString(tSerie._NewVal) +
                           " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toLineas.FirstOrDefault()._Empresa) +
                           " AND NUMERO = " + DB.SQLString(toLineas.FirstOrDefault()._Numero) + " AND LETRA = " + DB.SQLString(toLineas.FirstOrDefault()._Letra));

            }

            return true;
        }

        public bool _ObtenerCosteLinea(docsven.Docsven.IDocVentaLin toLinea)
        {
            // The answer comes from the lot configuration, so it is the same for every line.
            return this._oLotesConfig._Coste;
        }

        #endregion ILinVenDetOperable
    }
    #endregion DepositosVentasExtendido
}
