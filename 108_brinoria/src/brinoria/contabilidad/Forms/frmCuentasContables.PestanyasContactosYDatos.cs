/*
 * Adds, refreshes or removes the "Contactos" and "Otros datos" tabs of the accounting account
 * form, depending on whether the account's related data is a customer or a supplier. Both methods
 * follow the same path. They check a global gate, look up an existing tab page by name, and build
 * the page and its user control through crearPagina only when no such page exists. They then point
 * the control at the related entity, copy the form's _Estado, bind it, and insert the tab into
 * ewTabGeneral if it is absent. Afterwards the other kind's tabs are removed and bindingPagina
 * runs for each tab field that is set; the tab and page fields persist between calls, so a found
 * page keeps the control stored on an earlier call.
 */
using log4net;
using brinoria.cliente;
using brinoria.cliente.UserControls;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.docscompra.UserControls;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.serie;
using brinoria.tpv.UserControls;
using System;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.XPath;

#nullable disable
namespace brinoria.contabilidad.Forms
{
  public partial class frmCuentasContables : FormMante
  {
    /// <summary>
    /// Shows the contacts tab that matches the related entity's kind, inserted as the third tab of
    /// ewTabGeneral.
    /// </summary>
    private void CrearPestanyaGeneralContactos()
    {
      // Skips the tab entirely when _Solucion is above 1 and the variable is 0 or less; for
      // example, _Solucion 2 with the variable at 0 returns here, while _Solucion 1 always
      // continues.
      int num = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
      if (EW_GLOBAL._Solucion > 1 && num <= 0)
        return;
      switch (this._Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta)
      {
        case TipoDatosRelacionadosCuenta.Cliente:
          // Looks the page up by its name first, so a page added on a previous call is reused
          // rather than duplicated.
          this.tpGeneralContactosCliente = (TabPage) this._FindControl(nameof (tpGeneralContactosCliente));
          if (this.tpGeneralContactosCliente == null)
          {
            this.tpGeneralContactosCliente = new TabPage();
            this.tpGeneralContactosCliente.Name = nameof (tpGeneralContactosCliente);
            this.tpGeneralContactosCliente.Text = "Contactos";
            // Layout is suspended while the user control is created and added, and resumed right
            // after, so the form is not laid out mid-construction.
            this.SuspendLayout();
            this._oPaginaGeneralContactosCliente = (ClientesPaginaGeneralContactos) this.crearPagina(this.tpGeneralContactosCliente, typeof (ClientesPaginaGeneralContactos), this._Cuenta._DatosRelacionados._Entidad);
            this.ResumeLayout();
          }
          // If the tab was found by name but no page control is stored, binding and insertion are
          // skipped.
          if (this.tpGeneralContactosCliente != null && this._oPaginaGeneralContactosCliente != null)
          {
            this._oPaginaGeneralContactosCliente._ewMante = (brinoria.cliente.Cliente) this._Cuenta._DatosRelacionados._Entidad;
            // The embedded page takes the form's state so it edits or displays in the same mode as
            // the account.
            this._oPaginaGeneralContactosCliente._ewMante._Estado = this._ewMante._Estado;
            // Marks the page as hosted by the accounts form before _Binding runs, so the binding
            // can see the flag.
            this._oPaginaGeneralContactosCliente._FromCuentasContables = true;
            this._oPaginaGeneralContactosCliente._Binding();
            if (!this.ewTabGeneral.TabPages.Contains(this.tpGeneralContactosCliente))
            {
              // The selection is moved to the first tab before the insert, which places the page
              // at index 2 and shifts later tabs right.
              this.ewTabGeneral.SelectedIndex = 0;
              this.ewTabGeneral.TabPages.Insert(2, this.tpGeneralContactosCliente);
            }
          }
          // Only one entity kind is shown at a time, so the supplier tabs are dropped when the
          // account relates to a customer.
          this.EliminarPestanyasProveedor();
          break;
        case TipoDatosRelacionadosCuenta.Proveedor:
          this.tpGeneralContactosProveedor = (TabPage) this._FindControl(nameof (tpGeneralContactosProveedor));
          if (this.tpGeneralContactosProveedor == null)
          {
            this.tpGeneralContactosProveedor = new TabPage();
            this.tpGeneralContactosProveedor.Name = nameof (tpGeneralContactosProveedor);
            this.tpGeneralContactosProveedor.Text = "Contactos";
            this.SuspendLayout();
            this._oPaginaGeneralContactosProveedor = (brinoria.docscompra.UserControls.ProveedorPaginaGeneralContactos) this.crearPagina(this.tpGeneralContactosProveedor, typeof (brinoria.docscompra.UserControls.ProveedorPaginaGeneralContactos), this._Cuenta._DatosRelacionados._Entidad);
            this.ResumeLayout();
          }
          if (this.tpGeneralContactosProveedor != null && this._oPaginaGeneralContactosProveedor != null)
          {
            this._oPaginaGeneralContactosProveedor._ewMante = (brinoria.docscompra.Proveedor) this._Cuenta._DatosRelacionados._Entidad;
            this._oPaginaGeneralContactosProveedor._ewMante._Estado = this._ewMante._Estado;
            this._oPaginaGeneralContactosProveedor._FromCuentasContables = true;
            this._oPaginaGeneralContactosProveedor._Binding();
            if (!this.ewTabGeneral.TabPages.Contains(this.tpGeneralContactosProveedor))
            {
              this.ewTabGeneral.SelectedIndex = 0;
              this.ewTabGeneral.TabPages.Insert(2, this.tpGeneralContactosProveedor);
            }
          }
          // Mirror of the customer case: customer tabs are dropped once the supplier tab is in
          // place.
          this.EliminarPestanyasCliente();
          break;
        // Any other related-data kind shows neither entity's tabs.
        default:
          this.EliminarPestanyasCliente();
          this.EliminarPestanyasProveedor();
          break;
      }
      // Both checks run regardless of which case was taken, so a tab field left set from earlier
      // still gets bindingPagina.
      if (this.tpGeneralContactosCliente != null)
        this.bindingPagina(this.tpGeneralContactosCliente);
      if (this.tpGeneralContactosProveedor == null)
        return;
      this.bindingPagina(this.tpGeneralContactosProveedor);
    }

    /// <summary>
    /// Same flow as the contacts tab, for the "Otros datos" pages, inserted one position later.
    /// </summary>
    private void CrearPestanyaGeneralOtrosDatos()
    {
      // Same gate as the contacts tab, so both tabs appear or are skipped together.
      int num = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
      if (EW_GLOBAL._Solucion > 1 && num <= 0)
        return;
      switch (this._Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta)
      {
        case TipoDatosRelacionadosCuenta.Cliente:
          this.tpGeneralOtrosDatosCliente = (TabPage) this._FindControl(nameof (tpGeneralOtrosDatosCliente));
          if (this.tpGeneralOtrosDatosCliente == null)
          {
            this.tpGeneralOtrosDatosCliente = new TabPage();
            this.tpGeneralOtrosDatosCliente.Name = nameof (tpGeneralOtrosDatosCliente);
            this.tpGeneralOtrosDatosCliente.Text = "Otros datos";
            this.SuspendLayout();
            this._oPaginaGeneralOtrosDatosCliente = (ClientesPaginaGeneralOtrosDatos) this.crearPagina(this.tpGeneralOtrosDatosCliente, typeof (ClientesPaginaGeneralOtrosDatos), this._Cuenta._DatosRelacionados._Entidad);
            this.ResumeLayout();
          }
          if (this.tpGeneralOtrosDatosCliente != null && this._oPaginaGeneralOtrosDatosCliente != null)
          {
            this._oPaginaGeneralOtrosDatosCliente._ewMante = (brinoria.cliente.Cliente) this._Cuenta._DatosRelacionados._Entidad;
            this._oPaginaGeneralOtrosDatosCliente._ewMante._Estado = this._ewMante._Estado;
            this._oPaginaGeneralOtrosDatosCliente._FromCuentasContables = true;
            this._oPaginaGeneralOtrosDatosCliente._Binding();
            if (!this.ewTabGeneral.TabPages.Contains(this.tpGeneralOtrosDatosCliente))
            {
              this.ewTabGeneral.SelectedIndex = 0;
              // Index 3 puts this tab right after the contacts tab inserted at index 2 when both
              // are added.
              this.ewTabGeneral.TabPages.Insert(3, this.tpGeneralOtrosDatosCliente);
            }
          }
          this.EliminarPestanyasProveedor();
          break;
        case TipoDatosRelacionadosCuenta.Proveedor:
          this.tpGeneralOtrosDatosProveedor = (TabPage) this._FindControl(nameof (tpGeneralOtrosDatosProveedor));
          if (this.tpGeneralOtrosDatosProveedor == null)
          {
            this.tpGeneralOtrosDatosProveedor = new TabPage();
            this.tpGeneralOtrosDatosProveedor.Name = nameof (tpGeneralOtrosDatosProveedor);
            this.tpGeneralOtrosDatosProveedor.Text = "Otros datos";
            this.SuspendLayout();
            this._oPaginaGeneralOtrosDatosProveedor = (brinoria.docscompra.UserControls.ProveedorPaginaGeneralOtrosDatos) this.crearPagina(this.tpGeneralOtrosDatosProveedor, typeof (brinoria.docscompra.UserControls.ProveedorPaginaGeneralOtrosDatos), this._Cuenta._DatosRelacionados._Entidad);
            this.ResumeLayout();
          }
          if (this.tpGeneralOtrosDatosProveedor != null && this._oPaginaGeneralOtrosDatosProveedor != null)
          {
            this._oPaginaGeneralOtrosDatosProveedor._ewMante = (brinoria.docscompra.Proveedor) this._Cuenta._DatosRelacionados._Entidad;
            this._oPaginaGeneralOtrosDatosProveedor._ewMante._Estado = this._ewMante._Estado;
            this._oPaginaGeneralOtrosDatosProveedor._FromCuentasContables = true;
            this._oPaginaGeneralOtrosDatosProveedor._Binding();
            if (!this.ewTabGeneral.TabPages.Contains(this.tpGeneralOtrosDatosProveedor))
            {
              this.ewTabGeneral.SelectedIndex = 0;
              // Index 3 follows the supplier contacts tab at index 2.
              this.ewTabGeneral.TabPages.Insert(3, this.tpGeneralOtrosDatosProveedor);
            }
          }
          this.EliminarPestanyasCliente();
          break;
        default:
          this.EliminarPestanyasCliente();
          this.EliminarPestanyasProveedor();
          break;
      }
      // As with the contacts tabs, binding depends only on which tab fields are non-null, not on
      // the case taken above.
      if (this.tpGeneralOtrosDatosCliente != null)
        this.bindingPagina(this.tpGeneralOtrosDatosCliente);
      if (this.tpGeneralOtrosDatosProveedor == null)
        return;
      this.bindingPagina(this.tpGeneralOtrosDatosProveedor);
    }
  }
}
