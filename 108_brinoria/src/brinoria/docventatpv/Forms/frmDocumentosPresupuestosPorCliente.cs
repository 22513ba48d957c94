/*
 * Lists quotes for one customer on top of frmDocumentosPorCliente, using a Presupuestos listing.
 * It hides every control in the inherited customer box's parent and puts a control there that
 * takes either a regular or a future customer. When that control's code changes, the handler
 * stores it in _Cliente and refreshes. Refresh options add a combined cancelled/transferred filter
 * and a FuturoClienteUnico filter, and result columns are dropped according to global settings.
 * The change handler is attached only in OnShown, after the base OnShown has run.
 */
using brinoria.botones.Clases;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docventatpv.Forms
{
	public class frmDocumentosPresupuestosPorCliente : frmDocumentosPorCliente
	{
		private IContainer components;

		protected brinoria.txtbox.UserControls.ucClienteNormalPotencial txtCliente2;

		public new bool _EsFuturoCliente
		{
			get
			{
				return txtCliente2._EsFuturoCliente;
			}
			set
			{
				txtCliente2._EsFuturoCliente = value;
			}
		}

		public new string _Codigo
		{
			get
			{
				return txtCliente2._Codigo;
			}
			set
			{
				// The getter reads txtCliente2 itself, so the control's current customer kind is
				// written back to it before the code is set.
				txtCliente2._EsFuturoCliente = _EsFuturoCliente;
				txtCliente2._Codigo = value;
			}
		}

		private static brinoria.listados.Clases.Listados GetListadosInstance()
		{
			return new brinoria.listados.Listados.Presupuestos();
		}

		public frmDocumentosPresupuestosPorCliente()
			: base(GetListadosInstance())
		{
			InitializeComponent();
			_Pantalla = "PRECLI";
			base.Text = "Presupuestos por cliente";
			btListar.Text = "        &Listado de presupuestos";
			_ShowTraspasados(tlShow: true);
			_ShowCancelados(tlShow: true);
			_ShowTipoDoc(tlShow: false);
			_ShowReservas(tlShow: false);
			// This hides txtCliente too, not only its siblings, so txtCliente2 is left as the only
			// visible control filling that parent.
			foreach (Control control in txtCliente.Parent.Controls)
			{
				control.Visible = false;
			}
			txtCliente.Parent.Controls.Add(txtCliente2);
			txtCliente2.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Returns the same table, whether or not the clipot column was there.
		/// </summary>
		protected override DataTable _FiltrarDataTableCabeceras(DataTable toDatos)
		{
			if (toDatos.Columns.Contains("clipot"))
			{
				toDatos.Columns.Remove("clipot");
			}
			return toDatos;
		}

		protected override DataTable _Refrescar_Datos_ExecuteListado(brinoria.listados.Clases.Listados toLis)
		{
			// The results and column masks are built before any pruning. Each later step removes a
			// column only when its global flag is false, and wl_color governs both talla and
			// color.
			toLis._Resultados = toLis._DataTable();
			toLis._SetColumnMasks();
			DataTable obj = toLis._Resultados;
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && obj.Columns.Contains("cajas"))
			{
				obj.Columns.Remove("cajas");
			}
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && obj.Columns.Contains("peso"))
			{
				obj.Columns.Remove("peso");
			}
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && obj.Columns.Contains("talla"))
			{
				obj.Columns.Remove("talla");
			}
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && obj.Columns.Contains("color"))
			{
				obj.Columns.Remove("color");
			}
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) && obj.Columns.Contains("obra"))
			{
				obj.Columns.Remove("obra");
			}
			return obj;
		}

		private void txtCliente2__CodigoChanged(string tcCodigo, bool tlEsClientePotencial)
		{
			// Refreshes only on a real change. Resetting the selected index to 0 keeps a stale row
			// position from being applied to the new customer's list.
			if (_Cliente != tcCodigo)
			{
				_Cliente = tcCodigo;
				_lLastSelectedIndex = 0;
				_Refrescar_Datos();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			// Validation is turned off on the hidden original box before the base OnShown runs.
			txtCliente._Validar_Codigo = false;
			base.OnShown(e);
			if (_FiltrarDivisa && !string.IsNullOrWhiteSpace(_Divisa))
			{
				_ObtenerControlDivisa()._Codigo = _Divisa;
			}
			// Subscribing here means code changes made while the form is first shown do not
			// trigger a refresh.
			txtCliente2._CodigoChanged += txtCliente2__CodigoChanged;
		}

		protected override listados.Clases.Listados _Refrescar_Datos_Cargar_Opciones_Listado(listados.Clases.Listados toList = null)
		{
			toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
			toList._Opciones.Add("lMostrarlineas", false);
			// With both third options checked, no option is sent. Every other combination maps to
			// a value above zero, so it is always added.
			if (!(rbTrasp3.Checked && rbCancel3.Checked))
			{
				int num = calcularValorOpcionFiltro();
				if (num > 0)
				{
					toList._Opciones.Add("nTodosCanceladosTr", num);
				}
			}
			if (!string.IsNullOrEmpty(_Cliente))
			{
				toList._Filtros.Add("FuturoClienteUnico", _Cliente);
			}
			toList._AplicarIVAIncluido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc"));
			return toList;
		}

		private int calcularValorOpcionFiltro()
		{
			// The cancelled radio sets the tens digit and the transferred radio sets the units
			// digit. For example, rbCancel2 with rbTrasp3 gives 10+2=12, which returns 1; with
			// neither second nor third option checked, the sum is 0, which returns 7.
			int num = 0;
			if (rbCancel3.Checked)
			{
				num += 20;
			}
			else if (rbCancel2.Checked)
			{
				num += 10;
			}
			if (rbTrasp3.Checked)
			{
				num += 2;
			}
			else if (rbTrasp2.Checked)
			{
				num++;
			}
			int result = 0;
			switch (num)
			{
			case 22:
				result = 0;
				break;
			case 21:
				result = 2;
				break;
			case 20:
				result = 3;
				break;
			case 12:
				result = 1;
				break;
			case 11:
				result = 6;
				break;
			case 10:
				result = 5;
				break;
			case 2:
				result = 4;
				break;
			case 1:
				result = 8;
				break;
			case 0:
				result = 7;
				break;
			}
			return result;
		}

		protected override listados.Clases.Listados _Refrescar_Detalle_Cargar_Opciones_Listado(listados.Clases.Listados toList)
		{
			// This calls the base data-options method, not this class's override, so the detail
			// listing gets neither the status option nor the customer filter.
			toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
			toList._Opciones.Add("lMostrarlineas", true);
			toList._Opciones.Add("lMostrarnotas", _MostrarDefinicionArticulo);
			return toList;
		}

		protected override void btCapturar_Click(object sender, EventArgs e)
		{
			btListados btListados = new btListados();
			btListados._NombreListado = "PRES_LIS";
			if (!string.IsNullOrWhiteSpace(_Cliente))
			{
				listados.Clases.ConfiguradorFiltroVisual configuradorFiltroVisual = new listados.Clases.ConfiguradorFiltroVisual();
				configuradorFiltroVisual._Unico = _Cliente;
				// The range for the current customer kind gets the customer, and the other kind's
				// range is set to an empty value.
				btListados._DefaultValues.Add(txtCliente2._EsFuturoCliente ? "txtFuturoClienteDesdeHasta" : "txtClienteDesdeHasta", configuradorFiltroVisual);
				listados.Clases.ConfiguradorFiltroVisual configuradorFiltroVisual2 = new listados.Clases.ConfiguradorFiltroVisual();
				configuradorFiltroVisual2._Unico = "";
				btListados._DefaultValues.Add(txtCliente2._EsFuturoCliente ? "txtClienteDesdeHasta" : "txtFuturoClienteDesdeHasta", configuradorFiltroVisual2);
			}
			btListados.PerformClick();
		}

		public void _UpdateCodigoCliente(string tcCodigo, bool tlEsFuturoCliente = false)
		{
			if (!tlEsFuturoCliente)
			{
				txtCliente2._ShowCliente(tcCodigo);
			}
			else
			{
				txtCliente2._ShowFuturoCliente(tcCodigo);
			}
		}

		protected internal override void _Refrescar_Datos()
		{
			// Falls back to the control's code when _Cliente is still empty, before the base
			// refresh runs.
			if (string.IsNullOrWhiteSpace(_Cliente) && !string.IsNullOrWhiteSpace(txtCliente2._Codigo))
			{
				_Cliente = txtCliente2._Codigo;
			}
			base._Refrescar_Datos();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentosPresupuestosPorCliente));
			this.txtCliente2 = new brinoria.txtbox.UserControls.ucClienteNormalPotencial();
			this.panelTipoDoc.SuspendLayout();
			this.panelReservas.SuspendLayout();
			this.panelTrasp.SuspendLayout();
			this.panelCancel.SuspendLayout();
			this._oTablePpal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// btListar
			// 
			this.btListar.Image = ((System.Drawing.Image)(resources.GetObject("btListar.Image")));
			this.btListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btRefrescar
			// 
			this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
			// 
			// btVerPedido
			// 
			this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
			// 
			// btImprimir1
			// 
			this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
			// 
			// btSalir1
			// 
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			// 
			// txtCliente2
			// 
			this.txtCliente2._Codigo = "";
			this.txtCliente2._EsFuturoCliente = false;
			this.txtCliente2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCliente2.Location = new System.Drawing.Point(5, 28);
			this.txtCliente2.Margin = new System.Windows.Forms.Padding(2);
			this.txtCliente2.Name = "txtCliente2";
			this.txtCliente2.Size = new System.Drawing.Size(414, 30);
			this.txtCliente2.TabIndex = 1;
			// 
			// frmDocumentosPresupuestosPorCliente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1013, 726);
			this.Name = "frmDocumentosPresupuestosPorCliente";
			this.Controls.SetChildIndex(this.btVerAlbaran, 0);
			this.Controls.SetChildIndex(this.btVerPedido, 0);
			this.Controls.SetChildIndex(this.btImprimir1, 0);
			this.Controls.SetChildIndex(this.btCapturarArt, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this._oTablePpal, 0);
			this.Controls.SetChildIndex(this.btListar, 0);
			this.panelTipoDoc.ResumeLayout(false);
			this.panelTipoDoc.PerformLayout();
			this.panelReservas.ResumeLayout(false);
			this.panelReservas.PerformLayout();
			this.panelTrasp.ResumeLayout(false);
			this.panelTrasp.PerformLayout();
			this.panelCancel.ResumeLayout(false);
			this.panelCancel.PerformLayout();
			this._oTablePpal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
