/*
 * Shows one document as a single grid row: its type caption, its number, the client or supplier
 * code and name, and its bound total. Assigning _Documento sizes the control either as a small
 * green placeholder or as a full row. Captions are set once, on the first time the control becomes
 * visible, and _Refresh fills the number, party and total text. The total's format comes from the
 * currency picked by RefreshImporte, which writes that code onto the shared EW_GLOBAL._Moneda
 * object.
 */
namespace brinoria.perfiles;

using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;

public class ewLineaGridPerfiles : UserControl, IObjetoDocumento, IObjetoRefresh
{
    private ewpanel ewpanelDocumento;

    private ewtablelayoutpanel ewtablelayoutpanelDocumento;

    private ewlabel ewlabelNumero;

    private ewlabel ewlabelCodigoDocumento;

    private ewlabel ewlabelCodigo;

    private ewlabel ewlabelTotal;

    private ewlabel ewlabelTotalDocumento;

    private ewlabel ewlabelNumeroDocumento;

    public dynamic _Documento
    {
        get
        {
            return _oDocumento;
        }
        set
        {
            _oDocumento = value;
            // Only size, colour and table visibility follow the new value; the captions and texts
            // wait for ConfigureDocumento and _Refresh.
            ConfigureUserControl();
        }
    }

    private dynamic _oDocumento;

    /// <summary>
    /// Cleared by the first ConfigureDocumento run, so a document assigned later keeps the captions
    /// chosen for the first one.
    /// </summary>
    private bool _lConfigure = true;

    /// <summary>
    /// The starting pattern is replaced by the currency's GRANTOTAL pattern on each RefreshImporte.
    /// </summary>
    private ewMascara _oMascaraImport = new ewMascara("9,999,999.99");

    public ewLineaGridPerfiles()
    {
        InitializeComponent();
        // In profile editing the control is only sized and never subscribes to VisibleChanged, so
        // ConfigureDocumento never runs and the designer captions stay.
        if (!base.DesignMode && EW_GLOBAL._EdicionPerfiles)
        {
            ConfigureUserControl();
            return;
        }
        base.VisibleChanged += new EventHandler(ewLineaGridPerfiles_VisibleChanged);
    }

    public void _Refresh()
    {
        // Without a document, or while hidden, the labels keep their previous text.
        if ((bool)(_Documento == null))
        {
            return;
        }
        if (!base.Visible)
        {
            return;
        }
        string text = string.Empty;
        string text2 = string.Empty;
        string text3 = string.Empty;
        if ((bool)(_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras))
        {
            text = _oDocumento._Numero.Trim();
            if (!string.IsNullOrWhiteSpace(text))
            {
                // The party text stays empty when the trimmed number is blank.
                text2 = _Documento._Cabecera._oProveedor._Codigo + " - " + _Documento._Cabecera._oProveedor._Nombre;
            }
        }
        else
        {
            text = _oDocumento._Numero.Trim();
            if (!string.IsNullOrWhiteSpace(text))
            {
                if ((bool)(_Documento._TipoDocumento != eTipoDocumento.FacturaVenta))
                {
                    // For example, letter "A" and number "123" give "A - 123"; sales invoices show
                    // the number alone.
                    text = _oDocumento._Letra.Trim() + " - " + text.Trim();
                }
                if ((bool)(_Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta && _Documento._Cabecera._Futuro))
                {
                    text3 = _Documento._Cabecera._oFuturo_Cliente._Nombre;
                }
                else
                {
                    text3 = _Documento._Cabecera._oCliente._Nombre;
                }
                // For a prospective-client quote the name comes from _oFuturo_Cliente, but the
                // code still comes from _oCliente.
                text2 = _Documento._Cabecera._oCliente._Codigo.Trim() + " - " + text3.Trim();
            }
        }
        // Runs even when the number is blank, so the total is bound whenever a document is
        // present.
        RefreshImporte();
        ewlabelNumeroDocumento.Text = text;
        ewlabelCodigoDocumento.Text = text2;
    }

    private void ewLineaGridPerfiles_VisibleChanged(object sender, EventArgs e)
    {
        if (base.Visible && !base.Disposing && !base.IsDisposed)
        {
            ConfigureDocumento();
        }
    }

    private void RefreshImporte()
    {
        Divisa divisa = EW_GLOBAL._Moneda;
        if (divisa == null)
        {
            return;
        }
        if ((bool)(!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Divisa)))
        {
            // The document's own currency wins; otherwise the code comes from the "wc_moneda"
            // variable.
            divisa._Codigo = _oDocumento._Cabecera._Divisa;
        }
        else
        {
            divisa._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        }
        string text = Convert.ToString(divisa._Campo("GRANTOTAL"));
        if (text != _oMascaraImport._Mascara_VFP)
        {
            _oMascaraImport._Mascara_VFP = text;
        }
        // Removing the old binding first keeps exactly one binding, so DataBindings[0] below is
        // always the one just added.
        if (ewlabelTotalDocumento.DataBindings.Count > 0)
        {
            ewlabelTotalDocumento.DataBindings.RemoveAt(0);
        }
        ewlabelTotalDocumento.DataBindings.Add("Text", _oDocumento._Pie, "_TotalDocumento", formattingEnabled: true);
        if (ewlabelTotalDocumento.DataBindings[0].FormatString != _oMascaraImport._Mascara_Net)
        {
            ewlabelTotalDocumento.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
        }
    }

    private void ConfigureUserControl()
    {
        if ((bool)(_oDocumento == null))
        {
            Size = new Size(100, 10);
            BackColor = Color.FromArgb(65, 169, 64);
            ewtablelayoutpanelDocumento.Visible = false;
        }
        else
        {
            Size = new Size(775, 28);
            ResetBackColor();
            ewtablelayoutpanelDocumento.Visible = true;
        }
    }

    private void ConfigureDocumento()
    {
        if ((bool)(_oDocumento == null || !_lConfigure))
        {
            return;
        }
        string text = string.Empty;
        _lConfigure = false;
        if ((bool)(_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras))
        {
            // Sales documents keep the designer caption "Cliente:".
            ewlabelCodigo.Text = "Proveedor:";
        }
        switch ((eTipoDocumento)_Documento._TipoDocumento)
        {
        case eTipoDocumento.Factura:
        case eTipoDocumento.FacturaVenta:
        case eTipoDocumento.FacturaCompra:
            text = "Factura:";
            break;
        case eTipoDocumento.PedidoVenta:
        case eTipoDocumento.PedidoCompra:
            text = "Pedido:";
            break;
        case eTipoDocumento.DepositoVenta:
        case eTipoDocumento.DepositoCompra:
            text = "Depósito:";
            break;
        case eTipoDocumento.PresupuestoVenta:
            text = "Presupuesto:";
            break;
        case eTipoDocumento.PropuestaCompra:
            text = "Propuesta:";
            break;
        // Any type not listed, including other delivery types, is captioned as a delivery note.
        default:
            text = "Albarán:";
            break;
        }
        if (ewlabelNumero.Text != text)
        {
            ewlabelNumero.Text = text;
        }
    }

    /// <summary>
    /// Six columns: the fourth stretches and the other five total 464 pixels, so at width 775 the
    /// name column gets 311 pixels, which is the label's 305 plus its 3-pixel margins on each side.
    /// </summary>
    private void InitializeComponent()
    {
        ewpanelDocumento = new ewpanel();
        ewtablelayoutpanelDocumento = new ewtablelayoutpanel();
        ewlabelCodigo = new ewlabel();
        ewlabelNumeroDocumento = new ewlabel();
        ewlabelNumero = new ewlabel();
        ewlabelCodigoDocumento = new ewlabel();
        ewlabelTotal = new ewlabel();
        ewlabelTotalDocumento = new ewlabel();
        ewpanelDocumento.SuspendLayout();
        ewtablelayoutpanelDocumento.SuspendLayout();
        SuspendLayout();
        ewpanelDocumento.Controls.Add(ewtablelayoutpanelDocumento);
        ewpanelDocumento.Dock = DockStyle.Fill;
        ewpanelDocumento.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        ewpanelDocumento.Location = new Point(0, 0);
        ewpanelDocumento.Name = "ewpanelDocumento";
        ewpanelDocumento.Padding = new Padding(0, 3, 0, 0);
        ewpanelDocumento.Size = new Size(775, 28);
        ewpanelDocumento.TabIndex = 0;
        ewpanelDocumento.BackColor = Color.White;
        ewtablelayoutpanelDocumento.ColumnCount = 6;
        ewtablelayoutpanelDocumento.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95f));
        ewtablelayoutpanelDocumento.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
        ewtablelayoutpanelDocumento.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
        ewtablelayoutpanelDocumento.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        ewtablelayoutpanelDocumento.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89f));
        ewtablelayoutpanelDocumento.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
        ewtablelayoutpanelDocumento.Controls.Add(ewlabelCodigo, 2, 0);
        ewtablelayoutpanelDocumento.Controls.Add(ewlabelNumeroDocumento, 1, 0);
        ewtablelayoutpanelDocumento.Controls.Add(ewlabelNumero, 0, 0);
        ewtablelayoutpanelDocumento.Controls.Add(ewlabelCodigoDocumento, 3, 0);
        ewtablelayoutpanelDocumento.Controls.Add(ewlabelTotal, 4, 0);
        ewtablelayoutpanelDocumento.Controls.Add(ewlabelTotalDocumento, 5, 0);
        ewtablelayoutpanelDocumento.Dock = DockStyle.Fill;
        ewtablelayoutpanelDocumento.Font = new Font("Arial", 9.5f);
        ewtablelayoutpanelDocumento.Location = new Point(0, 3);
        ewtablelayoutpanelDocumento.Name = "ewtablelayoutpanelDocumento";
        ewtablelayoutpanelDocumento.RowCount = 1;
        ewtablelayoutpanelDocumento.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        ewtablelayoutpanelDocumento.Size = new Size(775, 25);
        ewtablelayoutpanelDocumento.TabIndex = 0;
        ewlabelCodigo.AutoSize = true;
        ewlabelCodigo.Dock = DockStyle.Fill;
        ewlabelCodigo.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        ewlabelCodigo.Location = new Point(198, 0);
        ewlabelCodigo.Name = "ewlabelCodigo";
        ewlabelCodigo.Padding = new Padding(0, 3, 0, 0);
        ewlabelCodigo.Size = new Size(74, 25);
        ewlabelCodigo.TabIndex = 5;
        ewlabelCodigo.Text = "Cliente:";
        ewlabelCodigo._PropiedadesDeEstilos._AplicarEstilos = false;
        ewlabelCodigo.ForeColor = Color.FromArgb(60, 65, 78);
        ewlabelNumeroDocumento.AutoSize = true;
        ewlabelNumeroDocumento.Dock = DockStyle.Fill;
        ewlabelNumeroDocumento.Font = new Font("Segoe UI", 9.5f);
        ewlabelNumeroDocumento.Location = new Point(98, 0);
        ewlabelNumeroDocumento.Name = "ewlabelNumeroDocumento";
        ewlabelNumeroDocumento.Padding = new Padding(0, 3, 0, 0);
        ewlabelNumeroDocumento.Size = new Size(94, 25);
        ewlabelNumeroDocumento.TabIndex = 4;
        ewlabelNumeroDocumento.Text = "Num. Doc.";
        ewlabelNumeroDocumento.TextAlign = ContentAlignment.TopRight;
        ewlabelNumero.AutoSize = true;
        ewlabelNumero.Dock = DockStyle.Fill;
        ewlabelNumero.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        ewlabelNumero.Location = new Point(3, 0);
        ewlabelNumero.Name = "ewlabelNumero";
        ewlabelNumero.Padding = new Padding(0, 3, 0, 0);
        ewlabelNumero.Size = new Size(89, 25);
        ewlabelNumero.TabIndex = 0;
        ewlabelNumero.Text = "Documento:";
        ewlabelNumero._PropiedadesDeEstilos._AplicarEstilos = false;
        ewlabelNumero.ForeColor = Color.FromArgb(60, 65, 78);
        ewlabelCodigoDocumento.AutoSize = true;
        ewlabelCodigoDocumento.Dock = DockStyle.Fill;
        ewlabelCodigoDocumento.Font = new Font("Segoe UI", 9.5f);
        ewlabelCodigoDocumento.Location = new Point(278, 0);
        ewlabelCodigoDocumento.Name = "ewlabelCodigoDocumento";
        ewlabelCodigoDocumento.Padding = new Padding(0, 3, 0, 0);
        ewlabelCodigoDocumento.Size = new Size(305, 25);
        ewlabelCodigoDocumento.TabIndex = 1;
        ewlabelCodigoDocumento.Text = "Nombre cliente / proveedor";
        ewlabelTotal.AutoSize = true;
        ewlabelTotal.Dock = DockStyle.Fill;
        ewlabelTotal.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        ewlabelTotal.Location = new Point(589, 0);
        ewlabelTotal.Name = "ewlabelTotal";
        ewlabelTotal.Padding = new Padding(0, 3, 0, 0);
        ewlabelTotal.Size = new Size(83, 25);
        ewlabelTotal.TabIndex = 6;
        ewlabelTotal.Text = "Total (€):";
        ewlabelTotal._PropiedadesDeEstilos._AplicarEstilos = false;
        ewlabelTotal.ForeColor = Color.FromArgb(60, 65, 78);
        ewlabelTotalDocumento.AutoSize = true;
        ewlabelTotalDocumento.Dock = DockStyle.Fill;
        ewlabelTotalDocumento.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        ewlabelTotalDocumento.Location = new Point(678, 0);
        ewlabelTotalDocumento.Name = "ewlabelTotalDocumento";
        ewlabelTotalDocumento.Padding = new Padding(0, 3, 0, 0);
        ewlabelTotalDocumento.Size = new Size(94, 25);
        ewlabelTotalDocumento.TabIndex = 7;
        ewlabelTotalDocumento.Text = "0";
        ewlabelTotalDocumento._PropiedadesDeEstilos._AplicarEstilos = false;
        ewlabelTotalDocumento.ForeColor = Color.FromArgb(60, 65, 78);
        Controls.Add(ewpanelDocumento);
        Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = "ewLineaGridPerfiles";
        Size = new Size(775, 28);
        ewpanelDocumento.ResumeLayout(false);
        ewtablelayoutpanelDocumento.ResumeLayout(false);
        ewtablelayoutpanelDocumento.PerformLayout();
        ResumeLayout(false);
    }
}
