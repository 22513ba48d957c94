/*
 * Sets up a code-and-name lookup box for employee categories, pointing lookup, browser list and
 * maintenance form at table CATEGORI in the COMUNES database.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
  public class txtCategoriaEmpleado : brinoria.txtbox.UserControls.ewtxtcodlabel
  {
    private System.ComponentModel.IContainer components;

    public txtCategoriaEmpleado()
    {
     
    }
    
    protected override void _Cargar_Propiedades()
    {
      // Must stay first, because every assignment below overrides a base default.
      base._Cargar_Propiedades();

      this._Tactil = false;
      this._Codigo = "";
      this._Relleno = '0';
      this._Clave = "codigo";
      this._Len = 2;
      this._Expandir = false;
      this._Database = "COMUNES";
      this._Tabla = "CATEGORI";
      this._Nombre = "nombre";
      this._Mante = "CATEGORI";
      this._Mensaje_No_Existe = "El código de la categoría de empleado no existe";

      this._Browser_Clave = "codigo";
      this._Browser_Database = "COMUNES";
      // The browser opens on nombre while the key it returns stays codigo.
      this._Browser_Campo_Predet = "nombre";
      this._Browser_Campos = "codigo,nombre";
      this._Browser_Condicion = "";
      this._Browser_Tabla = "CATEGORI";
      this._Browser_Titulos_Campos = "Código,Nombre";
      this._Browser_Titulo = "Listado de categorías de empleado";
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
      AutoScaleMode = AutoScaleMode.Font;
    }

  }
}
