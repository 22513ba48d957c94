/*
 * Edits a customer's discounts on a tab page: a discount line code, the general discount
 * percentages, and a grid of segmented discount rows taken from the customer's `_TRelDescuen`
 * relation. The constructor subscribes the grid events, stores the maintained record and the form,
 * and then calls `constructorVarios`, which needs that record to already be set. When the filter
 * panel asks for a sort, the handler reorders the relation's items by reflection and rebinds the
 * grid. When the current cell changes, the handler locks or unlocks that cell based on the other
 * fields of its row. `_BloquearControles` and `_Binding` override the page base and lock the
 * inputs and connect them to the record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.cliente.UserControls
{
    public class ClientesPaginaDescuentos : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDescuentos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDescuentosGenerales;
        private brinoria.objetos.ewpanel ewpanelLinDesc;
        private brinoria.objetos.ewlabel ewlblLinDesc;
        private brinoria.txtbox.UserControls.txtLineaDescuento txtLineaDescuento;
        private brinoria.objetos.ewpanel ewpanelDescuentoERP;
        private brinoria.objetos.ewlabel ewlblDtoPpERP;
        private brinoria.txtbox.ewTxtDto ewnuDtoPPERP;
        private brinoria.objetos.ewpanel ewpanelDescuentos;
        private brinoria.objetos.ewlabel ewlblDto1;
        private brinoria.txtbox.ewTxtDto ewnuDto1;
        private brinoria.objetos.ewlabel ewlblDto2;
        private brinoria.txtbox.ewTxtDto ewnuDto2;
        private brinoria.objetos.ewlabel ewlblProntoPago;
        private brinoria.txtbox.ewTxtDto ewnuDtoPP;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDescuentos;
        private brinoria.objetos.UserControls.Mantegrid mtgDescuen;

        /// <summary>
        /// The explicit cast throws `InvalidCastException` if the maintained record is not a
        /// `Cliente`.
        /// </summary>
        public Cliente _oCliente { get => (Cliente)_ewMante; }
        public string _Cliente { get => _ewMante._Codigo; }

        public ClientesPaginaDescuentos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// `eventosControles` runs before `_ewMante` is assigned, which works because the handlers
        /// only read `_ewMante` when an event fires. `constructorVarios` must come after the
        /// assignment because it reads `_TRelDescuen`.
        /// </summary>
        public ClientesPaginaDescuentos(brinoria.ewbase.ewMante toCliente, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            // si estamos en diseño de pantalla no lanzo ningún método
            if (this.DesignMode)
            {
                return;
            }
            eventosControles();
            _ewMante = toCliente;
            _oForm = loForm;
            constructorVarios();
        }

        /// <summary>
        /// The designer leaves the numeric boxes at ±999. Here the ranges are narrowed to -100..100
        /// for Dto1, Dto2 and prompt payment, and to 0..100 for the ERP percentage.
        /// </summary>
        private void constructorVarios() // variables y métodos propios del constructor
        {
            ewnuDto1.Maximum = 100;
            ewnuDto1.Minimum = -100;
            ewnuDto2.Maximum = 100;
            ewnuDto2.Minimum = -100;
            ewnuDtoPP.Maximum = 100;
            ewnuDtoPP.Minimum = -100;
            ewnuDtoPPERP.Maximum = 100;
            ewnuDtoPPERP.Minimum = 0;

            mtgDescuen._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; //TODAS LAS COLUMNAS A TAMAÑO AUTOMAGICO
            mtgDescuen._Grid._FiltrarPorColumna = true;
            // Column widths set below look up columns by name, so these columns must exist once
            // the grid is adjusted. A missing name returns null and the `Width` assignment throws.
            mantegridAjustesColumnas(mtgDescuen);
            //ajuste de pantallas de 1366x768 (hasta 900 de altura)
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
                mtgDescuen.Height -= 45;

            //Le asigno el tMante del grid
            var toDescuentos = ((Cliente)_ewMante)._TRelDescuen;
            // The grid is attached only when the relation has none, so an existing grid link is
            // kept.
            if (toDescuentos._Grid == null)
            {
                toDescuentos._Grid = mtgDescuen;
            }

            // `Convert.ToBoolean` throws `FormatException` on text other than a boolean literal.
            // When the flag is true, the `_Talla` and `_Color` columns are widened.
            bool lWebLinks = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            mtgDescuen._Grid.Columns["_Articulo"].Width = 150;
            if (lWebLinks)
            {
                mtgDescuen._Grid.Columns["_Talla"].Width = 60;
                mtgDescuen._Grid.Columns["_Color"].Width = 60;
            }

            // The two _lTorbetro layouts use different column sets, so columns set in only one branch
            // depend on that mode.
            if (!_lTorbetro)
            {
                mtgDescuen._Grid.Columns["_Marca"].Width = 70;
                mtgDescuen._Grid.Columns["_Familia"].Width = 70;
                mtgDescuen._Grid.Columns["_Subfamilia"].Width = 90;
                mtgDescuen._Grid.Columns["_Definicion"].Width = 200;
                mtgDescuen._Grid.Columns["_Pvp"].Width = 70;
            }
            else
            {
                mtgDescuen._Grid.Columns["_Familia"].Width = 120;
                mtgDescuen._Grid.Columns["_Subfamilia"].Width = 130;
            }
            mtgDescuen._Grid.Columns["_Dto1"].Width = 80;
            mtgDescuen._Grid.Columns["_Dto2"].Width = 80;
            mtgDescuen._Grid.Columns["_Unimin"].Width = 85;
            mtgDescuen._Grid.Columns["_Unimax"].Width = 85;

            // In _lTorbetro mode only the single ERP percentage panel is shown. The Dto1, Dto2 and
            // prompt-payment panel is hidden.
            ewpanelDescuentoERP.Visible = _lTorbetro;
            ewpanelDescuentos.Visible = !_lTorbetro;
        }

        /// <summary>
        /// Both handlers act on `mtgDescuen` and on the customer's `_TRelDescuen` items.
        /// </summary>
        protected override void eventosControles()
        {
            mtgDescuen._ColChange += mtgDescuen__ColChange;
            mtgDescuen._Grid._SortByColumnInPanelFilter += EventoDeGrid__SortByColumnInPanelFilter;
        }

        /// <summary>
        /// The handler does nothing for a blank or unknown column name, or with fewer than two grid
        /// rows. It maps the column to its `DataPropertyName`, finds the public `Descuento`
        /// property with that name, and orders by the boxed values with the default comparer. For
        /// example, `_Dto1` ascending with rows 10 and 5 gives 5 then 10. The sorted list replaces
        /// `_Items`, so the relation holds the new order.
        /// </summary>
        private void EventoDeGrid__SortByColumnInPanelFilter(string sortColumnName, ListSortDirection sortDirection)
        {
            if (String.IsNullOrWhiteSpace(sortColumnName) || !mtgDescuen._Grid.Columns.Contains(sortColumnName))
                return;

            if (mtgDescuen._Grid.Rows.Count < 2)
                return;

            string sDataPropertyName = mtgDescuen._Grid.Columns[sortColumnName].DataPropertyName;
            PropertyInfo[] descuentoProperties = typeof(Cliente.Descuentos.Descuento).GetProperties();
            if (descuentoProperties.Any(p => p.Name.Equals(sDataPropertyName)))
            {
                PropertyInfo propiedad = descuentoProperties.FirstOrDefault(p => p.Name.Equals(sDataPropertyName));

                if (sortDirection.Equals(ListSortDirection.Ascending))
                    ((Cliente)_ewMante)._TRelDescuen._Items = new BindingList<Cliente.Descuentos.Descuento>(((Cliente)_ewMante)._TRelDescuen._Items.OrderBy(x => propiedad.GetValue(x, null)).ToList());
                else
                    ((Cliente)_ewMante)._TRelDescuen._Items = new BindingList<Cliente.Descuentos.Descuento>(((Cliente)_ewMante)._TRelDescuen._Items.OrderByDescending(x => propiedad.GetValue(x, null)).ToList());
            }

            // The grid is rebound here even when no property matched, so it always shows the
            // current `_Items` list.
            mtgDescuen._Grid.DataSource = ((Cliente)_ewMante)._TRelDescuen._Items;
        }

        /// <summary>
        /// Cell locking applies only while the record is being edited or entered as new. In other
        /// states the cell keeps its current `ReadOnly` flag.
        /// </summary>
        private void mtgDescuen__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null)
            {
                return;
            }
            if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro &&
                _ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }
            var row = mtgDescuen._Grid.Rows[tdgvCurrentCel.RowIndex];
            if (row == null)
            {
                return;
            }
            var item = (Cliente.Descuentos.Descuento)row.DataBoundItem;
            // Checks are done by concatenating fields, so nulls and empty strings both count as
            // blank. An article excludes brand and family, while family and subfamily exclude each
            // other and the article. Size, colour and price need an article. For example, a row
            // with only `_Familia` "A" locks `_Articulo` and `_Subfamilia` and leaves `_Marca`
            // editable.
            switch (tdgvCurrentCel.OwningColumn.DataPropertyName)
            {
                case nameof(item._Articulo):
                    tdgvCurrentCel.ReadOnly = !string.IsNullOrWhiteSpace(item._Familia + item._Subfamilia + item._Marca);
                    break;
                case nameof(item._Talla):
                case nameof(item._Color):
                case nameof(item._Pvp):
                    tdgvCurrentCel.ReadOnly = string.IsNullOrWhiteSpace(item._Articulo);
                    break;
                case nameof(item._Marca):
                    tdgvCurrentCel.ReadOnly = !string.IsNullOrWhiteSpace(item._Articulo);
                    break;
                case nameof(item._Familia):
                    tdgvCurrentCel.ReadOnly = !string.IsNullOrWhiteSpace(item._Articulo + item._Subfamilia + item._Talla + item._Color);
                    break;
                case nameof(item._Subfamilia):
                    tdgvCurrentCel.ReadOnly = !string.IsNullOrWhiteSpace(item._Articulo + item._Familia + item._Talla + item._Color);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The same flag locks every input, including the discount line code.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtLineaDescuento._ReadOnly = llReadOnlyPaginas;
            ewnuDtoPPERP._ReadOnly = llReadOnlyPaginas;
            ewnuDto1._ReadOnly = llReadOnlyPaginas;
            ewnuDto2._ReadOnly = llReadOnlyPaginas;
            ewnuDtoPP._ReadOnly = llReadOnlyPaginas;

            // In _lTorbetro mode the grid stays read-only even when the page is unlocked.
            mtgDescuen._ReadOnly = _lTorbetro || llReadOnlyPaginas;
        }

        /// <summary>
        /// Each call pairs a control property with a record property. Both `ewnuDtoPPERP` and
        /// `ewnuDtoPP` bind to `_ProntoPago`, so whichever panel is visible edits the same value.
        /// </summary>
        public override void _Binding()
        {
            bindearControlPropiedadMante(txtLineaDescuento, _ewMante, "_Codigo", "_LineaDescuento");
            bindearControlPropiedadMante(ewnuDtoPPERP, _ewMante, "Value", "_ProntoPago");
            bindearControlPropiedadMante(ewnuDto1, _ewMante, "Value", "_Dto1");
            bindearControlPropiedadMante(ewnuDto2, _ewMante, "Value", "_Dto2");
            bindearControlPropiedadMante(ewnuDtoPP, _ewMante, "Value", "_ProntoPago");

            var toDescuentos = _oCliente._TRelDescuen;
        }

        /// <summary>
        /// When disposing, the designer's `components` container is released before the base class
        /// disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Procedimiento necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este procedimiento con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaDescuentos));
            this.ewFlowPanelDescuentos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDescuentosGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelLinDesc = new brinoria.objetos.ewpanel();
            this.ewlblLinDesc = new brinoria.objetos.ewlabel();
            this.txtLineaDescuento = new brinoria.txtbox.UserControls.txtLineaDescuento();
            this.ewpanelDescuentoERP = new brinoria.objetos.ewpanel();
            this.ewlblDtoPpERP = new brinoria.objetos.ewlabel();
            this.ewnuDtoPPERP = new brinoria.txtbox.ewTxtDto();
            this.ewpanelDescuentos = new brinoria.objetos.ewpanel();
            this.ewlblDto1 = new brinoria.objetos.ewlabel();
            this.ewnuDto1 = new brinoria.txtbox.ewTxtDto();
            this.ewlblDto2 = new brinoria.objetos.ewlabel();
            this.ewnuDto2 = new brinoria.txtbox.ewTxtDto();
            this.ewlblProntoPago = new brinoria.objetos.ewlabel();
            this.ewnuDtoPP = new brinoria.txtbox.ewTxtDto();
            this.ewPanelTituloDescuentos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDescuen = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelDescuentos.SuspendLayout();
            this.ewPanelTituloDescuentosGenerales.SuspendLayout();
            this.ewpanelLinDesc.SuspendLayout();
            this.ewpanelDescuentoERP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDtoPPERP)).BeginInit();
            this.ewpanelDescuentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDtoPP)).BeginInit();
            this.ewPanelTituloDescuentos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelDescuentos
            // 
            this.ewFlowPanelDescuentos.AutoSize = true;
            this.ewFlowPanelDescuentos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDescuentos.Controls.Add(this.ewPanelTituloDescuentosGenerales);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewpanelLinDesc);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewpanelDescuentoERP);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewpanelDescuentos);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewPanelTituloDescuentos);
            this.ewFlowPanelDescuentos.Controls.Add(this.mtgDescuen);
            this.ewFlowPanelDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDescuentos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDescuentos.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelDescuentos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDescuentos.Name = "ewFlowPanelDescuentos";
            this.ewFlowPanelDescuentos.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelDescuentos.Size = new System.Drawing.Size(914, 600);
            this.ewFlowPanelDescuentos.TabIndex = 24;
            // 
            // ewPanelTituloDescuentosGenerales
            // 
            // 
            // ewPanelTituloDescuentosGenerales._Panel
            // 
            this.ewPanelTituloDescuentosGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescuentosGenerales._Panel.Name = "_Panel";
            this.ewPanelTituloDescuentosGenerales._Panel.Size = new System.Drawing.Size(911, 30);
            this.ewPanelTituloDescuentosGenerales._Panel.TabIndex = 1;
            this.ewPanelTituloDescuentosGenerales._Panel.TabStop = true;
            this.ewPanelTituloDescuentosGenerales._Titulo = "Descuentos generales";
            this.ewPanelTituloDescuentosGenerales.AllowDrop = true;
            this.ewPanelTituloDescuentosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescuentosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescuentosGenerales.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloDescuentosGenerales.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDescuentosGenerales.Name = "ewPanelTituloDescuentosGenerales";
            this.ewPanelTituloDescuentosGenerales.Size = new System.Drawing.Size(911, 26);
            this.ewPanelTituloDescuentosGenerales.TabIndex = 0;
            // 
            // ewpanelLinDesc
            // 
            this.ewpanelLinDesc.AutoSize = true;
            this.ewpanelLinDesc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelLinDesc.Controls.Add(this.ewlblLinDesc);
            this.ewpanelLinDesc.Controls.Add(this.txtLineaDescuento);
            this.ewpanelLinDesc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinDesc.Location = new System.Drawing.Point(6, 42);
            this.ewpanelLinDesc.Name = "ewpanelLinDesc";
            this.ewpanelLinDesc.Size = new System.Drawing.Size(548, 29);
            this.ewpanelLinDesc.TabIndex = 1;
            // 
            // ewlblLinDesc
            // 
            this.ewlblLinDesc.AutoSize = true;
            this.ewlblLinDesc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLinDesc.Location = new System.Drawing.Point(10, 6);
            this.ewlblLinDesc.Name = "ewlblLinDesc";
            this.ewlblLinDesc.Size = new System.Drawing.Size(124, 17);
            this.ewlblLinDesc.TabIndex = 0;
            this.ewlblLinDesc.Text = "Línea de descuento:";
            // 
            // txtLineaDescuento
            // 
            this.txtLineaDescuento._Alto_Despleg_Combo = 106;
            this.txtLineaDescuento._Ancho_Despleg_Combo = 197;
            this.txtLineaDescuento._Autoload_Mante_FirstValue = false;
            this.txtLineaDescuento._CaracterAncho = ' ';
            this.txtLineaDescuento._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtLineaDescuento._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLineaDescuento._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtLineaDescuento._ListaTodosCodigos")));
            this.txtLineaDescuento._Mostrar_Mensaje = true;
            this.txtLineaDescuento._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtLineaDescuento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLineaDescuento.Location = new System.Drawing.Point(144, 2);
            this.txtLineaDescuento.Margin = new System.Windows.Forms.Padding(2);
            this.txtLineaDescuento.Name = "txtLineaDescuento";
            this.txtLineaDescuento.Size = new System.Drawing.Size(402, 25);
            this.txtLineaDescuento.TabIndex = 1;
            // 
            // ewpanelDescuentoERP
            // 
            this.ewpanelDescuentoERP.AutoSize = true;
            this.ewpanelDescuentoERP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDescuentoERP.Controls.Add(this.ewlblDtoPpERP);
            this.ewpanelDescuentoERP.Controls.Add(this.ewnuDtoPPERP);
            this.ewpanelDescuentoERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDescuentoERP.Location = new System.Drawing.Point(6, 77);
            this.ewpanelDescuentoERP.Name = "ewpanelDescuentoERP";
            this.ewpanelDescuentoERP.Size = new System.Drawing.Size(239, 30);
            this.ewpanelDescuentoERP.TabIndex = 2;
            // 
            // ewlblDtoPpERP
            // 
            this.ewlblDtoPpERP.AutoSize = true;
            this.ewlblDtoPpERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDtoPpERP.Location = new System.Drawing.Point(10, 6);
            this.ewlblDtoPpERP.Name = "ewlblDtoPpERP";
            this.ewlblDtoPpERP.Size = new System.Drawing.Size(87, 17);
            this.ewlblDtoPpERP.TabIndex = 0;
            this.ewlblDtoPpERP.Text = "% Descuento:";
            // 
            // ewnuDtoPPERP
            // 
            this.ewnuDtoPPERP._ReadOnly = false;
            this.ewnuDtoPPERP._SelectOnEntry = false;
            this.ewnuDtoPPERP._Tooltip = "";
            this.ewnuDtoPPERP.DecimalPlaces = 2;
            this.ewnuDtoPPERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDtoPPERP.Location = new System.Drawing.Point(144, 3);
            this.ewnuDtoPPERP.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDtoPPERP.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDtoPPERP.Name = "ewnuDtoPPERP";
            this.ewnuDtoPPERP.Size = new System.Drawing.Size(92, 24);
            this.ewnuDtoPPERP.TabIndex = 1;
            this.ewnuDtoPPERP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDtoPPERP.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelDescuentos
            // 
            this.ewpanelDescuentos.AutoSize = true;
            this.ewpanelDescuentos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto1);
            this.ewpanelDescuentos.Controls.Add(this.ewnuDto1);
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto2);
            this.ewpanelDescuentos.Controls.Add(this.ewnuDto2);
            this.ewpanelDescuentos.Controls.Add(this.ewlblProntoPago);
            this.ewpanelDescuentos.Controls.Add(this.ewnuDtoPP);
            this.ewpanelDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDescuentos.Location = new System.Drawing.Point(6, 113);
            this.ewpanelDescuentos.Name = "ewpanelDescuentos";
            this.ewpanelDescuentos.Size = new System.Drawing.Size(664, 30);
            this.ewpanelDescuentos.TabIndex = 3;
            // 
            // ewlblDto1
            // 
            this.ewlblDto1.AutoSize = true;
            this.ewlblDto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto1.Location = new System.Drawing.Point(10, 6);
            this.ewlblDto1.Name = "ewlblDto1";
            this.ewlblDto1.Size = new System.Drawing.Size(98, 17);
            this.ewlblDto1.TabIndex = 0;
            this.ewlblDto1.Text = "% Descuento 1:";
            // 
            // ewnuDto1
            // 
            this.ewnuDto1._ReadOnly = false;
            this.ewnuDto1._SelectOnEntry = false;
            this.ewnuDto1._Tooltip = "";
            this.ewnuDto1.DecimalPlaces = 2;
            this.ewnuDto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDto1.Location = new System.Drawing.Point(144, 3);
            this.ewnuDto1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDto1.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDto1.Name = "ewnuDto1";
            this.ewnuDto1.Size = new System.Drawing.Size(92, 24);
            this.ewnuDto1.TabIndex = 1;
            this.ewnuDto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDto1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblDto2
            // 
            this.ewlblDto2.AutoSize = true;
            this.ewlblDto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto2.Location = new System.Drawing.Point(252, 6);
            this.ewlblDto2.Name = "ewlblDto2";
            this.ewlblDto2.Size = new System.Drawing.Size(98, 17);
            this.ewlblDto2.TabIndex = 2;
            this.ewlblDto2.Text = "% Descuento 2:";
            // 
            // ewnuDto2
            // 
            this.ewnuDto2._ReadOnly = false;
            this.ewnuDto2._SelectOnEntry = false;
            this.ewnuDto2._Tooltip = "";
            this.ewnuDto2.DecimalPlaces = 2;
            this.ewnuDto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDto2.Location = new System.Drawing.Point(355, 3);
            this.ewnuDto2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDto2.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDto2.Name = "ewnuDto2";
            this.ewnuDto2.Size = new System.Drawing.Size(92, 24);
            this.ewnuDto2.TabIndex = 3;
            this.ewnuDto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDto2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblProntoPago
            // 
            this.ewlblProntoPago.AutoSize = true;
            this.ewlblProntoPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProntoPago.Location = new System.Drawing.Point(462, 6);
            this.ewlblProntoPago.Name = "ewlblProntoPago";
            this.ewlblProntoPago.Size = new System.Drawing.Size(100, 17);
            this.ewlblProntoPago.TabIndex = 4;
            this.ewlblProntoPago.Text = "% Pronto pago:";
            // 
            // ewnuDtoPP
            // 
            this.ewnuDtoPP._ReadOnly = false;
            this.ewnuDtoPP._SelectOnEntry = false;
            this.ewnuDtoPP._Tooltip = "";
            this.ewnuDtoPP.DecimalPlaces = 2;
            this.ewnuDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDtoPP.Location = new System.Drawing.Point(569, 3);
            this.ewnuDtoPP.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDtoPP.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDtoPP.Name = "ewnuDtoPP";
            this.ewnuDtoPP.Size = new System.Drawing.Size(92, 24);
            this.ewnuDtoPP.TabIndex = 5;
            this.ewnuDtoPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDtoPP.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloDescuentos
            // 
            // 
            // ewPanelTituloDescuentos._Panel
            // 
            this.ewPanelTituloDescuentos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescuentos._Panel.Name = "_Panel";
            this.ewPanelTituloDescuentos._Panel.Size = new System.Drawing.Size(908, 30);
            this.ewPanelTituloDescuentos._Panel.TabIndex = 1;
            this.ewPanelTituloDescuentos._Titulo = "Descuentos segmentados";
            this.ewPanelTituloDescuentos.AllowDrop = true;
            this.ewPanelTituloDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescuentos.Location = new System.Drawing.Point(3, 151);
            this.ewPanelTituloDescuentos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDescuentos.Name = "ewPanelTituloDescuentos";
            this.ewPanelTituloDescuentos.Size = new System.Drawing.Size(911, 26);
            this.ewPanelTituloDescuentos.TabIndex = 4;
            this.ewPanelTituloDescuentos.TabStop = false;
            // 
            // mtgDescuen
            // 
            this.mtgDescuen._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDescuen._Anadir_Text = "&Añadir";
            this.mtgDescuen._Anadir_Tooltip = "";
            this.mtgDescuen._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDescuen._Borrar_Text = "&Borrar";
            this.mtgDescuen._Borrar_Tooltip = "";
            // 
            // mtgDescuen._CurrentCel
            // 
            this.mtgDescuen._CurrentCel = null;
            this.mtgDescuen._Insertar_Text = "Insertar";
            this.mtgDescuen._Insertar_Tooltip = "";
            this.mtgDescuen._InsertarConIntro = true;
            this.mtgDescuen._ManteTRel = null;
            this.mtgDescuen._MostrarBrowMante = true;
            this.mtgDescuen._ReadOnly = false;
            this.mtgDescuen._RecuadroVisible = true;
            this.mtgDescuen._Tactil = false;
            this.mtgDescuen._Texto_Borrar_Registro = "¿ Desea borrar el registro de descuento ?";
            this.mtgDescuen.Location = new System.Drawing.Point(13, 185);
            this.mtgDescuen.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.mtgDescuen.Name = "mtgDescuen";
            this.mtgDescuen.Size = new System.Drawing.Size(901, 322);
            this.mtgDescuen.TabIndex = 5;
            // 
            // ClientesPaginaDescuentos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelDescuentos);
            this.Name = "ClientesPaginaDescuentos";
            this.Size = new System.Drawing.Size(914, 600);
            this.ewFlowPanelDescuentos.ResumeLayout(false);
            this.ewFlowPanelDescuentos.PerformLayout();
            this.ewPanelTituloDescuentosGenerales.ResumeLayout(false);
            this.ewpanelLinDesc.ResumeLayout(false);
            this.ewpanelLinDesc.PerformLayout();
            this.ewpanelDescuentoERP.ResumeLayout(false);
            this.ewpanelDescuentoERP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDtoPPERP)).EndInit();
            this.ewpanelDescuentos.ResumeLayout(false);
            this.ewpanelDescuentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDtoPP)).EndInit();
            this.ewPanelTituloDescuentos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
