/*
 * Shows a modal grid for editing a caller's set of per-customer unit overrides
 * (PlantillasVenta.PersonalizacionesArtCli), then validates the rows before reporting acceptance.
 * The caller assigns _Personalizaciones before showing the form. OnLoad binds that object to the
 * grid and hooks the grid's F4, F5 and column-change events, and the exit, cancel and successful
 * accept paths unhook them again. While the user edits, the column-change handler makes cells
 * read-only according to the row's customer, article and article flags, and the F4 browser adds
 * the picked codes and asks the personalization object to rebuild its rows. On accept, the rows
 * are checked for duplicates and missing fields, and the public Aceptar flag tells the caller
 * whether to keep the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.formul;
using brinoria.botones;
using brinoria.objetos.UserControls;
using brinoria.@global;


namespace brinoria.docsven
{
    public class frmPlantillasPersonalizarUnidades : FormDialog
    {
        #region Dimensiones

        /// <summary>
        /// Must be assigned before the form loads, because OnLoad reads its _Grid straight away. It
        /// supplies the row items (_Items) that the edit rules index by grid row, the list of
        /// size-and-colour articles, and the selection list filled by the F4 browser.
        /// </summary>
        public PlantillasVenta.PersonalizacionesArtCli _Personalizaciones;
        /// <summary>
        /// The caller reads this after the dialog closes. Only the accept button sets it to true,
        /// after every validation has passed.
        /// </summary>
        public bool Aceptar = false;
        private bool _lSoloLectura;
        private bool _lcAsesor;
        /// <summary>
        /// Read once at construction. When false, size and colour are left out of the duplicate
        /// key, so rows that differ only in size or colour count as duplicates.
        /// </summary>
        bool _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Lets units stay editable on box-managed rows that already have boxes. See the _Unidades
        /// rule in the column-change handler.
        /// </summary>
        bool _lModUnicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
        /// <summary>
        /// Turns on the rule that locks units for articles with boxes when the row's box count is
        /// nonzero.
        /// </summary>
        bool _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));

        #endregion Dimensiones


        #region Frm
        public frmPlantillasPersonalizarUnidades()
        {
            this._Init(false);
            InitializeComponent();
        }

        /// <summary>
        /// lcAsesor switches the title and every validation message from "artículo" to "concepto".
        /// Only this constructor hooks FormClosing, so a form built with the parameterless
        /// constructor closes without that handler.
        /// </summary>
        public frmPlantillasPersonalizarUnidades(bool tlSoloLectura, bool lcAsesor)
        {
            this._Init(tlSoloLectura);
            InitializeComponent();
            if (lcAsesor)
            {
                this.ewPanelTitulo1._Titulo = "Personalización de unidades de conceptos por clientes";
            }
            this._lcAsesor = lcAsesor;
            this.FormClosing += new FormClosingEventHandler(frmPlantillasPersonalizarUnidades_FormClosing);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        /// <summary>
        /// Runs before InitializeComponent. It hides the create-shortcut option and stores the
        /// read-only flag.
        /// </summary>
        private void _Init(bool tlSoloLectura = false)
        {
            this._MostrarCrearAccesoDirecto = false;
            this._lSoloLectura = tlSoloLectura;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Resetting the flag here means a form instance that is shown again starts out as not
            // accepted.
            this.Aceptar = false;
            base.OnLoad(e);
            this._Suscripcion_Eventos();
            // Keeps a grid the personalization object already has, and binds it to this form's
            // grid only when it has none.
            if (this._Personalizaciones._Grid == null)
            {
                this._Personalizaciones._Grid = this.mtgPersonalizaciones;
            }

            // The grid is set to no column auto-sizing while column filtering is switched on, and
            // is set back to Fill afterwards.
            this.mtgPersonalizaciones._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.mtgPersonalizaciones._Grid._FiltrarPorColumna = true;
            this.mtgPersonalizaciones._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }
        #endregion Frm


        #region Eventos


        /// <summary>
        /// Unhooks the grid events before closing, so the handlers do not stay attached to the grid
        /// after the dialog is gone.
        /// </summary>
        private void btSalir1_Click(object sender, EventArgs e)
        {
            this._Cancelar_Suscripcion_Eventos();
            this.Aceptar = false;
            this.Close();
        }
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this._Cancelar_Suscripcion_Eventos();
            this.Aceptar = false;
            this.Close();
        }


        /// <summary>
        /// Validates in two passes: first it groups the rows to find duplicates, then it walks the
        /// rows to drop blank lines and reject incomplete ones. Any rejection shows a warning and
        /// returns early with DialogResult set to None, so the dialog stays open for correction.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // No permitir la duplicidad de líneas de artículo. Si existen, mostrar mensaje informativo.

            //Los criterios que se deben aplicar son:
            //-Cliente + Artículo + Talla + Color, hasta el nivel de artículo que se puede trabajar a nivel de clase en base de datos.
            //- No es necesario añadir más condiciones porque no es posible definir comportamiento diferente del mismo cliente para el mismo artículo en función de las condiciones de  cargo, descuento, fecha ni rango en AdaptGES.

            //Para ello, en primer lugar, se agrupa las distintas líneas por cliente + artículo + talla + color y se llevan a una lista solamente aquellas líneas para las que se ha 
            //detectado la duplicación.

            //Si existe al menos un grupo (cliente + artículo + talla + color) que tenga más de una línea, es decir, una duplicación, se mostrará el mensaje informativo correspondiente.

            // Seleccionar y agrupar filas por cliente + artículo + talla + color (valores presentes)
            List<IGrouping<(string cliente, string articulo, string talla, string color), DataGridViewRow>> filasAgrupadas = mtgPersonalizaciones._Grid.Rows
                .Cast<DataGridViewRow>()
                .GroupBy(row => (
                    cliente: row.Cells["_Cliente"].Value.ToString().Trim(),
                    articulo: row.Cells["_Articulo"].Value.ToString().Trim(),
                    talla: _trabajaConTallaColor == false ? string.Empty : row.Cells["_Talla"].Value.ToString().Trim(),
                    color: _trabajaConTallaColor == false ? string.Empty : row.Cells["_Color"].Value.ToString().Trim()
                ))
                .ToList();

            // Filtrar grupos con duplicados (más de una fila)
            List<IGrouping<(string cliente, string articulo, string talla, string color), DataGridViewRow>> gruposInvalidos = filasAgrupadas
                .Where(group => group.Count() > 1)
                .ToList();

            // Verificar si existen grupos inválidos (filas duplicadas).
            if (gruposInvalidos.Any())
            {
                // Example: with wl_color on, rows (C1, A1, M, red) and (C1, A1, L, red) fall into
                // different groups and pass. With wl_color off, both collapse to (C1, A1, "", "")
                // and are reported here. Trimming also makes "A1 " and "A1" the same key.
                _MessageBox($"Existen líneas duplicadas en la personalización de unidades. No se puede personalizar unidades para el mismo cliente y {(this._lcAsesor == false ? "artículo." : "concepto.")}",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                // Setting None keeps the modal dialog open after the message, so the user can edit
                // the grid again.
                this.DialogResult = DialogResult.None;
                return;
            }


            // No se pueden poner líneas con artículo, es imprescindible relacionar con un cliente. Comprobar también que se informe un artículo.
            for (int i = 0; i < mtgPersonalizaciones._Grid.Rows.Count; i++)
            {
                // A row with neither customer nor item is dropped instead of rejected. A row with
                // only one of them is refused by the checks below.
                if (string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[i].Cells["_Cliente"].Value.ToString().Trim()) && string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[i].Cells["_Articulo"].Value.ToString().Trim()))
                {
                    // En el prezinsert de la gridope se genera una línea extra manualmente. Si el usuario no la ha rellenado, eliminamos dicha línea y damos por buenos los cambios 
                    mtgPersonalizaciones._Grid.Rows.RemoveAt(i);
                    // Stepping the index back makes the row that moved into position i after the
                    // removal be examined on the next pass.
                    i--;
                    continue;
                }

                if (string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[i].Cells["_Articulo"].Value.ToString().Trim()))
                {
                    _MessageBox($"Existen líneas de clientes sin información del {(this._lcAsesor == false ? "artículo" : "concepto")}. Imposible su personalización.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[i].Cells["_Cliente"].Value.ToString().Trim()))
                {
                    _MessageBox($"Existen líneas de {(this._lcAsesor == false ? "artículos" : "conceptos")} sin información del cliente. Imposible su personalización.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Applies only to articles listed as working with size and colour, whatever
                // wl_color says. The row is rejected only when both size and colour are blank, so
                // filling in either one lets it pass.
                if (this._Personalizaciones.lstArticulosTyC.Contains(mtgPersonalizaciones._Grid.Rows[i].Cells["_Articulo"].Value.ToString().Trim()) && String.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[i].Cells["_Talla"].Value.ToString().Trim()) && String.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[i].Cells["_Color"].Value.ToString().Trim()))
                {
                    _MessageBox($"Existen líneas de artículos que trabajan con talla y color que no tiene informadas su talla y color. No se puede personalizar unidades para dicho artículo, talla y color.",
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.DialogResult = DialogResult.None;
                    return;
                }

            }
            this._Cancelar_Suscripcion_Eventos();
            this.Aceptar = true;
            this.Close();
        }

        private void mantePlanificacion_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The parameter is only checked for null. Every rule below works on the grid's CurrentCell
        /// and its column name. Cell lookups use the grid row index directly into
        /// _Personalizaciones._Items, so the items must stay in the same order as the grid rows.
        /// </summary>
        private void MtgPersonalizaciones__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null)
            {
                ////Unidades no se puede modificar cuando artículo con cajas es distinto de vacío y cajas no son cero
                if (mtgPersonalizaciones._Grid.Columns[mtgPersonalizaciones._Grid.CurrentCell.ColumnIndex].Name == "_Articulo")
                {
                    // An article can only be typed once the row has a customer. The cell is reset
                    // to editable first, so a lock from an earlier visit does not stick.
                    mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = false;
                    if (string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[mtgPersonalizaciones._Grid.CurrentCell.RowIndex].Cells["_Cliente"].Value.ToString().Trim()))
                    {
                        mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = true;
                    }
                }

                // Example: with wl_cajas on, an article that uses boxes and a row with 2 boxes,
                // units become read-only unless wl_modunicaja is set. With 0 boxes the cell is
                // editable.
                if (mtgPersonalizaciones._Grid.Columns[mtgPersonalizaciones._Grid.CurrentCell.ColumnIndex].Name == "_Unidades")
                {
                    mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = false;
                    if (string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[mtgPersonalizaciones._Grid.CurrentCell.RowIndex].Cells["_Cliente"].Value.ToString().Trim()) ||
                        string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[mtgPersonalizaciones._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value.ToString().Trim()))
                    {
                        mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = true;
                    }
                    // Se saca si no está con cajas o no tiene nada informado
                    else if (this._trabajaConCajas && this._Personalizaciones._Items[mtgPersonalizaciones._Grid.CurrentRow.Index]._oArticulo._Con_Cajas && this._Personalizaciones._Items[mtgPersonalizaciones._Grid.CurrentRow.Index]._Cajas != decimal.Zero)
                    {
                        mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = !this._lModUnicaja;
                    }
                    else
                    {
                        mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = false;
                    }
                }

                // With no article the weight cell stays editable. With an article, weight is
                // locked while the row's units are zero, and otherwise follows the article's
                // weight flag.
                if (mtgPersonalizaciones._Grid.Columns[mtgPersonalizaciones._Grid.CurrentCell.ColumnIndex].Name == "_Peso")
                {
                    mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = false;
                    if (!string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[mtgPersonalizaciones._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value.ToString().Trim()))
                    {
                        // Si están a cero las unidades, no podemos editar el peso
                        if (this._Personalizaciones._Items[mtgPersonalizaciones._Grid.CurrentCell.RowIndex]._Unidades == decimal.Zero)
                        {
                            mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = true;
                        }
                        else
                        {
                            mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = !this._Personalizaciones._Items[mtgPersonalizaciones._Grid.CurrentCell.RowIndex]._oArticulo._Con_Peso;
                        }
                    }
                }

                // Boxes can be edited only for articles flagged as using boxes. With no article
                // yet, the cell stays editable.
                if (mtgPersonalizaciones._Grid.Columns[mtgPersonalizaciones._Grid.CurrentCell.ColumnIndex].Name == "_Cajas")
                {
                    mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = false;
                    if (!string.IsNullOrEmpty(mtgPersonalizaciones._Grid.Rows[mtgPersonalizaciones._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value.ToString().Trim()))
                    {
                        mtgPersonalizaciones._Grid.CurrentCell.ReadOnly = !this._Personalizaciones._Items[mtgPersonalizaciones._Grid.CurrentCell.RowIndex]._oArticulo._Con_Cajas;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the search browser closes. A cancelled browser, or one with nothing selected,
        /// changes nothing.
        /// </summary>
        private void MtgPersonalizaciones__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (!tlAceptar)
                return;

            if (toBrowser._Codigo_List != null && toBrowser._Codigo_List.Count > 0)
            {
                foreach (string cCodigo in toBrowser._Codigo_List.Keys)
                {
                    // Each selected key goes into the personalization object's pending list.
                    // _RecalcularDatos then rebuilds the data using the browser's maintenance
                    // name.
                    this._Personalizaciones._listPersonalizar.Add(cCodigo);
                }
                this._Personalizaciones._RecalcularDatos(toBrowser.NombreMantenimiento);

                if (toBrowser._Codigo_List != null)
                {
                    // Clearing the selection stops the same codes from being added again the next
                    // time the browser is used.
                    toBrowser._Codigo_List.Clear();
                }
                // Moves the focus to the first column of the last row.
                mtgPersonalizaciones._Grid.CurrentCell = mtgPersonalizaciones._Grid[0, mtgPersonalizaciones._Grid.Rows.Count - 1];
            }
        }



        private void MtgPersonalizaciones__F5_BeforeClick(object sender, ref btMante toMante)
        {
            if (mtgPersonalizaciones._Grid.CurrentCell.OwningColumn.Name == "_Articulo")
            {
                string cArticulo = mtgPersonalizaciones._Grid.CurrentCell.Value.ToString();
            }
        }
        #endregion Eventos


        /// <summary>
        /// Must mirror _Suscripcion_Eventos handler for handler, or OnLoad on a reopened form would
        /// attach duplicates.
        /// </summary>
        private void _Cancelar_Suscripcion_Eventos()
        {
            this.mtgPersonalizaciones._F4_AfterClick -= new brinoria.objetos.UserControls.Mantegrid._F4_AfterClick_Handler(MtgPersonalizaciones__F4_AfterClick);
            this.mtgPersonalizaciones._F5_BeforeClick -= new brinoria.objetos.UserControls.Mantegrid._F5_BeforeClick_Handler(MtgPersonalizaciones__F5_BeforeClick);
            this.mtgPersonalizaciones._ColChange -= new brinoria.objetos.UserControls.Mantegrid._ColChange_Handler(MtgPersonalizaciones__ColChange);
            // FormClosing is detached only when a dialog result is set. When it is None the
            // handler stays attached and keeps cancelling the close.
            if (this.DialogResult != DialogResult.None)
            {
                this.FormClosing -= new FormClosingEventHandler(frmPlantillasPersonalizarUnidades_FormClosing);
            }
        }

        /// <summary>
        /// Called from OnLoad, once the grid exists.
        /// </summary>
        private void _Suscripcion_Eventos()
        {
            this.mtgPersonalizaciones._F4_AfterClick += new brinoria.objetos.UserControls.Mantegrid._F4_AfterClick_Handler(MtgPersonalizaciones__F4_AfterClick);
            this.mtgPersonalizaciones._F5_BeforeClick += new brinoria.objetos.UserControls.Mantegrid._F5_BeforeClick_Handler(MtgPersonalizaciones__F5_BeforeClick);
            this.mtgPersonalizaciones._ColChange += new brinoria.objetos.UserControls.Mantegrid._ColChange_Handler(MtgPersonalizaciones__ColChange);
        }

        /// <summary>
        /// Any close that is not started by a button goes through the cancel path, which unhooks
        /// events, clears Aceptar and calls Close again. If the dialog result is still None at that
        /// point, the close is cancelled.
        /// </summary>
        private void frmPlantillasPersonalizarUnidades_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.btDocCancelar1_Click(sender, e);
            if (this.DialogResult == DialogResult.None)
            {
                e.Cancel = true;
            }
        }

        #region Código generado por el Diseńador de Windows Forms

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.UserControls.Mantegrid mtgPersonalizaciones;

        /// <summary>
        /// Disposes the designer container before the base form cleans up.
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
        /// Builds a single-column, three-row layout: a 26-pixel title bar, a grid panel that takes
        /// the remaining height, and a 60-pixel bottom strip. It also wires the three buttons'
        /// Click handlers to the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlantillasPersonalizarUnidades));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.mtgPersonalizaciones = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 439);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(900, 439);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Click += new System.EventHandler(this.btSalir1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(754, 439);
            this.btDocAceptar1.Text = "Aceptar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1008, 492);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1.PanelDos
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1008, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Personalización de unidades de artículos/conceptos por clientes";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1008, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.mtgPersonalizaciones);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(1008, 406);
            this.ewpanel1.TabIndex = 2;
            // 
            // mtgPersonalizaciones
            // 
            this.mtgPersonalizaciones._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgPersonalizaciones._Anadir_Text = "Añadir";
            this.mtgPersonalizaciones._Anadir_Tooltip = "";
            this.mtgPersonalizaciones._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgPersonalizaciones._Borrar_Text = "Borrar";
            this.mtgPersonalizaciones._Borrar_Tooltip = "";
            this.mtgPersonalizaciones._CurrentCel = null;
            this.mtgPersonalizaciones._Insertar_Text = "Insertar";
            this.mtgPersonalizaciones._Insertar_Tooltip = "";
            this.mtgPersonalizaciones._InsertarConIntro = true;
            this.mtgPersonalizaciones._ManteTRel = null;
            this.mtgPersonalizaciones._MostrarBrowMante = true;
            this.mtgPersonalizaciones._PrintTitle = null;
            this.mtgPersonalizaciones._ReadOnly = false;
            this.mtgPersonalizaciones._RecuadroVisible = true;
            this.mtgPersonalizaciones._Tactil = false;
            this.mtgPersonalizaciones._Texto_Borrar_Registro = "";
            this.mtgPersonalizaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgPersonalizaciones.Location = new System.Drawing.Point(5, 3);
            this.mtgPersonalizaciones.Name = "mtgPersonalizaciones";
            this.mtgPersonalizaciones.Size = new System.Drawing.Size(996, 400);
            this.mtgPersonalizaciones.TabIndex = 24;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 435);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(1002, 54);
            this.ewpanel2.TabIndex = 6;
            // 
            // frmPlantillasPersonalizarUnidades
            // 
            this.ClientSize = new System.Drawing.Size(1008, 492);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmPlantillasPersonalizarUnidades";
            this.Text = "Personalizar unidades por clientes";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
