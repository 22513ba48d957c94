using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instalador.Clases;

namespace Instalador.DTS.UserControls
{
    public partial class FiltroIncidencias : UserControl
    {
        public delegate void Delegar_Filtrar();
        /// <summary>
        /// Raised with no arguments; subscribers read _cTipoEstado, _cDB and _eTipoCategoria to
        /// learn the current filter.
        /// </summary>
        public event Delegar_Filtrar _Filtrar;

        protected internal string _cTipoEstado
        {
            get => Convert.ToString(ewcomboboxTipoEstado.SelectedItem);
        }

        protected internal string _cDB
        {
            get => Convert.ToString(ewcomboboxGrupo.SelectedItem);
        }

        protected internal TiposCategoriaDTS _eTipoCategoria
        {
            // Maps the shown text back to the enum through its description, the same descriptions
            // ewcomboboxCategoria lists.
            get => Functions._GetValueFromDescription<TiposCategoriaDTS>(
                Convert.ToString(ewcomboboxCategoria.SelectedItem));
        }


        /// <summary>
        /// Last paths seen by PathsChanged; starting empty, the first check reports a change unless
        /// both Params paths are also empty.
        /// </summary>
        private string _cRutaTerminal = string.Empty;
        private string _cRutaServidor = string.Empty;

        public FiltroIncidencias()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                SubscripcionEventos();
            }
        }

        public bool _Reset()
        {
            // Handlers stay attached here, so each selection that actually changes raises
            // _Filtrar, up to three times in one reset.
            if (this.ewcomboboxTipoEstado.Items.Count == 0)
            {
                return true;
            }
            if (Convert.ToString(this.ewcomboboxTipoEstado.SelectedItem) != "Todos")
            {
                this.ewcomboboxTipoEstado.SelectedItem = "Todos";
            }
            if (Convert.ToString(this.ewcomboboxGrupo.SelectedItem) != "Todos")
            {
                this.ewcomboboxGrupo.SelectedItem = "Todos";
            }
            if (Convert.ToString(this.ewcomboboxCategoria.SelectedItem) != "Todos")
            {
                this.ewcomboboxCategoria.SelectedItem = "Todos";
            }

            return true;
        }

        public void _Refresh(List<EstadoProcesoDTS> toEstadosProcesos)
        {
            CancelarSubscripcionEventos();
            if (PathsChanged() || ewcomboboxGrupo.Items.Count == 1)
            {
                PopulateDB(toEstadosProcesos);
                // These two refill only while they hold at most one item, so their selections
                // survive later refreshes.
                ewcomboboxCategoria._Refresh();
                ewcomboboxTipoEstado._Refresh();
            }

            SubscripcionEventos();
        }

        private bool PathsChanged()
        {
            if (_cRutaTerminal == Params._Rutaterminal && _cRutaServidor == Params._Rutaservidor)
            {
                return false;
            }
            _cRutaTerminal = Params._Rutaterminal;
            _cRutaServidor = Params._Rutaservidor;
            return true;
        }


        private void PopulateDB(List<EstadoProcesoDTS> toEstadosProcesos)
        {
            this.ewcomboboxGrupo.Items.Clear();

            if (toEstadosProcesos != null)
            {
                toEstadosProcesos.AsEnumerable().ToList().ForEach(proc => PopulateDB(proc));
            }

            this.ewcomboboxGrupo.Items.Add("Todos");
            this.ewcomboboxGrupo.SelectedItem = "Todos";
        }

        private void PopulateDB(EstadoProcesoDTS toEstadoProcesoDTS)
        {
            if (!this.ewcomboboxGrupo.Items.Contains(toEstadoProcesoDTS._BD))
            {
                this.ewcomboboxGrupo.Items.Add(toEstadoProcesoDTS._BD);
            }
        }

        private void SubscripcionEventos()
        {
            // Detaching first means repeated calls never attach a handler twice, which would raise
            // _Filtrar twice per change.
            CancelarSubscripcionEventos();
            this.ewcomboboxTipoEstado.SelectedIndexChanged += Filtrar_Resultados;
            this.ewcomboboxGrupo.SelectedIndexChanged += Filtrar_Resultados;
            this.ewcomboboxCategoria.SelectedIndexChanged += Filtrar_Resultados;
        }
        private void CancelarSubscripcionEventos()
        {
            this.ewcomboboxTipoEstado.SelectedIndexChanged -= Filtrar_Resultados;
            this.ewcomboboxGrupo.SelectedIndexChanged -= Filtrar_Resultados;
            this.ewcomboboxCategoria.SelectedIndexChanged -= Filtrar_Resultados;
        }
        private void Filtrar_Resultados(object sender, EventArgs e)
        {
            _Filtrar?.Invoke();
        }
    }
}
