/*
 * Collects two selections for copying accesses between companies: a set of source users and a set
 * of destination companies, each ticked in its own grid. The caller sets NombreGrupo,
 * NombreEmpresa, DatosOrigen and DatosDestino before showing the form. OnLoad uses them to fill
 * the header labels and bind both grids, and OnShown then attaches the button and closing
 * handlers. Pressing Copiar checks that each list has at least one ticked row and records the
 * outcome in _SeleccionValida, which the closing handler reads to keep the dialog open. Sorting
 * the destination grid swaps a new list into DatosDestino, so the caller should read the ticked
 * items back through the properties after the dialog closes.
 */
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.usuario.Clases;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public class frmCopiarAccesosEmpresaMultigrupo : FormDialog
    {
        #region Atributos

        /// <summary>
        /// Starts true so the dialog can close before any validation has run. It is set false only
        /// when a Copiar click finds a list with nothing ticked, and it is reset to true at the
        /// start of every Copiar click and on every Cancelar click.
        /// </summary>
        private bool _SeleccionValida = true;

        public string NombreGrupo { get; set; } = string.Empty;

        public string NombreEmpresa { get; set; } = string.Empty;

        /// <summary>
        /// Must be assigned before the form loads, because it becomes the grid's DataSource.
        /// Ticking a checkbox writes into the Seleccionado property of these items.
        /// </summary>
        public BindingList<UsuarioSeleccionableDTO> DatosOrigen { get; set; }

        /// <summary>
        /// Bound to the destination grid in the same way, but each sort replaces this reference
        /// with a new reordered list.
        /// </summary>
        public BindingList<EmpresaMultigrupoSeleccionableDTO> DatosDestino { get; set; }

        #endregion

        #region Controles

        private IContainer components;
        private ewPanelTitulo tituloOrigen;
        private ewPanelTitulo tituloDestino;
        private ewlabel lblGrupo;
        private ewlabel lblEmpresa;
        private ewlabel lblDescripcionOrigen;
        private ewlabel lblDescripcionDestino;
        private ewgrid oGridOrigen;
        private ewgrid oGridDestino;

        #endregion

        #region Constructores

        public frmCopiarAccesosEmpresaMultigrupo()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// The labels and grids are set up only at run time, never in the designer. This is why the
        /// four public properties must already be set when the form loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                this.btDocAceptar1.Text = "Copiar";
                this.lblGrupo.Text = "Grupo: " + NombreGrupo;
                this.lblEmpresa.Text = "Empresa: " + NombreEmpresa;

                DefinirGridOrigen();
                DefinirGridDestino();
            }
        }

        /// <summary>
        /// The handlers are attached here, after the grids are bound in OnLoad, so no handler runs
        /// while the form is still being built.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                this.FormClosing += FrmCopiarAccesosEmpresaMultigrupo_FormClosing;
                this.btDocAceptar1.Click += BtDocAceptar1_Click;
                this.btDocCancelar1.Click += BtDocCancelar1_Click;
            }
        }

        /// <summary>
        /// Cancelling the close keeps the dialog open after a failed Copiar click, so the user can
        /// fix the selection.
        /// </summary>
        private void FrmCopiarAccesosEmpresaMultigrupo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_SeleccionValida == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Source is checked before destination, and the first failure returns, so at most one
        /// message appears. For example, with no users and no companies ticked, only the users
        /// message is shown.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            _SeleccionValida = true;

            bool seSeleccionoOrigen = DatosOrigen.Any(o => o.Seleccionado.Equals(true));

            if (!seSeleccionoOrigen)
            {
                _MessageBox("No se han seleccionado usuarios como origen", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _SeleccionValida = false;
                return;
            }

            bool seSeleccionoDestino = DatosDestino.Any(o => o.Seleccionado.Equals(true));

            if (!seSeleccionoDestino)
            {
                _MessageBox("No se han seleccionado empresas como destino", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _SeleccionValida = false;
                return;
            }
        }

        /// <summary>
        /// Clearing a failure left by an earlier Copiar click lets Cancelar close the dialog.
        /// </summary>
        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            _SeleccionValida = true;
        }

        #endregion

        #region Métodos

        // 10z  Grid Origen

        /// <summary>
        /// Grid con los datos de los usuarios origen para copiar su configuración
        /// </summary>
        private void DefinirGridOrigen()
        {
            // With auto-generation off, only the two columns defined below appear. Blocking added
            // rows keeps an empty placeholder row out of the bound list.
            this.oGridOrigen.AutoGenerateColumns = false;
            this.oGridOrigen.AllowUserToAddRows = false;

            // Clearing first ensures no earlier columns remain when the list is bound and the
            // columns are added.
            oGridOrigen.Columns.Clear();
            oGridOrigen.DataSource = DatosOrigen;

            using (ewDataGridViewCheckBoxColumn oColSeleccionar = new ewDataGridViewCheckBoxColumn())
            {
                oColSeleccionar.Name = "Seleccionado";
                oColSeleccionar.HeaderText = " ";
                oColSeleccionar._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                oColSeleccionar._SelectionColumn = true;
                oColSeleccionar.ValueType = typeof(bool);
                oColSeleccionar.Visible = true;
                oColSeleccionar.ReadOnly = false;
                // Dimensionamiento
                oColSeleccionar.Width = 30;
                oColSeleccionar.MinimumWidth = 30;
                oColSeleccionar.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColSeleccionar.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColSeleccionar.SortMode = DataGridViewColumnSortMode.NotSortable;
                oColSeleccionar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Binding to Seleccionado makes each tick land in the DTO that the Copiar
                // validation inspects.
                oColSeleccionar.DataPropertyName = nameof(UsuarioSeleccionableDTO.Seleccionado);

                oGridOrigen.Columns.Add(oColSeleccionar);
            }

            using (ewDataGridViewTextBoxColumn oColUsuario = new ewDataGridViewTextBoxColumn())
            {
                oColUsuario.Name = "Usuario";
                oColUsuario.HeaderText = "Usuario";
                oColUsuario.ValueType = typeof(string);
                oColUsuario.Visible = true;
                oColUsuario._NoParar = false;
                oColUsuario.ReadOnly = true;
                // Dimensionamiento
                oColUsuario.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // A read-only column that takes up the remaining width.
                oColUsuario.DataPropertyName = nameof(UsuarioSeleccionableDTO.NombreUsuario);

                oGridOrigen.Columns.Add(oColUsuario);
            }
        }

        // 20z  Grid Destino

        /// <summary>
        /// Grid con las empresas de destino a las que copiar los accesos
        /// </summary>
        private void DefinirGridDestino()
        {
            this.oGridDestino.AutoGenerateColumns = false;
            this.oGridDestino.AllowUserToAddRows = false;
            this.oGridDestino._FiltrarPorColumna = true;

            oGridDestino.Columns.Clear();
            oGridDestino.DataSource = DatosDestino;

            using (ewDataGridViewCheckBoxColumn oColSeleccionar = new ewDataGridViewCheckBoxColumn())
            {
                oColSeleccionar.Name = "Seleccionado";
                oColSeleccionar.HeaderText = " ";
                oColSeleccionar._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                oColSeleccionar._SelectionColumn = true;
                oColSeleccionar.ValueType = typeof(bool);
                oColSeleccionar.Visible = true;
                oColSeleccionar.ReadOnly = false;
                // Dimensionamiento
                oColSeleccionar.Width = 40;
                oColSeleccionar.MinimumWidth = 40;
                oColSeleccionar.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColSeleccionar.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColSeleccionar.SortMode = DataGridViewColumnSortMode.NotSortable;
                oColSeleccionar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Same binding as the source grid, so destination ticks are stored in the company
                // DTOs.
                oColSeleccionar.DataPropertyName = nameof(EmpresaMultigrupoSeleccionableDTO.Seleccionado);

                oGridDestino.Columns.Add(oColSeleccionar);
            }

            using (ewDataGridViewTextBoxColumn oColGrupo = new ewDataGridViewTextBoxColumn())
            {
                oColGrupo.Name = "NombreGrupo";
                oColGrupo.HeaderText = "Grupo empresa";
                oColGrupo.ValueType = typeof(string);
                oColGrupo.Visible = true;
                oColGrupo._NoParar = false;
                oColGrupo.ReadOnly = true;
                // Dimensionamiento
                oColGrupo.SortMode = DataGridViewColumnSortMode.Automatic;
                // The group column sizes itself to its contents, and the company column fills the
                // rest.
                oColGrupo.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                oColGrupo.DataPropertyName = nameof(EmpresaMultigrupoSeleccionableDTO.NombreGrupo);

                oGridDestino.Columns.Add(oColGrupo);
            }

            using (ewDataGridViewTextBoxColumn oColEmpresa = new ewDataGridViewTextBoxColumn())
            {
                oColEmpresa.Name = "NombreEmpresa";
                oColEmpresa.HeaderText = "Empresa";
                oColEmpresa.ValueType = typeof(string);
                oColEmpresa.Visible = true;
                oColEmpresa._NoParar = false;
                oColEmpresa.ReadOnly = true;
                // Dimensionamiento
                oColEmpresa.SortMode = DataGridViewColumnSortMode.Automatic;
                oColEmpresa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                oColEmpresa.DataPropertyName = nameof(EmpresaMultigrupoSeleccionableDTO.NombreEmpresa);

                oGridDestino.Columns.Add(oColEmpresa);
            }

            // Subscribed after the columns exist, because the handler looks columns up by name.
            oGridDestino._SortByColumnInPanelFilter += OGridDestino__SortByColumnInPanelFilter;
        }

        /// <summary>
        /// Orden de la lista de las empresas de destino
        /// </summary>
        private void OGridDestino__SortByColumnInPanelFilter(string sortColumnName, ListSortDirection sortDirection)
        {
            // A blank name or a name that matches no column leaves the order unchanged.
            if (string.IsNullOrWhiteSpace(sortColumnName) || !oGridDestino.Columns.Contains(sortColumnName))
            {
                return;
            }

            // With zero or one row there is nothing to reorder.
            if (oGridDestino.Rows.Count < 2)
            {
                return;
            }

            // The switch uses the bound property name rather than the column name. The checkbox
            // column's Seleccionado matches no case, so sorting by it does nothing.
            string sDataPropertyName = oGridDestino.Columns[sortColumnName].DataPropertyName;

            switch (sDataPropertyName)
            {
                case nameof(EmpresaMultigrupoSeleccionableDTO.NombreGrupo):
                    {
                        if (sortDirection.Equals(ListSortDirection.Ascending))
                        {
                            // The list is rebuilt from the same items, so their ticks move with
                            // them. OrderBy is stable: groups B, A, B sort ascending to A, B, B,
                            // and the two B rows keep their original relative order.
                            DatosDestino = new BindingList<EmpresaMultigrupoSeleccionableDTO>(DatosDestino.OrderBy(x => x.NombreGrupo).ToList());
                        }
                        else
                        {
                            DatosDestino = new BindingList<EmpresaMultigrupoSeleccionableDTO>(DatosDestino.OrderByDescending(x => x.NombreGrupo).ToList());
                        }

                        // Rebinding is needed because the grid still points to the list that was
                        // just replaced.
                        oGridDestino.DataSource = DatosDestino;
                        break;
                    }
                case nameof(EmpresaMultigrupoSeleccionableDTO.NombreEmpresa):
                    {
                        if (sortDirection.Equals(ListSortDirection.Ascending))
                        {
                            DatosDestino = new BindingList<EmpresaMultigrupoSeleccionableDTO>(DatosDestino.OrderBy(x => x.NombreEmpresa).ToList());
                        }
                        else
                        {
                            DatosDestino = new BindingList<EmpresaMultigrupoSeleccionableDTO>(DatosDestino.OrderByDescending(x => x.NombreEmpresa).ToList());
                        }

                        // Same rebinding as in the group case, after the list has been reordered
                        // by company name.
                        oGridDestino.DataSource = DatosDestino;
                        break;
                    }
            }

        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Container components are released only on an explicit dispose, and the base class
        /// disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the labels, title panels and grids, and positions the Copiar, Cancelar and Salir
        /// buttons inherited from the base form. The placeholder label texts are replaced in
        /// OnLoad. Each SetChildIndex(…, 0) brings its control to the front, so the controls listed
        /// later sit above those listed earlier.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCopiarAccesosEmpresaMultigrupo));
            DataGridViewCellStyle estiloCeldaOrigen = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCeldaDestino = new DataGridViewCellStyle();
            this.tituloOrigen = new ewPanelTitulo();
            this.tituloDestino = new ewPanelTitulo();
            this.lblGrupo = new ewlabel();
            this.lblEmpresa = new ewlabel();
            this.lblDescripcionOrigen = new ewlabel();
            this.lblDescripcionDestino = new ewlabel();
            this.oGridOrigen = new ewgrid();
            this.oGridDestino = new ewgrid();
            ((ISupportInitialize)this._oErrorProvider).BeginInit();
            this.tituloOrigen.SuspendLayout();
            this.tituloDestino.SuspendLayout();
            ((ISupportInitialize)this.oGridOrigen).BeginInit();
            ((ISupportInitialize)this.oGridDestino).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = (System.Drawing.Image)resources.GetObject("btDocCancelar1.Image");
            this.btDocCancelar1.Location = new System.Drawing.Point(554, 596);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            this.btSalir1.Location = new System.Drawing.Point(68, 422);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = (System.Drawing.Image)resources.GetObject("btDocAceptar1.Image");
            this.btDocAceptar1.Location = new System.Drawing.Point(428, 596);
            // 
            // tituloOrigen
            // 
            this.tituloOrigen._Panel.AllowDrop = true;
            this.tituloOrigen._Panel.Dock = DockStyle.Fill;
            this.tituloOrigen._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloOrigen._Panel.Margin = new Padding(4);
            this.tituloOrigen._Panel.Name = "_Panel";
            this.tituloOrigen._Panel.Size = new System.Drawing.Size(665, 24);
            this.tituloOrigen._Panel.TabIndex = 1;
            this.tituloOrigen._Titulo = "Datos origen";
            this.tituloOrigen.AllowDrop = true;
            this.tituloOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.tituloOrigen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloOrigen.Location = new System.Drawing.Point(9, 11);
            this.tituloOrigen.Margin = new Padding(0);
            this.tituloOrigen.Name = "tituloOrigen";
            this.tituloOrigen.Size = new System.Drawing.Size(665, 24);
            this.tituloOrigen.TabIndex = 4;
            // 
            // tituloDestino
            // 
            this.tituloDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloDestino._Panel.Name = "_Panel";
            this.tituloDestino._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloDestino._Panel.TabIndex = 1;
            this.tituloDestino._Titulo = "Datos destino";
            this.tituloDestino.AllowDrop = true;
            this.tituloDestino.BackColor = System.Drawing.SystemColors.Control;
            this.tituloDestino.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloDestino.Location = new System.Drawing.Point(9, 282);
            this.tituloDestino.Margin = new Padding(0);
            this.tituloDestino.Name = "tituloDestino";
            this.tituloDestino.Size = new System.Drawing.Size(665, 24);
            this.tituloDestino.TabIndex = 5;
            // 
            // lblGrupo
            // 
            this.lblGrupo._Localizacion = LocalizacionOpcion.Bottom;
            this.lblGrupo.AutoSize = true;
            this.lblGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGrupo.Location = new System.Drawing.Point(17, 47);
            this.lblGrupo.Name = "lblGrupo";
            this.lblGrupo.Size = new System.Drawing.Size(200, 17);
            this.lblGrupo.TabIndex = 6;
            this.lblGrupo.Text = "Grupo: XXXX - Nombre del grup";
            // 
            // lblEmpresa
            // 
            this.lblEmpresa._Localizacion = LocalizacionOpcion.Bottom;
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEmpresa.Location = new System.Drawing.Point(17, 75);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(230, 17);
            this.lblEmpresa.TabIndex = 7;
            this.lblEmpresa.Text = "Empresa: YY - Nombre de la empresa";
            // 
            // lblDescripcionOrigen
            // 
            this.lblDescripcionOrigen._Localizacion = LocalizacionOpcion.Bottom;
            this.lblDescripcionOrigen.AutoSize = true;
            this.lblDescripcionOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcionOrigen.Location = new System.Drawing.Point(17, 102);
            this.lblDescripcionOrigen.Name = "lblDescripcionOrigen";
            this.lblDescripcionOrigen.Size = new System.Drawing.Size(456, 17);
            this.lblDescripcionOrigen.TabIndex = 8;
            this.lblDescripcionOrigen.Text = "Seleccione de que usuarios quiere copiar los accesos en la empresa origen: ";
            // 
            // lblDescripcionDestino
            // 
            this.lblDescripcionDestino._Localizacion = LocalizacionOpcion.Bottom;
            this.lblDescripcionDestino.AutoSize = true;
            this.lblDescripcionDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcionDestino.Location = new System.Drawing.Point(17, 318);
            this.lblDescripcionDestino.Name = "lblDescripcionDestino";
            this.lblDescripcionDestino.Size = new System.Drawing.Size(636, 17);
            this.lblDescripcionDestino.TabIndex = 9;
            this.lblDescripcionDestino.Text = "Seleccione a que empresas quiere copiar los accesos de los usuarios de la empresa origen seleccionados: ";
            // 
            // oGridOrigen
            // 
            this.oGridOrigen._BackgroundColor = System.Drawing.SystemColors.Window;
            this.oGridOrigen._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.oGridOrigen._DescripcionOpcional = null;
            this.oGridOrigen._EditMode = false;
            this.oGridOrigen._EsOpcionalConfigUser = false;
            this.oGridOrigen._PermitirConfigUser = false;
            this.oGridOrigen._UsuarioPermiteConfigUser = false;
            this.oGridOrigen.BackgroundColor = System.Drawing.SystemColors.Window;
            this.oGridOrigen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldaOrigen.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCeldaOrigen.BackColor = System.Drawing.SystemColors.Window;
            estiloCeldaOrigen.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            estiloCeldaOrigen.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCeldaOrigen.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCeldaOrigen.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCeldaOrigen.WrapMode = DataGridViewTriState.False;
            this.oGridOrigen.DefaultCellStyle = estiloCeldaOrigen;
            this.oGridOrigen.EnableHeadersVisualStyles = false;
            this.oGridOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.oGridOrigen.Location = new System.Drawing.Point(20, 131);
            this.oGridOrigen.Name = "oGridOrigen";
            this.oGridOrigen.RowHeadersVisible = false;
            this.oGridOrigen.Size = new System.Drawing.Size(654, 131);
            this.oGridOrigen.TabIndex = 10;
            // 
            // oGridDestino
            // 
            this.oGridDestino._BackgroundColor = System.Drawing.SystemColors.Window;
            this.oGridDestino._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.oGridDestino._DescripcionOpcional = null;
            this.oGridDestino._EditMode = false;
            this.oGridDestino._EsOpcionalConfigUser = false;
            this.oGridDestino._PermitirConfigUser = false;
            this.oGridDestino._UsuarioPermiteConfigUser = false;
            this.oGridDestino.BackgroundColor = System.Drawing.SystemColors.Window;
            this.oGridDestino.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldaDestino.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCeldaDestino.BackColor = System.Drawing.SystemColors.Window;
            estiloCeldaDestino.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            estiloCeldaDestino.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCeldaDestino.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCeldaDestino.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCeldaDestino.WrapMode = DataGridViewTriState.False;
            this.oGridDestino.DefaultCellStyle = estiloCeldaDestino;
            this.oGridDestino.EnableHeadersVisualStyles = false;
            this.oGridDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.oGridDestino.Location = new System.Drawing.Point(20, 351);
            this.oGridDestino.Name = "oGridDestino";
            this.oGridDestino.RowHeadersVisible = false;
            this.oGridDestino.Size = new System.Drawing.Size(654, 218);
            this.oGridDestino.TabIndex = 14;
            // 
            // frmCopiarAccesosEmpresaMultigrupo
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarAyudaF1 = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 652);
            this.Controls.Add(this.oGridDestino);
            this.Controls.Add(this.oGridOrigen);
            this.Controls.Add(this.lblDescripcionDestino);
            this.Controls.Add(this.lblDescripcionOrigen);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.lblGrupo);
            this.Controls.Add(this.tituloDestino);
            this.Controls.Add(this.tituloOrigen);
            this.Name = "frmCopiarAccesosEmpresaMultigrupo";
            this.Text = "Copiar accesos entre empresas";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.tituloOrigen, 0);
            this.Controls.SetChildIndex(this.tituloDestino, 0);
            this.Controls.SetChildIndex(this.lblGrupo, 0);
            this.Controls.SetChildIndex(this.lblEmpresa, 0);
            this.Controls.SetChildIndex(this.lblDescripcionOrigen, 0);
            this.Controls.SetChildIndex(this.lblDescripcionDestino, 0);
            this.Controls.SetChildIndex(this.oGridOrigen, 0);
            this.Controls.SetChildIndex(this.oGridDestino, 0);
            ((ISupportInitialize)this._oErrorProvider).EndInit();
            this.tituloOrigen.ResumeLayout(false);
            this.tituloDestino.ResumeLayout(false);
            ((ISupportInitialize)this.oGridOrigen).EndInit();
            ((ISupportInitialize)this.oGridDestino).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
