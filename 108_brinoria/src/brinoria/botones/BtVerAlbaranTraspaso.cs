/*
 * A button that, for the selected sale line, shows the transfer delivery note linked to that line
 * or, when there is none, opens a form to transfer the line's article between warehouses. The
 * click handler first checks the independent-terminal rule, then raises the before event, which
 * may cancel, then validates the document and the article. `__Abrir_Formulario_En` picks how the
 * form opens: 0 or 1 opens a VFP form, and 2 opens a native window. A VFP form returns text that,
 * when it parses as true, refreshes the document form, and the after event closes the sequence.
 */
#region

using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.netvfp;
using velnetor;
using velnetor.Forms;
using brinoria.objetos;
using static brinoria.netvfp.NETVFP;
using Object = System.Object;

#endregion

namespace brinoria.botones;

public class btVerAlbaranTraspaso : ewbutton, brinoria.interficies.IObjetoDocumento
{
    #region Atributos

    /// <summary>
    /// Dynamic, so members are resolved at run time: the document must expose _Numero, _Letra,
    /// _Cabecera (_Cliente, _Almacen), _MessageBox and _Refrescar_Form, or the click fails when it
    /// reaches them.
    /// </summary>
    public dynamic _Documento
    {
        get => _oDocumento;
        set => _oDocumento = value;
    }

    private object _oDocumento;

    public Docsven.obveVanLin _Linea;
    public String _Articulo = "";
    public String _Talla = "";
    public String _Color = "";

    /// <summary>
    /// Setting this arms a one-shot flag, so the next window-mode click uses the values set here
    /// instead of the line's units.
    /// </summary>
    public Decimal _UnidadesLineaAct
    {
        get => _nUnidadesLineaAct;
        set
        {
            _nUnidadesLineaAct = value;
            _lValorEstablecido = true;
        }
    }

    public Decimal _UnidadesLineaAnt
    {
        get => _nUnidadesLineaAnt;
        set => _nUnidadesLineaAnt = value;
    }

    private Decimal _nUnidadesLineaAct = .0M, _nUnidadesLineaAnt = .0M;
    private bool _lValorEstablecido;

    /// <summary>
    /// Handlers receive tlOk by reference and can set it to false to cancel the whole click.
    /// </summary>
    public delegate void _Click_Before_Handler(ref Boolean tlOk);

    public delegate void _Click_After_Handler(Boolean tlOk);

    public event _Click_Before_Handler _Click_Before;
    public event _Click_After_Handler _Click_After;

    #endregion

    #region Constructora base
    public btVerAlbaranTraspaso()
    {
        Text = "Ver albarán de traspaso";
        Click += btVerAlbaranTraspaso_Click;
        _ControlTerminalSeguridad = true;
    }
    #endregion

    #region Eventos
    public void btVerAlbaranTraspaso_Click(object sender, EventArgs e)
    {
        Boolean tlOk = true;
        string tcDatos = string.Empty;

        // This check runs before any event, so a refused terminal raises neither the before nor
        // the after event.
        if (!_PermitirEnTerminalIndependiente(_Documento)) return;

        #region Eventos antes de hacer el click
        if (_Click_Before != null) _Click_Before(ref tlOk);
        #endregion
        if (tlOk)
        {
            #region Validación del número
            // Both a document number and a customer are required, although the message mentions
            // only the number.
            if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Es necesario entrar el número del documento.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            #endregion
            if (_Articulo.Trim() == "")
            {
                _Documento._MessageBox("El documento no tiene ninguna línea, o la linea seleccionada no contiene ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            #region Si el artículo está en un albarán de traspaso, lo llamamos directamente
            // The line is cast through object to obveVanLinTPV, so a line of another type throws
            // InvalidCastException here.
            String tcAlbaranTraspaso = Convert.ToString(((obveVanLinTPV)(object)_Linea)._Traspaso);

            if (!string.IsNullOrWhiteSpace(tcAlbaranTraspaso))
            {
                // Only the first 10 characters are kept, so a 12-character value loses its last
                // two.
                if (tcAlbaranTraspaso.Length >= 10) tcAlbaranTraspaso = tcAlbaranTraspaso.Substring(0, 10);
                // A result other than 0, 1 or 2 opens nothing and leaves tcDatos empty, so no
                // refresh follows.
                switch (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                {
                    case 0:
                    case 1: // S50
                        Object[] laParams = { tcAlbaranTraspaso };
                        tcDatos = _Abrir_Formulario_VFP("TRASPASO", laParams, this.FindForm());
                        break;
                    case 2: // Ventana
                        StockAlbTraspaso tAlbaran = new()
                        {
                            _Numero = tcAlbaranTraspaso
                        };
                        tAlbaran._Load();
                        tAlbaran._Show();
                        break;
                }
            }
            else
            {
                #region Llamamos al formulario pasando el artículo
                switch (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                {
                    case 0:
                    case 1: // S50
                        // The VFP form reads these parameters by position, so their order must not
                        // change.
                        Object[] laParams =
                        {
                            _Documento._Numero + _Documento._Letra,
                            _Articulo,
                            _Linea._Linea,
                            _Documento._Cabecera._Almacen,
                            _Linea._Unidades,
                            true,
                            _Talla,
                            _Color,
                            true
                        };
                        tcDatos = _Abrir_Formulario_VFP("TRASALMT", laParams, this.FindForm());
                        break;
                    case 2: // Ventana
                        frmTraspasoArticuloAlmacen frm = new();
                        // With no value set since the last click, both the previous and the
                        // current units start from the line's units. Otherwise the set values are
                        // used once, and the flag is cleared so the next click reverts to the
                        // line.
                        if (!_lValorEstablecido)
                        {
                            _nUnidadesLineaAnt = _nUnidadesLineaAct = _Linea._Unidades;
                        }
                        else
                        {
                            _lValorEstablecido = false;
                        }
                        frm._UnidadesLineaAnt = _nUnidadesLineaAnt;
                        frm._UnidadesLineaAct = _nUnidadesLineaAct;
                        frm._Documento = _Documento;
                        frm._DocVentaLinea = _Linea;
                        frm._Articulo = _Articulo;
                        // Window mode leaves tcDatos empty, so the refresh below happens only
                        // after a VFP form.
                        frm._ShowDialog();
                        break;
                }
                #endregion
            }
            #endregion

            // Convert.ToBoolean throws FormatException for non-empty text other than a true or
            // false literal.
            if (!string.IsNullOrWhiteSpace(tcDatos) && Convert.ToBoolean(tcDatos))
            {
                #region Refrescar datos del formulario
                _Documento._Refrescar_Form();
                #endregion
            }

            #region Eventos después del click
            // tlOk is always true at this point, because a cancelled click never reaches here.
            if (_Click_After != null) _Click_After(tlOk);
            #endregion
        }

    }
    #endregion
}
