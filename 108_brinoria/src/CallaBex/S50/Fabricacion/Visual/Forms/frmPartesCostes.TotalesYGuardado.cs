/*
 * Handles the footer totals, the toolbar actions and the cost-type edits of the production cost
 * parts document form. Running totals in the footer labels are adjusted by deltas: the caller
 * passes the line's old and new values, so no full recount is needed. New, save and load are
 * passed on to `Documento`. Changing the cost type compares the calculation flag of the typed type
 * with the one in `lbCalculo`, which is seeded from the stored type. A type with a different flag
 * is refused while the grid has lines. Otherwise the grid columns and footer labels switch between
 * hours mode and units mode.
 */
using System;
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.objetos;

using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio.Mantes;
using brinoria.functions;
using brinoria.txtbox.UserControls;



namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmPartesCostes : FormBaseDocumento
    {
        #region Métodos

        #region Otros

        public void _SetError_OnControl(string tcBinding, string tcMensaje)
        {
        }

        public void _ActualizarTotal(decimal lnTotal, decimal lnTotal_old)
        {
            // Applies the change as a delta: remove the line's previous amount and add the new
            // one. For example, a label of 10, an old value of 3 and a new value of 5 give 12. The
            // label text must parse as a decimal under the current culture.
            decimal ldTotal = (Convert.ToDecimal(ewlabelCantidadTotal.Text) - lnTotal_old) + lnTotal;

            // The result is shown with the cost mask, so the next call parses the text this line
            // writes.
            ewlabelCantidadTotal.Text = Convert.ToDecimal(ldTotal).ToString(_oMascaraCoste._Mascara_Net);
        }

        public void _ActualizarUnidades(decimal lnUnid, decimal lnUnid_old)
        {
            // Uses the same delta scheme as the cost total, applied to the units footer label.
            decimal ldUnid = (Convert.ToDecimal(ewlabelUnidadesTotal.Text) - lnUnid_old) + lnUnid;

            ewlabelUnidadesTotal.Text = Convert.ToDecimal(ldUnid).ToString(_oMascaraCoste._Mascara_Net);
        }

        public void _ActualizarHoras(string lcHoras, string lcHoras_old)
        {
            var ldHoras = Convert.ToDecimal(ewlabelHorasTotal.Text);
            decimal ldTotal = new decimal();
            ewlabelHorasTotal.Text = Convert.ToDecimal(ldTotal).ToString();
        }

        public void _ActualizarBindingTotales()
        {
            bindingPie();
        }

        public void _RefrescarTotales()
        {
            ewlabelHorasTotal.Text = "00:00";
            ewlabelUnidadesTotal.Text = "";  
        }

        #endregion

        #region Eventos

        private void lbEnUso_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click on the in-use label unlocks the document and then refreshes the
            // operation-type grid.
            if (e.Button == MouseButtons.Right)
            {
                _Desbloquear_Documento();
                _RefrescarGridTipoOperaciones();
            }  
        }

        private bool PartesCostes_PreguntarSiBorrarDocumentoEjercicioAnterior(string message, string title)
        {
            // The default button is the second one (No), so pressing Enter does not confirm the
            // deletion.
            return FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        #endregion

        #region Botonera

        private bool Save()
        {
            // With no document bound there is nothing to save, and the call reports success.
            bool ok = true;

            if (Documento != null)
                ok = Documento._Save();

            return ok;
        }

        private void New()
        {
            if (Documento != null)
                Documento._New();

            // al hacer un _New dejar el foco en Número
            ewtextboxNumero.Focus();
        }

        #endregion

        #region Funcions

        private void btNuevo_Click(object sender, EventArgs e)
        {
            New();
        }

        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) confirms the number. A blank box lets the document advance its
            // own number; otherwise the typed number is taken. Either way the document is then
            // loaded.
            if (e.KeyChar == (char)13)
            {
                if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                    Documento._Suma_Numero();
                else
                    Documento._Numero = ewtextboxNumero.Text;

                Documento._Load();
            }
        }

        private void txtTipo_Coste__Codigo_Cambiado()
        {

            bool lbOk = true;

            // Keeps the hh:mm label's previous visibility so it can be restored if the new cost
            // type is refused.
            bool lbDiferent = ewlabelhhmm.Visible;

            ewlabelhhmm.Visible = true;

            // Si el Tipo de coste no está en blanco
            if (!string.IsNullOrWhiteSpace(txtTipo_Coste._Codigo))
            {
                PartesCostes loPartesOriginal = (PartesCostes)_ewMante;

                TipoCost loTipoCostOriginal;
             
                // Buscamos el tipo de coste del fichero
                if (!string.IsNullOrEmpty(loPartesOriginal._Tipo_Coste))
                {
                    // Seeds `lbCalculo` and `lnValor` from the type stored on the document; the
                    // later checks compare the typed type against these.
                    loTipoCostOriginal= new TipoCost(loPartesOriginal._Tipo_Coste);

                    this.lbCalculo = Convert.ToBoolean(loTipoCostOriginal._TipoCalculo);
                    this.lnValor = loTipoCostOriginal._Valor;
                }
                // Buscamos el tipo de coste que haya introducido el usuario
                TipoCost loTipoCost = new TipoCost(txtTipo_Coste._Codigo);
                loTipoCost._Load();

                // Si sigue siendo el mismo
                if ((!string.IsNullOrEmpty(loPartesOriginal._Tipo_Coste) && loPartesOriginal._Tipo_Coste == txtTipo_Coste._Codigo) ||
                    (string.IsNullOrEmpty(loPartesOriginal._Tipo_Coste) && !string.IsNullOrEmpty(txtTipo_Coste._Codigo)))
                {
                    this.lnValor = loTipoCost._Valor;
                    this.lbCalculo = Convert.ToBoolean(loTipoCost._TipoCalculo);
                }

                // Si el Tipo de coste inicial no esta en blanco y el Tipo de coste no es el mismo
                if (mantegridLinies != null && mantegridLinies._Grid.Rows.Count > 0 && 
                    !string.IsNullOrEmpty(loPartesOriginal._Tipo_Coste) && loPartesOriginal._Tipo_Coste != txtTipo_Coste._Codigo)
                {
                    // Comprobamos que se puede cambiar de coste
                    if(Convert.ToBoolean(loTipoCost._TipoCalculo) != this.lbCalculo)
                    {
                        // Mostramos el aviso
                        ewlabelhhmm.Visible = lbDiferent;


                        FUNCTIONS._MessageBox("No se puede cambiar la tipología de coste si existen líneas en el detalle de partes de producción.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        lbOk = false;
                        // Restauramos el tipo de coste
                        txtTipo_Coste._Codigo = loPartesOriginal._Tipo_Coste;
                    }
                    else
                    {
                        this.lnValor = loTipoCost._Valor;
                        this.lbCalculo = Convert.ToBoolean(loTipoCost._TipoCalculo);
                    }
                }

          

                // Si podemos cambiar de tipo de coste en la línea, o no hay documento asociado
                if (lbOk)
                {
                    partesCostes._lbTipoCalculoSaldo = Convert.ToBoolean(loTipoCost._TipoCalculo);
                    _ActualizarColumnGrid();

                   ewlabelhhmm.Visible = !Convert.ToBoolean(loTipoCost._TipoCalculo);
                    ewlabelHorasTotal.Visible = !Convert.ToBoolean(loTipoCost._TipoCalculo);
                    ewlabelUnidadesTotal.Visible = Convert.ToBoolean(loTipoCost._TipoCalculo);
                    ewlabelTotal.Text = !Convert.ToBoolean(loTipoCost._TipoCalculo) ? "Total horas" : "Total unidades";

                }
            }
            // Si el tipo de coste está en blanco
            else
            {

                // Here the box is blank. Clearing is refused only when a stored type exists and
                // the grid has lines; otherwise nothing changes.
                PartesCostes laPartesMesuresConversio = (PartesCostes)_ewMante;


                if (!string.IsNullOrEmpty(laPartesMesuresConversio._Tipo_Coste) && laPartesMesuresConversio._Tipo_Coste != txtTipo_Coste._Codigo && mantegridLinies != null && mantegridLinies._Grid.Rows.Count > 0) // Si el codigo es distinto al original
                        {
                           ewlabelhhmm.Visible = lbDiferent;
                            FUNCTIONS._MessageBox("No se puede cambiar la tipología de coste si existen líneas en el detalle de partes de producción.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            lbOk = false;
                            txtTipo_Coste._Codigo = laPartesMesuresConversio._Tipo_Coste;
                        }

                    
            }
        }

        public void _CargarValoresLineaGrid()
        {       
            // A blocked document keeps its lines untouched.
            if (_EstadoDocumento != brinoria.formul.EstadosDocumento.DocumentoBloqueado)
            {
                // Assumes the grid has a current cell.
                int lnIndiceFila = mantegridLinies._Grid.CurrentCell.RowIndex;

                // A line after the first copies column 0 from the row above, so consecutive lines
                // inherit that value.
                if (lnIndiceFila > 0)
                    mantegridLinies._Grid.Rows[lnIndiceFila].Cells[0].Value = Convert.ToString(mantegridLinies._Grid.Rows[lnIndiceFila - 1].Cells[0].Value);

                _ActualizarColumnGrid();
                
                // Outside loading, empty cells get defaults: column 2 takes the current time as
                // HH:mm and column 5 takes 0. While loading, column 5 is forced to 1.
                if (partesCostes._IsLoading==false)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(mantegridLinies._Grid.Rows[lnIndiceFila].Cells[2].Value)))
                    {
                        mantegridLinies._Grid.Rows[lnIndiceFila].Cells[2].Value = DateTime.Now.ToString("HH:mm");
                    }

                    if (string.IsNullOrEmpty(Convert.ToString(mantegridLinies._Grid.Rows[lnIndiceFila].Cells[5].Value)))
                    {
                        mantegridLinies._Grid.Rows[lnIndiceFila].Cells[5].Value = 0.0m;
                    }
                }
                else
                {
                    mantegridLinies._Grid.Rows[lnIndiceFila].Cells[5].Value = 1.0m;
                }
                

                // Rebinds the footer so the totals reflect the values just written.
                bindingPie();
            }
        }
        #endregion

        #endregion
    }
}
