/*
 * Lists sales delivery notes whose accumulated points have moved from one fiscal year to another,
 * lets the user tick rows in a grid, and hands them to a TraspasoPuntosEjercicio object to
 * transfer the points. On Load, _Mostrar_Datos asks that object to fill its _Albaranes table,
 * binds the table to the grid and sets the amount formats. The Accept button checks that rows are
 * ticked, runs the transfer, reports _Error_Message, then reloads the grid. The form and the
 * transfer object share the _Albaranes table, so ticks made in the grid are the selection the
 * transfer reads.
 */
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.formul.Forms;
using brinoria.@global;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.listados.Clases;
using gardenix.fideliza.Negocio.Clases;

namespace gardenix.fideliza.Visual.Forms
{
    /// <summary>
    /// Clase Formulario frmTraspasoPuntosEjercicio
    /// </summary>
    public partial class frmTraspasoPuntosEjercicio : FormDialog
    {
        // Clase traspaso de puntos de ejercicio
        public TraspasoPuntosEjercicio _oTrasptos;

        /// <summary>
        /// constructor de la clase
        /// </summary>
        public frmTraspasoPuntosEjercicio()
            : base()
        {
            InitializeComponent();
            // The parameterless constructor builds its own transfer object, so Load always has
            // something to fill the grid from.
            _oTrasptos = new TraspasoPuntosEjercicio();
            this._Pantalla = "TRASPTOS";
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public frmTraspasoPuntosEjercicio(TraspasoPuntosEjercicio toTrasptos)
            : base()
        {
            InitializeComponent();
            // The caller's object is kept as given; if it is null, the Load handler skips loading
            // and the grid stays empty.
            _oTrasptos = toTrasptos;
            this._Pantalla = "TRASPTOS";
        }

        /// <summary>
        /// Muestra los albaranes de venta con puntos a traspasar
        /// </summary>
        public void _Mostrar_Datos()
        {
            // Para que acepte cambios en el datagridview
            this.ewgridAlbaranes.AutoGenerateColumns = false;

            // Generamos el select
            if (_oTrasptos._Obtener_Datos() == true)
            {
                // Show data on grid
                this.ewgridAlbaranes.DataSource = _oTrasptos._Albaranes;

                // Bind grid columns
                this.ewgridAlbaranes.Columns["colSel"].DataPropertyName = "Sel";
                // These names must match the column names of the _Albaranes table.
                // AutoGenerateColumns is off, so only the columns from the designer are shown.
                this.ewgridAlbaranes.Columns["colNumero"].DataPropertyName = "Numero";
                this.ewgridAlbaranes.Columns["colLetra"].DataPropertyName = "Letra";
                this.ewgridAlbaranes.Columns["colFecha"].DataPropertyName = "Fecha";
                this.ewgridAlbaranes.Columns["colCliente"].DataPropertyName = "Cliente";
                this.ewgridAlbaranes.Columns["colDivisa"].DataPropertyName = "Divisa";
                this.ewgridAlbaranes.Columns["colImporte"].DataPropertyName = "Importe";
                this.ewgridAlbaranes.Columns["colImporteDivisa"].DataPropertyName = "Divisa_importe";
                this.ewgridAlbaranes.Columns["colTarjeta"].DataPropertyName = "Tarjetafid";

                // Alineación y mascaras
                var Mascara = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
                // The Importe column takes its format, decimal places and min/max range from the
                // global totals mask.
                DataGridViewNumericUpDownColumn columnTotal = (DataGridViewNumericUpDownColumn)this.ewgridAlbaranes.Columns["colImporte"];
                columnTotal.ValueType = typeof(decimal);
                columnTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnTotal.DefaultCellStyle.Format = Mascara._Mascara_Net;
                columnTotal.DecimalPlaces = Mascara._Num_Decimales;
                columnTotal.Maximum = Mascara._Rango_Max;
                columnTotal.Minimum = Mascara._Rango_Min;

                // _DivisaTodas is set before _DivisaMascaraImporte is read, so the currency-amount
                // column gets that format string. Its decimals and range still come from the
                // totals mask above.
                DivisaConfiguracion Divisa = new DivisaConfiguracion();
                Divisa._DivisaTodas = true;
                DataGridViewNumericUpDownColumn columnTotalDivisa = (DataGridViewNumericUpDownColumn)this.ewgridAlbaranes.Columns["colImporteDivisa"];
                columnTotalDivisa.ValueType = typeof(decimal);
                columnTotalDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnTotalDivisa.DefaultCellStyle.Format = Divisa._DivisaMascaraImporte;
                columnTotalDivisa.DecimalPlaces = Mascara._Num_Decimales;
                columnTotalDivisa.Maximum = Mascara._Rango_Max;
                columnTotalDivisa.Minimum = Mascara._Rango_Min;
            }
            else
            {
                // If loading fails, the grid is unbound, the error is shown and the form closes.
                // This also happens when the reload after a transfer fails.
                this.ewgridAlbaranes.DataSource = null;
                this._MessageBox(_oTrasptos._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Traspasa puntos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // This message only appears when the table is null or has no rows.
            if (_oTrasptos._Albaranes != null && _oTrasptos._Albaranes.Rows.Count > 0)
            {
                // The row filter runs on the bound table, not on the grid, so it sees the ticks
                // the checkbox column wrote back to the Sel column.
                if (_oTrasptos._Albaranes.Select("Sel = 1").Count() == 0)
                {
                    this._MessageBox("No ha seleccionado ningún albarán de venta a traspasar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // The transfer returns no result. Success or failure is read from _Error_Message
                // just below.
                _oTrasptos._Traspasar_Datos();

                // A null, empty or whitespace-only message counts as success.
                if (!String.IsNullOrWhiteSpace(_oTrasptos._Error_Message))
                {
                    // Show error message
                    this._MessageBox(_oTrasptos._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // All ok
                    this._MessageBox("Proceso finalizado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

                // Mostrar datos
                this._Mostrar_Datos();
            }
            else
            {
                // The same message covers both a table that failed to load and a table with no
                // rows.
                this._MessageBox("No hay registros a traspasar", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cerrar closes the form without transferring anything.
            this.Close();
        }

        /// <summary>
        /// Ticks or clears every grid row, then swaps the button caption to match the new state.
        /// </summary>
        private void ewcheckSelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Cambios grid
            if (ewcheckSelAll.Checked == true)
            {
                // Select all
                foreach (DataGridViewRow row in this.ewgridAlbaranes.Rows)
                {
                    // Index 0 is colSel because it is added first to the columns. Letting users
                    // reorder columns changes only the display order, not this index. The value is
                    // written through to the bound Sel column.
                    row.Cells[0].Value = true;
                }
            }
            else
            {
                // Unselect all
                foreach (DataGridViewRow row in this.ewgridAlbaranes.Rows)
                {
                    row.Cells[0].Value = false;
                }
            }

            // Cambiar literal
            if (ewcheckSelAll.Checked == true)
                this.ewcheckSelAll.Text = "Deseleccionar todo";
            else
                this.ewcheckSelAll.Text = "Seleccionar todo";
        }

        /// <summary>
        /// Carga formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmTraspasoPuntosEjercicio_Load(object sender, EventArgs e)
        {
            // Data is loaded here rather than in the constructor, so a failed load can close a
            // form that already exists.
            if (_oTrasptos != null)
            {
                // Mostrar datos
                this._Mostrar_Datos();
            }
        }
    }
}
