/*
 * Abstract base for forms that show a web-view control and send it to a destination URI.
 * Subclasses supply the control through _GetWebView and may override _GetDestino; both values are
 * built on first read of their properties. On load, internet connectivity is checked once. If it
 * is available, the control is named and added to the form; if not, the form shows an error once
 * displayed and then closes. Dispose also releases the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace brinoria.formul.Forms
{
  public abstract class FormWebView : FormBase
  {
    private bool _lInternetOk = true;
    private Uri _oDestino;
    private System.ComponentModel.IContainer components;
    protected abstract brinoria.objetos.WebView _GetWebView();
    private brinoria.objetos.WebView _oWebView;
    [DisplayName("Destino")]
    [DefaultValue(typeof(Uri), null)]
    [Description("Indica la url o archivo al que hay que navegar")]
    public Uri _Destino
    { 
      get
      {
        // Assigning null to _Destino makes the next read fall back to _GetDestino again.
        if (_oDestino == null)
        {
          _oDestino = _GetDestino();
        }
        return _oDestino;
      }
      set
      {
        _oDestino = value;
      }
    }
    [DisplayName("WebView")]
    [DefaultValue(typeof(brinoria.objetos.WebView), null)]
    [Description("Control WebView")]
    public brinoria.objetos.WebView _WebView
    { 
      get
      {
        if (_oWebView == null)
        {
          _oWebView = _GetWebView();
        }
        return _oWebView;
      }
      set
      {
        _oWebView = value;
      }
    }
    private string _cWebViewName = "_WebView";
    /// <summary>
    /// Nombre de la propiedad. Debe construirse con un Get y un Set porque el diseñador la incluye y
    /// requiere un Set, pero no se puede asignar, por lo que daría error.
    /// </summary>
    [DisplayName("WebiewName")]
    [DefaultValue(typeof(string), "_WebView")]
    [Description("Nombre del control WebView")]
    public string _WebViewName 
    { 
      get
      {
        return _cWebViewName;
      }
      private set
      {
        _cWebViewName = value;
      }
    }
    protected virtual Uri _GetDestino()
    {
      return (new Uri("http://www.vendor.example"));
    }
    /// <summary>
    /// Private, so subclasses must use the constructor that sets the screen name.
    /// </summary>
    private FormWebView()
    {
      InitializeComponent();
    }
    protected FormWebView(string tcPantalla)
    {
      InitializeComponent();
      _Pantalla = tcPantalla;
    }
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The result is kept in a field so OnShown can report the missing connection after the form
      // is on screen.
      _lInternetOk = brinoria.functions.FUNCTIONS.InternetOk();
      if (_lInternetOk)
      {
        try
        {
          // The name is set before the control is added to the form.
          _WebView.Name = (_WebViewName);
          this.Controls.Add(_WebView);
          this.Visible = true;
        }
        catch (Exception olError)
        {
          // On failure the form stays open without the control and only an information message is
          // shown.
          _MessageBox(olError.Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
        }
      }
    }
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // This only fires when OnLoad found no connection.
      if (!_lInternetOk)
      {
        _MessageBox("No hay conexión a internet", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Abort);
        Close();
      }
    }
    public virtual void Navigate()
    {
      _WebView.Navigate(_Destino);
    }
    /// <summary>
    /// Es necesario hacer el DISPOSE del control _WebView ya que la aplicación queda abierta.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Reading _WebView here calls _GetWebView if no control was created yet.
        if (_WebView != null)
        {
          _WebView.Dispose();
        }
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      //
      // FormWebView
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ShowIcon = false;
      this.Text = "";
    }
  }
}
