// Written from its callers (FormAsientosModificados): the grid of exported entries that were
// modified afterwards, bound to the list it is given, and the opening of the selected entry.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.@global;
using gardenix.portalcli.Negocio.Clases;

namespace gardenix.portalcli.Visual.UserControls
{
    public class UserAsientosModificados : UserControl
    {
        private DataGridView gridAsientos;
        private List<AsientoModificado> _lstAsientosModificados = new List<AsientoModificado>();

        public List<AsientoModificado> _AsientosModificados
        {
            get { return _lstAsientosModificados; }
            set
            {
                _lstAsientosModificados = value ?? new List<AsientoModificado>();
                gridAsientos.DataSource = _lstAsientosModificados;
            }
        }

        public UserAsientosModificados()
        {
            gridAsientos = new DataGridView();
            gridAsientos.Dock = DockStyle.Fill;
            gridAsientos.ReadOnly = true;
            gridAsientos.AllowUserToAddRows = false;
            gridAsientos.AllowUserToDeleteRows = false;
            gridAsientos.MultiSelect = false;
            gridAsientos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridAsientos.AutoGenerateColumns = false;
            gridAsientos.Columns.Add(Columna("_Ejercicio", "Ejercicio", 70));
            gridAsientos.Columns.Add(Columna("_Asiento", "Asiento", 80));
            gridAsientos.Columns.Add(Columna("_Fecha", "Fecha", 90));
            gridAsientos.Columns.Add(Columna("_Referencia", "Referencia", 150));
            gridAsientos.Columns.Add(Columna("_Concepto", "Concepto", 350));
            Controls.Add(gridAsientos);
        }

        /// <summary>
        /// Opens the entry of the selected row; the year is the row's, or the working year when
        /// the row has none. Nothing happens without a selected row.
        /// </summary>
        public void _NavegarAsiento()
        {
            AsientoModificado loAsiento = gridAsientos.CurrentRow?.DataBoundItem as AsientoModificado;
            if (loAsiento == null)
                return;

            string lcEjercicio = string.IsNullOrWhiteSpace(loAsiento._Ejercicio) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) : loAsiento._Ejercicio;
            Asientos loAsientos = new Asientos();
            // The year names the database, as RemesaBancaria loads an entry of another year.
            loAsientos._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), loAsiento._Asiento, lcEjercicio);
            loAsientos._Show();
        }

        private static DataGridViewTextBoxColumn Columna(string tcPropiedad, string tcTitulo, int tnAncho)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = tcPropiedad, HeaderText = tcTitulo, Width = tnAncho };
        }
    }
}
