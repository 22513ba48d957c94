// Written from its callers (AsistenteDatosDetalle): the company filter of the new-year wizard's
// document list. It offers the companies of the documents shown, with an empty choice for all.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CallaBex.S50.NuevoEjercicio.Interficies;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class txtEmpresaEjer : UserControl
    {
        public delegate void Codigo_Empresa_Cambiado(string tcEmpresa);

        /// <summary>
        /// Raised with the new company code ("" for all) when the user picks another company.
        /// </summary>
        public event Codigo_Empresa_Cambiado _Codigo_Empresa_Cambiado;

        private string _cEmpresa = "";

        public txtEmpresaEjer()
        {
            InitializeComponent();
            this.ewcomboEmpresa.SelectedIndexChanged += EwcomboEmpresa_SelectedIndexChanged;
        }

        /// <summary>
        /// Code of the chosen company; empty means every company.
        /// </summary>
        public string _Empresa
        {
            get { return _cEmpresa; }
            set
            {
                _cEmpresa = value ?? "";
                if (this.ewcomboEmpresa.Items.Contains(_cEmpresa))
                {
                    this.ewcomboEmpresa.SelectedItem = _cEmpresa;
                }
            }
        }

        /// <summary>
        /// Fills the choices with the companies of the given documents, keeping the chosen one when
        /// it is still among them and going back to all companies otherwise, and raises
        /// _Codigo_Empresa_Cambiado with the company kept.
        /// </summary>
        public void _CargarEmpresas(List<IDocDetalle> tlstDetalle)
        {
            List<string> llstEmpresas = (tlstDetalle ?? new List<IDocDetalle>())
                .Select(detalle => (detalle._empresa ?? "").Trim())
                .Where(empresa => empresa != "")
                .Distinct()
                .OrderBy(empresa => empresa)
                .ToList();

            string lcEmpresa = llstEmpresas.Contains(_cEmpresa) ? _cEmpresa : "";

            this.ewcomboEmpresa.SelectedIndexChanged -= EwcomboEmpresa_SelectedIndexChanged;
            this.ewcomboEmpresa.Items.Clear();
            this.ewcomboEmpresa.Items.Add("");
            llstEmpresas.ForEach(empresa => this.ewcomboEmpresa.Items.Add(empresa));
            this.ewcomboEmpresa.SelectedItem = lcEmpresa;
            this.ewcomboEmpresa.SelectedIndexChanged += EwcomboEmpresa_SelectedIndexChanged;

            // Raised even when the chosen company stays: its caller has just listed every
            // company's documents and filters them again on it.
            _cEmpresa = lcEmpresa;
            _Codigo_Empresa_Cambiado?.Invoke(_cEmpresa);
        }

        private void EwcomboEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
            string lcEmpresa = Convert.ToString(this.ewcomboEmpresa.SelectedItem ?? "");
            if (lcEmpresa == _cEmpresa)
            {
                return;
            }
            _cEmpresa = lcEmpresa;
            _Codigo_Empresa_Cambiado?.Invoke(_cEmpresa);
        }
    }
}
