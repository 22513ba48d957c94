/*
 * Shows receipt printing options (receipt type, copy count and one receipt per page), each bound
 * to a public property that the caller fills before the control loads. On Load it stores those
 * starting values, fills the type combo and creates the bindings. Each later _Initialize restores
 * the stored values and rereads the bindings. Choosing a type rebuilds the host frmReportAction's
 * report from a matching Recibo object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos;

namespace brinoria.cliente.UserControls {
  public partial class OpcionesImpresionRecibos : OpcionesAdicionalesImpresion {

    public DocPrintRecibo.TipoRecibo _TipoRecibo
    {
      get
      {
        return _oTipoRecibo;
      }
      set
      {
        _oTipoRecibo = value;
      }
    }
    /// <summary>
    /// número de copias.
    /// </summary>
    public int _Copias
    {
      get
      {
        return _nCopias;
      }
      set
      {
        _nCopias = value;
      }
    }
   
    public string _Factura
    {
      get
      {
        return _cFactura;
      }
      set
      {
        _cFactura = value;
      }
    }

    public bool _UnReciboPorHoja
    {
      get
      {
        return _bUnReciboPorHoja;
      }
      set
      {
        _bUnReciboPorHoja = value;
      }
    }

    #region private vars

    private string _cFactura = "";
    private bool _bUnReciboPorHoja = true;
    private int _nCopias;


    /// <summary>
    /// Values captured on Load, so _Initialize can reset the options to what the caller first
    /// supplied.
    /// </summary>
    private bool _bUnReciboPorHojaOri = true;
    private int _nCopiasOri;
    private DocPrintRecibo.TipoRecibo _oTipoRecibo;
    private DocPrintRecibo.TipoRecibo _oTipoReciboOri;
    /// <summary>
    /// Set once Load has run. Before that, _Initialize does nothing, because the combo has no list
    /// and the bindings don't exist yet.
    /// </summary>
    private bool _bIsLoad;
    #endregion

    public OpcionesImpresionRecibos()
    : base() {
      InitializeComponent();
      txtCopias.DecimalPlaces = 0;
      txtCopias.Maximum = 99;
      _cTitulo = "Tipo";
    }

    public override void _Initialize() {
      if (_bIsLoad) {
        _Copias = _nCopiasOri;
        _TipoRecibo = _oTipoReciboOri;
        _UnReciboPorHoja = _bUnReciboPorHojaOri;
        // Reread the bindings so the controls show the restored values.
        _DataBindings();
      }
    }

    private void OpcionesImpresionRemesa_Load(object sender, EventArgs e) {
      _bIsLoad = true;

      _oTipoReciboOri = _TipoRecibo;
      _bUnReciboPorHojaOri = _UnReciboPorHoja;
      _nCopiasOri = _Copias;

      // Keyed by the __GetDescription text, so two types with the same description would make Add
      // throw. ReciboEspecial is left out of the list.
      var DataSource = new Dictionary<string, DocPrintRecibo.TipoRecibo>();

      foreach (DocPrintRecibo.TipoRecibo tr in Enum.GetValues(typeof(DocPrintRecibo.TipoRecibo))) {
        if (tr != DocPrintRecibo.TipoRecibo.ReciboEspecial) {
          DataSource.Add(tr.__GetDescription(), tr);
        }
      }
      ewComboTipo.DisplayMember = "Key";
      ewComboTipo.ValueMember = "Value";
      // ToList yields key/value pairs, so Key is shown and Value holds the enum. Binding the list
      // can raise SelectedValueChanged and overwrite _oTipoRecibo with the first item, so the
      // stored type is put back afterwards.
      ewComboTipo.DataSource = DataSource.ToList();
      _oTipoRecibo = _oTipoReciboOri;

      _DataBindings();
    }

    /// <summary>
    /// Each binding is created on the first call and only reread on later calls, so repeated calls
    /// never add a second binding to the same property.
    /// </summary>
    private void _DataBindings() {
      #region ewComboTipo
      if (ewComboTipo.DataBindings.Count == 0) {
        ewComboTipo.DataBindings.Add("SelectedValue", this, "_TipoRecibo");
      } else {
        ewComboTipo.DataBindings[0].ReadValue();
      }
      #endregion

      #region chImprimirUnReciboPorHoja
      if (chImprimirUnReciboPorHoja.DataBindings.Count == 0) {
        chImprimirUnReciboPorHoja.DataBindings.Add("Checked", this, "_UnReciboPorHoja");
      } else {
        chImprimirUnReciboPorHoja.DataBindings[0].ReadValue();
      }
      #endregion

      #region txtCopias
      if (txtCopias.DataBindings.Count == 0) {
        txtCopias.DataBindings.Add("Value", this, "_Copias");
      } else {
        txtCopias.DataBindings[0].ReadValue();
      }
      #endregion
    }

    /// <summary>
    /// Ignores values that are not a TipoRecibo, and does nothing unless the control sits on a
    /// frmReportAction.
    /// </summary>
    private void ewComboTipo_SelectedValueChanged(object sender, EventArgs e) {
      if (ewComboTipo.SelectedValue is DocPrintRecibo.TipoRecibo) {
        var _this = this.FindForm();
        if (_this is frmReportAction) {
          _oTipoRecibo = (DocPrintRecibo.TipoRecibo)ewComboTipo.SelectedValue;
          Recibo _objRecibo;
          // Cuota and LetraCanvio get their own Recibo subclasses; every other type uses plain
          // Recibo. LetraCanvio puts the invoice into _Nombre instead of _Recibo. The host form
          // then takes the report and name and reloads its user parameters.
          switch (_oTipoRecibo) {
            case DocPrintRecibo.TipoRecibo.Cuota: _objRecibo = new ReciboCuota { _Recibo = _Factura }; break;
            case DocPrintRecibo.TipoRecibo.LetraCanvio: _objRecibo = new ReciboLetraCnv { _Nombre = _Factura }; break;
            default: _objRecibo = new Recibo { _Recibo = _Factura }; break;
          }
          ((frmReportAction)_this)._ReportBase = _objRecibo._ReportBase;
          ((frmReportAction)_this)._Nombre = _objRecibo._Nombre;
          ((frmReportAction)_this)._LoadUserParams();
        }
      }
    }
  }
}
