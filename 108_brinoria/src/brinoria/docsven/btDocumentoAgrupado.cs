/*
 * A button that, when clicked, checks an attached document and then either shows its grouped view
 * or warns that it has no articles to group. The document is stored as a plain object and called
 * through dynamic, so its members are only resolved when the click runs. Visibility is decided
 * once, in the constructor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docsven;

[ToolboxBitmap(typeof(Button))]
public class btDocumentoAgrupado : ewbutton, IObjetoDocumento
{
    private object _oDocumento;
    private System.ComponentModel.IContainer components;

    public object _Documento
    {
        get { return _oDocumento; }
        set { _oDocumento = value; }
    }

    public btDocumentoAgrupado()
    {
        InitializeComponent();
        // Shown only when the global "wl_color" variable converts to true or profile editing is
        // on; otherwise hidden.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) || EW_GLOBAL._EdicionPerfiles)
            Visible = true;
        else
            Visible = false;
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
        base.OnPaint(pe);
    }

    private void btPedidoAgrupado_Click(object sender, EventArgs e)
    {
        if (_oDocumento == null) return;
        // Both checks must pass, in this order, or the click ends with no message.
        if (!((dynamic)_oDocumento)._Botones._Validar_Documento()) return;
        if (!((dynamic)_oDocumento)._Es_Valido())
        {
            return;
        }

        var dt = new DataTable();
        ((dynamic)_oDocumento)._Agrupar_Documento(ref dt);
        if (dt.Rows.Count > 0)
        {
            ((dynamic)_oDocumento)._Show_Documento_Agrupado(ref dt);
        }
        else
        {
            ((dynamic)_oDocumento)._MessageBox(
                "El documento no contiene ningún artículo para agrupar.", // Mensaje
                MessageBoxButtons.OK, // Botones
                MessageBoxIcon.Hand, // Icono
                MessageBoxDefaultButton.Button1, // Boton por defecto
                DialogResult.OK); // DialogResult por defecto
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        Size = new Size(40, 40);
        Text = "Documento agrupado";
        Click += btPedidoAgrupado_Click;
        ResumeLayout(false);
    }
}
