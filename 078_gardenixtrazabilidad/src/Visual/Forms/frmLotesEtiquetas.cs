/*
 * Windows form that prints article labels for one lot of one article. Load wires the print
 * button's before-click event and titles the form from the lot configuration's definition text. On
 * that event, the lot ledger rows for the chosen article and lot are read. Each kept row becomes a
 * label row in the selected format's table schema: barcode, price and either EAN128 data or lot
 * and expiry. The rows are repeated by the copies count and handed to the print button. Changing
 * the tariff can lock the VAT checkbox.
 */
using brinoria.@global;
using brinoria.articulo;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.lote.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Visual.Forms
{
    public class frmLotesEtiquetas : FormSalir
    {
        private Lote _oLote = new Lote();
        private brinoria.articulo.Clases.Etiquetas.Etiqueta _oEtiqueta;
        /// <summary>
        /// Read once, when the form is built: the colour flag decides whether size and colour feed
        /// the price, and the lot configuration supplies the title text and the EAN128 switch.
        /// </summary>
        private Boolean _Color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");

        public frmLotesEtiquetas()
        {
            InitializeComponent();

            this.btImprimir1.Image = Resources.doc_print;

            if (!this.DesignMode)
            {
                _Pantalla = "LOTEIMP";
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
            }
        }

        private void frmLoteTimp_Load(object sender, System.EventArgs e)
        {
            ucEtiquetas._Load();
            this.btImprimir1._Click_Before += btImprimir1__Click_Before;
            this.Text = "Impresión de etiquetas por " + _oLotesConfig._Definicion.ToLower().Trim();
            // Capitalises only the first letter of the definition, so "PARTIDA" gives the label
            // "Partida:".
            this.lblPartida.Text = _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToLower().Trim() + ":";
        }

        /// <summary>
        /// The handler builds and prints the labels itself through _Print, and sets tlOk to false
        /// on every path it takes.
        /// </summary>
        private void btImprimir1__Click_Before(ref Boolean tlOk)
        {
            String lsFiltro;
            DataTable ldtData = new DataTable();
            DataTable ldtClone = new DataTable();
            DataRow ldrNew;

            // Cuenta corriente de lotes
            lsFiltro = " AND lt.articulo = " + DB.SQLString(this.txtArticulo._Codigo) + " AND lt.lote = " + DB.SQLString(this.txtLote.Text);
            // The filter narrows the ledger to the chosen article and lot, with both values passed
            // through DB.SQLString.
            ldtData = _oLote._Cuenta_Corriente_Lotes(lsFiltro);

            //Validar que existan resultados
            if (ldtData == null || ldtData.Rows.Count == 0)
            {
                _MessageBox("No hay resultados para la información seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                // With no rows, both inputs are cleared before the print is cancelled.
                this.txtArticulo._Codigo = string.Empty;
                this.txtLote.Text = string.Empty;
                tlOk = false;
                return;
            }

            //LLenar datatable para impresión de etiquetas
            _oEtiqueta = this.ucEtiquetas._EtiquetaSeleccionada;

            if (_oEtiqueta != null)
                ldtClone = _oEtiqueta._DataTable.Clone();
            else
            {
                _MessageBox("Debe seleccionar un formato de etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                tlOk = false;
                return;
            }

            foreach (DataRow ldrRow in ldtData.Rows)
            {
                string lsTipo = ldrRow["tipo"].ToString();
                // Ledger rows with these movement types produce no label.
                if (lsTipo == "AV" || lsTipo == "AT" || lsTipo == "DV" || lsTipo == "PD" || lsTipo == "CT")
                {
                    // Filtrar para no imprimir etiquetas sobrantes
                    continue;
                }

                ldrNew = ldtClone.NewRow();
                ldrNew["codigo"] = Convert.ToString(ldrRow["Articulo"]);

                //Datos articulo
                Articulo loArticulo = new Articulo(ldrNew["codigo"].ToString().Trim());
                ldrNew["definicion"] = loArticulo._Nombre;
                // tipo marks the barcode kind: 1 for EAN8, 2 for EAN13, 3 otherwise. If the first
                // code is neither shape, tipo stays 3.
                ldrNew["tipo"] = 3;
                if (chkCodigoBarras.Checked == true && loArticulo._Barras._Items.Count > 0)
                {
                    // The code is rebuilt from its first 7 digits and compared with the stored
                    // one, so an 8-character code is used as EAN8 only when the rebuild matches
                    // it.
                    if (loArticulo._Barras._Items[0]._Barras.Trim().Length == 8 && FUNCTIONS._StrToEan8(loArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 7), true) == loArticulo._Barras._Items[0]._Barras.Trim())
                    {
                        ldrNew["ean8"] = FUNCTIONS._StrToEan8(loArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 7));
                        ldrNew["ean13"] = "";
                        ldrNew["tipo"] = 1;
                    }
                    else if (loArticulo._Barras._Items[0]._Barras.Trim().Length == 13 && FUNCTIONS._StrToEan13(loArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 12), true) == loArticulo._Barras._Items[0]._Barras.Trim())
                    {
                        ldrNew["ean13"] = FUNCTIONS._StrToEan13(loArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 12));
                        ldrNew["ean8"] = "";
                        ldrNew["tipo"] = 2;
                    }
                }
                else
                {
                    ldrNew["ean8"] = "";
                    ldrNew["ean13"] = "";
                }

                // Tarifa
                if (!String.IsNullOrWhiteSpace(this.txtTarifa._Codigo) && chkImpPrecio.Checked)
                {
                    // In colour mode the row's size and colour are set on the article before
                    // _Precio is called. A DBNull cell passes the null check, and Convert.ToString
                    // turns it into an empty string.
                    if (_Color)
                    {
                        if (ldrRow["Talla"] != null)
                        {
                            loArticulo._Talla = Convert.ToString(ldrRow["Talla"]);
                        }
                        if (ldrRow["Color"] != null)
                        {
                            loArticulo._Color = Convert.ToString(ldrRow["Color"]);
                        }
                    }
                    ldrNew["Precio"] = loArticulo._Precio(DateTime.Now, this.txtTarifa._Codigo, chkIvaIncluido.Checked);
                    // The price column is overwritten with the same price as text formatted by the
                    // sale price mask; without a rate or with the checkbox off it is 0.
                    ldrNew["Precio"] = Convert.ToDecimal(ldrNew["Precio"]).ToString(EW_GLOBAL._GetMascaraNet(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
                }
                else
                {
                    // DataRow column lookup ignores case here, so "precio" writes the same column
                    // as "Precio" above.
                    ldrNew["precio"] = 0;
                }

                // Comprobar si se modifican las etiquetas con el EAN128
                if (_oLotesConfig._Ean128 && loArticulo._EAN128._Items.Count > 0)
                {
                    // With EAN128 on and the article having EAN128 items, tipo is forced to 3, and
                    // _EAN128_Rellenar_Etiquetas fills the row from the ledger row in place of lot
                    // and expiry.
                    ldrNew["tipo"] = 3;
                    _oLote._EAN128_Rellenar_Etiquetas(ref ldrNew, ldrRow);
                }
                else //Lote+Caducidad
                {
                    ldrNew["lote"] = ldrRow["Lote"];
                    // Expiry is copied only when present; otherwise the column keeps its default.
                    if (ldrRow["Caducidad"] != System.DBNull.Value)
                        ldrNew["caducidad"] = ldrRow["Caducidad"];
                }

                ldtClone.Rows.Add(ldrNew);
                // Copies example: with 3 in the counter, the row is added once and the loop adds 2
                // clones, giving 3 labels per ledger row.
                if (this.ewnumetiquetas.Value > 1)
                {
                    for (int i = 1; i < this.ewnumetiquetas.Value; i++)
                    {
                        DataRow loReg = ldtClone.NewRow();
                        // A new row gets a copy of the values, because a DataRow already in the
                        // table cannot be added again.
                        loReg.ItemArray = ldrNew.ItemArray.Clone() as object[]; // Clonar solo los datos, no version del registro!!
                        ldtClone.Rows.Add(loReg);
                    }
                }
            }

            btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Etiqueta;
            // The report file name comes from the selected format's name, and the printer from
            // that format.
            btImprimir1._Report = _oEtiqueta._Nombre + ".report";
            btImprimir1._Printer = _oEtiqueta._Impresora;
            btImprimir1._TipoEtiqueta = "articulo";
            btImprimir1._Filtros.Clear();
            btImprimir1._Title = "articulo";
            btImprimir1._DataTable = ldtClone;
            btImprimir1._Print();
            tlOk = false;
        }

        private void txtTarifa__Codigo_Cambiado()
        {
            // The tariff is loaded fresh on each code change, to read whether its prices already
            // include VAT.
            Tarifa loTarifa = new Tarifa();
            loTarifa._Codigo = this.txtTarifa._Codigo;
            loTarifa._Load();

            // A tariff with VAT included disables the checkbox and forces it checked, so _Precio
            // is always asked for VAT-inclusive prices there.
            this.chkIvaIncluido.Enabled = !loTarifa._IVA_Inc;
            if (!this.chkIvaIncluido.Enabled) this.chkIvaIncluido.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private IContainer components;

        private brinoria.objetos.ewcheckbox chkImpPrecio;
        private brinoria.objetos.ewcheckbox chkCodigoBarras;
        private brinoria.objetos.ewlabel lblTarifa;
        private brinoria.objetos.ewcheckbox chkIvaIncluido;
        /// <summary>
        /// Its code-changed event is wired in InitializeComponent to txtTarifa__Codigo_Cambiado.
        /// </summary>
        private brinoria.txtbox.UserControls.txtTarifa txtTarifa;
        /// <summary>
        /// The format picker; the print handler reads _EtiquetaSeleccionada from it, and
        /// frmLoteTimp_Load calls its _Load.
        /// </summary>
        private brinoria.articulo.UserControls.Etiquetas ucEtiquetas;
        private brinoria.objetos.ewlabel lblPartida;
        private brinoria.objetos.ewlabel lblArticulo;
        private brinoria.objetos.ewtextbox txtLote;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private btImprimir btImprimir1;
        private brinoria.objetos.ewlabel ewlabel4;
        /// <summary>
        /// Copies per ledger row, limited to 1 to 9000 and starting at 1.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewnumetiquetas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFormatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;

        #endregion Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager ldi_Resources = new ComponentResourceManager(typeof(frmLotesEtiquetas));
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.lblPartida = new brinoria.objetos.ewlabel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.txtLote = new brinoria.objetos.ewtextbox();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewnumetiquetas = new brinoria.objetos.ewnumericupdown();
            this.chkImpPrecio = new brinoria.objetos.ewcheckbox();
            this.chkCodigoBarras = new brinoria.objetos.ewcheckbox();
            this.lblTarifa = new brinoria.objetos.ewlabel();
            this.chkIvaIncluido = new brinoria.objetos.ewcheckbox();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
            this.ewPanelTituloFormatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ucEtiquetas = new brinoria.articulo.UserControls.Etiquetas();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumetiquetas)).BeginInit();
            this.ewPanelTituloFormatos._Panel.SuspendLayout();
            this.ewPanelTituloFormatos.SuspendLayout();
            this.ewPanelTituloOpciones._Panel.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(ldi_Resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(387, 282);
            this.btSalir1.TabIndex = 4;
            // 
            // btImprimir1
            // 
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(ldi_Resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._Report = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Etiqueta;
            this.btImprimir1._Title = "Etiquetas de artículos";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(ldi_Resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(282, 282);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(100, 44);
            this.btImprimir1.TabIndex = 3;
            this.btImprimir1.Text = "Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // lblPartida
            // 
            this.lblPartida.AutoSize = true;
            this.lblPartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPartida.Location = new System.Drawing.Point(15, 49);
            this.lblPartida.Name = "lblPartida";
            this.lblPartida.Size = new System.Drawing.Size(52, 17);
            this.lblPartida.TabIndex = 2;
            this.lblPartida.Text = "Partida:";
            // 
            // lblArticulo
            // 
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(15, 18);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(55, 17);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo:";
            // 
            // txtLote
            // 
            this.txtLote._CanChangeStyle = false;
            this.txtLote._NoMostrarTecladoTactil = false;
            this.txtLote._PasswordChar = '\0';
            this.txtLote._SoloNumeros = false;
            this.txtLote._Tactil_Teclat_Numeric = false;
            this.txtLote.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLote.Location = new System.Drawing.Point(99, 46);
            this.txtLote.Name = "txtLote";
            this.txtLote.Size = new System.Drawing.Size(152, 24);
            this.txtLote.TabIndex = 3;
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Clave = "CODIGO";
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._Database = "GESTION";
            this.txtArticulo._Expandir = false;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._Imagen = "IMAGEN";
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(ldi_Resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._Mante = "ARTICULO";
            this.txtArticulo._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Nombre = "NOMBRE";
            this.txtArticulo._Tabla = "ARTICULO";
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(99, 15);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(377, 25);
            this.txtArticulo.TabIndex = 1;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(298, 34);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(84, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Nº Etiquetas:";
            // 
            // ewnumetiquetas
            // 
            this.ewnumetiquetas._ReadOnly = false;
            this.ewnumetiquetas._SelectOnEntry = false;
            this.ewnumetiquetas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumetiquetas.Location = new System.Drawing.Point(389, 31);
            this.ewnumetiquetas.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.ewnumetiquetas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnumetiquetas.Name = "ewnumetiquetas";
            this.ewnumetiquetas.Size = new System.Drawing.Size(64, 24);
            this.ewnumetiquetas.TabIndex = 3;
            this.ewnumetiquetas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumetiquetas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkImpPrecio
            // 
            this.chkImpPrecio._GuardarEnSettings = false;
            this.chkImpPrecio._OpcionConfiguracion = "";
            this.chkImpPrecio.AutoSize = true;
            this.chkImpPrecio.Checked = true;
            this.chkImpPrecio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImpPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkImpPrecio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkImpPrecio.Location = new System.Drawing.Point(329, 67);
            this.chkImpPrecio.Name = "chkImpPrecio";
            this.chkImpPrecio.Size = new System.Drawing.Size(123, 21);
            this.chkImpPrecio.TabIndex = 6;
            this.chkImpPrecio.Text = "Imprimir precios";
            this.chkImpPrecio.UseVisualStyleBackColor = true;
            // 
            // chkCodigoBarras
            // 
            this.chkCodigoBarras._GuardarEnSettings = false;
            this.chkCodigoBarras._OpcionConfiguracion = "";
            this.chkCodigoBarras.AutoSize = true;
            this.chkCodigoBarras.Checked = true;
            this.chkCodigoBarras.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCodigoBarras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkCodigoBarras.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkCodigoBarras.Location = new System.Drawing.Point(128, 67);
            this.chkCodigoBarras.Name = "chkCodigoBarras";
            this.chkCodigoBarras.Size = new System.Drawing.Size(182, 21);
            this.chkCodigoBarras.TabIndex = 5;
            this.chkCodigoBarras.Text = "Imprimir código de barras";
            this.chkCodigoBarras.UseVisualStyleBackColor = true;
            // 
            // lblTarifa
            // 
            this.lblTarifa.AutoSize = true;
            this.lblTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTarifa.Location = new System.Drawing.Point(17, 34);
            this.lblTarifa.Name = "lblTarifa";
            this.lblTarifa.Size = new System.Drawing.Size(44, 17);
            this.lblTarifa.TabIndex = 0;
            this.lblTarifa.Text = "Tarifa:";
            // 
            // chkIvaIncluido
            // 
            this.chkIvaIncluido._GuardarEnSettings = false;
            this.chkIvaIncluido._OpcionConfiguracion = "";
            this.chkIvaIncluido.AutoSize = true;
            this.chkIvaIncluido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkIvaIncluido.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkIvaIncluido.Location = new System.Drawing.Point(21, 67);
            this.chkIvaIncluido.Name = "chkIvaIncluido";
            this.chkIvaIncluido.Size = new System.Drawing.Size(88, 21);
            this.chkIvaIncluido.TabIndex = 4;
            this.chkIvaIncluido.Text = "Añadir IVA";
            this.chkIvaIncluido.UseVisualStyleBackColor = true;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 197;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._Browser_Campo_Predet = "NOMBRE";
            this.txtTarifa._Browser_Campos = "CODIGO,NOMBRE";
            this.txtTarifa._Browser_Clave = "CODIGO";
            this.txtTarifa._Browser_Database = "GESTION";
            this.txtTarifa._Browser_Tabla = "TARIFAS";
            this.txtTarifa._Browser_Titulo = "Listado de tarifas";
            this.txtTarifa._Browser_Titulos_Campos = "Código,Nombre";
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Clave = "CODIGO";
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._Database = "GESTION";
            this.txtTarifa._Documento = null;
            this.txtTarifa._Expandir = false;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(ldi_Resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._Mante = "TARIFAS1";
            this.txtTarifa._Mensaje_No_Existe = "El código de la tarifa no existe";
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._Nombre = "NOMBRE";
            this.txtTarifa._Relleno = '0';
            this.txtTarifa._Tabla = "TARIFAS";
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa._Valor_Vacio = true;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(90, 30);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(203, 25);
            this.txtTarifa.TabIndex = 1;
            this.txtTarifa._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtTarifa__Codigo_Cambiado);
            // 
            // ewPanelTituloFormatos
            // 
            this.ewPanelTituloFormatos._Panel.AllowDrop = true;
            this.ewPanelTituloFormatos._Panel.Controls.Add(this.ucEtiquetas);
            this.ewPanelTituloFormatos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFormatos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloFormatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFormatos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFormatos._Panel.Name = "_Panel";
            this.ewPanelTituloFormatos._Panel.Size = new System.Drawing.Size(467, 95);
            this.ewPanelTituloFormatos._Panel.TabIndex = 1;
            this.ewPanelTituloFormatos._Titulo = "Formatos";
            this.ewPanelTituloFormatos.AllowDrop = true;
            this.ewPanelTituloFormatos.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloFormatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFormatos.Location = new System.Drawing.Point(9, 179);
            this.ewPanelTituloFormatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFormatos.Name = "ewPanelTituloFormatos";
            this.ewPanelTituloFormatos.Size = new System.Drawing.Size(467, 95);
            this.ewPanelTituloFormatos.TabIndex = 5;
            // 
            // ucEtiquetas
            // 
            this.ucEtiquetas._AutoLoadFirst = false;
            this.ucEtiquetas._MostrarImpresora = true;
            this.ucEtiquetas._ShowPrintButton = false;
            this.ucEtiquetas._TipoEtiqueta = "articulo";
            this.ucEtiquetas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucEtiquetas.Location = new System.Drawing.Point(18, 27);
            this.ucEtiquetas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ucEtiquetas.Name = "ucEtiquetas";
            this.ucEtiquetas.Size = new System.Drawing.Size(435, 60);
            this.ucEtiquetas.TabIndex = 0;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.lblTarifa);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewnumetiquetas);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.txtTarifa);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.chkImpPrecio);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.chkIvaIncluido);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.chkCodigoBarras);
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(467, 94);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.Color.Transparent;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(9, 78);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(467, 94);
            this.ewPanelTituloOpciones.TabIndex = 6;
            // 
            // frmLotesEtiquetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 334);
            this.Controls.Add(this.lblPartida);
            this.Controls.Add(this.lblArticulo);
            this.Controls.Add(this.txtLote);
            this.Controls.Add(this.ewPanelTituloOpciones);
            this.Controls.Add(this.txtArticulo);
            this.Controls.Add(this.ewPanelTituloFormatos);
            this.Controls.Add(this.btImprimir1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLotesEtiquetas";
            this.Text = "Impresión de etiquetas por partidas";
            this.Load += new System.EventHandler(this.frmLoteTimp_Load);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFormatos, 0);
            this.Controls.SetChildIndex(this.txtArticulo, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
            this.Controls.SetChildIndex(this.txtLote, 0);
            this.Controls.SetChildIndex(this.lblArticulo, 0);
            this.Controls.SetChildIndex(this.lblPartida, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumetiquetas)).EndInit();
            this.ewPanelTituloFormatos._Panel.ResumeLayout(false);
            this.ewPanelTituloFormatos.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
