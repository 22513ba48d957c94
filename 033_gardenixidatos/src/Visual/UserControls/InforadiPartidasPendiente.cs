/*
 * Offers two ways to calculate the pending amount and keeps the chosen code, ".F." or ".T.", under
 * key 50057 of lisElementos and in each _Plinter_d2 line with that field id. The constructor seeds
 * the key with ".T." and fills the combo at once. recargarValores then selects the stored code,
 * and the SelectedIndexChanged handler writes later picks back.
 */
using gardenix.idatos.Negocio.Interficies;
using brinoria.objetos;
using System;
using System.Data;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class InforadiPartidasPendiente : inforadiBase
    {
        public InforadiPartidasPendiente()
        {
            this.InitializeComponent();
            _Visible = false;
            _Idcampo = 8293;
            this.lisElementos.Add(50057, ".T.");
            // The combo is filled and the stored value is selected during construction, not on
            // Load.
            this.inicializarValores();
        }

        /// <summary>
        /// Indica si el combo se está rellenando/actualizando.
        /// </summary>

        private bool _bIsBinding;

        private void inicializarValores()
        {
            DataTable lotTable = new DataTable();

            lotTable.Columns.Add("codigo", typeof(string));
            lotTable.Columns.Add("nombre", typeof(string));

            DataRow llwRow = lotTable.NewRow();
            llwRow["codigo"] = ".F.";
            llwRow["nombre"] = "Sobre importe pendiente de amortizar";
            lotTable.Rows.Add(llwRow);

            llwRow = lotTable.NewRow();
            llwRow["codigo"] = ".T.";
            llwRow["nombre"] = "Sobre importe a amortizar";
            lotTable.Rows.Add(llwRow);

            _bIsBinding = true;
            this.ewcmbCalculoTablaAmortizacion.DataSource = lotTable;
            this.ewcmbCalculoTablaAmortizacion.DisplayMember = "nombre";
            this.ewcmbCalculoTablaAmortizacion.ValueMember = "codigo";
            // Selecting ".T." while the flag is set keeps the handler from writing during binding;
            // recargarValores then reapplies whatever value is stored.
            ewcmbCalculoTablaAmortizacion.SelectedValue = ".T.";
            _bIsBinding = false;

            this.recargarValores();
        }

        /// <summary>
        /// Recarga los valores de los campos.
        /// </summary>
        protected override void recargarValores()
        {
            if (this.lisElementos.ContainsKey(50057))
            {
                this.ewcmbCalculoTablaAmortizacion.SelectedValue =
                    Convert.ToString(this.lisElementos[50057]);
            }

            Refresh();
        }

        /// <summary>
        /// Evento SelectedIndexChanged del combo.
        /// Guarda el valor seleccionado del combo en la posición
        /// correspondiente de la lista de elementos
        /// </summary>
        private void ewcmbCalculoTablaAmortizacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bIsBinding && this._Plinter_d2.Count > 0)
            {
                // The selection is stored only when lisElementos holds the first line's _ValDef as
                // a value. Every line with field id 50057 then gets the stored value either way,
                // so a skipped store writes the old code back.
                if (this.lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    this.lisElementos[50057] = Convert.ToString(
                        ewcmbCalculoTablaAmortizacion.SelectedValue);
                }

                foreach (ILineaPlinterD2 Linea in _Plinter_d2)
                {
                    if (Linea._IdCampo == 50057)
                    {
                        Linea._ValDef = this.lisElementos[50057];
                    }
                }
            }
        }
    }
}
