/*
 * Shows a wizard page that summarizes the offline setup the user chose, reading every value from
 * the base page's _negocioOffline object. The constructor only builds the fixed layout, and the
 * labels show real values once _LoadWizardPages runs, so that call must come after the choices are
 * stored in _negocioOffline. The page has two shapes. The central one lists the document series,
 * per-branch articles and excluded companies, and the branch one lists the assigned branch.
 */
using System.Collections.Generic;
using brinoria.objetos;

namespace gardenix.offline.Visual.UserControls;

public class AsistenteOfflineConfigResumen : AsistenteOfflineBasePage
{
	private ewlabel ewLabelTitulo;

	private ewlabel ewLabelConf;

	private ewlabel ewLabelConf2;

	private ewlabel ewlabel1;

	private ewlabel ewlabel2;

	private ewlabel ewlabel3;

	private ewlabel lblFinalizar;

	private ewlabel lblModoOperacion;

	private ewlabel lblTipoConexion;

	private ewlabel lblSerieDocumento;

	private ewlabel lblEnvioRecepcionDatos;

	private ewlabel ArticulosporSucursal;

	private ewlabel lblSucursalGrupo;

	private ewlabel ewlabel4;

	private ewlabel lblEmpExcluTitulo;

	private ewlabel lblEmpExclu;

	private AbortableBackgroundWorker abortableBackgroundWorker1;

	private AbortableBackgroundWorker abortableBackgroundWorker2;

	private ewtablelayoutpanel ewtablelayoutpanel1;

	/// <summary>
	/// Always true; nothing on this page changes it.
	/// </summary>
	public bool _HacerPrimeraSubida => true;

	public AsistenteOfflineConfigResumen()
	{
		InitializeComponent();
		ConstructorPrivado();
	}

	private void ConstructorPrivado()
	{
	}

	public override void _Binding()
	{
	}

	/// <summary>
	/// Both branches set the visibility of the same optional rows, so a repeat call after a mode
	/// change leaves no row from the other mode showing.
	/// </summary>
	public void _LoadWizardPages()
	{
		lblModoOperacion.Text = ((!_negocioOffline.IsCentral) ? "SUCURSAL" : "CENTRAL");
		lblTipoConexion.Text = "Servidor " + (_negocioOffline.IsFTP ? "FTP" : "OneDrive");
		if (_negocioOffline.IsCentral)
		{
			lblSerieDocumento.Text = _negocioOffline.Serie_Central + " - " + _negocioOffline.Nombre_SerieDocumento(_negocioOffline.Serie_Central);
			ewlabel3.Visible = true;
			lblSerieDocumento.Visible = true;
			ArticulosporSucursal.Visible = _negocioOffline.ArticuloSucursal;
			ewlabel4.Visible = false;
			lblSucursalGrupo.Visible = false;
			List<string> list = _negocioOffline.EmpresasExcluidas();
			// A null or empty list hides the row; otherwise the codes are joined with a comma and
			// no space, so ["02","03"] gives "02,03".
			if (list != null && list.Count > 0)
			{
				lblEmpExcluTitulo.Visible = true;
				lblEmpExclu.Visible = true;
				lblEmpExclu.Text = string.Join(",", list);
			}
			else
			{
				lblEmpExcluTitulo.Visible = false;
				lblEmpExclu.Visible = false;
			}
			lblEnvioRecepcionDatos.Text = "Envío de carga inicial de datos a las sucursales";
			lblFinalizar.Text = "Al finalizar se ejecutará el asistente de envío de carga inicial de datos para realizar configuración de las sucursales en el caso que haya definido alguna configuración.";
			return;
		}
		lblSucursalGrupo.Text = _negocioOffline.CodigoSucursal + " - " + _negocioOffline.Nombre_SucursalAsignada(_negocioOffline.CodigoSucursal);
		ewlabel4.Visible = true;
		lblSucursalGrupo.Visible = true;
		ewlabel3.Visible = false;
		lblSerieDocumento.Visible = false;
		// Copies the hidden series row's vertical position to the branch row.
		ewlabel4.Top = ewlabel3.Top;
		ArticulosporSucursal.Visible = false;
		lblEmpExcluTitulo.Visible = false;
		lblEmpExclu.Visible = false;
		lblSucursalGrupo.Top = lblSerieDocumento.Top;
		lblEnvioRecepcionDatos.Text = "Recepción de datos enviados por la Central";
		lblFinalizar.Text = "Al finalizar se ejecutará al asistente de recepción de datos para recibir los datos que ha enviado la Central.";
	}

	private void InitializeComponent()
	{
		this.ewLabelTitulo = new brinoria.objetos.ewlabel();
		this.ewLabelConf = new brinoria.objetos.ewlabel();
		this.ewLabelConf2 = new brinoria.objetos.ewlabel();
		this.ewlabel1 = new brinoria.objetos.ewlabel();
		this.ewlabel2 = new brinoria.objetos.ewlabel();
		this.ewlabel3 = new brinoria.objetos.ewlabel();
		this.lblFinalizar = new brinoria.objetos.ewlabel();
		this.lblModoOperacion = new brinoria.objetos.ewlabel();
		this.lblTipoConexion = new brinoria.objetos.ewlabel();
		this.lblSerieDocumento = new brinoria.objetos.ewlabel();
		this.lblEnvioRecepcionDatos = new brinoria.objetos.ewlabel();
		this.ArticulosporSucursal = new brinoria.objetos.ewlabel();
		this.lblSucursalGrupo = new brinoria.objetos.ewlabel();
		this.ewlabel4 = new brinoria.objetos.ewlabel();
		this.lblEmpExcluTitulo = new brinoria.objetos.ewlabel();
		this.lblEmpExclu = new brinoria.objetos.ewlabel();
		this.abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
		this.abortableBackgroundWorker2 = new brinoria.objetos.AbortableBackgroundWorker();
		this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
		this.ewtablelayoutpanel1.SuspendLayout();
		base.SuspendLayout();
		this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
		this.ewLabelTitulo.Name = "ewLabelTitulo";
		this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
		this.ewLabelTitulo.TabIndex = 0;
		this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewLabelConf.AutoSize = true;
		this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
		this.ewLabelConf.Name = "ewLabelConf";
		this.ewLabelConf.Size = new System.Drawing.Size(300, 32);
		this.ewLabelConf.TabIndex = 0;
		this.ewLabelConf.Text = "Resumen de configuración";
		this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.ewLabelConf2.Location = new System.Drawing.Point(18, 88);
		this.ewLabelConf2.Name = "ewLabelConf2";
		this.ewLabelConf2.Size = new System.Drawing.Size(739, 17);
		this.ewLabelConf2.TabIndex = 5;
		this.ewLabelConf2.Text = "Resumen de la configuración establecida por el usuario";
		this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewlabel1.AutoSize = true;
		this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ewlabel1.Location = new System.Drawing.Point(6, 9);
		this.ewlabel1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.ewlabel1.Name = "ewlabel1";
		this.ewlabel1.Size = new System.Drawing.Size(238, 17);
		this.ewlabel1.TabIndex = 6;
		this.ewlabel1.Text = "- El grupo de empresa trabajará como:";
		this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewlabel2.AutoSize = true;
		this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ewlabel2.Location = new System.Drawing.Point(6, 32);
		this.ewlabel2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.ewlabel2.Name = "ewlabel2";
		this.ewlabel2.Size = new System.Drawing.Size(271, 17);
		this.ewlabel2.TabIndex = 7;
		this.ewlabel2.Text = "- Las comunicaciones se realizarán mediante:";
		this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewlabel3.AutoSize = true;
		this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ewlabel3.Location = new System.Drawing.Point(6, 55);
		this.ewlabel3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.ewlabel3.Name = "ewlabel3";
		this.ewlabel3.Size = new System.Drawing.Size(309, 17);
		this.ewlabel3.TabIndex = 8;
		this.ewlabel3.Text = "- La serie de documentos definida para la central es:";
		this.lblFinalizar._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblFinalizar.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.lblFinalizar.Location = new System.Drawing.Point(18, 309);
		this.lblFinalizar.Name = "lblFinalizar";
		this.lblFinalizar.Size = new System.Drawing.Size(629, 37);
		this.lblFinalizar.TabIndex = 9;
		this.lblFinalizar.Text = "Al finalizar se ejecutará el asistente de envío de carga inicial de datos para realizar configuración de las sucursales en el caso que haya definido alguna comunicación.";
		this.lblModoOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblModoOperacion.AutoSize = true;
		this.lblModoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblModoOperacion.Location = new System.Drawing.Point(376, 9);
		this.lblModoOperacion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.lblModoOperacion.Name = "lblModoOperacion";
		this.lblModoOperacion.Size = new System.Drawing.Size(65, 17);
		this.lblModoOperacion.TabIndex = 14;
		this.lblModoOperacion.Text = "CENTRAL";
		this.lblTipoConexion._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblTipoConexion.AutoSize = true;
		this.lblTipoConexion.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblTipoConexion.Location = new System.Drawing.Point(376, 32);
		this.lblTipoConexion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.lblTipoConexion.Name = "lblTipoConexion";
		this.lblTipoConexion.Size = new System.Drawing.Size(66, 17);
		this.lblTipoConexion.TabIndex = 15;
		this.lblTipoConexion.Text = "OneDrive";
		this.lblSerieDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblSerieDocumento.AutoSize = true;
		this.lblSerieDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblSerieDocumento.Location = new System.Drawing.Point(376, 55);
		this.lblSerieDocumento.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.lblSerieDocumento.Name = "lblSerieDocumento";
		this.lblSerieDocumento.Size = new System.Drawing.Size(140, 17);
		this.lblSerieDocumento.TabIndex = 16;
		this.lblSerieDocumento.Text = "SF - Serie por defecto";
		this.lblEnvioRecepcionDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblEnvioRecepcionDatos.AutoSize = true;
		this.lblEnvioRecepcionDatos.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblEnvioRecepcionDatos.Location = new System.Drawing.Point(18, 285);
		this.lblEnvioRecepcionDatos.Name = "lblEnvioRecepcionDatos";
		this.lblEnvioRecepcionDatos.Size = new System.Drawing.Size(295, 17);
		this.lblEnvioRecepcionDatos.TabIndex = 17;
		this.lblEnvioRecepcionDatos.Text = "Envío de carga inicial de datos a las sucursales";
		this.ArticulosporSucursal._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ArticulosporSucursal.AutoSize = true;
		this.ArticulosporSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ArticulosporSucursal.Location = new System.Drawing.Point(6, 78);
		this.ArticulosporSucursal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.ArticulosporSucursal.Name = "ArticulosporSucursal";
		this.ArticulosporSucursal.Size = new System.Drawing.Size(305, 17);
		this.ArticulosporSucursal.TabIndex = 18;
		this.ArticulosporSucursal.Text = "- Se han definido artículos a enviar a cada sucursal";
		this.lblSucursalGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblSucursalGrupo.AutoSize = true;
		this.lblSucursalGrupo.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblSucursalGrupo.Location = new System.Drawing.Point(376, 101);
		this.lblSucursalGrupo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.lblSucursalGrupo.Name = "lblSucursalGrupo";
		this.lblSucursalGrupo.Size = new System.Drawing.Size(119, 17);
		this.lblSucursalGrupo.TabIndex = 20;
		this.lblSucursalGrupo.Text = "0001  -  Sucursal 1";
		this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.ewlabel4.AutoSize = true;
		this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ewlabel4.Location = new System.Drawing.Point(6, 101);
		this.ewlabel4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.ewlabel4.Name = "ewlabel4";
		this.ewlabel4.Size = new System.Drawing.Size(224, 17);
		this.ewlabel4.TabIndex = 19;
		this.ewlabel4.Text = "- La sucursal asignada al grupo será:";
		this.lblEmpExcluTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblEmpExcluTitulo.AutoSize = true;
		this.lblEmpExcluTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.lblEmpExcluTitulo.Location = new System.Drawing.Point(6, 124);
		this.lblEmpExcluTitulo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.lblEmpExcluTitulo.Name = "lblEmpExcluTitulo";
		this.lblEmpExcluTitulo.Size = new System.Drawing.Size(278, 17);
		this.lblEmpExcluTitulo.TabIndex = 21;
		this.lblEmpExcluTitulo.Text = "- No se enviará información de las empresas: ";
		this.lblEmpExclu._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLocalizable;
		this.lblEmpExclu.AutoSize = true;
		this.lblEmpExclu.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblEmpExclu.Location = new System.Drawing.Point(376, 124);
		this.lblEmpExclu.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.lblEmpExclu.Name = "lblEmpExclu";
		this.lblEmpExclu.Size = new System.Drawing.Size(66, 17);
		this.lblEmpExclu.TabIndex = 22;
		this.lblEmpExclu.Text = "02, 03, 04";
		this.ewtablelayoutpanel1.ColumnCount = 2;
		this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.47723f));
		this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.52276f));
		this.ewtablelayoutpanel1.Controls.Add(this.ewlabel1, 0, 0);
		this.ewtablelayoutpanel1.Controls.Add(this.lblModoOperacion, 1, 0);
		this.ewtablelayoutpanel1.Controls.Add(this.ewlabel2, 0, 1);
		this.ewtablelayoutpanel1.Controls.Add(this.lblSucursalGrupo, 1, 4);
		this.ewtablelayoutpanel1.Controls.Add(this.lblTipoConexion, 1, 1);
		this.ewtablelayoutpanel1.Controls.Add(this.lblSerieDocumento, 1, 2);
		this.ewtablelayoutpanel1.Controls.Add(this.lblEmpExclu, 1, 5);
		this.ewtablelayoutpanel1.Controls.Add(this.ewlabel3, 0, 2);
		this.ewtablelayoutpanel1.Controls.Add(this.lblEmpExcluTitulo, 0, 5);
		this.ewtablelayoutpanel1.Controls.Add(this.ArticulosporSucursal, 0, 3);
		this.ewtablelayoutpanel1.Controls.Add(this.ewlabel4, 0, 4);
		this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		this.ewtablelayoutpanel1.Location = new System.Drawing.Point(50, 117);
		this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
		this.ewtablelayoutpanel1.Padding = new System.Windows.Forms.Padding(3);
		this.ewtablelayoutpanel1.RowCount = 6;
		this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.ewtablelayoutpanel1.Size = new System.Drawing.Size(539, 144);
		this.ewtablelayoutpanel1.TabIndex = 23;
		this.BackColor = System.Drawing.Color.White;
		base.Controls.Add(this.ewtablelayoutpanel1);
		base.Controls.Add(this.lblEnvioRecepcionDatos);
		base.Controls.Add(this.lblFinalizar);
		base.Controls.Add(this.ewLabelConf2);
		base.Controls.Add(this.ewLabelConf);
		base.Name = "AsistenteOfflineConfigResumen";
		base.Size = new System.Drawing.Size(711, 437);
		this.ewtablelayoutpanel1.ResumeLayout(false);
		this.ewtablelayoutpanel1.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
