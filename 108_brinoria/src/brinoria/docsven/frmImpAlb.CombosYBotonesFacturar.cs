using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.objetos.UserControls;

using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

using brinoria.docventatpv;
using brinoria.empresa;
using brinoria.formul.Forms;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        /// <summary>
        /// Inicializa los valores del control de las divisas a partir del documento de la clase
        /// </summary>
        private void divisaInicializarControles()
        {
            // The currency control works on a copy of the header, so refreshing rates does not
            // change the real document.
            _DocumentoVirtual._Cabecera._Clonar(_Documento._Cabecera);
            _oDivisaDocumentos._Documento = _DocumentoVirtual;

            _oDivisaDocumentos._Cambio = _Documento._Cambio;
            _oDivisaDocumentos._CotizacionAComparar = Divisa._Ultima_Cotizacion(_Documento._Divisa, dtFecha.Value);

            _oDivisaDocumentos._Refresh();
        }
        /// <summary>
        /// Evento que cambia los valores del control de la fecha
        /// </summary>
        private void EventoFecha_ValueChanged(object sender, EventArgs e)
        {
            // A document in the company currency has no rate to refresh.
            if (_EsDivisaEmpresa)
                return;

            // The rate is only fetched again for multi-currency documents, and only when the
            // chosen date differs from the header date of the copy.
            if (_Documento != null && _Documento._Multidivisa && _DocumentoVirtual._Cabecera._Fecha != dtFecha.Value)
            {
                _oDivisaDocumentos._CotizacionAComparar = Divisa._Ultima_Cotizacion(_Documento._Divisa, dtFecha.Value);
                _oDivisaDocumentos._Refresh();
            }
        }
        private void _Configurar_Botones_Facturar()
        {
            // Index 2 can only be the "Factura" row, which _Cargar_Combos adds last and only when
            // invoicing is allowed. Any other index means a plain print.
            bool tlFactura = (cmbTipoImpresion.SelectedIndex != 2);

            //Si es un documento de la clase obveVanFRA, no actualizamos el nombre del botón, pero si activa o desactiva los botones si se facturan
            if (!(_Documento is obveVanFRA))
                if (_TipoImpresion == enumerations.ImpresionNormalMultiple.Normal)    //Si es la normal cambiamos el nombre del botón
                    btDocAceptar1.Text = (tlFactura) ? "Imprimir" : "Facturar";

            btEmail.Visible = (tlFactura && _TipoImpresion == enumerations.ImpresionNormalMultiple.Normal);
            btVistaPreliminar.Visible = (tlFactura && _TipoImpresion == enumerations.ImpresionNormalMultiple.Normal);
            btExportar.Visible = (tlFactura && _TipoImpresion == enumerations.ImpresionNormalMultiple.Normal);
            
			//Evitamos que la funcion se cargue mas de una vez
            _Click_Before_Aceptar -= new FormPrintDialog.btDocAceptar1_Click_Before_Handler(FrmImpAlb__Click_Before_Aceptar);

            //Si se factura hay que dejar la acción de impresión en el Click del botón
            if (!tlFactura)
            {
                // With no DialogResult the button does not close the dialog. The before-accept
                // handler then runs the action, and Facturar_Click closes the form itself.
                btDocAceptar1.DialogResult = DialogResult.None;
                _Click_Before_Aceptar += new FormPrintDialog.btDocAceptar1_Click_Before_Handler(FrmImpAlb__Click_Before_Aceptar);
            }
            else
                btDocAceptar1.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Método para controlar la apertura del formulario en sucesivas ocasiones desde el tpv
        /// </summary>
        private void FrmImpAlb__Click_Before_Aceptar(ref bool tlOk)
        {
            // The assignment is intended: tlOk takes the validation result, and validation runs
            // without updating the document. When it fails, tlOk stays false and the accept is
            // stopped.
            if (tlOk = Valid(false, false))  //Que valide antes de dar el Aceptar, pero sin que actualice
            {
                _marcarDocumentoImpreso = false;
                switch ((TipoAccion)ewComboActionAfter.SelectedValue)
                {
                    case TipoAccion.Previa:
                        btVistaPreliminar_Click(this, new EventArgs());
                        break;
                    case TipoAccion.Exportar:
                        // Only export, e-mail and print mark the document as printed. A preview
                        // leaves the flag false.
                        _marcarDocumentoImpreso = true;
                        btExportar_Click(this, new EventArgs());
                        break;
                    case TipoAccion.Email:
                        _marcarDocumentoImpreso = true;
                        btEmail_Click(this, new EventArgs());
                        break;
                    case TipoAccion.Imprimir:
                        _marcarDocumentoImpreso = true;
                        Facturar_Click(true);
                        break;
                    default: //TipoAccion.Nada, pero por si hay alguna tipificación no contemplada, igual
                        Facturar_Click(false);
                        break;
                }
                // The chosen action has already been run here, so forcing false stops the base
                // accept from printing a second time.
                tlOk = false;
            }
        }
        public override DialogResult _ShowFormExportar()
        {
            DialogResult retorno = base._ShowFormExportar();
            if (retorno != DialogResult.OK)
            {
                if (cmbTipoImpresion.SelectedIndex == 2)
                {
                    // When export is cancelled in invoice mode, the action goes back to Nada so a
                    // later accept does not export again.
                    ewComboActionAfter.SelectedValue = TipoAccion.Nada;
                }
            }

            return retorno;
        }
        /// <summary>
        /// Si no es factura lanza el Marcar como impreso en el documento
        /// </summary>
        protected override void MarcarComoImpreso()
        {
            // A null flag means the before-accept path never ran, so the document is marked. In
            // invoice mode with the flag set to false (preview or no action), it is not marked.
            if (cmbTipoImpresion.SelectedIndex != 2 || !_marcarDocumentoImpreso.HasValue || _marcarDocumentoImpreso.Value)
                base.MarcarComoImpreso();
        }

        /// <summary>
        /// Metodo para realizar la facturación desde el albarán
        /// </summary>
        private void Facturar_Click(bool evaluarMarcaImpreso = false)
        {
            brinoria.interficies.IDocPrint _doDocPrint = _DoConfigurar();

            if (_doDocPrint != null)
            {
                _doDocPrint._Vista_Preliminar = false;

                // A validation failure only stops the process when printing with the printed mark.
                // Otherwise the process goes on to _DoAceptar.
                if(!_doDocPrint._ValidatePrinting() && evaluarMarcaImpreso)
                {
                    if (!String.IsNullOrEmpty(_doDocPrint._ErrorMessage))   //Si no es cadena vacía avisamos del error
                    {
                        // The dialog is reset before the message and DialogResult is cleared, so
                        // the form stays open with its settings restored.
                        _Reset();   //Reseteamos para restaurar los parámetros de configuración
                        DialogResult = DialogResult.None;
                        _MessageBox(_doDocPrint._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    // An empty error message still stops the process, but silently.
                    return;
                }

                _DoAceptar(_doDocPrint);

                if (evaluarMarcaImpreso)
                    MarcarComoImpreso();
                // Closing here is needed because in invoice mode the accept button has no
                // DialogResult.
                Close();
            }
        }
        /// <summary>
        /// Cargar combos de rutas
        /// </summary>
        private void _Cargar_Combos_SageConnect()
        {
            DataTable ldtEnvioRutas = new DataTable();
            ldtEnvioRutas.Columns.Add("id", typeof(int));
            ldtEnvioRutas.Columns.Add("tipo", typeof(string));

            ldtEnvioRutas.Rows.Add(0, "Automático");
            ldtEnvioRutas.Rows.Add(1, "Inmediato");

            ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();

            using (var ldwd = new CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDA())
            {
                ejercicioPredeterminado = ldwd.GetEjercicioPredeterminado();
            }          

            // A third option with empty text is added only when the active fiscal year differs
            // from the default one, and it is then selected.
            if (ejercicioActivo != ejercicioPredeterminado)
                ldtEnvioRutas.Rows.Add(2, "");

            ewcmbEnvioSageConnect.DataSource = ldtEnvioRutas;
            ewcmbEnvioSageConnect.ValueMember = "id";
            ewcmbEnvioSageConnect.DisplayMember = "tipo";

            if (ejercicioActivo != ejercicioPredeterminado)
                ewcmbEnvioSageConnect.SelectedIndex = 2;
            else
                ewcmbEnvioSageConnect.SelectedIndex = 0;
        }

        private void _Cargar_Combos()
        {
            DataTable ldtTipoImpr = new DataTable();
            ldtTipoImpr.Columns.Add("id", typeof(int));
            ldtTipoImpr.Columns.Add("tipo", typeof(String));

            DocPrintVenta loDocPrint = (DocPrintVenta)_Documento._DocPrint;
            int _tiTipo = loDocPrint._Tipo_Report;

            ldtTipoImpr.Rows.Add(new object[] { 0, "Albarán" });
            ldtTipoImpr.Rows.Add(new object[] { 1, "Formato ticket" });

            // The invoice option needs all three flags set and the loaded document type above 1.
            if (_PermitirImpresionFactura && _lImprimirFacturasDesdeAlbaranes && _lFacturable && Convert.ToInt32(_oCargaTipoDocumento) > 1)
                ldtTipoImpr.Rows.Add(new object[] { 2, "Factura" });

            cmbTipoImpresion.ValueMember = "id";
            cmbTipoImpresion.DisplayMember = "tipo";
            // The handler is attached after DataSource is set. This way the selection change
            // raised by binding the data does not run it.
            cmbTipoImpresion.DataSource = ldtTipoImpr;
            cmbTipoImpresion.SelectedIndexChanged += new EventHandler(cmbTipoImpresion_SelectedIndexChanged);

            //Imprimir agrupado
            DataTable ldtTipo = new DataTable();
            ldtTipo.Columns.Add("id", typeof(int));
            ldtTipo.Columns.Add("tipo", typeof(String));

            ldtTipo.Rows.Add(new object[] { 0, "Artículo" });

            if (!_lTorbetro)
            {
                // Without this row the ids are no longer contiguous (0, 2). Read the selection by
                // value, not by index.
                ldtTipo.Rows.Add(new object[] { 1, "Familia" });
            }           
            ldtTipo.Rows.Add(new object[] { 2, "Albarán" });

            cmbImprimirAgrupado.DataSource = ldtTipo;
            cmbImprimirAgrupado.ValueMember = "id";
            cmbImprimirAgrupado.DisplayMember = "tipo";
            CargaAcciones(false);
        }

        /// <summary>
        /// Carga las acciones adicionales en el combo
        /// </summary>
        private void CargaAcciones(bool tbFacturaElectronicaActivo)
        {
            Dictionary<string, TipoAccion> ldicEnumAcciones = new Dictionary<string, TipoAccion>();

            foreach (TipoAccion lType in Enum.GetValues(typeof(TipoAccion)))
            {
                // When electronic invoicing is active, only actions whose numeric value is below 3
                // are kept. Two actions with the same description would make Add throw.
                if (!tbFacturaElectronicaActivo || tbFacturaElectronicaActivo && Convert.ToInt32(lType) < 3)
                    ldicEnumAcciones.Add(lType.__GetDescription(), lType); //Evitamos la opción de imprimir o firmar el documento si no tenemos activada la factura electrónica
            }

            //Si tenemos igual número de items no recargamos el combo
            if (ldicEnumAcciones.Count != ewComboActionAfter.Items.Count)
            {
                ewComboActionAfter.DisplayMember = "Key";
                ewComboActionAfter.ValueMember = "Value";
                ewComboActionAfter.DataSource = ldicEnumAcciones.ToList();
                ewComboActionAfter.SelectedValue = TipoAccion.Nada;
            }
        }

        /// <summary>
        /// Método para controlar el cambio del combo de igual que tienen algunas aplicaciones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwComboActionAfter_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewComboActionAfter.SelectedValue != null)
                chImprimirFactura.Checked = (TipoAccion)ewComboActionAfter.SelectedValue != TipoAccion.Nada;

            //Ajusta el nombre de los botones ante el caso de que tengamos que registrar la factura
            _CheckNombreBoton();
        }

        private bool _FacturasImpresionTickets(string lcEmpresa)
        {
            Empresa loEmpresa = Empresa._NewEmpresa(lcEmpresa);

            // The flag is only set when the company exists, a TPV cash register is set and its TPV
            // configuration prints invoices as tickets.
            if (!string.IsNullOrWhiteSpace(loEmpresa._Codigo) && !string.IsNullOrWhiteSpace(_cCajaTpv) && loEmpresa._ConfigTPV._FacturasImpresionTickets)
            {
                chFormatoTicket.Checked = true;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Ajuste por visual del tema para evitar problemas con los sellos
        /// </summary>
        private void _Ajuste_Visual()
        {
            _Cargar_Sellos();
            // The stamps are loaded first, so the non-billable stamp exists before its visibility
            // is set.
            _oSelloNoFacturable.Visible = !_lFacturable;
        }
    }
}
