/*
 * Refreshes the cost-type summary grid and the income, cost and profit boxes from Documento, and
 * handles the form's save and new-document actions. The new button first runs the abandon check.
 * It then resets the document through New, which also resets the screen. Only one outcome of that
 * check fills the series with the default letter.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : brinoria.formul.FormBaseDocumento
    {
        // The fields and Documento this piece names stand in frmServices.cs, frmServices.Documento.cs and frmServices.ConstructorYEventosCliente.cs.
        public void _Refrescar_ewgridResumenPorTipoCoste()
        {
            ewgrid g = ewgridResumenPorTipoCoste;

            g.DataSource = Documento._dtResumenPorTipoCoste;
            // Each column gets the same width floor, amount mask, read-only state and no sorting,
            // so the grid only displays the summary.
            foreach (DataGridViewColumn Columna in ewgridResumenPorTipoCoste.Columns)
            {
                ewgridResumenPorTipoCoste.Columns[Columna.Name].MinimumWidth = 85;
                ewgridResumenPorTipoCoste.Columns[Columna.Name].DefaultCellStyle.Format = Services._oMascaraImporte._Mascara_Net;
                ewgridResumenPorTipoCoste.Columns[Columna.Name].ReadOnly = true;
                ewgridResumenPorTipoCoste.Columns[Columna.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // If a Text binding already exists it is only re-read from Documento, because adding a
            // second binding to the same property would throw. The first call creates it with the
            // amount mask, writes back on each property change and shows 0 when the source value
            // is DBNull.
            if (ewtextboxIngreso.DataBindings["Text"] != null)
            {
                ewtextboxIngreso.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxIngreso.DataBindings.Add("Text", Documento, "_TotalIngresos", true, DataSourceUpdateMode.OnPropertyChanged, 0, Services._oMascaraImporte._Mascara_Net);
            }


            // Same create-or-reread step for the cost total, bound to _SumaCosteTotal.
            if (ewtextboxCoste.DataBindings["Text"] != null)
            {
                ewtextboxCoste.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxCoste.DataBindings.Add("Text", Documento, "_SumaCosteTotal", true, DataSourceUpdateMode.OnPropertyChanged, 0, Services._oMascaraImporte._Mascara_Net);
            }


            // Same create-or-reread step for the profit, bound to _Beneficio.
            if (ewtextboxBeneficio.DataBindings["Text"] != null)
            {
                ewtextboxBeneficio.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxBeneficio.DataBindings.Add("Text", Documento, "_Beneficio", true, DataSourceUpdateMode.OnPropertyChanged, 0, Services._oMascaraImporte._Mascara_Net);
            }


        }
        public void _SetError_OnControl(string tcBinding, string tcMensaje)
        {
            Control laControl = new Control();
            // Looks up the control bound to the tcBinding member of Documento; if no control is
            // found, the message is silently dropped.
            laControl = ExtensionesFUNCTIONS.__Control_Binding(this, Documento, tcBinding);
            if (laControl != null)
            {
                _ControlError(laControl, tcMensaje, ErrorIconAlignment.MiddleLeft);
            }
        }
        private bool Save()
        {
            // With no document there is nothing to save, so the call reports success.
            bool result =true;
            if (Documento != null)
            {
               result= Documento._Save();
            }
            return result;
        }
        private void New()
        {
            if (Documento != null)
            {
                Documento._New();
            }

            // The screen is reset even when there is no document.
            PreparaPantallaNuevoDoc();
        }

        private void PreparaPantallaNuevoDoc()
        {
            // _clienteAnt and _tec_outAnt are emptied so values kept from the last document do not
            // carry over to the new one.
            _clienteAnt = "";
            _tec_outAnt = "";
            ewTabPrincipal.SelectedTab = ewTabPageGeneral;
            ewtextboxNumero.Focus();

        }
        private void btNuevo_Click(object sender, EventArgs e)
        {
            if (_oDocumento != null)
            {
                // Focus moves forward to the next control before the abandon check runs.
                Select(true, true);
                bool lAbandonar = false;
                // When the check returns false nothing happens, and the current document stays on
                // screen.
                if (Comprobaciones_Abandonar_Documento(ref lAbandonar))
                {
                    if (lAbandonar)
                    {
                        // The document is reset here, and New then resets Documento and the
                        // screen. Only this branch loads the default series letter into both the
                        // series box and Documento._Letra.
                        _oDocumento._New();
                        New();
                        txtSerie._Codigo = ((Services)_oDocumento)._LetraPorDefecto();
                        Documento._Letra = txtSerie._Codigo;
                    }
                    else
                    {
                        New();
                    }
                }
            }
            else
            {
                New();
            }
        }
    }
}    
