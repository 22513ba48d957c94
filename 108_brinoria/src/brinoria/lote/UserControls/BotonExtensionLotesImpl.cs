/*
 * Implements the lot-assignment button for the lot extension type. EjecutarAsignacion first checks
 * for a document, a document number and a selected article line, and for a document that is not
 * carried over to another year. It then saves the line and calls _Asignacion_Lotes, which opens
 * the lot detail when the line uses lots and otherwise explains why it cannot. The resulting units
 * come back through an ewCampo; EjecutarAsignacion writes them to the line and recalculates amount
 * and stock. The shared _lEvitarRecursivitat flag makes _Asignacion_Lotes return at once while
 * either method is changing the line.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static brinoria.@global.EW_GLOBAL;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.lote.UserControls
{
    public class BotonExtensionLotesImpl : brinoria.botones.BotonesExtensiones
    {
        public BotonExtensionLotesImpl() : base(enumerations.eTipoExtension.lotes) { }
        public BotonExtensionLotesImpl(dynamic toDocumento) : base(enumerations.eTipoExtension.lotes) { setDocumento(toDocumento); }

        /// <summary>
        /// While true, _Asignacion_Lotes does nothing, so changing the line's units here cannot
        /// start another assignment.
        /// </summary>
        private bool _lEvitarRecursivitat;
        /// <summary>
        /// Read once per instance from the global "wo_lotesconfig"; its _Definicion supplies the
        /// term used for lots in every message below.
        /// </summary>
        private @global.LotesConfig _oLotesConfig = (@global.LotesConfig)_GetVariable("wo_lotesconfig");

        public override void EjecutarAsignacion(ewbase.ewCampo toUnidades = null, Boolean tlAutomatico = false)
        {
            if (!(tengoDocumento()))
            {
                return;
            }
            if (!(tengoNumero()))
            {
                _MessageBox("Debe seleccionar un documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }
            if (traspasadoEjercicio())
            {
                _MessageBox("El documento está traspasado de ejercicio. Para consultar la asignación de " + Convert.ToString(_GetVariable("wc_deflote")).ToLower() + " debe acceder desde el ejercicio en el que está documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            dynamic loLinea = null;
            if (!(_ObtenerLineaDeTrabajo(ref loLinea)))
            {
                return;
            }
            if (tengoGrid() && elGridTieneFilaSeleccionada() && laLineaEsDeArticulo())
            {
                try
                {
                    // If the document's _EjercicioDB differs from the trimmed global "wc_any", a
                    // manual call stops with a message, while an automatic call carries on. Any
                    // exception from this check is swallowed, and the assignment goes ahead.
                    if (getDocumento()._EjercicioDB != Convert.ToString(_GetVariable("wc_any")).Trim())
                    {
                        if (!tlAutomatico)
                        {
                            _MessageBox(
                                "El documento pertenece a otro ejercicio. " + Environment.NewLine
                                + "Para consultar la asignación de " + Convert.ToString(_GetVariable("wc_deflote")).ToLower() + " debe acceder desde el ejercicio en el que está documento.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                            return;
                        }
                    }
                }
                catch (Exception)
                { }
                ewbase.ewCampo oCampo = new ewbase.ewCampo();
                // The line is saved before the lot detail loads it.
                loLinea._Save();
                _Asignacion_Lotes(oCampo, tlAutomatico);
                // A null _NewVal means no lots were loaded, so the line is left as it was. Units
                // are written back only when they differ from the line's current value.
                if ((oCampo._NewVal != null) && (loLinea._Unidades != Convert.ToDecimal(oCampo._NewVal)))
                {
                    _lEvitarRecursivitat = true;
                    decimal ldbPeso = default(decimal);
                    // With weight handling on, the weight is stored first and put back if changing
                    // the units altered it. For example, if the weight is 12.5 and the units go
                    // from 3 to 5, a weight recalculated by that change is reset to 12.5.
                    if (Convert.ToBoolean(_GetVariable("wl_peso")))
                    {
                        ldbPeso = loLinea._Peso;
                    }
                    loLinea._Unidades = Convert.ToDecimal(oCampo._NewVal);
                    if (Convert.ToBoolean(_GetVariable("wl_peso")) && loLinea._Peso != ldbPeso)
                    {
                        loLinea._Peso = ldbPeso;
                    }
                    _lEvitarRecursivitat = false;
                }
                // Amount and stock are recalculated on every call that gets this far, even when
                // the units did not change.
                loLinea._Recalcular_Importe();
                loLinea._Recalcular_Stock();
            }
        }

        private void _Asignacion_Lotes(ewbase.ewCampo toUnidades = null, bool tlAutomatico = false)
        {
            if (_lEvitarRecursivitat)
            {
                return;
            }
            if (!(tengoDocumento() && tengoNumero()))
            {
                return;
            }
            // Set before the line is fetched and cleared at the end, so a call made while the lot
            // detail is open returns early.
            _lEvitarRecursivitat = true;

            dynamic loLinea = null;
            if (!(_ObtenerLineaDeTrabajo(ref loLinea)))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace((string)loLinea._Articulo))
            {
                if (!tlAutomatico)
                {
                    // A line without an article gets one of two messages. A blank VAT type means
                    // the article is still missing. A VAT type without an article means an uncoded
                    // item, which cannot use lots.
                    if (string.IsNullOrWhiteSpace((string)loLinea._TipoIva))
                    {
                        _MessageBox("Debes informar el artículo antes de introducir " + _oLotesConfig._Definicion.Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    }
                    else
                    {
                        _MessageBox("Artículos sin código no trabajan con " + _oLotesConfig._Definicion.Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    }
                }
            }
            else
            {
                if (loLinea._UsaLotes)
                {
                    (new brinoria.docventatpv.LinVenDet<brinoria.lote.Clases.LinVenDetLotes>() { _Lineas = loLinea, _Automatico = tlAutomatico })._Load();
                    if (toUnidades != null)
                    {
                        // Both old and new values are set to the line's units after the load, so
                        // the caller can read the assigned quantity.
                        toUnidades._OldVal = toUnidades._NewVal = loLinea._Unidades;
                    }
                }
                else
                {
                    if (!tlAutomatico)
                    {
                        // The article is flagged for lots but the line does not use them. The
                        // message shows the article's lot date in _CustomFormatDate.
                        if (loLinea._oArticulo._ArtLot._Lote)
                        {
                            _MessageBox("Este artículo no trabaja con " + _oLotesConfig._Definicion.Trim().ToLower() + " hasta el " + loLinea._oArticulo._ArtLot._Fecha.ToString(_CustomFormatDate) + " .",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        }
                        else
                        {
                            _MessageBox("Este artículo no trabaja con " + _oLotesConfig._Definicion.Trim().ToLower() + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                        }
                    }
                }
            }
            _lEvitarRecursivitat = false;
        }
    }
}
