/*
 * Fills a two-tab detail panel for the transformation document selected in a browser. When the
 * current row changes, it reads the document header from c_trans (joined to almacen) by company
 * and NUMERO and fills the warehouse, observations and cost-total labels. It then reads the
 * document lines from d_trans (joined to articulo) into the component grid, filling each line's
 * stock from the stocks table. Global flags and format masks are read once, when the control is
 * built, and decide the cost sum and which grid columns show. VaciarControles resets the panel
 * before each load and whenever there is no current row, and previousRow prevents reloading the
 * same row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    /// <summary>
    /// Browser extension whose content changes only through the _CurrentCellChanged override, which
    /// reads the base class's _CurrentRow.
    /// </summary>
    public class AlbaranTransformacionBrowserExtension : BrowserPropiedadesExtendidas
    {
        /// <summary>
        /// Read once, at construction. When false, the parts cost is forced to zero in the total
        /// and its label pair is hidden.
        /// </summary>
        bool conPartes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));
        /// <summary>
        /// Last row loaded. It is compared by reference so that repeated cell events on the same
        /// row do not query again.
        /// </summary>
        DataRow previousRow = null;
        /// <summary>
        /// Header query result. A new table is created for each load.
        /// </summary>
        DataTable datosalbaran;
        private IContainer components;
        private ewtabcontrol ewtabcontrol1;
        private TabPage tpComponentes;
        private ewgrid ewgrid1;
        private ewDataGridViewTextBoxColumn articulo;
        private DataGridViewTextBoxColumn definicion;
        private DataGridViewTextBoxColumn talla;
        private DataGridViewTextBoxColumn color;
        private DataGridViewTextBoxColumn almacen;
        private DataGridViewTextBoxColumn stock;
        private DataGridViewTextBoxColumn previstas;
        private DataGridViewTextBoxColumn unidades;
        private DataGridViewTextBoxColumn peso;
        private DataGridViewTextBoxColumn coste;
        private DataGridViewTextBoxColumn fecha;
        private TabPage tpInformacionAdicional;
        private ewRecuadro ewRecuadroAlmacen;
        private ewlabel ewlabelAlmacenNombre;
        private ewlabel ewlabelAlmacenCodigo;
        private ewlabel lblAlmacenNombre;
        private ewlabel lblAlmacenCodigo;
        private ewRecuadro ewRecuadroTotalCostes;
        private ewlabel ewlabelTotal;
        private ewlabel ewlabel6;
        private ewlabel ewlabelEstructura;
        private ewlabel ewlabel4;
        private ewlabel ewlabelPartesDeCostes;
        private ewlabel ewlabel2;
        private ewlabel ewlabelComponentes;
        private ewlabel lblFactura;
        private ewRecuadro ewRecuadroObservaciones;
        private ewlabel ewlabelObservaciones;

        /// <summary>
        /// Read once, like conPartes. These flags only decide whether the previstas, peso, talla
        /// and color columns show.
        /// </summary>
        bool _llUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
        bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        bool _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        /// <summary>
        /// Each mask's _Mascara_Net is used as a .NET numeric format string with the invariant
        /// culture, so the decimal separator is '.' whatever the machine locale.
        /// </summary>
        ewMascara mascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso).ToString());
        ewMascara mascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_granunidades).ToString());
        ewMascara mascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString());

        /// <summary>
        /// InitializeComponent must run before VaciarControles, because VaciarControles writes to
        /// the grid and labels it creates.
        /// </summary>
        public AlbaranTransformacionBrowserExtension()
        {
            InitializeComponent();
            VaciarControles();
            // The handler reads _CurrentRow["NUMERO"], so the browser rows must carry that column.
            this._RequiredFields.Add("NUMERO");
        }

        /// <summary>
        /// Loads the header, then the lines, then each line's stock, and fills the controls in that
        /// order. Every failure is caught and logged at the end.
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            // En este evento es donde hay que realizar las únicas modificaciones particulares de cada programa que usa el browser
            // En esta función es donde se deberá saltar el cambio de posición del browser de cabecera
            // Tan sólo se hace cuando es la fila distinta a la anterior, ya que eventos como por ejemplo seleccionar el texto de una cabecera
            //también dispara el evento
            try
            {
                if (_CurrentRow != null)
                {
                    // A different DataRow object triggers a reload. The same row object does not,
                    // even if its values have changed.
                    if (previousRow == null || !object.ReferenceEquals(previousRow, _CurrentRow))
                    {
                        // Set before any query runs, so a query that fails or throws is not
                        // retried until another row is selected.
                        previousRow = _CurrentRow;
                        string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string numero = _CurrentRow["NUMERO"].ToString();
                        // Cleared first, so a header query with no rows leaves an empty panel
                        // instead of the previous document's data.
                        VaciarControles();
                        datosalbaran = new DataTable();

                        // Both values are quoted with DB.SQLString. The left join means a missing
                        // warehouse gives an empty name. The && stops here if the query fails or
                        // returns zero rows.
                        if (DB.SQLExec("select " + "a.almacen as " + "almacen, " +
                                                        "b.nombre as nombrealmacen, " +
                                                       "a.observa as " + "observaciones, " +
                                                       "a.totalartic as " + "componentes, " +
                                                       "a.totalcoste as " + "coste, " +
                                                       "a.totalestruc as " + "estructura, " +
                                                       "a.articulo as " + "articulo, " +
                                                       "a.fecha as " + "fecha, " +
                                                       "a.Talla as " + "talla, " +
                                                       "a.color as " + "color, " +
                                                       "a.totalparte as " + "totalparte " +
                                         "From " + DB.SQLDatabase("c_trans") + " a " +
                                     "Left Join " + DB.SQLDatabase("almacen") + " b on a.almacen = b.codigo " +
                                         "Where a.empresa = " + DB.SQLString(empresa) + " " +
                                           "and a.numero = " + DB.SQLString(numero), ref datosalbaran) &&
                            datosalbaran.Rows.Count > 0)
                        {
                            // Convert.ToDecimal throws InvalidCastException on DBNull. That
                            // exception reaches the catch, and the panel stays cleared.
                            Decimal _Total_Art = Convert.ToDecimal(datosalbaran.Rows[0]["componentes"]);
                            Decimal _Total_Parte = Convert.ToDecimal(datosalbaran.Rows[0]["totalparte"]);
                            Decimal _Total_Estruc = Convert.ToDecimal(datosalbaran.Rows[0]["estructura"]);

                            if (!conPartes)
                            {
                                _Total_Parte = 0;
                            }

                            // Example: components 100.50, parts 20.00 and structure 5.25 give
                            // 125.75 when conPartes is true. When it is false, parts become 0 and
                            // the total is 105.75.
                            Decimal _Total = _Total_Art + _Total_Parte + _Total_Estruc;

                            // "Fecha" and "Almacen" differ in case from the aliases, and DataTable
                            // column lookup falls back to a case-insensitive match. These locals
                            // are overwritten for each line in the loop below.
                            DateTime datetimefecha = Convert.ToDateTime(datosalbaran.Rows[0]["Fecha"]);
                            string almacen = datosalbaran.Rows[0]["Almacen"].ToString();
                            string talla = datosalbaran.Rows[0]["talla"].ToString();
                            string color = datosalbaran.Rows[0]["color"].ToString();

                            string _Total_ArtStr = _Total_Art.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);
                            string _Total_ParteStr = _Total_Parte.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);
                            string _Total_EstrucStr = _Total_Estruc.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);
                            string _TotalStr = _Total.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);

                            ewlabelAlmacenCodigo.Text = almacen;
                            ewlabelAlmacenNombre.Text = datosalbaran.Rows[0]["nombrealmacen"].ToString();
                            string _Observaciones = datosalbaran.Rows[0]["observaciones"].ToString();

                            // The C# literal "\\rtf" is a backslash followed by rtf. A temporary
                            // RichTextBox turns RTF into plain text and is disposed by the using
                            // block. Invalid RTF makes the Rtf setter throw, which reaches the
                            // catch.
                            if (_Observaciones.Contains("\\rtf"))
                            {
                                using (RichTextBox rtb = new RichTextBox())
                                {
                                    rtb.Rtf = _Observaciones;
                                    _Observaciones = rtb.Text;
                                }
                            }
                            ewlabelObservaciones.Text = _Observaciones;
                            ewlabelPartesDeCostes.Text = _Total_ParteStr;
                            ewlabelComponentes.Text = _Total_ArtStr;
                            ewlabelEstructura.Text = _Total_EstrucStr;
                            ewlabelTotal.Text = _TotalStr;

                            // stock is selected as a constant 0. Each row's real stock is looked
                            // up separately from the stocks table below.
                            DataTable datos = new DataTable();
                            string strmenu = "select " + "a.numero as " + "numero, " +
                                                       "a.empresa as " + "empresa, " +
                                                       "a.articulo as " + "articulo, " +
                                                       "e.nombre as " + "nombrearticulo, " +
                                                       "a.almacen as " + "almacen, " +
                                                       "a.talla as " + "talla, " +
                                                       "a.color as " + "color, " +
                                                       "0 as " + "stock, " +
                                                       "a.prevision as " + "previstas, " +
                                                       "a.entrada as " + "unidades, " +
                                                       "a.peso as " + "peso, " +
                                                       "a.pc as " + "coste, " +
                                                       "a.fecha as " + "fecha " +
                                         "From " + DB.SQLDatabase("d_trans") + " a " +
                                    "left join " + DB.SQLDatabase("articulo") + " as e on a.ARTICULO=e.CODIGO " +
                                         "Where a.empresa = " + DB.SQLString(empresa) + " " +
                                           "and a.numero = " + DB.SQLString(numero);

                            // Visibility is applied on every load. It is only ever set to false
                            // here.
                            if (!_llUtilizarPrevistas)
                            {
                                ewgrid1.Columns["previstas"].Visible = false;
                            }

                            if (!_llPeso)
                            {
                                ewgrid1.Columns["peso"].Visible = false;
                            }

                            if (!_llColor)
                            {
                                ewgrid1.Columns["talla"].Visible = false;
                                ewgrid1.Columns["color"].Visible = false;
                            }
                            // No se mostrará nunca
                            ewgrid1.Columns["fecha"].Visible = false;

                            // If this query fails, the grid stays as VaciarControles left it.
                            if (DB.SQLExec(strmenu, ref datos))
                            {

                                ewgrid1.Rows.Clear();
                                if (datos.Rows.Count > 0)
                                {
                                    // Recupero los stocks de los artículos en toda la línea de albarán en cuestión
                                    DataTable stocks = new DataTable();
                                    // Joins each document line to every stock record with the same
                                    // article, warehouse, size and color whose date is not later
                                    // than the line's date. Rows are ordered newest first within
                                    // each key, so the first row of a key is its most recent such
                                    // record. The return value is ignored, and an empty result
                                    // leaves every stock at 0.
                                    DB.SQLExec(" select s.articulo, s.almacen, s.talla, s.color, s.fecha, s.final as stock " +
                                        " From " + DB.SQLDatabase("d_trans") + " a " +
                                        " inner join " + DB.SQLDatabase("stocks") + " s on a.articulo=s.ARTICULO and a.ALMACEN=s.ALMACEN and a.talla=s.talla and a.color=s.color " +
                                        " Where a.empresa = " + DB.SQLString(empresa) + " and a.numero = " + DB.SQLString(numero) + " and a.fecha >= s.fecha " +
                                        " order by s.articulo, s.almacen, s.talla, s.color, s.fecha DESC ", ref stocks);

                                    foreach (DataRow item in datos.Rows)
                                    {
                                        string Articulo = item["articulo"].ToString();
                                        string Definicion = item["nombrearticulo"].ToString().Trim();
                                        talla = item["talla"].ToString();
                                        color = item["color"].ToString();
                                        almacen = item["almacen"].ToString();
                                        decimal stock = 0;

                                        // Blank articles and an empty stocks table skip the
                                        // lookup, and the stock stays 0.
                                        if (!string.IsNullOrWhiteSpace(Articulo) && stocks.Rows.Count > 0)
                                        {
                                            // Compruebo si encuentro el stock para la fecha indicada
                                            string filtro = "articulo = " + DB.SQLString(Articulo)
                                                          + " and almacen = " + DB.SQLString(almacen)
                                                          + " and talla = " + DB.SQLString(talla)
                                                          + " and color = " + DB.SQLString(color);

                                            // DataTable.Select filters the in-memory stocks table.
                                            // Only the first matching row is used, relying on the
                                            // query's descending date order.
                                            DataRow[] selectStocks = stocks.Select(filtro);

                                            if (selectStocks.Length > 0)
                                            {
                                                stock = Convert.ToDecimal(selectStocks[0]["stock"]);
                                            }
                                        }
                                        almacen = item["almacen"].ToString();
                                        decimal previsiones = Convert.ToDecimal(item["previstas"]);
                                        decimal unidades = Convert.ToDecimal(item["unidades"]);
                                        decimal peso = Convert.ToDecimal(item["peso"]);
                                        decimal coste = Convert.ToDecimal(item["coste"]);
                                        // Replaces the header date read earlier, so each grid row
                                        // shows its own line's date.
                                        datetimefecha = Convert.ToDateTime(item["Fecha"]);

                                        // Values are passed by position and must follow the column
                                        // order in Columns.AddRange: articulo, definicion, talla,
                                        // color, almacen, stock, previstas, unidades, peso, coste,
                                        // fecha.
                                        ewgrid1.Rows.Add(
                                            Articulo,
                                            Definicion,
                                            talla,
                                            color,
                                            almacen,
                                            stock.ToString(mascaraUnidades._Mascara_Net, CultureInfo.InvariantCulture),
                                            previsiones.ToString(mascaraUnidades._Mascara_Net, CultureInfo.InvariantCulture),
                                            unidades.ToString(mascaraUnidades._Mascara_Net, CultureInfo.InvariantCulture),
                                            peso.ToString(mascaraPeso._Mascara_Net, CultureInfo.InvariantCulture),
                                            coste.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture),
                                            datetimefecha.ToString("dd/MM/yyy")
                                            );
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    // A null current row clears the panel, but previousRow keeps its last value.
                    VaciarControles();
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so the panel can be left partly filled.
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Resets the labels and the component grid to their empty state. Cost totals show "0.00" rather than blank.
        /// </summary>
        private void VaciarControles()
        {
            // Ocultar el control si no se usan partes
            if (!conPartes)
            {
                // Only hidden here, never shown again. The parts label pair follows conPartes,
                // which is fixed for the control's lifetime.
                ewlabel2.Visible = false;
                ewlabelPartesDeCostes.Visible = false;
            }

            // The grid and the warehouse and observation labels become blank. The four cost labels
            // are set to "0.00" below.
            ewgrid1.Rows.Clear();
            ewlabelAlmacenCodigo.Text = "";
            ewlabelAlmacenNombre.Text = "";
            ewlabelComponentes.Text = "";
            ewlabelObservaciones.Text = "";
            ewlabelComponentes.Text = "0.00";
            ewlabelPartesDeCostes.Text = "0.00";
            ewlabelEstructura.Text = "0.00";
            ewlabelTotal.Text = "0.00";
        }

        private void AlbaranCompraBrowserExtension_Resize(object sender, EventArgs e)
        {
            // Splits the width into three equal boxes with 6-pixel gaps. Example: Width 912 gives
            // (912 - 23) / 3 = 296 by integer division. With the warehouse box at Left 6, the
            // observations box starts at 308 and the totals box at 610, ending at 906.
            int _anchoRecuadro = (this.Width - 23) / 3;
            ewRecuadroAlmacen.Width = _anchoRecuadro;
            ewRecuadroObservaciones.Width = _anchoRecuadro;
            ewRecuadroTotalCostes.Width = _anchoRecuadro;
            ewRecuadroObservaciones.Left = ewRecuadroAlmacen.Left + _anchoRecuadro + 6;
            ewRecuadroTotalCostes.Left = ewRecuadroObservaciones.Left + _anchoRecuadro + 6;
        }

        /// <summary>
        /// Shows an OK-only exclamation message through the hosting form's _MessageBox. The cast
        /// requires the control to sit on a FormBase.
        /// </summary>
        private void NotificarAlUsuario(string mensaje)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Exclamation;
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            DialogResult result = DialogResult.OK;
            ((FormBase)this.FindForm())._MessageBox(mensaje, buttons, icon, defaultButton, result);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose (disposing true). The base class
            // then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ewtabcontrol1 = new ewtabcontrol();
            tpComponentes = new TabPage();
            ewgrid1 = new ewgrid();
            articulo = new ewDataGridViewTextBoxColumn();
            definicion = new DataGridViewTextBoxColumn();
            talla = new DataGridViewTextBoxColumn();
            color = new DataGridViewTextBoxColumn();
            almacen = new DataGridViewTextBoxColumn();
            stock = new DataGridViewTextBoxColumn();
            previstas = new DataGridViewTextBoxColumn();
            unidades = new DataGridViewTextBoxColumn();
            peso = new DataGridViewTextBoxColumn();
            coste = new DataGridViewTextBoxColumn();
            fecha = new DataGridViewTextBoxColumn();
            tpInformacionAdicional = new TabPage();
            ewRecuadroAlmacen = new ewRecuadro();
            ewlabelAlmacenNombre = new ewlabel();
            ewlabelAlmacenCodigo = new ewlabel();
            lblAlmacenNombre = new ewlabel();
            lblAlmacenCodigo = new ewlabel();
            ewRecuadroTotalCostes = new ewRecuadro();
            ewlabelTotal = new ewlabel();
            ewlabel6 = new ewlabel();
            ewlabelEstructura = new ewlabel();
            ewlabel4 = new ewlabel();
            ewlabelPartesDeCostes = new ewlabel();
            ewlabel2 = new ewlabel();
            ewlabelComponentes = new ewlabel();
            lblFactura = new ewlabel();
            ewRecuadroObservaciones = new ewRecuadro();
            ewlabelObservaciones = new ewlabel();
            ewtabcontrol1.SuspendLayout();
            tpComponentes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewgrid1).BeginInit();
            tpInformacionAdicional.SuspendLayout();
            ewRecuadroAlmacen.SuspendLayout();
            ewRecuadroTotalCostes.SuspendLayout();
            ewRecuadroObservaciones.SuspendLayout();
            SuspendLayout();
            // 
            // ewtabcontrol1
            // 
            ewtabcontrol1._NavegacionTeclasEspeciales = false;
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabcontrol1.Controls.Add(tpComponentes);
            ewtabcontrol1.Controls.Add(tpInformacionAdicional);
            ewtabcontrol1.Dock = DockStyle.Fill;
            ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            ewtabcontrol1.Name = "ewtabcontrol1";
            ewtabcontrol1.SelectedIndex = 0;
            ewtabcontrol1.Size = new System.Drawing.Size(912, 179);
            ewtabcontrol1.TabIndex = 9;
            // 
            // tpComponentes
            // 
            tpComponentes.BackColor = System.Drawing.SystemColors.Control;
            tpComponentes.Controls.Add(ewgrid1);
            tpComponentes.Location = new System.Drawing.Point(4, 25);
            tpComponentes.Name = "tpComponentes";
            tpComponentes.Padding = new Padding(3);
            tpComponentes.Size = new System.Drawing.Size(904, 150);
            tpComponentes.TabIndex = 0;
            tpComponentes.Text = "Componentes";
            // 
            // ewgrid1
            // 
            ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            ewgrid1._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            ewgrid1._DescripcionOpcional = null;
            ewgrid1._EditMode = false;
            ewgrid1._EsOpcionalConfigUser = false;
            ewgrid1._PermitirConfigUser = false;
            ewgrid1._UsuarioPermiteConfigUser = false;
            ewgrid1.AllowUserToAddRows = false;
            ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            ewgrid1.BorderStyle = BorderStyle.None;
            ewgrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ewgrid1.Columns.AddRange(new DataGridViewColumn[] { articulo, definicion, talla, color, almacen, stock, previstas, unidades, peso, coste, fecha });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            ewgrid1.Dock = DockStyle.Fill;
            ewgrid1.EditMode = DataGridViewEditMode.EditProgrammatically;
            ewgrid1.EnableHeadersVisualStyles = false;
            ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewgrid1.Location = new System.Drawing.Point(3, 3);
            ewgrid1.Name = "ewgrid1";
            ewgrid1.RowHeadersVisible = false;
            ewgrid1.Size = new System.Drawing.Size(898, 144);
            ewgrid1.TabIndex = 0;
            // 
            // articulo
            // 
            articulo._ColumnHeaderImage = null;
            articulo._ColumnHeaderImageAlign = HorizontalAlignment.Left;
            articulo._Filtrar = true;
            articulo._NoMover = false;
            articulo._NoParar = false;
            articulo._ShowGlifoOrder = SortOrder.None;
            articulo.HeaderText = "Artículo";
            articulo.Name = "articulo";
            articulo.Resizable = DataGridViewTriState.True;
            // 
            // definicion
            // 
            definicion.HeaderText = "Definición";
            definicion.Name = "definicion";
            // 
            // talla
            // 
            talla.HeaderText = "Talla";
            talla.Name = "talla";
            // 
            // color
            // 
            color.HeaderText = "Color";
            color.Name = "color";
            // 
            // almacen
            // 
            almacen.HeaderText = "Almacén";
            almacen.Name = "almacen";
            // 
            // stock
            // 
            stock.HeaderText = "Stock";
            stock.Name = "stock";
            // 
            // previstas
            // 
            previstas.HeaderText = "Previstas";
            previstas.Name = "previstas";
            // 
            // unidades
            // 
            unidades.HeaderText = "Unidades";
            unidades.Name = "unidades";
            // 
            // peso
            // 
            peso.HeaderText = "Peso";
            peso.Name = "peso";
            // 
            // coste
            // 
            coste.HeaderText = "Coste";
            coste.Name = "coste";
            // 
            // fecha
            // 
            fecha.HeaderText = "Fecha";
            fecha.Name = "fecha";
            fecha.Resizable = DataGridViewTriState.True;
            // 
            // tpInformacionAdicional
            // 
            tpInformacionAdicional.BackColor = System.Drawing.SystemColors.Control;
            tpInformacionAdicional.Controls.Add(ewRecuadroAlmacen);
            tpInformacionAdicional.Controls.Add(ewRecuadroTotalCostes);
            tpInformacionAdicional.Controls.Add(ewRecuadroObservaciones);
            tpInformacionAdicional.Location = new System.Drawing.Point(4, 25);
            tpInformacionAdicional.Name = "tpInformacionAdicional";
            tpInformacionAdicional.Padding = new Padding(3);
            tpInformacionAdicional.Size = new System.Drawing.Size(904, 150);
            tpInformacionAdicional.TabIndex = 1;
            tpInformacionAdicional.Text = "Datos adicionales";
            // 
            // ewRecuadroAlmacen
            // 
            ewRecuadroAlmacen.Controls.Add(ewlabelAlmacenNombre);
            ewRecuadroAlmacen.Controls.Add(ewlabelAlmacenCodigo);
            ewRecuadroAlmacen.Controls.Add(lblAlmacenNombre);
            ewRecuadroAlmacen.Controls.Add(lblAlmacenCodigo);
            ewRecuadroAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewRecuadroAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            ewRecuadroAlmacen.Location = new System.Drawing.Point(6, 6);
            ewRecuadroAlmacen.Name = "ewRecuadroAlmacen";
            ewRecuadroAlmacen.Size = new System.Drawing.Size(282, 97);
            ewRecuadroAlmacen.TabIndex = 4;
            ewRecuadroAlmacen.TabStop = false;
            ewRecuadroAlmacen.Text = "Almacén";
            // 
            // ewlabelAlmacenNombre
            // 
            ewlabelAlmacenNombre._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelAlmacenNombre.AutoSize = true;
            ewlabelAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelAlmacenNombre.Location = new System.Drawing.Point(66, 41);
            ewlabelAlmacenNombre.Name = "ewlabelAlmacenNombre";
            ewlabelAlmacenNombre.Size = new System.Drawing.Size(98, 15);
            ewlabelAlmacenNombre.TabIndex = 4;
            ewlabelAlmacenNombre.Text = "AlmacenNombre";
            // 
            // ewlabelAlmacenCodigo
            // 
            ewlabelAlmacenCodigo._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelAlmacenCodigo.AutoSize = true;
            ewlabelAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelAlmacenCodigo.Location = new System.Drawing.Point(66, 20);
            ewlabelAlmacenCodigo.Name = "ewlabelAlmacenCodigo";
            ewlabelAlmacenCodigo.Size = new System.Drawing.Size(93, 15);
            ewlabelAlmacenCodigo.TabIndex = 3;
            ewlabelAlmacenCodigo.Text = "AlmacenCodigo";
            // 
            // lblAlmacenNombre
            // 
            lblAlmacenNombre._Localizacion = LocalizacionOpcion.Bottom;
            lblAlmacenNombre.AutoSize = true;
            lblAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblAlmacenNombre.Location = new System.Drawing.Point(6, 41);
            lblAlmacenNombre.Name = "lblAlmacenNombre";
            lblAlmacenNombre.Size = new System.Drawing.Size(54, 15);
            lblAlmacenNombre.TabIndex = 1;
            lblAlmacenNombre.Text = "Nombre:";
            // 
            // lblAlmacenCodigo
            // 
            lblAlmacenCodigo._Localizacion = LocalizacionOpcion.Bottom;
            lblAlmacenCodigo.AutoSize = true;
            lblAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblAlmacenCodigo.Location = new System.Drawing.Point(6, 20);
            lblAlmacenCodigo.Name = "lblAlmacenCodigo";
            lblAlmacenCodigo.Size = new System.Drawing.Size(49, 15);
            lblAlmacenCodigo.TabIndex = 0;
            lblAlmacenCodigo.Text = "Código:";
            // 
            // ewRecuadroTotalCostes
            // 
            ewRecuadroTotalCostes.Controls.Add(ewlabelTotal);
            ewRecuadroTotalCostes.Controls.Add(ewlabel6);
            ewRecuadroTotalCostes.Controls.Add(ewlabelEstructura);
            ewRecuadroTotalCostes.Controls.Add(ewlabel4);
            ewRecuadroTotalCostes.Controls.Add(ewlabelPartesDeCostes);
            ewRecuadroTotalCostes.Controls.Add(ewlabel2);
            ewRecuadroTotalCostes.Controls.Add(ewlabelComponentes);
            ewRecuadroTotalCostes.Controls.Add(lblFactura);
            ewRecuadroTotalCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewRecuadroTotalCostes.ForeColor = System.Drawing.SystemColors.ControlText;
            ewRecuadroTotalCostes.Location = new System.Drawing.Point(599, 6);
            ewRecuadroTotalCostes.Name = "ewRecuadroTotalCostes";
            ewRecuadroTotalCostes.Size = new System.Drawing.Size(309, 97);
            ewRecuadroTotalCostes.TabIndex = 7;
            ewRecuadroTotalCostes.TabStop = false;
            ewRecuadroTotalCostes.Text = "Total costes";
            // 
            // ewlabelTotal
            // 
            ewlabelTotal._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            ewlabelTotal.Location = new System.Drawing.Point(204, 71);
            ewlabelTotal.Name = "ewlabelTotal";
            ewlabelTotal.Size = new System.Drawing.Size(77, 15);
            ewlabelTotal.TabIndex = 8;
            ewlabelTotal.Text = "0.00";
            ewlabelTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel6
            // 
            ewlabel6._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel6.AutoSize = true;
            ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            ewlabel6.Location = new System.Drawing.Point(105, 71);
            ewlabel6.Name = "ewlabel6";
            ewlabel6.Size = new System.Drawing.Size(37, 15);
            ewlabel6.TabIndex = 7;
            ewlabel6.Text = "Total:";
            // 
            // ewlabelEstructura
            // 
            ewlabelEstructura._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelEstructura.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelEstructura.Location = new System.Drawing.Point(204, 54);
            ewlabelEstructura.Name = "ewlabelEstructura";
            ewlabelEstructura.Size = new System.Drawing.Size(77, 15);
            ewlabelEstructura.TabIndex = 6;
            ewlabelEstructura.Text = "0.00";
            ewlabelEstructura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel4
            // 
            ewlabel4._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel4.AutoSize = true;
            ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabel4.Location = new System.Drawing.Point(105, 54);
            ewlabel4.Name = "ewlabel4";
            ewlabel4.Size = new System.Drawing.Size(63, 15);
            ewlabel4.TabIndex = 5;
            ewlabel4.Text = "Estructura:";
            // 
            // ewlabelPartesDeCostes
            // 
            ewlabelPartesDeCostes._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelPartesDeCostes.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelPartesDeCostes.Location = new System.Drawing.Point(204, 37);
            ewlabelPartesDeCostes.Name = "ewlabelPartesDeCostes";
            ewlabelPartesDeCostes.Size = new System.Drawing.Size(77, 15);
            ewlabelPartesDeCostes.TabIndex = 4;
            ewlabelPartesDeCostes.Text = "0.00";
            ewlabelPartesDeCostes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel2
            // 
            ewlabel2._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabel2.Location = new System.Drawing.Point(105, 37);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new System.Drawing.Size(94, 15);
            ewlabel2.TabIndex = 3;
            ewlabel2.Text = "Partes de costes:";
            // 
            // ewlabelComponentes
            // 
            ewlabelComponentes._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelComponentes.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelComponentes.Location = new System.Drawing.Point(204, 20);
            ewlabelComponentes.Name = "ewlabelComponentes";
            ewlabelComponentes.Size = new System.Drawing.Size(77, 15);
            ewlabelComponentes.TabIndex = 2;
            ewlabelComponentes.Text = "0.00";
            ewlabelComponentes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFactura
            // 
            lblFactura._Localizacion = LocalizacionOpcion.Bottom;
            lblFactura.AutoSize = true;
            lblFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblFactura.Location = new System.Drawing.Point(105, 20);
            lblFactura.Name = "lblFactura";
            lblFactura.Size = new System.Drawing.Size(85, 15);
            lblFactura.TabIndex = 1;
            lblFactura.Text = "Componentes:";
            // 
            // ewRecuadroObservaciones
            // 
            ewRecuadroObservaciones.Controls.Add(ewlabelObservaciones);
            ewRecuadroObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewRecuadroObservaciones.ForeColor = System.Drawing.SystemColors.ControlText;
            ewRecuadroObservaciones.Location = new System.Drawing.Point(294, 6);
            ewRecuadroObservaciones.Name = "ewRecuadroObservaciones";
            ewRecuadroObservaciones.Size = new System.Drawing.Size(299, 97);
            ewRecuadroObservaciones.TabIndex = 5;
            ewRecuadroObservaciones.TabStop = false;
            ewRecuadroObservaciones.Text = "Observaciones";
            // 
            // ewlabelObservaciones
            // 
            ewlabelObservaciones._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelObservaciones.Dock = DockStyle.Fill;
            ewlabelObservaciones.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelObservaciones.Location = new System.Drawing.Point(3, 20);
            ewlabelObservaciones.Name = "ewlabelObservaciones";
            ewlabelObservaciones.Size = new System.Drawing.Size(293, 74);
            ewlabelObservaciones.TabIndex = 3;
            // 
            // AlbaranTransformacionBrowserExtension
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtabcontrol1);
            Name = "AlbaranTransformacionBrowserExtension";
            Size = new System.Drawing.Size(912, 179);
            ewtabcontrol1.ResumeLayout(false);
            tpComponentes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ewgrid1).EndInit();
            tpInformacionAdicional.ResumeLayout(false);
            ewRecuadroAlmacen.ResumeLayout(false);
            ewRecuadroAlmacen.PerformLayout();
            ewRecuadroTotalCostes.ResumeLayout(false);
            ewRecuadroTotalCostes.PerformLayout();
            ewRecuadroObservaciones.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
