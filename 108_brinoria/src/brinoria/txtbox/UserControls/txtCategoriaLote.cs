/*
 * Sets up a code-and-name lookup box for lot categories, pointing lookup, browser list and
 * maintenance form at table CATEG in the LOTES database, keyed and sorted by CODIGO.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
  public class txtCategoriaLote : brinoria.txtbox.UserControls.ewtxtcodlabel
  {
    private System.ComponentModel.IContainer components;

    public txtCategoriaLote()
    {
    }

    protected override void _Cargar_Propiedades()
    {
      // Must stay first, because every assignment below overrides a base default.
      base._Cargar_Propiedades();

      this._Valor_Vacio = true;
      this._Tactil = false;
      this._Codigo = "";
      this._Relleno = ' ';
      this._Len = 2;
      this._Clave = "CODIGO";
      this._Expandir = false;
      this._Database = "LOTES";
      this._Tabla = "CATEG";
      this._Nombre = "NOMBRE";
      this._Mensaje_No_Existe = "El código de categoría no existe";
      // _Mante names the same CATEG table as the lookup and browser.
      this._Mante = "CATEG";
      this._Browser_Database = "LOTES";
      this._Browser_Campo_Predet = "CODIGO";
      this._Browser_Clave = "CODIGO";
      this._Browser_Campos = "CODIGO,NOMBRE";
      this._Browser_Tabla = "CATEG";
      this._Browser_Titulos_Campos = "Código, Nombre";
      this._Browser_Titulo = "Listado de categorías";
      this._TooltipBrowser = "Consultar categorías";
      this._TooltipMante = "Mantenimiento de categorías";
    }

    protected override void Dispose(bool disposing)
    {
      // components is assigned only in InitializeComponent, so it can be null here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      AutoScaleMode = AutoScaleMode.None;
    }

  }
}
