/*
 * Lets the user tick which serial codes of one document line are to be transferred, showing them
 * in a grid beside the article's code, description and picture. The caller fills _ListaSeries,
 * _Linea and optionally _SeriesSeleccionadas before showing the form. OnLoad then builds the
 * layout and grid, and OnShown ticks the rows already chosen. Row clicks and the mark-all checkbox
 * both go through TratarFila, which keeps the tick, the row colour and the units count in step.
 * Accepting rebuilds _SeriesSeleccionadas from the ticked rows for the caller to read.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.serie.Forms
{
    public partial class frmTraSerie : FormDialog
    {
        /// <summary>
        /// Grid data source; when it is null the form skips all preparation and shows empty.
        /// </summary>
        private BindingList<LinVenDetSeries> _oListaSeries;
        /// <summary>
        /// Codes to preselect on entry and, after accept, the codes the user ticked.
        /// </summary>
        private List<string> _lisSeriesSeleccionadas = new List<string>();
        /// <summary>
        /// Line whose article feeds the header fields and picture; Preparar_Formulario dereferences
        /// it, so it must be set whenever _ListaSeries is.
        /// </summary>
        private IDocumentLinea _oLinea;

        private Color _oColorActivos = Color.LightGreen;
        /// <summary>
        /// Captured from the grid's row template after the grid is built, so unticking restores the
        /// original background.
        /// </summary>
        private Color _oColorPerDefecte;

        #region 	PROPIEDADES (Getters and Setters)

        public BindingList<LinVenDetSeries> _ListaSeries
        {
            get { return _oListaSeries; }
            set { _oListaSeries = value; }
        }

        public List<string> _SeriesSeleccionadas
        {
            get { return _lisSeriesSeleccionadas; }
            set { _lisSeriesSeleccionadas = value; }
        }

        public IDocumentLinea _Linea
        {
            get { return _oLinea; }
            set { _oLinea = value; }
        }
        #endregion	



        #region 	CONSTRUCTORES
        /// <summary>
        /// Leaves _Linea null, so the caller must assign it through the property before the form
        /// loads.
        /// </summary>
        public frmTraSerie()
        {
            InitializeComponent();

            _Pantalla = "TRASERIE";
        }

        public frmTraSerie(IDocumentLinea toLinea)
        {
            InitializeComponent();
            _Linea = toLinea;

            _Pantalla = "TRASERIE";
        }
        #endregion


        #region MÉTODOS OVERRIDE DEL FORM

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Preparar_Formulario();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after OnLoad, so the grid is already bound; rows whose trimmed code is in the
            // preselected list are ticked and counted, starting from the designer value of zero.
            if (_oListaSeries != null && _lisSeriesSeleccionadas != null && _lisSeriesSeleccionadas.Count > 0)
            {
                foreach (DataGridViewRow oRow in _oGrid.Rows)
                {
                    string codigo = Convert.ToString(oRow.Cells["_Codigo"].Value).TrimEnd();
                    if (_lisSeriesSeleccionadas.Contains(codigo))
                    {
                        oRow.Cells["_Seleccion"].Value = true;
                        _Change_Color(oRow.Index, _oColorActivos);
                        _otxtUnidades.Value++;
                    }
                }
            }
        }
        #endregion


        #region FUNCIONES
        private void Preparar_Formulario()
        {
            // Without a series list nothing is wired up, so the buttons stay where the designer
            // placed them.
            if (_oListaSeries == null)
                return;


            // The inherited buttons are moved into the right-to-left flow panel, so the one added
            // first sits rightmost.
            _oFlowBotones.Controls.Add(btSalir1);
            _oFlowBotones.Controls.Add(btDocCancelar1);
            _oFlowBotones.Controls.Add(btDocAceptar1);


            var oEdad = new ewMascara("999");

            _otxtUnidades.DecimalPlaces = 0;
            _otxtArticulo.ReadOnly = true;
            _otxtUnidades.ReadOnly = true;
            _otxtDefinicion.ReadOnly = true;
            _otxtColor.ReadOnly = true;
            _otxtTalla.ReadOnly = true;


            ewPanelTyC.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            var oArticulo = new Articulo(_oLinea._Articulo);
            var dt = new DataTable();
            // The first column of the first image row is used as the picture location; with no
            // rows a built-in placeholder image is shown instead.
            dt = oArticulo._Recuperar_Imagenes();
            if (dt.Rows.Count != 0)
            {
                _oPictureboxArticulo.ImageLocation = dt.Rows[0].ItemArray[0].ToString();
            }
            else
            {
                _oPictureboxArticulo.Image = brinoria.images.Properties.Resources.picture_no_available;
            }
            _oPictureboxArticulo.SizeMode = PictureBoxSizeMode.StretchImage;


            Preparar_Grid();
            _oColorPerDefecte = _oGrid.RowTemplate.DefaultCellStyle.BackColor;


            //binding
            _otxtArticulo.DataBindings.Clear();
            // Clearing first keeps a second preparation from adding a duplicate binding to Text,
            // which Windows Forms rejects.
            _otxtArticulo.DataBindings.Add("Text", _oLinea, "_Articulo", true);

            // Line types without a _Definicion property get the article's name instead, read after
            // loading the article.
            if (_oLinea.GetType().GetProperty("_Definicion") != null)
            {
                _otxtDefinicion.DataBindings.Clear();
                _otxtDefinicion.DataBindings.Add("Text", _oLinea, "_Definicion", true);
            }
            else
            {
                oArticulo._Load();
                _otxtDefinicion.Text = oArticulo._Nombre;
            }

            oArticulo._Load();
            _otxtColor.Text = oArticulo._Color;
            _otxtTalla.Text = oArticulo._Talla;


            ewPanelTyC.Visible = false;
            _MostrarCrearAccesoDirecto = _MostrarGestionAccesos = _MostrarAccesoFavoritos = false;
            _oFlowPpal.Dock = DockStyle.Fill;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        private void Preparar_Grid()
        {
            // Columns are defined by hand and matched to list properties by DataPropertyName, so a
            // column exists only where it is added here.
            _oGrid.AutoGenerateColumns = false;
            _oGrid.AllowUserToAddRows = false;

            _oGrid.RowHeadersVisible = false;
            _oGrid.MultiSelect = true;
            _oGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


            using (var oCelda = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCelda.Name = "_Codigo";
                oCelda.DataPropertyName = "_Codigo";
                oCelda.HeaderText = "Serie";
                oCelda.ValueType = typeof(string);
                oCelda.Visible = true;
                oCelda._NoParar = false;
                oCelda.ReadOnly = true;
                oCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                oCelda.ToolTipText = "Código de la Serie";
                
                _oGrid.Columns.Add(oCelda);
            }

           

            // Read-only so the grid never edits the tick itself; every change goes through
            // TratarFila to keep colour and count in step.
            using (var oCelda1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                oCelda1.Name = "_Seleccion";
                oCelda1.HeaderText = "Traspasar";
                oCelda1.ValueType = typeof(bool);
                oCelda1.IndeterminateValue = false; //no permite estado nulos, deja un True o False por nulos (seleccion multiple o sin registros)
                oCelda1.Visible = true;
                oCelda1._NoParar = false;
                oCelda1.ReadOnly = true;
                oCelda1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                oCelda1.ToolTipText = "Marcar la serie para traspaso";

                _oGrid.Columns.Add(oCelda1);
            }



            // _Seleccion has no DataPropertyName, so ticks live only in the grid cells and are
            // read back from there on accept.
            _oGrid.DataSource = _ListaSeries;

            _oGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(_oGrid_CellMouseDown);
            _oGrid.SelectionChanged += new EventHandler(_oGrid_SelectionChanged);
        }

        private void _oGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection on every change leaves the background set by _Change_Color as
            // the only mark on a row.
            _oGrid.ClearSelection();
        }

        private void _oGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indices are header clicks and are ignored.
            if ((e.RowIndex < 0))
                return;
            // Toggles the row: an empty or false cell becomes ticked, a true cell becomes
            // unticked.
            var isSelected = _oGrid["_Seleccion", e.RowIndex].Value == null || !(bool)_oGrid["_Seleccion", e.RowIndex].Value;
            TratarFila(e.RowIndex, isSelected);
        }

        private void _Change_Color(int tnRowIndex, Color toColor)
        {
            // Selection colour is set too, so the row shows the same colour while selected.
            _oGrid.Rows[tnRowIndex].DefaultCellStyle.SelectionBackColor = _oGrid.Rows[tnRowIndex].DefaultCellStyle.BackColor = toColor;
        }
        #endregion


        #region EVENTOS

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //devolver series seleccionadas
            _lisSeriesSeleccionadas = new List<string>();

            // The list is rebuilt from the ticked rows on every accept, so earlier selections not
            // ticked now are dropped. Codes are stored with trailing spaces trimmed.
            foreach (DataGridViewRow oReg in _oGrid.Rows)
            {
                // An empty cell casts to a null bool and counts as unticked.
                if (((bool?)oReg.Cells["_Seleccion"].Value).GetValueOrDefault())
                {
                    _lisSeriesSeleccionadas.Add(Convert.ToString(oReg.Cells["_Codigo"].Value).TrimEnd());
                }
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // No series are collected here, so _SeriesSeleccionadas keeps whatever it held before.
            this.DialogResult = DialogResult.None;
            Close();
        }

        private void Evento_MarcarDesmarcar_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                var isChecked = ewcheckbox1.Checked;
                // Resetting the count first makes the loop below end at a consistent total
                // whatever was ticked before: with 5 rows, checking starts at 0 and adds 5, while
                // unchecking starts at 5 and subtracts 5.
                _otxtUnidades.Value = isChecked ? 0.0m : _oGrid.Rows.Count;
                foreach (DataGridViewRow oRow in _oGrid.Rows)
                {
                    TratarFila(oRow.Index, isChecked);
                }
            }
        }

        /// <summary>
        /// Sets the tick and colour and moves the units count by one, with no check of the row's
        /// previous state, so callers must pass the value the row should change to.
        /// </summary>
        private void TratarFila(int tnIndex, bool tlSeleccionado)
        {
            _oGrid["_Seleccion", tnIndex].Value = tlSeleccionado;
            if (tlSeleccionado)
            {
                _Change_Color(tnIndex, _oColorActivos);
                _otxtUnidades.Value++;
            }
            else
            {
                _Change_Color(tnIndex, _oColorPerDefecte);
                _otxtUnidades.Value--;
            }
        }
        #endregion

    }
}
