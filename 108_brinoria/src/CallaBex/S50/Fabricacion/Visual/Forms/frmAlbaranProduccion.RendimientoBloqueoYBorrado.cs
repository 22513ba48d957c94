/*
 * Sets up parts of the production delivery-note form: it binds the planned and yield numeric
 * fields to the document, decides which controls can be edited, deletes the document and edits its
 * remarks. _Bloquear_Controles runs the base locking first and then overrides it, based on three
 * things: whether a document is loaded, whether the form is read-only, and whether the note is
 * finished or transferred. _Borrar_Documento checks several conditions in turn before handing the
 * deletion to the base form. _Observaciones_Documento edits the remarks in a modal dialog and
 * writes them back only when editing is allowed.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using brinoria;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : brinoria.formul.FormBaseDocumento
    {
        /// <summary>
        /// Each binding is cleared before it is added, so this can be called repeatedly; WinForms
        /// rejects a second binding on the same "Value" property. Passing true enables formatting
        /// for the bound value.
        /// </summary>
        private void bindingRendimiento()
        {
            ewnumericupdownPrevistas.DataBindings.Clear();
            ewnumericupdownPrevistas.DataBindings.Add("Value", Documento, "_Previstas", true);
            ewnumericupdownRendimiento.DataBindings.Clear();
            ewnumericupdownRendimiento.DataBindings.Add("Value", Documento, "_Rendimiento", true);
        }

        #region FUNCIONES PANTALLA

        protected override void _Bloquear_Controles()
        {
            // True for every state other than HayDocumento. While it is true, the number field and
            // the browse button stay usable so a note can be looked up.
            bool lPantallaInactiva = (_EstadoDocumento != EstadosDocumento.HayDocumento);   //Pantalla inactiva

            // The base call comes first, so every assignment below overrides what the base sets.
            base._Bloquear_Controles();

            ewtextboxNumero.ReadOnly = !lPantallaInactiva;

            btBrowAlbaranProduccion.Enabled = lPantallaInactiva;

            // In read-only mode the screen counts as inactive, so every field further down locks.
            // The four buttons here are enabled because _ReadOnly is true, and the number field
            // becomes read-only.
            if (_ReadOnly)
            {
                lPantallaInactiva = _ReadOnly;

                btNuevo.Enabled = _ReadOnly;
                btImprimir.Enabled = _ReadOnly;
                btObserva.Enabled = _ReadOnly;
                btPropiedad.Enabled = _ReadOnly;

                ewtextboxNumero.ReadOnly = _ReadOnly;
            }

            // A finished or transferred note locks its lines and header fields even when it is
            // loaded and the form is editable.
            bool lAcabatTraspasat = albaranProduccion._Acabado || albaranProduccion._Traspasado;

            mantegridLinies._ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            txtFecha.Enabled = !lPantallaInactiva && !lAcabatTraspasat;
            ewdatetimeF_Acabado.Enabled = false;

            txtAlmacen._ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            txtOperario._ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            txtObra._ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            txtArticulo._ReadOnly = lPantallaInactiva || lAcabatTraspasat;

            // This replaces the earlier enabling of btPropiedad, so after this line it depends
            // only on the transferred flag.
            btPropiedad.Enabled = !albaranProduccion._Traspasado;
            btConsultarAsignacion.Enabled = !albaranProduccion._Traspasado;

            // Size, colour and weight are re-evaluated only when an article is loaded. Otherwise
            // these controls keep whatever Enabled state they had before.
            if(!string.IsNullOrWhiteSpace(albaranProduccion._Articulo) && albaranProduccion._oArticulo != null)
            {
                txtTalla.Enabled = _lColor && albaranProduccion._oArticulo._Con_TallasyColores;
                txtColor.Enabled = _lColor && albaranProduccion._oArticulo._Con_TallasyColores;
                ewnumericupdownPeso.Enabled = _lPeso && albaranProduccion._oArticulo._Con_Peso;
            }

            ewnumericupdownEntrada.ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            // ReadOnly is updated only on enabled controls. A disabled control keeps its previous
            // ReadOnly value.
            if(ewnumericupdownPeso.Enabled)
            {
                ewnumericupdownPeso.ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            }
            // Planned and yield are display-only; their values come from the bindings in
            // bindingRendimiento.
            ewnumericupdownPrevistas.ReadOnly = true;
            ewnumericupdownRendimiento.ReadOnly = true;
            if(txtTalla.Enabled)
            {
                txtTalla._ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            }
            if(txtColor.Enabled)
            {
                txtColor._ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            }
            ewtextboxReferencia.ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            ewtextboxReferencia.MaxLength = 30;
            ewTxtCosteEstructura.ReadOnly = lPantallaInactiva || lAcabatTraspasat;
            actualizarLabelProduccionCabecera();
            if(_EstadoDocumento == EstadosDocumento.NoHayDocumento)
            {
                actualizarLabelProduccionDetalle(null);
            }
            // The part-cost labels are only ever hidden here, never shown.
            if(!_lConPartes)
            {
                ewlabelUnitarioPartes.Visible = false;
                ewlabelUnitarioPartesValor.Visible = false;
                ewlabelTotalPartes.Visible = false;
                ewlabelTotalPartesValor.Visible = false;
            }
        }

        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            // An empty number means nothing is on screen, so only a warning is shown.
            if (string.IsNullOrWhiteSpace(albaranProduccion._Numero))
            {
                FUNCTIONS._MessageBox("Para poder continuar debe haber un documento en pantalla.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The finished flag is tested first, so a note that is both finished and
                // transferred reports as finished.
                if (albaranProduccion._Acabado || albaranProduccion._Traspasado)
                {
                    if (albaranProduccion._Acabado)
                    {
                        FUNCTIONS._MessageBox("No se puede eliminar un albarán de producción acabado.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("No se puede eliminar un albarán de producción traspasado.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    return;
                }

                bool bHayLineasMP = false;
                // The check may set bHayLineasMP through ref. A false result cancels the deletion.
                bool bContinuar = albaranProduccion._Comprobaciones_Antes_Delete_Documento(ref bHayLineasMP, llPreguntar);

                if (!bContinuar)
                {
                    return;
                }

                // When raw-material lines exist, the base deletion runs without its own
                // confirmation prompt.
                if (bContinuar && bHayLineasMP)
                {
                    llPreguntar = false;
                }

                // The empty-value check on the article field is switched off only while the base
                // deletion runs, then switched back on.
                txtArticulo._Control_Valor_Vacio = false;
                base._Borrar_Documento(llPreguntar);
                txtArticulo._Control_Valor_Vacio = true;
                // If the screen ended up empty, focus moves to the number field so the next note
                // can be typed in.
                switch (_EstadoDocumento)
                {
                    case EstadosDocumento.NoHayDocumento:
                        ewtextboxNumero.Focus();
                        break;
                    case EstadosDocumento.HayDocumento:
                    case EstadosDocumento.EntrandoNuevo:
                    case EstadosDocumento.DocumentoBloqueado:
                        //no hay nada que hacer
                        break;
                    default:
                        break;
                }
            }

        }

        protected override void _Observaciones_Documento()
        {
            bool lReadOnly = false;

            // With no document, this returns silently; an empty number shows a warning instead.
            if (_oDocumento == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _oDocumento._Mostrar_Mensaje_Aviso("Para poder continuar debe haber un documento en pantalla.");
            }
            else
            {
                // The dialog opens read-only when the document is in use or the form is read-only.
                lReadOnly = (bool)(_oDocumento._EnUso || _ReadOnly);

                using (frmObserv frmObserv = new frmObserv(lReadOnly))
                {
                    frmObserv._Text = _oDocumento._Observa;
                    frmObserv._ShowDialog();

                    // The text is written back and the remarks display refreshed only when the
                    // user accepted and editing was allowed.
                    if (frmObserv.Aceptar && !lReadOnly)
                    {
                        _oDocumento._Observa = frmObserv._Text;
                        _Refrescar_Observaciones();
                    }
                }
            }
        }    

        #endregion  FUNCIONES PANTALLA
    }
}
