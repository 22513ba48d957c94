/*
 * Presents the report files a company uses for promissory notes, bills of exchange and
 * self-invoices. Each report picker's _Fichero is two-way bound to a company property. The
 * constructor that receives the company adjusts the pickers according to the base flags _lTorbetro
 * and _lSage50. The parameterless constructor only builds the controls. _Binding connects the
 * pickers when the company has a code and clears them when it does not. _BloquearControles applies
 * one read-only state to all three pickers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.empresa.UserControls
{
  public class EmpresaPaginaInformesContabilidad : PaginaManteBase, ITabMante
  {
    #region Propiedades

    public Empresa _oEmpresa { get { return (Empresa)_ewMante; } }
    public string _Empresa { get { return _ewMante._Codigo; } }
    private bool _lReadOnly;

    private IContainer components;
    private ewpanel ewpanelInformesContab;
    private ewPanelTitulo ewPanelTituloInformesPagares;
    private ewFlowLayoutPanel ewFlowLayoutPanelPagares;
    private ewpanel ewpanel62;
    private ewlabel ewlabel136;
    private txtReport txtReportPagare;
    private ewpanel ewpanel63;
    private ewlabel ewlabel137;
    private txtReport txtReportLetraCambio;
    private ewPanelTitulo ewPanelTituloInformesFacturas;
    private ewFlowLayoutPanel ewFlowLayoutPanelFacturas;
    private ewpanel ewPanelFacturas;
    private ewlabel ewlabel1;
    private txtReport txtReportAutofactura;

    #endregion Propiedades


    #region Constructores

    public EmpresaPaginaInformesContabilidad()
    {
      InitializeComponent();
    }

    public EmpresaPaginaInformesContabilidad( ewMante toEmpresa, FormBase loForm = null )
    {
      InitializeComponent();
      if( !this.DesignMode ) {
        eventosControles();
        _ewMante = toEmpresa;
        this._oForm= loForm;
        constructorVarios();
      }
    }

    private void constructorVarios()
    {
      // With _lTorbetro the promissory notes section is hidden and the method returns early, so none
      // of the report options below are set.
      if( this._lTorbetro ) {
        ewPanelTituloInformesPagares.Visible = false;
        ewFlowLayoutPanelPagares.Visible = false;
        return;
      }
      
      // The bill-of-exchange picker's _EditarNET follows _lSage50. The self-invoice picker always
      // gets true.
      txtReportLetraCambio._EditarNET = _lSage50;
      txtReportPagare._MostrarSelectorTipoImpresion = false; 
      txtReportAutofactura._MostrarSelectorTipoImpresion = false;
      txtReportAutofactura._EditarNET = true;
    }

    protected override void eventosControles()
    {
    }

    /// <summary>
    /// Se indica si los controles de la pagina son editables o read only
    /// </summary>
    public override void _BloquearControles( bool llReadOnlyPaginas )
    {
      _lReadOnly = llReadOnlyPaginas;

      this.txtReportPagare._ReadOnly = llReadOnlyPaginas;
      this.txtReportLetraCambio._ReadOnly = llReadOnlyPaginas;
      this.txtReportAutofactura._ReadOnly = llReadOnlyPaginas;
   }

    /// <summary> Realiza el binding de las propiedades del objeto. 
    /// </summary>
    public override void _Binding()
    {
      //Asignamos DataBinding
      if( !string.IsNullOrWhiteSpace( _oEmpresa._Codigo ) ) {

        // Existing bindings are cleared before adding new ones, because adding a second binding
        // for the same property makes WinForms throw. Clearing first lets _Binding be called more
        // than once.
        this.txtReportPagare.DataBindings.Clear();
        // A stored print type of 0 is treated as unset. It is set to 1, the picker is reset to its
        // default, and that default file is copied into _Pagare before the binding reads it.
        if (_oEmpresa._TipoImpresionPagare == 0)
        {
          _oEmpresa._TipoImpresionPagare = 1;
          this.txtReportPagare._Restablecer(); // de pasada se quita cualquier report no nativo que estuviera configurado
          _oEmpresa._Pagare = this.txtReportPagare._Fichero;
        }
        // The final argument enables formatting on the binding.
        this.txtReportPagare.DataBindings.Add("_Fichero", _oEmpresa, "_Pagare", true);
        // The picker's print type is set to 1 whatever the company stores.
        this.txtReportPagare._TipoImpresion = 1;


        this.txtReportLetraCambio.DataBindings.Clear();
        this.txtReportLetraCambio.DataBindings.Add("_Fichero", _oEmpresa, "_Letracnv", true);

        this.txtReportAutofactura.DataBindings.Clear();
        this.txtReportAutofactura.DataBindings.Add("_Fichero", _oEmpresa, "_Autofactura", true);
      
      } else {
        // A company without a code gets no bindings, and all three pickers are shown empty.
        this.txtReportPagare._Fichero = "";
        this.txtReportLetraCambio._Fichero = "";
        this.txtReportAutofactura._Fichero = "";
      }
    }

    /// <summary> Obtiene un valor mediante el nombre proporcionado.
    /// </summary>
    public override object _ObtenerDato( string tcNombreDato )
    {
      switch( tcNombreDato ) {
        case "NmbreDatoConsultar":
          break;
      }

      return null;
    }
    #endregion Constructores


    #region Diseño

    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.ewpanelInformesContab = new ewpanel();
      this.ewPanelTituloInformesFacturas = new ewPanelTitulo();
      this.ewFlowLayoutPanelFacturas = new ewFlowLayoutPanel();
      this.ewPanelFacturas = new ewpanel();
      this.ewlabel1 = new ewlabel();
      this.txtReportAutofactura = new txtReport();
      this.ewPanelTituloInformesPagares = new ewPanelTitulo();
      this.ewFlowLayoutPanelPagares = new ewFlowLayoutPanel();
      this.ewpanel62 = new ewpanel();
      this.ewlabel136 = new ewlabel();
      this.txtReportPagare = new txtReport();
      this.ewpanel63 = new ewpanel();
      this.ewlabel137 = new ewlabel();
      this.txtReportLetraCambio = new txtReport();
      this.ewpanelInformesContab.SuspendLayout();
      this.ewPanelTituloInformesFacturas.SuspendLayout();
      this.ewFlowLayoutPanelFacturas.SuspendLayout();
      this.ewPanelFacturas.SuspendLayout();
      this.ewPanelTituloInformesPagares.SuspendLayout();
      this.ewFlowLayoutPanelPagares.SuspendLayout();
      this.ewpanel62.SuspendLayout();
      this.ewpanel63.SuspendLayout();
      this.SuspendLayout();
      // 
      // ewpanelInformesContab
      // 
      this.ewpanelInformesContab.Controls.Add( this.ewPanelTituloInformesFacturas );
      this.ewpanelInformesContab.Controls.Add( this.ewFlowLayoutPanelFacturas );
      this.ewpanelInformesContab.Controls.Add( this.ewPanelTituloInformesPagares );
      this.ewpanelInformesContab.Controls.Add( this.ewFlowLayoutPanelPagares );
      this.ewpanelInformesContab.Dock = DockStyle.Fill;
      this.ewpanelInformesContab.Font = new Font( "Segoe UI", 9.5F );
      this.ewpanelInformesContab.Location = new Point( 3, 3 );
      this.ewpanelInformesContab.Name = "ewpanelInformesContab";
      this.ewpanelInformesContab.Size = new Size( 778, 252 );
      this.ewpanelInformesContab.TabIndex = 0;
      // 
      // ewPanelTituloInformesFacturas
      // 
      this.ewPanelTituloInformesFacturas._Panel.Location = new Point( 0, 0 );
      this.ewPanelTituloInformesFacturas._Panel.Name = "_Panel";
      this.ewPanelTituloInformesFacturas._Panel.Size = new Size( 744, 9 );
      this.ewPanelTituloInformesFacturas._Panel.TabIndex = 1;
      this.ewPanelTituloInformesFacturas._Titulo = "Facturas";
      this.ewPanelTituloInformesFacturas.AllowDrop = true;
      this.ewPanelTituloInformesFacturas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.ewPanelTituloInformesFacturas.BackColor = SystemColors.Control;
      this.ewPanelTituloInformesFacturas.Font = new Font( "Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 );
      this.ewPanelTituloInformesFacturas.Location = new Point( 20, 107 );
      this.ewPanelTituloInformesFacturas.Margin = new Padding( 0 );
      this.ewPanelTituloInformesFacturas.Name = "ewPanelTituloInformesFacturas";
      this.ewPanelTituloInformesFacturas.Size = new Size( 739, 25 );
      this.ewPanelTituloInformesFacturas.TabIndex = 9;
      // 
      // ewFlowLayoutPanelFacturas
      // 
      this.ewFlowLayoutPanelFacturas.Controls.Add( this.ewPanelFacturas );
      this.ewFlowLayoutPanelFacturas.Location = new Point( 20, 133 );
      this.ewFlowLayoutPanelFacturas.Name = "ewFlowLayoutPanelFacturas";
      this.ewFlowLayoutPanelFacturas.Size = new Size( 739, 63 );
      this.ewFlowLayoutPanelFacturas.TabIndex = 8;
      // 
      // ewPanelFacturas
      // 
      this.ewPanelFacturas.Controls.Add( this.ewlabel1 );
      this.ewPanelFacturas.Controls.Add( this.txtReportAutofactura );
      this.ewPanelFacturas.Font = new Font( "Segoe UI", 9.5F );
      this.ewPanelFacturas.Location = new Point( 3, 3 );
      this.ewPanelFacturas.Name = "ewPanelFacturas";
      this.ewPanelFacturas.Size = new Size( 327, 35 );
      this.ewPanelFacturas.TabIndex = 0;
      // 
      // ewlabel1
      // 
      this.ewlabel1._Localizacion = LocalizacionOpcion.Bottom;
      this.ewlabel1.AutoSize = true;
      this.ewlabel1.Font = new Font( "Segoe UI", 9.5F );
      this.ewlabel1.Location = new Point( 3, 10 );
      this.ewlabel1.Name = "ewlabel1";
      this.ewlabel1.Size = new Size( 78, 17 );
      this.ewlabel1.TabIndex = 1;
      this.ewlabel1.Text = "Autofactura:";
      // 
      // txtReportAutofactura
      // 
      this.txtReportAutofactura._Fichero = null;
      this.txtReportAutofactura._Font = new Font( "Segoe UI", 9.5F );
      this.txtReportAutofactura._Len = 15;
      this.txtReportAutofactura._RutaReportsServDef = "";
      this.txtReportAutofactura._RutaReportsTermDef = "";
      this.txtReportAutofactura._TipoEtiqueta = "";
      this.txtReportAutofactura._TipoImpresion = 0;
      this.txtReportAutofactura._TipoReport = txtReport._Tipos_Reports.Autofactura;
      this.txtReportAutofactura._TipoReportPath = default( brinoria.reports.Report.TipoReport );
      this.txtReportAutofactura.AutoSize = true;
      this.txtReportAutofactura.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.txtReportAutofactura.Font = new Font( "Segoe UI", 9.5F );
      this.txtReportAutofactura.Location = new Point( 94, 6 );
      this.txtReportAutofactura.Margin = new Padding( 3, 4, 3, 4 );
      this.txtReportAutofactura.Name = "txtReportAutofactura";
      this.txtReportAutofactura.Size = new Size( 216, 26 );
      this.txtReportAutofactura.TabIndex = 2;
      // 
      // ewPanelTituloInformesPagares
      // 
      this.ewPanelTituloInformesPagares._Panel.Location = new Point( 0, 0 );
      this.ewPanelTituloInformesPagares._Panel.Name = "_Panel";
      this.ewPanelTituloInformesPagares._Panel.Size = new Size( 744, 10 );
      this.ewPanelTituloInformesPagares._Panel.TabIndex = 1;
      this.ewPanelTituloInformesPagares._Titulo = "Pagarés";
      this.ewPanelTituloInformesPagares.AllowDrop = true;
      this.ewPanelTituloInformesPagares.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.ewPanelTituloInformesPagares.BackColor = SystemColors.Control;
      this.ewPanelTituloInformesPagares.Font = new Font( "Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 );
      this.ewPanelTituloInformesPagares.Location = new Point( 19, 3 );
      this.ewPanelTituloInformesPagares.Margin = new Padding( 0 );
      this.ewPanelTituloInformesPagares.Name = "ewPanelTituloInformesPagares";
      this.ewPanelTituloInformesPagares.Size = new Size( 739, 25 );
      this.ewPanelTituloInformesPagares.TabIndex = 7;
      // 
      // ewFlowLayoutPanelPagares
      // 
      this.ewFlowLayoutPanelPagares.Controls.Add( this.ewpanel62 );
      this.ewFlowLayoutPanelPagares.Controls.Add( this.ewpanel63 );
      this.ewFlowLayoutPanelPagares.Location = new Point( 19, 29 );
      this.ewFlowLayoutPanelPagares.Name = "ewFlowLayoutPanelPagares";
      this.ewFlowLayoutPanelPagares.Size = new Size( 739, 63 );
      this.ewFlowLayoutPanelPagares.TabIndex = 6;
      // 
      // ewpanel62
      // 
      this.ewpanel62.Controls.Add( this.ewlabel136 );
      this.ewpanel62.Controls.Add( this.txtReportPagare );
      this.ewpanel62.Font = new Font( "Segoe UI", 9.5F );
      this.ewpanel62.Location = new Point( 3, 3 );
      this.ewpanel62.Name = "ewpanel62";
      this.ewpanel62.Size = new Size( 327, 35 );
      this.ewpanel62.TabIndex = 0;
      // 
      // ewlabel136
      // 
      this.ewlabel136._Localizacion = LocalizacionOpcion.Bottom;
      this.ewlabel136.AutoSize = true;
      this.ewlabel136.Font = new Font( "Segoe UI", 9.5F );
      this.ewlabel136.Location = new Point( 3, 10 );
      this.ewlabel136.Name = "ewlabel136";
      this.ewlabel136.Size = new Size( 55, 17 );
      this.ewlabel136.TabIndex = 1;
      this.ewlabel136.Text = "Normal:";
      // 
      // txtReportPagare
      // 
      this.txtReportPagare._Fichero = null;
      this.txtReportPagare._Font = new Font( "Segoe UI", 9.5F );
      this.txtReportPagare._Len = 15;
      this.txtReportPagare._RutaReportsServDef = "";
      this.txtReportPagare._RutaReportsTermDef = "";
      this.txtReportPagare._TipoEtiqueta = "";
      this.txtReportPagare._TipoImpresion = 0;
      this.txtReportPagare._TipoReport = txtReport._Tipos_Reports.Pagare;
      this.txtReportPagare._TipoReportPath = default( brinoria.reports.Report.TipoReport );
      this.txtReportPagare.AutoSize = true;
      this.txtReportPagare.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.txtReportPagare.Font = new Font( "Segoe UI", 9.5F );
      this.txtReportPagare.Location = new Point( 94, 6 );
      this.txtReportPagare.Margin = new Padding( 3, 4, 3, 4 );
      this.txtReportPagare.Name = "txtReportPagare";
      this.txtReportPagare.Size = new Size( 216, 26 );
      this.txtReportPagare.TabIndex = 0;
      // 
      // ewpanel63
      // 
      this.ewpanel63.Controls.Add( this.ewlabel137 );
      this.ewpanel63.Controls.Add( this.txtReportLetraCambio );
      this.ewpanel63.Font = new Font( "Segoe UI", 9.5F );
      this.ewpanel63.Location = new Point( 336, 3 );
      this.ewpanel63.Name = "ewpanel63";
      this.ewpanel63.Size = new Size( 327, 35 );
      this.ewpanel63.TabIndex = 1;
      // 
      // ewlabel137
      // 
      this.ewlabel137._Localizacion = LocalizacionOpcion.Bottom;
      this.ewlabel137.AutoSize = true;
      this.ewlabel137.Font = new Font( "Segoe UI", 9.5F );
      this.ewlabel137.Location = new Point( 3, 10 );
      this.ewlabel137.Name = "ewlabel137";
      this.ewlabel137.Size = new Size( 87, 17 );
      this.ewlabel137.TabIndex = 0;
      this.ewlabel137.Text = "Letra cambio:";
      // 
      // txtReportLetraCambio
      // 
      this.txtReportLetraCambio._Fichero = null;
      this.txtReportLetraCambio._Font = new Font( "Segoe UI", 9.5F );
      this.txtReportLetraCambio._Len = 15;
      this.txtReportLetraCambio._RutaReportsServDef = "";
      this.txtReportLetraCambio._RutaReportsTermDef = "";
      this.txtReportLetraCambio._TipoEtiqueta = "";
      this.txtReportLetraCambio._TipoImpresion = 0;
      this.txtReportLetraCambio._TipoReport = txtReport._Tipos_Reports.Letracnv;
      this.txtReportLetraCambio._TipoReportPath = default( brinoria.reports.Report.TipoReport );
      this.txtReportLetraCambio.AutoSize = true;
      this.txtReportLetraCambio.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.txtReportLetraCambio.Font = new Font( "Segoe UI", 9.5F );
      this.txtReportLetraCambio.Location = new Point( 94, 6 );
      this.txtReportLetraCambio.Margin = new Padding( 3, 4, 3, 4 );
      this.txtReportLetraCambio.Name = "txtReportLetraCambio";
      this.txtReportLetraCambio.Size = new Size( 216, 26 );
      this.txtReportLetraCambio.TabIndex = 1;
      // 
      // EmpresaPaginaInformesContabilidad
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add( this.ewpanelInformesContab );
      this.Name = "EmpresaPaginaInformesContabilidad";
      this.Padding = new Padding( 3 );
      this.Size = new Size( 784, 258 );
      this.ewpanelInformesContab.ResumeLayout( false );
      this.ewPanelTituloInformesFacturas.ResumeLayout( false );
      this.ewFlowLayoutPanelFacturas.ResumeLayout( false );
      this.ewPanelFacturas.ResumeLayout( false );
      this.ewPanelFacturas.PerformLayout();
      this.ewPanelTituloInformesPagares.ResumeLayout( false );
      this.ewFlowLayoutPanelPagares.ResumeLayout( false );
      this.ewpanel62.ResumeLayout( false );
      this.ewpanel62.PerformLayout();
      this.ewpanel63.ResumeLayout( false );
      this.ewpanel63.PerformLayout();
      this.ResumeLayout( false );
    }

    #endregion Diseño
  }
}
