/*
 * Handles the footer, the "transferred" stamp and the options menu of the cost report form. The
 * footer labels are bound to totals on Documento. The stamp is built once by configurarSellos, and
 * refrescarTraspasado then shows or hides it from partesCostes._Traspasado. The options menu
 * offers duplicating the report and listing it, and both need a report to be loaded first.
 * Duplicating saves the report, asks for a new number in a dialog, and reloads the form under that
 * number.
 */
using System;
using brinoria.botones.Clases;
using brinoria.functions;
using brinoria.listados.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Negocio;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.botones.UserControls;
using brinoria.images.Properties;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento
    {
        #region Metodos

        /// <summary>
        /// Empties the per-operation-type summary, rebinds it to the grid and resets the footer to
        /// hours mode: the hh:mm labels are shown, the units total is hidden and the hours total
        /// reads "00:00".
        /// </summary>
        private void _RefrescarGridTipoOperaciones()
        {
            Documento._dtResumenPorTipoOperacion.Clear();
            ewgridResumenPorTipoOperacion.DataSource = Documento._dtResumenPorTipoOperacion;
            ewgridResumenPorTipoOperacion.Refresh();

            ewlabelhhmm.Visible = true;
            ewlabelHorasTotal.Visible = true;
            ewlabelUnidadesTotal.Visible = false;
            ewlabelTotal.Text = "Total horas";
            ewlabelHorasTotal.Text = "00:00";
            ewlabelUnidadesTotal.Text = "";
        }

        /// <summary>
        /// Realiza el binding del pie del formulario
        /// </summary>
        private void bindingPie()
        {
            // The null check stops a second "Text" binding being added to the same label on
            // repeated calls, which WinForms rejects. Later calls only re-read the value through
            // DataBindings[0], which assumes the Text binding is the label's first one. A null
            // total is shown as 0, formatted with the cost mask.
            if (ewlabelCantidadTotal.DataBindings["Text"] == null) ewlabelCantidadTotal.DataBindings.Add("Text", Documento, "_Totaldoc", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelCantidadTotal.DataBindings[0].ReadValue();
            // Same pattern as above, formatted with the units mask instead of the cost mask.
            if (ewlabelUnidadesTotal.DataBindings["Text"] == null) ewlabelUnidadesTotal.DataBindings.Add("Text", Documento, "_Totaluni", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraUnidades._Mascara_Net);
            else ewlabelUnidadesTotal.DataBindings[0].ReadValue();
            // The hours binding has no mask or null value, so the value is shown as the property
            // formats it.
            if (ewlabelHorasTotal.DataBindings["Text"] == null) ewlabelHorasTotal.DataBindings.Add("Text", Documento, "_Totalhoras", true);
            else ewlabelHorasTotal.DataBindings[0].ReadValue();
        }

        private void configurarSellos()
        {
            // The stamp is a hidden 200x200 image placed at a fixed pixel position on the form.
            _loSelloTraspasado = new ewSello
            {
                Name = "_loSelloTraspasado",
                Size = new System.Drawing.Size(200, 200),
                _TipoSello = ewSello.enumTipoSellos.Imagen,
                _Imagen = Resources.sello_traspasado,
                Visible = false,
                Left = 407,
                Top = 260
            };
            this.Controls.Add(_loSelloTraspasado);
            // Brought to the front so it draws over the controls added before it. The lookup by
            // name works because Name was set to the same string above.
            this.Controls["_loSelloTraspasado"].BringToFront();
        }

        private void refrescarTraspasado()
        {
            // The stamp exists only after configurarSellos has run, so before that this call does
            // nothing.
            if (_loSelloTraspasado != null)
            {
                _loSelloTraspasado.Visible = partesCostes._Traspasado;
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// se lanza cuando returna el mostrar.
        /// </summary>
        private void frmPartesCostes_Shown(object sender, EventArgs e)
        {
            ewtextboxNumero.Focus();

            // Hands the current document to the navigation control once the form is displayed.
            btNavegacionOrden1._Documento = Documento;

            mantegridLinies._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mantegridLinies.Resize += MantegridLinies_Resize;
        }

        private void MantegridLinies_Resize(object sender, EventArgs e)
        {
            mantegridLinies._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // On every resize, columns are stretched to fill the width and the scroll bars are
            // removed.
            mantegridLinies._Grid.ScrollBars = ScrollBars.None;
        }

        private void btOpciones_Click(object sender, EventArgs e)
        {
            ewcontextmenustrip cm = new ewcontextmenustrip();
            // i holds the index of the item just added, so each Click handler attaches to its own
            // item. Adding a new item needs i to be incremented first.
            int i = 0;

            cm.Items.Clear();
            cm.Items.Add("Duplicar parte de costes");
            cm.Items[i].Click += this.DuplicarParte_Click;
            i++;
            cm.Items.Add("Listado de partes de costes");
            cm.Items[i].Click += this.ListadoPartesCostes_Click;
            // Opens the menu at the mouse position in screen coordinates.
            cm.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
        }

        private void ListadoPartesCostes_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(partesCostes._Codigo))
            {
                var btListado = new btListados() { _NombreListado = "LPARTESCOSTES" };

                // Limits the listing to the current report number, keyed by the name of the
                // listing's filter control.
                var cfVisual = new ConfiguradorFiltroVisual() { _Unico = partesCostes._Numero };
                btListado._DefaultValues.Add("txtParteCosteFabDesdeHasta", cfVisual);
                // Simulating a click runs the listing with the default filter applied.
                btListado.PerformClick();
            }
            else
            {
                FUNCTIONS._MessageBox("Debe estar situado en un parte para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
            }
        }

        private void DuplicarParte_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(partesCostes._Codigo))
            {
                if (!string.IsNullOrWhiteSpace(txtTipo_Coste._Codigo))
                {
                    // The report is saved before duplicating. If the save fails, nothing further
                    // happens and no message is shown here.
                    if (Save() == true)
                    {
                        frmDuplicarParteCoste fDuplicar = new frmDuplicarParteCoste();
                        fDuplicar._NumeroOrigen = partesCostes._Numero;
                        fDuplicar._ShowDialog();
                        if (fDuplicar.DialogResult == DialogResult.OK)
                        {
                            partesCostes._Numero = fDuplicar._NumeroNuevo;
                            partesCostes._Empresa = this._cEmpresa;
                            // Rebuilds the record key as company|number; for example, company "01"
                            // and number 125 give "01|125". This is set before _Load reloads the
                            // form onto the copy.
                            partesCostes._Codigo = partesCostes._Empresa + "|" + partesCostes._Numero;
                            partesCostes._Load();
                        }
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("Debe informar del tipo de coste para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Debe estar situado en un parte para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
            }
        }

        private void btObserva_Click(object sender, EventArgs e)
        {
            _Observaciones_Documento();
        }

        #endregion

        #region Designer

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components created by the designer only when called with disposing
            // true.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
