/*
 * Shows an import's validation incidents as wizard steps, one tab for the accounts file and one
 * for the journal-entries file. Callers set _Config and _ImportaXDiario and then call
 * _LoadPaginas, which adds a step only for a file that is configured and has Error or Aviso
 * incidents. Each step's _NombrePagina equals its tab's Name, so LoadPage can select the tab for
 * the active step. _Save refuses to pass the entries step when every entry is flagged erroneous,
 * and the _After* overrides reselect the current tab after a refused move.
 */
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Enums;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
	public class AsistenteImportacionValidacion : MultiPagesWizard
	{
		private string _cErrorMessage = "";

		/// <summary>
		/// Reset and recomputed on each LoadPaginas; true once at least one validation step has
		/// been added.
		/// </summary>
		private bool _lHayValidaciones = false;

		private IContainer components = null;

		public string _ErrorMessage
		{
			get
			{
				return _cErrorMessage;
			}
			set
			{
				_cErrorMessage = value;
			}
		}

		public AsistenteImportacionValidacionCuentas _ValidacionCuentas;

		public AsistenteImportacionValidacionAsientos _ValidacionAsientos;

		public imexasiConfig _Config;

		public ImportacionXDiario _ImportaXDiario;

		private ewlabel lblCuentas;

		private ewtabcontrolNoBorder tabControlValidaciones;

		private TabPage tabPageCuentas;

		private TabPage tabPageAsientos;

		public AsistenteImportacionValidacion()
		{
			InitializeComponent();
		}

		private void LoadPaginas()
		{
			_lHayValidaciones = false;
			// _Config is tested first, but once an accounts file is configured, _ImportaXDiario
			// and its _Validacion are read, so they must be set beforehand. Incidents of any other
			// type do not create a step.
			if (_Config != null && !string.IsNullOrWhiteSpace(_Config._ImpCta) && (from lin in _ImportaXDiario._Validacion._IncidenciasCuentas
				where lin._TipoIncidencia == gardenix.imexasi.Negocio.Enums.TipoValidacion.Error || lin._TipoIncidencia == gardenix.imexasi.Negocio.Enums.TipoValidacion.Aviso
				select lin).Count() > 0)
			{
				_lHayValidaciones = true;
				_ValidacionCuentas = new AsistenteImportacionValidacionCuentas();
				_ValidacionCuentas._Titulo = "Incidencias o errores detectados en el fichero de cuentas contables";
				_ValidacionCuentas._ImportaXDiario = _ImportaXDiario;
				// The host's size is copied before docking to fill the tab page.
				_ValidacionCuentas.Size = base.Size;
				_ValidacionCuentas.BackColor = Color.White;
				_ValidacionCuentas.Dock = DockStyle.Fill;
				tabPageCuentas.Controls.Add(_ValidacionCuentas);
				tabPageCuentas.BackColor = Color.White;
				PaginaPasoWizard page = new PaginaPasoWizard();
				// Must match tabPageCuentas.Name, because LoadPage looks the tab up by this key.
				page._NombrePagina = "tabPageCuentas";
				page._DescripcionPaso = "Validación de fichero de cuentas";
				_AddPage(page);
			}
			if (_Config != null && !string.IsNullOrWhiteSpace(_Config._ImpAsi) && (from lin in _ImportaXDiario._Validacion._IncidenciasAsientos
				where lin._TipoIncidencia == gardenix.imexasi.Negocio.Enums.TipoValidacion.Error || lin._TipoIncidencia == gardenix.imexasi.Negocio.Enums.TipoValidacion.Aviso
				select lin).Count() > 0)
			{
				_lHayValidaciones = true;
				_ValidacionAsientos = new AsistenteImportacionValidacionAsientos();
				_ValidacionAsientos._Titulo = "Incidencias o errores detectados en el fichero de asientos";
				_ValidacionAsientos._ImportaXDiario = _ImportaXDiario;
				_ValidacionAsientos.Size = base.Size;
				_ValidacionAsientos.BackColor = Color.White;
				_ValidacionAsientos.Dock = DockStyle.Fill;
				tabPageAsientos.Controls.Add(_ValidacionAsientos);
				tabPageAsientos.BackColor = Color.White;
				PaginaPasoWizard page2 = new PaginaPasoWizard();
				page2._NombrePagina = "tabPageAsientos";
				page2._DescripcionPaso = "Validación de fichero de asientos";
				_AddPage(page2);
			}
			// The tab is selected only if at least one step was added in this call.
			if (_ActivePage != null && _lHayValidaciones)
			{
				LoadPage(_ActivePage._NombrePagina);
			}
		}

		private void LoadPage(string tcPagina)
		{
			tabControlValidaciones.SelectedTab = tabControlValidaciones.TabPages[tcPagina];
		}

		private bool Save()
		{
			// Only the entries step can be refused. On the accounts step this returns true even
			// when all entries are erroneous.
			if (_ValidacionAsientos != null && _ValidacionAsientos._TodosRegistrosErroneos && _ActivePage._NombrePagina == "tabPageAsientos")
			{
				_ErrorMessage = "Todos los asientos se han marcado como Error. Por favor revise el fichero de asientos seleccionado antes de continuar.";
				return false;
			}
			return true;
		}

		public void _LoadPaginas()
		{
			LoadPaginas();
		}

		public bool _Save()
		{
			return Save();
		}

		/// <summary>
		/// When navigation failed, the visible tab is put back on the step that is still active.
		/// </summary>
		public override void _AfterBefore(bool lOk)
		{
			if (!lOk)
			{
				LoadPage(_ActivePage._NombrePagina);
			}
		}

		public override void _AfterNext(bool lOk)
		{
			if (!lOk)
			{
				LoadPage(_ActivePage._NombrePagina);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// SetChildIndex is applied to the label and then to ewPanelContent, so the panel ends at
		/// index 0 in front of lblCuentas.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCuentas = new brinoria.objetos.ewlabel();
			this.tabControlValidaciones = new brinoria.objetos.ewtabcontrolNoBorder();
			this.tabPageCuentas = new System.Windows.Forms.TabPage();
			this.tabPageAsientos = new System.Windows.Forms.TabPage();
			this.ewPanelContent.SuspendLayout();
			this.tabControlValidaciones.SuspendLayout();
			base.SuspendLayout();
			this.ewPanelContent.Controls.Add(this.tabControlValidaciones);
			this.ewPanelContent.Size = new System.Drawing.Size(829, 507);
			this.lblCuentas.AutoSize = true;
			this.lblCuentas.Font = new System.Drawing.Font("Segoe UI", 27.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblCuentas.Location = new System.Drawing.Point(177, 173);
			this.lblCuentas.Name = "lblCuentas";
			this.lblCuentas.Size = new System.Drawing.Size(235, 50);
			this.lblCuentas.TabIndex = 13;
			this.lblCuentas.Text = "VALIDACION";
			this.tabControlValidaciones._NavegacionTeclasEspeciales = false;
			this.tabControlValidaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.tabControlValidaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.tabControlValidaciones.Controls.Add(this.tabPageCuentas);
			this.tabControlValidaciones.Controls.Add(this.tabPageAsientos);
			this.tabControlValidaciones.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlValidaciones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.tabControlValidaciones.Location = new System.Drawing.Point(0, 0);
			this.tabControlValidaciones.Multiline = true;
			this.tabControlValidaciones.Name = "tabControlValidaciones";
			this.tabControlValidaciones.SelectedIndex = 0;
			this.tabControlValidaciones.Size = new System.Drawing.Size(829, 507);
			this.tabControlValidaciones.TabIndex = 0;
			this.tabPageCuentas.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageCuentas.Location = new System.Drawing.Point(4, 25);
			this.tabPageCuentas.Name = "tabPageCuentas";
			this.tabPageCuentas.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCuentas.Size = new System.Drawing.Size(821, 478);
			this.tabPageCuentas.TabIndex = 0;
			this.tabPageCuentas.Text = "Cuentas";
			this.tabPageAsientos.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageAsientos.Location = new System.Drawing.Point(4, 25);
			this.tabPageAsientos.Name = "tabPageAsientos";
			this.tabPageAsientos.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAsientos.Size = new System.Drawing.Size(821, 478);
			this.tabPageAsientos.TabIndex = 1;
			this.tabPageAsientos.Text = "Asientos";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.lblCuentas);
			base.Name = "AsistenteImportacionValidacion";
			base.Size = new System.Drawing.Size(829, 547);
			base.Controls.SetChildIndex(this.lblCuentas, 0);
			base.Controls.SetChildIndex(this.ewPanelContent, 0);
			this.ewPanelContent.ResumeLayout(false);
			this.tabControlValidaciones.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
