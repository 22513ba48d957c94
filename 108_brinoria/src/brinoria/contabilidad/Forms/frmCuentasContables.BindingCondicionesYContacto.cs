/*
 * Binds the account maintenance window's controls to the account being edited. The bound data
 * covers payment conditions, currency, VAT and surcharge flags, withholdings, the instalment grid,
 * ordering-party data and contact fields. _BindingCondiciones does most of the work and branches
 * on the related-data type (client, supplier, 465 or short/long-term debt, other) to choose combo
 * sources, visibility and checkbox layout. Midway it calls BindingCondicionesRetenciones, which
 * binds withholding fields to the account itself for a worker and to its billing data otherwise.
 * The two contact methods bind the same address controls either to the account or to its related
 * domicile.
 */
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.contabilidad.Forms
{
  /// <summary>
  /// Este formulario se encarga del manto-records de las cuentas para la contabilidad
  /// </summary>
  public partial class frmCuentasContables : FormMante
  {
    /// <summary>
    /// Vincula los datos de la ventana con los datos de la entidad
    /// </summary>
    private void _BindingCondiciones()
    {
      // Condiciones
      txtFormaPago.DataBindings.Clear();
      // Each binding in this file is preceded by Clear because WinForms throws an
      // ArgumentException when a second binding is added to an already bound property, so the
      // method can be called again for another account.
      txtFormaPago.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_FormaPago");
      txtContrapartida.DataBindings.Clear();
      txtContrapartida.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_Contrapartida");
      // The billing email is bound only for client accounts, and its length limit comes from the
      // entity's "EMAIL_F" field.
      if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
      {
        txtEmailF.DataBindings.Clear();
        txtEmailF.DataBindings.Add("_Web", _Cuenta._DatosRelacionados._DatosFacturacion, "_EmailFacturacion");
        txtEmailF._MaxLength = (int)_Cuenta._DatosRelacionados._DatosFacturacion._Entidad._GetMaxLength("EMAIL_F");
      }
      ewnuDiapago1.DataBindings.Clear();
      ewnuDiapago1.DataBindings.Add("Value", _Cuenta._DatosRelacionados._DatosFacturacion, "_DiaPago1");
      ewnuDiapago2.DataBindings.Clear();
      ewnuDiapago2.DataBindings.Add("Value", _Cuenta._DatosRelacionados._DatosFacturacion, "_DiaPago2");
      txtBancoPrevisto.DataBindings.Clear();
      txtBancoPrevisto.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_Banco");
      ewnuCambio.DataBindings.Clear();
      ewnuCambio.DataBindings.Add("Value", _Cuenta._DatosRelacionados._DatosFacturacion, "_Cambio");
      ewFechaLimiteCambio.DataBindings.Clear();
      // Unlike the other bindings, this one enables formatting, so the date passes through the
      // binding's type conversion and formatting between control and source.
      ewFechaLimiteCambio.DataBindings.Add("Value", _Cuenta._DatosRelacionados._DatosFacturacion, "_FechaLimiteCambio", true);
      cmbDivisa2.DataBindings.Clear();
      // The combo was cleared just above because either source may be bound, depending on the kind
      // of account.
      if (_lEsCuentaBancoCajaDivisa)
      {// Para la cuenta de banco/caja en divisa, se guarda la moneda en la propiedad _Moneda de la cuenta, no de _Cuenta._DatosRelacionados._DatosFacturacion
        cmbDivisa2.DataBindings.Add("_Codigo", _Cuenta, "_Moneda");
      }
      else
      {
        cmbDivisa2.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_Moneda");
      }

      // While editing, the panels keep whatever visibility they already had.
      if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
      {// En edición, si ya existe la divisa no se puede cambiar
        ewPanelDivisaClienteProv.Visible = _Cuenta._EsClienteProveedor || _lEsCuentaBancoCajaDivisa;
        ewpanelCambio.Visible = _Cuenta._EsClienteProveedor;
      }

      ewchIncluir349.DataBindings.Clear();
      ewchIncluir349.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_Excluir349");
      txtTipoIva.DataBindings.Clear();
      txtTipoIva.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_TipoIVA");

      ewchRecargo.DataBindings.Clear();
      ewchRecargo.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_Recargo");
      ewchRecc.DataBindings.Clear();
      ewchRecc.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_RECC");
      // The financial surcharge spinner is unbound here and rebound only in the client branch, so
      // for suppliers and other types it stays unbound.
      ewnuRecargoFinan.DataBindings.Clear();



      BindingCondicionesRetenciones();
      // The withholding combos and non-fiscal withholding controls are reset, bindings and item
      // lists alike, so that only the client or supplier branch fills them again. For other
      // account types they stay empty.
      ewcomboRetFiscalBaseFactura.DataBindings.Clear();
      ewcomboRetFiscalBaseFactura.DataSource = null;
      ewcomboRetNoFiscalBaseFactura.DataBindings.Clear();
      ewcomboRetNoFiscalBaseFactura.DataSource = null;
      ewchRetencionNoFiscal.DataBindings.Clear();
      ewnuRetNoFiscalPrc.DataBindings.Clear();
      // Restores the default positions of the checkbox row on every call, because the client
      // branch may have shifted these checkboxes left on an earlier call.
      ewchRecc.Visible = true;
      ewchRecc.Location = new Point(9, 7);
      ewchRecargo.Location = new Point(90, 7);
      ewchIncluir349.Location= new Point(276, 7);
      ewlblBancoPrevisto.Text = "Banco:";
      if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
      {
        Cliente.Giros clientesGiros = ((Cliente)_Cuenta._DatosRelacionados._Entidad)._TRelGiros;
        BindingClientes(clientesGiros);

        // Builds a description-to-value list from every TipoRetencion value. Dictionary.Add throws
        // if two enum values share the same description.
        Dictionary<string, Cliente.TipoRetencion> source = new Dictionary<string, Cliente.TipoRetencion>();
        foreach (var item in Enum.GetValues(typeof(Cliente.TipoRetencion)))
        {
          source.Add(((Enum)item).__GetDescription(), (Cliente.TipoRetencion)item);
        }
        ewcomboRetFiscalBaseFactura.DisplayMember = "Key";
        ewcomboRetFiscalBaseFactura.ValueMember = "Value";
        // ToList turns the dictionary into a list of KeyValuePair, because a ComboBox data source
        // must be a list. Key is shown and Value is the selected value.
        ewcomboRetFiscalBaseFactura.DataSource = source.ToList();

        // A second, separate list keeps the two combos from sharing one list position, so choosing
        // in one does not move the other.
        Dictionary<string, Cliente.TipoRetencion> source2 = new Dictionary<string, Cliente.TipoRetencion>();
        foreach (var item in Enum.GetValues(typeof(Cliente.TipoRetencion)))
        {
          source2.Add(((Enum)item).__GetDescription(), (Cliente.TipoRetencion)item);
        }
        ewcomboRetNoFiscalBaseFactura.DisplayMember = "Key";
        ewcomboRetNoFiscalBaseFactura.ValueMember = "Value";
        ewcomboRetNoFiscalBaseFactura.DataSource = source2.ToList();

        // The SelectedValue bindings are added after the item lists are set, so the stored value
        // can select its matching item.
        ewcomboRetFiscalBaseFactura.DataBindings.Add("SelectedValue", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionBaseFactura");
        ewcomboRetNoFiscalBaseFactura.DataBindings.Add("SelectedValue", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionNoFiscalBaseFactura");
        ewchRetencionNoFiscal.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionNoFiscal");
        ewnuRetNoFiscalPrc.DataBindings.Add("Value", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionNoFiscalTPC");
        ewnuRecargoFinan.DataBindings.Add("Value", _Cuenta._DatosRelacionados._DatosFacturacion, "_RecargoFinanciero");
        // The spinner's decimals and range come from the global percentage mask, which replaces
        // the mask given to the constructor.
        ewMascara ewm = new ewMascara("999.99");
        ewm._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        ewnuRecargoFinan.DecimalPlaces = ewm._Num_Decimales;
        ewnuRecargoFinan.Maximum = ewm._Rango_Max;
        ewnuRecargoFinan.Minimum = ewm._Rango_Min;
        ewchRetencionFiscal.Text = "Retención fiscal:";
        ewlblBancoPrevisto.Text = "Banco previsto:";
        ewlblRecargoFinan.Visible = ewnuRecargoFinan.Visible = ewpanelRetNofiscal.Visible= true;
        ewchRecc.Visible = _lRecc;
        // With RECC hidden, its checkbox is unchecked so no true value is saved, and the next two
        // checkboxes slide left into its space.
        if (!_lRecc)
        {
          ewchRecc.Checked = false;            
            // With the default layout above, ic = 90 - 9 = 81, so the surcharge checkbox moves to
            // 9 and the 349 checkbox moves from 276 to 195.
            int ic = (ewchRecargo.Left - ewchRecc.Left);
            ewchRecargo.Left = ewchRecargo.Left - ic;
            ewchIncluir349.Left = ewchIncluir349.Left - ic;
        }
        txtReferCatastral.DataBindings.Clear();
        txtReferCatastral.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_ReferCatastral");
      }
      else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
      {
        // Suppliers get only the fiscal withholding combo. The non-fiscal withholding panel and
        // the financial surcharge are hidden.
        Proveedor.Giros proveedoresGiros = ((Proveedor)_Cuenta._DatosRelacionados._Entidad)._TRelGiros;
        BindingProveedores(proveedoresGiros);

        Dictionary<string, Proveedor.TipoRetencion> source = new Dictionary<string, Proveedor.TipoRetencion>();
        foreach (var item in Enum.GetValues(typeof(Proveedor.TipoRetencion)))
        {
          source.Add(((Enum)item).__GetDescription(), (Proveedor.TipoRetencion)item);
        }
        ewcomboRetFiscalBaseFactura.DisplayMember = "Key";
        ewcomboRetFiscalBaseFactura.ValueMember = "Value";
        ewcomboRetFiscalBaseFactura.DataSource = source.ToList();
        ewcomboRetFiscalBaseFactura.DataBindings.Add("SelectedValue", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionBaseFactura");

        ewlblRecargoFinan.Visible = ewnuRecargoFinan.Visible = ewpanelRetNofiscal.Visible = false;

        ewchRetencionFiscal.Text = "Retención:";
        txtReferCatastral.DataBindings.Clear();
        txtReferCatastral.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_ReferCatastral");
      }
      else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465
        || _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
      {
        
        // For 465 and debt accounts, the instalment collection is given the maintenance grid only
        // when it has none, and the client column is hidden.
        Cuenta.Giros datosGiros = _Cuenta._DatosRelacionados._Cuenta._TRelGiros;
        if (datosGiros._Grid == null)
        {
          datosGiros._Grid = girosMante._ManteGrid._Grid;
        }
        if (girosMante._ManteGrid._Grid.Columns.Contains("_Cliente") &&
          girosMante._ManteGrid._Grid.Columns["_Cliente"].Visible)
        {
          girosMante._ManteGrid._Grid.Columns["_Cliente"].Visible = false;
        }
      }
      else
      {
        // Any other account type shows an empty instalment grid.
        girosMante._ManteGrid._Grid.DataSource = null;
      }

      // Grid sizing and column adjustment run for every account type, after the branch.
      girosMante._ManteGrid._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      mantegridAjustesColumnas(girosMante._ManteGrid);

      ewchCSB.DataBindings.Clear();
      // This checkbox and ewchSepa below are both bound to _CSB_Sepa, so for non-workers the two
      // show the same value.
      ewchCSB.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_CSB_Sepa");
      
      if (!_EsTrabajador)
      {
        ewchSepa.DataBindings.Clear();
        ewchSepa.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_CSB_Sepa");

        ewchRefundido.DataBindings.Clear();
        ewchRefundido.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_Refundir");
      }

      ewTxtCIF19.DataBindings.Clear();
      ewTxtCIF19.DataBindings.Add("Text", _Cuenta._DatosRelacionados._DatosOrdenante, "_CifOrdenante");

      ewTxtNombre19.DataBindings.Clear();
      ewTxtNombre19.DataBindings.Add("Text", _Cuenta._DatosRelacionados._DatosOrdenante, "_NombreOrdenante");
      // Length limits for the ordering-party fields are applied only to bank accounts. Otherwise
      // the text boxes keep their current limits.
      if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Banco)
      {
        ewTxtCIF19.MaxLength = (int)_Cuenta._DatosRelacionados._DatosOrdenante._Entidad._GetMaxLength("CIF19");
        ewTxtNombre19.MaxLength = (int)_Cuenta._DatosRelacionados._DatosOrdenante._Entidad._GetMaxLength("NOMBRE19");
      }

      girosMante._CheckMeses.DataBindings.Clear();
      // The full-months checkbox is bound to the instalment data rather than to the billing data.
      girosMante._CheckMeses.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._Giros, "_GirosMesesCompletos");
    }

    /// <summary>
    /// For a worker, the worker controls are bound to the account's own properties and the method
    /// returns early, so the general withholding controls keep their earlier bindings. Otherwise
    /// the general checkbox and type are bound to the billing data.
    /// </summary>
    private void BindingCondicionesRetenciones()
    {
      if (_EsTrabajador)
      {
        ewchRetencionFiscalTrabajador.DataBindings.Clear();
        txtTipoRetFiscalTrabajador.DataBindings.Clear();
        ewnumericupPorcenRetTrabajador.DataBindings.Clear();

        ewchRetencionFiscalTrabajador.DataBindings.Add("Checked", _Cuenta, "_RetencionFiscal");
        txtTipoRetFiscalTrabajador.DataBindings.Add("_Codigo", _Cuenta, "_RetencionTipo");
        ewnumericupPorcenRetTrabajador.DataBindings.Add("Value", _Cuenta, "_RetencionPorcen");
        return;
      }

      ewchRetencionFiscal.DataBindings.Clear();
      ewchRetencionFiscal.DataBindings.Add("Checked", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionFiscal");
      txtTipoRetFiscal.DataBindings.Clear();
      txtTipoRetFiscal.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._DatosFacturacion, "_RetencionTipo");
    }

    private void BindingDatosContactoTrabajador()
    {
      ewtxtDireccion.DataBindings.Clear();
      ewtxtDireccion.DataBindings.Add("Text", _Cuenta, "_Direccion");
      // The flag is held true only while the postal code is being bound. The finally block clears
      // it even if the binding throws.
      _lBindingTxtCodPos = true;
      try
      {
        txtCodPos._MostrarMenuContextual = false;
        txtCodPos.DataBindings.Clear();
        txtCodPos.DataBindings.Add("_Codigo", _Cuenta, "_CodPost");
        txtCodPos._MostrarMenuContextual = false;
      }
      finally
      {
        _lBindingTxtCodPos = false;
      }
      // Stores the postal code just loaded, trimmed. Convert.ToString turns null into an empty
      // string, so Trim does not fail.
      _cTxtCodPosCodigoCargado = Convert.ToString(txtCodPos._Codigo).Trim();
      ewtxtTelefono.DataBindings.Clear();
      ewtxtTelefono.DataBindings.Add("Text", _Cuenta, "_Telefono");
      ewtxtPoblacion.DataBindings.Clear();
      ewtxtPoblacion.DataBindings.Add("Text", _Cuenta, "_Poblacion");
      ewtxtProvincia.DataBindings.Clear();
      ewtxtProvincia.DataBindings.Add("Text", _Cuenta, "_Provincia");
      txtPais.DataBindings.Clear();
      txtPais.DataBindings.Add("_Codigo", _Cuenta, "_Pais");
      ewtxtFax.DataBindings.Clear();
      ewtxtFax.DataBindings.Add("Text", _Cuenta, "_Fax");
      ewtxtEmail.DataBindings.Clear();
      ewtxtEmail.DataBindings.Add("_Web", _Cuenta, "_EMail");
    }
    /// <summary>
    /// Binds the same controls as the worker version, but to the related domicile instead of the
    /// account. Its postal-code property is _CodigoPostal rather than _CodPost.
    /// </summary>
    private void BindingDatosContacto()
    {
      ewtxtDireccion.DataBindings.Clear();
      ewtxtDireccion.DataBindings.Add("Text", _Cuenta._DatosRelacionados._Domicilio, "_Direccion");
      _lBindingTxtCodPos = true;
      try
      {
        txtCodPos._MostrarMenuContextual = false;
        txtCodPos.DataBindings.Clear();
        txtCodPos.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._Domicilio, "_CodigoPostal");
        txtCodPos._MostrarMenuContextual = false;
      }
      finally
      {
        _lBindingTxtCodPos = false;
      }
      _cTxtCodPosCodigoCargado = Convert.ToString(txtCodPos._Codigo).Trim();
      ewtxtTelefono.DataBindings.Clear();
      ewtxtTelefono.DataBindings.Add("Text", _Cuenta._DatosRelacionados._Domicilio, "_Telefono");
      ewtxtPoblacion.DataBindings.Clear();
      ewtxtPoblacion.DataBindings.Add("Text", _Cuenta._DatosRelacionados._Domicilio, "_Poblacion");
      ewtxtProvincia.DataBindings.Clear();
      ewtxtProvincia.DataBindings.Add("Text", _Cuenta._DatosRelacionados._Domicilio, "_Provincia");
      txtPais.DataBindings.Clear();
      txtPais.DataBindings.Add("_Codigo", _Cuenta._DatosRelacionados._Domicilio, "_Pais");
      ewtxtFax.DataBindings.Clear();
      ewtxtFax.DataBindings.Add("Text", _Cuenta._DatosRelacionados._Domicilio, "_Fax");
      ewtxtEmail.DataBindings.Clear();
      ewtxtEmail.DataBindings.Add("_Web", _Cuenta._DatosRelacionados._Domicilio, "_EMail");
    }
  }
}
