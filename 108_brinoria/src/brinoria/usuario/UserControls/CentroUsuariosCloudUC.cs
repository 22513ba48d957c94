/*
 * A Windows Forms user control that shows an access tree on the left and two access grids on the
 * right, the main grid showing entry data and the secondary grid showing connection data.
 * Selecting a tree node reloads both grids for that node, and OnLoad subscribes the tree and grid
 * events after the first load. Changes to accesses, user data or node states redraw tree images
 * and reload the grids, and denying entry from the main grid reloads the listing. The red footer
 * legend is visible only when CentroUsuarios reports users not yet unified.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.usuario.interficies;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.usuario.UserControls
{
	public class CentroUsuariosCloudUC : CentroUsuariosBaseUC
	{
		private IContainer components;

		private ewpanel panelDefinicionPpal;

		private ewlabel lblDefinicionPpal;

		private ewpanel panelDefinicionSecundario;

		private ewlabel lblDefinicionSecundario;

		private ewpanel panelNombrePrincipal;

		private ewlabel lbltituloListadoPrincipal;

		private ewpanel panelListadoSecundario;

		private GridAccesosUC gridAccesosSecundario;

		private ewpanel panelNombreSecundario;

		private ewlabel lbltituloListadoSecundario;

		private ewpanel ewpanellistado;

		private GridAccesosUC gridAccesosPpal;

		private ewpanel panelTituloGeneralCloudId;

		private ewlabel lblInstruccionesCloud;

		private ewlabel lblTituloCloud;

		private ewpanel panelPieGeneralCloudId;

		private ewlabel lblLeyendaCloud;

		private ewpanel panelRojo;

		private ArbolAccesosUC _oArbolDefinicionAccesos;

		public CentroUsuariosCloudUC()
		{
			InitializeComponent();
			// The grid modes set here replace the designer values, where the main grid is Normal,
			// but only at runtime: not in the designer and only when EW_GLOBAL._EsEjecutable is
			// set.
			if (!base.DesignMode && EW_GLOBAL._EsEjecutable)
			{
				gridAccesosPpal.MostrarDatosDe = GridAccesosUC.TipoDatos.SoloEntrada;
				gridAccesosSecundario.MostrarDatosDe = GridAccesosUC.TipoDatos.SoloConexion;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (EW_GLOBAL._EsEjecutable)
			{
				Listado_obtener_datos();
				Suscripcion_Eventos();
				panelPieGeneralCloudId.Visible = CentroUsuarios.ExistenUsuariosSinUnificar();
			}
		}

		public void RecargarArbol()
		{
			if (_oArbolDefinicionAccesos != null)
			{
				// The selected node's full path is passed to CrearArbol as the key of the node
				// that was selected before the rebuild.
				string strClaveNodo = _oArbolDefinicionAccesos.SelectedNode.FullPath;
				_oArbolDefinicionAccesos.CrearArbol(strClaveNodo);
			}
		}

		public override void ObtenerDatosListado(INodoArbolAccesosInfo infoNodo = null)
		{
			OnDataUpdating(null);
			// The handler is detached while the main grid reloads, so no DenegarEntrada raised
			// during ObtenerDatos is handled. It is attached again once the title is set.
			gridAccesosPpal.DenegarEntrada -= GridAccesosPpal_DenegarEntrada;
			gridAccesosPpal.ObtenerDatos(infoNodo);
			lbltituloListadoPrincipal.Text = gridAccesosPpal.Titulo;
			gridAccesosPpal.DenegarEntrada += GridAccesosPpal_DenegarEntrada;
			gridAccesosSecundario.ObtenerDatos(infoNodo);
			lbltituloListadoSecundario.Text = gridAccesosSecundario.Titulo;
			OnDataUpdated(null);
		}

		protected override void OnDataUpdating(EventArgs e)
		{
			base.OnDataUpdating(e);
		}

		protected override void OnDataUpdated(EventArgs e)
		{
			base.OnDataUpdated(e);
		}

		private void Suscripcion_Eventos()
		{
			_oArbolDefinicionAccesos.OpcionSeleccionada += Evento_EjecutarOpcionMenu;
			_oArbolDefinicionAccesos.NodoSelecionado += Evento_NodoSelecionado;
			_oArbolDefinicionAccesos.MenuContextualNoPermitido += Evento_MenuContextualNoPermitido;
			// The first load in OnLoad already attached this handler inside ObtenerDatosListado.
			// Removing it before adding keeps exactly one subscription.
			gridAccesosPpal.DenegarEntrada -= GridAccesosPpal_DenegarEntrada;
			gridAccesosPpal.DenegarEntrada += GridAccesosPpal_DenegarEntrada;
		}

		private void Listado_obtener_datos()
		{
			INodoArbolAccesosInfo infoNodo = null;
			// With no selection, infoNodo stays null and both grids are loaded with a null node.
			if (_oArbolDefinicionAccesos.SelectedNodoArbolAccesosInfo != null)
			{
				infoNodo = _oArbolDefinicionAccesos.SelectedNodoArbolAccesosInfo;
			}
			ObtenerDatosListado(infoNodo);
		}

		public override void OnAccesosActualizados()
		{
			base.OnAccesosActualizados();
			Listado_obtener_datos();
		}

		public override void OnDatosUsuariosActualizados()
		{
			base.OnDatosUsuariosActualizados();
			// This assumes the tree has a selected node. Its path keys the rebuild, and the grids
			// are reloaded afterwards.
			string strClaveNodo = _oArbolDefinicionAccesos.SelectedNode.FullPath;
			_oArbolDefinicionAccesos.CrearArbol(strClaveNodo);
			Listado_obtener_datos();
		}

		public override void OnNodosHijoActualizados(ArbolAccesosUC.eAcceso acceso)
		{
			base.OnNodosHijoActualizados(acceso);
			TreeNode nodoHijo;
			foreach (TreeNode item in _oArbolDefinicionAccesos.SelectedNode.Nodes)
			{
				nodoHijo = item;
				//No debemos pintar el nodo Supervisor de azul cuando algún usuario se le ha asignado acceso.
				if (nodoHijo.Text.Trim() != "SUPERVISOR")
				{
					_oArbolDefinicionAccesos.ActualizarImagen(nodoHijo, acceso);
				}
			}
		}

		public override void OnNodoPadreActualizado(ArbolAccesosUC.eAcceso acceso)
		{
			base.OnNodoPadreActualizado(acceso);
			// A root node has no parent, so nothing is redrawn when a top-level node is selected.
			if (_oArbolDefinicionAccesos.SelectedNode.Parent != null)
			{
				TreeNode nodoPadre = _oArbolDefinicionAccesos.SelectedNode.Parent;
				//No debemos pintar el nodo Supervisor de azul cuando algún usuario se le ha asignado acceso.
				if (nodoPadre.Text.Trim() != "SUPERVISOR")
				{
					_oArbolDefinicionAccesos.ActualizarImagen(nodoPadre, acceso);
				}
			}
		}

		private void Evento_NodoSelecionado(object sender, INodoArbolAccesosInfo infoNodo)
		{
			ObtenerDatosListado(infoNodo);
		}

		private void Evento_MenuContextualNoPermitido(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, string mensaje)
		{
			Negocio.MenuContextualNoPermitido(nodo, infoNodo, mensaje);
		}

		public override void OnNodoActualizado(ArbolAccesosUC.eAcceso acceso)
		{
			_oArbolDefinicionAccesos.ActualizarImagen(acceso);
			// After the selected node's image is updated, the whole tree is rebuilt and both grids
			// are reloaded.
			OnDatosUsuariosActualizados();
		}

		private void Evento_EjecutarOpcionMenu(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, CentroUsuarios.OperacionUsuario teOperacion)
		{
			EjecutarOpcionMenu(sender, nodo, infoNodo, teOperacion);
		}

		private void GridAccesosPpal_DenegarEntrada(object sender, string comunes, string codigoUsuario, bool denegar)
		{
			// After the base class applies the change, the listing reloads from the tree's current
			// selection.
			DenegarEntrada(sender, comunes, codigoUsuario, denegar);
			Listado_obtener_datos();
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never creates components, so it can be null here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panelNombreSecundario starts hidden. The grid modes set here are replaced by the
		/// constructor at runtime.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelDefinicionPpal = new brinoria.objetos.ewpanel();
			this.lblDefinicionPpal = new brinoria.objetos.ewlabel();
			this.panelDefinicionSecundario = new brinoria.objetos.ewpanel();
			this.lblDefinicionSecundario = new brinoria.objetos.ewlabel();
			this.panelNombrePrincipal = new brinoria.objetos.ewpanel();
			this.lbltituloListadoPrincipal = new brinoria.objetos.ewlabel();
			this.panelListadoSecundario = new brinoria.objetos.ewpanel();
			this.gridAccesosSecundario = new brinoria.usuario.UserControls.GridAccesosUC();
			this.panelNombreSecundario = new brinoria.objetos.ewpanel();
			this.lbltituloListadoSecundario = new brinoria.objetos.ewlabel();
			this.ewpanellistado = new brinoria.objetos.ewpanel();
			this.gridAccesosPpal = new brinoria.usuario.UserControls.GridAccesosUC();
			this.panelTituloGeneralCloudId = new brinoria.objetos.ewpanel();
			this.lblInstruccionesCloud = new brinoria.objetos.ewlabel();
			this.lblTituloCloud = new brinoria.objetos.ewlabel();
			this.panelPieGeneralCloudId = new brinoria.objetos.ewpanel();
			this.lblLeyendaCloud = new brinoria.objetos.ewlabel();
			this.panelRojo = new brinoria.objetos.ewpanel();
			this._oArbolDefinicionAccesos = new brinoria.usuario.UserControls.ArbolAccesosUC();
			this.panelDefinicionPpal.SuspendLayout();
			this.panelDefinicionSecundario.SuspendLayout();
			this.panelNombrePrincipal.SuspendLayout();
			this.panelListadoSecundario.SuspendLayout();
			this.panelNombreSecundario.SuspendLayout();
			this.ewpanellistado.SuspendLayout();
			this.panelTituloGeneralCloudId.SuspendLayout();
			this.panelPieGeneralCloudId.SuspendLayout();
			base.SuspendLayout();
			this.panelDefinicionPpal.AutoSize = true;
			this.panelDefinicionPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelDefinicionPpal.Controls.Add(this.lblDefinicionPpal);
			this.panelDefinicionPpal.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelDefinicionPpal.Location = new System.Drawing.Point(483, 62);
			this.panelDefinicionPpal.Name = "panelDefinicionPpal";
			this.panelDefinicionPpal.Size = new System.Drawing.Size(482, 33);
			this.panelDefinicionPpal.TabIndex = 22;
			this.lblDefinicionPpal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblDefinicionPpal.AutoSize = true;
			this.lblDefinicionPpal.Font = new System.Drawing.Font("Arial", 9.5f);
			this.lblDefinicionPpal.Location = new System.Drawing.Point(6, 7);
			this.lblDefinicionPpal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
			this.lblDefinicionPpal.Name = "lblDefinicionPpal";
			this.lblDefinicionPpal.Size = new System.Drawing.Size(473, 16);
			this.lblDefinicionPpal.TabIndex = 19;
			this.lblDefinicionPpal.Text = "Permitir/Denegar acceso temporalmente al grupo de empresa (click en el icono):";
			this.panelDefinicionSecundario.Controls.Add(this.lblDefinicionSecundario);
			this.panelDefinicionSecundario.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelDefinicionSecundario.Location = new System.Drawing.Point(483, 318);
			this.panelDefinicionSecundario.Name = "panelDefinicionSecundario";
			this.panelDefinicionSecundario.Size = new System.Drawing.Size(470, 28);
			this.panelDefinicionSecundario.TabIndex = 21;
			this.lblDefinicionSecundario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblDefinicionSecundario.AutoSize = true;
			this.lblDefinicionSecundario.Font = new System.Drawing.Font("Arial", 9.5f);
			this.lblDefinicionSecundario.Location = new System.Drawing.Point(3, 7);
			this.lblDefinicionSecundario.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
			this.lblDefinicionSecundario.Name = "lblDefinicionSecundario";
			this.lblDefinicionSecundario.Size = new System.Drawing.Size(237, 16);
			this.lblDefinicionSecundario.TabIndex = 19;
			this.lblDefinicionSecundario.Text = "Último acceso de los usuarios al grupo:";
			this.panelNombrePrincipal.Controls.Add(this.lbltituloListadoPrincipal);
			this.panelNombrePrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelNombrePrincipal.Location = new System.Drawing.Point(483, 94);
			this.panelNombrePrincipal.Name = "panelNombrePrincipal";
			this.panelNombrePrincipal.Size = new System.Drawing.Size(470, 30);
			this.panelNombrePrincipal.TabIndex = 21;
			this.lbltituloListadoPrincipal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lbltituloListadoPrincipal.AutoSize = true;
			this.lbltituloListadoPrincipal.Font = new System.Drawing.Font("Arial", 9.5f);
			this.lbltituloListadoPrincipal.Location = new System.Drawing.Point(15, 7);
			this.lbltituloListadoPrincipal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
			this.lbltituloListadoPrincipal.Name = "lbltituloListadoPrincipal";
			this.lbltituloListadoPrincipal.Size = new System.Drawing.Size(151, 16);
			this.lbltituloListadoPrincipal.TabIndex = 19;
			this.lbltituloListadoPrincipal.Text = "XXXX -  Nombre de grupo";
			this.panelListadoSecundario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelListadoSecundario.Controls.Add(this.gridAccesosSecundario);
			this.panelListadoSecundario.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelListadoSecundario.Location = new System.Drawing.Point(483, 351);
			this.panelListadoSecundario.Name = "panelListadoSecundario";
			this.panelListadoSecundario.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
			this.panelListadoSecundario.Size = new System.Drawing.Size(473, 220);
			this.panelListadoSecundario.TabIndex = 14;
			this.gridAccesosSecundario.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAccesosSecundario.Location = new System.Drawing.Point(15, 0);
			this.gridAccesosSecundario.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridAccesosSecundario.MostrarDatosDe = brinoria.usuario.UserControls.GridAccesosUC.TipoDatos.SoloConexion;
			this.gridAccesosSecundario.Name = "gridAccesosSecundario";
			this.gridAccesosSecundario.Size = new System.Drawing.Size(458, 220);
			this.gridAccesosSecundario.TabIndex = 0;
			this.gridAccesosSecundario.Titulo = "";
			this.panelNombreSecundario.Controls.Add(this.lbltituloListadoSecundario);
			this.panelNombreSecundario.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelNombreSecundario.Location = new System.Drawing.Point(483, 345);
			this.panelNombreSecundario.Name = "panelNombreSecundario";
			this.panelNombreSecundario.Size = new System.Drawing.Size(473, 28);
			this.panelNombreSecundario.TabIndex = 20;
			this.panelNombreSecundario.Visible = false;
			this.lbltituloListadoSecundario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lbltituloListadoSecundario.AutoSize = true;
			this.lbltituloListadoSecundario.Font = new System.Drawing.Font("Arial", 9.5f);
			this.lbltituloListadoSecundario.Location = new System.Drawing.Point(15, 7);
			this.lbltituloListadoSecundario.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
			this.lbltituloListadoSecundario.Name = "lbltituloListadoSecundario";
			this.lbltituloListadoSecundario.Size = new System.Drawing.Size(155, 16);
			this.lbltituloListadoSecundario.TabIndex = 19;
			this.lbltituloListadoSecundario.Text = "XX -  Nombre de empresa";
			this.ewpanellistado.Controls.Add(this.gridAccesosPpal);
			this.ewpanellistado.Font = new System.Drawing.Font("Arial", 9.5f);
			this.ewpanellistado.Location = new System.Drawing.Point(483, 125);
			this.ewpanellistado.Name = "ewpanellistado";
			this.ewpanellistado.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
			this.ewpanellistado.Size = new System.Drawing.Size(470, 189);
			this.ewpanellistado.TabIndex = 18;
			this.gridAccesosPpal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAccesosPpal.Location = new System.Drawing.Point(15, 0);
			this.gridAccesosPpal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridAccesosPpal.MostrarDatosDe = brinoria.usuario.UserControls.GridAccesosUC.TipoDatos.Normal;
			this.gridAccesosPpal.Name = "gridAccesosPpal";
			this.gridAccesosPpal.Size = new System.Drawing.Size(455, 189);
			this.gridAccesosPpal.TabIndex = 2;
			this.gridAccesosPpal.Titulo = "";
			this.panelTituloGeneralCloudId.Controls.Add(this.lblInstruccionesCloud);
			this.panelTituloGeneralCloudId.Controls.Add(this.lblTituloCloud);
			this.panelTituloGeneralCloudId.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelTituloGeneralCloudId.Location = new System.Drawing.Point(8, 8);
			this.panelTituloGeneralCloudId.Name = "panelTituloGeneralCloudId";
			this.panelTituloGeneralCloudId.Size = new System.Drawing.Size(975, 49);
			this.panelTituloGeneralCloudId.TabIndex = 23;
			this.lblInstruccionesCloud._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblInstruccionesCloud.AutoSize = true;
			this.lblInstruccionesCloud.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.lblInstruccionesCloud.Location = new System.Drawing.Point(3, 23);
			this.lblInstruccionesCloud.Name = "lblInstruccionesCloud";
			this.lblInstruccionesCloud.Size = new System.Drawing.Size(390, 17);
			this.lblInstruccionesCloud.TabIndex = 20;
			this.lblInstruccionesCloud.Text = "Haga botón derecho en nodos para ver las opciones disponibles";
			this.lblTituloCloud._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblTituloCloud.AutoSize = true;
			this.lblTituloCloud.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.lblTituloCloud.Location = new System.Drawing.Point(3, 3);
			this.lblTituloCloud.Name = "lblTituloCloud";
			this.lblTituloCloud.Size = new System.Drawing.Size(320, 17);
			this.lblTituloCloud.TabIndex = 19;
			this.lblTituloCloud.Text = "Detalle de accesos a grupos y empresas por usuario:";
			this.panelPieGeneralCloudId.Controls.Add(this.lblLeyendaCloud);
			this.panelPieGeneralCloudId.Controls.Add(this.panelRojo);
			this.panelPieGeneralCloudId.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelPieGeneralCloudId.Location = new System.Drawing.Point(3, 579);
			this.panelPieGeneralCloudId.Name = "panelPieGeneralCloudId";
			this.panelPieGeneralCloudId.Size = new System.Drawing.Size(614, 25);
			this.panelPieGeneralCloudId.TabIndex = 24;
			this.lblLeyendaCloud._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblLeyendaCloud.AutoSize = true;
			this.lblLeyendaCloud.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.lblLeyendaCloud.Location = new System.Drawing.Point(26, 5);
			this.lblLeyendaCloud.Name = "lblLeyendaCloud";
			this.lblLeyendaCloud.Size = new System.Drawing.Size(485, 17);
			this.lblLeyendaCloud.TabIndex = 18;
			this.lblLeyendaCloud.Text = "Usuario NO unificado, solo podrá modificar accesos en grupo de empresa activo";
			this.panelRojo.BackColor = System.Drawing.Color.Red;
			this.panelRojo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRojo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.panelRojo.Location = new System.Drawing.Point(6, 6);
			this.panelRojo.Name = "panelRojo";
			this.panelRojo.Size = new System.Drawing.Size(15, 15);
			this.panelRojo.TabIndex = 18;
			this._oArbolDefinicionAccesos.BackColor = System.Drawing.Color.White;
			this._oArbolDefinicionAccesos.Location = new System.Drawing.Point(8, 62);
			this._oArbolDefinicionAccesos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._oArbolDefinicionAccesos.Modo = brinoria.usuario.CentroUsuarios.ModoAgrupacion.Grupo;
			this._oArbolDefinicionAccesos.Name = "_oArbolDefinicionAccesos";
			this._oArbolDefinicionAccesos.SelectedNode = null;
			this._oArbolDefinicionAccesos.SelectedNodoArbolAccesos = null;
			this._oArbolDefinicionAccesos.Size = new System.Drawing.Size(469, 510);
			this._oArbolDefinicionAccesos.TabIndex = 25;
			this._oArbolDefinicionAccesos.Titulo = "Detalle de usuarios por empresa";
			this._oArbolDefinicionAccesos.UsuarioParaAlta = "";
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.Controls.Add(this._oArbolDefinicionAccesos);
			base.Controls.Add(this.panelPieGeneralCloudId);
			base.Controls.Add(this.panelTituloGeneralCloudId);
			base.Controls.Add(this.panelListadoSecundario);
			base.Controls.Add(this.panelDefinicionSecundario);
			base.Controls.Add(this.panelNombreSecundario);
			base.Controls.Add(this.panelDefinicionPpal);
			base.Controls.Add(this.panelNombrePrincipal);
			base.Controls.Add(this.ewpanellistado);
			base.Name = "CentroUsuariosCloudUC";
			this.panelDefinicionPpal.ResumeLayout(false);
			this.panelDefinicionPpal.PerformLayout();
			this.panelDefinicionSecundario.ResumeLayout(false);
			this.panelDefinicionSecundario.PerformLayout();
			this.panelNombrePrincipal.ResumeLayout(false);
			this.panelNombrePrincipal.PerformLayout();
			this.panelListadoSecundario.ResumeLayout(false);
			this.panelNombreSecundario.ResumeLayout(false);
			this.panelNombreSecundario.PerformLayout();
			this.ewpanellistado.ResumeLayout(false);
			this.panelTituloGeneralCloudId.ResumeLayout(false);
			this.panelTituloGeneralCloudId.PerformLayout();
			this.panelPieGeneralCloudId.ResumeLayout(false);
			this.panelPieGeneralCloudId.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
