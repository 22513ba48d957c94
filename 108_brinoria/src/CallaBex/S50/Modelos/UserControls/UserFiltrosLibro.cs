// Written from its callers: FormModeloLibros' filter row (designer: userFiltrosLibro). The form
// gives it the books model (_ModeloFiscalLibros) and annual mode (_Anual), sizes the row from
// _Height, reads the filters in force (_Filtros, a LibroFiltros) and listens to _Refresh: true
// when the user edited a filter, false when the refresh button was pressed. The filters are the
// model's _ConfiguracionFiltros (dates, period, records to show), which the books' queries read;
// _RefreshFilters shows them again after the model has loaded.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;

namespace CallaBex.S50.Modelos.UserControls
{
    public class UserFiltrosLibro : UserControl
    {
        public delegate void RefreshEventHandler(bool tlChangeFilter);

        /// <summary>
        /// Raised with true when a filter changes and with false when the refresh button is pressed.
        /// </summary>
        public event RefreshEventHandler _Refresh;

        private IModeloFiscalLibros _oModeloFiscalLibros;
        private bool _lCargando = false;

        private ewlabel ewlblFechaMin;
        private DateTimePicker dtpFechaMin;
        private ewlabel ewlblFechaMax;
        private DateTimePicker dtpFechaMax;
        private ewlabel ewlblPeriodo;
        private ewtextbox ewtxtPeriodo;
        private ewlabel ewlblMostrar;
        private ewcombobox ewcmbMostrar;
        private ewbutton btRefrescar;

        public UserFiltrosLibro()
        {
            InitializeComponent();

            DataTable loDt = new DataTable();
            loDt.Columns.Add("id", typeof(TipoFiltroModelo));
            loDt.Columns.Add("nombre");
            foreach (TipoFiltroModelo loFiltro in Enum.GetValues(typeof(TipoFiltroModelo)))
            {
                loDt.Rows.Add(loFiltro, loFiltro.ToString().Replace("_", " "));
            }
            ewcmbMostrar.ValueMember = "id";
            ewcmbMostrar.DisplayMember = "nombre";
            ewcmbMostrar.DataSource = loDt;
            ewcmbMostrar.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Annual books: the period box does not apply.
        /// </summary>
        [DefaultValue(false)]
        public bool _Anual { get; set; }

        /// <summary>
        /// Height the form gives the filter row.
        /// </summary>
        [Browsable(false)]
        public int _Height
        {
            get { return this.Height; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModeloFiscalLibros _ModeloFiscalLibros
        {
            get { return _oModeloFiscalLibros; }
            set
            {
                _oModeloFiscalLibros = value;
                _RefreshFilters();
            }
        }

        /// <summary>
        /// The filters in force, as the model's configuration holds them.
        /// </summary>
        [Browsable(false)]
        public LibroFiltros _Filtros
        {
            get
            {
                if (_oModeloFiscalLibros == null || _oModeloFiscalLibros._ConfiguracionFiltros == null)
                {
                    return new LibroFiltros();
                }

                ConfiguracionFiltros loConfig = _oModeloFiscalLibros._ConfiguracionFiltros;
                return new LibroFiltros(loConfig._FechaMin, loConfig._FechaMax, loConfig._NumeroPeriodo, loConfig._TipoFiltroModelo);
            }
        }

        /// <summary>
        /// Shows the model's filters in the controls; which controls show follows the model's
        /// configuration (_Fechas, _Periodo, _MostrarRegistros).
        /// </summary>
        public void _RefreshFilters()
        {
            if (_oModeloFiscalLibros == null || _oModeloFiscalLibros._ConfiguracionFiltros == null)
            {
                return;
            }

            ConfiguracionFiltros loConfig = _oModeloFiscalLibros._ConfiguracionFiltros;
            _lCargando = true;
            if (loConfig._FechaMin >= dtpFechaMin.MinDate)
                dtpFechaMin.Value = loConfig._FechaMin;
            if (loConfig._FechaMax >= dtpFechaMax.MinDate)
                dtpFechaMax.Value = loConfig._FechaMax;
            ewtxtPeriodo.Text = loConfig._NumeroPeriodo;
            ewcmbMostrar.SelectedValue = loConfig._TipoFiltroModelo;

            ewlblFechaMin.Visible = dtpFechaMin.Visible = ewlblFechaMax.Visible = dtpFechaMax.Visible = loConfig._Fechas;
            ewlblPeriodo.Visible = ewtxtPeriodo.Visible = loConfig._Periodo && !_Anual;
            ewlblMostrar.Visible = ewcmbMostrar.Visible = loConfig._MostrarRegistros;
            _lCargando = false;
        }

        /// <summary>
        /// Every edit goes to the model's configuration and is announced as a filter change.
        /// </summary>
        private void Filtro_Changed(object sender, EventArgs e)
        {
            if (_lCargando || _oModeloFiscalLibros == null || _oModeloFiscalLibros._ConfiguracionFiltros == null)
            {
                return;
            }

            ConfiguracionFiltros loConfig = _oModeloFiscalLibros._ConfiguracionFiltros;
            loConfig._FechaMin = dtpFechaMin.Value.Date;
            loConfig._FechaMax = dtpFechaMax.Value.Date;
            loConfig._NumeroPeriodo = ewtxtPeriodo.Text.Trim();
            if (ewcmbMostrar.SelectedValue is TipoFiltroModelo)
            {
                loConfig._TipoFiltroModelo = (TipoFiltroModelo)ewcmbMostrar.SelectedValue;
            }

            _Refresh?.Invoke(true);
        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            _Refresh?.Invoke(false);
        }

        private void InitializeComponent()
        {
            this.ewlblFechaMin = new ewlabel();
            this.dtpFechaMin = new DateTimePicker();
            this.ewlblFechaMax = new ewlabel();
            this.dtpFechaMax = new DateTimePicker();
            this.ewlblPeriodo = new ewlabel();
            this.ewtxtPeriodo = new ewtextbox();
            this.ewlblMostrar = new ewlabel();
            this.ewcmbMostrar = new ewcombobox();
            this.btRefrescar = new ewbutton();
            this.SuspendLayout();
            // 
            // ewlblFechaMin
            // 
            this.ewlblFechaMin.AutoSize = true;
            this.ewlblFechaMin.Location = new Point(10, 12);
            this.ewlblFechaMin.Name = "ewlblFechaMin";
            this.ewlblFechaMin.Text = "Desde fecha:";
            // 
            // dtpFechaMin
            // 
            this.dtpFechaMin.Format = DateTimePickerFormat.Short;
            this.dtpFechaMin.Location = new Point(95, 8);
            this.dtpFechaMin.Name = "dtpFechaMin";
            this.dtpFechaMin.Size = new Size(110, 23);
            this.dtpFechaMin.TabIndex = 0;
            this.dtpFechaMin.ValueChanged += new EventHandler(this.Filtro_Changed);
            // 
            // ewlblFechaMax
            // 
            this.ewlblFechaMax.AutoSize = true;
            this.ewlblFechaMax.Location = new Point(220, 12);
            this.ewlblFechaMax.Name = "ewlblFechaMax";
            this.ewlblFechaMax.Text = "Hasta fecha:";
            // 
            // dtpFechaMax
            // 
            this.dtpFechaMax.Format = DateTimePickerFormat.Short;
            this.dtpFechaMax.Location = new Point(305, 8);
            this.dtpFechaMax.Name = "dtpFechaMax";
            this.dtpFechaMax.Size = new Size(110, 23);
            this.dtpFechaMax.TabIndex = 1;
            this.dtpFechaMax.ValueChanged += new EventHandler(this.Filtro_Changed);
            // 
            // ewlblPeriodo
            // 
            this.ewlblPeriodo.AutoSize = true;
            this.ewlblPeriodo.Location = new Point(430, 12);
            this.ewlblPeriodo.Name = "ewlblPeriodo";
            this.ewlblPeriodo.Text = "Periodo:";
            // 
            // ewtxtPeriodo
            // 
            this.ewtxtPeriodo.Location = new Point(490, 8);
            this.ewtxtPeriodo.Name = "ewtxtPeriodo";
            this.ewtxtPeriodo.Size = new Size(40, 23);
            this.ewtxtPeriodo.TabIndex = 2;
            this.ewtxtPeriodo.TextChanged += new EventHandler(this.Filtro_Changed);
            // 
            // ewlblMostrar
            // 
            this.ewlblMostrar.AutoSize = true;
            this.ewlblMostrar.Location = new Point(10, 48);
            this.ewlblMostrar.Name = "ewlblMostrar";
            this.ewlblMostrar.Text = "Mostrar:";
            // 
            // ewcmbMostrar
            // 
            this.ewcmbMostrar.Location = new Point(95, 44);
            this.ewcmbMostrar.Name = "ewcmbMostrar";
            this.ewcmbMostrar.Size = new Size(200, 23);
            this.ewcmbMostrar.TabIndex = 3;
            this.ewcmbMostrar.SelectedValueChanged += new EventHandler(this.Filtro_Changed);
            // 
            // btRefrescar
            // 
            this.btRefrescar.Location = new Point(560, 6);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new Size(100, 27);
            this.btRefrescar.TabIndex = 4;
            this.btRefrescar.Text = "Refrescar";
            this.btRefrescar.Click += new EventHandler(this.btRefrescar_Click);
            // 
            // UserFiltrosLibro
            // 
            this.Controls.Add(this.ewlblFechaMin);
            this.Controls.Add(this.dtpFechaMin);
            this.Controls.Add(this.ewlblFechaMax);
            this.Controls.Add(this.dtpFechaMax);
            this.Controls.Add(this.ewlblPeriodo);
            this.Controls.Add(this.ewtxtPeriodo);
            this.Controls.Add(this.ewlblMostrar);
            this.Controls.Add(this.ewcmbMostrar);
            this.Controls.Add(this.btRefrescar);
            this.Name = "UserFiltrosLibro";
            this.Size = new Size(1223, 90);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
