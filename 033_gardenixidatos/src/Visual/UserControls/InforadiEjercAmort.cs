/*
 * Lets the user pick a year from a drop-down and keeps it under key 50033 of lisElementos and in
 * each _Plinter_d2 line with that field id. The constructor seeds the key with the year before the
 * global "wc_any" value. On Load the combo is filled, and recargarValores selects the stored year,
 * whose change event pushes it into the lines.
 */
using gardenix.idatos.Negocio.Interficies;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    /// <summary>
    /// User Control - inforadiEjercAmort, en el se gestiona la seleccion del ejercicio.
    /// </summary>
    internal partial class inforadiEjercAmort : inforadiBase
    {
        public inforadiEjercAmort()
        {
            this.InitializeComponent();
            _Visible = false;
            _Idcampo = 50032;
            // lcAny is already set here because field initializers run before the constructor
            // body; with "2024" the stored default is "2023".
            int lnEjercicioActual = Convert.ToInt32(lcAny) - 1;
            this.lisElementos.Add(50033, Convert.ToString(lnEjercicioActual));
        }

        /// <summary>
        /// Indica si el combo se está rellenando/actualizando.
        /// </summary>
        private bool _bIsBinding;
        private readonly string lcAny = EW_GLOBAL._GetVariable("wc_any").ToString();

        private void inicializarValores()
        {
            DataTable table = new DataTable();
            table.Columns.Add("codigo");
            table.Columns.Add("nombre");
            // Years run from 2000 to one below lcAny, so a value of 2000 or less leaves the list
            // empty.
            for (int i = 2000; i < Convert.ToInt32(this.lcAny); i++)
            {
                DataRow row = table.NewRow();
                row["codigo"] = Convert.ToString(i);
                row["nombre"] = Convert.ToString(i);
                table.Rows.InsertAt(row, 0);
            }

            // Sorting these string columns descending orders four-digit years the same as numbers,
            // and ToTable copies the rows in view order, so "2023" comes first.
            table.DefaultView.Sort = " nombre DESC";
            table = table.DefaultView.ToTable();

            this._bIsBinding = true;
            this.ewcmbEjercicio.DataSource = table;
            this.ewcmbEjercicio.DisplayMember = "nombre";
            this.ewcmbEjercicio.ValueMember = "codigo";
            this._bIsBinding = false;
            this.recargarValores();

        }

        /// <summary>
        /// Recarga los valores de los campos.
        /// </summary>
        protected override void recargarValores()
        {
            if (this.lisElementos.ContainsKey(50033))
            {
                this.ewcmbEjercicio.SelectedValue = Convert.ToString(this.lisElementos[50033]);
            }

            Refresh();
        }

        private void ewcmbEjercicio_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_bIsBinding && this._Plinter_d2.Count > 0)
            {
                // The pick is stored only when the first line's _ValDef is among the stored
                // values; the loop then copies key 50033 into the matching lines either way.
                if (this.lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    this.lisElementos[50033] = Convert.ToString(ewcmbEjercicio.SelectedValue);
                }
                foreach (ILineaPlinterD2 Linea in this._Plinter_d2)
                {
                    if (Linea._IdCampo == 50033)
                    {
                        Linea._ValDef = this.lisElementos[50033];
                    }
                }
            }
        }

        private void inforadiEjercAmort_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                inicializarValores();
            }
        }
    }
}
