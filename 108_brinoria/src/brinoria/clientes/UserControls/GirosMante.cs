/*
 * User control that edits a bindable list of ILineaGiro instalment lines in a Mantegrid, with one
 * row per instalment holding its number, due days and percentage of the amount. Assigning
 * _LineasGiros builds the three numeric columns once and binds the list. The read-only flag then
 * locks the grid, the "Meses completos" checkbox and the split button together. Grid events keep
 * the lines consistent: a new row gets the next number and the percentage still missing to reach
 * 100, a deletion renumbers the rows from 1, and the split button spreads 100% evenly, with the
 * rounding remainder on the last row.
 */
using brinoria.formul;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.clientes.UserControls
{
    public partial class GirosMante : UserControl
    {
        /// <summary>
        /// Backing value for _ReadOnly. The setter also pushes it to the grid, the checkbox and the
        /// split button.
        /// </summary>
        private bool _bReadOnly;
        /// <summary>
        /// The list shown in the grid. It stays null until _LineasGiros is assigned.
        /// </summary>
        private BindingList<ILineaGiro> _lstLineasGiros = null;

        #region Propiedades

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public objetos.UserControls.Mantegrid _ManteGrid
        {
            get { return this.mantegridGiros; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public objetos.ewcheckbox _CheckMeses
        {
            get { return this.ewchMesesCompletos; }
        }
        
        /// <summary>
        /// Column-level flags are applied only when the columns already exist. Assigning
        /// _LineasGiros first therefore lets this setter reach the _Giro and _Porcentaje columns.
        /// _NumGiro stays read-only in either mode because it is only renumbered by code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ReadOnly
        {
            set
            {
                _bReadOnly = value;
                mantegridGiros._ReadOnly = _bReadOnly;
                ewchMesesCompletos.Enabled = !_bReadOnly;
                ewbtReparto.Enabled = !_bReadOnly;

                if (mantegridGiros._Grid.Columns.Count > 0)
                {
                    mantegridGiros._Grid.Columns["_NumGiro"].ReadOnly = true;
                    mantegridGiros._Grid.Columns["_Giro"].ReadOnly = value;
                    mantegridGiros._Grid.Columns["_Porcentaje"].ReadOnly = value;
                }
            }
            get
            {
                return _bReadOnly;
            }
        }
        
        /// <summary>
        /// Outside design mode, the first assignment creates the columns, and every assignment
        /// rebinds the grid to the new list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<ILineaGiro> _LineasGiros
        {
            get { return _lstLineasGiros; }
            set
            {
                _lstLineasGiros = value;
                if (!DesignMode)
                {
                    if (mantegridGiros._Grid.Columns.Count == 0)
                    {
                        ConfigurarGridGiros();
                    }

                    _Binding();
                }
            }
        }
        #endregion

        #region Atributos privados   
        /// <summary>
        /// Range limits are set in constructorVarios: 1 to 999 for integer columns, and 0.01 to
        /// 100.00 for the percentage column.
        /// </summary>
        private ewbase.ewMascara _oMascaraInteger = new ewbase.ewMascara("999");
        private ewbase.ewMascara _oMascaraPorcen = new ewbase.ewMascara("999.99");
        #endregion

        public GirosMante()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                constructorVarios();
                SubscripcionEventos();
            }
        }

        #region Metodos

        #region Constructor    
        /// <summary>
        /// Inicializar variables.
        /// </summary>
        private void constructorVarios()
        {
            // The help button points to a fixed page under the address held in the global variable
            // wc_DescargasSage50.
            btInfo._UrlWeb = global::brinoria.global.EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/giros_meses_completos.html";

            _oMascaraPorcen._Rango_Max = 100.00m;
            _oMascaraPorcen._Rango_Min = 0.01m;

            _oMascaraInteger._Rango_Max = 999;
            _oMascaraInteger._Rango_Min = 1;

            _ManteGrid._Grid.AllowUserToResizeRows = false;
        }
        #endregion

        #region Subscripciones
        private void SubscripcionEventos()
        {
            this.ewbtReparto.Click += new EventHandler(ewbtReparto_Click);
            this.mantegridGiros._Row_New_After += new objetos.UserControls.Mantegrid._Row_New_After_Handler(mantegridGiros__Row_New_After);
            this.mantegridGiros._Row_Delete_After += new objetos.UserControls.Mantegrid._Row_Delete_After_Handler(mantegridGiros__Row_Delete_After);
        }

        private void CancelacionSubscripcionEventos()
        {
            this.ewbtReparto.Click -= new EventHandler(ewbtReparto_Click);
            this.mantegridGiros._Row_New_After -= new objetos.UserControls.Mantegrid._Row_New_After_Handler(mantegridGiros__Row_New_After);
            this.mantegridGiros._Row_Delete_After -= new objetos.UserControls.Mantegrid._Row_Delete_After_Handler(mantegridGiros__Row_Delete_After);
        }
        #endregion

        #region Eventos de control      

        private void ewbtReparto_Click(object sender, System.EventArgs e)
        {
            if (functions.FUNCTIONS._MessageBox("¿Desea repartir % proporcionalmente entre todos los registros?", "Reparto", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)null) == DialogResult.No)
                return;

            // The empty-grid check also keeps the division below from running with a count of
            // zero.
            if (mantegridGiros._Grid.Rows.Count == 0)
                return;

            int iContador = 0;
            decimal dPorcentaje = 0;

            // Every row except the last gets the rounded share, and the last row absorbs the
            // remainder so the total is exactly 100. With 3 rows: 100/3 rounds to 33.33, so rows 1
            // and 2 get 33.33 (sum 66.66) and row 3 gets 33.34.
            decimal dRepartoPorcentaje = functions.FUNCTIONS._Round(100m / mantegridGiros._Grid.Rows.Count, 2);
                       
            foreach (DataGridViewRow drRow in mantegridGiros._Grid.Rows)
            {
                ILineaGiro loLinea = (ILineaGiro)drRow.DataBoundItem;

                iContador++;
                // No actualizamos el últimos 
                if (iContador < mantegridGiros._Grid.Rows.Count)
                {
                    loLinea._Porcentaje = dRepartoPorcentaje;
                    dPorcentaje += dRepartoPorcentaje;
                }
                else
                {
                    loLinea._Porcentaje = functions.FUNCTIONS._Round(100m - dPorcentaje, 2);
                }
            }

            // Refresh makes the grid show percentages that were changed directly on the bound
            // objects.
            mantegridGiros._Grid.Refresh();
            
        }

        /// <summary>
        /// Scans all rows, including the new one, for the highest _NumGiro and the sum of
        /// percentages. Only values still at zero are filled in on the new row. For example, with
        /// existing rows numbered 1 and 2 at 60% and 30%, the new row becomes number 3 with 10%. If
        /// the sum already exceeds 100, it gets 0.
        /// </summary>
        private void mantegridGiros__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            int iNumGiro = 0;
            decimal dPorcentaje = 0.00m;

            foreach (DataGridViewRow drRow in mantegridGiros._Grid.Rows)
            {
                ILineaGiro loLinea = (ILineaGiro)drRow.DataBoundItem;

                if (loLinea._NumGiro > iNumGiro)
                {
                    iNumGiro = loLinea._NumGiro;
                }
                dPorcentaje += loLinea._Porcentaje;
            }


            ILineaGiro loLineaRowLastInsert = (ILineaGiro)tdgvRowLastInsert.DataBoundItem;
            if (loLineaRowLastInsert._NumGiro == 0)
            {
                loLineaRowLastInsert._NumGiro = iNumGiro + 1;
            }
            if (loLineaRowLastInsert._Porcentaje == 0)
            {
                loLineaRowLastInsert._Porcentaje = dPorcentaje > 100 ? 0 : 100 - dPorcentaje;
            }
        }

        /// <summary>
        /// After a deletion, rows are renumbered 1..n in grid order, so numbering stays consecutive
        /// with no gaps.
        /// </summary>
        private void mantegridGiros__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            int iContador = 0;
            foreach (DataGridViewRow drRow in mantegridGiros._Grid.Rows)
            {
                iContador++;
                ((ILineaGiro)drRow.DataBoundItem)._NumGiro = iContador;
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Columns are built only once. AutoGenerateColumns is off, so only these three bound
        /// columns appear, whatever properties ILineaGiro has.
        /// </summary>
        private void ConfigurarGridGiros()
        {
            if (this.mantegridGiros._Grid.Columns.Count > 0)
            {
                return;
            }

            this.mantegridGiros._Grid.AllowUserToOrderColumns = false;
            this.mantegridGiros._Grid.AutoGenerateColumns = false;

            this.mantegridGiros._MostrarBrowMante = false;
            this.mantegridGiros._Borrar_Visible = true;
            this.mantegridGiros._Anadir_Visible = true;

            #region Numero Giro
            if (this.mantegridGiros._Grid.Columns.Contains("_NumGiro"))
            {
                this.mantegridGiros._Grid.Columns.Remove("_NumGiro");
            }
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn dgvNUDNumGiro = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                dgvNUDNumGiro.Name = "_NumGiro";
                dgvNUDNumGiro.DataPropertyName = "_NumGiro";
                dgvNUDNumGiro.HeaderText = "Nº previsión";
                dgvNUDNumGiro.Width = 80;
                dgvNUDNumGiro.DisplayIndex = 1;
                dgvNUDNumGiro.Visible = true;

                NumeriUpDownColProperties(dgvNUDNumGiro, _oMascaraInteger);

                dgvNUDNumGiro.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvNUDNumGiro.ReadOnly = true;

                this.mantegridGiros._Grid.Columns.Add(dgvNUDNumGiro);
            }

            #endregion Numero Giro

            #region Dias de vencimiento
            if (this.mantegridGiros._Grid.Columns.Contains("_Giro"))
            {
                this.mantegridGiros._Grid.Columns.Remove("_Giro");
            }
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn dgvNUDGiro = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                dgvNUDGiro.Name = "_Giro";
                dgvNUDGiro.DataPropertyName = "_Giro";
                dgvNUDGiro.HeaderText = "Días de vencimiento";
                dgvNUDGiro.Width = 80;
                dgvNUDGiro.DisplayIndex = 2;
                dgvNUDGiro.Visible = true;

                NumeriUpDownColProperties(dgvNUDGiro, _oMascaraInteger);
                // Due days may be zero, so this overrides the minimum of 1 that the integer mask
                // applied.
                dgvNUDGiro.Minimum = 0;

                dgvNUDGiro.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.mantegridGiros._Grid.Columns.Add(dgvNUDGiro);
            }
            #endregion Dias de vencimiento

            #region Porcentaje
            if (this.mantegridGiros._Grid.Columns.Contains("_Porcentaje"))
            {
                this.mantegridGiros._Grid.Columns.Remove("_Porcentaje");
            }
            using (objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn dgvNUDPorcentaje = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                dgvNUDPorcentaje.Name = "_Porcentaje";
                dgvNUDPorcentaje.DataPropertyName = "_Porcentaje";
                dgvNUDPorcentaje.HeaderText = "% Reparto importe";
                dgvNUDPorcentaje.Width = 80;
                dgvNUDPorcentaje.DisplayIndex = 3;
                dgvNUDPorcentaje.Visible = true;

                NumeriUpDownColProperties(dgvNUDPorcentaje, _oMascaraPorcen);

                dgvNUDPorcentaje.SortMode = DataGridViewColumnSortMode.NotSortable;


                this.mantegridGiros._Grid.Columns.Add(dgvNUDPorcentaje);
            }
            #endregion Porcentaje
        }

        /// <summary>
        /// Copies the mask's display format, decimal places and range into the column, so that
        /// typed and spun values stay within the mask limits.
        /// </summary>
        private void NumeriUpDownColProperties(objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn toCol,
                                        ewbase.ewMascara toMascara)
        {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1;

            toCol.ThousandsSeparator = false;  // Cuando esta a true el formatease de la celda salta   

        }


        /// <summary>
        /// Public, so callers can rebind the grid to the current list without assigning a new one.
        /// </summary>
        public void _Binding()
        {
            mantegridGiros._Grid.DataSource = _lstLineasGiros;
        }
        #endregion
        #endregion

        #region IDispose
        private bool _disposed;
        /// <summary>
        /// The _disposed flag makes repeated calls harmless. Handlers are detached before the grid
        /// reference is cleared, so no event reaches a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                CancelacionSubscripcionEventos();
                this.mantegridGiros._Grid = null;
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
            _disposed = true;
        }
        #endregion
    }
}
