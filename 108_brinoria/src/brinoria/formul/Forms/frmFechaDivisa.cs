/*
 * Shows a modal dialog that asks for a date and, for a collection (Cobro), also a cash or bank
 * account, with an optional currency panel driven by global settings. The type must be fixed
 * before _Inicializa runs, because it picks which panels are visible from _Tipo. Assigning
 * _Prevision binds the document to the currency control and re-decides the currency panel. On
 * accept, the chosen date and bank go to _Fecha and _Banco; on cancel, both are cleared.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;


namespace brinoria.formul.Forms
{
   public partial class frmFechaDivisa : FormDialog
   {
      // Propiedades públicas
      public enum Tipo
      {
         Cobro = 0,
         Pago = 1
      }
      [DefaultValue(null)]
      public DateTime? _Fecha { get; set; }
      public string _Banco { get; set; }
      public Tipo _Tipo { get { return _oTipo; } }
      /// <summary>
      /// The currency panel shows only when currency handling is enabled for the side in use
      /// (purchases for Pago, sales for Cobro) and the document's currency differs from the company
      /// currency.
      /// </summary>
      public object _Prevision
      {
         get { return _oPrevision; }
         set
         {
            _oPrevision = value;
            divisaDocumentos1._Documento = _oPrevision;
            ewpaneldivisa.Visible = _lVerDivisa = (_Tipo == Tipo.Pago ? _lDivisaCompras : _lDivisaVentas) && _oPrevision._Divisa != _cMonedaEmpresa;
         }
      }
      public decimal _Cambio { get { return divisaDocumentos1._Cambio; } }
      // Fin propiedades públicas

      // Variables privadas de los métodos
      private dynamic _oPrevision = null;
      private Tipo _oTipo = Tipo.Cobro;
      private string _cBanco = "", _cEfec_dto = "";
      /// <summary>
      /// These settings are read once per form instance, when its fields are initialized, before
      /// either constructor body runs.
      /// </summary>
      private bool _lDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
      private bool _lDivisaVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
      private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
      private bool _lVerDivisa = false;
      // Fin variables privadas

      public frmFechaDivisa()
      {
         InitializeComponent();
         _Inicializa(); //este constructor solo es para el dibujo del form en design!!!
      }

      private void _Inicializa(string tcLabelInformativo = "")
      {
         Text = ewPanelTitulo1._Titulo = tcLabelInformativo;
         _MostrarAccesoFavoritos = false;
         _MostrarCrearAccesoDirecto = false;
         _MostrarGestionAccesos = false;

         if (_Tipo == Tipo.Pago)
         {
            // At this point visibility depends only on the global flag; assigning _Prevision later
            // also compares the document currency.
            ewpaneldivisa.Visible = _lVerDivisa = _lDivisaCompras;
            divisaDocumentos1._ReadOnlyoCmbDivisa = true;
            ewPanelBanco.Visible = false;
         }
         else
         {
            ewpaneldivisa.Visible = _lVerDivisa = _lDivisaVentas;
            divisaDocumentos1._ReadOnlyoCmbDivisa = true;
            ewPanelBanco.Visible = true;
            // This skips reading global settings while the form is drawn in the designer.
            if (!DesignMode)
            {
               _cBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco"));
               _cEfec_dto = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_dto"));
               txtBanco._Refresh();
            }
         }
         ewdate.Select();
         ewdate.Focus();
      }

      public frmFechaDivisa(string tcLabelInformativo = "", Tipo toTipo = Tipo.Pago)
      {
         InitializeComponent();
         // This must be set before _Inicializa, which branches on _Tipo; the parameterless
         // constructor keeps the default Cobro.
         _oTipo = toTipo;
         _Inicializa(tcLabelInformativo);
      }

      private void btDocAceptar1_Click(object sender, EventArgs e)
      {
         // The date is parsed from the picker's displayed text.
         _Fecha = Convert.ToDateTime(ewdate.Text);
         if (_Tipo == Tipo.Cobro)
         {
            if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
            {
               _MessageBox("Debe declarar obligatoriamente una cuenta de caja/banco.", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
               // Setting None keeps the dialog open after the warning, so the user can pick an
               // account.
               this.DialogResult = DialogResult.None;
               return;
            }
            _Banco = txtBanco._Codigo;
         }
         this.DialogResult = DialogResult.OK;
      }

      private void btDocCancelar1_Click(object sender, EventArgs e)
      {
         // Clearing these lets callers detect a cancel by a null _Fecha.
         _Fecha = null;
         _Banco = "";
      }

      private void ewdate_ValueChanged(object sender, EventArgs e)
      {
         // The agreed exchange rate is recomputed for the new date, using the supplier for Pago
         // and the customer for Cobro.
         if(_Tipo == Tipo.Pago)
            divisaDocumentos1._Cambio = _oPrevision._CambioPactado(_oPrevision._oProveedor, _oPrevision._Divisa,ewdate.Value);
         else
            divisaDocumentos1._Cambio = _oPrevision._CambioPactado(_oPrevision._oCliente, _oPrevision._Divisa,ewdate.Value);
         divisaDocumentos1._Refresh();
      }

      private void ewdate_KeyPress(object sender, KeyPressEventArgs e)
      {
         // Enter moves focus to the next control instead of reaching the accept button.
         if (e.KeyChar == '\r')
         {
            e.Handled = true;
            System.Windows.Forms.SendKeys.Send("{TAB}");
         }
      }

      private void ewdate_Enter(object sender, EventArgs e)
      {
         AcceptButton = null; //porque si no, al entrar el foco, intenta aceptar el form y no le deja llegar a la foreconfirmación
      }

      private void ewdate_Leave(object sender, EventArgs e)
      {
         // The accept button is restored once focus leaves the date picker.
         AcceptButton = btDocAceptar1;
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         if (!_lVerDivisa)
         {
            // The form shrinks by the hidden panel's height, using whichever visibility
            // _Inicializa or the _Prevision setter decided last.
            Height -= ewpaneldivisa.Height;
         }
         // This preloads the account with any _Banco value the caller set before showing the form.
         txtBanco._Codigo = _Banco;
      }
   }
}
