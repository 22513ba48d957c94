/*
 * Maintenance form for report templates, working on the maintenance object cast to ReportTemplate.
 * For a new record it offers a source template from the same company, language and report type,
 * and builds a base template from the choice. Saving may ask whether to create the template in all
 * companies and whether the base is by language or by format. Cancelling or closing an unsaved new
 * record deletes it. Separate buttons edit the report file or replace it with an imported .report
 * file. The fields _bLoading, _bFileCreated and _oReportTemplateBase carry state between the combo
 * handler, the edit button and closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.images.Properties;
using System.IO;

namespace brinoria.formul.Forms
{
    public partial class frmReplan : FormMante
    {
        #region Variables

        /// <summary>
        /// True while code fills or resets the source combo, so
        /// ewComboTemplates_SelectedValueChanged ignores those changes.
        /// </summary>
        private Boolean _bLoading = false;
        /// <summary>
        /// Result of the last _EditTemplate call, cleared on each binding; when an unsaved new
        /// record is closed, true makes the file be removed.
        /// </summary>
        private Boolean _bFileCreated = false;
        /// <summary>
        /// Template set for the record's company (and language, if any), loaded in frmReplan_Load;
        /// it feeds the source combo and is refreshed after a save or delete.
        /// </summary>
        private ReportTemplatesBase _oTemplate = null;
        /// <summary>
        /// Cache behind _ReportPath.
        /// </summary>
        brinoria.reports.BaseReportPath _oReportPath = null;
        /// <summary>
        /// Source template built from the combo selection; the edit button assigns it again as
        /// _TemplateBase before editing a new record.
        /// </summary>
        ReportTemplate _oReportTemplateBase = null;
        #endregion

        #region Propiedades

        private ReportTemplate _ReportTemplate
        {
            get
            {
                // Cast only; a maintenance object of another type throws InvalidCastException
                // here.
                return (ReportTemplate)_ewMante;
            }
        }

        private brinoria.reports.BaseReportPath _ReportPath
        {
            get
            {
                // Built on first access, taking the server path from the global "wc_iniservidor";
                // later accesses reuse it, so a change to that variable afterwards is not picked
                // up.
                if (_oReportPath == null)
                {
                    _oReportPath = _ReportTemplate._ConfigReportTemplates._GetReportPath();
                    _oReportPath._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                }
                return _oReportPath;
            }
        }

		#endregion
        public frmReplan()
		{
			InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarAccesoFavoritos = false;
            this.ewtextboxNombre.MaxLength = 50;
            btEditFile.Image = Resources.mant_edit_16;
            btImportFile.Image = Resources.open_folder_review_16;
		}

        #region Métodos

        protected override void _Nuevo()
        {
            // A pending record is saved first if it has a name and is being edited, or is a new
            // entry that already has a code.
            if (!string.IsNullOrWhiteSpace(this._ewMante._Nombre))
            {
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || (this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && !string.IsNullOrWhiteSpace(this._ewMante._Codigo)))
                    this._Guardar();
            }
            // A new record is started only if the current one is not already new, so pressing New
            // twice does not throw away the first one.
            if (!this._ReportTemplate._IsNew)
            {
                this._ReportTemplate._New("");
                this._Editar();
            }
        }

        protected override Boolean _Guardar()
        {
            Boolean lbResult = false;

            // The extra questions apply only to a new record with a source template chosen.
            if (_ReportTemplate._IsNew && !string.IsNullOrEmpty(Convert.ToString(ewComboTemplates.SelectedValue)))
            {
                DialogResult lbResposta = _MessageBox(string.Format("¿Desea crear las nuevas plantillas en todas las empresas del grupo?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                _ReportTemplate._TodasEmp = (lbResposta == DialogResult.Yes);

                frmSeleccionarReportBase frmSeleccionar = new frmSeleccionarReportBase();
                lbResposta = frmSeleccionar.ShowDialog();
                // Yes maps to a language base and No to a format base; Cancel aborts with false
                // before the base save runs; any other result leaves _TipoBase as it was.
                switch (lbResposta)
                {
                    case DialogResult.Yes:
                        this._ReportTemplate._TipoBase = ReportTemplate.TipoBase.Idioma;
                        break;
                    case DialogResult.No:
                        this._ReportTemplate._TipoBase = ReportTemplate.TipoBase.Formato;
                        break;
                    case DialogResult.Cancel:
                        return lbResult;
                }
            }
            lbResult = base._Guardar();
            if (lbResult)
            {
                this._oTemplate._Refresh();
                // The code is cleared and set back to the same value, so any setter logic that
                // runs on a change runs again for the saved record.
                String lsCodigo = _ewMante._Codigo;
                _ewMante._Codigo = "";
                _ewMante._Codigo = lsCodigo;
            }

            return lbResult;
        }

        protected override void _Cancelar()
        {
            base._Cancelar();
            // After the base cancel, an unsaved new record is deleted and the form moves to the
            // previous record; with none, a fresh new record is started so the form is not left
            // empty.
            if (this._ReportTemplate._IsNew)
            {
                this._ReportTemplate._Delete();
                this._ReportTemplate._IsNew = false;
                if (this._ReportTemplate.Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Anterior) == null)
                {
                    this._ReportTemplate._New("");
                    this._Editar();
                }
            }
        }

        protected override Boolean _Eliminar()
        {
            if (System.Windows.Forms.DialogResult.Yes == this._MessageBox("Al eliminar la plantilla se eliminarán los ficheros y todas las plantillas de los idiomas y empresa asociadas a ésta  ¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Yes))
            {
                // Company, language and report type are kept before deletion, because a new record
                // started after it must stay in the same scope.
                String lsEmpresa = _ReportTemplate._Empresa;
                String lsIdioma;
				lsIdioma = _ReportTemplate._Idioma;
				var loTipoReport = _ReportTemplate._TipoReport;

				if (base.Eliminar(false) && this._ReportTemplate.Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Anterior) == null)
                {
                    this._ReportTemplate._Empresa = lsEmpresa;
                    this._ReportTemplate._Idioma = lsIdioma;
					this._ReportTemplate._TipoReport = loTipoReport;
					this._ReportTemplate._New("");

					this._Editar();
                }
                // Refreshed whether or not the deletion went through; the result is true even when
                // the user declines.
                this._oTemplate._Refresh();
            }
            return true;
        }

        protected override void _Binding()
        {
            base._Binding();

            // Clearing first matters because _Binding can run again, and adding a second binding
            // to the same property throws ArgumentException.
            txtObsTemplate.DataBindings.Clear();
            txtObsTemplate.DataBindings.Add("Text", _ReportTemplate, "_Observaciones");
            txtFichero.DataBindings.Clear();
            txtFichero.DataBindings.Add("Text", _ReportTemplate, "_FicheroExt");

            if (_ReportTemplate._IsNew)
            {
                DataTable ldtTemplates = _oTemplate._Templates(_ReportTemplate._TipoReport);

                if (ldtTemplates.Rows.Count > 0)
                {
                    // The record's own code is left out of the list; e.g. rows "A","B" with code
                    // "B" give only "A". If nothing is left, the count check skips CopyToDataTable
                    // (which throws on an empty sequence) and the unfiltered table stays.
                    var ldResult = from ldRow in ldtTemplates.AsEnumerable()
                                   where Convert.ToString(ldRow["ID"]) != this._ReportTemplate._Codigo
                                   select ldRow;
                    if (ldResult != null && ldResult.Count() > 0) ldtTemplates = ldResult.CopyToDataTable();
                }

                // Assigning DataSource raises SelectedValueChanged, which this flag suppresses.
                _bLoading = true;
                ewComboTemplates.ValueMember = "ID";
                ewComboTemplates.DisplayMember = "NOMBRE";
                ewComboTemplates.DataSource = ldtTemplates;
                _bLoading = false;
            }

            _bFileCreated = false;

            this._BloquearControles();
        }

        protected override void _BloquearControles()
        {
			// Permissions are set before the base call so it runs with them.
			this._Permitir_edicion_Menu = !_ReportTemplate._ReadOnly;
			this._Permitir_borrado_Menu = !_ReportTemplate._ReadOnly;
            this.btToolStripMantenimientos._Permitir_edicion = !_ReportTemplate._ReadOnly;
			this.btToolStripMantenimientos._Evitar_ReadOnly = false;
			this.btToolStripMantenimientos._Permitir_borrado = !_ReportTemplate._ReadOnly;

            base._BloquearControles();

			if (_ReportTemplate._ReadOnly)
            {
                this.ewtextboxNombre.ReadOnly = true;
                this.txtObsTemplate.ReadOnly = true;
                this.btImportFile.Enabled = this.btEditFile.Enabled = false;
            }
            else
            {
                // Editable records let observations follow the read-only state the base call gave
                // the name box.
                this.txtObsTemplate.ReadOnly = this.ewtextboxNombre.ReadOnly;
                this.btImportFile.Enabled = this.btEditFile.Enabled = true;
            }

            // The file box is always read-only; its value changes only through the edit and import
            // buttons.
            this.txtFichero.ReadOnly = true;
            this.ewPanelPlantillaOrigen.Visible = _ReportTemplate._IsNew;
            // The observations box uses the space freed when the source panel is hidden for saved
            // records.
            txtObsTemplate.Height = _ReportTemplate._IsNew ? 60 : 100;

        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_ReportTemplate._IsNew)
            {
                // _IsNew is cleared first so _Cancelar skips its own delete-and-navigate branch;
                // the cleanup below then removes any created file, deletes the record and leaves
                // no current record.
                this._ReportTemplate._IsNew = false;
                _Cancelar();
                if (_bFileCreated) this._ReportTemplate._RemoveFile();
                this._ReportTemplate._Delete();
                this._ReportTemplate._Estado = ewMante._EstadosMantenimiento.SinRegistro;
            }

            if (_ReportTemplate._Link != null)
            {
                ((dynamic)_ReportTemplate._Link)._Refresh();
            }
            base.OnFormClosing(e);
        }

        #endregion

        #region Eventos

        private void frmReplan_Load(object sender, EventArgs e)
        {
            this.ewtextboxCodigo.SendToBack();

            #region Botonera
            this._btBrowser.NombreMantenimiento = string.Empty;
            // Quotes in company and language are doubled for the filter text; the type code goes
            // in unquoted. The same condition is rebuilt before each browser click so it uses
            // current values.
            this._ReportTemplate.Navegacion._Condicion = this._btBrowser._Condicion = string.Format("EMPRESA = '{0}' AND IDI_PLAN = '{1}' AND TIPO = {2} ", Convert.ToString(_ReportTemplate._Empresa).Replace("'", "''"), Convert.ToString(_ReportTemplate._Idioma).Replace("'", "''"), _ReportTemplate._TipoReport._Codigo);
            this._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(btBrowser__Click_Before);

            #endregion
            // With no language, the template set covers the whole company.
            if (String.IsNullOrEmpty(_ReportTemplate._Idioma))
            {
                _oTemplate = _ReportTemplate._ConfigReportTemplates._GetReportTemplates(_ReportTemplate._Empresa);
            }
            else
            {
                _oTemplate = _ReportTemplate._ConfigReportTemplates._GetReportTemplates(_ReportTemplate._Empresa, _ReportTemplate._Idioma);
            }
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            DialogResult ldResult = DialogResult.No;
            if (_ReportTemplate._IsNew)
            {
                // A new record gets the chosen source template again before editing.
                _ReportTemplate._TemplateBase = _oReportTemplateBase;
            }
            // The three-way prompt appears only for a changed, non-base file: Create (Yes) calls
            // _EditTemplate(false), Edit (No) calls it with true, Cancel does nothing. Without the
            // prompt the result stays No, so the argument is !_IsFileBase.
            if (_ReportTemplate._IsFileChanged && !_ReportTemplate._IsFileBase)
            {
                Dictionary<eBotonesMessagebox, string> ldBotones = new Dictionary<eBotonesMessagebox, string>();
                ldBotones.Add(eBotonesMessagebox.Yes, "Crear");
                ldBotones.Add(eBotonesMessagebox.No, "Editar");
                ldBotones.Add(eBotonesMessagebox.Cancel, "Cancelar");
                ldResult = _MessageBox("¿ Desea crear un nuevo fichero basado en el actual o editar el existente ?",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button3,DialogResult.Cancel,ldBotones);

            }
            if (ldResult != DialogResult.Cancel)
            {
                // Global flag raised only for the duration of the edit.
                EW_GLOBAL._EdicionReportMantePlantillas = true;
                _bFileCreated = _ReportTemplate._EditTemplate(ldResult == DialogResult.No && !_ReportTemplate._IsFileBase);
                EW_GLOBAL._EdicionReportMantePlantillas = false;

                // ReadValue reloads the box from the bound _FicheroExt, which the edit may have
                // changed.
                if (txtFichero.DataBindings.Count > 0)
                    txtFichero.DataBindings[0].ReadValue();
            }
        }

        private void ewComboTemplates_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignores programmatic changes, saved records and empty selections.
            if (!_bLoading && _ReportTemplate._IsNew && !string.IsNullOrEmpty(Convert.ToString(ewComboTemplates.SelectedValue)))
            {
                // If a custom file already exists, confirming removes it; declining restores the
                // previous source, or the first row when none was chosen yet.
                if (!_ReportTemplate._IsFileBase && !_ReportTemplate._IsFileBaseParent && _ReportTemplate._IsCustomFileCreated)
                {
                    if (System.Windows.Forms.DialogResult.Yes == _MessageBox("Ya se ha generado un fichero, si cambia la plantilla de origen se perderán los cambios ¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                    {
                        _ReportTemplate._RemoveFile();
                    }
                    else
                    {
                        _bLoading = true;
                        ewComboTemplates.SelectedValue = _oReportTemplateBase != null ? _oReportTemplateBase._Codigo : ((DataTable)ewComboTemplates.DataSource).Rows[0]["ID"];
                        _bLoading = false;
                    }
                }

                // After a revert, the base is built from the restored value, so it matches what
                // the combo shows.
                _oReportTemplateBase = new ReportTemplate(_ReportTemplate._ConfigReportTemplates);
                _oReportTemplateBase._Codigo = Convert.ToString(ewComboTemplates.SelectedValue);
                _ReportTemplate._TemplateBase = _oReportTemplateBase;
                _ReportTemplate._Fichero = _oReportTemplateBase._Fichero;
                if (txtFichero.DataBindings.Count > 0)
                    txtFichero.DataBindings[0].ReadValue();
            }
        }

        private void btBrowser__Click_Before(ref Boolean tlOk)
        {
            #region Botonera
            this._btBrowser.NombreMantenimiento = string.Empty;
            this._ReportTemplate.Navegacion._Condicion = this._btBrowser._Condicion = string.Format("EMPRESA = '{0}' AND IDI_PLAN = '{1}' AND TIPO = {2} ", Convert.ToString(_ReportTemplate._Empresa).Replace("'", "''"), Convert.ToString(_ReportTemplate._Idioma).Replace("'", "''"), _ReportTemplate._TipoReport._Codigo);
            #endregion
        }

        private void btImportFile_Click(object sender, EventArgs e)
        {
            System.IO.FileInfo loFichero;
            string lsCarpetaIni;
            Boolean lbReportExist = false;
            Boolean lbResult = true;
            // A confirmation is asked only when the current file is custom and may be removed.
            if (_ReportTemplate._FileCanBeRemoved() && _ReportTemplate._IsCustomFileCreated)
            {
                lbResult = (System.Windows.Forms.DialogResult.Yes == _MessageBox("Si cambia la plantilla se perderá el fichero actual ¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No));
            }

            if (lbResult)
            {
                // The dialog starts in the stored-reports folder under the server path.
                lsCarpetaIni = Path.Combine(_ReportPath._PathServer, _ReportPath._IniPamReportStoredPath);
                openFileDialog1.InitialDirectory = lsCarpetaIni;
                openFileDialog1.Filter = "(*.report)|*.report";
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.Multiselect = false;
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(openFileDialog1.FileName))
                {
                    loFichero = new FileInfo(openFileDialog1.FileName);
                    // The extension test is case-sensitive, so "X.REPORT" ends in the invalid-type
                    // message.
                    if (loFichero.Extension == ".report")
                    {

                        // The overwrite check runs only for a file outside that folder (folder
                        // compared case-insensitively) whose name is not a base file; e.g. picking
                        // C:\tmp\a.report when the folder holds a.report asks first.
                        if (loFichero.DirectoryName.ToLower() != lsCarpetaIni.ToLower() && !this._ReportTemplate.IsFileBase(loFichero.Name))
                            lbReportExist = File.Exists(Path.Combine(lsCarpetaIni, loFichero.Name));

                        if (!lbReportExist || (lbReportExist && System.Windows.Forms.DialogResult.Yes == _MessageBox(string.Format("Ya que existe uno con el mismo nombre." + System.Environment.NewLine + "¿Desea sobreescribirlo?"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No)))
                        {
                            string lsFicheroOld = _ReportTemplate._FicheroExt;
                            if (!_ReportTemplate._ChangeFile(loFichero))
                            {
                                _MessageBox("Se ha producido un error al intentar copiar el fichero.", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, DialogResult.No);
                            }
                            else
                            {
                                // Once the copy succeeds, the previous file is removed if the name
                                // changed.
                                if (lbResult && lsFicheroOld != _ReportTemplate._FicheroExt)
                                {
                                    _ReportTemplate._RemoveFile(lsFicheroOld);
                                }

                                if (txtFichero.DataBindings.Count > 0)
                                    txtFichero.DataBindings[0].ReadValue();
                            }
                        }
                    }
                    else
                    {
                        _MessageBox(string.Format("El tipo de fichero seleccionado no es válido, solo se pueden importar reports"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
            }
        }

		#endregion

		/// <inheritdoc/>
		protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape on a new record closes the form, so OnFormClosing's cleanup runs; the key
			// still passes to the base handler.
			if (keyData == Keys.Escape && _ReportTemplate._IsNew) this.Close();
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}

}
