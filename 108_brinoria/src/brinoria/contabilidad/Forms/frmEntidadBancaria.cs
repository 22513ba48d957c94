/*
 * Provides the maintenance form for bank entities (EntidadBancaria), with a model letter code, a
 * promissory-note report file and an editable grid of offices. Two global flags, read when the
 * instance is created, set how the report control behaves and whether the letter and report panels
 * are shown. OnLoad and _Binding both call _Load_OficinasEntidad, which attaches the offices grid
 * to the entity's office collection and sets the column widths. _Binding also links the letter
 * code and the report file to the record and fills in a default report for existing records whose
 * print type is 0. _BloquearControles makes the grid, the letter field and the report field follow
 * the name textbox's read-only state.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    /// <summary>
    /// Clase que contiene los eventos y metodos genericos de una Entidad bancaria.
    /// </summary>
	public class frmEntidadBancaria : brinoria.formul.Forms.FormMante
	{
        #region "Variables globales"

        /// <summary>
        /// Field initializers run before the constructor body, so both flags are already set when
        /// the constructor checks _lSage50. Convert.ToBoolean gives false for a null variable and
        /// throws for a string other than "true" or "false".
        /// </summary>
        private bool _lSage50 = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        private bool _lStandAlone = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"));

        #endregion "Variables globales"
        /// <summary>
        /// Constructor. Se inicializan los controles de la pantralla y se le asigna el nombre
        /// e indentificador a la pantalla.
        /// </summary>
        public frmEntidadBancaria()
		{
			InitializeComponent();
            // In Sage50 mode the print-type selector is hidden and the report path type is fixed
            // to Pagare. Otherwise .NET editing of the report is turned off.
            if (_lSage50)
            {
                txtReportPagare._MostrarSelectorTipoImpresion = false;
                txtReportPagare._TipoReportPath = global::brinoria.reports.Report.TipoReport.Pagare;
            }
            else
            {
                txtReportPagare._EditarNET = false;
            }
			
			_Pantalla = "ENTIDAD";
			_Relleno  = '0';
		}

        /// <summary>
        /// Evento OnLoad que se lanza cuando se carga la pantalla.
        /// Cargar banco de oficinas.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Set before base.OnLoad, so the flag is already in place while the base load runs.
            if (_lStandAlone)
            { _OcultarLineaDetalles = true; }

            // Form.OnLoad raises Load, so frmEntidadBancaria_Load sets the default report paths
            // here. That happens before the grid setup and the print-type reset below.
            base.OnLoad(e);

            //Cargar banco de oficinas.
            _Load_OficinasEntidad();
            // The print type is reset to 1 on every load. _Nuevo does the same for each new
            // record.
            txtReportPagare._TipoImpresion = 1;

            if (_lStandAlone)
            {
                ewpanelCartaModelo.Visible = false;
                ewpanelFicheroPagare.Visible = false;
                // The hidden panels keep their Height, so the form shrinks by both heights; with
                // the designer heights of 32 and 33, that is 65 pixels.
                this.Height = this.Height - ewpanelFicheroPagare.Height - ewpanelCartaModelo.Height;
            }
        }

        protected override void _Nuevo()
        {
            base._Nuevo();

            txtReportPagare._TipoImpresion = 1;
        }

        protected override void _Binding()
        {
            // Base binding runs first so _ewMante holds the current record before the grid is
            // attached to its offices.
            base._Binding();

            //Editar banco de oficinas.
            _Load_OficinasEntidad();

            //ewtxtMail500 (CartaMordelo)
            if (txtMail500.DataBindings["_Codigo"] != null) { txtMail500.DataBindings[0].ReadValue(); }
            else { txtMail500.DataBindings.Add("_Codigo", _ewMante, "_CartaPag", true); }

            //Se setea el valor por defecto
            if (!string.IsNullOrEmpty(this._ewMante._Codigo) && ((EntidadBancaria)this._ewMante)._TipoImpresionPagare == 0)
            {
                // Applies only to a record with a non-empty code and print type 0. The control is
                // reset to its default report, the record gets print type 1 and takes the
                // control's file, and an existing binding rereads the value.
                txtReportPagare._Restablecer();
                ((EntidadBancaria)this._ewMante)._TipoImpresionPagare = 1;
                ((EntidadBancaria)this._ewMante)._Informe = txtReportPagare._Fichero;
                if (txtReportPagare.DataBindings.Count > 0) { txtReportPagare.DataBindings[0].ReadValue(); }
            }

            //ewtxtReportPagare (Informe)
            txtReportPagare.DataBindings.Clear();
            // Unlike txtMail500, this binding is cleared and added again on every call, so it
            // always points at the current _ewMante.
            txtReportPagare.DataBindings.Add("_Fichero", _ewMante, "_Informe", true);
        }

        /// <summary>
        /// Does nothing until there is a record and the form is visible. The entity's collection
        /// gets the grid only when it has none, so an assigned grid is kept. Column widths are
        /// reapplied on every call.
        /// </summary>
        protected void _Load_OficinasEntidad()
        {
            //ESTABLECER VALORES EN LAS PROPIEDADES
            if (this._ewMante != null && this.Visible)
            {
                EntidadBancaria.OficinasEntidadBancaria _OficinasEntidadBancaria = ((EntidadBancaria)this._ewMante)._OficinasEntidadBancaria;

                if (_OficinasEntidadBancaria._Grid == null)
                {
                    //MANTEGRID OFICINAS
                    _OficinasEntidadBancaria._Grid = this.mtgOficinas;
                }

                //DEFINIR LAS COLUMNAS DE LA MALLA
                this.mtgOficinas._Grid.Columns["_Codigo"].Width = 100;

                this.mtgOficinas._Grid.Columns["_Direccion"].Width = 275;

                this.mtgOficinas._Grid.Columns["_CodPos"].Width = 100;

                this.mtgOficinas._Grid.Columns["_Poblacion"].Width = 275;

                this.mtgOficinas._Grid.Columns["_Provincia"].Width = 250;

                this.mtgOficinas._Grid.Columns["_Telefono"].Width = 140;
            }
        }

        /// <summary>
        /// Método que se encarga de bloquear los controles genéricos del formulario.
        /// </summary>
        protected override void _BloquearControles()
        {
            // The base call sets the name textbox's ReadOnly, and that value is copied to the
            // grid, the letter field and the report field.
            base._BloquearControles();

            //txtGrid ewMantegrid
            mtgOficinas._ReadOnly = this.ewtextboxNombre.ReadOnly;

            //ewtxtMail500 (CartaModelo)
            this.txtMail500._ReadOnly = this.ewtextboxNombre.ReadOnly;

            //Read only del ReportPagare()
            this.txtReportPagare._ReadOnly = this.ewtextboxNombre.ReadOnly;
        }


        #region Events

        #region Form

        private void frmEntidadBancaria_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, so EW_GLOBAL is not read at design time. Each default path
            // is a global base folder combined with REPORTS\PAGARES\.
            if (!DesignMode)
            {
                this.txtReportPagare._RutaReportsServDef = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString(), @"REPORTS\PAGARES\");
                this.txtReportPagare._RutaReportsTermDef = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_pathinicio").ToString(), @"REPORTS\PAGARES\");
            }

        }
        #endregion
        #endregion

        #region Dispose

        /// <summary>
        /// Libere los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on explicit disposal and only when it
			// exists.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #region GEerado
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanel;
        private brinoria.objetos.ewpanel ewpanelCartaModelo;
        private brinoria.objetos.ewlabel ewlblCartaModelo;
        private txtbox.UserControls.txtMail500 txtMail500;
        private brinoria.objetos.ewpanel ewpanelFicheroPagare;
        private brinoria.objetos.ewlabel ewlblFicheroPagare;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOficinas;
        private brinoria.objetos.ewpanel ewpanelOficinas;
        private brinoria.objetos.UserControls.Mantegrid mtgOficinas;
        private brinoria.txtbox.UserControls.txtReport txtReportPagare;
        #endregion
        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntidadBancaria));
            this.ewFlowPanel = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelCartaModelo = new brinoria.objetos.ewpanel();
            this.ewlblCartaModelo = new brinoria.objetos.ewlabel();
            this.txtMail500 = new brinoria.txtbox.UserControls.txtMail500();
            this.ewpanelFicheroPagare = new brinoria.objetos.ewpanel();
            this.ewlblFicheroPagare = new brinoria.objetos.ewlabel();
            this.txtReportPagare = new brinoria.txtbox.UserControls.txtReport();
            this.ewPanelTituloOficinas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOficinas = new brinoria.objetos.ewpanel();
            this.mtgOficinas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowPanel.SuspendLayout();
            this.ewpanelCartaModelo.SuspendLayout();
            this.ewpanelFicheroPagare.SuspendLayout();
            this.ewPanelTituloOficinas.SuspendLayout();
            this.ewpanelOficinas.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(728, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(720, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(728, 399);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowPanel);
            this.tpGeneral.Size = new System.Drawing.Size(720, 370);
            // 
            // _oToolStripContainer
            // 
            // 
            // 
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(728, 571);
            this._oToolStripContainer.Size = new System.Drawing.Size(728, 593);
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(714, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(714, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1526, 1);
            // 
            // ewFlowPanel
            // 
            this.ewFlowPanel.AutoSize = true;
            this.ewFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanel.Controls.Add(this.ewpanelCartaModelo);
            this.ewFlowPanel.Controls.Add(this.ewpanelFicheroPagare);
            this.ewFlowPanel.Controls.Add(this.ewPanelTituloOficinas);
            this.ewFlowPanel.Controls.Add(this.ewpanelOficinas);
            this.ewFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanel.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanel.Name = "ewFlowPanel";
            this.ewFlowPanel.Size = new System.Drawing.Size(714, 364);
            this.ewFlowPanel.TabIndex = 25;
            // 
            // ewpanelCartaModelo
            // 
            this.ewpanelCartaModelo.AutoSize = true;
            this.ewpanelCartaModelo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCartaModelo.Controls.Add(this.ewlblCartaModelo);
            this.ewpanelCartaModelo.Controls.Add(this.txtMail500);
            this.ewpanelCartaModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCartaModelo.Location = new System.Drawing.Point(0, 3);
            this.ewpanelCartaModelo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelCartaModelo.Name = "ewpanelCartaModelo";
            this.ewpanelCartaModelo.Size = new System.Drawing.Size(610, 32);
            this.ewpanelCartaModelo.TabIndex = 0;
            // 
            // ewlblCartaModelo
            // 
            this.ewlblCartaModelo.AutoSize = true;
            this.ewlblCartaModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCartaModelo.Location = new System.Drawing.Point(10, 8);
            this.ewlblCartaModelo.Name = "ewlblCartaModelo";
            this.ewlblCartaModelo.Size = new System.Drawing.Size(134, 17);
            this.ewlblCartaModelo.TabIndex = 0;
            this.ewlblCartaModelo.Text = "Carta modelo asunto:";
            // 
            // txtMail500
            // 
            this.txtMail500._Alto_Despleg_Combo = 106;
            this.txtMail500._Ancho_Despleg_Combo = 197;
            this.txtMail500._Autoload_Mante_FirstValue = false;
            this.txtMail500._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMail500._Expandir = false;
            this.txtMail500._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtMail500._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMail500._ListaTodosCodigos")));
            this.txtMail500._Mostrar_Mensaje = true;
            this.txtMail500._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtMail500.Location = new System.Drawing.Point(151, 4);
            this.txtMail500.Margin = new System.Windows.Forms.Padding(2);
            this.txtMail500.Name = "txtMail500";
            this.txtMail500.Size = new System.Drawing.Size(457, 26);
            this.txtMail500.TabIndex = 1;
            // 
            // ewpanelFicheroPagare
            // 
            this.ewpanelFicheroPagare.AutoSize = true;
            this.ewpanelFicheroPagare.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFicheroPagare.Controls.Add(this.ewlblFicheroPagare);
            this.ewpanelFicheroPagare.Controls.Add(this.txtReportPagare);
            this.ewpanelFicheroPagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFicheroPagare.Location = new System.Drawing.Point(0, 41);
            this.ewpanelFicheroPagare.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelFicheroPagare.Name = "ewpanelFicheroPagare";
            this.ewpanelFicheroPagare.Size = new System.Drawing.Size(423, 33);
            this.ewpanelFicheroPagare.TabIndex = 1;
            // 
            // ewlblFicheroPagare
            // 
            this.ewlblFicheroPagare.AutoSize = true;
            this.ewlblFicheroPagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFicheroPagare.Location = new System.Drawing.Point(10, 8);
            this.ewlblFicheroPagare.Name = "ewlblFicheroPagare";
            this.ewlblFicheroPagare.Size = new System.Drawing.Size(99, 17);
            this.ewlblFicheroPagare.TabIndex = 0;
            this.ewlblFicheroPagare.Text = "Fichero pagaré:";
            // 
            // txtReportPagare
            // 
            this.txtReportPagare._EditarNET = true;
            this.txtReportPagare._Fichero = null;
            this.txtReportPagare._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPagare._Len = ((short)(12));
            this.txtReportPagare._RutaReportsServDef = "";
            this.txtReportPagare._RutaReportsTermDef = "";
            this.txtReportPagare._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Pagare;
            this.txtReportPagare.Location = new System.Drawing.Point(152, 3);
            this.txtReportPagare.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtReportPagare.Name = "txtReportPagare";
            this.txtReportPagare.Size = new System.Drawing.Size(268, 25);
            this.txtReportPagare.TabIndex = 2;
            // 
            // ewPanelTituloOficinas
            // 
            this.ewPanelTituloOficinas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOficinas._Panel.Name = "_Panel";
            this.ewPanelTituloOficinas._Panel.Size = new System.Drawing.Size(713, 36);
            this.ewPanelTituloOficinas._Panel.TabIndex = 1;
            this.ewPanelTituloOficinas._Titulo = "Oficinas";
            this.ewPanelTituloOficinas.AllowDrop = true;
            this.ewPanelTituloOficinas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOficinas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOficinas.Location = new System.Drawing.Point(0, 82);
            this.ewPanelTituloOficinas.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloOficinas.Name = "ewPanelTituloOficinas";
            this.ewPanelTituloOficinas.Size = new System.Drawing.Size(723, 30);
            this.ewPanelTituloOficinas.TabIndex = 7;
            this.ewPanelTituloOficinas.TabStop = false;
            // 
            // ewpanelOficinas
            // 
            this.ewpanelOficinas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOficinas.Controls.Add(this.mtgOficinas);
            this.ewpanelOficinas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOficinas.Location = new System.Drawing.Point(10, 117);
            this.ewpanelOficinas.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ewpanelOficinas.Name = "ewpanelOficinas";
            this.ewpanelOficinas.Size = new System.Drawing.Size(703, 247);
            this.ewpanelOficinas.TabIndex = 3;
            // 
            // mtgOficinas
            // 
            this.mtgOficinas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgOficinas._Anadir_Text = "&Añadir";
            this.mtgOficinas._Anadir_Visible = true;
            this.mtgOficinas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgOficinas._Borrar_Text = "&Borrar";
            this.mtgOficinas._Borrar_Visible = true;
            this.mtgOficinas._CurrentCel = null;
            this.mtgOficinas._ManteTRel = null;
            this.mtgOficinas._MostrarBrowMante = false;
            this.mtgOficinas._ReadOnly = false;
            this.mtgOficinas._RecuadroVisible = true;
            this.mtgOficinas._Tactil = false;
            this.mtgOficinas._Texto_Borrar_Registro = "¿ Desea borrar el registro de oficina ?";
            this.mtgOficinas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgOficinas.Location = new System.Drawing.Point(0, 0);
            this.mtgOficinas.Name = "mtgOficinas";
            this.mtgOficinas.Size = new System.Drawing.Size(703, 247);
            this.mtgOficinas.TabIndex = 0;
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Oficinas";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Oficina";
            // 
            // frmEntidadBancaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 626);
            this.Name = "frmEntidadBancaria";
            this.Text = "Entidades bancarias";
            this.Load += new System.EventHandler(this.frmEntidadBancaria_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowPanel.ResumeLayout(false);
            this.ewFlowPanel.PerformLayout();
            this.ewpanelCartaModelo.ResumeLayout(false);
            this.ewpanelCartaModelo.PerformLayout();
            this.ewpanelFicheroPagare.ResumeLayout(false);
            this.ewpanelFicheroPagare.PerformLayout();
            this.ewPanelTituloOficinas.ResumeLayout(false);
            this.ewpanelOficinas.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
