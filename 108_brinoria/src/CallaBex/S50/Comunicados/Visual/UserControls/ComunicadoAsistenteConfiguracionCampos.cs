/*
 * Shows a list of CheckFields entries in a grid where the user ticks which ones to keep. The
 * constructor stores the caller's list, and OnCreateControl builds a check box column, a caption
 * column and a hidden name column, then binds the grid to that list so _ListColumns reads back the
 * ticked state.
 */
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistenteConfiguracion;
using static brinoria.objetos.UserControls.Mantegrid;


namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ComunicadoAsistenteConfiguracionCampos : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Kept by reference, not copied, so ticks made in the grid land on the caller's
        /// CheckFields objects.
        /// </summary>
        private List<CheckFields> _oListColumns;
        public List<CheckFields> _ListColumns
        { get { return _oListColumns; } }
        /// <summary>
        /// A null list is not caught here; it fails later when OnCreateControl wraps it in a
        /// BindingList.
        /// </summary>
        public ComunicadoAsistenteConfiguracionCampos(List<CheckFields> toList )
        {
            InitializeComponent();
            _oListColumns = toList;
        }
        protected override void OnCreateControl()
        {
            // Columns are added only while the grid has none, so a repeated call does not add the
            // three columns twice.
            if (ewGridColumns.Columns.Count == 0)
            {
                var oColSel = new ewDataGridViewCheckBoxColumn();
                {
                    oColSel.Name = "SEL";
                    oColSel.HeaderText = "";
                    oColSel.Visible = true;
                    // Bound to _Checked; this is the only editable column.
                    oColSel.DataPropertyName = "_Checked";
                    oColSel.ValueType = typeof(bool);
                    oColSel.ReadOnly = false;
                    oColSel._SelectionColumn = true;
                    oColSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                    oColSel.Width = 80;
                    oColSel.Tag = "checked";
                    this.ewGridColumns.Columns.Add(oColSel);
                }

                var oColNombieCaption = new ewDataGridViewTextBoxColumn();
                {
                    oColNombieCaption.HeaderText = "Columna";
                    oColNombieCaption.Name = "CAPTION";
                    oColNombieCaption.Visible = true;
                    oColNombieCaption.DataPropertyName = "_Caption";
                    oColNombieCaption.ValueType = typeof(string);
                    oColNombieCaption.ReadOnly = true;
                    oColNombieCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    this.ewGridColumns.Columns.Add(oColNombieCaption);
                }

                var oColNombreControl = new ewDataGridViewTextBoxColumn();
                {
                    oColNombreControl.Name = "NAME";
                    // Hidden, but keeps each entry's _Name in its row.
                    oColNombreControl.Visible = false;
                    oColNombreControl.DataPropertyName = "_Name";
                    oColNombreControl.ValueType = typeof(string);
                    oColNombreControl.ReadOnly = true;
                    this.ewGridColumns.Columns.Add(oColNombreControl);
                }

                // Must be off before DataSource is set, or the grid would generate extra columns
                // from the CheckFields properties beside the three defined above.
                ewGridColumns.AutoGenerateColumns = false;
                ewGridColumns.DataSource = new BindingList<CheckFields>(_ListColumns);
            }
        }
    }
}
