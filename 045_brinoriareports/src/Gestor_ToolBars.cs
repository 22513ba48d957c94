/*
 * Adds report-specific entries to the designer's toolbar and lets them insert expression variables
 * into the open report. CustomMenuItems._CreaMenus takes the designer's main form, reads its
 * private toolbar manager by reflection, replaces the global-variable and add-expression entries
 * under Objects, and hides or disables some View entries. Each entry derives from MenuItem: its
 * click handler shows a dialog, builds an IEngineExpression from the user's choice and hands it to
 * _SetExpresion. That method rewrites the expression of every selected variable element or, when
 * nothing is selected, adds a new variable to the first visible section of each page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Sage.Reporting.Engine.UserInterface;
using Sage.Reporting.Engine.Model;
using brinoria.reports.Form;
using Sage.Reporting.Model;
using System.Reflection;

using DevComponents.DotNetBar;
using static brinoria.reports.BaseGeneratorElementAlign;
using TextAlign = Sage.Reporting.Model.TextAlign;
using Sage.Designer.Model;

namespace brinoria.reports {
	/// <summary>
	/// Lists the report's global variables and inserts the chosen one as a GetVariable expression.
	/// </summary>
	public class InfoMenuItem : MenuItem {
		private Form.FormInfo _oFormInfo;
		
		public InfoMenuItem(string tcName, Report toReport)
			: base(tcName, toReport) {
				this.Text="Ver variables globales";
				this.Image = brinoria.reports.Properties.Resources.info_16;
		}
		protected override void _Click(object sender, EventArgs e) {
			if (_ValidaReport()) {
				// The click does nothing unless the report carries at least one global variable
				// row.
				if (_oReport!=null && _oReport._DataTrasp!=null && _oReport._DataTrasp._GlobalVar!= null && _oReport._DataTrasp._GlobalVar.Rows.Count>0){
					// The form is created and bound to the global-variable table on the first
					// click only, and later clicks reuse it.
					if (_oFormInfo==null){
						_oFormInfo=new brinoria.reports.Form.FormInfo();
						_oFormInfo._ShowButtons=true;
						_oFormInfo._DataSource=_oReport._DataTrasp._GlobalVar;
					}
					if (System.Windows.Forms.DialogResult.OK == _oFormInfo.ShowDialog()){
						GlovaBarExpression loExpresion = new GlovaBarExpression();
						// The first column of the selected row gives the name, and the _VarName
						// setter normalizes it.
						loExpresion._VarName = System.Convert.ToString(_oFormInfo._RowSelected[0]).Trim();
						_SetExpresion(loExpresion);
					}
				}
			}
		}
	}
	public class AddFieldMenuItem : MenuItem {
		public AddFieldMenuItem(string tcName, Report toReport)
			: base(tcName, toReport) {
				this.Text="Añadir expresión";
				this.Image = brinoria.reports.Properties.Resources.insert_linea_16x16;
		}
		
		protected override void _Click(object sender, EventArgs e) {
			// The expression tree dialog is filled with the report's document name, data
			// configuration and document type before it is shown.
			Form.FormExpression loExpressionForm = new Form.FormExpression();

			if (_ValidaReport()) {
				loExpressionForm._DocumentName = _oReport._DataTrasp._DocumentName;
				loExpressionForm._DataTraspConfig = _oReport._DataTrasp._DataTraspConfig;
				loExpressionForm._TipoDocumento = _oReport._TipoDocumento;

				if (System.Windows.Forms.DialogResult.OK == loExpressionForm.ShowDialog()) {
					TreeNode toNodeSelected = loExpressionForm._SelectedNode;
					IEngineExpression oEngine;
					// Exact type checks are used, so any node type other than these two falls
					// through to the NodeFieldAdi branch.
					if ((toNodeSelected.GetType() == typeof(NodePath))) {
						oEngine = new SQLValorExpression(_oReport);
						List<NodePath> toPathNodeSelected = new List<NodePath>();

						// The loop climbs from the selected node toward the root and stops at the
						// root or at a node flagged _AddON. The list therefore runs leaf first,
						// and index 0 is the field that was picked.
						while (toNodeSelected.Parent != null && !((NodePath)toNodeSelected)._AddON) {
							toPathNodeSelected.Add((NodePath)toNodeSelected);
							toNodeSelected = toNodeSelected.Parent;
						}

						((SQLValorExpression)oEngine)._VarName = toPathNodeSelected[0].Text;
						((SQLValorExpression)oEngine)._PathNodeSelected = toPathNodeSelected;
					} else if ((toNodeSelected.GetType() == typeof(NodeTextAdi))) {
						oEngine = new CampoAdicionalesTextExpression();
						((CampoAdicionalesTextExpression)oEngine)._Codigo = ((NodeTextAdi)toNodeSelected).Codigo;
						((CampoAdicionalesTextExpression)oEngine)._TipoDocumento = _oReport._TipoDocumento;
						((CampoAdicionalesTextExpression)oEngine)._ReportObject = _oReport._TableName;
						((CampoAdicionalesTextExpression)oEngine)._VarName = toNodeSelected.Text;
					}
					else {
						oEngine = new CampoAdicionalesFieldExpression();
						((CampoAdicionalesFieldExpression)oEngine)._Codigo = ((NodeFieldAdi)toNodeSelected).Codigo;
						((CampoAdicionalesFieldExpression)oEngine)._TipoDocumento = _oReport._TipoDocumento;
						((CampoAdicionalesFieldExpression)oEngine)._ReportObject = _oReport._TableName;
						((CampoAdicionalesFieldExpression)oEngine)._VarName = toNodeSelected.Text;
					}

					// All three kinds of expression reach the report by the same route.
					_SetExpresion(oEngine);
				}
			}
		}
	}

	/// <summary>
	/// Base for toolbar entries that work on the report open in the designer. It finds the main
	/// form and its design surface by control name on first use and caches both.
	/// </summary>
	public abstract class MenuItem : DevComponents.DotNetBar.ButtonItem {
		protected Report _oReport;
		private System.Windows.Forms.Form _oMainForm;
		private System.Windows.Forms.Form _MainForm {
			get {
				if(_oMainForm==null){
					_oMainForm=System.Windows.Forms.Application.OpenForms["MainForm"];
				}
				return _oMainForm;
			}
		}

		private DesignSurface _oDesignSurface;
		private DesignSurface _DesignSurface {
			get {
				if (_oDesignSurface == null) {
					_oDesignSurface = (DesignSurface)_MainForm.Controls["designSurface"];
				}
				return _oDesignSurface;
			}
		}

		public MenuItem(string tcName, Report toReport)
			: base(tcName) {
				_oReport = toReport;
				// Every click goes to the subclass's _Click.
				this.Click += new EventHandler(_Click);
		}

		protected abstract void _Click(object sender, EventArgs e);
		/// <summary>
		/// Shows a stop message and returns false when the design surface has no report loaded.
		/// </summary>
		public bool _ValidaReport() {
			if (_DesignSurface.ActualReport == null) {
				System.Windows.Forms.MessageBox.Show("No se puede añadir un campo si no hay un report cargado.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			return true;
		}
		public bool _SetExpresion(IEngineExpression toEngine) {
			try {
				Sage.Reporting.Engine.Model.Variable loElemento;
				string lcExpresion = toEngine._GenerateExpression();

				// The design surface, seen as the text style editor service, exposes the elements
				// currently selected.
				if (((Sage.Reporting.Model.ITextStyleEditorService)_DesignSurface).Elements.Length != 0) {
					IFormattedElement[] toElementos = ((Sage.Reporting.Model.ITextStyleEditorService)_DesignSurface).Elements;
					foreach (IFormattedElement loElem in toElementos) {
						// Only selected Variable elements get the new expression; other selected
						// elements are skipped.
						if (loElem is Sage.Reporting.Engine.Model.Variable) {
							loElemento = (Sage.Reporting.Engine.Model.Variable)loElem;
							loElemento.Expression = lcExpresion;
						}
					}
				} else {
					IReport loReport = _DesignSurface.ActualReport;
					foreach (IPage loPagina in loReport.Pages) {
						foreach (ISection loSeccion in loPagina.Sections) {
							// A variable 200 by 40 is placed 10 units inside the page margins. The
							// break after it means each page gets at most one new element, in its
							// first visible section.
							if (loSeccion.Visible) {
								loElemento = new Sage.Reporting.Engine.Model.Variable();

								loElemento.Name = _ManageNameVar(loReport, toEngine._VarName);
								loElemento.AutoGrow = true;
								loElemento.WordWrap = true;
								loElemento.TextStyle.Bold = false;
								loElemento.Expression = lcExpresion;
								loElemento.TextStyle.Alignment = TextAlign.Left;
								loElemento.TextStyle.Size = 7.0f;
								loElemento.TextStyle.FontName = "Verdana";
								loElemento.Dimension = new System.Drawing.Size(200, 40);
								loElemento.Location = new PointF(loPagina.LeftMargin + 10, loPagina.TopMargin + 10);
								//Añadimos el text a la sección
								loSeccion.Children.Add(loElemento);

								//Ajustamos para que quepa en la sección
								if (loSeccion.Dimension.Height < loElemento.Dimension.Height) {
									// Example: a section 30 high receiving the 40-high element
									// grows to 60 (40 + 20).
									loSeccion.Dimension = new System.Drawing.SizeF(loSeccion.Dimension.Width, loElemento.Dimension.Height + 20);
								}
								break;
							}
						}
					}
				}
				return true;
			} catch (Exception toException) {
				// Any failure is shown in a message box, and the method returns false instead of
				// throwing.
				System.Windows.Forms.MessageBox.Show(toException.Message, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
		}
		/// <summary>
		/// Gathers the names of every direct child of every section on every page, then appends 1,
		/// 2, and so on to the wanted name until it is unused. Example: with "sqlvalor" and
		/// "sqlvalor1" taken, the result is "sqlvalor2".
		/// </summary>
		private String _ManageNameVar(IReport toReport, string tcVarName) {
			int lnContador = 1;
			String lcNewVarName;

			List<String> toNames = new List<String>();

			foreach (IPage loPagina in toReport.Pages) {
				foreach (ISection loSection in loPagina.Sections) {
					foreach (IElement loElement in loSection.Children) {
						toNames.Add(loElement.Name);
					}
				}
			}
			lcNewVarName = tcVarName;
			while (toNames.Contains(lcNewVarName)) {
				lcNewVarName = String.Format("{0}{1}", tcVarName, lnContador++);
			}

			return lcNewVarName;
		}
	}

	public class CustomMenuItems{
		/// <summary>
		/// The whole body runs inside a catch-all, so any exception ends the remaining steps
		/// without notice.
		/// </summary>
		public static void _CreaMenus(Report toReport) {
			try{
				DesignSurface loDesignSurface = (DesignSurface)System.Windows.Forms.Application.OpenForms["MainForm"].Controls["designSurface"];

				// The toolbar manager is a non-public instance field of the main form, so it is
				// read by reflection.
				FieldInfo loField = System.Windows.Forms.Application.OpenForms["MainForm"].GetType().GetField("dotNetBarManager", BindingFlags.NonPublic | BindingFlags.Instance);
				DotNetBarManager loDotnetBarManager = (DotNetBarManager) loField.GetValue(System.Windows.Forms.Application.OpenForms["MainForm"]);
				
				ButtonItem loButtonItem;
				// Only the first bar is changed; its name is used to look it up again below.
				string lcCurrentBar = loDotnetBarManager.Bars[0].Name;
				
				if (toReport._DataTrasp != null && loDotnetBarManager.Bars[lcCurrentBar].Items.Contains("Objects")){
					// An entry left by an earlier call is removed first, so repeated calls neither
					// add the same entry twice nor keep the earlier report.
					if(loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems.Contains("InfoMenuItem")){
						loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems.Remove(loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems["InfoMenuItem"]);
					}
					// The global-variable entry is added only when the report has global
					// variables, and it starts a new group in the menu.
					if(toReport._DataTrasp._GlobalVar.Rows.Count>0){
						loButtonItem = new InfoMenuItem("InfoMenuItem", toReport);
						loButtonItem.BeginGroup = true;
						loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems.Add(loButtonItem);
					}
					// The data configuration is loaded before its table count is checked below.
					if (!toReport._DataTrasp._DataTraspConfig._IsLoad()){
						toReport._DataTrasp._DataTraspConfig._Load();
					}
					if(loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems.Contains("AddFieldMenuItem")){
						loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems.Remove(loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems["AddFieldMenuItem"]);
					}
					// The add-expression entry appears only when the configuration has at least
					// one table.
					if(toReport._DataTrasp._DataTraspConfig._Tables.Count > 0){
						loButtonItem = new AddFieldMenuItem("AddFieldMenuItem", toReport);
						loDotnetBarManager.Bars[lcCurrentBar].Items["Objects"].SubItems.Add(loButtonItem);
					}
				}

				// In the View menu, the reset-default-view entry is hidden and the preview entry
				// is disabled when present.
				if (loDotnetBarManager.Bars[lcCurrentBar].Items.Contains("View")){
					if (loDotnetBarManager.Bars[lcCurrentBar].Items["View"].SubItems.Contains("ResetDefaultView")){
						loButtonItem = (ButtonItem)loDotnetBarManager.Bars[lcCurrentBar].Items["View"].SubItems["ResetDefaultView"];
						loButtonItem.Visible=false;
					}

					if (loDotnetBarManager.Bars[lcCurrentBar].Items["View"].SubItems.Contains("Preview")){
						loButtonItem = (ButtonItem)loDotnetBarManager.Bars[lcCurrentBar].Items["View"].SubItems["Preview"];
						loButtonItem.Enabled=false;
					}
				}
			}
			catch{}
		}
	}
}
