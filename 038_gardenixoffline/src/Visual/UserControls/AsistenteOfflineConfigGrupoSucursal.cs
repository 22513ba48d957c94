/*
 * Lets the user pick one branch (sucursal) for offline configuration and shows its document series
 * and warehouses. LoadIni reads the tables from an XML file through _negocioOffline, saves them
 * and sets up the two grids. _Binding fills the combo from the SUCURSALES table. Each change of
 * the selected value rebuilds three shared lists on EstadoComunicaBizRule.Instance, with the cash
 * registers filled but shown in no grid on this page. lstDatatable is empty until LoadIni runs, so
 * the combo only gets entries if LoadIni is called before _Binding.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.Negocio.Clases;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.UserControls;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineConfigGrupoSucursal : AsistenteOfflineBasePage
    {
        // ewlabel
        ewlabel ewLabelTitulo;
        ewlabel ewLabelConf;

        ewlabel lblSerieFact;
        ewlabel ewlabel2;
        ewlabel ewlabel3;

        // ewcombobox
        ewcombobox cboSucursales;

        // mantegrid
        Mantegrid mantegrid_series;
        Mantegrid mantegrid_almacenes;
        ewPanelTitulo ewPanelTitulo1;

        /// <summary>
        /// Tables produced by ConvertirFicheroXML. Code below reads some of them by name and others
        /// by position, so the order of that list matters.
        /// </summary>
        List<System.Data.DataTable> lstDatatable = new List<DataTable>();

        #region Constructor
        /// <summary>
        ///     Constructor
        /// </summary>
        public AsistenteOfflineConfigGrupoSucursal()
        {
            // InitializeComponent must run first, because it creates cboSucursales; subscribing
            // before it would dereference a null field.
            InitializeComponent();
            this.ConstructorPrivado();
        }

        /// <summary>
        ///     Constructor privado
        /// </summary>
        private void ConstructorPrivado()
        {
            this.cboSucursales.SelectedValueChanged += new EventHandler(this.cboSucursales_SelectedValueChanged);
        }
        #endregion

        #region Static

        #endregion

        #region Privado
        /// <summary>
        /// Builds a code-to-label dictionary from the first table named SUCURSALES and binds it to
        /// the combo. Codes must be unique after trimming, because Dictionary.Add throws on a
        /// duplicate key.
        /// </summary>
        public override void _Binding()
        {
            var lstSucursale = new Dictionary<string, string>();
            foreach (var tmp in lstDatatable)
                if (tmp.TableName == "SUCURSALES")
                {
                    // A blank entry is added only when there are two or more branches. With a
                    // single branch the combo offers just that branch, which data binding normally
                    // selects at once.
                    if (tmp.Rows.Count > 1)
                    {
                        lstSucursale.Add("", "");
                    }
                    for (int i = 0; i < tmp.Rows.Count; i++)
                    {
                        // Key is the trimmed first column and the label is "code - name". For
                        // example, row ("01 ", "Centro") becomes key "01" with the label "01 -
                        // Centro".
                        lstSucursale.Add(tmp.Rows[i][0].ToString().Trim(), tmp.Rows[i][0].ToString().Trim() + " - " +
                                                                           tmp.Rows[i][1].ToString().Trim());
                    }
                    // Only the first SUCURSALES table is used; any later table with that name is
                    // ignored.
                    break;
                }

            this.cboSucursales.DisplayMember = "Value";
            this.cboSucursales.ValueMember = "Key";
            this.cboSucursales.SelectedIndex = -1;
            // Setting DataSource usually selects the first item and raises SelectedValueChanged.
            // When the blank entry is present, that gives CodigoSucursal "" and the series and
            // warehouse lists stay empty.
            this.cboSucursales.DataSource = new BindingSource(lstSucursale, null);

            // Hands the combo, _negocioOffline and the two property names to the base page's
            // BindearControlPropiedad helper.
            this.BindearControlPropiedad(this.cboSucursales, this._negocioOffline, "SelectedValue", "CodigoSucursal");
        }

        /// <summary>
        /// Loads the XML tables, passes them to Save_TablasSucursales and then configures the
        /// grids. It does not fill the combo, which still needs _Binding.
        /// </summary>
        public void LoadIni()
        {
            //Carga ini
            this.lstDatatable = _negocioOffline.ConvertirFicheroXML();

            //Guarda Sucursales
            _negocioOffline.Save_TablasSucursales(this.lstDatatable);

            this.ConfigurarGrid();
        }

        /// <summary>
        /// Defines the columns of both grids by hand and binds each grid to a shared list on
        /// EstadoComunicaBizRule.Instance.
        /// </summary>
        private void ConfigurarGrid()
        {
            // Clearing first lets this method run again without duplicating columns. With
            // AutoGenerateColumns off, only the columns added here appear.
            this.mantegrid_series._Grid.Columns.Clear();
            this.mantegrid_series._Grid.AutoGenerateColumns = false;
            Mantegrid.ewDataGridViewTextBoxColumn grid_codigoSerie = new Mantegrid.ewDataGridViewTextBoxColumn();
            // DataPropertyName must match a property of SucurletDto, so these columns show LETRA
            // and _NOMBRE.
            grid_codigoSerie.DataPropertyName = "LETRA";
            grid_codigoSerie.Name = "Codigo";
            grid_codigoSerie.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid_codigoSerie.HeaderText = "Código";
            grid_codigoSerie.ValueType = typeof (string);
            grid_codigoSerie.Visible = true;
            grid_codigoSerie._NoParar = false;
            grid_codigoSerie.MaxInputLength = 4;
            grid_codigoSerie.ReadOnly = false;
            grid_codigoSerie.Width = 70;
            grid_codigoSerie.ToolTipText = "Código de la serie";
            this.mantegrid_series._Grid.Columns.Add(grid_codigoSerie);

            Mantegrid.ewDataGridViewTextBoxColumn grid_descripcionSerie = new Mantegrid.ewDataGridViewTextBoxColumn();
            grid_descripcionSerie.DataPropertyName = "_NOMBRE";
            grid_descripcionSerie.Name = "Descripcion";
            grid_descripcionSerie.HeaderText = "Descripción";
            grid_descripcionSerie.ValueType = typeof (string);
            grid_descripcionSerie.Visible = true;
            grid_descripcionSerie._NoParar = false;
            grid_descripcionSerie.ReadOnly = false;
            grid_descripcionSerie.MaxInputLength = 50;
            grid_descripcionSerie.Width = 100;
            grid_descripcionSerie.ToolTipText = "Descipción de la serie";
            grid_descripcionSerie.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.mantegrid_series._Grid.Columns.Add(grid_descripcionSerie);

            this.mantegrid_series._Grid.DataSource = EstadoComunicaBizRule.Instance._sourceSeries;
            // A read-only grid makes every cell read-only, even though each column sets ReadOnly
            // to false.
            this.mantegrid_series._Grid.ReadOnly = true;


            this.mantegrid_almacenes._Grid.Columns.Clear();
            this.mantegrid_almacenes._Grid.AutoGenerateColumns = false;
            Mantegrid.ewDataGridViewTextBoxColumn grid_codigoAlmacen = new Mantegrid.ewDataGridViewTextBoxColumn();
            // Matches SucuralmDto.ALMACEN; the description column below reads _NOMBRE.
            grid_codigoAlmacen.DataPropertyName = "ALMACEN";
            grid_codigoAlmacen.Name = "Codigo";
            grid_codigoAlmacen.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid_codigoAlmacen.HeaderText = "Código";
            grid_codigoAlmacen.ValueType = typeof (string);
            grid_codigoAlmacen.Visible = true;
            grid_codigoAlmacen._NoParar = false;
            grid_codigoAlmacen.MaxInputLength = 4;
            grid_codigoAlmacen.ReadOnly = false;
            grid_codigoAlmacen.Width = 70;
            grid_codigoAlmacen.ToolTipText = "Código del almacén";
            this.mantegrid_almacenes._Grid.Columns.Add(grid_codigoAlmacen);

            Mantegrid.ewDataGridViewTextBoxColumn grid_descripcionAlmacen = new Mantegrid.ewDataGridViewTextBoxColumn();
            grid_descripcionAlmacen.DataPropertyName = "_NOMBRE";
            grid_descripcionAlmacen.Name = "Descripcion";
            grid_descripcionAlmacen.HeaderText = "Descripción";
            grid_descripcionAlmacen.ValueType = typeof (string);
            grid_descripcionAlmacen.Visible = true;
            grid_descripcionAlmacen._NoParar = false;
            grid_descripcionAlmacen.ReadOnly = false;
            grid_descripcionAlmacen.MaxInputLength = 50;
            grid_descripcionAlmacen.Width = 100;
            grid_descripcionAlmacen.ToolTipText = "Descipción del almacén";
            grid_descripcionAlmacen.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.mantegrid_almacenes._Grid.Columns.Add(grid_descripcionAlmacen);

            this.mantegrid_almacenes._Grid.DataSource = EstadoComunicaBizRule.Instance._sourceAlmacenes;
            this.mantegrid_almacenes._Grid.ReadOnly = true;
        }

        #endregion

        #region Publico

        #endregion

        #region Metodos

        #region cboSucursales_SelectedValueChanged
        /// <summary>
        /// Empties all three shared lists before checking the selection, so clearing the combo also
        /// leaves them empty.
        /// </summary>
        private void cboSucursales_SelectedValueChanged(object sender, EventArgs e)
        {
            EstadoComunicaBizRule.Instance._sourceSeries.Clear();
            EstadoComunicaBizRule.Instance._sourceAlmacenes.Clear();
            EstadoComunicaBizRule.Instance._sourceCajas.Clear();
            if (this.cboSucursales.SelectedIndex >= 0)
            {
                // Stores the selected key, which can be "" for the blank entry.
                this._negocioOffline.CodigoSucursal = Convert.ToString(this.cboSucursales.SelectedValue);

                this.SeriesAlmacenesCajas_Sucursal();
            }
        }
        #endregion

        #region SeriesAlmacenesCajas_Sucursal

        /// <summary>
        /// For each branch-link table (SUCURLET, SUCURALM, SUCURCAJA) it keeps only the rows of the
        /// current branch. It converts them to DTOs, looks up each name in a code table and adds
        /// the DTOs to the matching shared list.
        /// </summary>
        private void SeriesAlmacenesCajas_Sucursal()
        {
            // An empty code (the blank combo entry) adds nothing, so the lists stay as cleared by
            // the caller.
            if (!string.IsNullOrEmpty(_negocioOffline.CodigoSucursal))
            {
                System.Data.DataTable dtLstSucurlex = new System.Data.DataTable();
                System.Data.DataTable dtLstSucuralm = new System.Data.DataTable();
                System.Data.DataTable dtLstSucurcaja = new System.Data.DataTable();
                foreach (var tmp in lstDatatable)
                {
                    switch (tmp.TableName)
                    {
                        case"SUCURLET":
                            dtLstSucurlex = tmp.Copy();
                            // Deletes every row whose SUCURSAL differs from the chosen code.
                            // AcceptChanges then removes those deleted rows, so the loop below
                            // sees only the chosen branch; with rows for "01" and "02" and "01"
                            // chosen, only the "01" rows remain.
                            var sucurles = dtLstSucurlex.Select("SUCURSAL <>" + DB.SQLString(_negocioOffline.CodigoSucursal));
                            foreach (var t in sucurles)
                                t.Delete();
                            dtLstSucurlex.AcceptChanges();
                            foreach (DataRow item in dtLstSucurlex.Rows)
                            {
                                SucurletDto sucurlet = new SucurletDto();
                                // Convert.ToInt32 throws on a DBNull or non-numeric LINIA.
                                // Convert.ToString turns DBNull into an empty string.
                                sucurlet.LINIA = Convert.ToInt32(item["LINIA"]);
                                sucurlet.SUCURSAL = Convert.ToString(item["SUCURSAL"]);
                                sucurlet.LETRA = Convert.ToString(item["LETRA"]);
                                // Series names are looked up in the table at position 1 of
                                // lstDatatable. That list needs at least two tables, or this
                                // indexing throws.
                                var dr = lstDatatable[1].Select("CODIGO =" + DB.SQLString(item["LETRA"]));
                                if (dr.Length > 0)
                                    sucurlet._NOMBRE = dr[0]["NOMBRE"].ToString();
                                EstadoComunicaBizRule.Instance._sourceSeries.Add(sucurlet);
                            }
                            break;
                        case "SUCURALM":
                            dtLstSucuralm = tmp.Copy();
                            var sucuralm = dtLstSucuralm.Select("SUCURSAL <>" + DB.SQLString(_negocioOffline.CodigoSucursal));
                            foreach (var t in sucuralm)
                                t.Delete();
                            dtLstSucuralm.AcceptChanges();
                            foreach (DataRow item in dtLstSucuralm.Rows)
                            {
                                SucuralmDto sucuralmDto = new SucuralmDto();
                                sucuralmDto.LINIA = Convert.ToInt32(item["LINIA"]);
                                sucuralmDto.SUCURSAL = Convert.ToString(item["SUCURSAL"]);
                                sucuralmDto.ALMACEN = Convert.ToString(item["ALMACEN"]);
                                // Warehouse names come from the table at position 0 rather than
                                // the one at position 1 used for series.
                                var dr = lstDatatable[0].Select("CODIGO =" + DB.SQLString(item["ALMACEN"]));
                                if (dr.Length > 0)
                                    sucuralmDto._NOMBRE = dr[0]["NOMBRE"].ToString();
                                EstadoComunicaBizRule.Instance._sourceAlmacenes.Add(sucuralmDto);
                            }
                            break;
                        // Rows become SucurcajaDto entries in _sourceCajas, which neither grid
                        // here displays.
                        case "SUCURCAJA":
                            dtLstSucurcaja = tmp.Copy();
                            var sucurcaja = dtLstSucurcaja.Select("SUCURSAL <>" + DB.SQLString(_negocioOffline.CodigoSucursal));
                            foreach (var t in sucurcaja)
                                t.Delete();
                            dtLstSucurcaja.AcceptChanges();
                            foreach (DataRow item in dtLstSucurcaja.Rows)
                            {
                                SucurcajaDto sucurcajaDto = new SucurcajaDto();
                                sucurcajaDto.LINIA = Convert.ToInt32(item["LINIA"]);
                                sucurcajaDto.SUCURSAL = Convert.ToString(item["SUCURSAL"]);
                                sucurcajaDto.CAJA = Convert.ToString(item["CAJA"]);
                                // Cash-register names are looked up in the same table at position
                                // 1 that the series use.
                                var dr = lstDatatable[1].Select("CODIGO =" + DB.SQLString(item["CAJA"]));
                                if (dr.Length > 0)
                                    sucurcajaDto._NOMBRE = dr[0]["NOMBRE"].ToString();
                                EstadoComunicaBizRule.Instance._sourceCajas.Add(sucurcajaDto);
                            }
                            break;
                    }
                }
               
            }

        }
        #endregion

        #region _ShowMessage

        /// <summary>
        ///     Muestra un mensaje.
        /// </summary>
        protected void _ShowMessage(String message)
        {
            // Shows a modal warning with a single OK button and the fixed caption "Asistente
            // offline".
            MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK,
                           MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        #endregion

        #endregion

        #region Eventos

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.cboSucursales = new brinoria.objetos.ewcombobox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.lblSerieFact = new brinoria.objetos.ewlabel();
            this.mantegrid_series = new brinoria.objetos.UserControls.Mantegrid();
            this.mantegrid_almacenes = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Escritorio;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Escritorio;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(25, 25);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(236, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Configuración grupo";
            // 
            // cboSucursales
            // 
            this.cboSucursales._DescripcionError = "";
            this.cboSucursales._DescripcionOpcional = null;
            this.cboSucursales._EditMode = false;
            this.cboSucursales._ErrorValidation = false;
            this.cboSucursales._EsOpcionalConfigUser = false;
            this.cboSucursales._Localizacion = brinoria.interficies.LocalizacionOpcion.Escritorio;
            this.cboSucursales._PermitirConfigUser = true;
            this.cboSucursales._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cboSucursales._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cboSucursales._UsuarioPermiteConfigUser = false;
            this.cboSucursales.BackColor = System.Drawing.SystemColors.Window;
            this.cboSucursales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cboSucursales.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboSucursales.FormattingEnabled = true;
            this.cboSucursales.Location = new System.Drawing.Point(255, 70);
            this.cboSucursales.Name = "cboSucursales";
            this.cboSucursales.Size = new System.Drawing.Size(327, 24);
            this.cboSucursales.TabIndex = 2;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Escritorio;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(33, 73);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(212, 17);
            this.ewlabel3.TabIndex = 1;
            this.ewlabel3.Text = "Seleccione la sucursal a configurar:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Escritorio;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(65, 328);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(157, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Almacenes de la sucursal:";
            // 
            // lblSerieFact
            // 
            this.lblSerieFact._Localizacion = brinoria.interficies.LocalizacionOpcion.Escritorio;
            this.lblSerieFact.AutoSize = true;
            this.lblSerieFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerieFact.Location = new System.Drawing.Point(63, 133);
            this.lblSerieFact.Name = "lblSerieFact";
            this.lblSerieFact.Size = new System.Drawing.Size(225, 17);
            this.lblSerieFact.TabIndex = 0;
            this.lblSerieFact.Text = "Series de documentos de la sucursal:";
            // 
            // mantegrid_series
            // 
            this.mantegrid_series._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_series._Anadir_Text = "Añadir";
            this.mantegrid_series._Anadir_Tooltip = "";
            this.mantegrid_series._Anadir_Visible = false;
            this.mantegrid_series._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_series._Borrar_Text = "Borrar";
            this.mantegrid_series._Borrar_Tooltip = "";
            this.mantegrid_series._Borrar_Visible = false;
            this.mantegrid_series._CurrentCel = null;
            this.mantegrid_series._Insertar_Text = "Insertar";
            this.mantegrid_series._Insertar_Tooltip = "";
            this.mantegrid_series._InsertarConIntro = true;
            this.mantegrid_series._ManteTRel = null;
            this.mantegrid_series._MostrarBrowMante = false;
            this.mantegrid_series._PrintTitle = null;
            this.mantegrid_series._ReadOnly = false;
            this.mantegrid_series._RecuadroVisible = false;
            this.mantegrid_series._Tactil = false;
            this.mantegrid_series._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
            this.mantegrid_series.Location = new System.Drawing.Point(61, 153);
            this.mantegrid_series.Name = "mantegrid_series";
            this.mantegrid_series.Size = new System.Drawing.Size(521, 163);
            this.mantegrid_series.TabIndex = 5;
            // 
            // mantegrid_almacenes
            // 
            this.mantegrid_almacenes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_almacenes._Anadir_Text = "Añadir";
            this.mantegrid_almacenes._Anadir_Tooltip = "";
            this.mantegrid_almacenes._Anadir_Visible = false;
            this.mantegrid_almacenes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_almacenes._Borrar_Text = "Borrar";
            this.mantegrid_almacenes._Borrar_Tooltip = "";
            this.mantegrid_almacenes._Borrar_Visible = false;
            this.mantegrid_almacenes._CurrentCel = null;
            this.mantegrid_almacenes._Insertar_Text = "Insertar";
            this.mantegrid_almacenes._Insertar_Tooltip = "";
            this.mantegrid_almacenes._InsertarConIntro = true;
            this.mantegrid_almacenes._ManteTRel = null;
            this.mantegrid_almacenes._MostrarBrowMante = false;
            this.mantegrid_almacenes._PrintTitle = null;
            this.mantegrid_almacenes._ReadOnly = false;
            this.mantegrid_almacenes._RecuadroVisible = false;
            this.mantegrid_almacenes._Tactil = false;
            this.mantegrid_almacenes._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
            this.mantegrid_almacenes.Location = new System.Drawing.Point(61, 353);
            this.mantegrid_almacenes.Name = "mantegrid_almacenes";
            this.mantegrid_almacenes.Size = new System.Drawing.Size(521, 162);
            this.mantegrid_almacenes.TabIndex = 6;
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Series de documentos y almacenes de la sucursal";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(31, 101);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(640, 27);
            this.ewPanelTitulo1.TabIndex = 16;
            // 
            // AsistenteOfflineConfigGrupoSucursal
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.cboSucursales);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.lblSerieFact);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewLabelConf);
            this.Controls.Add(this.mantegrid_series);
            this.Controls.Add(this.mantegrid_almacenes);
            this.Name = "AsistenteOfflineConfigGrupoSucursal";
            this.Size = new System.Drawing.Size(720, 593);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
       
    }
}
