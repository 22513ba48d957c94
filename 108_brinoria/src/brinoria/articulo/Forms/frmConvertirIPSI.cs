/*
 * Lets the user tick tax codes in a grid and converts the ticked ones to IPSI through a
 * TipoIvaConversorIPSI. The Load handler creates that converter, binds the codes it returns,
 * prepends a checkbox column named "sel" and hooks the header click. The Accept button reuses the
 * same converter, so Load must have run first. Clicking the checkbox header flips every row at
 * once, with the column Tag remembering the last state. Accept collects the ticked codes, asks the
 * converter which of them are set up in models, and converts only the rest.
 */
using brinoria.articulo.Clases;
using brinoria.formul.Forms;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using static brinoria.functions.FUNCTIONS;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.articulo.Forms
{
    public partial class frmConvertirIPSI : FormDialog
    {
        /// <summary>
        /// Created in Load and kept for the Accept click, so the listing and the conversion share
        /// one instance.
        /// </summary>
        private TipoIvaConversorIPSI _tipoIvaConversorIPSI;

        public frmConvertirIPSI()
        {
            InitializeComponent();
        }

        private void frmConvertirIPSI_Load(object sender, EventArgs e)
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            lblDescripcion.Text = "Seleccione los tipos de IVA e IGIC que desea convertir a IPSI." +
                Environment.NewLine + "Se permitirá cambiar la tipología de los tipos de impuestos siempre que no estén configurados en ninguna " +
                "configuración de modelos en Empresa/Contabilidad/Modelos IVA/IRPF o Modelos IGIC";

           
            _tipoIvaConversorIPSI = new TipoIvaConversorIPSI();
            // The data source must supply a "codigo" column, since the header rename below and
            // Accept both read it by name.
            gridDatos.DataSource = _tipoIvaConversorIPSI.ObtenerCodigosIvaIgic();

            gridDatos.Columns["codigo"].HeaderText = "Código";
            gridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridDatos.AllowUserToAddRows = false;
            gridDatos.AllowUserToDeleteRows = false;
            gridDatos.AllowUserToOrderColumns = false;

            // Sorting is off for every column, so rows stay in the order the data source gave
            // them.
            foreach (DataGridViewColumn Columna in gridDatos.Columns)
            {
                Columna.SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            //Insertamos la columna para seleccionar
            ewDataGridViewCheckBoxColumn cbColumnSel = new ewDataGridViewCheckBoxColumn();
            cbColumnSel.HeaderText = "";
            cbColumnSel.Width = 30;
            cbColumnSel.Name = "sel";
            cbColumnSel.SortMode = DataGridViewColumnSortMode.NotSortable;
            cbColumnSel.Tag = "unchecked";
            cbColumnSel._ColumnHeaderImage = Resources._unchecked;
            cbColumnSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
            // Inserted at index 0 after binding, which is why the header click handler tests
            // ColumnIndex 0 for this column.
            gridDatos.Columns.Insert(0, cbColumnSel);

            // Every row is read-only except its checkbox cell, so only the selection can be
            // edited.
            foreach (DataGridViewRow fila in gridDatos.Rows)
            {
                fila.ReadOnly = true;
                fila.Cells["sel"].ReadOnly = false;
            }

            // Subscribed only after the "sel" column exists, since the handler looks it up by
            // name.
            gridDatos.ColumnHeaderMouseClick += GridDatos_ColumnHeaderMouseClick;

        }

        private void GridDatos_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //Si estamos en la columna sel controlamos los a marcar
            if (e.ColumnIndex == 0)
            {
                // A missing Tag counts as unchecked, so the first click ticks all rows; e.g. Tag
                // "checked" gives nuevoEstado "unchecked" and estadoSelec false.
                string estado = gridDatos.Columns["sel"].Tag?.ToString() ?? "unchecked";
                string nuevoEstado = (estado == "checked") ? "unchecked" : "checked";
                bool estadoSelec = (nuevoEstado == "checked");

                //Cambiamos el tag de la columna
                gridDatos.Columns["sel"].Tag = nuevoEstado;

                //Cambiamos la imagen de la columna
                ewDataGridViewCheckBoxColumn columnaCB = (ewDataGridViewCheckBoxColumn)gridDatos.Columns["sel"];
                if (nuevoEstado == "checked")
                {
                    columnaCB._ColumnHeaderImage = Resources._checked;
                }
                else
                {
                    columnaCB._ColumnHeaderImage = Resources._unchecked;
                }

                //Cambiar la celda actual antes del foreach por si estamos en una de esas celdas
                if (gridDatos.CurrentCell != null)
                {
                    // The current checkbox cell is closed with EndEdit and set first, so a pending
                    // edit there is committed before its value is replaced.
                    if (gridDatos.CurrentCell.ColumnIndex == 0 && !gridDatos.CurrentRow.IsNewRow)
                    {
                        gridDatos.EndEdit();
                        gridDatos.CurrentCell.Value = estadoSelec;
                        gridDatos.CurrentCell.Tag = nuevoEstado;
                    }
                }

                //Cambiamos la fila
                foreach (DataGridViewRow fila in gridDatos.Rows)
                {
                    // The new-row placeholder is skipped so no value is written into it.
                    if (!fila.IsNewRow)
                    {
                        fila.Cells["sel"].Value = estadoSelec;
                        fila.Cells["sel"].Tag = nuevoEstado;
                    }
                }
                gridDatos.Invalidate();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            List<string> tiposIvaSeleccionados;

            tiposIvaSeleccionados = new List<string>();
            foreach (DataGridViewRow fila in gridDatos.Rows)
            {
                // A checkbox never touched can hold null, which counts as not selected; any other
                // value is cast to bool.
                if (fila.Cells["sel"].Value != null && (bool)fila.Cells["sel"].Value == true)
                {
                    tiposIvaSeleccionados.Add(fila.Cells["codigo"].Value.ToString());
                }
            }
            if (tiposIvaSeleccionados.Count == 0)
            {
                MessageBox.Show("Debe seleccionar al menos un tipo de IVA o IGIC para convertir a IPSI.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Gives back the selected codes that appear in model configurations; an empty list
            // means all of them can be converted.
            List<string> codigosEnModelos = _tipoIvaConversorIPSI.ComprobarTiposModelos(tiposIvaSeleccionados);
            //Si hay códigos en modelos, no se puede convertir esos tipos de IVA
            if (codigosEnModelos.Count > 0)
            {
                if (_MessageBox("Los códigos seleccionados: " + string.Join(", ", codigosEnModelos) + ", están configurados en Modelos. Imposible convertir estos registros en IPSI." +
                   Environment.NewLine + "¿Desea continuar con el proceso?",
                   "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    // Resets the form's DialogResult so answering No leaves the dialog open for a
                    // new selection.
                    DialogResult = DialogResult.None;
                    return;
                }
                //Convertir aquellos que no están en modelos
                tiposIvaSeleccionados = tiposIvaSeleccionados.Except(codigosEnModelos).ToList();
                // The codes in models were just removed with Except; e.g. ticking A, B, C with B
                // in models leaves A and C, while ticking only B leaves none and nothing is
                // converted.
                if (tiposIvaSeleccionados.Count == 0)
                {
                    _MessageBox("No quedan tipos de IVA o IGIC seleccionados para convertir a IPSI.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Only the codes left after that removal are converted and listed; the return
                // skips the conversion below, which covers the case with no codes in models.
                _tipoIvaConversorIPSI.ConvertirTiposIva(tiposIvaSeleccionados);

                _MessageBox("Los tipos de impuestos se han cambiado correctamente. Códigos cambiados: " + string.Join(", ", tiposIvaSeleccionados), "Información", MessageBoxButtons.OK, 
                    MessageBoxIcon.Information);
                return;
            }
            
            //Si no hay códigos en modelos, convertir los tipos seleccionados
            _tipoIvaConversorIPSI.ConvertirTiposIva(tiposIvaSeleccionados);

            _MessageBox("Los tipos de impuestos se han cambiado correctamente. Códigos cambiados: " + string.Join(", ", tiposIvaSeleccionados), "Información", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    
        }

    }
}
