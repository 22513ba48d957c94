// Written from its caller (the listing of manual price changes by rate list, which takes the rate
// list code from characters 8-9 of the chosen item and treats an empty item as every rate list):
// no file held it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Opción de listado: elige la tarifa con cambios de precio pendientes que se va a aplicar.
    /// </summary>
    public class ctModifPvpPendientes : UserControl
    {
        private const string _cPrefijo = "Tarifa: ";

        private readonly ewlabel lblTitulo = new ewlabel();
        public readonly ewcombobox ewcbModifPvpPendienteAplicar = new ewcombobox();

        public delegate void _SelectedIndexChanged_After_Handler(object sender, EventArgs e);

        /// <summary>
        /// Raised after the choice changes; the sender is the combo.
        /// </summary>
        public event _SelectedIndexChanged_After_Handler _SelectedIndexChanged_After;

        public ctModifPvpPendientes()
        {
            lblTitulo.AutoSize = true;
            lblTitulo.Text = "Cambios de precio pendientes a aplicar";
            lblTitulo.Location = new System.Drawing.Point(0, 4);
            ewcbModifPvpPendienteAplicar.DropDownStyle = ComboBoxStyle.DropDownList;
            ewcbModifPvpPendienteAplicar.Location = new System.Drawing.Point(0, 24);
            ewcbModifPvpPendienteAplicar.Width = 320;
            ewcbModifPvpPendienteAplicar.SelectedIndexChanged += ewcbModifPvpPendienteAplicar_SelectedIndexChanged;
            Controls.Add(lblTitulo);
            Controls.Add(ewcbModifPvpPendienteAplicar);
            Size = new System.Drawing.Size(330, 52);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode && brinoria.@global.EW_GLOBAL._EsEjecutable)
                _Cargar();
        }

        /// <summary>
        /// An empty first item, then one item per rate list with pending price changes. Filling
        /// raises no _SelectedIndexChanged_After, so the filters the listing restored stay.
        /// </summary>
        public void _Cargar()
        {
            ewcbModifPvpPendienteAplicar.SelectedIndexChanged -= ewcbModifPvpPendienteAplicar_SelectedIndexChanged;
            ewcbModifPvpPendienteAplicar.Items.Clear();
            ewcbModifPvpPendienteAplicar.Items.Add("");

            DataTable ldtPendientes = new DataTable();
            if (FUNCTIONS.existenModifPvpPendientes(ldtPendientes, new List<string>()) && ldtPendientes.Columns.Contains("tarifa"))
            {
                DataTable ldtTarifas = new DataTable();
                DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("GESTION", "TARIFAS"), ref ldtTarifas);

                foreach (string lcTarifa in ldtPendientes.AsEnumerable().Select(r => Convert.ToString(r["tarifa"]).Trim()).Distinct().OrderBy(t => t))
                {
                    string lcNombre = ldtTarifas.AsEnumerable()
                        .Where(r => Convert.ToString(r["codigo"]).Trim() == lcTarifa)
                        .Select(r => Convert.ToString(r["nombre"]).Trim()).FirstOrDefault() ?? "";
                    ewcbModifPvpPendienteAplicar.Items.Add(_cPrefijo + lcTarifa.PadRight(2) + " - " + lcNombre);
                }
                FUNCTIONS._DisposeDatatable(ldtTarifas);
            }
            FUNCTIONS._DisposeDatatable(ldtPendientes);

            ewcbModifPvpPendienteAplicar.SelectedIndex = 0;
            ewcbModifPvpPendienteAplicar.SelectedIndexChanged += ewcbModifPvpPendienteAplicar_SelectedIndexChanged;
        }

        private void ewcbModifPvpPendienteAplicar_SelectedIndexChanged(object sender, EventArgs e)
        {
            _SelectedIndexChanged_After?.Invoke(ewcbModifPvpPendienteAplicar, e);
        }
    }
}
