/*
 * Collects and edits the rectification data of a ticket that corrects one or several earlier
 * tickets. Binding wires the controls to the ticket's DatosRectificativa object, and while the
 * _bBinding flag is set the change handlers do nothing. Binding then calls _ShowFacturas, which
 * picks the single-ticket or multi-ticket tab and brings the model in line with it.
 * _DatosRectificaciones turns the entered amounts, or the sums of the origin grid, into a
 * DataTable of at most one row, which ValidateRectificaciones passes to the certification checks.
 * LockControls switches all editing on or off together.
 */
using gardenix.factucert.Negocio.Clases;
using static gardenix.factucert.Negocio.Clases.DatosRectificativa;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using brinoria.docventatpv;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosTicketRectificado : UserControl, brinoria.interficies.IUserControlCobroTicket
    {
        #region Public

        /// <summary>
        /// Always returns true, so this interface check never blocks the caller.
        /// </summary>
        bool brinoria.interficies.IAddOnsUserControl.Validate()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty table with no columns for a non-certified series or when the amount
        /// test fails. Otherwise the table holds one row with the document number, series letter,
        /// rectification kind and the three totals.
        /// </summary>
        protected internal DataTable _DatosRectificaciones()
        {
            DataTable dtDatos = new DataTable();

            decimal decBase = 0.0M;
            decimal decIVA = 0.0M;
            decimal decRecargo = 0.0M;

            if (!FACTUCERT.SerieNoCertificada(((dynamic)_oDocumento)._Letra))
            {
                // Totals come from the origin grid only when the combo value converts to 2 and the
                // grid is bound; otherwise the three numeric fields are used.
                if (Convert.ToInt16(ewComboARectificar.SelectedValue) == 2 && mtgVariasFacturasOriginales._Grid.DataSource != null)
                {
                    // The cast expects the grid to be bound to a BindingList of FacturaOrigen; any
                    // other source throws InvalidCastException.
                    BindingList<VariosTicketsOrigen.FacturaOrigen> dataOrigen = (BindingList<VariosTicketsOrigen.FacturaOrigen>)mtgVariasFacturasOriginales._Grid.DataSource;

                    // Example: origin rows with bases 100 and 50 give decBase 150; IVA and recargo
                    // are summed the same way.
                    decBase = dataOrigen.AsEnumerable().Sum(l => l._BaseIva);
                    decIVA = dataOrigen.AsEnumerable().Sum(l => l._Iva);
                    decRecargo = dataOrigen.AsEnumerable().Sum(l => l._Recargo);
                }
                else
                {
                    decBase = ewnumericupdownBase.Value;
                    decIVA = ewnumericupdownIVA.Value;
                    decRecargo = ewnumericupdownRecargo.Value;
                }

                if (!(decBase != 0.0M || (decIVA != 0.0M && decRecargo != 0.0M)))
                {
                    dtDatos.Columns.Add(new DataColumn("factura", System.Type.GetType("System.String")));
                    dtDatos.Columns.Add(new DataColumn("letra", System.Type.GetType("System.String")));
                    dtDatos.Columns.Add(new DataColumn("siioritip", System.Type.GetType("System.String")));
                    dtDatos.Columns.Add(new DataColumn("siiorican", System.Type.GetType("System.Int16")));
                    dtDatos.Columns.Add(new DataColumn("siioribas", System.Type.GetType("System.Decimal")));
                    dtDatos.Columns.Add(new DataColumn("siioriiva", System.Type.GetType("System.Decimal")));
                    dtDatos.Columns.Add(new DataColumn("siiorirec", System.Type.GetType("System.Decimal")));
                    dtDatos.Columns.Add(new DataColumn("tboritip", System.Type.GetType("System.String")));

                    DataRow dr = dtDatos.NewRow();
                    dr["factura"] = ((dynamic)_oDocumento)._Numero;
                    dr["letra"] = ((dynamic)_oDocumento)._Letra;
                    dr["siioritip"] = "S"; //Documento
                    dr["siiorican"] = Convert.ToInt16(ewComboARectificar.SelectedValue); //Tipo de rectificación: 1 - Única, 2 - Acumulacion
                    dr["siioribas"] = decBase;
                    dr["siioriiva"] = decIVA;
                    dr["siiorirec"] = decRecargo;
                    dr["tboritip"] = _oDatosTicket._DatosRectificativa._TipoRecti;

                    dtDatos.Rows.Add(dr);
                }
            }

            return dtDatos;
        }

        /// <summary>
        /// Returns true without any check when _DatosRectificaciones yields no rows; otherwise the
        /// result comes from the incidents dialog over the validation list.
        /// </summary>
        private bool ValidateRectificaciones()
        {
            bool lValido = true;
            // Cleared on every call so that no message from an earlier run stays in the field.
            _cErrorMessage = string.Empty;

            DataTable dataTable = _DatosRectificaciones();
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                List<IValidacionFacturaCertificada> listaObjetos = FunctionsFactuCert._ValidarBeforeCertificacionTicket((obveVanTPV)_oDocumento, dataTable);
                string cErrorMessage = "";
                lValido = FunctionsFactuCert._MessageboxIncidenciasErrores(listaObjetos, ref cErrorMessage);
            }

            return lValido;
        }
        #endregion

        #region Privados
        /// <summary>
        /// _bBinding stays true for the whole method, so the combo and code handlers skip their
        /// work while bound values are pushed into the controls. It also makes _ShowFacturas keep
        /// the origin rows instead of deleting them.
        /// </summary>
        public void Binding()
        {
            _bBinding = true;

            if (btBrowTicketsRecti._Documento == null)
            {
                btBrowTicketsRecti._Documento = (obveVanTPV)_oDocumento;
            }

            if (string.IsNullOrWhiteSpace(_oDatosTicket._DatosRectificativa._TipoRecti))
            {
                _oDatosTicket._DatosRectificativa._TipoRecti = "I";
            }

            txtTipo.__BindearControl("_Codigo", _oDatosTicket._DatosRectificativa, "_TipoRecti");
            txtTicket.__BindearControl("_Factura", _oDatosTicket._DatosRectificativa, "_TicketRecti");
            ewdateFechaTicket.__BindearControl("Value", _oDatosTicket._DatosRectificativa, "_FechaRecti");
            ewdateFechaOper.__BindearControl("Value", _oDatosTicket._DatosRectificativa, "_FechaOperRecti");
            ewnumericupdownBase.__BindearControl("Value", _oDatosTicket._DatosRectificativa, "_BaseRecti");
            ewnumericupdownIVA.__BindearControl("Value", _oDatosTicket._DatosRectificativa, "_IVARecti");
            ewnumericupdownRecargo.__BindearControl("Value", _oDatosTicket._DatosRectificativa, "_RecargoRecti");
            ewComboARectificar.__BindearControl("SelectedValue", _oDatosTicket._DatosRectificativa, "_TipoRectificacion");


            // The origin collection receives the current document for its browser. The first time
            // only, it also receives the form's grid, with column filtering turned on.
            VariosTicketsOrigen variosOrigen = _oDatosTicket._DatosRectificativa._VariasFacturasOrigen;
            variosOrigen._GetBrowser._Documento = (obveVanTPV)_oDocumento;

            if (variosOrigen._Grid == null)
            {
                mtgVariasFacturasOriginales._Grid._FiltrarPorColumna = true;
                variosOrigen._Grid = mtgVariasFacturasOriginales;
            }

            // ComprobarTicket runs only on the first Binding call, against the stored ticket
            // number.
            if (_lPrimerBinding)
            {
                _lPrimerBinding = false;
                ComprobarTicket(_oDatosTicket._DatosRectificativa._TicketRecti, true);
            }

            _ShowFacturas();

            _bBinding = false;
        }

        /// <summary>
        /// Keeps both tab pages the same color as the control.
        /// </summary>
        private void DatosTicketRectificado_BackColorChanged(object sender, EventArgs e)
        {
            tabPageUna.BackColor = tabPageVarios.BackColor = this.BackColor;
        }

        /// <summary>
        /// When locked, Increment is set to 0 so the spinner arrows cannot change the read-only
        /// amounts; the origin grid and the ticket field follow the same flag.
        /// </summary>
        public void LockControls(bool toEnabled)
        {
            txtTicket._ReadOnly = !toEnabled;
            btBrowTicketsRecti.Enabled = toEnabled;
            ewdateFechaTicket.Enabled = toEnabled;
            ewdateFechaOper.Enabled = toEnabled;
            ewComboARectificar.Enabled = toEnabled;
            txtTipo.Enabled = toEnabled;

            mtgVariasFacturasOriginales._ReadOnly = !toEnabled;

            int Increment = toEnabled ? 1 : 0;
            ewnumericupdownBase._ReadOnly = !toEnabled;
            ewnumericupdownBase.Increment = Increment;
            ewnumericupdownIVA._ReadOnly = !toEnabled;
            ewnumericupdownIVA.Increment = Increment;
            ewnumericupdownRecargo._ReadOnly = !toEnabled;
            ewnumericupdownRecargo.Increment = Increment;
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Switching to a single ticket while the origin grid has rows asks for confirmation,
        /// defaulting to No. Answering No puts both the combo and the model back to Varios and
        /// stops.
        /// </summary>
        private void ewComboARectificar_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_bBinding)
            {
                if (ewComboARectificar.SelectedValue is TipoRectificacion hTipoRectificacion
                    && hTipoRectificacion == TipoRectificacion.Una
                    && mtgVariasFacturasOriginales._Grid.Rows.Count > 0
                    && DialogResult.No == FUNCTIONS._MessageBox("Si se cambia de 'Varios tickets' a 'Un ticket' se borrarán todos los datos de tickets rectificados introducidos. ¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No))
                {
                    ewComboARectificar.SelectedValue = TipoRectificacion.Varios;
                    _oDatosTicket._DatosRectificativa._TipoRectificacion = TipoRectificacion.Varios;
                    return;
                }
                else
                {
                    // Otherwise the model takes the new kind and _ShowFacturas applies it; for Una
                    // this also empties the origin list, because _bBinding is false here.
                    if (ewComboARectificar.SelectedValue is TipoRectificacion hValue && _oDatosTicket != null && _oDatosTicket._DatosRectificativa != null)
                    {
                        _oDatosTicket._DatosRectificativa._TipoRectificacion = hValue;
                    }

                    _ShowFacturas();
                }
            }
        }

        /// <summary>
        /// A change of the type code re-runs _ShowFacturas, but only outside binding.
        /// </summary>
        private void txtTipo__Codigo_Cambiado()
        {
            if (!_bBinding)
            {
                _ShowFacturas();
            }
        }
        #endregion

        #region Internos

        /// <summary>
        /// Shows the tab for the current kind and makes the combo and the model agree with it,
        /// which is why it runs after each change of kind.
        /// </summary>
        private void _ShowFacturas()
        {
            // A combo without a TipoRectificacion value counts as Una, and a model set to Varios
            // then overrides it. Example: combo Una and model Varios give the Varios tab.
            TipoRectificacion hTipoRectificacion = ewComboARectificar.SelectedValue is TipoRectificacion hValor ? hValor : TipoRectificacion.Una;

            if (_DatosTicket != null && _DatosTicket._DatosRectificativa != null)
            {
                if (hTipoRectificacion == TipoRectificacion.Una && hTipoRectificacion != _DatosTicket._DatosRectificativa._TipoRectificacion)
                {
                    hTipoRectificacion = _DatosTicket._DatosRectificativa._TipoRectificacion;
                }
            }

            if (hTipoRectificacion == TipoRectificacion.Varios)
            {
                tabPageVarios.BackColor = this.BackColor;
                ewTabFacturasRectificar.SelectedTab = tabPageVarios;
                ewComboARectificar.SelectedValue = TipoRectificacion.Varios;

                // In multi-ticket mode the single-ticket number, year, dates and amounts are
                // blanked, so those bound fields no longer carry values.
                if (_oDatosTicket != null && _oDatosTicket._DatosRectificativa != null)
                {
                    _oDatosTicket._DatosRectificativa._TipoRectificacion = TipoRectificacion.Varios;
                    _oDatosTicket._DatosRectificativa._TicketRecti = "";
                    _oDatosTicket._DatosRectificativa._EjercicioRecti = "";
                    _oDatosTicket._DatosRectificativa._FechaRecti = null;
                    _oDatosTicket._DatosRectificativa._FechaOperRecti = null;
                    _oDatosTicket._DatosRectificativa._BaseRecti = 0.0M;
                    _oDatosTicket._DatosRectificativa._IVARecti = 0.0M;
                    _oDatosTicket._DatosRectificativa._RecargoRecti = 0.0M;
                }
            }
            else
            {
                tabPageUna.BackColor = this.BackColor;
                ewTabFacturasRectificar.SelectedTab = tabPageUna;
                ewComboARectificar.SelectedValue = TipoRectificacion.Una;

                if (_oDatosTicket != null && _oDatosTicket._DatosRectificativa != null)
                {
                    _oDatosTicket._DatosRectificativa._TipoRectificacion = TipoRectificacion.Una;
                }

                // Origin rows are deleted only outside binding, so showing a saved ticket does not
                // wipe them.
                if (!_bBinding)
                {
                    _DatosTicket?._DatosRectificativa?._VariasFacturasOrigen?._DeleteItemAll();
                }
            }

            // The kind cannot be changed once the ticket's certification type is Certificada; a
            // null _DatosTicket leaves the combo enabled.
            ewComboARectificar.Enabled = _DatosTicket?._TipoCert != TipoDocCrearFactura.Certificada;
        }

        /// <summary>
        /// Releases the designer component container only when disposing explicitly, then lets the
        /// base class free the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
