/*
 * Runs the shift or till close: the operator types the till replenishment, withdrawn and keyed
 * amounts, and the accept button passes them to an ArqueoTpv, runs _Arquear and, if the print box
 * is ticked, prints the count report. A single touch keypad is shared by the three amount boxes;
 * each box's Enter handler points the keypad's _otxtBox at itself. Changing the replenishment or
 * withdrawn amount overwrites the keyed amount with their sum. Printing goes either through a
 * temporary XML file or through _ImprimirNet, which asks whether to print on a printer or as a
 * ticket.
 */
using brinoria.botones.Clases;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.tpv.Clases;
using brinoria.tpv.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    /// <summary>
    /// Ventana del proceso de arqueo de caja
    /// </summary>
    public partial class frmCierreTurno : FormSatelite
    {
        private ewRecuadro ewRecuadro1;
        private ewlabel lblReposicion;
        private ewlabel lblImporteRetirado;
        private ewlabel lblImporteTecleado;
        private ewcheckbox chkImprimirArqueo;
        private txtImporte txtRepEnCaja;
        private btNumerosTactiles btNumerosTactiles1;
        private txtImporte txtRetirado;
        private txtImporte txtTecleado;
        private brinoria.objetos.ewlabel ewLabelSimboloTecleado;
        private brinoria.objetos.ewlabel ewLabelSimboloRetirado;
        private brinoria.objetos.ewlabel ewLabelSimboloReposicion;
        private ewAvisoAparcado ewAvisoAparcado;

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        public frmCierreTurno()
        {
            InitializeComponent();
            _Pantalla = "C_TURNO";
        }

        /// <summary>
        /// Evento OnLoad del formulario
        /// </summary>
        /// <param name="e">eventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this._PrepararFormulario();
            this._Pantalla = "C_TURNO";
            // The parked-ticket notice is shown for the till in the global wc_cajatpv as of now,
            // and it cannot be clicked here.
            this.ewAvisoAparcado._PermitirClick = false;
            this.ewAvisoAparcado._Fecha = System.DateTime.Now;
            this.ewAvisoAparcado._CajaActiva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv"));
            this.btNumerosTactiles1.Visible = true;

        }

        #region Eventos
        /// <summary>
        /// Boton aceptar del formulario
        /// </summary>
        /// <param name="sender">Objeto</param>
        /// <param name="e">eventArgs</param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The close is refused whenever the parked-ticket notice is visible, before anything
            // is counted or printed.
            if (this.ewAvisoAparcado.Visible == true)
            {
                this._MessageBox("Existen tickets aparcados, no se puede hacer el cierre.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The three amounts are copied into the count object before _Arquear runs, so it works
            // with what the boxes held at the moment of the click.
            ArqueoTpv arq = new ArqueoTpv();
            arq._ImporteRepEnCaja = txtRepEnCaja.Value;
            arq._ImporteRetirado = txtRetirado.Value;
            arq._ImporteTecleado = txtTecleado.Value;
            arq._Arquear();

            if (this.chkImprimirArqueo.Checked)
            {
                dynamic impresorasWindows = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && EW_GLOBAL._Empresa._ImprimirSageReports;

                // The classic XML report path runs only when neither Windows printers (wl_torbetro
                // plus the company's _ImprimirSageReports) nor wl_sage50 apply; otherwise the
                // report is printed through _ImprimirNet.
                if (!(impresorasWindows || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"))))
                {
                    // A copy of the table is edited, so the table returned by _MontaArqueo keeps
                    // its own totals.
                    DataTable oDt = arq._MontaArqueo().Copy();
                    oDt.TableName = "Arqueo";

                    foreach (DataRow item in oDt.Rows)
                    {
                        // Thousand dots are removed and the decimal comma becomes a dot, then "@!"
                        // is prepended; for example "1.234,50" becomes "@!1234.50".
                        item["total"] = "@!" + item["total"].ToString().Replace(".", "").Replace(',', '.');
                    }

                    string sXmlFile = arq._CreateFileTemporalXML("Arq_tmp.xml", oDt);
                    arq._Print(TiposDeArqueos.Definitivo, sXmlFile, this.Text);
                }
                else
                {
                    _ImprimirNet(arq);
                }

            }
            else
            {
                // The success message appears only when nothing is printed.
                FUNCTIONS._MessageBox("El cierre se ha efectuado correctamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
            }

            // The form closes after both the print and the no-print paths, without setting a
            // DialogResult.
            this.Close();
        }

        /// <summary>
        /// Asks how to print, then builds the filter captions and the report parameters for a
        /// btImprimir and starts it through PerformClick.
        /// </summary>
        private void _ImprimirNet(ArqueoTpv loArq)
        {
            bool lbPintar = true;

            ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));
            // The mask for totals becomes a composite format string, so each amount below is shown
            // with that mask.
            string lsMascaraTotal = "{0:" + loMascara._Mascara_Net + "}";

            Dictionary<string, object> loParameters = new Dictionary<string, object>();

            frmSeleccionarImpresora lForm = new frmSeleccionarImpresora();
            brinoria.botones.Clases.btImprimir loBTImprimir = new brinoria.botones.Clases.btImprimir();

            lForm._Label = "¿ Desea imprimir por impresora o por ticket ?";
            lForm._Caption = "";

            lForm._ShowDialog();

            // Yes selects ticket printing, No selects normal printing, and Cancel stops printing;
            // any other result still prints, with the print type left unchanged.
            switch (lForm.DialogResult)
            {
                case DialogResult.Yes:
                    ((DocPrintTPV)loArq._DocPrint)._TipoImpresion = DocPrintTPV.TipoImpresion.Ticket;

                    break;
                case DialogResult.Cancel:
                    lbPintar = false;
                    break;
                case DialogResult.No:
                    ((DocPrintTPV)loArq._DocPrint)._TipoImpresion = DocPrintTPV.TipoImpresion.Normal;

                    break;
            }

            if (lbPintar)
            {
                Dictionary<string, object> loFiltrosNormales = new Dictionary<string, object>()
                 {
                   {"Caja", String.Format("{0}-{1}", loArq._Caja.Trim(),DB.SQLValor("CAJAS", "CODIGO", loArq._Caja, "NOMBRE", "TPV").ToString().Trim())},
                   {"Fecha arqueo", loArq._Fecha.ToString(EW_GLOBAL._CustomFormatDate)},
                   {"Reposición en caja",string.Format(lsMascaraTotal, loArq._ImporteRepEnCaja)},
                   {"Importe retirado", string.Format(lsMascaraTotal, loArq._ImporteRetirado)},
                   {"Importe tecleado", string.Format(lsMascaraTotal, loArq._ImporteTecleado)}
                 };

                // With several count numbers the caption reads "Numeros" and shows the first and
                // last values, for example "12 a 15"; with one it reads "Número" and shows that
                // value.
                if (loArq._Numeros.Count > 0)
                {
                    var loNumeros = loArq._Numeros;
                    string lsNumeroArqueoSeleccionado_Inicial = loNumeros.First().Value;
                    string lsNumeroArqueoSeleccionado_Final = loNumeros.Last().Value;
                    loFiltrosNormales.Add((loArq._Numeros.Count > 1 ? "Numeros" : "Número"), string.Format("{0}{1}", lsNumeroArqueoSeleccionado_Inicial,
                        (loArq._Numeros.Count > 1 ? " a " + lsNumeroArqueoSeleccionado_Final : "")));
                }
                else if (loArq._Numeros.Count == 0 && loArq._Numero >0)
                    loFiltrosNormales.Add("Número", loArq._Numero);


                loParameters.Add("Consolidacion", false);
                loParameters.Add("ConsultaArqueos", false);
                loParameters.Add("TipoArqueoConsulta", false);
                loParameters.Add("Titulo", this.Text);
                loBTImprimir._Printer = ((DocPrintTPV)loArq._DocPrint)._Printer;
                loBTImprimir._Filtros = loArq._Obtener_Filtros_SageReports(loParameters);
                loBTImprimir._Report = loArq._ReportBase;
                loBTImprimir._FiltrosNormales = loFiltrosNormales;
                loBTImprimir._DataTable = loArq._Obtener_Datos_SageReports();
                // The report name and the title both take the count's _Nombre, while the preview
                // title uses the form caption.
                loBTImprimir._ReportName = loBTImprimir._Title = loArq._Nombre;
                loBTImprimir._TitlePreview = this.Text;

                loBTImprimir.PerformClick();
            }
        }

        #endregion

        #region Funciones
        /// <summary>
        /// Puts focus on the replenishment box and connects the keypad to it, so typing starts
        /// there.
        /// </summary>
        private void _PrepararFormulario()
        {
            this.txtRepEnCaja.Focus();
            this.btNumerosTactiles1._otxtBox = this.txtRepEnCaja;
            // The currency labels are shown only when the global wl_divisaventa is true, and all
            // three show the company currency symbol.
            this.ewLabelSimboloReposicion.Visible = this.ewLabelSimboloRetirado.Visible = this.ewLabelSimboloTecleado.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            this.ewLabelSimboloReposicion.Text = this.ewLabelSimboloRetirado.Text = this.ewLabelSimboloTecleado.Text = Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Empresa._Moneda);
        }

        /// <summary>
        /// The value is read before the keypad is rebound and then written back, so the box ends up
        /// with the amount it had on entry.
        /// </summary>
        private void txtRepEnCaja_Enter(object sender, EventArgs e)
        {
            decimal lnValor = this.txtRepEnCaja.Value;
            this.btNumerosTactiles1._otxtBox = this.txtRepEnCaja;
            this.txtRepEnCaja.Value = lnValor;
        }

        private void txtRetirado_Enter(object sender, EventArgs e)
        {
            decimal lnValor = this.txtRetirado.Value;
            this.btNumerosTactiles1._otxtBox = this.txtRetirado;
            this.txtRetirado.Value = lnValor;
        }

        private void txtTecleado_Enter(object sender, EventArgs e)
        {
            decimal lnValor = this.txtTecleado.Value;
            this.btNumerosTactiles1._otxtBox = this.txtTecleado;
            this.txtTecleado.Value = lnValor;
        }

        private void txtRepEnCaja_ValueChanged(object sender, EventArgs e)
        {
            // The keyed amount is recalculated as replenishment plus withdrawn, for example 100 +
            // 250 gives 350. It can still be edited by hand, but it is overwritten again whenever
            // either of the other two amounts changes.
            this.txtTecleado.Value = this.txtRepEnCaja.Value + this.txtRetirado.Value;
        }

        private void txtRetirado_ValueChanged(object sender, EventArgs e)
        {
            this.txtTecleado.Value = this.txtRepEnCaja.Value + this.txtRetirado.Value;
        }
        #endregion

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel returns DialogResult.Cancel and skips the count altogether.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
