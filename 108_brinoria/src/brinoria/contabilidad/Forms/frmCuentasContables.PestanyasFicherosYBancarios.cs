using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.cliente.UserControls;
using brinoria.@global;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad.Forms
{

    public partial class frmCuentasContables : FormMante
    {
        /// <summary>
        /// This adds the linked customer's or supplier's attached-files tab to ewTabGeneral and
        /// binds it to the linked record. It removes the other party's tabs, so at most one party's
        /// tabs are shown.
        /// </summary>
        private void CrearPestanyaGeneralFicheros()
        {
            // Solo se mostrarán en caso de que nuestro cliente no sea la SP, o que si es la SP, sea asesor contable o no
            int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // The tabs are managed only when EW_GLOBAL._Solucion is 1 or less, or when
            // wn_AsesorContable is positive. Otherwise the method changes nothing and any existing
            // tabs stay as they are.
            if (EW_GLOBAL._Solucion <= 1 || wn_AsesorContable > 0)
            {
                // Comprobamos a que tipo de cuenta tenemos asignado la ventana, para añadir en caso requerido la respectiva pestaña de ficheros
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    // Creamos y asignamos la pestaña de ficheros si no la teníamos previamente
                    tpGeneralFicherosCliente = (TabPage)_FindControl("tpGeneralFicherosCliente");
                    // The tab is looked up by name first, so calling this again reuses the
                    // existing page instead of creating a duplicate. The page object stays in a
                    // field for later rebinding.
                    if (tpGeneralFicherosCliente==null)
                    {
                        tpGeneralFicherosCliente = new TabPage();
                        tpGeneralFicherosCliente.Name = "tpGeneralFicherosCliente";
                        tpGeneralFicherosCliente.Text = "Ficheros asociados";
                        // Layout is suspended while the page is built, so it runs once after the
                        // controls are added.
                        this.SuspendLayout();
                        ITabMante oPagina = crearPagina(tpGeneralFicherosCliente, typeof(ClientesPaginaGeneralFicheros), _Cuenta._DatosRelacionados._Entidad);
                        this.ResumeLayout();
                        _oPaginaGeneralFicherosCliente = (ClientesPaginaGeneralFicheros)oPagina;
                    }

                    // Si hemos añadido la pestaña o si esta estába ya creada mostramos el fichero asociado a la cuenta
                    if (tpGeneralFicherosCliente != null && _oPaginaGeneralFicherosCliente != null)
                    {

                        // The page is rebound to the current linked entity on every call, because
                        // the account's linked record may have changed since the page was built.
                        // The cast requires the linked entity to be a Cliente.
                        _oPaginaGeneralFicherosCliente._ewMante = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                        // The page's entity takes the form's state, so the page follows the form's
                        // edit mode.
                        _oPaginaGeneralFicherosCliente._ewMante._Estado = _ewMante._Estado;
                        _oPaginaGeneralFicherosCliente._Binding();
                        if (!ewTabGeneral.TabPages.Contains(tpGeneralFicherosCliente))
                        {
                            // The selection goes back to the first page before the insertion, so
                            // the new tab is added without being selected.
                            ewTabGeneral.SelectedIndex = 0;
                            // Position 4 assumes ewTabGeneral already holds at least four pages.
                            ewTabGeneral.TabPages.Insert(4, tpGeneralFicherosCliente);
                        }
                        
                    }
                    // Eliminamos la pestaña de ficheros para proveedores si la había
                    EliminarPestanyasProveedor();
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
                {
                    // Creamos y asignamos la pestaña de ficheros si no la teníamos previamente
                    tpGeneralFicherosProveedor = (TabPage)_FindControl("tpGeneralFicherosProveedor");
                    // The page is reused if it was already created on an earlier call.
                    if (tpGeneralFicherosProveedor==null)
                    {
                        tpGeneralFicherosProveedor = new TabPage();
                        tpGeneralFicherosProveedor.Name = "tpGeneralFicherosProveedor";
                        tpGeneralFicherosProveedor.Text = "Ficheros asociados";
                        // Layout is suspended while the page is built, as for the customer tab.
                        this.SuspendLayout();
                        ITabMante oPagina = crearPagina(tpGeneralFicherosProveedor, typeof(ProveedorPaginaGeneralFicheros), _Cuenta._DatosRelacionados._Entidad);
                        this.ResumeLayout();
                        _oPaginaGeneralFicherosProveedor = (ProveedorPaginaGeneralFicheros)oPagina;
                    }
                    // Si hemos añadido la pestaña o si esta estába ya creada mostramos el fichero asociado a la cuenta
                    if (tpGeneralFicherosProveedor != null && _oPaginaGeneralFicherosProveedor != null)
                    {
                        // The page is rebound on every call to the current linked Proveedor. The
                        // cast requires that type.
                        _oPaginaGeneralFicherosProveedor._ewMante = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                        _oPaginaGeneralFicherosProveedor._ewMante._Estado = _ewMante._Estado;
                        _oPaginaGeneralFicherosProveedor._Binding();
                        // The page is inserted only once, and later calls just rebind it.
                        if (!ewTabGeneral.TabPages.Contains(tpGeneralFicherosProveedor))
                        {
                            ewTabGeneral.SelectedIndex = 0;
                            ewTabGeneral.TabPages.Insert(4, tpGeneralFicherosProveedor);
                        }
                    }
                    // Eliminamos la pestaña de ficheros para clientes si la había
                    EliminarPestanyasCliente();
                }
                else // Si no tenemos un cliente o proveedor direccionados eliminamos las pestañas de ficheros
                {
                    // When the account has no linked customer or supplier, both parties' tabs are
                    // removed.
                    EliminarPestanyasCliente();
                    EliminarPestanyasProveedor();
                }

                // En caso de que hayamos añadido alguna pestaña actualizamos el binding
                if (tpGeneralFicherosCliente != null)
                    bindingPagina(tpGeneralFicherosCliente);
                // Binding runs for every tab field that is not null. That includes a tab found by
                // name on an earlier call, not only one created just now.
                if (tpGeneralFicherosProveedor != null)
                    bindingPagina(tpGeneralFicherosProveedor);
            }
        }
        
        /// <summary>
        /// This adds the linked customer's or supplier's bank-details tab to ewTabCondiciones and
        /// binds it to the linked record. It removes the other party's tabs.
        /// </summary>
        private void CrearPestanyaCondicionesPagoDatosBancarios()
        {
            // Solo se mostrarán en caso de que nuestro cliente no sea la SP, o que si es la SP, sea asesor contable o no
            int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // This is the same gate as the attached-files tabs, so both kinds of tab appear under
            // the same conditions.
            if (EW_GLOBAL._Solucion <= 1 || wn_AsesorContable > 0)
            {
                // Comprobamos a que tipo de cuenta tenemos asignado la ventana, para añadir en caso requerido la respectiva pestaña de datos bancarios
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    // Creamos y asignamos la pestaña de datos bancarios si no la teníamos previamente
                    tpCondiPagoDatosBancariosCliente = (TabPage)_FindControl("tpCondiPagoDatosBancariosCliente");
                    // The page is reused if it was already created on an earlier call.
                    if (tpCondiPagoDatosBancariosCliente==null)
                    {
                        tpCondiPagoDatosBancariosCliente = new TabPage();
                        tpCondiPagoDatosBancariosCliente.Name = "tpCondiPagoDatosBancariosCliente";
                        tpCondiPagoDatosBancariosCliente.Text = "Datos bancarios";
                        // Layout is suspended while the page is built, so it runs once afterwards.
                        this.SuspendLayout();
                        ITabMante oPagina = crearPagina(tpCondiPagoDatosBancariosCliente, typeof(ClientesPaginaCondiPagoDatosBancarios), _Cuenta._DatosRelacionados._Entidad);
                        this.ResumeLayout();
                        _oPaginaCondiPagoDatosBancariosCliente = (ClientesPaginaCondiPagoDatosBancarios)oPagina;
                    }

                    // Si hemos añadido la pestaña o si esta estába ya creada mostramos los datos bancarios asociados a la cuenta
                    if (tpCondiPagoDatosBancariosCliente != null && _oPaginaCondiPagoDatosBancariosCliente != null)
                    {
                        // The page is rebound on every call for the same reason as the
                        // attached-files page. The cast requires a Cliente.
                        _oPaginaCondiPagoDatosBancariosCliente._ewMante = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                        _oPaginaCondiPagoDatosBancariosCliente._ewMante._Estado = _ewMante._Estado;
                        // This marks the bank-details page as hosted inside the ledger-account
                        // form.
                        _oPaginaCondiPagoDatosBancariosCliente._FromCuentasContables = true;
                        _oPaginaCondiPagoDatosBancariosCliente._Binding();
                        if (!ewTabCondiciones.TabPages.Contains(tpCondiPagoDatosBancariosCliente))
                        {
                            ewTabCondiciones.SelectedIndex = 0;
                            // The outer control is switched to tpCondiciones while the page is
                            // inserted into ewTabCondiciones, then switched back to tpGeneral.
                            // After an insertion the form is always left showing tpGeneral.
                            ewtcPaginas.SelectedTab = tpCondiciones;
                            // Position 2 assumes ewTabCondiciones already holds at least two
                            // pages.
                            ewTabCondiciones.TabPages.Insert(2, tpCondiPagoDatosBancariosCliente);
                            ewtcPaginas.SelectedTab = tpGeneral;
                        }
                    }
                    // Eliminamos las pestañas para proveedores si las había
                    EliminarPestanyasProveedor();
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
                {
                    // Creamos y asignamos la pestaña de datos bancarios si no la teníamos previamente
                    tpCondiPagoDatosBancariosProveedor = (TabPage)_FindControl("tpCondiPagoDatosBancariosProveedor");
                    // The page is reused if it was already created on an earlier call.
                    if (tpCondiPagoDatosBancariosProveedor == null)
                    {
                        tpCondiPagoDatosBancariosProveedor = new TabPage();
                        tpCondiPagoDatosBancariosProveedor.Name = "tpCondiPagoDatosBancariosProveedor";
                        tpCondiPagoDatosBancariosProveedor.Text = "Datos bancarios";
                        // Layout is suspended while the page is built.
                        this.SuspendLayout();
                        ITabMante oPagina = crearPagina(tpCondiPagoDatosBancariosProveedor, typeof(ProveedorPaginaCondipagoDatosBancarios), _Cuenta._DatosRelacionados._Entidad);
                        this.ResumeLayout();
                        _oPaginaCondiPagoDatosBancariosProveedor = (ProveedorPaginaCondipagoDatosBancarios)oPagina;
                    }

                    // Si hemos añadido la pestaña o si esta estába ya creada mostramos los datos bancarios asociados a la cuenta
                    if (tpCondiPagoDatosBancariosProveedor != null && _oPaginaCondiPagoDatosBancariosProveedor != null)
                    {
                        // The cast requires the linked entity to be a Proveedor.
                        _oPaginaCondiPagoDatosBancariosProveedor._ewMante = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                        _oPaginaCondiPagoDatosBancariosProveedor._ewMante._Estado = _ewMante._Estado;
                        _oPaginaCondiPagoDatosBancariosProveedor._FromCuentasContables = true;
                        _oPaginaCondiPagoDatosBancariosProveedor._Binding();
                        // The page is inserted only once, and later calls just rebind it.
                        if (!ewTabCondiciones.TabPages.Contains(tpCondiPagoDatosBancariosProveedor))
                        {
                            ewTabCondiciones.SelectedIndex = 0;
                            ewtcPaginas.SelectedTab = tpCondiciones;
                            ewTabCondiciones.TabPages.Insert(2, tpCondiPagoDatosBancariosProveedor);
                            ewtcPaginas.SelectedTab = tpGeneral;
                        }
                    }
                    // Eliminamos las pestañas para clientes si las había
                    EliminarPestanyasCliente();
                }
                else // Si no tenemos un cliente o proveedor direccionados eliminamos las pestañas
                {
                    // With no linked party, both parties' bank tabs are removed.
                    EliminarPestanyasCliente();
                    EliminarPestanyasProveedor();
                }

                // En caso de que hayamos añadido alguna pestaña actualizamos el binding
                if (tpCondiPagoDatosBancariosCliente != null)
                    bindingPagina(tpCondiPagoDatosBancariosCliente);
                // Binding runs for every non-null tab field, including one kept from an earlier
                // call.
                if (tpCondiPagoDatosBancariosProveedor != null)
                    bindingPagina(tpCondiPagoDatosBancariosProveedor);
            }
        }
    }
}
