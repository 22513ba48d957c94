/*
 * Runs a company wizard whose tabs hold a general-data page, a logo page and, for any type other
 * than "Normal", a consolidation page. The constructor builds the designer layout, then LoadIni
 * embeds the three page controls and registers the data and logo steps. This control observes the
 * general-data page, so each type change it reports adds or removes the consolidation step in
 * OnNext. The name typed here is copied into the shared entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase.Clases;
using brinoria.empresa.Forms;
using brinoria.empresa.UserControls;

namespace brinoria.ewbase.UserControls
{
	public partial class EmpresaAsistenteDatosEmpresa : MultiPagesWizard,IObserver<CambioTipoEmpresa>
	{
		public EmpresaPaginaGeneralDatosGenerales _DatosEmpresa;
		public EmpresaPaginaGeneralLogo _LogoEmpresa;
		public EmpresaPaginaGeneralConsolidada _ConsolidaEmpresa;
		/// <summary>
		/// Set by _GuardarDatosConsolidadas: true only when the selected-companies table has at
		/// least one row.
		/// </summary>
		public bool _ConsolidacionDefinida;

		/// <summary>
		/// For "Normal" the step is removed, its selections cleared and _EmpStock set to the
		/// company's own _Codigo; any other type adds the step.
		/// </summary>
		public void OnNext(CambioTipoEmpresa toCambioTipoEmpresa)
		{
			PaginaPasoWizard loPagina = new PaginaPasoWizard();
			loPagina._NombrePagina = "tabPageConsolida";
			loPagina._DescripcionPaso = "Consolidada";
			if (toCambioTipoEmpresa._TipoEmpresa == "Normal")
			{
				_RemovePage(loPagina);
				_GuardarDatosConsolidadas(true);
				if (_ConsolidaEmpresa._ewMante != null)
				{
					((brinoria.empresa.Empresa)_ConsolidaEmpresa._ewMante)._EmpStock = _ConsolidaEmpresa._ewMante._Codigo;
				}
			}
			else
			{
				_AddPage(loPagina);
			}
		}

		public void OnCompleted()
		{
		}

		public void OnError(Exception error)
		{
		}

		public EmpresaAsistenteDatosEmpresa()
		{
			InitializeComponent();
			LoadIni();
		}

		private void LoadIni()
		{
			//empresa
			_DatosEmpresa = new EmpresaPaginaGeneralDatosGenerales();
			_DatosEmpresa.MinimumSize = this.Size;
			_DatosEmpresa.Size = this.Size;
			_DatosEmpresa.BackColor = System.Drawing.Color.White;
			_DatosEmpresa.Dock = DockStyle.Fill;
            this.ewtlpDatosEmpresa.Controls.Add(this._DatosEmpresa, 0, 1);
            // Makes OnNext run whenever the data page reports a type change.
            _DatosEmpresa.Subscribe(this);

			//logo
			_LogoEmpresa = new EmpresaPaginaGeneralLogo();
			_LogoEmpresa.MinimumSize = this.Size;
			_LogoEmpresa.Size = this.Size;
			_LogoEmpresa.BackColor = System.Drawing.Color.White;
			_LogoEmpresa.Dock = DockStyle.Fill;
			_LogoEmpresa.Padding = new System.Windows.Forms.Padding(5, 30, 0, 0);
			this.tabPageLogo.Controls.Add(this._LogoEmpresa);

			//consolidaciones
			_ConsolidaEmpresa = new EmpresaPaginaGeneralConsolidada();
			_ConsolidaEmpresa.MinimumSize = this.Size;
			_ConsolidaEmpresa.Size = this.Size;
			_ConsolidaEmpresa.BackColor = System.Drawing.Color.White;
			_ConsolidaEmpresa.Dock = DockStyle.Fill;
			_ConsolidaEmpresa.Padding = new System.Windows.Forms.Padding(20,120,20,20);
			this.tabPageConsolida.Controls.Add(this._ConsolidaEmpresa);


			tabPageDatos.BackColor = System.Drawing.Color.White;
			tabPageLogo.BackColor = System.Drawing.Color.White;


			// Only two steps here; OnNext adds the consolidation step later.
			PaginaPasoWizard loPagina = new PaginaPasoWizard();
			loPagina._NombrePagina = "tabPageDatos";
			loPagina._DescripcionPaso = "Datos empresa";
			this._AddPage(loPagina);

			loPagina = new PaginaPasoWizard();
			loPagina._NombrePagina = "tabPageLogo";
			loPagina._DescripcionPaso = "Logo";
			this._AddPage(loPagina);

			LoadPage(_ActivePage._NombrePagina);
		}

		private void LoadPage(string tcPagina)
		{
			// Binds the consolidation page only when it is the target and the company is
			// "Consolidada".
			if (tcPagina == "tabPageConsolida" && _DatosEmpresa._ewMante!=null && ((brinoria.empresa.Empresa)_DatosEmpresa._ewMante)._Tipo == "Consolidada")
			{
				_ConsolidaEmpresa._Binding();
			}

			// Looks up the tab by Name, so each step's _NombrePagina must equal a tab Name.
			this.ewTabControlEmpresa.SelectedTab = this.ewTabControlEmpresa.TabPages[tcPagina];
		}

		private void ewTextboxNombre_Validated(object sender, EventArgs e)
		{
			this._DatosEmpresa._ewMante._Nombre = this.ewTextboxNombre.Text;
		}

		/// <summary>
		/// If the move failed, the tab of the current active page is selected again.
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

		public void _RevisarNombre()
		{
			// Copies the entity name into the box only when the box is blank, so typed text is
			// kept.
			if (!string.IsNullOrWhiteSpace(this._DatosEmpresa._ewMante._Nombre) && string.IsNullOrWhiteSpace(this.ewTextboxNombre.Text))
			{
				this.ewTextboxNombre.Text = this._DatosEmpresa._ewMante._Nombre;
			}
		}

		public void _GuardarDatosConsolidadas(bool tlBorrar = false)
		{
			if(_ConsolidaEmpresa._ewMante==null)
			{
				return;
			}
			
			object laDatos = _ConsolidaEmpresa._ObtenerDato("DataTableEmpresas");
			if (laDatos != null)
			{
				DataTable loTabla = new DataTable();
				if (!tlBorrar)
				{
					// Expects a list whose item at index 1 is the DataTable.
					loTabla = (DataTable)((List<object>)laDatos)[1];
					_ConsolidacionDefinida = loTabla != null && loTabla.Rows.Count>0;
				}
				else
				{
					// A blank new table is passed below, clearing the consolidated companies.
					_ConsolidacionDefinida = false;
				}
				((brinoria.empresa.Empresa)_ConsolidaEmpresa._ewMante)._SetConsolidadas(loTabla);
			}
		}

	}
}
