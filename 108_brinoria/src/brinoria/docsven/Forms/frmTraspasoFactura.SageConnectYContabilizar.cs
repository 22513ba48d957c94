/*
 * Controls how an invoice is sent to Sage Connect through a combo with the options automatic,
 * immediate and, outside the default fiscal year, a blank third entry. _Cargar_Combos_SageConnect
 * fills the combo and picks its first selection from the active year (global "wc_any") and the
 * default year from SageNetworkEmpresaDA, storing both in shared fields. The selection and
 * posting-checkbox handlers refresh or reuse those fields and undo choices that cannot be
 * honoured. They do this through inicializarComboSageConnect.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.formul;
using brinoria.empresa;
using brinoria.@global;
using brinoria.reports;
using brinoria.docsven.Forms;
using brinoria.docsven.UserControls;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.cliente;

namespace brinoria.docsven.Forms {
    public partial class frmTraspasoFactura : FormDialog {

        /// <summary>
        /// Acts only when _lSageNetwork is set. It re-reads both years, so a change of active year
        /// since loading is taken into account.
        /// </summary>
        private void EwcmbEnvioSageConnect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox lEwcmbTipoEnvioSageConnect = (ewcombobox)sender;

            if (_lSageNetwork)
            {
                /* Control si el documento es de un ejercicio no predeterminado y quiere sincronizar para alertar o avisar */
                ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
                using (SageNetworkEmpresaDA lSageNetworkEmpresaDA = new SageNetworkEmpresaDA())
                {
                    ejercicioPredeterminado = lSageNetworkEmpresaDA.GetEjercicioPredeterminado();
                }

                //si el ejercicio activo de la empresa es diferente al predeterminado configurado
                if (ejercicioActivo != ejercicioPredeterminado)
                {
                    // Automatic sync only runs from the default year, so choosing index 0
                    // elsewhere is warned about and undone. Index 1 asks for confirmation with No
                    // as the default button, and anything but Yes undoes it.
                    if (lEwcmbTipoEnvioSageConnect.SelectedIndex == 0) //envio automático
                    {
                        FUNCTIONS._MessageBox("No se puede enviar la factura con el proceso automático de sincronización, solo se realiza sincronización automática de datos desde el ejercicio predeterminado (" + ejercicioPredeterminado + ")", "Sage Connect", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        inicializarComboSageConnect(lEwcmbTipoEnvioSageConnect);
                    }
                    else if (lEwcmbTipoEnvioSageConnect.SelectedIndex == 1 //envio Inmediato
                                && (FUNCTIONS._MessageBox("Va a enviar una factura de venta a Automatizar cobros de un ejercicio que no es el predeterminado (" + ejercicioPredeterminado + ")." + Environment.NewLine
                                            + "¿Está seguro que quiere continuar y enviar la factura?", "Automatizar cobros", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) != DialogResult.Yes))
                    {
                        inicializarComboSageConnect(lEwcmbTipoEnvioSageConnect);
                    }
                }

                // Within the default year, immediate sending also needs an internet connection and
                // the posting checkbox ticked.
                if (ejercicioActivo == ejercicioPredeterminado)
                {
                    if (lEwcmbTipoEnvioSageConnect.SelectedIndex == 1)
                    {
                        if (!FUNCTIONS.InternetOk())
                        {
                            FUNCTIONS._MessageBox("No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.", "Conexión con Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            // Returns without resetting, so Inmediato stays selected after the
                            // no-connection message.
                            return;
                        }
                        if (!ewchkContabilizarFactura.Checked)
                        {
                            FUNCTIONS._MessageBox("Para poder enviar factura a Automatizar cobros debe contabilizar la factura.", "Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            inicializarComboSageConnect(lEwcmbTipoEnvioSageConnect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Index 2 exists only when the blank row was added outside the default year. With 3 items
        /// the combo goes to 2 (blank); with 2 items it goes to 0 (Automático).
        /// </summary>
        private static void inicializarComboSageConnect(ewcombobox locmbEnviarSageConnect)
        {
            if (locmbEnviarSageConnect.Items.Count > 2)
                locmbEnviarSageConnect.SelectedIndex = 2;
            else
                locmbEnviarSageConnect.SelectedIndex = 0;
        }

        private void _Cargar_Combos_SageConnect()
        {
            // The id values equal the row positions, so SelectedIndex 0, 1 and 2 elsewhere mean
            // automatic, immediate and blank.
            DataTable ldsComboTransferencia = new DataTable();
            ldsComboTransferencia.Columns.Add("id", typeof(int));
            ldsComboTransferencia.Columns.Add("tipo", typeof(string));
            ldsComboTransferencia.Rows.Add(0, "Automático");
            ldsComboTransferencia.Rows.Add(1, "Inmediato");

            // Para inicializar el combo si estoy en el ejercicio previo o en administración por si el envio esta pendiente de automático o inmediato
            ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
            using (SageNetworkEmpresaDA lSageNetworkEmpresaDA = new SageNetworkEmpresaDA())
            {
                ejercicioPredeterminado = lSageNetworkEmpresaDA.GetEjercicioPredeterminado();
            }
            // The blank row lets a document from a non-default year open with no send mode chosen.
            if (ejercicioActivo != ejercicioPredeterminado)
            {
                ldsComboTransferencia.Rows.Add(2, "");
            }

            // The selection is set only after binding, because the rows exist in the combo only
            // once DataSource is assigned.
            ewcmbEnvioSageConnect.DataSource = ldsComboTransferencia;
            ewcmbEnvioSageConnect.ValueMember = "id";
            ewcmbEnvioSageConnect.DisplayMember = "tipo";

            // Same starting choice that inicializarComboSageConnect would make for this item
            // count.
            if (ejercicioActivo != ejercicioPredeterminado)
            {
                ewcmbEnvioSageConnect.SelectedIndex = 2;
            }
            else
            {
                ewcmbEnvioSageConnect.SelectedIndex = 0;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Auto-sizing is switched on only after the form is first shown, letting it grow or
            // shrink to its visible controls.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
        }

        private void EwchkContabilizarFactura_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking posting for a customer with _ImprimirFacturaElectronica makes the e-invoice
            // checkbox follow the company's _EFactura flag. Unticking leaves that checkbox as it
            // was.
            if (_Documento != null && ewchkContabilizarFactura.Checked && ((Cliente)_Documento._Cabecera._oCliente)._ImprimirFacturaElectronica)
            {
                ewchkCrearFacturaElectronica._Activado = EW_GLOBAL._Empresa._EFactura;
            }

            // Sending needs posting plus a synchronized company and customer, so losing any of
            // these resets the send mode.
            if (_Documento != null && _lSageNetwork && (!ewchkContabilizarFactura.Checked || !_lEmpresaSincronizadaSageNetwork || !_lClienteSincronizadoSageNetwork))
            {
                inicializarComboSageConnect(ewcmbEnvioSageConnect);
            }
        }

        /// <summary>
        /// Asks SageNetworkEmpresaBU, built on the global company, whether that company is
        /// connected and synchronized, identified by its code and Guid.
        /// </summary>
        private bool empresaConectadaSincronizadaSageNetwork()
        {
            SageNetworkEmpresaBU loSageNetworkEmpresaBU = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
            return loSageNetworkEmpresaBU.EmpresaConectadaSincronizada(EW_GLOBAL._Empresa._Codigo, EW_GLOBAL._Empresa._Guid_Id);
        }
    }
}
