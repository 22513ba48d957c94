/*
 * Binds the footer of the transformation note form to the loaded document, decides which controls
 * can be edited, and guards deletion of the note. bindingPie sets up the structural-cost
 * percentage box from the percentage mask. It also links four total labels to the document's
 * totals, and on later calls it re-reads those bindings instead of adding them again.
 * bindingRendimiento links the planned and yield boxes. _Bloquear_Controles combines the form
 * state, the read-only flag and the note's finished and transferred flags to lock each control.
 * _Borrar_Documento refuses empty, finished or transferred notes, runs the note's own pre-delete
 * checks and then hands over to the base deletion.
 */
using System;
using brinoria.formul;
using CallaBex.S50.Fabricacion.Negocio;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        /// <summary>
        /// With tlPorcentaje false, the percentage box is left alone and only the total labels are
        /// bound or refreshed.
        /// </summary>
        private void bindingPie(bool tlPorcentaje = true)
        {
            if (tlPorcentaje)
            {
                // The percentage mask supplies the decimal places and the allowed range, so the
                // box follows the same precision and limits as other percentage fields.
                ewMascara mascaraPorcentaje = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
                ewTxtCosteEstructura.ThousandsSeparator = false;
                ewTxtCosteEstructura.DecimalPlaces = mascaraPorcentaje._Num_Decimales;
                ewTxtCosteEstructura.Maximum = mascaraPorcentaje._Rango_Max;
                ewTxtCosteEstructura.Minimum = mascaraPorcentaje._Rango_Min;
                ewTxtCosteEstructura.DataBindings.Clear();
                ewTxtCosteEstructura.DataBindings.Add("Value", Documento, "_Porcentaje_Coste_Estructural", true);
                ewTxtCosteEstructura.DataBindings.Clear();
                ewTxtCosteEstructura.DataBindings.Add("Value", Documento, "_Porcentaje_Coste_Estructural", true);
            }
            // A label still bound to another note (the form's document was replaced) is unbound
            // first, so it is bound to this one below.
            foreach (Control loEtiqueta in new Control[] { ewlabelTotalEstructuraValor, ewlabelTotalArticuloTransformarValor, ewlabelTotalPartesValor, ewlabelTotalCosteValor })
                if (loEtiqueta.DataBindings["Text"] != null && !ReferenceEquals(loEtiqueta.DataBindings["Text"].DataSource, Documento))
                    loEtiqueta.DataBindings.Clear();
            // When a binding to this note already exists it is only re-read, so calling this again
            // refreshes the totals without adding a duplicate Text binding, which would throw.
            if (ewlabelTotalEstructuraValor.DataBindings["Text"] != null)
                ewlabelTotalEstructuraValor.DataBindings[0].ReadValue();
            else
                ewlabelTotalEstructuraValor.DataBindings.Add("Text", Documento, "_Total_Coste_Estructural", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            // Every total label uses the cost mask's .NET format string and shows 0 for a null
            // value. An existing binding is re-read through index 0, which is treated as the Text
            // binding.
            if (ewlabelTotalArticuloTransformarValor.DataBindings["Text"] != null)
                ewlabelTotalArticuloTransformarValor.DataBindings[0].ReadValue();
            else
                ewlabelTotalArticuloTransformarValor.DataBindings.Add("Text", Documento, "_Total_Articulo", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            if (ewlabelTotalPartesValor.DataBindings["Text"] != null)
                ewlabelTotalPartesValor.DataBindings[0].ReadValue();
            else
                ewlabelTotalPartesValor.DataBindings.Add("Text", Documento, "_Total_Coste_Partes", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            if (ewlabelTotalCosteValor.DataBindings["Text"] != null)
                ewlabelTotalCosteValor.DataBindings[0].ReadValue();
            else
                ewlabelTotalCosteValor.DataBindings.Add("Text", Documento, "_Total_Coste", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
        }

        private void bindingRendimiento()
        {
            // Clearing before adding means a second call rebinds to the current document instead
            // of failing on a duplicate Value binding. Both boxes are forced read-only in
            // _Bloquear_Controles, so they only display values.
            ewnumericupdownPrevistas.DataBindings.Clear();
            ewnumericupdownPrevistas.DataBindings.Add("Value", Documento, "_Previstas", true);
            ewnumericupdownRendimiento.DataBindings.Clear();
            ewnumericupdownRendimiento.DataBindings.Add("Value", Documento, "_Rendimiento", true);
        }

        protected override void _Bloquear_Controles()
        {
            bool lBloquearTodosLosControles;
            // True for every state other than HayDocumento, such as no note, a new entry or a
            // locked note.
            lBloquearTodosLosControles = _EstadoDocumento != EstadosDocumento.HayDocumento;
            base._Bloquear_Controles();
            // The number box is editable and the browse button is enabled only while everything
            // else is locked. So a note can be typed or searched for only when none is being
            // edited.
            ewtextboxNumero.ReadOnly = !lBloquearTodosLosControles;
            btBrowAlbaranTransformacion.Enabled = lBloquearTodosLosControles;
            // A read-only form locks everything but keeps the new, print, notes and properties
            // buttons usable, and fixes the number box.
            if (this._ReadOnly)
            {
                lBloquearTodosLosControles = _ReadOnly;
                btNuevo.Enabled = _ReadOnly;
                btImprimir.Enabled = _ReadOnly;
                btObserva.Enabled = _ReadOnly;
                btPropiedad.Enabled = _ReadOnly;
                ewtextboxNumero.ReadOnly = _ReadOnly;
            }

            // A finished or transferred note locks its lines and header fields even when the form
            // state would allow editing.
            bool lBloquearLinias = (albaranTransformacion._Acabado || albaranTransformacion._Traspasado);

            mantegridLinies._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            // The date box is toggled through Enabled rather than ReadOnly, so the lock value is
            // inverted here.
            txtFecha.Enabled = !(lBloquearTodosLosControles || lBloquearLinias);
            // The finishing date is never editable from this form.
            ewdatetimeF_Acabado.Enabled = false;
            txtAlmacen._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            txtOperario._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            txtObra._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            txtArticulo._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            // This runs after the read-only block, so for these two buttons only the transferred
            // flag decides. They stay enabled on a read-only form as long as the note is not
            // transferred.
            btPropiedad.Enabled = !albaranTransformacion._Traspasado;
            btConsultarAsignacion.Enabled = !albaranTransformacion._Traspasado;

            // Size, colour and weight are switched only when an article code is set and its object
            // is loaded. Otherwise these boxes keep whatever Enabled value they already had.
            if (!String.IsNullOrWhiteSpace(albaranTransformacion._Articulo) && albaranTransformacion._oArticulo != null)
            {
                txtTalla.Enabled = (_lColor && albaranTransformacion._oArticulo._Con_TallasyColores);
                txtColor.Enabled = (_lColor && albaranTransformacion._oArticulo._Con_TallasyColores);
                ewnumericupdownPeso.Enabled = (_lPeso && albaranTransformacion._oArticulo._Con_Peso);
            }
            ewnumericupdownEntrada.ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            // ReadOnly is set only on enabled boxes, so a disabled box keeps its previous ReadOnly
            // value.
            if (ewnumericupdownPeso.Enabled)
                ewnumericupdownPeso.ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            ewnumericupdownPrevistas.ReadOnly = true;
            ewnumericupdownRendimiento.ReadOnly = true;
            if (txtTalla.Enabled)
                txtTalla._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            if (txtColor.Enabled)
                txtColor._ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            ewtextboxReferencia.ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
            ewtextboxReferencia.MaxLength = 30;
            ewTxtCosteEstructura.ReadOnly = lBloquearTodosLosControles || lBloquearLinias;

            actualizarLabelTransformacionCabecera();
            // With no document, the detail label is reset by passing null.
            if (_EstadoDocumento == EstadosDocumento.NoHayDocumento)
                actualizarLabelTransformacionDetalle(null);
            // The parts total is hidden when parts are not used, and nothing here makes it visible
            // again.
            if (!_lConPartes)
            {
                ewlabelTotalPartes.Visible = false;
                ewlabelTotalPartesValor.Visible = false;
            }

            ewnumericupdownCosteUnitario.ReadOnly = lBloquearTodosLosControles || lBloquearLinias;
        }

        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            // Without a note number nothing is deleted; the user only gets a message.
            if (string.IsNullOrWhiteSpace(albaranTransformacion._Numero))
            {
                FUNCTIONS._MessageBox("Para poder continuar debe haber un documento en pantalla.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Finished is tested first, so a note that is both finished and transferred gets the
            // finished message.
            if (albaranTransformacion._Acabado || albaranTransformacion._Traspasado)
            {
                if (albaranTransformacion._Acabado)
                    FUNCTIONS._MessageBox("No se puede eliminar un albarán de transformación acabado.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                else if (albaranTransformacion._Traspasado)
                    FUNCTIONS._MessageBox("No se puede eliminar un albarán de transformación traspasado.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                return;
            }


            bool lTienesLinias = false;
            // The note's own checks receive llPreguntar and can veto the deletion. They also
            // report through the ref argument whether the note has lines.
            bool lContinuar = albaranTransformacion._Comprobaciones_Antes_Delete_Documento(ref lTienesLinias, llPreguntar);
            if (!lContinuar)
                return;


            // When the checks report lines, the base deletion runs without its own prompt.
            if (lContinuar && lTienesLinias)
                llPreguntar = false;

            // The article box's empty-value control is switched off only while the base deletion
            // runs, and is restored right after.
            txtArticulo._Control_Valor_Vacio = false;
            base._Borrar_Documento(llPreguntar);
            txtArticulo._Control_Valor_Vacio = true;

            // After the base call, if no document remains, focus moves to the number box so the
            // next note can be entered. Other states leave focus where it is.
            switch (this._EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                    this.ewtextboxNumero.Focus();
                    break;
                case EstadosDocumento.HayDocumento:
                case EstadosDocumento.EntrandoNuevo:
                case EstadosDocumento.DocumentoBloqueado:
                    break;
                default:
                    break;
            }
        }
    }
}
