/*
 * Shows and edits the send priority of each data type in a grid bound to the list held by the
 * shared PrioridadesBizRule instance. The constructor loads that list through FillData. When the
 * user commits Central or Sucursal in the priority combo, the choice is passed to the business
 * rule as 1 or 2, keyed by the row's hidden id. _Save subscribes the control to the business rule
 * only while SavePrioridades runs, so the save's progress events pass through this control to its
 * own observers. When TIPOOFFLINE is SUCURSAL, the grid is read-only and the heading text changes.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using System.Resources;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOfflineConfiguracionPrioridades : PaginaManteBase, ITabMante, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso>
    {
        /// <summary>
        /// Layout hooks for hosting forms: they expose the heading label's visibility and the
        /// grid's position and size directly.
        /// </summary>
        public bool _MostrarTexto
        {
            set { this.ewlabel1.Visible = value; }
            get { return this.ewlabel1.Visible; }
        }
        public Point _PosicionGrid
        {
            set { this.ewgrid1.Location = value; }
            get { return this.ewgrid1.Location; }
        }
        public Size _TamañoGrid
        {
            set { this.ewgrid1.Size = value; }
            get { return this.ewgrid1.Size; }
        }

        #region Atributos
        private OfflineConfig _offlineConfig;
        /// <summary>
        /// This is the static prioBizzRule instance, and the list bound to the grid lives there, so
        /// replacing or reloading it affects every user of that instance.
        /// </summary>
        PrioridadesBizRule _negocioOffline = PrioridadesBizRule.prioBizzRule;
        /// <summary>
        /// Position of colprioridad in the grid's column order (tipodedato 0, colprioridad 1,
        /// visible 2, clave 3, id 4); the edit and combo handlers key off this index.
        /// </summary>
        int ComboBoxColumnIndex = 1;
        String[] valores = { "Central", "Sucursal" };
        /// <summary>
        /// Observers that receive progress events relayed by this control; Subscribe keeps this
        /// list free of duplicates.
        /// </summary>
        private List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();
        #endregion

        #region Constructor
        public ConfigOfflineConfiguracionPrioridades()
        {
            InitializeComponent();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // Must be set before FillData binds the list, so only the designer's columns appear,
            // each bound by its DataPropertyName.
            ewgrid1.AutoGenerateColumns = false;
            FillData();
        }
        #endregion

        #region Metodos privados

        /// <summary>
        /// LLena el grid con la lista de prioridades.
        /// </summary>
        public void FillData()
        {
             // When EW_GLOBAL._EsEjecutable is false, nothing is loaded or bound and the grid
             // stays empty.
             if (!EW_GLOBAL._EsEjecutable) return;
            _negocioOffline.FillData();
            colprioridad.FlatStyle = FlatStyle.Flat;
            // The items are added only once, so repeated calls do not duplicate the two choices.
            if (colprioridad.Items.Count == 0)
            {
                colprioridad.Items.Add("Central");
                colprioridad.Items.Add("Sucursal");
            }
            // This locks the priority column for SUCURSAL; every other column is already blocked
            // by ewgrid1_CellBeginEdit.
            if( _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL")
            {
                ewgrid1.Columns["colprioridad"].ReadOnly = true;
            }

            ewgrid1.DataSource = _negocioOffline.ListaPrioridadesEnvio;
            // Ocultar la columna "Id"
            this.id.Visible = false;
        }

        ///<summary>
        ///Método para manejar errores de datos en DataGridView.
        ///</summary>
        private void ewgrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event replaces the grid's default error dialog, so a data error in any
            // cell is cancelled without a message.
            e.Cancel = true;
        }

        ///<summary>
        ///Recibe las prioridades, datos externo
        ///</summary>
        ///<param name="listaPrioridades"></param>
        public void CargarPrioridadesDesdeFuenteExterna(IList<TabrelnetDto> listaPrioridades)
        {
            // A null list is ignored and the grid keeps its current data.
            if (listaPrioridades != null)
            {
                // Actualiza la lista de prioridades en la clase de negocio
                _negocioOffline.ListaPrioridadesEnvio = listaPrioridades;

                // Actualiza el datasource del grid
                ewgrid1.DataSource = _negocioOffline.ListaPrioridadesEnvio;

                // Refresca el grid para que muestre los valores nuevos
                ewgrid1.Refresh();
            }
        }

        #endregion

        #region Métodos XbaseUserControl
        public override void _BloquearControles(bool tlReadOnly)
        {
            // Bloquea o desbloquea los controles si así se requiere
            if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL")
            {
                // For SUCURSAL, tlReadOnly is ignored and the grid is always locked.
                this.ewgrid1.ReadOnly = true;               
            }
            else
            {
                this.ewgrid1.ReadOnly = tlReadOnly;                
            }
        }

        ///<summary>
        ///Método para manejar el evento de inicio de edición.
        ///</summary>
        private void ewgrid1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing is allowed only on data rows of the priority column; the header row (index
            // -1) and every other column are cancelled.
            if (e.RowIndex >= 0 && e.ColumnIndex == ComboBoxColumnIndex)
            {
                var cell = (DataGridViewComboBoxCell)ewgrid1.Rows[e.RowIndex].Cells["colprioridad"];
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ConfigOfflineConfiguracionPrioridades_Load(object sender, EventArgs e)
        {
            if (!EW_GLOBAL._EsEjecutable) return;
            if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL")
            {
                // Only the SUCURSAL case changes the heading; otherwise the designer text stays.
                this.ewlabel1.Text = "Prioridades definidas en la Central para todos los tipos de dato que se pueden enviar y recibir:";
            }
        }

        public void _Load()
        {
            // Reuses the Load handler, which reads neither sender nor args, so passing nulls is
            // accepted.
            ConfigOfflineConfiguracionPrioridades_Load(null, null);
        }

        ///<summary>
        ///Guarda Prioridades.
        ///</summary>
        public bool _Save()
        {
            // Subscribing only for the save lets progress from SavePrioridades reach this
            // control's OnStart, OnNext, OnCompleted and OnError, which relay it to
            // _lisObservadores.
            this._negocioOffline.Subscribe(this);
            var resp = this._negocioOffline.SavePrioridades();
            this._negocioOffline.UnSubscribe(this);
            return resp;
        }

        public void _Cancel()
        {
            // Reloads the list through the business rule and rebinds, so the grid shows what
            // FillData now loads.
            this._negocioOffline.FillData();

            // Actualiza el grid
            ewgrid1.DataSource = this._negocioOffline.ListaPrioridadesEnvio;
        }

        ///<summary>
        ///Maneja el evento de cuando la celda está en modo de edición.
        ///</summary>
        private void ewgrid1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the priority column hosts a ComboBox editor that needs the selection handler.
            if (((DataGridView)sender).CurrentCell.ColumnIndex == ComboBoxColumnIndex)
            {
                ComboBox comboBox = e.Control as ComboBox;
                if (comboBox != null)
                {
                    // Eliminar manejadores existentes para evitar múltiples suscripciones
                    comboBox.SelectionChangeCommitted -= new EventHandler(cb_SelectedIndexChanged);
                    // SelectionChangeCommitted fires for user selections, not for values set
                    // programmatically by the grid.
                    comboBox.SelectionChangeCommitted += new EventHandler(cb_SelectedIndexChanged);
                }
            }
        }
        ///<summary>
        ///Evento disparado cuando se cambia el índice de selección en el ComboBox de la celda.
        ///</summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            int currentRowIndex = ewgrid1.CurrentCell.RowIndex;
            // Cells[4] is the hidden id column and Cells[1] is the priority column.
            int id = Convert.ToInt32(ewgrid1.Rows[currentRowIndex].Cells[4].Value);
            // A change is passed on only when the stored cell value differs from what the combo
            // now shows.
            if (ewgrid1.Rows[currentRowIndex].Cells[1].Value != ewgrid1.Rows[currentRowIndex].Cells[1].EditedFormattedValue)
            {
                // For example, picking "Sucursal" calls SetCtrlDatos(id, 2); any item other than
                // "Central" maps to 2.
                var prioridad = Convert.ToString(((ComboBox)sender).SelectedItem) == "Central" ? 1 : 2;
                _negocioOffline.SetCtrlDatos(id, prioridad);
            }
        }
        #endregion

        #region IProgresoObservable
        public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            // Duplicates are ignored, so each observer receives each event once.
            if (!_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }
            return _lisObservadores as IDisposable;
        }
        public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            if (_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        }
        public void OnStart()
        {
            _lisObservadores.ForEach(obs => obs.OnStart());
        }
        public void OnCompleted()
        {
            // Iterates over a copy so that an observer which unsubscribes inside OnCompleted does
            // not change the list during List.ForEach, which would throw.
            var copiaObservadores = new List<IProgresoObserver<ProgresoProceso>>(_lisObservadores);
            copiaObservadores.ForEach(obs => obs.OnCompleted());
        }
        public void OnError(Exception error)
        {
            _lisObservadores.ForEach(obs => obs.OnError(error));
        }
        /// <summary>
        /// Forwards each progress value unchanged to every subscribed observer.
        /// </summary>
        public void OnNext(ProgresoProceso value)
        {
            _lisObservadores.ForEach(obs => obs.OnNext(value));
        }
        #endregion
    }
}
