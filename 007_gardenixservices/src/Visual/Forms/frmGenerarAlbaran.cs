/*
 * Drives part of a dialog that generates a sales document. It shows or hides its fields depending
 * on the document type and on whether the user links the new document to an existing one. It fills
 * the linked series and number from a browse button, clears and re-filters the work-site picker
 * when the default customer changes, and loads a default salesperson. Changing the "relate by"
 * combo re-runs _Visualizar. Customer validation runs cargarVendedor in Validating and
 * browserObra_Change in Validated, which WinForms fires in that order.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.db;
using brinoria.images;
using brinoria.docsven;
using brinoria.cliente;
using brinoria.articulo;
using brinoria.txtbox.UserControls;
using System.ComponentModel;
using brinoria.global;
using System.Windows;
using System.Data.Common;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Visual.Forms
{
    public partial class frmGenerarAlbaran : FormDialog
    {
        /// <summary>
        /// The browser returns either a dictionary with SERIE and DOCUMENTO entries or one code
        /// whose first two characters are the series. For example, "A1000123" gives series "A1" and
        /// number "000123". A blank code or one of two characters or fewer leaves both fields as
        /// they were. Both branches of the type check assign the fields the same way.
        /// </summary>
        private void btBrowDocsVentaVinculado_Click(object sender, EventArgs e)
        {
            #region Cargar documentos ventas
            if (loTipoDocumento == eTipoDocumento.AlbaranVenta || loTipoDocumento == eTipoDocumento.Ticket)
            {
                if (btBrowDocsVentaVinculado._CodigosDiccionario != null)
                {
                    txtDocumentoVinculado._Letra = btBrowDocsVentaVinculado._CodigosDiccionario["SERIE"].ToString();
                    txtDocumentoVinculado._Numero = btBrowDocsVentaVinculado._CodigosDiccionario["DOCUMENTO"].ToString();
                }
                else if (!string.IsNullOrWhiteSpace(btBrowDocsVentaVinculado._Codigo) && btBrowDocsVentaVinculado._Codigo.Length > 2)
                {
                    txtDocumentoVinculado._Letra = btBrowDocsVentaVinculado._Codigo.Substring(0, 2);
                    txtDocumentoVinculado._Numero = btBrowDocsVentaVinculado._Codigo.Substring(2);
                }
            }
            #endregion
            else
            {
                if (btBrowDocsVentaVinculado._CodigosDiccionario != null)
                {
                    txtDocumentoVinculado._Letra = btBrowDocsVentaVinculado._CodigosDiccionario["SERIE"].ToString();
                    txtDocumentoVinculado._Numero = btBrowDocsVentaVinculado._CodigosDiccionario["DOCUMENTO"].ToString();
                }
                else if (!string.IsNullOrWhiteSpace(btBrowDocsVentaVinculado._Codigo) && btBrowDocsVentaVinculado._Codigo.Length > 2)
                {
                    txtDocumentoVinculado._Letra = btBrowDocsVentaVinculado._Codigo.Substring(0, 2);
                    txtDocumentoVinculado._Numero = btBrowDocsVentaVinculado._Codigo.Substring(2);
                }
            }

            // Moves the cursor to the linked-document box so the user can check or edit the value
            // just filled in.
            txtDocumentoVinculado.Focus();
            txtDocumentoVinculado.Select();
        }

        private void ewcomboboxRelacionarPor_SelectedValueChanged(object sender, EventArgs e)
        {
            _Visualizar();
        }

        private void _Visualizar()
        {
            // Any index above 0 means linking to an existing document. Index 0, or -1 when nothing
            // is selected, means no link, so the default-value fields show instead of the
            // linked-document controls.
            bool selectedValue = (ewcomboboxRelacionarPor.SelectedIndex > 0) ? true : false;
            bool _presupuesto = (loTipoDocumento == eTipoDocumento.PresupuestoVenta) ? true : false;
            bool _factura = (loTipoDocumento == eTipoDocumento.Factura) ? true : false;
            bool _ticket = (loTipoDocumento == eTipoDocumento.Ticket) ? true : false;
            // For budgets the relate-by choice, salesperson and warehouse fields are never shown.
            ewlabelRelacionarPor.Visible = (_presupuesto == false);
            ewcomboboxRelacionarPor.Visible = (_presupuesto == false);
            ewlabelSerie.Visible = (selectedValue == false) ? true : false;
            txtSerie.Visible = (selectedValue == false) ? true : false;
            ewlabelClienteDefecto.Visible = (selectedValue == false) ? true : false;
            txtClienteDefecto.Visible = (selectedValue == false) ? true : false;
            ewlabelVendedor.Visible = (selectedValue == false) && _presupuesto == false ? true : false;
            txtVendedorDefecto.Visible = (selectedValue == false) && _presupuesto == false ? true : false;
            lblAlmacen.Visible = (selectedValue == false) && _presupuesto == false ? true : false;
            txtAlmacen.Visible = (selectedValue == false) && _presupuesto == false ? true : false;
            ewlabelFPago.Visible = (selectedValue == false) ? true : false;
            txtFormaPagoVentas.Visible = (selectedValue == false) ? true : false;

            // Operator fields depend on the global operator flag as well as on not linking.
            bool _usaOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
            ewlabelOperario.Visible = (selectedValue == false) && _usaOperario ? true : false;
            txtOperario1.Visible = (selectedValue == false) && _usaOperario ? true : false;

            bool _trabajaObra = (trabajaConObras && selectedValue == false) ? true : false;
            ewlabelObra.Visible = _trabajaObra;
            txtObra.Visible = _trabajaObra;

            // The service is queried again on every refresh of the view, so the price-source combo
            // follows its current answer.
            bool _existePresuven = servicio._ExistePresuven();
            ewlabelPrecioSegun.Visible = (selectedValue == false) && _existePresuven ? true : false;
            ewcomboboxPrecioSegun.Visible = (selectedValue == false) && _existePresuven ? true : false;

            // The action combo is hidden in every case here.
            ewlabelAccion.Visible = false;
            ewcomboboxAccion.Visible = false;
            ewcheckboxContabilizar.Visible = (selectedValue == false) && _factura ? true : false;
            checkBoxVisualizarDocumento.Visible = (selectedValue == false) ? true : false;
            ewlabelDocumentoVinculado.Visible = (selectedValue == true) ? true : false;
            // The label text is picked in this priority: budget, invoice, ticket, and delivery
            // note for any other type.
            ewlabelDocumentoVinculado.Text =
                _presupuesto ? "Presupuesto:" : _factura ? "Factura:" : _ticket ? "Ticket:" : "Albarán:";

            txtDocumentoVinculado.Visible = (selectedValue == true) ? true : false;
            ewpictureinfo1.Visible = (selectedValue == true) ? true : false;
            btBrowDocsVentaVinculado.Visible = (selectedValue == true) ? true : false;

            // Only budgets change the window caption; other types keep the existing one.
            if (_presupuesto)
            {
                Text = "Generar";
            }
        }

        private void txtClienteDefecto_Validated(object sender, EventArgs e)
        {
            browserObra_Change(false);
        }

        /// <summary>
        /// Passing false clears the selected work site so one picked for a previous customer is not
        /// kept. Passing true keeps it during loading. The picker is then limited to the current
        /// default customer.
        /// </summary>
        private void browserObra_Change(bool _esEnCarga)
        {
            if (!_esEnCarga)
            {
                txtObra._Codigo = "";
            }
            txtObra._Cliente = txtClienteDefecto._Codigo;
        }

        /// <summary>
        /// Hides the base ShowDialog. When noShow is set, the dialog is never displayed and None is
        /// returned.
        /// </summary>
        public new DialogResult __ShowDialog()
        {
            if (!noShow)
                return base.ShowDialog();
            return DialogResult.None;
        }

        private void txtClienteDefecto_Validating(object sender, CancelEventArgs e)
        {
            cargarVendedor();
        }

        private void cargarVendedor()
        {
            // Takes the salesperson from the cliente field. If that is null or empty, it falls
            // back to the global default salesperson variable.
            txtVendedorDefecto._Codigo = string.IsNullOrEmpty(cliente._Vendedor) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_vendedor")) : cliente._Vendedor;
        }
    }
}
