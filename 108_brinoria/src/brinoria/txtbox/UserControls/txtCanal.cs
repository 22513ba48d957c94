/*
 * Sets up a code-and-name lookup box for channel codes, aimed at the CANALES table of the TPV
 * database for lookup, browser list and maintenance. Assigning _Documento rebinds _Codigo to the
 * document header's _Canal value and refreshes the box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace brinoria.txtbox.UserControls
{
  public class txtCanal : brinoria.txtbox.UserControls.ewtxtcodlabel, brinoria.interficies.IObjetoDocumento
  {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Held as object and reached through dynamic, so the document must expose _Cabecera with a
    /// _Canal member, and this is checked only at run time.
    /// </summary>
    object _oDocumento;
    public object _Documento
    {
      get { return this._oDocumento; }
      set 
      { 
        this._oDocumento = value;
        // A null document is stored, but the current bindings are left in place.
        if (_oDocumento == null) return;
        // Clearing first is needed because WinForms rejects a second binding to _Codigo when
        // another document is assigned.
        DataBindings.Clear();
        DataBindings.Add("_Codigo", ((dynamic)_oDocumento)._Cabecera, "_Canal");
        _Refresh();
      }
    }

    /// <summary>
    /// Read once per instance at field initialization, before the constructor body runs, so a later
    /// change to wl_torbetro does not affect an existing box.
    /// </summary>
    protected bool _lTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

    public txtCanal()
    {
      InitializeComponent();
    }

    protected override void _Cargar_Propiedades()
    {
      // Base defaults load first and the assignments below overwrite them.
      base._Cargar_Propiedades();

      this._Valor_Vacio = true;
      this._Tactil = false;
      this._Codigo = "";
      this._Relleno = ' ';
      this._Len = 10;
      this._Clave = "CODIGO";
      this._Expandir = false;
      this._Database = "TPV";
      this._Tabla = "CANALES";
      this._Nombre = "NOMBRE";
      this._Imagen = "";
      this._Mensaje_No_Existe = "El código de canal no existe";
      this._Mante = "CANALES";
      this._Browser_Database = "TPV";
      this._Browser_Campo_Predet = "CODIGO";
      this._Browser_Clave = "CODIGO";
      this._Browser_Campos = "CODIGO,NOMBRE";
      // Only when wl_torbetro was true at creation, the browser rows are limited to the company in
      // wc_empresa, passed through DB.SQLString before concatenation.
      if (this._lTorbetro) this._Browser_Condicion = "empresa = " + brinoria.db.DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false);
      this._Browser_Tabla = "CANALES";
      this._Browser_Titulos_Campos = "Código, Nombre";
      this._Browser_Titulo = "Listado de canales";
      this._TooltipBrowser = "Consultar canales";
      this._TooltipMante = "Mantenimiento de canales";
      this._Trim_Codigo_Seleccionado = false;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
