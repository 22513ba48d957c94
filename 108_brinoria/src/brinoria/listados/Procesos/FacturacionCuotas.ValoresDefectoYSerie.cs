/*
 * Fills the quota invoicing options with their starting values each time they are loaded. It reads
 * the default fiscal year, takes the option controls out of the dictionary passed in, and sets
 * them from company settings and global variables. It attaches change handlers that receive the
 * same options dictionary so they can reach the other controls. The series box gets a pair of
 * handlers that turn its _Validar_Codigo on before a code change and off after validation.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using brinoria.@global;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public partial class FacturacionCuotas : FacturacionBase
    {
        /// <summary>
        /// Both dictionaries default to null, but the indexers and ContainsKey calls below
        /// dereference them, so callers must pass both or a NullReferenceException follows.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

            // The data-access object is disposed as soon as the default year is read; that year is
            // compared later with _cEjercicioActivo to build the combo options.
            using (SageNetworkEmpresaDA empresaDa = new SageNetworkEmpresaDA())
            {
                _cEjercicioPredeterminado = empresaDa.GetEjercicioPredeterminado();
            }

            // Stays true until the end of the method, covering every control assignment made
            // below.
            _lCargandoValoresListado = true;
            // These keys are read with the indexer and no ContainsKey check, so each must be
            // present or a KeyNotFoundException is thrown; a control of another type fails the
            // cast.
            loTxtSerie = (txtbox.UserControls.txtSerie)toControlsOpciones["txtSerie"];
            lochAlbaran = (objetos.ewcheckbox)toControlsOpciones["chAlbaran"];
            lochFactura = (objetos.ewcheckbox)toControlsOpciones["chFactura"];            
            lochContabilizarFactura = (objetos.ewcheckbox)toControlsOpciones["chFacturacontabiliza"];
            lochAsiCon = (objetos.ewcheckbox)toControlsOpciones["chAsientocontable"];         
            lochRemesa = (objetos.ewcheckbox)toControlsOpciones["chRemesa"];
            lewlblBanco = (objetos.ewlabel)toControlsOpciones["ewlabelBanco"];
            lotxtCuentaBanco = (txtbox.UserControls.txtCuentaBanco)toControlsOpciones["txtCuentaBanco"];
            
            //Recibos desde, hasta
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                // Despite its name, MesSiguiente starts as the current month; Desde becomes the
                // first day of the current month.
                DateTime Hoy = DateTime.Today;
                int MesSiguiente = Hoy.Month;
                int AñoSiguiente = Hoy.Year;
                txtbox.UserControls.txtFechaDesdeHasta Fechas = (txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                DateTime primero = new DateTime(AñoSiguiente, MesSiguiente, 1);
                Fechas._Desde = primero.ToString(EW_GLOBAL._CustomFormatDate);
                // Example: in month 12 of year Y the month becomes 13, so it wraps to 1 and the
                // year to Y+1.
                MesSiguiente++;
                if (MesSiguiente > 12)
                {
                    MesSiguiente = 1;
                    AñoSiguiente++;
                }

                primero = new DateTime(AñoSiguiente, MesSiguiente, 1);
                // Day 1 of the following month minus one day gives the current month's last day,
                // whether it has 28, 29, 30 or 31 days.
                primero = primero.AddDays(-1);
                Fechas._Hasta = primero.ToString(EW_GLOBAL._CustomFormatDate);
            }

            //Presentar cuotas
            if (toControlsOpciones.ContainsKey("chPresentarcuotas"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chPresentarcuotas"]).Checked = true;                
            }

            //Un albarán y factura por concepto cuota
            if (toControlsOpciones.ContainsKey(_OpcionAlbFacConcepto))
            {
                objetos.ewcheckbox lochUnalbaran = (objetos.ewcheckbox)toControlsOpciones[_OpcionAlbFacConcepto];
                lochUnalbaran.Checked = EW_GLOBAL._Empresa._UnAlbaranConceptoCuota;
                // The handler is attached after Checked is set, so the initial value does not
                // reach it; the lambda captures toControlsOpciones for use inside the handler.
                lochUnalbaran.CheckedChanged += (sender, e) => lochUnalbaran_CheckedChanged(sender, e, toControlsOpciones);
                lochUnalbaran.Visible = !EsAsesorContable();
            }

            //Utilizar contador de factura
            if (toControlsOpciones.ContainsKey("chUtilizarcontadorde"))
            {
                objetos.ewcheckbox lochUtilizarcontador = (objetos.ewcheckbox)toControlsOpciones["chUtilizarcontadorde"];
                lochUtilizarcontador.Checked = EW_GLOBAL._Empresa._UtilizarContadorCuota;
                lochUtilizarcontador.CheckedChanged += (sender, e) => lochUtilizarContador_CheckedChanged(sender, e, toControlsOpciones);
            }

            /* Serie */
            loTxtSerie._Codigo = EW_GLOBAL._Empresa._SerieCuota;
            loTxtSerie._Valor_Vacio = true;
            loTxtSerie._Mostrar_Mante = true;
            // These two handlers work as a pair that switches code validation on just before a
            // candidate code is taken and off again once it is validated.
            loTxtSerie._Codigo_Cambiado_Before_Extended += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(LoSerie__Codigo_Cambiado_Before_Extended);
            loTxtSerie._Codigo_Cambiado_Validated += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_ValidationResult(LoSerie__Codigo_Cambiado_Validated);
            /* Albaran */
            lochAlbaran.Checked = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cuotas")) || (EsAsesorContable() && EW_GLOBAL._Empresa._Contacuo);
            lochAlbaran.CheckedChanged += (sender, e) => loChAlbaran_CheckedChanged(sender, e, toControlsOpciones);
            lochAlbaran.Visible = !EsAsesorContable();
            // This adds 10 to the current Left, so each call of this method shifts the box
            // further.
            lochAlbaran.Left += 10;

            /* Factura */
            lochFactura.Checked = EW_GLOBAL._Empresa._GenerarFacturasCuota || (EsAsesorContable() && EW_GLOBAL._Empresa._Contacuo);
            lochFactura.CheckedChanged += (sender, e) => loChFactura_CheckedChanged(sender, e, toControlsOpciones);
            lochFactura.Visible = !EsAsesorContable();

            /* Contabilizar Factura */
            lochContabilizarFactura.CheckedChanged += (sender, e) => lchContabilizarFactura_CheckedChanged(sender, e, toControlsOpciones);
            // Unlike the other boxes, the handler was attached before this assignment, so a change
            // of value here runs lchContabilizarFactura_CheckedChanged during loading.
            lochContabilizarFactura.Checked = EW_GLOBAL._Empresa._Contacuo;

            //Envío de recibos a Automatizar cobros
            if (toControlsOpciones.ContainsKey("ewlabelEnvioaAutomat"))
            {
                objetos.ewlabel lochSage = (objetos.ewlabel)toControlsOpciones["ewlabelEnvioaAutomat"];
                // The label shows only when _lSageNetwork and _lEmpresaConectadaSageNetwork are
                // both true.
                if (!_lSageNetwork)
                {
                    lochSage.Visible = false;
                }
                else
                {
                    lochSage.Visible = _lEmpresaConectadaSageNetwork;
                }
            }

            //Envío de recibos a Automatizar cobros            
            if (toControlsOpciones.ContainsKey("ewlabelEnvioaSageCon"))
            {
                objetos.ewlabel lochSage = (objetos.ewlabel)toControlsOpciones["ewlabelEnvioaSageCon"];
                // The label text is replaced here whatever the form designer gave it.
                lochSage.Text = "Envío a Automatizar cobros";
                if (!_lSageNetwork)
                {
                    lochSage.Visible = false;
                }
                else
                {                    
                    lochSage.Visible = _lEmpresaConectadaSageNetwork;                    
                }
            }

            //Cmb envío a Automatizar cobros
            if (toControlsOpciones.ContainsKey("cmbAutomaticoInmedia"))
            {
                objetos.ewcombobox cmbAutomatico = (objetos.ewcombobox)toControlsOpciones["cmbAutomaticoInmedia"];
                if (!_lSageNetwork)
                {                    
                    cmbAutomatico.Visible = false;
                }
                else
                {
                    // The handler is attached before SelectedIndex is set below.
                    cmbAutomatico.SelectedValueChanged += CmbAutomaticoInmedia_SelectedValueChanged;
                    // The combo needs at least three items: the third is selected when the active
                    // year differs from the default one; otherwise it is removed and the first is
                    // selected.
                    if (_cEjercicioActivo != _cEjercicioPredeterminado)
                    {
                        cmbAutomatico.SelectedIndex = 2;
                    } else
                    {
                        cmbAutomatico.Items.RemoveAt(2);
                        cmbAutomatico.SelectedIndex = 0;
                    }
                    cmbAutomatico.Visible = _lEmpresaConectadaSageNetwork;
                }
            }

            //Asientos contables
            lochAsiCon.Checked = EW_GLOBAL._Empresa._GenerarAsientosContables;
            lochAsiCon.CheckedChanged += (sender, e) => lochAsiCon_CheckedChanged(sender, e, toControlsOpciones);
            // The box is hidden when EsSoloFactu() is true, but its Checked value is still set
            // from the company setting.
            lochAsiCon.Visible = !EsSoloFactu();
            
            /* Remesas */
            lochRemesa.Checked = EW_GLOBAL._Empresa._ConvertirRemesaCuota;
            lochRemesa.CheckedChanged += (sender, e) => lochRemesa_CheckedChanged(sender, e, toControlsOpciones);
            lotxtCuentaBanco._Codigo =EW_GLOBAL._Empresa._BancoCuota;                        
            // The bank account is editable only when converting to remittance is on by default.
            lotxtCuentaBanco.Enabled = EW_GLOBAL._Empresa._ConvertirRemesaCuota;

            /* Cargar Valores por defecto */
            this.CargarValoresDefectoConfiguracionCuotas(toControlsOpciones);
            // By this point CargarValoresDefectoConfiguracionCuotas has run, and _ValorDefecto is
            // then handed to the defaults button.
            var loToolOpcionesDefecto = (botones.Clases.btOpcionesDefectoFactCuotas)toControlsOpciones["btOpcionesDefectoFactCuotas"];  // Get button from the collection
            loToolOpcionesDefecto.Click += btOpcionDefecto_Click;
            loToolOpcionesDefecto._ValorDefecto = this._ValorDefecto;
            /* Opciones impresión */

            var loToolOpcionesImpresion = (botones.Clases.btOpcionesImpresion)toControlsOpciones["btOpcionesImpresion"];  // Get button from the collection
            loToolOpcionesImpresion._Click_Before += btOpcionesImpresion1__Click_Before;
            // The print options button and the print box below use the same condition: printing
            // invoices or printing receipts.
            loToolOpcionesImpresion.Enabled = (EW_GLOBAL._Empresa._ImprimirFacturaCuota || EW_GLOBAL._Empresa._ImprimirReciboCuota);
            objetos.ewcheckbox lochImprimir = (objetos.ewcheckbox)toControlsOpciones["chImprimir"];
            // The handler is attached before Checked is set, so the next assignment reaches it if
            // the value changes.
            lochImprimir.CheckedChanged += (sender, e) => lchImprimir_CheckedChanged(sender, e, toControlsOpciones);
            lochImprimir.Checked = EW_GLOBAL._Empresa._ImprimirFacturaCuota || EW_GLOBAL._Empresa._ImprimirReciboCuota;
            //Divisa si existe
            if(toControlsOpciones.ContainsKey("cmbdivisa"))
                ((txtbox.UserControls.cmbDivisaVenta)toControlsOpciones["cmbdivisa"])._Codigo = "";

            //Usar serie del cliente
            objetos.ewcheckbox lochUtilizarserieCl = (objetos.ewcheckbox)toControlsOpciones["chUtilizarseriedelcl"];
            // The option appears only when both global variables convert to true.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                lochUtilizarserieCl.Visible = true;
                // The initial value comes from the usaseriecli key of the invoicing configuration.
                lochUtilizarserieCl.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("usaseriecli"));
            }
            else
            {
                // It is unchecked as well as hidden, so a hidden option can never stay on.
                lochUtilizarserieCl.Visible = false;
                lochUtilizarserieCl.Checked = false;
            }

            // Loading ends here; the flag is cleared and _CerrarForm is reset.
            _lCargandoValoresListado = false;
            _CerrarForm = false;
        }

        /// <summary>
        /// This runs after validation, whether or not tlOk reports success, and switches validation
        /// off again.
        /// </summary>
        private void LoSerie__Codigo_Cambiado_Validated(object sender, bool tlOk)
        {
            ((txtbox.UserControls.txtSerie)sender)._Validar_Codigo = false;
        }

        /// <summary>
        /// This runs before a candidate code is accepted and switches validation on for it, leaving
        /// tlOk as it was.
        /// </summary>
        private void LoSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            ((txtbox.UserControls.txtSerie)sender)._Validar_Codigo = true;
        }
    }
}
