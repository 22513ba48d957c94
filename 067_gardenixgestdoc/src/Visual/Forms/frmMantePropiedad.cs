/*
 * Windows Forms screen for editing one MantePropiedad record: its type, mask and list values. The
 * type combo holds five fixed codes. The selected code decides which control is enabled: the mask
 * box for code 2 (Numérico) or the values grid for code 5 (Lista). On load, the form attaches its
 * grid to the record's list lines. It then binds the combo and mask to _Tipo and _Mascara and
 * locks controls by maintenance state. Before a delete, it checks Documento and Carpeta to choose
 * the confirmation text.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.objetos;
using gardenix.gestdoc.Negocio.Mantes;
using gardenix.gestdoc.Negocio.Clases;

namespace gardenix.gestdoc.Visual.Forms
{
	public class frmMantePropiedad : brinoria.formul.Forms.FormMante
	{
		private ewlabel                        ewlabelTipo;
		private ewlabel                        ewlabelMascara;
		private ewtextbox                      txtMascara;
		private ewcombobox                     cmbTipo;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloValores;
		private brinoria.objetos.UserControls.Mantegrid     mantegridLista;

		public frmMantePropiedad()
		{
			InitializeComponent();
			ConfigurarFormulario();
		}

		#region Configuración del formulario

		private void ConfigurarFormulario()
		{
			_Pantalla = "MANTEPROPIEDAD";

			// Cargar tipos de propiedad
			DataTable dt = new DataTable();
			// These codes must match what MantePropiedad._Tipo stores. Code 5 is the one whose
			// _Save refuses an empty list.
			dt.Columns.Add("codigo",  typeof(int));
			dt.Columns.Add("nombre",  typeof(string));
			dt.Rows.Add(1, "Carácter");
			dt.Rows.Add(2, "Numérico");
			dt.Rows.Add(3, "Fecha");
			dt.Rows.Add(4, "Lógico");
			dt.Rows.Add(5, "Lista");

			cmbTipo.DataSource    = dt;
			cmbTipo.ValueMember   = "codigo";
			cmbTipo.DisplayMember = "nombre";
			cmbTipo.Text          = "Carácter";

			// The handlers are attached after the initial "Carácter" selection, so that selection
			// does not trigger ConfigurarControlesSegunTipo. Enabling is refreshed on later type
			// changes, after code validation, and in _Editar and _Nuevo.
			cmbTipo.SelectedIndexChanged += new EventHandler(cmbTipo_SelectedIndexChanged);
			ewtextboxCodigo.Validated    += new EventHandler(ewtextboxCodigo_Validated);
		}

		private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
		{
			ConfigurarControlesSegunTipo();
		}

		private void ConfigurarControlesSegunTipo()
		{
			// SelectedValue is the integer codigo column. A null value converts to 0, which
			// enables neither control.
			int nTipo = Convert.ToInt16(cmbTipo.SelectedValue);
			txtMascara.Enabled = (nTipo == 2); // solo Numérico
			mantegridLista.Enabled = (nTipo == 5); // solo Lista
		}

		private void ewtextboxCodigo_Validated(object sender, EventArgs e)
		{
			ConfigurarControlesSegunTipo();
		}

		#endregion

		#region Overrides del formulario base

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_ewMante != null)
			{
				MantePropiedad oMante = (MantePropiedad)_ewMante;
				// Reading _Lineas loads the lines on first access. A grid is assigned only if none
				// is set, because MantePropiedad._Load reloads lines only while a grid exists and
				// otherwise discards them.
				MantePropiedad.LineasPropiedadLista ejes = oMante._Lineas;
				if (ejes._Grid == null)
					ejes._Grid = mantegridLista;
			}

			// Cambiar el nombre de la columna del texto a "Valor"
			if (mantegridLista._Grid != null)
			{
				// "_Texto" is the column name registered by LineasPropiedadLista.
				mantegridLista._Grid.Columns["_Texto"].HeaderText = "Valor";
				mantegridLista._Grid.Columns["_Texto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
		}

		protected override void _Binding()
		{
			base._Binding();
			// _Binding can run more than once, and a second binding on SelectedValue would throw.
			// For the mask, an existing binding is just reread from the record.
			cmbTipo.DataBindings.Clear();
			cmbTipo.DataBindings.Add("SelectedValue", _ewMante, "_Tipo", true);
			if (txtMascara.DataBindings["Text"] != null)
				txtMascara.DataBindings[0].ReadValue();
			else
				txtMascara.DataBindings.Add("Text", _ewMante, "_Mascara", true);
		}

		protected override void _BloquearControles()
		{
			base._BloquearControles();
			bool bBloquear = false;
			switch (_ewMante._Estado)
			{
				case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro: bBloquear = true; break;
				case brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:  bBloquear = true;  break;
				case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
				case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:    bBloquear = false; break;
			}

			// The type stays editable only while entering a new record, whatever bBloquear says.
			cmbTipo.Enabled        = (_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo);
			txtMascara.ReadOnly    = bBloquear;
			mantegridLista._ReadOnly = bBloquear;
		}

		protected override void _Editar()
		{
			base._Editar();
			ConfigurarControlesSegunTipo();
		}

		protected override void _Nuevo()
		{
			base._Nuevo();
			ConfigurarControlesSegunTipo();
		}

		protected override bool _Eliminar_Before()
		{
			Documento oDocumento = new Documento();
			Carpeta   oCarpeta   = new Carpeta();
			bool bEnUso = false;

			// If a document uses the code, bEnUso becomes false and the folder check is skipped.
			// Either use makes the prompt warn before deleting.
			bEnUso = !oDocumento._ExisteMantePropiedades(_ewMante._Codigo);
			if (bEnUso)
				bEnUso = !oCarpeta._ExisteMantePropiedades(_ewMante._Codigo);

			if (!bEnUso)
				_Pregunta_Borrar = "Existen documentos/carpetas donde se ha utilizado esta propieedad." + Environment.NewLine + Environment.NewLine + "¿ Está seguro de eliminar la propiedad ?";
			else
				_Pregunta_Borrar = "¿ Está seguro de eliminar la propiedad ?";

			return base._Eliminar_Before();
		}

		#endregion

		#region Designer generado

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ewlabelTipo     = new brinoria.objetos.ewlabel();
			this.ewlabelMascara  = new brinoria.objetos.ewlabel();
			this.txtMascara      = new brinoria.objetos.ewtextbox();
			this.cmbTipo         = new brinoria.objetos.ewcombobox();
			this.ewPanelTituloValores = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.mantegridLista  = new brinoria.objetos.UserControls.Mantegrid();

			this.ewtcCodigoNombre.SuspendLayout();
			this.tabPageCodigoNombre.SuspendLayout();
			this.ewtcPaginas.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this._oToolStripContainer.SuspendLayout();
			this.ewPanelTituloLineaDetalles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTituloValores.SuspendLayout();
			this.SuspendLayout();

			// _btBrowser
			this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowser.FlatAppearance.BorderSize = 0;

			// ewtcCodigoNombre
			this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);

			// tabPageCodigoNombre
			this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 91);

			// ewtcPaginas
			this.ewtcPaginas.Size = new System.Drawing.Size(584, 456);

			// tpGeneral
			this.tpGeneral.Controls.Add(this.mantegridLista);
			this.tpGeneral.Controls.Add(this.ewPanelTituloValores);
			this.tpGeneral.Controls.Add(this.cmbTipo);
			this.tpGeneral.Controls.Add(this.ewlabelTipo);
			this.tpGeneral.Controls.Add(this.ewlabelMascara);
			this.tpGeneral.Controls.Add(this.txtMascara);
			this.tpGeneral.Size = new System.Drawing.Size(576, 427);

			// _oToolStripContainer
			this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 628);
			this._oToolStripContainer.Size              = new System.Drawing.Size(584, 628);

			// ewPanelTituloLineaDetalles
			this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(305, 23);
			this.ewPanelTituloLineaDetalles.Location    = new System.Drawing.Point(8, 66);
			this.ewPanelTituloLineaDetalles.Size        = new System.Drawing.Size(305, 23);
			this.ewLinea1.Size                          = new System.Drawing.Size(319, 1);

			// ewlabelTipo
			this.ewlabelTipo.AutoSize = true;
			this.ewlabelTipo.Font     = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelTipo.Location = new System.Drawing.Point(37, 6);
			this.ewlabelTipo.Name     = "ewlabelTipo";
			this.ewlabelTipo.Size     = new System.Drawing.Size(37, 17);
			this.ewlabelTipo.TabIndex = 1;
			this.ewlabelTipo.Text     = "Tipo:";

			// ewlabelMascara
			this.ewlabelMascara.AutoSize = true;
			this.ewlabelMascara.Font     = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelMascara.Location = new System.Drawing.Point(37, 36);
			this.ewlabelMascara.Name     = "ewlabelMascara";
			this.ewlabelMascara.Size     = new System.Drawing.Size(61, 17);
			this.ewlabelMascara.TabIndex = 3;
			this.ewlabelMascara.Text     = "Máscara:";

			// txtMascara
			this.txtMascara._CanChangeStyle               = false;
			this.txtMascara._NoMostrarTecladoTactil        = false;
			this.txtMascara._PasswordChar                = '\0';
			this.txtMascara._SoloNumeros                 = false;
			this.txtMascara._Tactil_Teclat_Numeric        = false;
			this.txtMascara._Tooltip                     = "";
			this.txtMascara.Font                         = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtMascara.Location                     = new System.Drawing.Point(125, 34);
			this.txtMascara.MaxLength                    = 0;
			this.txtMascara.Name                         = "txtMascara";
			this.txtMascara.Size                         = new System.Drawing.Size(142, 24);
			this.txtMascara.TabIndex                     = 4;

			// cmbTipo
			this.cmbTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.cmbTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.cmbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTipo.Font          = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.cmbTipo.FormattingEnabled = true;
			this.cmbTipo.Location      = new System.Drawing.Point(125, 4);
			this.cmbTipo.Name          = "cmbTipo";
			this.cmbTipo.Size          = new System.Drawing.Size(141, 25);
			this.cmbTipo.TabIndex      = 5;

			// ewPanelTituloValores
			this.ewPanelTituloValores._Panel.AllowDrop  = true;
			this.ewPanelTituloValores._Panel.Dock       = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloValores._Panel.Font       = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTituloValores._Panel.Location   = new System.Drawing.Point(0, 0);
			this.ewPanelTituloValores._Panel.Margin     = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloValores._Panel.Name       = "_Panel";
			this.ewPanelTituloValores._Panel.Size       = new System.Drawing.Size(567, 29);
			this.ewPanelTituloValores._Panel.TabIndex   = 1;
			this.ewPanelTituloValores._Titulo           = "Valores de la lista";
			this.ewPanelTituloValores.AllowDrop         = true;
			this.ewPanelTituloValores.BackColor         = System.Drawing.SystemColors.Control;
			this.ewPanelTituloValores.Font              = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.ewPanelTituloValores.Location          = new System.Drawing.Point(8, 66);
			this.ewPanelTituloValores.Margin            = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloValores.Name              = "ewPanelTituloValores";
			this.ewPanelTituloValores.Size              = new System.Drawing.Size(567, 29);
			this.ewPanelTituloValores.TabIndex          = 6;

			// mantegridLista
			this.mantegridLista._Anadir_Location      = new System.Drawing.Point(0, 0);
			this.mantegridLista._Anadir_Text          = "Añadir";
			this.mantegridLista._Anadir_Tooltip       = "";
			this.mantegridLista._Borrar_Location      = new System.Drawing.Point(82, 221);
			this.mantegridLista._Borrar_Text          = "Borrar";
			this.mantegridLista._Borrar_Tooltip       = "";
			this.mantegridLista._CurrentCel           = null;
			this.mantegridLista._Insertar_Text        = "Insertar";
			this.mantegridLista._Insertar_Tooltip     = "";
			this.mantegridLista._InsertarConIntro     = true;
			this.mantegridLista._ManteTRel            = null;
			this.mantegridLista._MostrarBrowMante     = false;
			this.mantegridLista._ReadOnly             = false;
			this.mantegridLista._RecuadroVisible      = true;
			this.mantegridLista._Tactil               = false;
			this.mantegridLista._Texto_Borrar_Registro = "";
			this.mantegridLista.Location              = new System.Drawing.Point(10, 97);
			this.mantegridLista.Name                  = "mantegridLista";
			this.mantegridLista.Size                  = new System.Drawing.Size(563, 307);
			this.mantegridLista.TabIndex              = 7;

			// frmMantePropiedad
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize          = new System.Drawing.Size(584, 661);
			this.Name                = "frmMantePropiedad";
			this.Text                = "Mantenimiento de propiedades";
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
			this.ewPanelTituloValores.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
