/*
 * A dialog that turns the lot rows handed in by its caller into stock regularization documents
 * when the user accepts. The constructor stores the rows, and OnCreateControl wires the accept
 * button through ConfigureForm. On click the handler checks the chosen date's year, then sorts the
 * rows so each warehouse's rows sit together. It opens one document per warehouse, adds one line
 * per article, size and colour with its lots attached, and saves at each warehouse change and at
 * the end. A progress form is shown for the run and closed after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul.Forms;
using velnetor;
using brinoria.lote.Clases;
using brinoria.articulo;
using brinoria.db;
using brinoria.@global;
using brinoria.txtbox.UserControls;

namespace gardenix.trazabilidad.Visual.Forms
{
    /// <summary>
    /// Form built on FormDialog; its buttons btDocAceptar1, btDocCancelar1 and btSalir1 come from
    /// the base class and are only restyled in InitializeComponent.
    /// </summary>
    public class frmRegularizacion : FormDialog
    {
        private frmProgreso _oFrmProgreso;
        /// <summary>
        /// The click handler reads the columns almacen, articulo, talla, color, unidades, peso,
        /// lote and caducidad from each of these rows.
        /// </summary>
        private DataRow[] drArticulos;

        /// <summary>
        /// Held as text, so the year check compares strings rather than numbers.
        /// </summary>
        private string lcAny = EW_GLOBAL._GetVariable("wc_any").ToString();
        private string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cTitulo = "Regularización de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_DefLote")).Trim();

        /// <summary>
        /// When true, each new document gets the company's default operator code.
        /// </summary>
        private bool _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));

        public frmRegularizacion()
        {
            InitializeComponent();
        }

        public frmRegularizacion(DataRow[] trRowList)
        {
            InitializeComponent();

            // The guard keeps the row assignment and menu flags out of the designer.
            if (!DesignMode)
            {
                this.drArticulos = trRowList;

                this._MostrarGestionAccesos = false;
                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;
            }
        }

        private void ConfigureForm()
        {
            // With no AcceptButton, pressing Enter does not trigger a default button on this form.
            this.AcceptButton = null;
            SubscripcionEventos();
        }

        private void SubscripcionEventos()
        {
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Example: if lcAny holds the active year and the picker shows a date in any other
            // year, the texts differ. The user gets a message, the date resets to today, and
            // clearing DialogResult keeps the dialog open.
            if (this.lcAny != this.ewdateFecha.Value.Year.ToString())
            {
                FUNCTIONS._MessageBox("La fecha de regularización no pertenece al ejercicio activo.", "Regularizar a 0",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                this.ewdateFecha.Value = DateTime.Now;
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The concatenated key groups all rows of a warehouse together, which the
            // warehouse-change test below depends on. CopyToDataTable throws when the sequence is
            // empty, so the caller must pass at least one row.
            DataTable dtArticulos = this.drArticulos.OrderBy(dr => dr["almacen"].ToString() + dr["articulo"].ToString() + dr["talla"].ToString() + dr["color"].ToString()).CopyToDataTable();
            // The added column starts as DBNull and is set to true once a row has been folded into
            // a document line.
            dtArticulos.Columns.Add("regularizado", typeof(bool));

            string cAlmacen = string.Empty;

            progressBarInicializar("Proceso de regularización de lotes a 0", dtArticulos.Rows.Count);

            var loStockAlbRegulari = new StockAlbRegulari();

            foreach (DataRow drArticulo in dtArticulos.Rows)
            {
                // Rows already consumed by an earlier row's article group are skipped, so each
                // article, size and colour produces one line.
                if (drArticulo["regularizado"] == DBNull.Value || !Convert.ToBoolean(drArticulo["regularizado"]))
                {
                    // A new warehouse first flushes the previous document, saving and unlocking it
                    // only if it has lines. It then starts a fresh document that reuses the same
                    // object through _New.
                    if (string.IsNullOrEmpty(cAlmacen) || cAlmacen != drArticulo["almacen"].ToString())
                    {
                        if (loStockAlbRegulari._Lineas.Count > 0)
                        {
                            loStockAlbRegulari._Save();
                            loStockAlbRegulari._Bloquear_Documento(false);
                        }

                        cAlmacen = drArticulo["almacen"].ToString();

                        loStockAlbRegulari._New();

                        loStockAlbRegulari._Empresa = this.lcEmpresa;
                        loStockAlbRegulari._Fecha = this.ewdateFecha.Value.Date;
                        loStockAlbRegulari._Almacen = drArticulo["almacen"].ToString();
                        // The new number is left-padded with spaces to a width of ten.
                        loStockAlbRegulari._Numero = loStockAlbRegulari._Obten_Nuevo_Numero().PadLeft(10);
                        loStockAlbRegulari._TipoRegularizacion = this.txtTipoRegulari._Codigo;

                        if (this._lOperario)
                        {
                            loStockAlbRegulari._Operario = EW_GLOBAL._Empresa._CodigoOperarioDefecto;
                        }
                    }

                    // The filter matches every row with the same warehouse, article, size and
                    // colour, the current row included, and all of them are marked as regularized.
                    DataRow[] drArticulos = dtArticulos.Select("almacen = " + DB.SQLString(drArticulo["almacen"].ToString())
                        + " and articulo = " + DB.SQLString(drArticulo["articulo"].ToString())
                        + " and talla = " + DB.SQLString(drArticulo["talla"].ToString())
                        + " and color = " + DB.SQLString(drArticulo["color"].ToString()));

                    // Example: lots A with 5 units and 2.0 weight and B with 3 units and 1.5
                    // weight give one line of 8 units and 3.5 weight, carrying two lot entries.
                    decimal nUnidades = 0.0m;
                    decimal nPeso = 0.0m;
                    var tLotes = new List<Tuple<string, decimal, decimal, DateTime?>>();

                    foreach (DataRow drRow in drArticulos)
                    {
                        nUnidades += Convert.ToDecimal(drRow["unidades"]);
                        nPeso += Convert.ToDecimal(drRow["peso"]);
                        drRow["regularizado"] = true;

                        tLotes.Add(new Tuple<string, decimal, decimal, DateTime?>(drRow["lote"].ToString(),
                            Convert.ToDecimal(drRow["unidades"]),
                            Convert.ToDecimal(drRow["peso"]),
                            drRow["caducidad"] == DBNull.Value ? null : Convert.ToDateTime(drRow["caducidad"])));
                    }

                    // The line is created against the current document and only joins its line
                    // list through _AddLinea below.
                    var loStockAlbRegulariArticulo = new StockAlbRegulari.ArticuloStockAlbRegulari(loStockAlbRegulari);

                    loStockAlbRegulariArticulo._Add(drArticulo["articulo"].ToString(), nUnidades, drArticulo["talla"].ToString(), drArticulo["color"].ToString(), 0.0m, nPeso);

                    // The article is loaded only to copy its name onto the line.
                    var loArticulo = new Articulo(drArticulo["articulo"].ToString(), "", "");
                    loArticulo._Load();
                    loStockAlbRegulariArticulo._NombreArticulo = loArticulo._Nombre;

                    List<LoteAlbRegulari> loLotes = new List<LoteAlbRegulari>();

                    foreach (Tuple<string, decimal, decimal, DateTime?> drLote in tLotes)
                    {
                        LoteAlbRegulari loLote = new LoteAlbRegulari();
                        loLote._Empresa = loStockAlbRegulari._Empresa;
                        // If the document has no date, the lot falls back to today.
                        loLote._Fecha = loStockAlbRegulari._Fecha ?? DateTime.Today;
                        loLote._Almacen = loStockAlbRegulari._Almacen;
                        loLote._Numero = loStockAlbRegulari._Numero;
                        loLote._Articulo = drArticulo["articulo"].ToString();
                        loLote._Codigo = drLote.Item1;
                        loLote._Caducidad = drLote.Item4;
                        loLote._Unidades = drLote.Item2;
                        loLote._Peso = drLote.Item3;
                        loLote._Talla = drArticulo["talla"].ToString();
                        loLote._Color = drArticulo["color"].ToString();
                        loLotes.Add(loLote);
                    }

                    if (loLotes.Count > 0)
                    {
                        loStockAlbRegulariArticulo._Lotes = loLotes;
                    }

                    loStockAlbRegulari._AddLinea(loStockAlbRegulariArticulo);
                    // The document is locked after each added line and unlocked only after it is
                    // saved.
                    loStockAlbRegulari._Bloquear_Documento(true);
                }
            }

            // The last warehouse's document is never followed by a change of warehouse, so it is
            // saved here.
            if (loStockAlbRegulari._Lineas.Count > 0)
            {
                loStockAlbRegulari._Save();
                loStockAlbRegulari._Bloquear_Documento(false);
            }

            progressBarCerrar();
        }

        /// <summary>
        /// Creates a new progress form each call, widens both the bar and the form by 100 pixels,
        /// and shows it only if it is not already visible.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            //crear instancia del formulario de progreso de carga y muestralo
            this._oFrmProgreso = new frmProgreso();
            this._oFrmProgreso._ValorMaximo = tnValorMaximo;
            this._oFrmProgreso._CaptionProgreso = tcCaption;
            this._oFrmProgreso._ewprogressbar.Width = this._oFrmProgreso._ewprogressbar.Width + 100;
            this._oFrmProgreso.Width = this._oFrmProgreso.Width + 100;
            if (!this._oFrmProgreso.Visible)
            {
                this._oFrmProgreso.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this._oFrmProgreso._Show();
                this._oFrmProgreso.BringToFront();
            }
        }

        /// <summary>
        /// Does nothing if no progress form was created. Otherwise it forces the bar to its
        /// maximum, repaints it, and waits half a second so the full bar is seen before the form
        /// closes.
        /// </summary>
        private void progressBarCerrar()
        {
            if (this._oFrmProgreso != null)
            {
                var loPregressBar = this._oFrmProgreso._ewprogressbar;
                if (loPregressBar.Value != loPregressBar.Maximum)
                {
                    loPregressBar.Value = loPregressBar.Maximum;
                }

                loPregressBar.Refresh();
                System.Threading.Thread.Sleep(500);
                this._oFrmProgreso.Close();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The title built from the lot term replaces the designer's "Regularización" once the
            // form is on screen.
            this.Text = this._cTitulo;
        }

        protected override void OnCreateControl()
        {
            // Handlers are wired here rather than in the constructor, before the base creation
            // logic runs.
            ConfigureForm();
            base.OnCreateControl();
        }

        /// <summary>
        /// Releases the designer's component container before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegularizacion));
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.lblTarifa = new brinoria.objetos.ewlabel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtTipoRegulari = new brinoria.txtbox.UserControls.txtTipoRegulari();
            this.ewdateFecha = new brinoria.objetos.ewdatetime();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloOpciones._Panel.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(349, 195);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(387, 197);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 4;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(224, 195);
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(3, 38);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(461, 47);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Al aceptar esta pantalla los registros de lotes seleccionados se quedarán con sto" +
    "ck 0 mediante albarán de regularización.";
            // 
            // lblTarifa
            // 
            this.lblTarifa._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.lblTarifa.AutoSize = true;
            this.lblTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTarifa.Location = new System.Drawing.Point(40, 125);
            this.lblTarifa.Name = "lblTarifa";
            this.lblTarifa.Size = new System.Drawing.Size(44, 17);
            this.lblTarifa.TabIndex = 0;
            this.lblTarifa.Text = "Fecha:";
            // 
            // ewPanelTituloOpciones._Panel
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.txtTipoRegulari);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewdateFecha);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.lblTarifa);
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(467, 186);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Regularizar a 0";
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(3, 4);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(467, 186);
            this.ewPanelTituloOpciones.TabIndex = 6;
            // 
            // txtTipoRegulari
            // 
            this.txtTipoRegulari._Alto_Despleg_Combo = 106;
            this.txtTipoRegulari._Ancho_Despleg_Combo = 197;
            this.txtTipoRegulari._AnchoCombo = 0;
            this.txtTipoRegulari._Autoload_Mante_FirstValue = false;
            this.txtTipoRegulari._Browser_Campo_Predet = "nombre";
            this.txtTipoRegulari._Browser_Campos = "codigo, nombre";
            this.txtTipoRegulari._Browser_Clave = "CODIGO";
            this.txtTipoRegulari._Browser_Database = "comunes";
            this.txtTipoRegulari._Browser_Tabla = "tipo_reg";
            this.txtTipoRegulari._Browser_Titulo = "Listado de tipos de regularización";
            this.txtTipoRegulari._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtTipoRegulari._CaracterAncho = ' ';
            this.txtTipoRegulari._Clave = "codigo ";
            this.txtTipoRegulari._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoRegulari._ColumnasMultiLine")));
            this.txtTipoRegulari._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoRegulari._CrearManteSiCodigoNoExiste = true;
            this.txtTipoRegulari._Database = "comunes";
            this.txtTipoRegulari._DescripcionError = "";
            this.txtTipoRegulari._DescripcionOpcional = null;
            this.txtTipoRegulari._EditMode = false;
            this.txtTipoRegulari._EsOpcionalConfigUser = false;
            this.txtTipoRegulari._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRegulari._Len = ((short)(2));
            this.txtTipoRegulari._ListaTodosCodigos = ((System.Collections.Generic.List<System.String>)(resources.GetObject("txtTipoRegulari._ListaTodosCodigos")));
            this.txtTipoRegulari._Mante = "tipo_reg";
            this.txtTipoRegulari._Mensaje_No_Existe = "El código del tipos de regularización no existe";
            this.txtTipoRegulari._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoRegulari._Mostrar_Mensaje = true;
            this.txtTipoRegulari._Nombre = "nombre";
            this.txtTipoRegulari._PermitirConfigUser = true;
            this.txtTipoRegulari._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoRegulari._Relleno = '0';
            this.txtTipoRegulari._Tabla = "tipo_reg";
            this.txtTipoRegulari._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoRegulari._UsuarioPermiteConfigUser = false;
            this.txtTipoRegulari.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRegulari.Location = new System.Drawing.Point(101, 160);
            this.txtTipoRegulari.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoRegulari.Name = "txtTipoRegulari";
            this.txtTipoRegulari.Size = new System.Drawing.Size(306, 25);
            this.txtTipoRegulari.TabIndex = 8;
            // 
            // ewdateFecha
            // 
            this.ewdateFecha._ErrorValidation = false;
            this.ewdateFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFecha.Location = new System.Drawing.Point(102, 122);
            this.ewdateFecha.Name = "ewdateFecha";
            this.ewdateFecha.Size = new System.Drawing.Size(108, 24);
            this.ewdateFecha.TabIndex = 7;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(40, 162);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(37, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Tipo:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 92);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(348, 23);
            this.ewlabel1.TabIndex = 5;
            this.ewlabel1.Text = "Datos necesarios para la crear albarán de regularización:";
            // 
            // frmRegularizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 249);
            this.Controls.Add(this.ewPanelTituloOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmRegularizacion";
            this.Text = "Regularización";
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloOpciones._Panel.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Código generado por el Diseñador de Windows Form

        private brinoria.objetos.ewlabel lblTarifa;
        private brinoria.objetos.ewlabel ewlabel4;
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        /// <summary>
        /// Supplies the document date and the year checked against lcAny.
        /// </summary>
        private brinoria.objetos.ewdatetime ewdateFecha;
        /// <summary>
        /// Its _Codigo becomes the regularization type of every document created in the run.
        /// </summary>
        private brinoria.txtbox.UserControls.txtTipoRegulari txtTipoRegulari;
    }
}
