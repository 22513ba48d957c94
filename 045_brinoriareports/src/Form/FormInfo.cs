// Written from its callers (FormHandler's information button and the designer's global-variables
// menu entry): a dialog that lists a table; with _ShowButtons, Aceptar returns OK and
// _RowSelected holds the values of the row picked.
using System.Data;
using System.Windows.Forms;

namespace brinoria.reports.Form
{
    public class FormInfo : System.Windows.Forms.Form
    {
        private readonly DataGridView _oGrid = new DataGridView();
        private readonly FlowLayoutPanel _oButtons = new FlowLayoutPanel();

        public FormInfo()
        {
            this.Text = "Información";
            this.Width = 600;
            this.Height = 400;
            this.StartPosition = FormStartPosition.CenterParent;
            _oGrid.Dock = DockStyle.Fill;
            _oGrid.ReadOnly = true;
            _oGrid.AllowUserToAddRows = false;
            _oGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _oGrid.MultiSelect = false;
            _oGrid.CellDoubleClick += (s, e) => { if (_ShowButtons && e.RowIndex >= 0) { this.DialogResult = DialogResult.OK; } };

            Button loAceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK };
            Button loCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            _oButtons.Dock = DockStyle.Bottom;
            _oButtons.FlowDirection = FlowDirection.RightToLeft;
            _oButtons.Height = 35;
            _oButtons.Controls.Add(loCancelar);
            _oButtons.Controls.Add(loAceptar);
            _oButtons.Visible = false;
            this.AcceptButton = loAceptar;
            this.CancelButton = loCancelar;

            this.Controls.Add(_oGrid);
            this.Controls.Add(_oButtons);
        }

        /// <summary>Shows Aceptar and Cancelar, to pick a row.</summary>
        public bool _ShowButtons
        {
            get { return _oButtons.Visible; }
            set { _oButtons.Visible = value; }
        }

        public DataTable _DataSource
        {
            get { return _oGrid.DataSource as DataTable; }
            set { _oGrid.DataSource = value; }
        }

        /// <summary>The values of the row picked, or null when none is.</summary>
        public object[] _RowSelected
        {
            get
            {
                DataRowView loRow = _oGrid.CurrentRow == null ? null : _oGrid.CurrentRow.DataBoundItem as DataRowView;
                return loRow == null ? null : loRow.Row.ItemArray;
            }
        }
    }
}
