/*
 * Shows, for one submission identified by its id, the lines stored in table D_FENVNVER in a
 * read-only grid, and lets the user open the sent XML file, the response XML file or the incident
 * text of any line. The constructor loads the data straight away with obtenerDatos, so the
 * DataTable is bound before the form appears. Load then rebuilds the columns in configurarGrid,
 * and Shown fills the unbound icon columns in obtenerDatos2 once the rows exist. Clicks on an icon
 * build a file path from _cRutaRaizFicherosXml plus the file name held in a hidden bound column.
 * Closing detaches the handlers and empties the table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Modelos.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Este fomulario es un acceso satélite de FactuCert (para revisar los ficheros enviados para cada envío).
    /// </summary>
    public class frmFicherosEnviados : FormSalir
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid is bound to the DataTable from obtenerDatos, and every later lookup of its
        /// columns is by the Name values set in configurarGrid.
        /// </summary>
        protected ewgrid ewgridDatos;
        private ewPanelTitulo TituloGeneral;
        /// <summary>
        /// Created and sized in InitializeComponent.
        /// </summary>
        private ewpanel _Panel;

        /// <summary>
        /// Código de la empresa
        /// </summary>
        string lcEmpresa = string.Empty;
        /// <summary>
        /// id del envío
        /// </summary>
        string lcGuid_idEnvio = string.Empty;

        /// <summary>
        /// Guid del envío
        /// </summary>
        public string _Guid_idEnvio 
        {   get 
            {  return lcGuid_idEnvio; } 
            // Setting this after construction does not reload the grid, because the query runs
            // only in the constructor with the id it received.
            set 
            { lcGuid_idEnvio = value; }       
        }

        /// <summary>
        /// Número total de registros
        /// </summary>
        public int _TotalRegistros               
        {
            // Counts the rows of the bound DataTable, so it reports the lines read for the
            // submission and not the rows the grid is currently showing.
            get         
            {
                // Returns 0 while the grid is null or not yet bound, for instance when the
                // parameterless constructor was used, since that one never calls
                // InitializeComponent.
                if (this.ewgridDatos != null && this.ewgridDatos.DataSource != null)                                   
                {
                    // The cast assumes that DataSource is the DataTable assigned in obtenerDatos.
                    return ((DataTable)this.ewgridDatos.DataSource).Rows.Count;                    
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Ruta raiz del directorio de los ficheros XML aportados por el usuario en el envío a AEAT ("Formulario catalogado/Revisar los envíos")
        /// </summary>
        public string _cRutaRaizFicherosXml = string.Empty;

        /// <summary>
        /// Formulario de revisión de los ficheros del envío
        /// </summary>
        public frmFicherosEnviados()
        {
        }

        /// <summary>
        /// Formulario de revisión de los ficheros del envío
        /// </summary>
        public frmFicherosEnviados(string cGuid_idEnvio)
        {
            // Stored before anything else because obtenerDatos, at the end of the constructor,
            // reads it as the query parameter.
            lcGuid_idEnvio = cGuid_idEnvio;

            // Must come before the rest, since the helper methods and obtenerDatos use
            // ewgridDatos, which is created here.
            InitializeComponent();

            // At design time the base settings and the event handlers are skipped, so only the
            // layout from InitializeComponent applies.
            if (!this.DesignMode)
            {
                // Inicializa metodos varios
                constructorVarios();

                // Programar eventos
                programarEventos();                
            }

            // Runs after constructorVarios, so this value replaces the screen identifier set there
            // whenever that method ran.
            _Pantalla = "FICHENVIADOS";

            // Loads and binds the rows here in the constructor, before Load rebuilds the columns
            // and before Shown sets the icons.
            obtenerDatos();
        }

        private void constructorVarios()
        {
            // Base-form options: the favourites, scheduled-task and shortcut options are hidden,
            // and access management is shown.
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarGestionAccesos = true;
            this._MostrarCrearAccesoDirecto = false;

            this._Pantalla = "FICHEROSENVIADOS";
        }

        private void programarEventos()
        {
            // Shown is used for the icons because the grid rows only exist after binding and
            // layout. Load is used to define the columns.
            this.Shown += new EventHandler(frmFicherosEnviados_Shown);
            this.Load += new EventHandler(frmFicherosEnviados_Load);
            this.KeyPress += new KeyPressEventHandler(FrmFicherosEnviados_KeyPress);            
            // CellClick opens the file or the text behind the icon columns.
            ewgridDatos.CellClick += new DataGridViewCellEventHandler(EwgridDatos_CellClick);
        }

        private void cancelarEventos()
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // have the same target and method, so these lines undo those in programarEventos.
            this.Load -= new EventHandler(frmFicherosEnviados_Load);
            this.Shown -= new EventHandler(frmFicherosEnviados_Shown);
            this.KeyPress -= new KeyPressEventHandler(FrmFicherosEnviados_KeyPress);
            ewgridDatos.CellClick -= new DataGridViewCellEventHandler(EwgridDatos_CellClick);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Detached first so that no handler runs against the grid while it is being emptied
            // and closed.
            cancelarEventos();

            // The type test guards the cast, so any other DataSource is left alone.
            if (this.ewgridDatos != null && this.ewgridDatos.DataSource != null && this.ewgridDatos.DataSource is DataTable)
            {
                (this.ewgridDatos.DataSource as DataTable).Clear();
            }

            // Base closing logic still runs after the cleanup, including any cancellation set in
            // e.
            base.OnClosing(e);
        }

        private void frmFicherosEnviados_Load(object sender, EventArgs e)
        {
            // The columns are defined here, after binding, and AutoGenerateColumns is false, so
            // only the columns added in configurarGrid appear.
            configurarGrid();
        }

        private void frmFicherosEnviados_Shown(object sender, EventArgs e)
        {
            // Has to wait for the rows to exist, because it writes into the image cells of each
            // row.
            obtenerDatos2();
        }

        private void FrmFicherosEnviados_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes the form the same way the exit button does, and that goes through
            // OnClosing.
            if (e.KeyChar == ((char)Keys.Escape))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Método para configurar el grid para mostrar el registros de D_FENVNVER para un id_env
        /// </summary>
        private void configurarGrid()
        {
            // Repeats the anchoring from InitializeComponent so the grid resizes with the form.
            this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridDatos.ReadOnly = true;
            this.ewgridDatos.AutoGenerateColumns = false;
            this.ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;

            // Removes every existing column so the ones below are the only ones, in this order.
            this.ewgridDatos.Columns.Clear();            

            //0-ENVIO
            ewDataGridViewTextBoxColumn ewDataGridViewEnvio = new ewDataGridViewTextBoxColumn();
            // Column Name values are the keys used by obtenerDatos2 and EwgridDatos_CellClick, and
            // DataPropertyName is the result-set column from obtenerDatos. The two can differ, as
            // here with envio and linea.
            ewDataGridViewEnvio.Name = "envio";                // id interno            	
            ewDataGridViewEnvio.DataPropertyName = "linea";       // nombre del campo en datasource	            	
	        ewDataGridViewEnvio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;                
            ewDataGridViewEnvio.HeaderText = "Envío";             // campo a visualizar              
            ewDataGridViewEnvio.ValueType = typeof(int);		    // tipo de datos del campo       
            ewDataGridViewEnvio.Visible = true;				    // visualizar columna                
            ewDataGridViewEnvio._NoParar = false;		            // no para cuando producca un error al obtener el dato
            ewDataGridViewEnvio.ReadOnly = true;				    // Es de solo lectura
            // With AutoSizeMode AllCells the width fits the contents, so this starting width is
            // overridden.
            ewDataGridViewEnvio.Width = 20;                     
	        ewDataGridViewEnvio.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;	
      	    ewgridDatos.Columns.Add(ewDataGridViewEnvio);

            //1-ESTADO
            ewDataGridViewTextBoxColumn ewDataGridViewEstado = new ewDataGridViewTextBoxColumn();
            // The raw numeric state is bound but kept hidden. The text from cadenaEstado is what
            // the user sees in the next column.
            ewDataGridViewEstado.Name = "estado";                // id interno            	
            ewDataGridViewEstado.DataPropertyName = "estado";       // nombre del campo en datasource	            	
	        ewDataGridViewEstado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;                
            ewDataGridViewEstado.HeaderText = "Estado";             // campo a visualizar              
            ewDataGridViewEstado.ValueType = typeof(string);		    // tipo de datos del campo       
            ewDataGridViewEstado.Visible = false;				    // visualizar columna                
            ewDataGridViewEstado._NoParar = false;		            // no para cuando producca un error al obtener el dato
            ewDataGridViewEstado.ReadOnly = true;				    // Es de solo lectura
            ewDataGridViewEstado.Width = 140;                       
	        ewDataGridViewEstado.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;	
      	    ewgridDatos.Columns.Add(ewDataGridViewEstado);

            //ESTADO STRING
            ewDataGridViewTextBoxColumn ewDataGridViewEstadoString = new ewDataGridViewTextBoxColumn();
            ewDataGridViewEstadoString.Name = "estadoString";                // id interno            	
            ewDataGridViewEstadoString.DataPropertyName = "estadoString";       // nombre del campo en datasource	            	
	        ewDataGridViewEstadoString.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;                
            ewDataGridViewEstadoString.HeaderText = "Estado";             // campo a visualizar              
            ewDataGridViewEstadoString.ValueType = typeof(string);		    // tipo de datos del campo       
            ewDataGridViewEstadoString.Visible = true;				    // visualizar columna                
            ewDataGridViewEstadoString._NoParar = false;		            // no para cuando producca un error al obtener el dato
            ewDataGridViewEstadoString.ReadOnly = true;				    // Es de solo lectura
            ewDataGridViewEstadoString.Width = 140;                       
	        // Fill gives this column the horizontal space left over after the others.
	        ewDataGridViewEstadoString.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;	
      	    ewgridDatos.Columns.Add(ewDataGridViewEstadoString);

            //2-XML_ENVSTRING
            ewDataGridViewTextBoxColumn ewDataGridViewXml_envString = new ewDataGridViewTextBoxColumn();
            // Hidden column that holds the name of the sent file; the click handler reads it to
            // build the path and obtenerDatos2 reads it to decide on the icon.
            ewDataGridViewXml_envString.Name = "xml_envString";    // id interno            	
            ewDataGridViewXml_envString.DataPropertyName = "xml_env"; // nombre del campo en datasource	            	
            ewDataGridViewXml_envString.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewDataGridViewXml_envString.HeaderText = "Xml envío";   // campo a visualizar              
            ewDataGridViewXml_envString.ValueType = typeof(string); // tipo de datos del campo       
            ewDataGridViewXml_envString.Visible = false;            // visualizar columna                
            ewDataGridViewXml_envString._NoParar = false;           // no para cuando producca un error al obtener el dato
            ewDataGridViewXml_envString.ReadOnly = true;            // Es de solo lectura
            ewDataGridViewXml_envString.Width = 100;            
            ewgridDatos.Columns.Add(ewDataGridViewXml_envString);

            //3-XML_ENVIMG
            ewDataGridViewImageColumn ewDataGridViewXml_envImg = new ewDataGridViewImageColumn();
            // Has no DataPropertyName, so it stays unbound and is filled only by obtenerDatos2.
            ewDataGridViewXml_envImg.Name = "xml_envImg";                //nombre columna del datasource                                        
            ewDataGridViewXml_envImg.HeaderText = "Fichero";              //nombre de la cabecera         
            ewDataGridViewXml_envImg.ValueType = typeof(ewbutton);        //tipo de la columna         
            ewDataGridViewXml_envImg.Visible = true;                      //columna visible            
            ewDataGridViewXml_envImg._NoParar = false;                    // no para cuando producca un error al obtener el dato
            ewDataGridViewXml_envImg.ReadOnly = true;                     //columna de Solo lectura           
            ewDataGridViewXml_envImg.Width = 105;            
            // A null NullValue makes a cell with no image draw empty, with no placeholder, so rows
            // without a file show no icon.
            ewDataGridViewXml_envImg.DefaultCellStyle.NullValue = null;
            ewgridDatos.Columns.Add(ewDataGridViewXml_envImg);

            //4-XML_RESPSTRING
            ewDataGridViewTextBoxColumn ewDataGridViewXml_respString = new ewDataGridViewTextBoxColumn();
            // Hidden column with the name of the response file, which is looked for under the
            // Respuesta subfolder.
            ewDataGridViewXml_respString.Name = "xml_respString";    // id interno            	
            ewDataGridViewXml_respString.DataPropertyName = "xml_resp"; // nombre del campo en datasource	            	
            ewDataGridViewXml_respString.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewDataGridViewXml_respString.HeaderText = "Xml respuesta";   // campo a visualizar              
            ewDataGridViewXml_respString.ValueType = typeof(string); // tipo de datos del campo       
            ewDataGridViewXml_respString.Visible = false;            // visualizar columna                
            ewDataGridViewXml_respString._NoParar = false;           // no para cuando producca un error al obtener el dato
            ewDataGridViewXml_respString.ReadOnly = true;            // Es de solo lectura
            ewDataGridViewXml_respString.Width = 100;            
            ewgridDatos.Columns.Add(ewDataGridViewXml_respString);

            //5-XML_RESPIMG
            ewDataGridViewImageColumn ewDataGridViewXml_respImg = new ewDataGridViewImageColumn();
            // Unbound response icon, handled just like xml_envImg.
            ewDataGridViewXml_respImg.Name = "xml_respImg";                //nombre columna del datasource                                        
            ewDataGridViewXml_respImg.HeaderText = "Respuesta";              //nombre de la cabecera         
            ewDataGridViewXml_respImg.ValueType = typeof(ewbutton);        //tipo de la columna         
            ewDataGridViewXml_respImg.Visible = true;                      //columna visible            
            ewDataGridViewXml_respImg._NoParar = false;                    // no para cuando producca un error al obtener el dato
            ewDataGridViewXml_respImg.ReadOnly = true;                     //columna de Solo lectura           
            ewDataGridViewXml_respImg.Width = 105;             
            ewDataGridViewXml_respImg.DefaultCellStyle.NullValue = null;
            ewgridDatos.Columns.Add(ewDataGridViewXml_respImg);

            //6-CSV
            ewDataGridViewTextBoxColumn ewDataGridViewCsv = new ewDataGridViewTextBoxColumn();
            // The csv value is shown as plain text and has no click action.
            ewDataGridViewCsv.Name = "csv";                // id interno            	
            ewDataGridViewCsv.DataPropertyName = "csv";       // nombre del campo en datasource	            	
	        ewDataGridViewCsv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;                
            ewDataGridViewCsv.HeaderText = "CSV";             // campo a visualizar              
            ewDataGridViewCsv.ValueType = typeof(string);		    // tipo de datos del campo       
            ewDataGridViewCsv.Visible = true;				    // visualizar columna                
            ewDataGridViewCsv._NoParar = false;		            // no para cuando producca un error al obtener el dato
            ewDataGridViewCsv.ReadOnly = true;				    // Es de solo lectura
            ewDataGridViewCsv.Width = 140;                       
	        ewDataGridViewCsv.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;	
      	    ewgridDatos.Columns.Add(ewDataGridViewCsv);

            //7-INCIDENCIASTRING
            ewDataGridViewTextBoxColumn ewDataGridViewIncidenciaString = new ewDataGridViewTextBoxColumn();
            ewDataGridViewIncidenciaString.Name = "incidenciaString";                // id interno            	
            // Hidden column holding the full incident text, which is opened read-only from the
            // icon column that follows.
            ewDataGridViewIncidenciaString.DataPropertyName = "incidencia";       // nombre del campo en datasource	            	
	        ewDataGridViewIncidenciaString.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;                
            ewDataGridViewIncidenciaString.HeaderText = "Incidencia";             // campo a visualizar              
            ewDataGridViewIncidenciaString.ValueType = typeof(string);		    // tipo de datos del campo       
            ewDataGridViewIncidenciaString.Visible = false;				    // visualizar columna                
            ewDataGridViewIncidenciaString._NoParar = false;		            // no para cuando producca un error al obtener el dato
            ewDataGridViewIncidenciaString.ReadOnly = true;				    // Es de solo lectura
            ewDataGridViewIncidenciaString.Width = 100;                       
      	    ewgridDatos.Columns.Add(ewDataGridViewIncidenciaString);

            //8-INCIDENCIAIMG
            ewDataGridViewImageColumn ewDataGridViewIncidenciaImg = new ewDataGridViewImageColumn();
            // Unbound incident icon. It is only set when the text above is not blank.
            ewDataGridViewIncidenciaImg.Name = "incidenciaImg";                //nombre columna del datasource                                        
            ewDataGridViewIncidenciaImg.HeaderText = "Incidencia";              //nombre de la cabecera         
            ewDataGridViewIncidenciaImg.ValueType = typeof(ewbutton);        //tipo de la columna         
            ewDataGridViewIncidenciaImg.Visible = true;                      //columna visible            
            ewDataGridViewIncidenciaImg._NoParar = false;                    // no para cuando producca un error al obtener el dato
            ewDataGridViewIncidenciaImg.ReadOnly = true;                     //columna de Solo lectura           
            ewDataGridViewIncidenciaImg.Width = 105;                     
            ewDataGridViewIncidenciaImg.DefaultCellStyle.NullValue = null;
            ewgridDatos.Columns.Add(ewDataGridViewIncidenciaImg);

            // Turns on per-column filtering in the grid.
            ewgridDatos._FiltrarPorColumna = true;
        }

        /// <summary>
        /// Obtener datos para mostrar en el grid
        /// </summary>
        private void obtenerDatos()
        {
            // The table is filled in place through the ref argument and then becomes the grid's
            // DataSource.
            DataTable ldtRegistros = new DataTable();
            string lcWhere = string.Empty;

            System.Collections.Generic.List<brinoria.db.DB.QueryParams> tcParametrosQuery = new System.Collections.Generic.List<brinoria.db.DB.QueryParams>();

            // The submission id goes in as a Char parameter and is never concatenated into the
            // SQL. Only the table name and the state expression are built as text.
            tcParametrosQuery.Add(new brinoria.db.DB.QueryParams("@id_env", lcGuid_idEnvio, System.Data.SqlDbType.Char)); 
            lcWhere = "id_env = @id_env";

            // Rows come back sorted by line number. The table name comes from SQLDatabase for the
            // add-on's database, and estadoString is computed in SQL by the expression from
            // cadenaEstado.
            brinoria.db.DB.SQLExecParams("SELECT linea, estado,  " + 
                                                 cadenaEstado("estado") + @" as estadoString, xml_env, xml_resp, csv, incidencia
                       FROM " + brinoria.db.DB.SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER") + @" 
                       WHERE " + lcWhere + @"
                       ORDER BY linea", ref ldtRegistros, tcParametrosQuery);

            // Binding happens in the constructor; the icon columns added later stay empty until
            // Shown.
            this.ewgridDatos.DataSource = ldtRegistros;            
        }

        /// <summary>
        /// Completar el grid con las imagenes determinadas
        /// </summary>
        private void obtenerDatos2()
        {
            // Walks every displayed row. A null or DBNull file name turns into an empty string
            // through Convert.ToString, so that row gets no icon.
            foreach (DataGridViewRow row in this.ewgridDatos.Rows)
            {
                // A file name made only of spaces counts as empty, the same test the click handler
                // uses before it opens anything.
                if(!String.IsNullOrWhiteSpace(Convert.ToString(row.Cells["xml_envString"].Value)))                
                    row.Cells["xml_envImg"].Value = Resources.icon_eye16;
                else
                    row.Cells["xml_envImg"].Value = null;

                // Same rule for the response file.
                if(!String.IsNullOrWhiteSpace(Convert.ToString(row.Cells["xml_respString"].Value)))                
                    row.Cells["xml_respImg"].Value = Resources.icon_eye16;                
                else
                    row.Cells["xml_respImg"].Value = null;

                // Same rule for the incident text, so the icon only appears when there is text to
                // show.
                if (!String.IsNullOrWhiteSpace(Convert.ToString(row.Cells["incidenciaString"].Value)))
                    row.Cells["incidenciaImg"].Value = Resources.icon_eye16;
                else
                    row.Cells["incidenciaImg"].Value = null;               
            }
        }

        /// <summary>
        /// Setencia iif del campo estado
        /// </summary>
        /// <param name="tcCampo">Campo estado</param>
        /// <returns>Cadena del sql iif con los diferentes valores del campo estado</returns>
        private string cadenaEstado(string tcCampo)
        {
            // The expression is built from the inside out: each call takes the previous text as
            // its else branch and wraps it in a new test.
            string lcEstado = string.Empty;
            // IIF(estado=5, 'Incidencia en envío', IIF(estado=4, 'Enviado-Incorrecto', IIF(estado=3, 'Enviado-Rechazado', IIF(estado=2, 'Enviado-Parcialmente correcto', IIF(estado=1, 'Enviado-Correcto', IIF(estado=0, 'Pendiente de envío', 'No contemplado'))))))    

            lcEstado = brinoria.db.DB.SQLIif(tcCampo + "=5", "'Incidencia en envío'","'No contemplado'");            
            // After this call a 4 is tested before the earlier 5 test and its 'No contemplado'
            // default.
            lcEstado = brinoria.db.DB.SQLIif(tcCampo + "=4", "'Enviado-Incorrecto'", lcEstado);
            lcEstado = brinoria.db.DB.SQLIif(tcCampo + "=3", "'Enviado-Rechazado'",lcEstado);            
            lcEstado = brinoria.db.DB.SQLIif(tcCampo + "=2", "'Enviado-Parcialmente correcto'", lcEstado);
            lcEstado = brinoria.db.DB.SQLIif(tcCampo + "=1", "'Enviado-Correcto'", lcEstado);
            // The last call gives the outermost test. For example, estado 2 fails the 0 and 1
            // tests and yields 'Enviado-Parcialmente correcto', while estado 7 falls through every
            // test to 'No contemplado'.
            lcEstado = brinoria.db.DB.SQLIif(tcCampo + "=0", "'Pendiente de envío'", lcEstado);

            // Returns SQL text to be concatenated into the SELECT list, not a value.
            return lcEstado;
        }

        private void EwgridDatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {        
            // Used by both file branches. The incident branch keeps its own string instead.
            string lcRuta = string.Empty;

            // A negative RowIndex means a header click, which is ignored.
            if (e.RowIndex >= 0)
            {
                //Xml_envImg
                if ((this.ewgridDatos.CurrentCell.ColumnIndex == this.ewgridDatos.Columns["xml_envImg"].Index) ||
                    (this.ewgridDatos.CurrentCell.ColumnIndex == this.ewgridDatos.Columns["xml_respImg"].Index) ||
                    (this.ewgridDatos.CurrentCell.ColumnIndex == this.ewgridDatos.Columns["incidenciaImg"].Index))
                {
                    //XML ENVIO
                    if (this.ewgridDatos.CurrentCell.ColumnIndex == this.ewgridDatos.Columns["xml_envImg"].Index)
                    {
                        // The path is the root, then Envio, then the stored name. For example,
                        // root R and name a.xml give R\Envio\a.xml. An empty root leaves a path
                        // relative to the working directory.
                        lcRuta = _cRutaRaizFicherosXml + "\\Envio\\" + this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].Cells["xml_envString"].Value.ToString();
                        
                        // Blank names are skipped without a message, which matches the rows that
                        // obtenerDatos2 left without an icon.
                        if (!string.IsNullOrWhiteSpace(this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].Cells["xml_envString"].Value.ToString()))
                        {
                            // If the file is missing, an error box with the full path is shown
                            // instead of the viewer.
                            if (System.IO.File.Exists(lcRuta))
                            {
                                string lcTitulo = "Fichero XML";
                                lcTitulo = lcTitulo + " - " + lcRuta;

                                // Opens the file in a modal XML viewer whose title includes the
                                // full path.
                                FormXMLRespuesta frmXMLRespuesta = new FormXMLRespuesta() { _TextoBotonCancelar = "&Salir", _Titulo = lcTitulo, _FicheroXML = lcRuta };
                                frmXMLRespuesta._ShowDialog();                                
                            }
                            else
                            {
                                // Reports the exact path tried, which helps check the root folder
                                // setting.
                                FUNCTIONS._MessageBox(
                                    "No se ha encontrado el fichero XML " + lcRuta,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.None,
                                    true);
                            }
                        }
                    }
                    //XML RESPUESTA
                    else if (this.ewgridDatos.CurrentCell.ColumnIndex == this.ewgridDatos.Columns["xml_respImg"].Index)
                    {
                        // Response files are one folder deeper: the same root name r.xml gives
                        // R\Envio\Respuesta\r.xml.
                        lcRuta = _cRutaRaizFicherosXml + "\\Envio\\" + @"Respuesta\" + this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].Cells["xml_respString"].Value.ToString();

                        // Skipped silently when the row has no response file name.
                        if (!string.IsNullOrWhiteSpace(this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].Cells["xml_respString"].Value.ToString()))
                        {
                            if (System.IO.File.Exists(lcRuta))
                            {
                                string lcTitulo = "Fichero XML respuesta";
                                lcTitulo = lcTitulo + " - " + lcRuta;

                                // Same modal viewer as for the sent file, with a different title.
                                FormXMLRespuesta frmXMLRespuesta = new FormXMLRespuesta() { _TextoBotonCancelar = "&Salir", _Titulo = lcTitulo, _FicheroXML = lcRuta };
                                frmXMLRespuesta._ShowDialog();
                            }
                            else
                            {
                                // Same error as for the sent file, showing the response path.
                                FUNCTIONS._MessageBox(
                                    "No se ha encontrado el fichero XML " + lcRuta,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.None,
                                    true);
                            }
                        }
                    }

                    //INCIDENCIA
                    else if (this.ewgridDatos.CurrentCell.ColumnIndex == this.ewgridDatos.Columns["incidenciaImg"].Index)
                    {
                        // The incident is text held in the database, so no path or file check is
                        // involved.
                        string lcIncidencia = this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].Cells["incidenciaString"].Value.ToString();

                        if (!string.IsNullOrWhiteSpace(lcIncidencia))
                        {
                            // The text is shown in a read-only modal information window with the
                            // tooltip turned off.
                            brinoria.formul.frmInformacion frmIncidencia = new brinoria.formul.frmInformacion()
                            {
                                Text = "Incidencias",
                                Informacion = Convert.ToString(lcIncidencia),
                                MostarToolTip = false,
                                _ReadOnly = true
                            };
                            // Modal, so the grid cannot be used again until the window is closed.
                            frmIncidencia._ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Liberar los recursos utilizados
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer container. Finalizer calls go straight
            // to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form disposes its controls, the grid among them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btSalir1 and _oErrorProvider are not declared in this class and come
        /// from the base FormSalir. Because the minimum and maximum sizes are equal, the border is
        /// FixedSingle and there is no maximize box, the window size is fixed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFicherosEnviados));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this._Panel = new brinoria.objetos.ewpanel();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1._Tooltip = "Abandonar la pantalla";
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(651, 446);
            this.btSalir1.Size = new System.Drawing.Size(90, 40);
            this.btSalir1.TabIndex = 10;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(11, 35);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(729, 404);
            this.ewgridDatos.TabIndex = 1;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(248, 82);
            this._Panel.TabIndex = 1;
            // 
            // TituloGeneral
            // 
            // 
            // TituloGeneral._Panel
            // 
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(882, 25);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "Ficheros enviados";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(8, 2);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(733, 28);
            this.TituloGeneral.TabIndex = 48;
            // 
            // frmFicherosEnviados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 495);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.TituloGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(766, 534);
            this.MinimumSize = new System.Drawing.Size(766, 534);
            this.Name = "frmFicherosEnviados";
            this.Text = "Ficheros enviados";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.TituloGeneral, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
