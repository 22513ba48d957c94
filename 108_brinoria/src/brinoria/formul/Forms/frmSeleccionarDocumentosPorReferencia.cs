/*
 * Shows a list of document references in a read-only selection grid, with each reference split
 * into a letter column and a document column. Assigning _ReferenciasCliente rebuilds the grid's
 * table at once. A double click on any cell accepts the selection and closes the form with OK.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmSeleccionarDocumentosPorReferencia : Seleccionar
    {
        List<string> _oReferencias =new List<string>();

        public List<string> _ReferenciasCliente
        {
            // The getter returns the live list, so changing it without assigning the property
            // again does not reload the grid.
            get { return _oReferencias; }
            set
            {
                _oReferencias = value;
                _CargaReferencias();
            }
        }

        public frmSeleccionarDocumentosPorReferencia()
        {
            InitializeComponent();
        }

        private void frmSeleccionarDocumentosPorReferencia_Load(object sender, System.EventArgs e)
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _Width = 600;
            _Height = 400;
        }

        void _CargaReferencias()
        {
            DataRow row;
            DataTable _dtReferencias = new DataTable();
            _dtReferencias.Columns.Add("letra");
            _dtReferencias.Columns.Add("documento");
            foreach (string _pieza in _oReferencias)
            {
                // Entries of two characters or fewer are skipped. For example, "AB123" becomes
                // letra "AB" and documento "123". A null entry throws NullReferenceException.
                if (_pieza.Length > 2)
                {
                    row = _dtReferencias.NewRow();
                    row["letra"] = _pieza.Substring(0, 2);
                    row["documento"] = _pieza.Substring(2);
                    _dtReferencias.Rows.Add(row);
                }
            }
            // The grid shows the new table in place of any earlier one, so each assignment
            // replaces the listed rows rather than adding to them.
            _DataTable = _dtReferencias;
        }

        private void frmSeleccionarDocumentosPorReferencia__GridCellDobleClickEvent(object sender, DataGridViewCellEventArgs e)
        {
            _Aceptar();
            DialogResult = DialogResult.OK;
        }

        private void frmSeleccionarDocumentosPorReferencia_Shown(object sender, System.EventArgs e)
        {
            _Grid.ReadOnly = true;
        }
    }
}
