/*
 * Resets a purchase document on screen so a new one can be entered, triggered by clicking this
 * image button. The bound document first decides whether the current one can be abandoned. If it
 * can, the number box is cleared and locked or unlocked by document type. On an editable form it
 * then unlocks the supplier, clears the article code, resets date controls and moves focus; on a
 * read-only form it shows a warning instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
  public class btDocNuevoCompras : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
  {
    /// <summary>
    /// Typed as dynamic, so members such as _Abandonar_Documento and _TipoDocumento are resolved at
    /// run time.
    /// </summary>
    dynamic _oDocumento;
    public dynamic _Documento
    {
      get { return _oDocumento; }
      set { _oDocumento = value; }
    }
    public dynamic _txtNumero;
    public dynamic _GridArt;


    public btDocNuevoCompras()
    {
      this.Image = global::brinoria.images.Properties.Resources.document_add_32x32;
      this.Text = "";
      this.Click += btDocNuevo_Click;
    }

    public void _Ejecutar_Accion_BtNuevo_Click(bool tlVienedelClick = false)
    {
      if (_Documento == null) return;
      // When the document refuses to be abandoned, nothing is reset and focus returns to the
      // article grid so editing continues.
      if (!_Documento._Abandonar_Documento())
      {
        if (_GridArt != null)
          _GridArt.Focus();
        return;
      }

      // Without a number box the action ends after abandoning the document, with nothing on the
      // form reset.
      if (_txtNumero != null)
      {
        // Stays false when no form is found.
        bool lbSoloLectura = false;
        brinoria.formul.FormBase lForm = (brinoria.formul.FormBase)this.FindForm();
        if (lForm != null)
        {
          lbSoloLectura = lForm._ReadOnly;
        }

        _txtNumero._Numero = "";

        // Purchase invoices get a locked number box, while every other type can type the number.
        if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
        {
          _txtNumero._ReadOnly = true;
        }
        else
        {
          _txtNumero._ReadOnly = false;
        }

        if (!lbSoloLectura)
        {
          brinoria.perfiles.Forms.frmGestionPerfil lFormPadre = (brinoria.perfiles.Forms.frmGestionPerfil)lForm;
          if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra)
          {
            // Find with true searches nested controls by name, and nothing is unlocked when no
            // match exists.
            Control[] lControl = lFormPadre.Controls.Find("txtProveedorDocCompra", true);
            if (lControl.Length > 0)
            {
              ((brinoria.docscompra.UserControls.txtProveedorDocCompra)lControl[0])._ReadOnly = false;
            }
          }
          else if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
          {
            ((brinoria.docscompra.Forms.frmDocCompraFactura)lForm)._Pasar_Foco_Numero();
          }

          Control[] lControlArt = lFormPadre.Controls.Find("btManteArticulos", true);
          if (lControlArt.Length > 0)
          {
            ((btManteArticulos)lControlArt[0])._Codigo = "";
          }

          brinoria.functions.FUNCTIONS._InicializarControlesFecha(lFormPadre);

          // Invoices already had focus moved by _Pasar_Foco_Numero, so only the other types focus
          // the number box here.
          if (_Documento._TipoDocumento != brinoria.docsven.eTipoDocumento.FacturaCompra)
          {
            _txtNumero.Focus();
            return;
          }
        }
        else
        {
          // The number is already cleared, but none of the other controls are reset on a read-only
          // form.
          _Documento._MessageBox("El usuario activo tiene acceso a esta pantalla de sólo lectura.\n\nNo se permite crear documentos nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

          _txtNumero.Focus();
        }
      }
      return;
    }

    public void btDocNuevo_Click(object sender, EventArgs e)
    {
      // True marks the call as coming from a click.
      _Ejecutar_Accion_BtNuevo_Click(true);
    }

  }
}
