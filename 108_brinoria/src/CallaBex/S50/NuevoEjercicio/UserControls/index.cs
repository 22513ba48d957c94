using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using System.Reflection;
using System.Collections.Generic;
using brinoria.db;
using DataTableExtensions = System.Data.DataTableExtensions;
using CallaBex.S50.NuevoEjercicio.DataAccess;


namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public class ManteGridContadores : Mantegrid
    {
        long _nOldNumero = 0;
        int _nOldValue = 0;

        private IContainer components = null;

        /// <summary>
        /// Apunta a la instancia que gestiona el conjunto de contadores
        /// </summary>
        GrupoEmpConfig.Contadores contadores = null;
        public GrupoEmpConfig.Contadores _Contadores
        {
            get { return contadores; }
            set
            {
                contadores = value;

                if (contadores != null)
                {
                    // Columns are built only on the first assignment, while the grid has no source
                    // yet. Later assignments only bind the data again.
                    if (_Grid.DataSource == null)
                    {
                        //Una vez al asignar el valor al UserControl
                        ConfigurarColumnas();
                    }

                    SetGridDataSouce();
                }
            }
        }

        /// <summary>
        /// Indica si se ha modificado la configuración de los contadores
        /// </summary>
        bool _lActualizarConfig = false;
        public bool _ActualizarConfig
        {
            get { return _lActualizarConfig; }
            set { _lActualizarConfig = value; }
        }

        UserControlsDA _oUserControlsDA = new UserControlsDA();
        public UserControlsDA _UserControlsDA
        {
            get { return _oUserControlsDA; }
            set { _oUserControlsDA = value; }
        }

        public ManteGridContadores() : base()
        {
            InitializeComponent();

            CapturarEventos();
        }

        private void ConfigurarColumnas()
        {

            _Grid.AllowUserToAddRows = false;
            _Grid.AllowUserToDeleteRows = false;
            _Grid.AllowUserToOrderColumns = false;
            _Grid.AllowUserToResizeColumns = false;
            _Grid.AllowUserToResizeRows = false;

            //Asignarle valor True para evitar los calculos internos del método *VS_FILTRA_POR_COLUMNA* propio del control Ewgrid.cs.
            _Grid._FiltrarPorColumna = true;

            //Si está en modo edición no hacemos nada
            if (GrupoEmpConfig._ModoEdicion)
                return;

            //Esta información se tiene que gestionar en la pantalla que aloja este servicio.
            _Anadir_Visible = false;
            _Borrar_Visible = false;

            //Las columnas las manualizamos nosotros
            _Grid.AutoGenerateColumns = false;
            _Grid.Columns.Clear();


            //Prepara la información que contendrá la columna Contador junto a sus valores disponibles
            DataTable dt_Contadores_TipoInicio = _Preparar_DataTable_TiposInicioContador();


            ewDataGridViewTextBoxColumn dgColumn = null;

            //Creamos una nueva columna *TipoDato* no editable de tipo textbox con el primer valor sobre los traspasos de datos configurado.
            dgColumn = new ewDataGridViewTextBoxColumn();
            {
                dgColumn.Name = "_TipoDato";
                dgColumn.DataPropertyName = "_TipoDato";
                dgColumn.HeaderText = "Tipo de dato";
                dgColumn.ValueType = typeof(string);
                dgColumn.Width = 145;
                _Grid.Columns.Add(dgColumn);
            };


            //Creamos una nueva columna *Nombre* no editable de tipo textbox con el primer valor sobre los traspasos de datos configurado.
            dgColumn = new ewDataGridViewTextBoxColumn();
            {
                dgColumn.Name = "_Nombre";
                dgColumn.DataPropertyName = "_Nombre";
                dgColumn.HeaderText = "Contador";
                dgColumn.ValueType = typeof(string);
                dgColumn.Width = 300;
                _Grid.Columns.Add(dgColumn);
            };


            //Creamos una columna de tipo combobox con los valor del contador y para que solo se pueda manipa en edición.
            ewDataGridViewComboBoxColumn dgColumnCombo = new ewDataGridViewComboBoxColumn();
            {
                dgColumnCombo.Name = "_Contador";
                dgColumnCombo.DataPropertyName = "_Contador";
                dgColumnCombo.HeaderText = "Valor";
                dgColumnCombo.ValueType = typeof(int);
                dgColumnCombo.Width = 195;
                dgColumnCombo.FlatStyle = FlatStyle.Flat;

                // 1. Fuente   DataSource
                dgColumnCombo.DataSource = dt_Contadores_TipoInicio;

                //// 2. Lo que ve el usuario   DisplayMember
                dgColumnCombo.DisplayMember = "valor";

                //// 3. Valor real   ValueMember
                dgColumnCombo.ValueMember = "clau";

                //Asignarle valor True para evitar los calculos internos del método *VS_FILTRA_POR_COLUMNA* propio del control Ewgrid.cs.
                dgColumnCombo._FiltrarFormattedValue = true;

                _Grid.Columns.Add(dgColumnCombo);

            };

            //Creamos una columna de tipo textbox con los valor del contador y para que solo se pueda manipa en edición.
            DataGridViewNumericUpDownColumn dgColumnNumericUpDown = new DataGridViewNumericUpDownColumn();
            {
                dgColumnNumericUpDown.Name = "_Numero";
                dgColumnNumericUpDown.DataPropertyName = "_Numero";
                dgColumnNumericUpDown.HeaderText = "Valor personalizado";
                dgColumnNumericUpDown.ValueType = typeof(long);
                //Solo nº enteros
                dgColumnNumericUpDown.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgColumnNumericUpDown.DecimalPlaces = 0;
                dgColumnNumericUpDown.Minimum = 0;
                dgColumnNumericUpDown.Increment = 1;
                dgColumnNumericUpDown.Maximum = 99999999;
                dgColumnNumericUpDown.ThousandsSeparator = false;
                dgColumnNumericUpDown.Width = 150;
                // Hidden by default. Code that shows this column is what exposes custom numbers.
                dgColumnNumericUpDown.Visible = false;
                _Grid.Columns.Add(dgColumnNumericUpDown);
            };

            dgColumn = null;
        }

        /// <summary>
        /// Cargar el collecion con los datos para que los valores posibles que puede tener el contador al configurar el grupo.
        /// </summary>
        /// <returns></returns>
        private DataTable _Preparar_DataTable_TiposInicioContador()
        {

            DataTable dt_Contadores_TipoInicio = new DataTable();
            {
                dt_Contadores_TipoInicio.Columns.Add("clau", typeof(int));
                dt_Contadores_TipoInicio.Columns.Add("valor", typeof(string));
            };

            // Recorre el Enum de tipos de inicio de Contador
            foreach (var item in Enum.GetValues(typeof(GrupoEmpConfig.Contadores.TiposInicioContador)))
            {
                string vcDescription = string.Empty;

                // Controla las opciones que no se muestran
                switch (item)
                {
                    default: // Si ha pasado las opciones no mostradas muestra el valor
                        DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(item.GetType().GetField(item.ToString()), typeof(DescriptionAttribute));
                        vcDescription = attribute != null ? attribute.Description : item.ToString();
                        break;
                }

                // Stores the enum's integer value as "clau", which matches the int values held in
                // _Contador.
                dt_Contadores_TipoInicio.Rows.Add(Convert.ToInt16(item), vcDescription);
            }

            return dt_Contadores_TipoInicio;
        }

        /// <summary>
        /// Asigna el valor a pintar en el grid
        /// </summary>
        private void SetGridDataSouce()
        {
            // Binding happens before the numbers are normalized. After this, every item's _Numero
            // holds either a custom value or -1.
            _Grid.DataSource = contadores._Items;

            //Se pasan los contadores por el conversor para adaptar sus valores
            foreach (GrupoEmpConfig.Contadores.Contador item in contadores._Items)
            {
                item._Numero = ObtenerContadorValor(item);
            }

            //Ocultar los registros que no son visibles si no estamos en Edición
            if (!GrupoEmpConfig._ModoEdicion)
            {
                foreach (DataGridViewRow row in _Grid.Rows)
                {
                    if (!((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Visible)
                    {
                        //Si el registro que estamos ocultando está siendo editado,
                        //pasamos a la siguiente fila (la celda marcada se puede comportar de forma erronea si intentamos ocultar la fila).
                        if (_Grid.CurrentRow != null && row.Index == _Grid.CurrentRow.Index)
                            _Grid.CurrentCell = _Grid.Rows[_Grid.CurrentRow.Index + 1].Cells[_Grid.CurrentCell.ColumnIndex];

                        row.Visible = false;
                    }
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The data is bound again every time visibility changes. _Contadores must already be
            // assigned at that point, since SetGridDataSouce uses it without a null check.
            SetGridDataSouce();
        }

        private void CapturarEventos()
        {
            _DataSource_Row_New_Event += new _DataSource_Row_New_Event_Handler(MantegridContadores__DataSource_Row_New_Event);
            _DataSource_Row_Delete_Event += new _DataSource_Row_Delete_Event_Handler(MantegridContadores__DataSource_Row_Delete_Event);
            _Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(_Grid_CellBeginEdit);
            _Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            _Grid.CurrentCellDirtyStateChanged += new EventHandler(_Grid_CurrentCellDirtyStateChanged);
            _Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(_Grid_CellFormatting);
            _Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(_Grid_RowPrePaint);
        }


        void _Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The custom number is shown blank unless the row uses ValorPersonalizado, because
            // otherwise the stored value is -1 or a leftover.
            if (_Grid.Columns[e.ColumnIndex].DataPropertyName == "_Numero"
                    && ((GrupoEmpConfig.Contadores.Contador)_Grid.Rows[e.RowIndex].DataBoundItem)._Contador != (int)GrupoEmpConfig.Contadores.TiposInicioContador.Manual)
            {
                e.Value = string.Empty;
                e.FormattingApplied = true;
            }
        }

        void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell dgCell = ((ewgrid)sender).CurrentCell;

            if (dgCell == null)
                return;

            if (e.RowIndex >= 0)
            {
                GrupoEmpConfig.Contadores.Contador cvBLContador = (GrupoEmpConfig.Contadores.Contador)_Grid.Rows[e.RowIndex].DataBoundItem;

                //Si tiene un mensaje que impide su modificación
                if (!string.IsNullOrWhiteSpace(cvBLContador._MensajeDeshabilitado)
                    && !string.IsNullOrWhiteSpace(cvBLContador._NombreAddonConfig))
                {
                    FUNCTIONS._MessageBox(cvBLContador._MensajeDeshabilitado,
                        "Add-on " + cvBLContador._NombreAddonConfig, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);

                    e.Cancel = true;

                    return;
                }

                if (_Grid.Columns[e.ColumnIndex].Name == "_Numero")
                {
                    //No podemos editar un contador numérico que no tiene la opción "Valor personalizado" escogida.
                    if (cvBLContador._Contador != (int)GrupoEmpConfig.Contadores.TiposInicioContador.Manual)
                    {
                        FUNCTIONS._MessageBox("Para introducir un valor personalizado para " + cvBLContador._Nombre + " debe escoger la opción 'Valor personalizado' en la columna valor.", "Grupo de empresa",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);

                        e.Cancel = true;
                    }
                    else
                    {
                        // Keeps the previous number so _Grid_CellValueChanged can restore it if
                        // validation rejects the new value.
                        _nOldNumero = Convert.ToInt64(dgCell.Value);

                        DataGridViewNumericUpDownColumn upDownColumn = (DataGridViewNumericUpDownColumn)_Grid.Columns[e.ColumnIndex];

                        if (upDownColumn != null)
                        {
                            // The allowed maximum is _Longitud + 2 nines. For example, _Longitud 6
                            // gives 99999999. The column is shared, so this limit is reset on each
                            // edit to match the row being edited.
                            string tvLongitud = new string('9', cvBLContador._Longitud + 2);
                            upDownColumn.Maximum = Convert.ToDecimal(tvLongitud);

                            upDownColumn = null;
                        }
                    }

                }

                if (_Grid.Columns[e.ColumnIndex].Name == "_Contador")
                {
                    // Keeps the previous start type so a rejected combo change can be undone in
                    // _Grid_CellValueChanged.
                    _nOldValue = Convert.ToInt16(dgCell.Value);
                }

                if (_Grid.Columns[e.ColumnIndex].Name == "_Numero")
                {
                    _nOldNumero = Convert.ToInt64(dgCell.Value);
                }
            }
        }

        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                GrupoEmpConfig.Contadores.Contador toCounter = (GrupoEmpConfig.Contadores.Contador)_Grid.Rows[e.RowIndex].DataBoundItem;

                if (!string.IsNullOrWhiteSpace(toCounter._MensajeDeshabilitado)
                    && !string.IsNullOrWhiteSpace(toCounter._NombreAddonConfig))
                    _Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                else
                    _Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (_Grid.Columns[_Grid.CurrentCell.ColumnIndex].Name == "_Contador")
            {
                //en el evento click de un combo provoca este evento y por lo tanto no puede continuar a la transacción de update en el evento siguiente ya que 
                //la fila esta en modo edicion, se fuerza a levat toEdit el valor actual del combobox al DataSource para evitar este evento.
                _Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (_Grid.Columns[e.ColumnIndex].Name == "_Contador" || _Grid.Columns[e.ColumnIndex].Name == "_Numero")
                {
                    DataGridViewCell dgCell = ((ewgrid)sender).CurrentCell;
                    DataGridViewRow currentRow = _Grid.Rows[e.RowIndex];

                    GrupoEmpConfig.Contadores.Contador toContador = (GrupoEmpConfig.Contadores.Contador)_Grid.Rows[e.RowIndex].DataBoundItem;

                    string vcMesageError = string.Empty;
                    bool err = false;

                    var blContinue = true;

                    if (toContador._Campo == "remesa" || toContador._Campo == "remesapa")
                    {
                        vcMesageError = "Para las remesas bancarias de cobro y pago no se puede escoger la opción 'Comenzar desde 0'.";
                        // Remittances may not start from 0. This check applies when the _Contador
                        // combo is changed.
                        err = toContador._Contador == (int)GrupoEmpConfig.Contadores.TiposInicioContador.Comenzar0;

                        if (_Grid.Columns[e.ColumnIndex].Name == "_Numero")
                        {
                            // When the custom number itself is edited, the rule becomes: a custom
                            // value of 0 is rejected. This replaces the check above for this
                            // column.
                            vcMesageError = "Para las remesas bancarias de cobro y pago no se puede dejar el contador a 0.";
                            err = toContador._Contador == (int)GrupoEmpConfig.Contadores.TiposInicioContador.Manual
                                            && toContador._Numero == 0;
                        }
                    }


                    // Runs only if no earlier error was found. Purchase delivery notes in table
                    // "contador" accept only ComenzarDesde0 or ContinuarDelAnioAnterior.
                    if (!err && toContador._Tabla == "contador" && toContador._Campo == "albacom"
                        && (toContador._Contador != (int)GrupoEmpConfig.Contadores.TiposInicioContador.Comenzar0
                        && toContador._Contador != (int)GrupoEmpConfig.Contadores.TiposInicioContador.ContinuarAñoAnterior))
                    {
                        vcMesageError = "Para los albaranes de compra solamente se puedes escoger 'Comenzar desde 0' o 'Continuar del año anterior.";
                        err = true;
                    }

                    //Tratar excepción Facturas de Venta (Factuven) y Facturas de Compra (IvaSopor)
                    //Cuando en un grupo existen empresas con facturas de venta y de compra o solo empresas con facturas de compra 
                    //solo se puede escojer las opciones COMENZAR DESDE 0 o CONTINUAR DEL AÑO ANTERIOR
                    //Cuando en un grupo solo hay empresas con facturas de venta se permiten las tres opciones de inicio: COMENZAR DESDE 0, 
                    //CONTINUAR DEL AÑO ANTERIOR y NUMEROS PERSONALIZADOS.
                    if (toContador._Campo == "factuven" || toContador._Campo == "ivasopor")
                    {
                        // ComenzarDesde0 and ValorPersonalizado are always accepted for invoices.
                        // Every other option goes through the checks below.
                        if (toContador._Contador != (int)GrupoEmpConfig.Contadores.TiposInicioContador.Comenzar0 &&
                            toContador._Contador != (int)GrupoEmpConfig.Contadores.TiposInicioContador.Manual)
                        {
                            //PATCH para resolver el cambio de tipo 2 a tipo 1 al informar el campo valor cuando viene nulo (ya que el usuario solo quiere modificar esta configuración).
                            if (toContador._Contador == (int)GrupoEmpConfig.Contadores.TiposInicioContador.InicioPeriodo)
                            {
                                // Worked example: a target year "2024" with _Longitud 6 gives "24"
                                // + "000000" = 24000000, so the number starts at the year digits
                                // followed by zeros.
                                string tvValorContador = Config._oDatos._EjerDestino.Substring(2, 2) +
                                        new string('0', toContador._Longitud);
                                        
                                Int64 tnValorContador = 0;
                                Convertir(tvValorContador, out tnValorContador);

                                //El dgCell.Value está vacio porque esta combinación no se puede asiganar en en el evento _Grid_CellBeginEdit. 

                                toContador._Numero = tnValorContador;

                                //Forzar el refresco del GRID
                                _Grid.Refresh();
                                _ActualizarConfig = true;

                                // The number was already seeded here, so the recalculation through
                                // ObtenerContadorValor further down is skipped.
                                blContinue = false;
                            }

                            else
                            {
                                AsistenteContadores cvContadores = new AsistenteContadores();

                                //SI retorna *false* activa el valor errado a la cadena
                                err = cvContadores.ValidateInvoiceCounters(ref vcMesageError, currentRow) == false;
                            }
                        }

                    }

                    if (err)
                    {
                        FUNCTIONS._MessageBox(vcMesageError, "Grupo de empresa",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);

                        //En edición se hace control así que hay que recuperar los valores antiguos. 
                        _Grid.CellValueChanged -= _Grid_CellValueChanged;
                        // _nOldNumero and _nOldValue only hold the right values when
                        // _Grid_CellBeginEdit ran for this cell. A value changed without a
                        // begin-edit restores whatever was stored last.
                        dgCell.Value = _Grid.Columns[e.ColumnIndex].Name == "_Numero" ? _nOldNumero : _nOldValue;
                        _Grid.CellValueChanged += _Grid_CellValueChanged;

                        return;
                    }

                    //Si el cambio ha sido en la columna Contador 
                    //y la combinación no retornado error
                    if (_Grid.Columns[e.ColumnIndex].Name == "_Contador" && blContinue)
                    {
                        //Recalcular contador
                        
                        toContador._Numero = ObtenerContadorValor(toContador);

                        //Forzar el refresco del GRID
                        _Grid.Refresh();

                        _ActualizarConfig = true;

                        return;
                    }
                }

                // Only changes to the _TipoDato column reach this block. Changes to _Contador or
                // _Numero returned earlier when they were accepted or rejected.
                if (_Grid.Columns[e.ColumnIndex].Name == "_TipoDato")
                {
                    GrupoEmpConfig.Contadores.Contador cContador = (GrupoEmpConfig.Contadores.Contador)_Grid.Rows[e.RowIndex].DataBoundItem;

                    if (cContador._Campo == "factuven" || cContador._Campo == "ivasopor")
                    {
                        // Both operands of this condition are the same test, so it is true only
                        // when the start type is ContinuarDelAnioAnterior.
                        if (cContador._Contador == (int)GrupoEmpConfig.Contadores.TiposInicioContador.ContinuarAñoAnterior
                                && cContador._Contador == (int)GrupoEmpConfig.Contadores.TiposInicioContador.ContinuarAñoAnterior)
                        {
                            string vcMesageError = string.Empty;

                            // Companies whose invoice counter already goes beyond 8 digits cannot
                            // continue from last year, because the counter would not fit.
                            List<string> empresasContadorFacturasSuperaDigitos = _oUserControlsDA.GetEmpresasContadorFacturasSuperaDigitos(8, cContador._Campo);

                            if (empresasContadorFacturasSuperaDigitos != null && empresasContadorFacturasSuperaDigitos.Count > 0)
                            {
                                string empresas = string.Join(", ", empresasContadorFacturasSuperaDigitos);
                                if (empresasContadorFacturasSuperaDigitos.Count == 1)
                                {
                                    vcMesageError = "La empresa: " + empresas + ", tiene un contador para facturas de venta que supera los 8 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                                        "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                                        "Seleccione otro valor para iniciar el contador de facturas de venta para nuevo ejercicio.";
                                }
                                else
                                {
                                    vcMesageError = "Las empresas: " + empresas + ", tienen un contador para facturas de venta que supera los 8 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                                        "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                                        "Seleccione otro valor para iniciar el contador de facturas de venta para nuevo ejercicio.";

                                }

                                FUNCTIONS._MessageBox(vcMesageError, "Grupo de empresa",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);

                                // Same detach/reattach as above, so that forcing the start type
                                // back to ComenzarDesde0 does not run validation again.
                                this._Grid.CellValueChanged -= this._Grid_CellValueChanged;
                                cContador._Contador = (int)GrupoEmpConfig.Contadores.TiposInicioContador.Comenzar0;
                                this._Grid.CellValueChanged += this._Grid_CellValueChanged;

                                return;
                            }
                            else
                            {
                                cContador._Numero = ObtenerContadorValor(cContador);
                                //Forzar el refresco del GRID
                                _Grid.Refresh();
                                _ActualizarConfig = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the value stored in _Numero. A custom type keeps a number of 0 or more. A negative
        /// custom number is replaced by ObtenerValor. Every other type returns -1.
        /// </summary>
        private long ObtenerContadorValor(GrupoEmpConfig.Contadores.Contador toContador)
        {
            Int64 tnValorContador = 0;

            if (toContador._Contador == (int)GrupoEmpConfig.Contadores.TiposInicioContador.Manual)
            {
                if (toContador._Numero >= 0)
                    tnValorContador = toContador._Numero;
                else
                    tnValorContador = ObtenerValor(toContador);
            }
            else
            {
                //Se deja el contador a -1 para que el proceso de contadores lo resuelva.
                tnValorContador = -1;
            }

            return tnValorContador;
        }

        private long ObtenerValor(GrupoEmpConfig.Contadores.Contador toContador)
        {
            string lcContador = string.Empty;
            string lcEjercicio = string.Empty;

            // Only remittance counters get a computed default. Every other counter returns 0 here.
            if (toContador._Campo != "remesa" && toContador._Campo != "remesapa")
            {
                // Si el campo no es remesa o remesapa retorna 0
                return 0;
            }

            // Reads the current remittance counter from the "GESTION-1" source. A non-numeric
            // result makes Convertir return -1, which then takes the year-based fallback.
            lcContador = Convert.ToString(DB.SQLValor(toContador._Tabla, "", "", toContador._Campo, "GESTION-1"));
            Int64 tnValor = 0;
            Convertir(lcContador, out tnValor);

            if (tnValor <= 0 && !string.IsNullOrWhiteSpace(Config._oDatos._EjerDestino))
            {
                // The seed has the form year digits then _Longitud zeros, for example "2025" with
                // _Longitud 5 gives 2500000. Substring(2, 2) requires _EjerDestino to have at
                // least four characters.
                lcContador = Config._oDatos._EjerDestino.Substring(2, 2) + new string('0', toContador._Longitud);
                Convertir(lcContador, out tnValor);
            }

            // This is the last fallback: if both the stored value and the year-based seed are zero
            // or negative, the result is 1000, so remittances never start at 0.
            tnValor = tnValor <= 0 ? 1000 : tnValor;

            return tnValor;
        }

        /// <summary>
        /// Parses lcValor into lnContador and returns true only for values of 0 or more. A
        /// FormatException gives -1. Overflow or null input still throws.
        /// </summary>
        private bool Convertir(string lcValor, out Int64 lnContador)
        {
            lnContador = 0;
            try
            {
                lnContador = Int64.Parse(lcValor);
            }
            catch (FormatException)
            {
                lnContador = -1;
            }

            return lnContador >= 0;
        }

        void MantegridContadores__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            //Recuperar el objeto de la fila
            GrupoEmpConfig.Contadores.Contador toRow = (GrupoEmpConfig.Contadores.Contador)trRowDelete.DataBoundItem;

            //Eliminar el contador del listado de la fila eliminada en el DataGrid
            _Contadores._Items.Remove(toRow);
        }

        /// <summary>
        /// New counter rows are accepted only in edit mode. Outside edit mode, adding does nothing
        /// to the list.
        /// </summary>
        void MantegridContadores__DataSource_Row_New_Event(int tnInsertLinea)
        {
            //Solo se permiten añadir registros en modo edición
            if (!GrupoEmpConfig._ModoEdicion)
                return;

            //Crear un nuevo contador para la fila nueva.
            GrupoEmpConfig.Contadores.Contador toRow = new GrupoEmpConfig.Contadores.Contador();

            //Añadimos el nuevo contador a la lista de contadores
            _Contadores._Items.Add(toRow);
        }

        /// <summary>
        /// Lays out the frame, buttons and grid. The grid starts lower in edit mode to leave room
        /// for the add/delete buttons.
        /// </summary>
        private void ManteGridContadores_Resize(object sender, EventArgs e)
        {
            if (Controls.ContainsKey("ewRecuadro1"))
            {
                ewRecuadro lcRecuadro = (ewRecuadro)Controls["ewRecuadro1"];

                if (GrupoEmpConfig._ModoEdicion)
                {
                    //No se visualizan los botones de añadir ni eliminar
                    lcRecuadro.Top = 0;
                }
                else
                {
                    lcRecuadro.Top = 20;
                }

                lcRecuadro.Left = 0;
                // The frame fills what is left below its offset, so its height plus its top always
                // equals the control's height.
                lcRecuadro.Height = Height - lcRecuadro.Top;
                lcRecuadro.Width = Width;

            }

            if (Controls.ContainsKey("btAnadir"))
            {
                ewbutton lcAnadir = (ewbutton)Controls["btAnadir"];
                lcAnadir.Top = 12;
                lcAnadir.Left = 4;
            }

            if (Controls.ContainsKey("btBorrar"))
            {
                ewbutton lcBorrar = (ewbutton)Controls["btBorrar"];
                lcBorrar.Top = 12;
                lcBorrar.Left = 4 + lcBorrar.Width + 2;
            }

            if (Controls.ContainsKey("grManteGrid"))
            {
                ewgrid lcgrGrid = (ewgrid)Controls["grManteGrid"];

                if (GrupoEmpConfig._ModoEdicion)
                {
                    lcgrGrid.Top = 40;
                }
                else
                {
                    lcgrGrid.Top = 34;
                }
                lcgrGrid.Height = Height - lcgrGrid.Top - 5;
                lcgrGrid.Width = Width - lcgrGrid.Left * 2;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "ManteGridContadores";
            this.Size = new Size(697, 413);
            this.Resize += new EventHandler(ManteGridContadores_Resize);
            this.ResumeLayout(false);
        }
    }

    public class ManteGridTraspasarDatos : Mantegrid
    {
        private IContainer components = null;

        /// <summary>
        /// Apunta a la instancia que gestiona el conjunto de traspaso de datos
        /// </summary>
        GrupoEmpConfig.TraspasoDatos traspasodatos = null;
        public GrupoEmpConfig.TraspasoDatos _TraspasoDatos
        {
            get { return traspasodatos; }
            set
            {
                traspasodatos = value;

                if (traspasodatos != null)
                {
                    // Columns are built only once, on the first assignment. Later assignments only
                    // bind the data again.
                    if (_Grid.DataSource == null)
                    {
                        //Una vez al asignar el valor al UserControl
                        ConfigurarColumnas();
                    }

                    SetGridDataSouce();
                }
            }
        }

        public ManteGridTraspasarDatos() : base()
        {
            InitializeComponent();

            CapturarEventos();
        }

        private void ConfigurarColumnas()
        {

            _Grid.AllowUserToAddRows = false;
            _Grid.AllowUserToDeleteRows = false;
            _Grid.AllowUserToOrderColumns = false;
            _Grid.AllowUserToResizeColumns = false;
            _Grid.AllowUserToResizeRows = false;

            //Asignarle valor True para evitar los calculos internos del método *VS_FILTRA_POR_COLUMNA* propio del control Ewgrid.cs.
            _Grid._FiltrarPorColumna = true;

            //Si está en modo edición no hacemos nada
            if (GrupoEmpConfig._ModoEdicion)
                return;

            //Esta información se tiene que gestionar en la pantalla que aloja este servicio.
            _Anadir_Visible = false;
            _Borrar_Visible = false;

            //Las columnas las manualizamos nosotros
            _Grid.AutoGenerateColumns = false;
            _Grid.Columns.Clear();


            //Prepara la información que contendrá la columna Traspasar junto a sus valores posible
            DataTable dt_Tipo_de_traspaso = _Preparar_DataTable_TrapasarDato();


            ewDataGridViewTextBoxColumn dgColumn = null;

            //Creamos una nueva columna *TipoDato* no editable de tipo textbox con el primer valor sobre los traspasos de datos configurado.
            dgColumn = new ewDataGridViewTextBoxColumn();
            {
                dgColumn.Name = "_TipoDato";
                dgColumn.DataPropertyName = "_TipoDato";
                dgColumn.HeaderText = "Origen del dato";
                dgColumn.ValueType = typeof(string);
                dgColumn.Width = 120;
                _Grid.Columns.Add(dgColumn);
            };


            //Creamos una nueva columna *Nombre* no editable de tipo textbox con el primer valor sobre los traspasos de datos configurado.
            dgColumn = new ewDataGridViewTextBoxColumn();
            {
                dgColumn.Name = "_Nombre";
                dgColumn.DataPropertyName = "_Nombre";
                dgColumn.HeaderText = "Tipo de dato a traspasar";
                dgColumn.ValueType = typeof(string);
                dgColumn.Width = 207;
                _Grid.Columns.Add(dgColumn);
            };


            //Creamos una nueva columna *Descripción* no editable de tipo textbox.
            dgColumn = new ewDataGridViewTextBoxColumn();
            {
                dgColumn.Name = "_Descripcion";
                dgColumn.DataPropertyName = "_Descripcion";
                dgColumn.HeaderText = "Descripción";
                // The column is declared as int, even though the header says description.
                dgColumn.ValueType = typeof(int);
                dgColumn.Width = 417;
                _Grid.Columns.Add(dgColumn);
            };



            //Creamos una columna de tipo combobox con los valor para indicar si se quiere traspasar o no el dato y 
            //para que solo se pueda manipar en edición.
            ewDataGridViewComboBoxColumn dgColumnCombo = new ewDataGridViewComboBoxColumn();
            {
                dgColumnCombo.Name = "_Traspasar";
                dgColumnCombo.DataPropertyName = "_Traspasar";
                dgColumnCombo.HeaderText = "Traspasar";
                dgColumnCombo.ValueType = typeof(int);
                dgColumnCombo.Width = 86;
                dgColumnCombo.FlatStyle = FlatStyle.Flat;

                // 1. Fuente   DataSource
                dgColumnCombo.DataSource = dt_Tipo_de_traspaso;

                //// 2. Lo que ve el usuario   DisplayMember
                dgColumnCombo.DisplayMember = "valor";

                //// 3. Valor real   ValueMember
                dgColumnCombo.ValueMember = "clau";

                //Asignarle valor True para evitar los calculos internos del método *VS_FILTRA_POR_COLUMNA* propio del control Ewgrid.cs.
                dgColumnCombo._FiltrarFormattedValue = true;

                _Grid.Columns.Add(dgColumnCombo);

            };

            dgColumn = null;
        }

        /// <summary>
        /// Cargar el collecion con los datos para que los valores posibles que puede tener la columna "Traspasar" al configurar el grupo.
        /// </summary>
        /// <returns></returns>
        private DataTable _Preparar_DataTable_TrapasarDato()
        {

            DataTable dt_Tipo_de_traspaso = new DataTable();
            {
                dt_Tipo_de_traspaso.Columns.Add("clau", typeof(int));
                dt_Tipo_de_traspaso.Columns.Add("valor", typeof(string));
            };

            // Recorre el Enum de tipos de traspaso de datos
            foreach (var item in Enum.GetValues(typeof(GrupoEmpConfig.TraspasoDatos.TrapasarDato)))
            {
                string vcDescription = string.Empty;

                // Controla las opciones que no se muestran
                switch (item)
                {
                    default: // Si ha pasado las opciones no mostradas muestra el valor
                        DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(item.GetType().GetField(item.ToString()), typeof(DescriptionAttribute));
                        vcDescription = attribute != null ? attribute.Description : item.ToString();
                        break;
                }

                // The enum's integer value becomes "clau", which matches the int held in
                // _Traspasar.
                dt_Tipo_de_traspaso.Rows.Add(Convert.ToInt16(item), vcDescription);
            }

            return dt_Tipo_de_traspaso;
        }

        /// <summary>
        /// Asigna el valor a pintar en el grid
        /// </summary>
        private void SetGridDataSouce()
        {
            _Grid.DataSource = traspasodatos._Items;

            //Ocultar los registros que no son visibles si no estamos en Edición
            if (!GrupoEmpConfig._ModoEdicion)
            {
                foreach (DataGridViewRow row in _Grid.Rows)
                {
                    if (!((GrupoEmpConfig.TraspasoDatos.Dato)row.DataBoundItem)._Visible)
                    {
                        //Si el registro que estamos ocultando está siendo editado,
                        //pasamos a la siguiente fila (la celda marcada se puede comportar de forma erronea si intentamos ocultar la fila).
                        if (_Grid.CurrentRow != null && row.Index == _Grid.CurrentRow.Index)
                            _Grid.CurrentCell = _Grid.Rows[_Grid.CurrentRow.Index + 1].Cells[_Grid.CurrentCell.ColumnIndex];

                        row.Visible = false;
                    }
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Binds again on every visibility change. _TraspasoDatos must already be assigned
            // before the control is shown or hidden.
            SetGridDataSouce();
        }

        private void CapturarEventos()
        {
            _DataSource_Row_New_Event += new _DataSource_Row_New_Event_Handler(ManteGridTraspasarDatos__DataSource_Row_New_Event);
            _DataSource_Row_Delete_Event += new _DataSource_Row_Delete_Event_Handler(ManteGridTraspasarDatos__DataSource_Row_Delete_Event);
            _Grid.CurrentCellDirtyStateChanged += new EventHandler(_Grid_CurrentCellDirtyStateChanged);
        }

        void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the combo choice into the bound item as soon as it is picked, so the value
            // is stored without waiting for the cell to be left.
            if (_Grid.Columns[_Grid.CurrentCell.ColumnIndex].Name == "_Traspasar")
            {
                //en el evento click de un combo provoca este evento y por lo tanto no puede continuar a la transacción de update en el evento siguiente ya que 
                //la fila esta en modo edicion, se fuerza a levat toEdit el valor actual del combobox al DataSource para evitar este evento.
                _Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        void ManteGridTraspasarDatos__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            //Recuperar el objeto de la fila
            GrupoEmpConfig.TraspasoDatos.Dato toRow = (GrupoEmpConfig.TraspasoDatos.Dato)trRowDelete.DataBoundItem;

            //Eliminar el dato del listado de la fila eliminada en el DataGrid
            _TraspasoDatos._Items.Remove(toRow);
        }

        /// <summary>
        /// New transfer rows are accepted only in edit mode.
        /// </summary>
        void ManteGridTraspasarDatos__DataSource_Row_New_Event(int tnInsertLinea)
        {
            //Solo se permiten añadir registros en modo edición
            if (!GrupoEmpConfig._ModoEdicion)
                return;

            //Crear un nuevo dato para la fila nueva.
            GrupoEmpConfig.TraspasoDatos.Dato toRow = new GrupoEmpConfig.TraspasoDatos.Dato();

            //Añadimos el nuevo dato a la lista de datos
            _TraspasoDatos._Items.Add(toRow);
        }

        private void ManteGridTraspasarDatos_Resize(object sender, EventArgs e)
        {
            if (Controls.ContainsKey("ewRecuadro1"))
            {
                ewRecuadro lcRecuadro = (ewRecuadro)Controls["ewRecuadro1"];

                if (GrupoEmpConfig._ModoEdicion)
                {
                    //No se visualizan los botones de añadir ni eliminar
                    lcRecuadro.Top = 0;
                }
                else
                {
                    lcRecuadro.Top = 20;
                }

                lcRecuadro.Left = 0;
                // Unlike the counters grid, here the frame takes the full height even when it is
                // offset by 20.
                lcRecuadro.Height = Height;
                lcRecuadro.Width = Width;

            }

            if (Controls.ContainsKey("btAnadir"))
            {
                ewbutton lcAnadir = (ewbutton)Controls["btAnadir"];
                lcAnadir.Top = 12;
                lcAnadir.Left = 4;
            }

            if (Controls.ContainsKey("btBorrar"))
            {
                ewbutton lcBorrar = (ewbutton)Controls["btBorrar"];
                lcBorrar.Top = 12;
                lcBorrar.Left = 4 + lcBorrar.Width + 2;
            }

            if (Controls.ContainsKey("grManteGrid"))
            {
                ewgrid lcgrGrid = (ewgrid)Controls["grManteGrid"];

                if (GrupoEmpConfig._ModoEdicion)
                {
                    lcgrGrid.Top = 40;
                }
                else
                {
                    lcgrGrid.Top = 34;
                }
                lcgrGrid.Height = Height - lcgrGrid.Top - 5;
                lcgrGrid.Width = Width - lcgrGrid.Left * 2;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "ManteGridContadores";
            this.Size = new Size(697, 413);
            this.Resize += new EventHandler(ManteGridTraspasarDatos_Resize);
            this.ResumeLayout(false);
        }
    }
}
