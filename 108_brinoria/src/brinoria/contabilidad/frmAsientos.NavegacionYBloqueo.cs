/*
 * Handles duplicating, navigating away from, deleting and locking the accounting entry shown in
 * the form, and keeps the currency control bound to the right object as the grid row changes.
 * Before navigation, the entry's lines are corrected and pending incidents block the move. The
 * entry is then saved, and the move goes ahead only if the save succeeds or its error text equals
 * FUNCTIONS._Mensaje_Evaluacion. Locking works in two layers: _Bloquear_Controles derives a
 * "working" flag from _EstadoDocumento and a blocked flag from the entry, then passes both to
 * _Bloquear_Controles_Especificos. During deletion, llBorrarDocumento makes the row-change handler
 * skip rebinding the currency control.
 */
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Linq;
using System.Data;
using brinoria.objetos.UserControls;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        #region _Duplicar

        /// <summary>
        /// Saves the current entry first; if that fails the error is shown and the duplicate dialog
        /// never opens. If the dialog ends with a different number, that entry is loaded, otherwise
        /// the form stays as it is.
        /// </summary>
        protected void _Duplicar()
        {
            if (!_oDocumento._Save())
            {
                PresentarMensajeError(false);
                return;
            }

            AsientosDuplicar loDuplicar = new AsientosDuplicar();

            // The dialog starts from the current number, so a different number afterwards is the
            // only signal that another entry should be loaded.
            loDuplicar._Numero = _oAsiento._Numero;
            loDuplicar._ShowDialog();

            if (loDuplicar._Numero != _oAsiento._Numero)
            {
                LoadAsiento(loDuplicar._Numero);
            }
        }

        #endregion

        #region _BtNavegacion_Click_Before

        /// <summary>
        /// Setting tlOk to false cancels the navigation action. Checks run only when an entry is
        /// loaded (_Numero &gt; 0); with number 0, tlOk is left as received.
        /// </summary>
        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            if (_oAsiento._Numero > 0)
            {
                // antes de validar que no hayan incidencias, corregimos las líneas

                ((Asientos)_oAsiento)._ValidacionesLineasAsiento();

                // Incidents still present after the line correction stop navigation before any
                // save is attempted.
                if (PresentarMensajeErrorIncidencias())
                {
                    tlOk = false;
                    return;
                }

                // The shared navigation checks may clear tlOk, and the save below runs only if it
                // is still true.
                _NavegacionClickBefore(teAccion, ref tlOk);

                if (tlOk)
                {
                    if (!_oDocumento._Save())
                    {
                        // The error text is captured before the message is presented, and trailing
                        // spaces are trimmed on both sides of the comparison below.
                        string lcErrorText = _oAsiento._Mensaje_Error.TrimEnd();

                        PresentarMensajeError(false);

                        // When the save error is exactly the evaluation message, the error is
                        // still shown but navigation proceeds; any other save error cancels it.
                        if (lcErrorText.Equals(FUNCTIONS._Mensaje_Evaluacion.TrimEnd()))
                        {
                            tlOk = true;
                        }
                        else
                        {
                            tlOk = false;
                        }                                                                        
                    }
                    else
                    {
                        // asignamos la última fecha en el control
                        AsignarFechaUltimoAsiento();
                    }
                }
            }
        }

        #endregion

        #region _Borrar_Documento

        /// <summary>
        /// Deletion needs a loaded entry; with number 0 a message is shown and nothing is deleted.
        /// </summary>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            if (_oAsiento._Numero == 0)
            {
                _MessageBox("Para poder continuar debe haber un asiento contable por pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, DialogResult.OK);
                return;
            }
            // Kept true while deleting, because the row-change handler checks this flag and skips
            // currency rebinding while lines disappear.
            llBorrarDocumento = true;
            if (_oAsiento._Delete())
            {
                // On success the entry data is unloaded and the form is marked as having no
                // document. The account panel is then cleared with null and the last-entry date is
                // reloaded.
                _oAsiento._DescargarDatos();
                _EstadoDocumento = EstadosDocumento.NoHayDocumento;
                llBorrarDocumento = false;
                RefrescarCuenta(null);
                CargarFechaUltimoAsiento();
            }
            else
            {
                // The flag is also reset on failure so later row changes behave normally; focus
                // returns to the first grid row.
                llBorrarDocumento = false;
                PresentarMensajeError(false);
                FocusGridLineas(0);
            }
        }

        #endregion

        #region _Bloquear_Controles

        protected override void _Bloquear_Controles()
        {
            bool lltrabajando = false;
            bool lbBloqueado = false;

            if (this.DesignMode)
                return;

            // Read-only state is taken from the entry's _Solo_Lectura on every call, so locking
            // always follows the loaded entry.
            _ReadOnly = _oAsiento._Solo_Lectura;
            lbBloqueado = this._ReadOnly;

            // Every state with a document, DocumentoBloqueado included, counts as working;
            // blocking is carried separately by lbBloqueado.
            switch (_EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento: lltrabajando = false; break;
                case EstadosDocumento.HayDocumento: lltrabajando = true; break;
                case EstadosDocumento.EntrandoNuevo: lltrabajando = true; break;
                case EstadosDocumento.DocumentoBloqueado: lltrabajando = true; break;
                default: lltrabajando = false; break;
            }


            lbEnUso.Visible = lbEnUso.Enabled = _oAsiento._EnUso;

            // On a read-only entry the date stays editable only while the entry has no number
            // (_Numero == 0).
            txtFecha.Enabled = (!lbBloqueado || _oAsiento._Numero == 0);

            // Lines are editable only when working and not blocked. Example: HayDocumento with
            // _Solo_Lectura false gives an editable grid, while DocumentoBloqueado with
            // _Solo_Lectura true leaves it read-only.
            mantegridLinies._ReadOnly = !lltrabajando || lbBloqueado;

            // Visible, displayed columns that are still read-only are unlocked here;
            // _Bloquear_Controles_Especificos, called next, locks Observaciones, DocRelacionado
            // and the optional columns again.
            if (!mantegridLinies._ReadOnly)
            {
                foreach (DataGridViewColumn loColumn in mantegridLinies._Grid.Columns
                                                                             .Cast<DataGridViewColumn>()
                                                                             .Where(x => x.Visible && x.Displayed && x.ReadOnly == true))
                {
                    loColumn.ReadOnly = false;
                }
            }


            btBrowAsientos1.Enabled = true;

            btNuevo.Enabled = true;
            btBorrar.Enabled = true;
            btImprimir.Enabled = true;

            // Runs before the base version so the specific settings are in place when the base
            // locking applies.
            _Bloquear_Controles_Especificos(lltrabajando, lbBloqueado);

            base._Bloquear_Controles();

            // hay que invocarlo aquí para no repetirlo dentro de bloquearcontroles_especificos que se repite dentro _oAsiento._Loadlineas(mantegridLineas._Grid)
            FUNCTIONS._EnabledGestionDocumental((Asientos)_oAsiento);
        }

        #endregion

        #region _Bloquear_Controles_Especificos

        protected override void _Bloquear_Controles_Especificos(bool tlEnabled, bool tlBloqueado)
        {
            base._Bloquear_Controles_Especificos(tlEnabled, tlBloqueado);

            bool lbSecundar = false;
            bool lbEnableControl = false;

            // The number is editable when nothing is being worked on and nothing is blocked, or
            // when the entry has no number yet. Example: NoHayDocumento with no read-only flag
            // gives tlEnabled false and tlBloqueado false, so the number is editable.
            lbEnableControl = ((!tlEnabled && !tlBloqueado) || _oAsiento._Numero == 0);

            txtNumero._ReadOnly = !lbEnableControl;
            txtOperacion.Enabled = tlEnabled && !tlBloqueado;
            divisaDocumentos.Enabled = tlEnabled && !tlBloqueado;

            // These columns are forced back to read-only after the generic unlock in
            // _Bloquear_Controles.
            mantegridLinies._Grid.Columns["Observaciones"].ReadOnly = true;
            mantegridLinies._Grid.Columns["DocRelacionado"].ReadOnly = true;

            if (EW_GLOBAL._Empresa._TrabajaEOS)
            {
                mantegridLinies._Grid.Columns["EOS"].ReadOnly = true;
            }

            // The secondary grid is editable only while working, not blocked, and with a current
            // line marked _Secundaria. When there is no current line, it counts as not secondary.
            if (_lSecundar)
            {
                IAsientosLinea loLinea = ObtenerIAsientosLinea(false);

                lbSecundar = (loLinea == null) ? (false) : (loLinea._Secundaria);

                this.gridSecundariasAsiento._ReadOnly = (!tlEnabled | tlBloqueado | !lbSecundar);
                mantegridLinies._Grid.Columns["Secundaria"].ReadOnly = true;
            }

            // The 347 reference, message and phone controls follow tlEnabled, while navigation and
            // the associated-document buttons stay enabled in every state.
            ewbtReferenciaMod347i.Enabled = tlEnabled;
            mensajeAsiento.Enabled = tlEnabled;
            btNavegacion.Enabled = true;

            // botonera asociados
            ewbtCobros.Enabled = true;
            ewbtCompras.Enabled = true;
            ewbtExtracto.Enabled = true;
            ewbtPagos.Enabled = true;
            ewbtVentas.Enabled = true;
            ewbtPredefinidos.Enabled = true;
            ewbtBusquedaImportes.Enabled = true;
            ewbtOpciones.Enabled = true;
            ewbtPrevisiones.Enabled = true;
            ewbtDuplicar.Enabled = true;
            buttonTelefonosCtaContable.Enabled = tlEnabled;

            // Phone data for the account is refreshed only when the control is usable.
            if (tlEnabled)
            {
                buttonTelefonosCtaContable._Refresh(null);
            }

            ucDocumentoAsociado._Enabled = tlEnabled;

            //desactiva sellos si no está en los asientos apertura cierre
            EstadoSellos();

            // Name, balance, imbalance, totals and VAT grid are always read-only, whatever the
            // state.
            ewtextboxNombre.ReadOnly = true;
            ewtextboxSaldo.ReadOnly = true;
            ewtextboxDescuadre.ReadOnly = true;
            ewtextboxTotalDebe.ReadOnly = true;
            ewtextboxTotalHaber.ReadOnly = true;
            gridIvaAsientos._Grid.ReadOnly = true;            
        }

        #endregion

        #region _Cargar_Propiedades_Documento

        /// <summary>
        /// After the base loads its properties, the entry takes its number from the number text
        /// box.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();
            _oAsiento._Numero = txtNumero._Numero;
        }

        #endregion

        #region _MantegridLinies__Row_New_Before

        /// <summary>
        /// A new row is refused while the current line has an empty or whitespace-only account;
        /// with no current line the row is allowed.
        /// </summary>
        protected override void _MantegridLinies__Row_New_Before(ref bool tlOk, bool tlInsert)
        {
            IAsientosLinea loLin;

            loLin = ObtenerIAsientosLinea(false);

            if (loLin != null && string.IsNullOrWhiteSpace(loLin._Cuenta))
            {
                tlOk = false;
                return;
            }
        }

        #endregion

        #region _MantegridLinies__RowChange

        protected override void _MantegridLinies__RowChange(System.Windows.Forms.DataGridViewRow tdgvCurrentRow)
        {
            base._MantegridLinies__RowChange(tdgvCurrentRow);

            if (tdgvCurrentRow != null)
            {
                // The grid row index is used directly as the index into _Lineas, so grid rows and
                // lines must stay in the same order.
                var tCurrentLineia = _oAsiento._Lineas[tdgvCurrentRow.Index];

                RefrescarCuenta(tCurrentLineia);
                RefrescarPlanContable(tCurrentLineia);
                // Skipped while a line or the whole document is being deleted. It is also skipped
                // when the remembered cell sits at row _Lineas.Count and below the grid's current
                // row. Example: with 3 lines, remembered row 3 and current row 2, nothing is
                // rebound.
                if ((mantegridLinies._CurrentCel == null || (mantegridLinies._CurrentCel.RowIndex != _oAsiento._Lineas.Count || !(mantegridLinies._CurrentCel.RowIndex > mantegridLinies._Grid.CurrentCell.RowIndex))) && !llBorrandoLinea && !llBorrarDocumento)
                {
                    // Per-line currency binding applies only when currency accounting is on.
                    if (_lDivisaConta && _oAsiento != null)
                    {
                        if (((Asientos)_oAsiento)._ConDistintaDivisa)
                        {
                            // Existing bindings are cleared before adding new ones, because
                            // WinForms rejects a second binding to the same property of a control.
                            divisaDocumentos._Documento = (AsientosLinea)tCurrentLineia;
                            // siempre que se cambie el documento elimina esta binding
                            if (divisaDocumentos.DataBindings.Count > 0)
                                divisaDocumentos.DataBindings.Clear();

                            divisaDocumentos.DataBindings.Add("_Divisa", tCurrentLineia, "_Divisa", true);
                            divisaDocumentos.DataBindings.Add("_Cambio", tCurrentLineia, "_Cambio", true);
                        }
                        else
                        {
                            // a veces puede permanecer como documento el asientoslineas (ya que es un objeto por referencia
                            // al mostrarse en la grid), a pesar de cambiar de entorno, por tanto comprobamos si _documento es de tipo asientosLinea
                            if (divisaDocumentos._Documento is AsientosLinea)
                            {
                                // Rebinding happens only when the control still points at a line,
                                // so moving between rows of a single-currency entry does not
                                // rebind every time.
                                divisaDocumentos._Documento = _oAsiento;
                                if (divisaDocumentos.DataBindings.Count > 0)
                                    divisaDocumentos.DataBindings.Clear();

                                divisaDocumentos.DataBindings.Add("_Divisa", _oAsiento, "_Divisa", true);
                                divisaDocumentos.DataBindings.Add("_Cambio", _oAsiento, "_Cambio", true);
                            }
                        }

                    }
                }
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Repeated calls return early through _disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Event subscriptions are dropped before the entry is disposed. The entry's _oForm
                // is then cleared so it no longer refers to this form.
                CancelarSuscripcionEventosObjetoAsiento();
                CancelarSubscripcionEventosGridSecundarias();                

                if (_oAsiento != null)
                {
                    ((Asientos)_oAsiento).Dispose();
                    _oAsiento._oForm = null;
                    _oAsiento = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base dispose runs on both the disposing and finalizer paths, and the flag is set
            // only after it completes.
            base.Dispose(disposing);
            _disposed = true;
        }

        #endregion
    }
}
