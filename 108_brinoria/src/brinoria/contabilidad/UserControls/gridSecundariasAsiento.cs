/*
 * A Windows Forms user control that edits the analytic breakdown of one journal entry line. It
 * works either as two analytic levels per row or, when the company imputes by full analytic plan,
 * as a single code column. The host assigns _Asiento and _AsientoLinea and then _PlanContable,
 * which binds the grid to that line's BindingList for the plan and rebuilds the columns and the
 * totals shown below the grid. Global settings read in the constructor choose manual or automatic
 * mode, the second level, the percentage column and which handlers are attached. Grid and key
 * handlers keep each level total red while it differs from the line's debit plus credit, hold the
 * user on the amount columns until the totals match, and raise _FocusLineasAsiento so the host can
 * move focus back to the entry lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO.Ports;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using brinoria.objetos;
using brinoria.botones;
using brinoria.interficies;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.images;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.contabilidad.UserControls;
using brinoria.contabilidad.Form;
using Microsoft.Win32;

namespace brinoria.contabilidad.UserControls
{
    public partial class gridSecundariasAsiento : UserControl
    {
        private int _nDecimales = 0;
        /// <summary>
        /// Manual mode (wl_secman): the user adds, inserts and deletes analytic rows and types the
        /// codes. When false, new-row requests are vetoed, the add and delete buttons are hidden,
        /// the code columns are read-only and only the amounts are edited.
        /// </summary>
        private bool _lSecManual = false;
        private bool _lSecRepAsiAutomatico = false;
        /// <summary>
        /// When true (wl_distsec), ConfigurarGridSecundariasPorcentaje adds the Porcentaje2 column
        /// bound to _Porcentaje.
        /// </summary>
        private bool _lSecRepPorcentaje = false;
        /// <summary>
        /// Master switch (wl_secundar). When false, the constructor neither configures the grid nor
        /// attaches handlers, and the browse and maintenance buttons are never created, so every
        /// path that uses _btBrowSecundar or _btManteSecundar runs only with this flag set.
        /// </summary>
        private bool _lSecundar = true;
        /// <summary>
        /// Created by AddButtonOpciones. It stays null when the Mantegrid has no btInsertar
        /// control, which is why every use checks for null first.
        /// </summary>
        private ewbutton _oBotonOpciones = null;
        /// <summary>
        /// Masks for base-currency amounts and for the entry's currency. In a multicurrency entry,
        /// ConfigurarGridSecundarias replaces the second mask with the mask of the line's currency
        /// or copies it from the base mask.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_total);
        private ewMascara _oMascaraImportDivisa = new ewMascara("9,999,999.99");
        private bool _bReadOnly = false;
        /// <summary>
        /// Pending request to hand focus back to the entry lines. It is set when the distribution
        /// becomes balanced and is consumed by the next _BeforeColChange, which cancels the column
        /// move and raises _FocusLineasAsiento instead.
        /// </summary>
        private bool _lFocusLineasAsiento = false;
        /// <summary>
        /// The second analytic level is shown unless wl_Secunico is set. This flag controls the
        /// visibility of the NA2 columns and the NA2 total, and whether level 2 appears in the
        /// mismatch message.
        /// </summary>
        private bool _lColNivel2Visible = true;
        private string _lcPlanContable = string.Empty;
        /// <summary>
        /// Which of the company's two analytic plans is in use, 1 or 2. The _PlanAnalitico setter
        /// ignores any other value.
        /// </summary>
        private int _nPlanAnalitico = 1;
        /// <summary>
        /// Length of a full analytic code. The constructor sets it to 9 when no company is loaded
        /// and otherwise to the wn_analiticocompleto field length.
        /// </summary>
        private int _nAnchoCodigoAnaliticoCompleto = 5;
        private bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
        private string NombrePlanContable = string.Empty;
        private IAsientos _oAsiento = null;
        private IAsientosLinea _oAsientoLinea = null;
        private btBrowSecundar _btBrowSecundar = null;
        private btManteSecundar _btManteSecundar = null;
        private bool _lPresentacion = false;
        private bool _lSoloDivisa = false;
        /// <summary>
        /// One-shot flag set by _Grid_PreviewKeyDown after it has selected the next cell itself.
        /// _BeforeColChange sees it, cancels Mantegrid's own column move so the selection does not
        /// advance twice, and clears it.
        /// </summary>
        private bool _lSiguienteCeldaOk = false;
        private bool _lTodacuen = false;
        private bool _disposed = false;

        /// <summary>
        /// Raised when the user should go back to the entry lines: from _BeforeColChange, from the
        /// Left-arrow shortcut and from the timer started by PasarFocoGrid.
        /// </summary>
        public delegate void _FocusLineasAsientoHandler();
        /// <summary>
        /// Raised through RefreshImagenPlanAnaliticoLineaAsiento whenever the analytic data of the
        /// line may have changed, such as on edits, column changes, validation and deletes.
        /// </summary>
        public delegate void _RefreshImagenPlanAnaliticoLineaAsientoHandler();

        public event _FocusLineasAsientoHandler _FocusLineasAsiento;
        public event _RefreshImagenPlanAnaliticoLineaAsientoHandler _RefreshImagenPlanAnaliticoLineaAsiento;

        /// <summary>
        /// Alias of the inner Mantegrid's grid. It is assigned in the constructor only outside
        /// design mode and is set back to null when the control is disposed.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ewgrid _Grid;

        /// <summary>
        /// Company settings are read once here, so an existing control does not see later changes
        /// to these globals. The member paths below are wired up only when analytic accounting is
        /// on.
        /// </summary>
        public gridSecundariasAsiento()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

                _lSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
                _lSecManual = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));
                _lSecRepAsiAutomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
                _lSecRepPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
                _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
                _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
                _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));

                // With no company loaded the width is 9. Otherwise it is the length returned by
                // _GetLenCampo for the full analytic code.
                _nAnchoCodigoAnaliticoCompleto = Convert.ToInt16(Convert.ToInt16(EW_GLOBAL._Empresa == null ? 9 : EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_analiticocompleto)));

                // The buttons are created before ConfigurarSecundarias because, in manual mode,
                // column creation hands them to Mantegrid's F4 and F5 bindings.
                InstanciarBotones();
                _Grid = mantegridSecundarias._Grid;
                ewtextboxTotalSecundarias.ReadOnly = true;
                ewlabelTotalNA2.Visible = _lColNivel2Visible;
                ewtextboxTotalSecundarias1.Visible = _lColNivel2Visible;

                // ConfigurarSecundarias runs before SubscripcionEventos. In manual mode it is
                // where _MostrarBrowMante is switched on, and SubscripcionEventos then looks up
                // the btBrowserCol button inside the Mantegrid.
                if (_lSecundar)
                {                
                    ConfigurarSecundarias();
                    SubscripcionEventos();
                }
            }
        }

        #region < Propiedades >

        /// <summary>
        /// False when there is no line or the line has no parent entry. Otherwise it returns the
        /// entry's _Multidivisa flag, read through the concrete AsientosLinea type.
        /// </summary>
        private bool _lAsientoMultidivisa
        {
            get
            {
                if (!ExisteAsientoRelacionado()) return false;
                return ((AsientosLinea)_oAsientoLinea)._oAsiento._Multidivisa;
            }
        }

        private int _nLenAnalitica
        {
            get
            {
                return Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_secundarias));
            }
        }

        /// <summary>
        /// Pixel width of an analytic code column: the field length, never less than 8 characters,
        /// multiplied by the grid's font size. Example: a length of 5 and a font size of 9.75 give
        /// max(5, 8) × 9.75 = 78.
        /// </summary>
        private int _nAnchoColumnaAnalitica
        {
            get
            {
                int lnGridWidth = 0;
                if (_lPlanAnaliticoCompleto) lnGridWidth = _nLenAnalitica;
                else lnGridWidth = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_secundarias));
                return Convert.ToInt32(Math.Max(lnGridWidth, 8) * mantegridSecundarias._Grid.Font.Size);
            }
        }



        /// <summary>
        /// Full analytic plan mode: the company imputes by code (_ImputarPor == 0), so one code
        /// column replaces the two levels. It is false when no company is loaded.
        /// </summary>
        private bool _lPlanAnaliticoCompleto
        {
            get { return (EW_GLOBAL._Empresa == null ? false : EW_GLOBAL._Empresa._ImputarPor == 0); }
        }

        private string _cHeaderCodigoPlanAnaliticoCompleto
        {
            get
            {
                if (_oAsiento != null)
                {
                    if (_nPlanAnalitico != 1) return ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico2.Trim();
                    return ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico1.Trim();
                }
                return "";
            }
        }

        private string _cHeaderDefiniciónPlanAnaliticoCompleto
        {
            get { return "Nombre del " + _cHeaderCodigoPlanAnaliticoCompleto; }
        }

        /// <summary>
        /// Setting this also locks the code columns in automatic mode and always locks the name
        /// columns. The NA2 columns exist only in level mode, hence the guards. The columns are
        /// looked up by name, so set this only after ConfigurarGridSecundarias has created them.
        /// </summary>
        public virtual bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                _bReadOnly = value;
                mantegridSecundarias._ReadOnly = _bReadOnly;
                if (_lSecundar)
                {
                    if (_oBotonOpciones != null) _oBotonOpciones.Enabled = !_bReadOnly;
                    if (_lSecManual == false)
                    {
                        mantegridSecundarias._Grid.Columns["CuentaNA1"].ReadOnly = true;
                        if (!_lPlanAnaliticoCompleto) mantegridSecundarias._Grid.Columns["CuentaNA2"].ReadOnly = true;
                    }
                    mantegridSecundarias._Grid.Columns["NombreNA1"].ReadOnly = true;
                    if (!_lPlanAnaliticoCompleto) mantegridSecundarias._Grid.Columns["NombreNA2"].ReadOnly = true;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set { _oAsiento = value;}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientosLinea _AsientoLinea
        {
            get { return _oAsientoLinea; }
            set { _oAsientoLinea = value; }
        }

        /// <summary>
        /// Setting this rebinds at once. With a non-blank value Binding reads _AsientoLinea, and
        /// the messages and headers read _Asiento, so assign both first. In full plan mode the
        /// browse button is also pointed at the plan.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _PlanContable
        {
            get { return _lcPlanContable; }
            set 
            {
                _lcPlanContable = value;
                if (_lPlanAnaliticoCompleto) _btBrowSecundar._Plan = value;
                Binding();
            }
        }

        /// <summary>
        /// Only 1 or 2 is accepted; any other value keeps the previous plan. The setter does not
        /// rebind or relabel anything. ConfigurarBrowserSecundarias and the header texts read the
        /// new value the next time they run.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _PlanAnalitico
        {
            get { return _nPlanAnalitico; }
            set
            {
                if (value >= 1 && value <= 2 && _nPlanAnalitico != value)
                {
                    _nPlanAnalitico = value;
                }
            }
        }

        /// <summary>
        /// Presentation mode. Setting it to true hides add, delete, insert, browse/maintenance and
        /// the options button. Setting it back to false only clears the flag; the hidden buttons
        /// stay hidden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _SinBotones
        {
            get { return _lPresentacion; }
            set
            {
                _lPresentacion = value;
                if (value)
                {
                    mantegridSecundarias._Borrar_Visible = false;
                    mantegridSecundarias._Anadir_Visible = false;
                    mantegridSecundarias._MostrarBrowMante = false;
                    mantegridSecundarias._Insertar_Visible = false;

                    if (_oBotonOpciones != null)
                    {
                        _oBotonOpciones.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows totals in the entry's currency and, in a multicurrency entry, hides the base
        /// amount columns. The value is only stored here and takes effect the next time the grid is
        /// configured or the totals are refreshed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _SoloDivisa
        {
            get { return _lSoloDivisa; }
            set
            {
                _lSoloDivisa = value;
            }
        }

        #endregion

        #region < Objetos >

        /// <summary>
        /// Both buttons are created only when analytic accounting is on; otherwise they remain
        /// null.
        /// </summary>
        private void InstanciarBotones()
        {
            if(_lSecundar)
            {
                _btBrowSecundar = new btBrowSecundar();
                _btManteSecundar = new btManteSecundar();            
            }
        }
        #endregion < Objetos >

        #region << Binding y bindinglist >>

        /// <summary>
        /// Each plan key has its own BindingList inside the line's _DatosNivelesAnaliticos, created
        /// on first use, so the grid edits the line's data in place. A blank plan binds a fresh,
        /// detached empty list instead. Columns and totals are rebuilt after every rebind.
        /// </summary>
        private void Binding()
        {
            if (string.IsNullOrWhiteSpace(_PlanContable))
            {
                mantegridSecundarias._Grid.DataSource = new BindingList<IAsientosDatosSecundarias>();
            }
            else
            {
                if (!_oAsientoLinea._DatosNivelesAnaliticos.ContainsKey(_PlanContable))
                {
                    _oAsientoLinea._DatosNivelesAnaliticos.Add(_PlanContable, new BindingList<IAsientosDatosSecundarias>());
                }
                mantegridSecundarias._Grid.DataSource = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable];
            }

            ConfigurarGridSecundarias();
            RefrescarTotalSecundarias();
        }

        #endregion << Binding >>

        /// <summary>
        /// Both the line and its parent entry must exist before any member that casts to
        /// AsientosLinea and reads _oAsiento.
        /// </summary>
        private bool ExisteAsientoRelacionado()
        {
            return (_oAsientoLinea != null && ((AsientosLinea)_oAsientoLinea)._oAsiento != null);
        }

        /// <summary>
        /// Applies a mask to a numeric column. The .NET format, the decimal places and the minimum
        /// and maximum all come from the mask. The value type is decimal, the step is one and no
        /// thousands separator is used.
        /// </summary>
        private void NumeriUpDownColProperties(Mantegrid.DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = decimal.One;
            toCol.ThousandsSeparator = false;
        }

        #region << Métodos de negocio >>

        /// <summary>
        /// TOTAL NIVELES ANALITICOS
        /// </summary>
        private void RefrescarTotalSecundarias()
        {
            // Index 1 of a plan's totals is level 1 and index 2 is level 2. In full plan mode only
            // the second box is visible. With no plan, or no totals for it, both shown values stay
            // zero.
            decimal TotalSecundarias = 0,TotalSecundarias1 = 0;

            if (!string.IsNullOrWhiteSpace(_PlanContable) && _oAsientoLinea._TotalNivelesAnaliticos.Count() > 0)
            {
                if (_oAsientoLinea._TotalNivelesAnaliticos.ContainsKey(_PlanContable))
                {
                    // _SoloDivisa switches the displayed figures to the currency totals, but both
                    // are still formatted with the base-currency mask.
                    if (_lSoloDivisa)
                    {
                        TotalSecundarias = _oAsientoLinea._TotalNivelesAnaliticosDivisa[_PlanContable][1];
                        TotalSecundarias1 = _oAsientoLinea._TotalNivelesAnaliticosDivisa[_PlanContable][2];
                    }
                    else
                    {
                        TotalSecundarias = _oAsientoLinea._TotalNivelesAnaliticos[_PlanContable][1];
                        TotalSecundarias1 = _oAsientoLinea._TotalNivelesAnaliticos[_PlanContable][2];
                    }
                }
            }

            // Each box turns red when its level's total is non-zero and differs from the line's
            // debit plus credit. Example: with a line of 100, a level 1 total of 80 turns red,
            // while a level 1 total of 0 stays black because nothing has been distributed yet.
            Color loColor;
            if (SecundariasDescuadradas(false, 1)) loColor = Color.Red;
            else  loColor = SystemColors.ControlText;

            if (ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorFuenteBloqueado != loColor) ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorFuenteBloqueado = loColor;
            ewtextboxTotalSecundarias.Text = TotalSecundarias.ToString(_oMascaraImport._Mascara_Net);

            if (SecundariasDescuadradas(false, 2)) loColor = Color.Red;
            else  loColor = SystemColors.ControlText;

            if (ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorFuenteBloqueado != loColor) ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorFuenteBloqueado = loColor;
            ewtextboxTotalSecundarias1.Text = TotalSecundarias1.ToString(_oMascaraImport._Mascara_Net);
        }

        #region << Subscripción eventos >>

        /// <summary>
        /// Attaches handlers by mode. Row add/delete, browse and new-row hooks are attached only in
        /// manual mode. Validation, editing, column change, leave and key handling are always
        /// attached. Then either the full-plan new-row guard or the level-mode row painting is
        /// added. CancelarSubscripcionEventos removes handlers using new delegate instances, which
        /// works because delegates compare equal by target and method.
        /// </summary>
        private void SubscripcionEventos()
        {
            if(_lSecundar)
            {
                if (_lSecManual)
                {
                    mantegridSecundarias._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mantegridSecundarias__DataSource_Row_New_Event);
                    mantegridSecundarias._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mantegridSecundarias__DataSource_Row_Delete_Event);
                 
                    _btBrowSecundar._Click_After += new btBrowser._Click_After_Handler(_btBrowSecundar__Click_After);
                    _btBrowSecundar._Click_Before += new btBrowser._Click_Before_Handler(_btBrowSecundar__Click_Before);
                    // The column browse button inside the Mantegrid gets the same before and after
                    // logic as _btBrowSecundar, so both filter codes the same way and both turn
                    // the chosen codes into rows.
                    btBrowser loBrowCol = BuscarBotonBrowser();
                    if(loBrowCol != null)
                    {
                        loBrowCol._Click_After +=new btBrowser._Click_After_Handler(gridSecundariasAsiento__Click_After);
                        loBrowCol._Click_Before +=new btBrowser._Click_Before_Handler(gridSecundariasAsiento__Click_Before);
                    }
                    mantegridSecundarias._Row_New_After += new Mantegrid._Row_New_After_Handler(mantegridSecundarias__Row_New_After);
                    mantegridSecundarias._Row_New_Before += new Mantegrid._Row_New_Before_Handler(mantegridSecundarias__Row_New_Before);

                }

                this.Validating += new CancelEventHandler(Secundarias_Validating);

                mantegridSecundarias._Grid.CellValueChanged += new DataGridViewCellEventHandler(mantegridSecundariasCellValueChanged);
                mantegridSecundarias._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(mantegridSecundariasCellBeginEdit);
                mantegridSecundarias._BeforeColChange += new Mantegrid._BeforeColChange_Handler(mantegridSecundarias__BeforeColChange);
                mantegridSecundarias._Grid.Leave += new EventHandler(mantegridSecundariasLeave);

                mantegridSecundarias._Grid.PreviewKeyDown += new PreviewKeyDownEventHandler(_Grid_PreviewKeyDown);

                if (_lPlanAnaliticoCompleto)
                {
                    // In manual full-plan mode, both this handler and
                    // mantegridSecundarias__Row_New_Before run on a new-row request, and either
                    // can veto it by setting tlOk to false.
                    mantegridSecundarias._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MantegridSecundarias__Row_New_BeforeAnaliticaCompleta);
                    mantegridSecundarias._Grid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(mantegridSecundarias_EditingControlShowing);
                }
                else
                {
                    mantegridSecundarias._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(_Grid_RowPrePaint);
                }

                // Deleting a row raises the image refresh in every mode, not only in manual mode.
                mantegridSecundarias._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(MantegridSecundarias__DataSource_Row_Delete_Event_PlanAnalitico);
            }
        }

        /// <summary>
        /// While the distribution is not yet balanced, Enter moves to the next visible, editable
        /// cell in display order. The search starts one column to the right on the current row and
        /// continues from the first display column on the following rows. A found cell is selected
        /// and _lSiguienteCeldaOk is set; if none is found, manual mode sends a Down key instead.
        /// </summary>
        void _Grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if(e.KeyCode == Keys.Return && !SecundariasRepartidas())
            {
                DataGridViewCell loNextCell = null;
                int columnIndex = _Grid.CurrentCell.OwningColumn.DisplayIndex + 1;
                int rowIndex = _Grid.CurrentCell.RowIndex;
                
                // On the last column of the last row, a zero value restarts the search at column 0
                // of the same row. Example: with 5 columns and the current cell at display index 4
                // on the last row holding 0, columnIndex is 5, which equals ColumnCount, so it
                // becomes 0.
                if (rowIndex == _Grid.Rows.Count - 1 && columnIndex == _Grid.ColumnCount)
                {
                    if (Convert.ToDecimal(_Grid.CurrentCell.Value) == decimal.Zero) columnIndex = 0;
                }
                
                foreach (DataGridViewRow loRow in _Grid.Rows)
                {
                    if (loRow.Index >= rowIndex)
                    {
                        // Columns are walked by DisplayIndex rather than by collection index, so
                        // Enter follows the order the user sees.
                        foreach (DataGridViewColumn loCol in _Grid.Columns.OfType<DataGridViewColumn>().OrderBy(x => x.DisplayIndex))
                        {
                            if (loCol.DisplayIndex >= columnIndex)
                            {
                                loNextCell = _Grid[loCol.Index, loRow.Index];
                                if (loNextCell.Visible && !loNextCell.ReadOnly) break;
                            }
                        }
                        // A row with no editable cell from columnIndex onward resets columnIndex
                        // to 0, so the next row is searched from its first column.
                        if (loNextCell != null && !loNextCell.ReadOnly) break;
                        else columnIndex = 0;
                    }
                }

                
                if (loNextCell != null)
                {
                    _lSiguienteCeldaOk = true;
                    _Grid.Rows[loNextCell.RowIndex].Cells[loNextCell.ColumnIndex].Selected = true;
                }
                else if (_lSecManual) System.Windows.Forms.SendKeys.Send("{DOWN}");
            }
        }

        private void CancelarSubscripcionEventos()
        {
            if (_lSecundar)
            {
                if (_lSecManual)
                {
                    mantegridSecundarias._DataSource_Row_New_Event -= new Mantegrid._DataSource_Row_New_Event_Handler(mantegridSecundarias__DataSource_Row_New_Event);
                    mantegridSecundarias._DataSource_Row_Delete_Event -= new Mantegrid._DataSource_Row_Delete_Event_Handler(mantegridSecundarias__DataSource_Row_Delete_Event);

                    _btBrowSecundar._Click_After -= new btBrowser._Click_After_Handler(_btBrowSecundar__Click_After);
                    _btBrowSecundar._Click_Before -= new btBrowser._Click_Before_Handler(_btBrowSecundar__Click_Before);
                    btBrowser loBrowCol = BuscarBotonBrowser();
                    if(loBrowCol != null)
                    {
                        loBrowCol._Click_After -=new btBrowser._Click_After_Handler(gridSecundariasAsiento__Click_After);
                        loBrowCol._Click_Before -=new btBrowser._Click_Before_Handler(gridSecundariasAsiento__Click_Before);
                    }
                    mantegridSecundarias._Row_New_After -= new Mantegrid._Row_New_After_Handler(mantegridSecundarias__Row_New_After);
                    mantegridSecundarias._Row_New_Before -= new Mantegrid._Row_New_Before_Handler(mantegridSecundarias__Row_New_Before);

                }

                this.Validating -= new CancelEventHandler(Secundarias_Validating);

                mantegridSecundarias._Grid.CellValueChanged -= new DataGridViewCellEventHandler(mantegridSecundariasCellValueChanged);
                mantegridSecundarias._Grid.CellBeginEdit -= new DataGridViewCellCancelEventHandler(mantegridSecundariasCellBeginEdit);
                mantegridSecundarias._BeforeColChange -= new Mantegrid._BeforeColChange_Handler(mantegridSecundarias__BeforeColChange);
                mantegridSecundarias._Grid.Leave -= new EventHandler(mantegridSecundariasLeave);
                if (_lPlanAnaliticoCompleto)
                {
                    mantegridSecundarias._Row_New_Before -= new Mantegrid._Row_New_Before_Handler(MantegridSecundarias__Row_New_BeforeAnaliticaCompleta);
                    mantegridSecundarias._Grid.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(mantegridSecundarias_EditingControlShowing);
                }
                else
                {
                    mantegridSecundarias._Grid.RowPrePaint -= new DataGridViewRowPrePaintEventHandler(_Grid_RowPrePaint);
                }
            }
        }
        #endregion < Subscripción eventos >



        #region << mantegridSecundarias >>

        /// <summary>
        /// Clears the grid selection when focus leaves. It switches to FullRowSelect to clear,
        /// restores the previous selection mode and sets FirstDisplayedCell to null.
        /// _QuitarCeldaActiva calls this with null arguments, which works because neither argument
        /// is read.
        /// </summary>
        private void mantegridSecundariasLeave(object sender, EventArgs e)
        {
            DataGridViewSelectionMode loSelectionMode = mantegridSecundarias._Grid.SelectionMode;
            mantegridSecundarias._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mantegridSecundarias._Grid.ClearSelection();
            mantegridSecundarias._Grid.SelectionMode = loSelectionMode;
            mantegridSecundarias._Grid.FirstDisplayedCell = null;
        }

        /// <summary>
        /// Automatic mode vetoes every new-row request. In manual mode an insert, unlike an append,
        /// must start from a row that already has both a level 1 and a level 2 code. Otherwise a
        /// warning is shown and the insert is refused.
        /// </summary>
        private void mantegridSecundarias__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (!_lSecManual) tlOk = false;
            else if(tlInsert)
            {
                if (mantegridSecundarias._Grid.CurrentCell == null)
                {
                    FUNCTIONS._MessageBox("Para insertar un nuevo registro de nivel 2 debe estar situado previamente en un registro con nivel 2 declarado.", "Niveles analíticos",
                                          MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tlOk = false;
                    return;
                }

                int lnFila = mantegridSecundarias._Grid.CurrentCell.RowIndex;
                IAsientosDatosSecundarias loLineaPadre = (IAsientosDatosSecundarias)mantegridSecundarias._Grid.Rows[lnFila].DataBoundItem;
                if (String.IsNullOrWhiteSpace(loLineaPadre._CuentaNA2) || String.IsNullOrWhiteSpace(loLineaPadre._CuentaNA1))
                {
                    FUNCTIONS._MessageBox("Para insertar un nuevo registro de nivel 2 debe estar situado previamente en un registro con nivel 2 declarado.", "Niveles analíticos",
                                          MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tlOk = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Puts the cursor on the new row's code column. After an append this happens only for the
        /// very first row, on CuentaNA1. After an insert in level mode the cursor goes to the next
        /// row's CuentaNA2. In full plan mode, or when there is no next row, it stays on the
        /// current row's CuentaNA1.
        /// </summary>
        private void mantegridSecundarias__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            if (mantegridSecundarias._Grid.CurrentRow == null) return;

            if (!tlInsert)
            {
                if (tdgvRowLastInsert.Index == 0)
                {
                    mantegridSecundarias._Grid.CurrentCell = mantegridSecundarias._Grid.CurrentRow.Cells["CuentaNA1"];
                }
            }
            else
            {
                int lnCurrentRow = mantegridSecundarias._Grid.CurrentCell.RowIndex;

                lnCurrentRow = lnCurrentRow + 1;

                if (lnCurrentRow < mantegridSecundarias._Grid.Rows.Count && !_lPlanAnaliticoCompleto)
                {
                    mantegridSecundarias._Grid.CurrentCell = mantegridSecundarias._Grid.Rows[lnCurrentRow].Cells["CuentaNA2"];
                }
                else
                {
                    mantegridSecundarias._Grid.CurrentCell = mantegridSecundarias._Grid.CurrentRow.Cells["CuentaNA1"];
                }
            }
        }

        private void mantegridSecundarias_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewCell loCell = mantegridSecundarias._Grid.CurrentCell;
        }

        private void MantegridSecundarias__DataSource_Row_Delete_Event_PlanAnalitico(DataGridViewRow trRowDelete)
        {
            RefreshImagenPlanAnaliticoLineaAsiento();
        }

        /// <summary>
        /// In full plan mode a new row is refused while the current row's code is still blank. This
        /// stops empty rows from being added one after another from the code column.
        /// </summary>
        private void MantegridSecundarias__Row_New_BeforeAnaliticaCompleta(ref bool tlOk, bool tlInsert = false)
        {
            if (mantegridSecundarias._Grid.CurrentCell == null) return;

            if (ColumnaActual() == "CuentaNA1")
            {
                IAsientosDatosSecundarias loSecundaria = ObtenerIAsientosDatosSecundarias();
                if (loSecundaria != null && string.IsNullOrWhiteSpace(loSecundaria._CuentaNA1)) tlOk = false;
            }
        }

        /// <summary>
        /// Returns the row object under the current cell, or null when there is no current cell.
        /// </summary>
        private IAsientosDatosSecundarias ObtenerIAsientosDatosSecundarias(bool tlPrimeraLinea = false)
        {
            if (mantegridSecundarias._Grid.CurrentCell == null) return null;

            int lnFila = mantegridSecundarias._Grid.CurrentCell.RowIndex;
            return (IAsientosDatosSecundarias)mantegridSecundarias._Grid.Rows[lnFila].DataBoundItem;
        }

        private void Control_PreviewKeyDownNivel(object sender, PreviewKeyDownEventArgs e)
        {
            string lcColumn = ColumnaActual();
            string lcCodigoAnalitico = string.Empty;
            DataGridViewTextBoxEditingControl loEditingControl = null;

            List<Keys> loListKeys = new List<Keys>() { Keys.Return, Keys.Tab, Keys.Up, Keys.Down, Keys.Right, Keys.Left };

            if (loListKeys.Contains(e.KeyCode))
            {
                loEditingControl = (DataGridViewTextBoxEditingControl)sender;
                lcCodigoAnalitico = loEditingControl.Text.Trim();
            }

            if (lcColumn == "CuentaNA1" && !string.IsNullOrWhiteSpace(lcCodigoAnalitico) && lcCodigoAnalitico.Length != _nAnchoCodigoAnaliticoCompleto)
            {
                if (lcCodigoAnalitico.All(c => Char.IsLetterOrDigit(c)))
                {
                    if (!ExisteNivelAnalitico(lcCodigoAnalitico))
                    { 
                        loEditingControl.Text = BrowserRaizNivelAnalitico(lcCodigoAnalitico);
                    }
                }
            }
            loListKeys.Clear();
            loListKeys = null;
        }

        /// <summary>
        /// Opens the analytic browser filtered by the given root and returns the code the browser
        /// leaves in _Codigo. The automatic condition is on only for this one click and is reset
        /// afterwards, so later browses are unfiltered.
        /// </summary>
        private string BrowserRaizNivelAnalitico(string tcRaiz)
        {
            _btBrowSecundar._CondicionAutomaticaActiva = true;
            _btBrowSecundar._CondicionAutomatica = tcRaiz;
            _btBrowSecundar.PerformClick();
            _btBrowSecundar._CondicionAutomaticaActiva = false;
            _btBrowSecundar._CondicionAutomatica = "";
            return _btBrowSecundar._Codigo;
        }

        /// <summary>
        /// Looks for a row whose trimmed codigo value equals the given code in the browser's custom
        /// table, loading the table on first use. It returns false when there is no browser or no
        /// table.
        /// </summary>
        private bool ExisteNivelAnalitico(string tcRaiz)
        {
            if (_btBrowSecundar == null) return false;
            if (_btBrowSecundar._DatatablePersonalizado == null) _btBrowSecundar._RefreshDatatablePersonalizado();
            if (_btBrowSecundar._DatatablePersonalizado == null) return false;

            var loDataRow = (from row in _btBrowSecundar._DatatablePersonalizado.AsEnumerable()
                             where Convert.ToString(row.Field<string>("codigo")).Trim() == tcRaiz
                            select row).FirstOrDefault();

            return (loDataRow != null && !string.IsNullOrWhiteSpace(Convert.ToString(loDataRow["codigo"])));
        }

        /// <summary>
        /// Recomputes cell formats and read-only flags from the bound row each time a row is
        /// painted, so the locks follow the data without separate bookkeeping. The custom format
        /// "#" prints nothing for zero, so amounts on rows without a code show blank instead of 0.
        /// </summary>
        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            IAsientosDatosSecundarias loSecundaria = (IAsientosDatosSecundarias)mantegridSecundarias._Grid.Rows[e.RowIndex].DataBoundItem;
            if (string.IsNullOrWhiteSpace(loSecundaria._CuentaNA1))
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.Format = "#";
                if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv")) mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].Style.Format = "#";
            }
            else
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.Format = mantegridSecundarias._Grid.DefaultCellStyle.Format;
                if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv")) mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].Style.Format = mantegridSecundarias._Grid.DefaultCellStyle.Format;
            }

            if (string.IsNullOrWhiteSpace(loSecundaria._CuentaNA2))
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.Format = "#";
                if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv1")) mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.Format = "#";
            }
            else
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.Format = mantegridSecundarias._Grid.DefaultCellStyle.Format;
                if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv1")) mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.Format = mantegridSecundarias._Grid.DefaultCellStyle.Format;
            }

            // A row that is not the first of its level 1 group repeats the level 1 data. Its NA1
            // code, name and amounts are drawn in the background colour, both normal and selected,
            // so they do not show, and they are locked, leaving only the level 2 amounts editable.
            if (!loSecundaria._PrimeraSecundaria)
            {
                //Código de la cuenta
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                //Descripción cuenta
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                //Importe de la cuenta
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv"))
                {
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].ReadOnly = true;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;
                }


                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].ReadOnly = false;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv1"))
                {
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].ReadOnly = false;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
                }
            }
            else
            {
                // First row of a group: the NA1 code is editable only in manual mode, the NA1 name
                // is always locked and the NA1 amounts are editable. The level 2 amounts are
                // hidden and locked while the row has no NA2 code, and become editable once it has
                // one.
                if (loSecundaria._PrimeraSecundaria)
                {
                    //Código de la cuenta
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].ReadOnly = _lSecManual == false ? true : false;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    //Descripción cuenta
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].ReadOnly = true;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    //Importe de la cuenta
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].ReadOnly = false;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv"))
                    {
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].ReadOnly = false;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
                    }

                    if (string.IsNullOrWhiteSpace(loSecundaria._CuentaNA2))
                    {
                        //Código de la cuenta
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA2"].ReadOnly = _lSecManual ? false : true;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].ReadOnly = true;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;
                    }
                    else
                    {
                        //Código de la cuenta
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA2"].ReadOnly = _lSecManual ? false : true;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].ReadOnly = false;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
                    }


                    if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv1"))
                    {
                        if (string.IsNullOrWhiteSpace(loSecundaria._CuentaNA2))
                        {
                            mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                            mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].ReadOnly = true;
                            mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;
                        }
                        else
                        {
                            mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                            mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].ReadOnly = false;
                            mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["ImporteDiv1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the Mantegrid's controls recursively for one named btBrowserCol and returns the
        /// first match if it is a btBrowser; otherwise it returns null.
        /// </summary>
        private btBrowser BuscarBotonBrowser()
        {
            btBrowser loBotonBrowser = null;
            Control[] loControls = mantegridSecundarias.Controls.Find("btBrowserCol", true);
            if (loControls != null && loControls.Count() > 0 && loControls[0] is btBrowser) loBotonBrowser = (btBrowser)loControls[0];
            return loBotonBrowser;
        }

        /// <summary>
        /// Decides whether Mantegrid may change column. The move is cancelled when there is no
        /// current cell, once after _Grid_PreviewKeyDown has already moved the selection, and on
        /// amount or percentage columns while the distribution is unbalanced. When the distribution
        /// is balanced and the host listens, the pending flag is set, and that flag cancels the
        /// move and raises _FocusLineasAsiento.
        /// </summary>
        private void mantegridSecundarias__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            RefreshImagenPlanAnaliticoLineaAsiento();
            if (_lFocusLineasAsiento == false)
            {
                DataGridViewCell loCell = mantegridSecundarias._Grid.CurrentCell;

                if (loCell == null)
                {
                    tlOk = false;
                    GestionFocoAsiento();
                    return;
                }

                string lcNombreColumna = loCell.OwningColumn.Name;

                if (_lSiguienteCeldaOk)
                {
                    tlOk = false;
                    _lSiguienteCeldaOk = false;
                    return;
                }

                // Substring test against a comma-separated list that covers the base, currency and
                // level 2 amount columns and the percentage column.
                if ("Importe,ImporteDiv,Importe1,ImporteDiv1,Porcentaje2".Contains(lcNombreColumna))
                {
                    // In automatic mode, leaving from the last row passes true as tlMensaje, so
                    // the mismatch message is shown. Elsewhere an unbalanced move is refused
                    // without a message.
                    bool llUltimaFila = ((!_lSecManual) && loCell.RowIndex == mantegridSecundarias._Grid.Rows.Count - 1);
                    bool llRepartido = SecundariasRepartidas(llUltimaFila);
                    if (!llRepartido)
                    {
                        tlOk = false;
                        return;
                    }
                    else
                    {
                        if (_FocusLineasAsiento != null && llRepartido) _lFocusLineasAsiento = true;
                    }
                }
            }

            if (_lFocusLineasAsiento == true)
            {
                _lFocusLineasAsiento = false;
                tlOk = false;

                // The event is invoked directly. The flag is set only where a handler was present.
                _FocusLineasAsiento();

            }

        }

        /// <summary>
        /// Blocks editing an amount whose level has a blank code. In a multicurrency entry the base
        /// amount, Importe or Importe1, also stays locked while the matching currency amount is
        /// zero, so the currency amount must be entered first. The image refresh is raised only
        /// when the edit is allowed.
        /// </summary>
        private void mantegridSecundariasCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string lcColumn = ColumnaActual();
            if (lcColumn == "Importe" || lcColumn == "ImporteDiv")
            {
                IAsientosDatosSecundarias loSecundaria = ObtenerIAsientosSecundarias();
                if (loSecundaria != null && string.IsNullOrWhiteSpace(loSecundaria._CuentaNA1)) e.Cancel = true;
                else if (_lAsientoMultidivisa && lcColumn == "Importe" && loSecundaria != null && loSecundaria._ImporteDivNA1 == decimal.Zero) e.Cancel = true;
            }
            if (lcColumn == "Importe1" || lcColumn == "ImporteDiv1")
            {
                IAsientosDatosSecundarias loSecundaria = ObtenerIAsientosSecundarias();
                if (loSecundaria != null && string.IsNullOrWhiteSpace(loSecundaria._CuentaNA2)) e.Cancel = true;
                else if (_lAsientoMultidivisa && lcColumn == "Importe1" && loSecundaria != null && loSecundaria._ImporteDivNA2 == decimal.Zero) e.Cancel = true;
            }

            if (!e.Cancel)
            {
                RefreshImagenPlanAnaliticoLineaAsiento();
            }
        }

        /// <summary>
        /// Raises _RefreshImagenPlanAnaliticoLineaAsiento only when a handler is attached.
        /// </summary>
        private void RefreshImagenPlanAnaliticoLineaAsiento()
        {
            if (_RefreshImagenPlanAnaliticoLineaAsiento != null) _RefreshImagenPlanAnaliticoLineaAsiento();
        }

        /// <summary>
        /// Works from the grid's current cell, not from the event's coordinates. It keeps dependent
        /// fields consistent and refreshes the totals.
        /// </summary>
        private void mantegridSecundariasCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string lcNombreColumna = string.Empty;
            bool llRefrescar = false;
            bool llRepartir = false;
            DataGridViewCell loCell = mantegridSecundarias._Grid.CurrentCell;

            if (loCell == null) return;

            lcNombreColumna = loCell.OwningColumn.Name;


            switch (lcNombreColumna)
            {
                case "CuentaNA1":
                    {
                        IAsientosDatosSecundarias loLinea = (IAsientosDatosSecundarias)loCell.OwningRow.DataBoundItem;
                        // Clearing a level 1 code also clears its name and base amount. In a
                        // multicurrency entry the currency amount is cleared only when the base
                        // amount was already zero.
                        if (string.IsNullOrWhiteSpace(loLinea._CuentaNA1))
                        {
                            if (!string.IsNullOrWhiteSpace(loLinea._NombreNA1))
                            {
                                loLinea._NombreNA1 = string.Empty;
                                llRefrescar = true;
                            }
                            if (loLinea._ImporteNA1 != decimal.Zero)
                            {
                                loLinea._ImporteNA1 = decimal.Zero;
                                llRefrescar = true;
                            }
                            else if (_lAsientoMultidivisa && loLinea._ImporteDivNA1 != decimal.Zero)
                            {
                                loLinea._ImporteDivNA1 = decimal.Zero;
                                llRefrescar = true;
                            }
                        }
                        break;
                    }
                case "CuentaNA2":
                    {
                        IAsientosDatosSecundarias loLinea = (IAsientosDatosSecundarias)loCell.OwningRow.DataBoundItem;
                        // Clearing a level 2 code clears its name and copies the level 1 amount
                        // into the level 2 amount, or the currency amounts in a multicurrency
                        // entry. Example: with a level 1 amount of 40, clearing NA2 sets the level
                        // 2 amount to 40.
                        if (string.IsNullOrWhiteSpace(loLinea._CuentaNA2))
                        {
                            if (!string.IsNullOrWhiteSpace(loLinea._NombreNA2))
                            {
                                loLinea._NombreNA2 = string.Empty;
                                llRefrescar = true;
                            }

                            if (_lAsientoMultidivisa == false)
                            {
                                loLinea._ImporteNA2 = loLinea._ImporteNA1;
                            }
                            else
                            {
                                loLinea._ImporteDivNA2 = loLinea._ImporteDivNA1;
                            }
                            llRefrescar = true;
                        }
                        break;
                    }
                case "Importe":
                    {
                        llRefrescar = true;
                        break;
                    }
                case "Importe1":
                    {
                        llRefrescar = true;
                        llRepartir = true;
                        break;
                    }
                case "ImporteDiv":
                    {
                        llRefrescar = true;
                        break;
                    }
                case "ImporteDiv1":
                    {
                        llRefrescar = true;
                        llRepartir = true;
                        break;
                    }
                case "Porcentaje2":
                    {
                        llRefrescar = true;
                        llRepartir = true;
                        break;
                    }
            }
            

            if (llRefrescar)
            {
                RefrescarTotalSecundarias();
                // Changes to a level 2 amount or to the percentage can set the pending flag, so
                // the next column change returns focus to the entry lines once the distribution is
                // balanced.
                if (_FocusLineasAsiento != null && llRepartir && SecundariasRepartidas()) _lFocusLineasAsiento = true;
            }
        }

        /// <summary>
        /// Returns the name of the current cell's column, or an empty string when there is no
        /// current row. It reads CurrentCell whenever CurrentRow is set.
        /// </summary>
        private string ColumnaActual()
        {
            string lcColumn = string.Empty;

            if (mantegridSecundarias._Grid.CurrentRow != null)
            {
                DataGridViewRow loRow = mantegridSecundarias._Grid.CurrentRow;
                DataGridViewCell loCell = mantegridSecundarias._Grid.CurrentCell;
                int lcRowNum = loRow != null ? loRow.Index : -1;
                lcColumn = loCell.OwningColumn.Name;
            }
            return lcColumn;
        }
        #endregion << mantegridSecundarias >>

        #region Browser

        /// <summary>
        /// After the column browse button closes, the codes selected in it become new rows.
        /// </summary>
        void gridSecundariasAsiento__Click_After(bool tlAceptar)
        {
            Control[] loControls = mantegridSecundarias.Controls.Find("btBrowserCol", true);
            if (loControls != null && loControls.Count() > 0 && loControls[0] is btBrowser)
            {
                RecuperarSecundariasSeleccionadas((btBrowser)loControls[0]);
            }
        }

        void _btBrowSecundar__Click_After(bool tlAceptar)
        {
            RecuperarSecundariasSeleccionadas(_btBrowSecundar);
        }

        /// <summary>
        /// Before the column browse opens, a configured btBrowSecundar supplies its filtered custom
        /// table. The automatic condition is turned off so only that table limits the list.
        /// </summary>
        void gridSecundariasAsiento__Click_Before(ref bool tlOk)
        {
            btBrowser loBrowCol = BuscarBotonBrowser();
            if (loBrowCol != null)
            {
                btBrowser loBrowSec = ConfigurarBrowserSecundarias(loBrowCol);
                if (loBrowSec != null)
                {
                    loBrowCol._CondicionAutomaticaActiva = false;
                    loBrowCol._DatatablePersonalizado = loBrowSec._DatatablePersonalizado;
                } 
            }
        }

        void _btBrowSecundar__Click_Before(ref bool tlOk)
        {
            btBrowser loBrowSec = ConfigurarBrowserSecundarias(_btBrowSecundar);
            if (loBrowSec != null)
            {
                _btBrowSecundar._CondicionAutomaticaActiva = false;
                _btBrowSecundar._DatatablePersonalizado = loBrowSec._DatatablePersonalizado;
            }
        }

        /// <summary>
        /// Prepares a browser for the current column. When only defined levels may be chosen, it
        /// loads a custom table filtered by level and plan. Without that restriction it drops the
        /// custom table and sets a nivel condition instead. In full plan mode the browser title is
        /// set from the plan's name.
        /// </summary>
        private btBrowser ConfigurarBrowserSecundarias(btBrowser toBrowSecundar)
        {
            string lcColumn = string.Empty;

            //Si hemos desmarcado todas las cuentas que van con desglose analítico en la tabla de planes analíticos,
            //sólo se pueden elegir códigos analíticos de nivel definidos en la tabla
            if (_lSoloNivelesDefinidos)
            {
                int lnNivel = _nPlanAnalitico;
                if (_lPlanAnaliticoCompleto)
                {
                    // In full plan mode the level is the plan in use. Example: with plan 2 the
                    // browser is titled for CuentaNA2 and filtered at level 2, even though the
                    // grid shows a single code column.
                    lcColumn = _nPlanAnalitico == 1 ? "CuentaNA1" : "CuentaNA2";
                }
                else
                {
                    lcColumn = ColumnaActual();
                    if (lcColumn == "CuentaNA1") lnNivel = 1;
                    else if (lcColumn == "CuentaNA2") lnNivel = 2;
                }
                
                // A browser that is not a btBrowSecundar gets a new temporary one. That one is
                // returned so the caller can copy its table into its own browser.
                btBrowSecundar loBrowSecundar = toBrowSecundar is btBrowSecundar ? (btBrowSecundar)toBrowSecundar : new btBrowSecundar();
                loBrowSecundar._Condicion = "";
                loBrowSecundar._Nivel = lnNivel;
                loBrowSecundar._Plan = _PlanContable;
                loBrowSecundar._RefreshDatatablePersonalizado();
                toBrowSecundar = loBrowSecundar;
            }
            else
            {
                lcColumn = ColumnaActual();
                string lcNivel = string.Empty;
                if (lcColumn == "CuentaNA1") lcNivel = "1";
                else if (lcColumn == "CuentaNA2") lcNivel = "2";

                if (toBrowSecundar._DatatablePersonalizado != null) toBrowSecundar._DatatablePersonalizado = null;
                
                toBrowSecundar._Condicion = " nivel = " + lcNivel;
            }

            if (_lPlanAnaliticoCompleto)
            {
                toBrowSecundar._Titulo = TituloPlanAnaliticoCompleto(lcColumn);
            }

            return toBrowSecundar;
        }

        /// <summary>
        /// Builds the browser title from the company's plan name for the column; any other column
        /// name yields the title with an empty plan name. It casts _oAsiento, so _Asiento must be
        /// assigned.
        /// </summary>
        private string TituloPlanAnaliticoCompleto(string lcColumna)
        {
            string lcPlanAnalitico = string.Empty;
            switch (lcColumna)
            {
                case "CuentaNA1": lcPlanAnalitico = ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico1; break;
                case "CuentaNA2": lcPlanAnalitico = ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico2; break;
            }

            return "Listado de códigos analíticos del plan " + lcPlanAnalitico;
        }

        private void RecuperarSecundariasSeleccionadas(btBrowser toBtBrowser)
        {
            if (toBtBrowser._Codigo_List != null && toBtBrowser._Codigo_List.Count > 0)
            {
                // Codes go into CuentaNA2 only when the cursor is on that column; from any other
                // column they go into CuentaNA1.
                string lcColumna = ColumnaActual() == "CuentaNA2" ? "CuentaNA2" : "CuentaNA1";
                foreach (string lcCodigo in toBtBrowser._Codigo_List.Keys)
                {
                    // One new analytic row is added per selected code, at the position given by
                    // -1, and the code is placed in the current code column of that row.
                    _oAsientoLinea._AddSecundaria(_PlanContable, -1);
                    // The grid is bound to this same list, so the list's last index is also the
                    // new grid row. Example: with two rows before the add, Count becomes 3 and the
                    // code is written to row 2.
                    int lnFila = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count - 1;
                    if (lnFila >= 0 && lnFila < mantegridSecundarias._Grid.Rows.Count) mantegridSecundarias._Grid.Rows[lnFila].Cells[lcColumna].Value = lcCodigo;
                }
            }
        }
        #endregion Browser

        #region Metodos Privados

        /// <summary>
        /// True when the totals do not differ from the line and something has been distributed,
        /// meaning the level 1 or level 2 total is non-zero. tlSinReparto drops the second
        /// condition. Example: with a line of 100 and both totals at 0, nothing differs but nothing
        /// is distributed, so the result is false unless tlSinReparto is set.
        /// </summary>
        private bool SecundariasRepartidas(bool tlMensaje = false, bool tlSinReparto = false)
        {
            return (!SecundariasDescuadradas(tlMensaje) && (tlSinReparto || TotalSecundarias(1) != decimal.Zero || TotalSecundarias(2) != decimal.Zero));
        }

        /// <summary>
        /// Compares the line's debit plus credit with the level totals. tnNA 0 checks both levels,
        /// and 1 or 2 checks only that level. A mismatch counts only when the first compared total
        /// is non-zero. The returned flag reflects only the base-currency comparison; the currency
        /// comparison just adds text to the optional message.
        /// </summary>
        private bool SecundariasDescuadradas(bool tlMensaje = false, int tnNA = 0)
        {
            bool llRepartiendoAsiento = false;
            bool llMultidivisa = false;
            decimal lnTotalSecundarias = 0, lnTotalSecundarias1 = 0, lnTotalSecundariasDivisa = 0, lnTotalSecundariasDivisa1 = 0;
            string lcMensaje = "", lcSimboloDivisa = "", lcSimboloDivisaAsiento = "";
            string lcPlanAnalitico = _lPlanAnaliticoCompleto ? "código" : "nivel";
            // Capitalises the first letter, so "código" becomes "Código" and "nivel" becomes
            // "Nivel".
            string lcPlanAnalitico1 = lcPlanAnalitico.Substring(0, 1).ToUpper() + lcPlanAnalitico.Substring(1).ToLower();

            // Without an entry no comparison is made and the result is false.
            if (_oAsiento == null) return false;

            string lcAnalitico1 = _lPlanAnaliticoCompleto ? ((Asientos)_oAsiento)._EmpresaPlanAnalitico1.Trim() : "1";
            string lcAnalitico2 = _lPlanAnaliticoCompleto ? ((Asientos)_oAsiento)._EmpresaPlanAnalitico2.Trim() : "2";
            decimal TotalLineaAsiento = this.TotalLineaAsiento();

            if (tnNA == 0)
            {
                lnTotalSecundarias = TotalSecundarias(1);
                lnTotalSecundarias1 = TotalSecundarias(2);
            }
            else
            {
                lnTotalSecundarias = lnTotalSecundarias1 = TotalSecundarias(tnNA);
            }

            // Example with tnNA 0: a line of 100 with a level 1 total of 100 and a level 2 total
            // of 0 is a mismatch because level 2 differs. A level 1 total of 0 with a level 2
            // total of 50 is not, because the first total is zero.
            llRepartiendoAsiento = (lnTotalSecundarias != decimal.Zero && (TotalLineaAsiento != lnTotalSecundarias || TotalLineaAsiento != lnTotalSecundarias1));

            decimal TotalLineaAsientoDivisa = decimal.Zero;
            if (_lAsientoMultidivisa)
            {
                TotalLineaAsientoDivisa = this.TotalLineaAsientoDivisa();
                if (tnNA == 0)
                {
                    lnTotalSecundariasDivisa = TotalSecundariasDivisa(1);
                    lnTotalSecundariasDivisa1 = TotalSecundariasDivisa(2);
                }
                else
                {
                    lnTotalSecundariasDivisa = lnTotalSecundariasDivisa1 = TotalSecundariasDivisa(tnNA);
                }

                llMultidivisa = (lnTotalSecundariasDivisa != decimal.Zero && (TotalLineaAsientoDivisa != lnTotalSecundariasDivisa || TotalLineaAsientoDivisa != lnTotalSecundariasDivisa1));
            }

            // The message gives one line per differing level. It shows the base amount and, in a
            // multicurrency entry, also the currency amount when that differs too. A level whose
            // base amount matches but whose currency amount differs lists only the currency
            // amount.
            if (tlMensaje && (llRepartiendoAsiento || llMultidivisa))
            {
                lcMensaje = "";
                lcSimboloDivisa = !_lAsientoMultidivisa ? "" : " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
                lcSimboloDivisaAsiento = " (" + ((AsientosLinea)_oAsientoLinea)._oAsiento._oDivisa._ObtenerSimboloDivisa() + ")";

                String lcDefinicionAnaliticoAux = (_Asiento != null) ? ((Asientos)(_Asiento))._DefinicionPlanAnalitico(_PlanContable.Trim()) : _PlanContable.Trim();
                if ((TotalLineaAsiento != lnTotalSecundarias))
                {
                    lcMensaje = " Plan " + lcDefinicionAnaliticoAux + " " + lcPlanAnalitico1.Trim() + " analítico " + lcAnalitico1.Trim() +
                                " Importe " + lnTotalSecundarias.ToString(_oMascaraImport._Mascara_Net) + lcSimboloDivisa;
                    if (_lAsientoMultidivisa && TotalLineaAsientoDivisa != lnTotalSecundariasDivisa) lcMensaje = lcMensaje + " y " +
                                                                                           lnTotalSecundariasDivisa.ToString(_oMascaraImportDivisa._Mascara_Net) + lcSimboloDivisaAsiento;
                    lcMensaje = lcMensaje + System.Environment.NewLine;
                }
                else if (_lAsientoMultidivisa && TotalLineaAsientoDivisa != lnTotalSecundariasDivisa)
                {
                    //Mensaje solo con el importe de la conversión
                    lcMensaje = " Plan " + lcDefinicionAnaliticoAux + " " + lcPlanAnalitico1.Trim() + " analítico " + lcAnalitico1.Trim() +
                                " Importe " + lnTotalSecundariasDivisa.ToString(_oMascaraImportDivisa._Mascara_Net) + lcSimboloDivisaAsiento + System.Environment.NewLine;
                }

                // The level 2 part is skipped when only one level is shown.
                if (_lColNivel2Visible)
                {
                    if (TotalLineaAsiento != lnTotalSecundarias1)
                    {
                        lcMensaje = lcMensaje + " Plan " + lcDefinicionAnaliticoAux + " " + lcPlanAnalitico1.Trim() + " analítico " + lcAnalitico2.Trim() + " Importe " +
                                          lnTotalSecundarias1.ToString(_oMascaraImport._Mascara_Net) + lcSimboloDivisa;

                        if (_lAsientoMultidivisa && TotalLineaAsientoDivisa != lnTotalSecundariasDivisa1) lcMensaje = lcMensaje + " y " +
                                                                                                  lnTotalSecundariasDivisa1.ToString(_oMascaraImportDivisa._Mascara_Net) + lcSimboloDivisaAsiento;
                    }
                    else if (_lAsientoMultidivisa && TotalLineaAsientoDivisa != lnTotalSecundariasDivisa1)
                    {
                        //Mensaje solo con el importe de la conversión
                        lcMensaje = lcMensaje + " Plan " + lcDefinicionAnaliticoAux + " " + lcPlanAnalitico1.Trim() + " analítico " + lcAnalitico2.Trim() + " Importe " +
                                          lnTotalSecundariasDivisa1.ToString(_oMascaraImportDivisa._Mascara_Net) + lcSimboloDivisaAsiento;
                    }
                }

                lcPlanAnalitico = _lPlanAnaliticoCompleto ? "códigos" : "niveles";
                lcPlanAnalitico1 = lcPlanAnalitico.Substring(0, 1).ToUpper() + lcPlanAnalitico.Substring(1).ToLower();

                // The title names the line's account and its total, given in base currency, in the
                // entry's currency or in both, according to which comparisons failed.
                string lcMensajeTitulo = "El importe de los " + lcPlanAnalitico.Trim() + " analíticos declarados no coincide con el importe de la cuenta " +
                                          _oAsientoLinea._Cuenta.Trim() + " Importe ";

                if (llRepartiendoAsiento) lcMensajeTitulo = lcMensajeTitulo + this.TotalLineaAsiento().ToString(_oMascaraImport._Mascara_Net) + lcSimboloDivisa;
                if (llMultidivisa)
                {
                    lcMensajeTitulo = lcMensajeTitulo + (llRepartiendoAsiento ? " y " : "");
                    lcMensajeTitulo = lcMensajeTitulo + this.TotalLineaAsientoDivisa().ToString(_oMascaraImportDivisa._Mascara_Net) + lcSimboloDivisaAsiento;
                }

                FUNCTIONS._MessageBox(lcMensajeTitulo + " :" + System.Environment.NewLine + System.Environment.NewLine + lcMensaje,
                                      lcPlanAnalitico1.Trim() + " analíticos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }

            return llRepartiendoAsiento;
        }

        /// <summary>
        /// SecundariasDescuadradas(true) runs first, so the mismatch message appears whenever the
        /// totals differ. Leaving the control is blocked only in single-currency entries, and focus
        /// is then put back on this control and its current cell.
        /// </summary>
        private void Secundarias_Validating(object sender, CancelEventArgs e)
        {
            RefreshImagenPlanAnaliticoLineaAsiento();
            if (SecundariasDescuadradas(true) && !_lAsientoMultidivisa)
            {
                e.Cancel = true;
                if (this.FindForm() != null) this.FindForm().ActiveControl = this;
                FocusGrid();
            }
        }

        /// <summary>
        /// Reselects the current cell, or focuses the grid when there is no current cell.
        /// </summary>
        private void FocusGrid()
        {
            DataGridViewCell loCell = mantegridSecundarias._Grid.CurrentCell;
            if (loCell != null)
            {
                int lnRowIndex = mantegridSecundarias._Grid.CurrentRow.Index;
                string lcColName = loCell.OwningColumn.Name;
                if (mantegridSecundarias._Grid.Rows.Count > 0)
                {
                    mantegridSecundarias._Grid.Rows[lnRowIndex].Cells[lcColName].Selected = true;
                }
            }
            else _Grid.Focus();
        }


        #endregion Metodos Privados

        #region Eventos

        /// <summary>
        /// Asks for confirmation before deleting the current row, with No as the default. On Yes,
        /// the bound object deletes itself, the totals are refreshed and focus may return to the
        /// entry lines.
        /// </summary>
        private void mantegridSecundarias__DataSource_Row_Delete_Event(System.Windows.Forms.DataGridViewRow trRowDelete)
        {
            DialogResult liResult = DialogResult.No;
            System.Windows.Forms.Form f = _Grid.FindForm();
            if (f is frmAsientosFacturasGenerador)
            {
                // Inside the invoice generator form the automatic message variant is used, with
                // one of two fixed identifiers picked by generator type; purchase-invoice
                // generators get the first one.
                String gid = ((frmAsientosFacturasGenerador)f)._AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra ? "02778754-1DD8-47FA-AB40-4D7B55D022C9" : "FFF7A754-2198-465C-865C-BEA1076B4924"; 

                liResult = FUNCTIONS._MessageBox(FUNCTIONS._MessageBoxAutomatico(f.__ObtenerPantalla(), gid),
                                                 (FormBase)_Grid.FindForm(), "¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true);
            }
            else
            {
                liResult = FUNCTIONS._MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                 MessageBoxDefaultButton.Button2, DialogResult.No, true);
            }
            if (liResult == DialogResult.Yes)
            {
                IAsientosDatosSecundarias loLinea = ObtenerIAsientosSecundarias();
                if (loLinea != null)
                {
                    loLinea._Delete(true);
                    RefrescarTotalSecundarias();
                    GestionFocoAsiento();
                }
            }                
        }

        /// <summary>
        /// In full plan mode, an empty list makes the control read-only and hands focus back to the
        /// entry lines; in level mode nothing happens. The cast holds because Binding always
        /// assigns a BindingList.
        /// </summary>
        private void GestionFocoAsiento()
        {
            if (_lPlanAnaliticoCompleto && ((BindingList<IAsientosDatosSecundarias>)mantegridSecundarias._Grid.DataSource).Count == 0)
            {
                _ReadOnly = true;
                PasarFocoGrid();
            }
        }

        /// <summary>
        /// A 10 ms timer raises _FocusLineasAsiento after the current event handler has returned,
        /// not from inside it. The event is invoked without a null check, so the host must have
        /// attached a handler before this path runs.
        /// </summary>
        private void PasarFocoGrid()
        {
            Timer loTimer = new Timer();
            loTimer.Interval = 10;
            loTimer.Tick += new EventHandler(TimerPasarFocoGrid_Tick);
            loTimer.Start();
        }

        /// <summary>
        /// The timer stops and disposes itself on its first tick, so focus is handed back once per
        /// call.
        /// </summary>
        void TimerPasarFocoGrid_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            ((Timer)sender).Dispose();
            _FocusLineasAsiento();
        }

        /// <summary>
        /// Mantegrid asks for a new row at tnInsertLinea. The line adds it to the plan's list, and
        /// the grid is rebound so columns and totals are rebuilt.
        /// </summary>
        private void mantegridSecundarias__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _oAsientoLinea._AddSecundaria(_PlanContable,tnInsertLinea);
            Binding();
        }

        /// <summary>
        /// Returns the bound row object under the current cell, or null when there is no current
        /// row or cell.
        /// </summary>
        private IAsientosDatosSecundarias ObtenerIAsientosSecundarias()
        {
            IAsientosDatosSecundarias loSecundaria = null;
            if (mantegridSecundarias._Grid.CurrentRow != null)
            {
                DataGridViewCell loCell = mantegridSecundarias._Grid.CurrentCell;
                if (loCell != null) loSecundaria = (IAsientosDatosSecundarias)loCell.OwningRow.DataBoundItem;
            }
            return loSecundaria;
        }

        /// <summary>
        /// Distribution is refused when the line's date falls in a closed month.
        /// </summary>
        private void RepartoSecundarias_Click(object sender, EventArgs e)
        {
            if (FUNCTIONS._Comprovar_Mes_Cerrado(_oAsientoLinea._Fecha))
            {
                FUNCTIONS._MessageBox("No se puede repartir el importe en el asiento. " + System.Environment.NewLine + "El mes está cerrado.",
                                      MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK, true);

                return;
            }
            RepartirImporte(true);
        }

        private void NavegarMantenimientoNivelesAnaliticos_Click(object sender, EventArgs e)
        {
            NavegarMantenimientoNivelesAnaliticos();
        }

        /// <summary>
        /// Opens code maintenance on the code under the cursor. From a non-code column, or with no
        /// row, the code passed is empty.
        /// </summary>
        private void NavegarMantenimientoNivelesAnaliticos()
        {
            string lcColumna = ColumnaActual();
            string lcCuentaAnalitica = string.Empty;
            IAsientosDatosSecundarias loLinea = ObtenerIAsientosSecundarias();
            if (loLinea != null)
            {
                switch (lcColumna)
                {
                    case "CuentaNA1": lcCuentaAnalitica = loLinea._CuentaNA1; break;
                    case "CuentaNA2": lcCuentaAnalitica = loLinea._CuentaNA2; break;
                }
            }

            _btManteSecundar._Codigo = lcCuentaAnalitica;
            _btManteSecundar.PerformClick();
        }

        /// <summary>
        /// Adds a 28-pixel options button aligned with the right edge of the Mantegrid's btInsertar
        /// button. Example: btInsertar at X 400 with width 80 gives X = 400 + (80 − 28) = 452, with
        /// the same Y and height. Nothing is added when btInsertar is not found.
        /// </summary>
        private void AddButtonOpciones()
        {
            Control loControl = mantegridSecundarias.Controls["btInsertar"];
            if (loControl != null)
            {
                _oBotonOpciones = new ewbutton();
                _oBotonOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
                _oBotonOpciones.FlatStyle = FlatStyle.Flat;
                _oBotonOpciones.FlatAppearance.BorderSize = 0;
                _oBotonOpciones.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                _oBotonOpciones.Image = brinoria.images.Properties.Resources.settings_16;
                _oBotonOpciones._Tooltip = "Opciones planes analíticos";
                _oBotonOpciones.Click += new EventHandler(Opciones_Click);
                _oBotonOpciones.UseVisualStyleBackColor = true;
                
                mantegridSecundarias.Controls.Add(_oBotonOpciones);
                Size loSize = loControl.Size;
                loSize.Width = 28;
                _oBotonOpciones.Size = loSize;

                Point loPosition = loControl.Location;
                loPosition.X = loPosition.X + (loControl.Size.Width - loSize.Width);
                _oBotonOpciones.Location = loPosition;
            }
        }

        /// <summary>
        /// Builds a new context menu on each click. lnPos tracks the index of the item just added
        /// so it can be named, and the item is then addressed by that name. Automatic mode offers
        /// maintenance and proportional distribution. Manual mode offers distribution, the account
        /// breakdown, a separator, insert (level mode with level 2 shown) and delete all.
        /// </summary>
        private void Opciones_Click(object sender, EventArgs e)
        {
            ewcontextmenustrip loMenu = new ewcontextmenustrip();
            string lcColumna = ColumnaActual();
            int lnPos = 0;

            if (!_lSecManual)
            {
                loMenu.Items.Add("Mantenimiento de niveles analíticos");
                loMenu.Items[lnPos].Name = "Mantenimiento";
                loMenu.Items["Mantenimiento"].Click += new EventHandler(NavegarMantenimientoNivelesAnaliticos_Click);
                loMenu.Items["Mantenimiento"].ToolTipText = "Mantenimiento de niveles analíticos";
                // Maintenance is enabled only when the cursor is on a code column, because it
                // opens on the code under the cursor.
                loMenu.Items["Mantenimiento"].Enabled = (lcColumna == "CuentaNA1" || lcColumna == "CuentaNA2");
                lnPos = lnPos + 1;
            } 
            loMenu.Items.Add("Reparto proporcional");
            loMenu.Items[lnPos].Name = "Reparto";
            loMenu.Items["Reparto"].Click += new EventHandler(RepartoSecundarias_Click);
            loMenu.Items["Reparto"].ToolTipText = "Reparto proporcional de importe de cuenta en niveles analíticos";
            lnPos = lnPos + 1;

            if (_lSecManual)
            {
                loMenu.Items.Add("Añadir desglose analítico de cuenta");
                loMenu.Items[lnPos].Name = "DesgloseCuenta";
                loMenu.Items["DesgloseCuenta"].Click += new EventHandler(DesgloseCuenta_Click);
                loMenu.Items["DesgloseCuenta"].ToolTipText = "Añadir desglose analítico de cuenta";
                lnPos = lnPos + 1;

                // The separator also occupies an index, so lnPos moves past it to keep the next
                // Name assignment on the right item.
                loMenu.Items.Add(new ToolStripSeparator());
                lnPos = lnPos + 1;

                if (_lColNivel2Visible && !_lPlanAnaliticoCompleto)
                {
                    loMenu.Items.Add("Insertar");
                    loMenu.Items[lnPos].Name = "Insertar";
                    loMenu.Items["Insertar"].Click += new EventHandler(Insertar_Click);
                    loMenu.Items["Insertar"].ToolTipText = "Insertar registro de cuenta de nivel 2 bajo registro de nivel 1";
                    lnPos = lnPos + 1;
                }

                loMenu.Items.Add("Borrar todos");
                loMenu.Items[lnPos].Name = "BorrarTodos";
                loMenu.Items["BorrarTodos"].Click += new EventHandler(BorrarTodos_Click);
                loMenu.Items["BorrarTodos"].ToolTipText = "Borra todos los registros de los niveles analíticos";
            }

            loMenu.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Focus goes to the grid before the insert; mantegridSecundarias__Row_New_Before then
        /// checks that the current row has both codes.
        /// </summary>
        private void Insertar_Click(object sender, EventArgs e)
        {
            _Grid.Focus();
            mantegridSecundarias._Fila_Insert();
        }

        /// <summary>
        /// Deletes every row of the current plan after confirmation. It passes DialogResult.Yes
        /// where single-row delete passes No. Afterwards the totals are refreshed and, in full plan
        /// mode, focus may return to the entry lines.
        /// </summary>
        private void BorrarTodos_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_PlanContable)) return;
            if (_oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count == 0)
            {
                FUNCTIONS._MessageBox("No hay registros de niveles analíticos para borrar.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2,
                                      DialogResult.OK, true);
                return;
            }

            DialogResult liResult = DialogResult.Yes;
            System.Windows.Forms.Form f = _Grid.FindForm();
            if (f is frmAsientosFacturasGenerador)
            {
                String gid = ((frmAsientosFacturasGenerador)_Grid.FindForm())._AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra ? "1A31C661-D7C1-4832-811E-96CC58FBCD2E" : "C4708BDA-576C-4CF1-9F94-456802ED0640";

                liResult = FUNCTIONS._MessageBox(FUNCTIONS._MessageBoxAutomatico(f.__ObtenerPantalla(), gid),                                                 
                                                 (FormBase)_Grid.FindForm(), "¿Seguro que desea borrar todos los registros de los niveles analíticos?",
                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question ,MessageBoxDefaultButton.Button2, DialogResult.Yes, true);
            }
            else
            {
                liResult = FUNCTIONS._MessageBox("¿Seguro que desea borrar todos los registros de los niveles analíticos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                 MessageBoxDefaultButton.Button2, DialogResult.Yes, true);
            }
            
            if (liResult == DialogResult.Yes)
            {
                BindingList<IAsientosDatosSecundarias> loAnaliticosLineaAsiento = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable];
                // The loop always deletes the first element. Each successful _Delete removes it
                // from the list, and the loop stops as soon as a delete returns false.
                while(loAnaliticosLineaAsiento.Count > 0)
                {
                    if (loAnaliticosLineaAsiento[0]._Delete(true) == false) break;
                }
                RefreshImagenPlanAnaliticoLineaAsiento();
                RefrescarTotalSecundarias();
            }
            _Grid.Focus();
            GestionFocoAsiento();
        }

        /// <summary>
        /// Asks the line to load analytic rows for the plan, then rebinds and refreshes the image,
        /// the totals and the focus, as after any bulk change.
        /// </summary>
        private void DesgloseCuenta_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_PlanContable)) return;

            ((AsientosLinea)_oAsientoLinea)._CargarSecundariasCuentaPlan(_PlanContable);
            Binding();
            RefreshImagenPlanAnaliticoLineaAsiento();
            RefrescarTotalSecundarias();
            _Grid.Focus();
            GestionFocoAsiento();
        }

        /// <summary>
        /// Manual mode shows the browse and maintenance buttons. Automatic mode hides them together
        /// with add and delete, then restores the grid location and size that were saved before the
        /// buttons were hidden.
        /// </summary>
        private void ConfigurarSecundarias()
        {
            mantegridSecundarias._Grid.AllowUserToOrderColumns = false;

            if(_lSecundar)
            {
                mantegridSecundarias._RecuadroVisible = false;
                AddButtonOpciones();

                if (_lSecManual)
                {
                    mantegridSecundarias._MostrarBrowMante = true;
                }
                else
                {
                    Point loPosition = mantegridSecundarias._Grid.Location;
                    Size loSize = mantegridSecundarias._Grid.Size;

                    mantegridSecundarias._MostrarBrowMante = false;
                    mantegridSecundarias._Borrar_Visible = false;
                    mantegridSecundarias._Anadir_Visible = false;
                    mantegridSecundarias._Grid.Location = loPosition;
                    mantegridSecundarias._Grid.Size = loSize;
                }
                ConfigurarGridSecundarias();
            }
        }

        /// <summary>
        /// Example: the symbol "€" gives "Total NA1 (€):" and "Total NA2 (€):" in level mode, or
        /// "Total CA (€):" on the NA2 label in full plan mode; a blank symbol adds nothing.
        /// </summary>
        private void RevisarTextTotales(string tcSimboloDivisa)
        {
            string lcSimboloDivisa = string.IsNullOrWhiteSpace(tcSimboloDivisa) ? "" : " (" + tcSimboloDivisa + ")";

            if (_lPlanAnaliticoCompleto)
            {
                ewlabelTotalNA2.Text = "Total CA" + lcSimboloDivisa + ":";
            }
            else
            {
                ewlabelTotalNA1.Text = "Total NA1" + lcSimboloDivisa + ":";
                ewlabelTotalNA2.Text = "Total NA2" + lcSimboloDivisa + ":";
            }
        }

        /// <summary>
        /// Rebuilds all columns for the current mode and currency state, then recomputes the
        /// widths. In a multicurrency entry the currency mask comes from the TOTAL field of the
        /// line's currency, or else copies the base mask.
        /// </summary>
        private void ConfigurarGridSecundarias()
        {
            if (!_lSecundar) return;

            mantegridSecundarias._Grid.AutoGenerateColumns = false;

            string lcSimboloDivisaAsiento = "", lcSimboloDivisa = "", lcSimboloDivisa2 = "";

            //Si no hay multidivisa la máscara del de la divisa es igual a la del importe BASE(euros)
            //Si es multidivisa si no hay asiento tiene las decimales del euro sino las del tipo de divisa del asiento
            if (_lAsientoMultidivisa)
            {
                if (ExisteAsientoRelacionado() && ((AsientosLinea)_oAsientoLinea)._oDivisa != null && !string.IsNullOrWhiteSpace(((AsientosLinea)_oAsientoLinea)._oDivisa._Codigo))
                {
                    _oMascaraImportDivisa._Mascara_VFP = Convert.ToString(((AsientosLinea)_oAsientoLinea)._oDivisa._Campo("TOTAL"));
                }
                else _oMascaraImportDivisa._Mascara_VFP = _oMascaraImport._Mascara_VFP;

                lcSimboloDivisa2 = EW_GLOBAL._Moneda != null ? Convert.ToString(EW_GLOBAL._Moneda._ObtenerSimboloDivisa()).Trim() : "";

                bool llExisteAsientoRelacionado = ExisteAsientoRelacionado();

                if (llExisteAsientoRelacionado && EW_GLOBAL._Moneda != null && !string.IsNullOrWhiteSpace(lcSimboloDivisa2))
                {
                    lcSimboloDivisa = "(" + lcSimboloDivisa2 + ")";
                }

                // The entry's own currency symbol is used only when the entry has a currency and
                // does not mix currencies; otherwise the caption reads "divisa".
                lcSimboloDivisaAsiento = ExisteAsientoRelacionado() ? (((AsientosLinea)_oAsientoLinea)._oAsiento._oDivisa != null && !((AsientosLinea)_oAsientoLinea)._oAsiento._ConDistintaDivisa ?
                                                                                  ((AsientosLinea)_oAsientoLinea)._oAsiento._oDivisa._ObtenerSimboloDivisa() : "divisa") : "divisa";
            }

            // The total labels show the entry's currency symbol when currency totals are
            // displayed, and the global currency symbol otherwise. Both are empty when the entry
            // is not multicurrency.
            RevisarTextTotales(_lSoloDivisa ? lcSimboloDivisaAsiento : lcSimboloDivisa2);

            if (!string.IsNullOrWhiteSpace(lcSimboloDivisaAsiento))
            {
                lcSimboloDivisaAsiento = "(" + lcSimboloDivisaAsiento + ")";
            }
            
            ConfigurarGridSecundariasNivelAnalitico1(lcSimboloDivisa, lcSimboloDivisaAsiento);

            if (!_lPlanAnaliticoCompleto) ConfigurarGridSecundariasNivelAnalitico2(lcSimboloDivisa, lcSimboloDivisaAsiento);
            
            ConfigurarGridSecundariasPorcentaje();

            ConfigurarAnchoColumnas();
        }

        /// <summary>
        /// Shares the width left after the code columns among the other visible columns. Example in
        /// level mode with level 2 shown: grid width 503, code width 78 and 6 visible columns give
        /// (503 − 5 − 156) / (6 − 2) = 85. With a visible 17-pixel scroll bar, 85 − 17/5 − 1 = 81.
        /// The last column sized is set to Fill to take any remainder.
        /// </summary>
        void ConfigurarAnchoColumnas()
        {
            int lnColCount = mantegridSecundarias._Grid.Columns.GetColumnCount(DataGridViewElementStates.Visible);
            // With two or fewer visible columns, the widths are left unchanged.
            if (lnColCount > 2)
            {
                int lnWidthCol = 0;
                if (_lPlanAnaliticoCompleto)
                {
                    lnWidthCol = (mantegridSecundarias._Grid.Width - 5 - _nAnchoColumnaAnalitica) / (lnColCount - 1);
                }
                else
                {
                    int lnWidthColNa = _lColNivel2Visible ? 2 : 1;
                    lnWidthCol = (mantegridSecundarias._Grid.Width - 5 - (_nAnchoColumnaAnalitica * lnWidthColNa)) / (lnColCount - lnWidthColNa);
                }

                int lnVScrollBarWidth = 0;
                if (mantegridSecundarias._Grid.Controls.OfType<VScrollBar>().First().Visible)
                {
                    lnVScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                    lnWidthCol = lnWidthCol - lnVScrollBarWidth / (lnColCount - 1) - 1;
                }

                DataGridViewColumn loColWidthFill = null;
                foreach (DataGridViewColumn loCol in mantegridSecundarias._Grid.Columns)
                {
                    if (loCol.Name != "CuentaNA1" && loCol.Name != "CuentaNA2" && loCol.Visible)
                    {
                        loCol.Width = lnWidthCol;
                        loColWidthFill = loCol;
                    }
                }
                if (loColWidthFill != null) loColWidthFill.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// CuentaNA1 is created once and kept, so its F4 and F5 bindings are made only once. The
        /// name and amount columns are removed and recreated on every call, so their captions,
        /// masks and bindings follow the current currency and mode. In full plan mode they bind to
        /// the combined name and to the level 2 amounts.
        /// </summary>
        private void ConfigurarGridSecundariasNivelAnalitico1(string tcCaption, string tcCaptionDiv)
        {
            if (!mantegridSecundarias._Grid.Columns.Contains("CuentaNA1"))
            {
                Documento_Add_Columna_Analitica_Grid(0);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("NombreNA1"))
            {
                mantegridSecundarias._Grid.Columns.Remove("NombreNA1");
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn loCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loCol.Name = "NombreNA1";
                loCol.DataPropertyName = _lPlanAnaliticoCompleto ? "_NombreNA1NA2" : "_NombreNA1";
                loCol.HeaderText = "Nombre";
                loCol.ValueType = typeof(string);
                loCol.Width = 80;
                loCol.DisplayIndex = 1;
                loCol._NoParar = true;
                loCol.ReadOnly = true;
                if (_lPlanAnaliticoCompleto) loCol.ToolTipText = "Nombre analítico";
                else loCol.ToolTipText = "Nombre del nivel analítico 1";
                loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridSecundarias._Grid.Columns.Add(loCol);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("Importe"))
            {
                mantegridSecundarias._Grid.Columns.Remove("Importe");
            }
            using (Mantegrid.DataGridViewNumericUpDownColumn loCol = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                loCol.Name = "Importe";
                loCol.DataPropertyName = _lPlanAnaliticoCompleto ? "_ImporteNA2" : "_ImporteNA1";
                loCol.HeaderText = "Importe " + tcCaption;
                loCol.Width = 90;
                loCol.DisplayIndex = 2;
                // In the currency-only view of a multicurrency entry, the base amount column is
                // hidden.
                if (_lAsientoMultidivisa && _lSoloDivisa) loCol.Visible = false;
                NumeriUpDownColProperties(loCol, _oMascaraImport);
                loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridSecundarias._Grid.Columns.Add(loCol);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv"))
            {
                mantegridSecundarias._Grid.Columns.Remove("ImporteDiv");
            }

            if (_lAsientoMultidivisa)
            {
                using (Mantegrid.DataGridViewNumericUpDownColumn loCol = new Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    loCol.Name = "ImporteDiv";
                    loCol.DataPropertyName = _lPlanAnaliticoCompleto ? "_ImporteDivNA2" : "_ImporteDivNA1";
                    loCol.HeaderText = "Importe " + tcCaptionDiv;
                    loCol.Width = 90;
                    loCol.DisplayIndex = 3;
                    NumeriUpDownColProperties(loCol, _oMascaraImportDivisa);
                    loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridSecundarias._Grid.Columns.Add(loCol);
                }
            }
        }

        /// <summary>
        /// The percentage column exists only when distribution by percentage is enabled, and its
        /// header text depends on the mode.
        /// </summary>
        private void ConfigurarGridSecundariasPorcentaje()
        {
            if (!_lSecRepPorcentaje) return;

            if (mantegridSecundarias._Grid.Columns.Contains("Porcentaje2"))
            {
                mantegridSecundarias._Grid.Columns.Remove("Porcentaje2");
            }

            using (Mantegrid.DataGridViewNumericUpDownColumn loCol = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                loCol.Name = "Porcentaje2";
                loCol.DataPropertyName = "_Porcentaje";
                loCol.HeaderText = _lPlanAnaliticoCompleto ? "% Código Analítico" : " % C.NA";
                loCol.Width = 80;
                loCol.DisplayIndex = 8;
                loCol.Visible = true;
                NumeriUpDownColProperties(loCol, _oMascaraImport);
                loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridSecundarias._Grid.Columns.Add(loCol);
            }
        }

        /// <summary>
        /// Level 2 columns exist only in level mode. CuentaNA2 is created once; its name and amount
        /// columns are recreated on every call and hidden when only one level is shown.
        /// </summary>
        private void ConfigurarGridSecundariasNivelAnalitico2(string tcCaption, string tcCaptionDiv)
        {
            if (!mantegridSecundarias._Grid.Columns.Contains("CuentaNA2"))
            {
                using (Mantegrid.ewDataGridViewTextBoxColumn loCol = new Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    loCol.Name = "CuentaNA2";
                    loCol.DataPropertyName = "_CuentaNA2";
                    loCol.HeaderText = "C.NA2";
                    loCol.ValueType = typeof(string);
                    loCol.Width = _nAnchoColumnaAnalitica;
                    loCol.DisplayIndex = 4;
                    loCol.ToolTipText = "Código nivel analítico 2";
                    loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    loCol.Visible = _lColNivel2Visible;
                    // Typing in the level 2 code is limited to the analytic field length.
                    loCol.MaxInputLength = _nLenAnalitica;

                    if (_lSecManual)
                    {
                        mantegridSecundarias._TeclaF4("CuentaNA2", _btBrowSecundar);
                        mantegridSecundarias._TeclaF5("CuentaNA2", _btManteSecundar);
                    }

                    mantegridSecundarias._Grid.Columns.Add(loCol);
                }
            }


            if (mantegridSecundarias._Grid.Columns.Contains("NombreNA2"))
            {
                mantegridSecundarias._Grid.Columns.Remove("NombreNA2");
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn loCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loCol.Name = "NombreNA2";
                loCol.DataPropertyName = "_NombreNA2";
                loCol.HeaderText = "Nombre";
                loCol.ValueType = typeof(string);
                loCol.Width = 85;
                loCol.DisplayIndex = 5;
                loCol._NoParar = true;
                loCol.ReadOnly = true;
                loCol.Visible = _lColNivel2Visible;
                loCol.ToolTipText = "Nombre del  nivel analítico 2";
                loCol.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(loCol);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("Importe1"))
            {
                mantegridSecundarias._Grid.Columns.Remove("Importe1");
            }

            using (Mantegrid.DataGridViewNumericUpDownColumn loCol = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                loCol.Name = "Importe1";
                loCol.DataPropertyName = "_ImporteNA2";
                loCol.HeaderText = "Importe " + tcCaption;
                loCol.Width = 90;
                loCol.DisplayIndex = 6;
                loCol.Visible = _lColNivel2Visible;
                if (_lAsientoMultidivisa && _lSoloDivisa) loCol.Visible = false;
                NumeriUpDownColProperties(loCol, _oMascaraImport);
                loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridSecundarias._Grid.Columns.Add(loCol);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("ImporteDiv1"))
            {
                mantegridSecundarias._Grid.Columns.Remove("ImporteDiv1");
            }

            if (_lAsientoMultidivisa)
            {
                using (Mantegrid.DataGridViewNumericUpDownColumn loCol = new Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    loCol.Name = "ImporteDiv1";
                    loCol.DataPropertyName = "_ImporteDivNA2";
                    loCol.HeaderText = "Importe " + tcCaptionDiv;
                    loCol.Width = 90;
                    loCol.DisplayIndex = 7;
                    loCol.Visible = _lColNivel2Visible;
                    NumeriUpDownColProperties(loCol, _oMascaraImportDivisa);
                    loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridSecundarias._Grid.Columns.Add(loCol);
                }
            }
        }

        /// <summary>
        /// Creates the CuentaNA1 column using the name, binding and captions from
        /// ConfigurarPropiedadesColumnaAnalitica. In manual mode F4 opens the browser for it, and
        /// in level mode only, F5 opens maintenance.
        /// </summary>
        private void Documento_Add_Columna_Analitica_Grid(int tnDisplayIndex = 0)
        {
            string lcName = string.Empty;
            string lcDataPropertyName = string.Empty;
            string lcHeaderText = string.Empty;
            string lcToolTipText = string.Empty;

            ConfigurarPropiedadesColumnaAnalitica(ref lcName, ref lcDataPropertyName, ref lcHeaderText, ref lcToolTipText);
            
            using (Mantegrid.ewDataGridViewTextBoxColumn loCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loCol.Name = lcName;
                loCol.DataPropertyName = lcDataPropertyName;
                loCol.HeaderText = lcHeaderText;
                loCol.ValueType = typeof(string);
                loCol.Width = _nAnchoColumnaAnalitica;
                loCol.DisplayIndex = tnDisplayIndex;
                loCol.ToolTipText = lcToolTipText;
                loCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                
                if (_lSecManual)
                {
                    mantegridSecundarias._TeclaF4(lcName, _btBrowSecundar);
                    if(!_lPlanAnaliticoCompleto) mantegridSecundarias._TeclaF5(lcName, _btManteSecundar);
                }
                
                mantegridSecundarias._Grid.Columns.Add(loCol);
            }
        }

        private void ConfigurarPropiedadesColumnaAnalitica(
                                                               ref string tcName,
                                                               ref string tcDataPropertyName,
                                                               ref string tcHeaderText,
                                                               ref string tcToolTipText
                                                          )
        {
            tcName = "CuentaNA1";
            if (_lPlanAnaliticoCompleto)
            {
                tcDataPropertyName = "_CuentaNA1NA2";
                tcHeaderText = "Código analítico";
                tcToolTipText = "Código analítico";
            }
            else
            {
                tcDataPropertyName = "_CuentaNA1";
                tcHeaderText = "C.NA1";
                tcToolTipText = "Código nivel analítico 1";
            }
        }

        /// <summary>
        /// The line amount that the analytic totals are compared against is debit plus credit.
        /// Example: a debit of 100 and a credit of 0 give 100. Without a line it is zero.
        /// </summary>
        private decimal TotalLineaAsiento()
        {
            decimal TotalLineaAsiento = 0;
            if (_oAsientoLinea != null) TotalLineaAsiento = _oAsientoLinea._Debe + _oAsientoLinea._Haber;

            return TotalLineaAsiento;
        }

        /// <summary>
        /// The same sum in the entry's currency, using the currency debit and credit.
        /// </summary>
        private decimal TotalLineaAsientoDivisa()
        {
            decimal TotalLineaAsientoDivisa = 0;
            if (_oAsientoLinea != null) TotalLineaAsientoDivisa = _oAsientoLinea._DebeDiv + _oAsientoLinea._HaberDiv;

            return TotalLineaAsientoDivisa;
        }

        /// <summary>
        /// Returns the total of level tnNA, 1 or 2, for the current plan from the line's totals. It
        /// is zero for a blank plan or a plan with no totals.
        /// </summary>
        private decimal TotalSecundarias(int tnNA)
        {
            decimal lnTotalSecundarias = 0;

            if (!string.IsNullOrWhiteSpace(_PlanContable) && _oAsientoLinea._TotalNivelesAnaliticos.ContainsKey(_PlanContable))
            {
                lnTotalSecundarias = _oAsientoLinea._TotalNivelesAnaliticos[_PlanContable][tnNA];
            }
            return lnTotalSecundarias;
        }

        private decimal TotalSecundariasDivisa(int tnNA)
        {
            decimal lnTotalSecundarias = 0;

            if (!string.IsNullOrWhiteSpace(_PlanContable) && _oAsientoLinea._TotalNivelesAnaliticos.ContainsKey(_PlanContable))
            {
                lnTotalSecundarias = _oAsientoLinea._TotalNivelesAnaliticosDivisa[_PlanContable][tnNA];
            }
            return lnTotalSecundarias;
        }

        private decimal TotalSecundarias1()
        {
            decimal lnTotalSecundarias = 0;

            if (!string.IsNullOrWhiteSpace(_PlanContable) && _oAsientoLinea._TotalNivelesAnaliticos.ContainsKey(_PlanContable))
            {
                lnTotalSecundarias = _oAsientoLinea._TotalNivelesAnaliticos[_PlanContable][2];
            }
            return lnTotalSecundarias;
        }
        
        /// <summary>
        /// Counts the rows that have a level 1 code. With none, it reports this (only when called
        /// from the button) and returns false. From the button it asks for confirmation, with a
        /// warning first when the entry is multicurrency and automatic conversion is off. The split
        /// itself is done by the line's _RepartirImporteSecundarias.
        /// </summary>
        private bool RepartirImporte(bool tlBotonReparto = false)
        {
            decimal lnLineasConCuentaAnalitica = (decimal)((BindingList<IAsientosDatosSecundarias>)_oAsientoLinea._DatosNivelesAnaliticos[_PlanContable])
                                                        .AsEnumerable()
                                                            .Where(lin => lin._CuentaNA1 != null && !String.IsNullOrWhiteSpace(lin._CuentaNA1))
                                                            .Count();

            string lcPlanAnalitico = _lPlanAnaliticoCompleto ? "códigos" : "niveles";
            if (lnLineasConCuentaAnalitica == decimal.Zero)
            {
                if (tlBotonReparto)
                {
                    FUNCTIONS._MessageBox("No hay " + lcPlanAnalitico + " analíticos a recalcular.", lcPlanAnalitico.Substring(0, 1).ToUpper() + lcPlanAnalitico.Substring(1).ToLower() + " analíticos", 
                                          MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
                }
                return false;
            }

            if (tlBotonReparto)
            {
                string lcMsgBoxTxt = string.Empty;
                if (_lAsientoMultidivisa && !((AsientosLinea)_oAsientoLinea)._oAsiento._Conversion)
                {
                    Divisa loDivisa = EW_GLOBAL._Moneda;
                    lcMsgBoxTxt = "La opción de 'Conversión automática entre divisas' está desmarcada y no se va a realizar el reparto proporcional " +
                                  "en la moneda " + loDivisa._Nombre.Trim() + "." + System.Environment.NewLine + System.Environment.NewLine;
                }
                lcMsgBoxTxt = lcMsgBoxTxt + "¿Desea recalcular proporcionalmente el importe de los " + lcPlanAnalitico.Trim() + " analíticos?";

                DialogResult liBoton = DialogResult.No;
                System.Windows.Forms.Form f = _Grid.FindForm();
                if (f is frmAsientosFacturasGenerador)
                {
                    String gid = ((frmAsientosFacturasGenerador)_Grid.FindForm())._AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra ? "FF34719B-548F-425D-93B1-3A954A994EDA" : "DF0CA987-6B17-4069-87DD-0D6F284B1196";

                    liBoton = FUNCTIONS._MessageBox(FUNCTIONS._MessageBoxAutomatico(f.__ObtenerPantalla(), gid),                                                 
                                                    (FormBase)_Grid.FindForm(), lcMsgBoxTxt,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, true);
                }
                else
                {
                    liBoton = FUNCTIONS._MessageBox(lcMsgBoxTxt, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button2, DialogResult.Yes, true);
                }
                if (liBoton == DialogResult.No) return false;
            }

            ((AsientosLinea)_oAsientoLinea)._RepartirImporteSecundarias(_PlanContable, tlBotonReparto);
            _RefrescarSecundarias();
            return true;
        }

        /// <summary>
        /// Public refresh for the host after it changes the line's data. It recomputes the totals
        /// and repaints the grid, which runs the row painting again.
        /// </summary>
        public void _RefrescarSecundarias()
        {
            RefrescarTotalSecundarias();
            mantegridSecundarias._Grid.Refresh();
        }

        public void _QuitarCeldaActiva()
        {
            mantegridSecundariasLeave(null, null);
        }

        /// <summary>
        /// Focuses the control and selects the first row's entry cell: the code in manual mode, the
        /// currency amount in a multicurrency entry, and the base amount otherwise.
        /// </summary>
        public void _Focus()
        {
            this.Focus();
            if (_Grid.Rows.Count > 0)
            {
                if (_lSecManual)
                {
                    _Grid.Rows[0].Cells["CuentaNA1"].Selected = true;
                }
                else if (_lAsientoMultidivisa && _Grid.Columns.Contains("ImporteDiv"))
                {
                    _Grid.Rows[0].Cells["ImporteDiv"].Selected = true;
                }
                else
                {
                    _Grid.Rows[0].Cells["Importe"].Selected = true;
                }
            }
            _Grid.Focus();
        }

        public void _RevisarAnchoColumnas()
        {
            ConfigurarAnchoColumnas();
        }

        /// <summary>
        /// In full plan mode the NA2 box carries the single total labelled "Total CA", and the NA1
        /// label and box are hidden once the handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_lSecundar && _lPlanAnaliticoCompleto)
            {
                ewlabelTotalNA1.Visible = false;
                ewtextboxTotalSecundarias.Visible = false;
            }
        }

        /// <summary>
        /// Keyboard shortcuts while the Mantegrid is the active control. Add and Subtract on a code
        /// column press the column browse or maintenance button, the maintenance one preloaded with
        /// the current code, and consume the key even when no button is found. F5 in automatic mode
        /// opens maintenance. Escape is swallowed after the message while the totals differ.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string lcColumna = string.Empty;
            string lcBoton = string.Empty;

            if (this.ActiveControl == mantegridSecundarias)
            {
                lcColumna = ColumnaActual();
                // SecundariasRepartidas(true, true) only requires that the totals do not differ,
                // so Left also leaves when nothing has been distributed. On a mismatch the message
                // is shown and the key reaches the grid as usual.
                if (keyData == Keys.Left && lcColumna == "CuentaNA1" && _FocusLineasAsiento != null && SecundariasRepartidas(true, true))
                {
                    base.ProcessCmdKey(ref msg, keyData);
                    _FocusLineasAsiento();
                    return true;
                }

                if (keyData == Keys.Add || keyData == Keys.Subtract)
                {
                    lcColumna = ColumnaActual();
                    if (lcColumna == "CuentaNA1" || lcColumna == "CuentaNA2")
                    {
                        if (keyData == Keys.Add) lcBoton = "btBrowserCol";
                        else lcBoton = "btManteCol";

                        ewbutton loBoton = (ewbutton)mantegridSecundarias.Controls[lcBoton];
                        if (loBoton != null)
                        {
                            if (lcBoton == "btManteCol")
                            {
                                IAsientosDatosSecundarias loLinea = ObtenerIAsientosSecundarias();
                                if (loLinea != null)
                                {
                                    string lcCodigo = lcColumna == "CuentaNA1" ? loLinea._CuentaNA1 : loLinea._CuentaNA2;
                                    ((btMante)loBoton)._Codigo = lcCodigo;
                                }
                            }
                            loBoton.PerformClick();
                        }
                        return true;
                    }
                }
                else if (keyData == Keys.F5 && !_lSecManual)
                {
                    lcColumna = ColumnaActual();
                    if (lcColumna == "CuentaNA1" || lcColumna == "CuentaNA2")
                    {
                        NavegarMantenimientoNivelesAnaliticos();
                        return true;
                    }
                }
                else if (keyData == Keys.Escape && SecundariasDescuadradas(true))
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion Eventos

        #endregion << Métodos de negocio >>
    }
}
