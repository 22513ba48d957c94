using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;

#nullable enable
namespace brinoria.docsven.Clases;

public class btImprimirFactura : ewbutton, IObjetoDocumento
{
  /// <summary>
  /// Dynamic, so the members used on it are resolved only at run time.
  /// </summary>
  private dynamic _oDocumento;
  private IContainer components;

  public dynamic _Documento
  {
    get => this._oDocumento;
    set => this._oDocumento = value;
  }

  public btImprimirFactura()
  {
    this.InitializeComponent();
    this.Text = "Imprimir factura";
    // These replace the image and empty text that InitializeComponent set.
    this.Image = Resources.Form_Print_32x32;
    this.Click += new EventHandler(this.btImprimirFactura_Click);
  }

  public void btImprimirFactura_Click(object? sender, EventArgs e)
  {
    if (this._Documento._Documento_Vacio())
    {
      FUNCTIONS._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
    }
    else
    {
      // The print screen's open-from mode is set before _Show_Print, so the screen already sees it
      // as opened for printing when it appears.
      int num = this.__Abrir_Formulario_En();
      ((DocPrintVentaFRA) this._Documento._DocPrint)._OpenFrom = DocPrintVentaFRA.OpenFrom.Impresion;
      this._Documento._Show_Print(num);
      // Repaints the button so OnPaint can show the check mark once printing has set _Impreso.
      this._Refresh();
    }
  }

  protected override void OnPaint(PaintEventArgs pevent)
  {
    base.OnPaint(pevent);
    Graphics graphics = pevent.Graphics;
    // Paint can run before a document or header is assigned, so each link is checked for null
    // before reading _Impreso.
    if (this._oDocumento != null && this._oDocumento._Cabecera != null && this._oDocumento._Cabecera._Impreso)
      graphics.DrawImage(Resources.check, this.ClientRectangle.Width - Resources.check.Width - 5, this.ClientRectangle.Y + 5);
  }

  public void _Refresh() => this.Refresh();

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.SuspendLayout();
    this._TeclaRapida = TeclasRapidas.ninguna;
    this.ResumeLayout(false);
    this.Image = Resources.doc_print;
    this.Text = "";
    this.Size = new Size(75, 40);
  }
}
