/*
 * Configures and starts a process that generates sales documents from planning templates.
 * Expression-bodied properties re-read the user's option values and global masks on every access,
 * while the fields copy global variables and module flags once, when the instance is built.
 * _SetDefaultValues prepares the option and filter controls: it trims the document-type combo to
 * match the company setup, wires change handlers and sets starting values. _Process maps the
 * chosen combo index to a document type, then runs filter validation, an invoice-only hook,
 * loading of the planning list, data validation and generation, in that order. The type must be
 * set first, because the checks and properties that follow depend on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System.Diagnostics.CodeAnalysis;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Procesos
{
    using brinoria.ewbase;
    using CallaBex.ERP.SignXAdES;
    using CallaBex.FaceB2B.Interfaces;
    using System.Net.Mail;
    using Newtonsoft.Json.Linq;

    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Each read builds a new ewMascara from the global mask, so the format string is never
        /// cached.
        /// </summary>
        protected string mascaraDto => new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc)))._Mascara_Net;
        protected string mascaraImporte => new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)))._Mascara_Net;
        protected string mascaraPrecio => new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven)))._Mascara_Net;
        protected string mascaraCajas => new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas))._Mascara_Net;
        protected string mascaraUnidades => new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)))._Mascara_Net;
        protected string mascaraPeso => new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso)))._Mascara_Net;
        /// <summary>
        /// Only deposit, quote and invoice documents are treated as using lots and series.
        /// </summary>
        protected bool _TipoDocUsaLotesSeries => _TipoDocumento == eTipoDocumento.DepositoVenta || _TipoDocumento == eTipoDocumento.PresupuestoVenta || _TipoDocumento == eTipoDocumento.FacturaVenta;
        /// <summary>
        /// Gives a numeric code from 1 to 5 in document order, for example AlbaranVenta gives 4.
        /// Any type not listed falls through to the initial 1, the same code as a quote.
        /// </summary>
        protected int _nTipoDocumento
        {
            get
            {
                int rtrn = 1;

                switch (_TipoDocumento)
                {
                    case eTipoDocumento.PresupuestoVenta:
                        rtrn = 1;
                        break;
                    case eTipoDocumento.PedidoVenta:
                        rtrn = 2;
                        break;
                    case eTipoDocumento.DepositoVenta:
                        rtrn = 3;
                        break;
                    case eTipoDocumento.AlbaranVenta:
                        rtrn = 4;
                        break;
                    case eTipoDocumento.FacturaVenta:
                        rtrn = 5;
                        break;
                    default:
                        break;
                }

                return rtrn;
            }
        }
        /// <summary>
        /// Casts the integer option nPlanificacionespe directly to the enum, so the option's value
        /// must be a defined member.
        /// </summary>
        protected TipoPlantillasGenDoc _TipoPlantillasGenDoc => (TipoPlantillasGenDoc)this._Opcion_Entero("nPlanificacionespe");
        protected bool _UtilizarFechaDocumentoEspecifica => this._Opcion_Logico("lFechadocumento");
        /// <summary>
        /// Applies only to invoices, and only when the option lFOperacionigualFDo is false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected bool _UtilizarFechaOperacion => _TipoDocumento == eTipoDocumento.FacturaVenta && this._Opcion_Logico("lFOperacionigualFDo") == false;

        /// <summary>
        /// Returns only the date part of option dewdatefecha, and only when a specific document
        /// date is enabled. It is null when that option is off, when _Opciones is null or when the
        /// key is missing.
        /// </summary>
        protected DateTime? _FechaDocumento
        {
            get
            {
                if (_UtilizarFechaDocumentoEspecifica)
                {
                    object fecha = null;
                    _Opciones?.TryGetValue("dewdatefecha", out fecha);
                    return fecha != null ? Convert.ToDateTime(fecha).Date : null;

                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Same pattern as _FechaDocumento, but reads dewdatefecha1 and depends on
        /// _UtilizarFechaOperacion.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected DateTime? _FechaOperacion
        {
            get
            {
                if (_UtilizarFechaOperacion)
                {
                    object fecha = null;
                    _Opciones?.TryGetValue("dewdatefecha1", out fecha);
                    return fecha != null ? Convert.ToDateTime(fecha).Date : null;

                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Unlike the other logical options, this one passes true as a second argument to
        /// _Opcion_Logico.
        /// </summary>
        protected bool _FechaDocumentoEsFechaPlanificacion
        {
            get
            {
                return _Opcion_Logico("lFechadocigualafech", true);
            }
        }
        protected bool _ContabilizarFactura => this._Opcion_Logico("lContabilizarfactur");
        protected bool _Imprimir => this._Opcion_Logico("lImprimirdocumentos");
        protected DocPrint _DocPrintConfig { get; set; }
        /// <summary>
        /// If no serie was entered, it falls back to a two-space string.
        /// </summary>
        protected string _Serie => this._Opcion_String("ctxtSerie", new string(' ', 2));
        protected bool _UtilizarSerieClienteEmpresa => this._Opcion_Logico("lUtilizarseriedelcl");
        /// <summary>
        /// Field initializers run once at construction, so the fiscal period, lengths and module
        /// flags are a snapshot taken when the instance is created.
        /// </summary>
        protected DateTime _dDataIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        protected DateTime _dDataFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        protected int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        protected int _nLenObra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_obra));
        protected string tituloPantallaAlbaranesNoFacturados = "Facturas que no se han podido contabilizar";
        /// <summary>
        /// The user code gets a "_NET" suffix.
        /// </summary>
        protected string _cUsuarioS50 = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        protected DataTable _dtErroresContabilizacionFacturas;
        protected string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        protected bool TrabajaAddonTpv = Convert.ToBoolean(EW_GLOBAL._ModuloActivo("TPV"));
        protected bool TrabajaAddonGaped = Convert.ToBoolean(EW_GLOBAL._ModuloActivo("GAPED"));
        protected bool TrabajaAddonLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        protected bool TrabajaLotesAsignactionAutoEnVentas = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Auto_Venta;
        protected bool TrabajaSeriesArticulos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        protected bool TrabajaAmpliDefEnVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"));
        protected string _cIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        protected bool EsAsesorContable = EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable;
        protected bool TrabajarConceptosFacturables = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"));
        protected bool TrabajaConDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));
        /// <summary>
        /// Invoice series count only when both global flags are true.
        /// </summary>
        protected bool TrabajaSeriesFacturas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
        protected bool TrabajaConOperariosVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
        protected bool TrabajaConTallasColores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        protected bool TrabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        protected bool TrabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        protected bool TrabajaConObras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        protected bool _lNoDejarVenderSinStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
        protected frmProgreso _oFrmProgreso;
        protected List<PltPlanifCliGenerar> _PltPlanifCliGenerar;

        private bool EventChecked = true;

        private eTipoDocumento _eTipoDocumento = eTipoDocumento.PresupuestoVenta;

        /// <summary>
        /// The setter clears _DocPrintConfig only when the type actually changes. Print settings
        /// built for one document type are therefore never reused for another, and assigning the
        /// same type again keeps them.
        /// </summary>
        public eTipoDocumento _TipoDocumento
        {
            get => _eTipoDocumento;
            set
            {
                if (_eTipoDocumento != value)
                {
                    _eTipoDocumento = value;
                    _DocPrintConfig = null;
                }
            }
        }

        /// <summary>
        /// crearDtErrores runs here, before any _Process call.
        /// </summary>
        public GenerarDocumentosVenta()
        {
            this.crearDtErrores();
        }
        ~GenerarDocumentosVenta() { }

        /// <summary>
        /// Both dictionaries must be non-null, because ContainsKey is called on them without a
        /// guard.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            ewcombobox tipoActual;
            ewcombobox comboPlanificacionActual = null;
            // This holds the combo position of the invoice entry. With all five items, index 4 is
            // FacturaVenta in ConvertirATipoDocumento. The trims below move it to 1 or 3.
            var indexAlbaran = 4;

            if (toControlsOpciones.ContainsKey("cmbPresupuestosPedid"))
            {
                tipoActual = toControlsOpciones["cmbPresupuestosPedid"] as ewcombobox;

                if (tipoActual.Items.Count == 5) //Esto es cuando has activado la funcionalidad de depositos de venta.
                {
                    if (this.EsAsesorContable)
                    {
                        // Removing index 1 three times drops original items 1, 2 and 3. That
                        // leaves two entries, quote and invoice, which matches the two-case
                        // accounting-advisor mapping in ConvertirATipoDocumento.
                        tipoActual.Items.RemoveAt(1);
                        tipoActual.Items.RemoveAt(1);
                        tipoActual.Items.RemoveAt(1);
                        indexAlbaran = 1;
                    }
                    else
                    if (TrabajaConDepositos ==false)
                    {
                        // Drops the deposit entry at index 2, leaving four items that match the
                        // mapping used without deposits. The invoice then sits at index 3.
                        tipoActual.Items.RemoveAt(2);
                        indexAlbaran = 3;

                    }
                    // The closure passes toControlsOpciones to TipoDocumento_SelectedIndexChanged.
                    // This wiring only happens when the combo started with five items.
                    tipoActual.SelectedIndexChanged -= (sender, e) => TipoDocumento_SelectedIndexChanged(sender, e, toControlsOpciones);
                    tipoActual.SelectedIndexChanged += (sender, e) => TipoDocumento_SelectedIndexChanged(sender, e, toControlsOpciones);
                }
            }

            // The flag is true only when the selected combo entry is the invoice position worked
            // out above. It drives _FacturaOpciones.
            bool esTipoFactura = false;
            if (toControlsOpciones.ContainsKey("cmbPresupuestosPedid") && toControlsOpciones["cmbPresupuestosPedid"] is ewcombobox)
                esTipoFactura = ((ewcombobox)toControlsOpciones["cmbPresupuestosPedid"]).SelectedIndex == indexAlbaran;
            _FacturaOpciones(esTipoFactura, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("cmbPlanificacionespe"))
            {
                comboPlanificacionActual = toControlsOpciones["cmbPlanificacionespe"] as ewcombobox;
                comboPlanificacionActual.SelectedIndexChanged -= (sender, e) => Combo_SelectedIndexChanged(sender, e, toControlsOpciones);
                comboPlanificacionActual.SelectedIndexChanged += (sender, e) => Combo_SelectedIndexChanged(sender, e, toControlsOpciones);
            }

            // "Document date equals planning date" starts checked only when the first planning
            // option is selected.
            if (toControlsOpciones.ContainsKey("chFechadocigualafech") && comboPlanificacionActual != null)
            {
                ((ewcheckbox)toControlsOpciones["chFechadocigualafech"]).Checked = (comboPlanificacionActual.SelectedIndex == 0);
            }

            _CreateFuncionalityCheck(new List<string> { "chImprimir", "chFechadocumento" }, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtFechaDesdeHasta fecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                // The upper bound of the date filter starts at today, in the global custom date
                // format.
                fecha._Hasta = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            }


            if (toControlsFiltros.ContainsKey("txtPlantillasDocumentosDesdeHasta"))
            {
                txtPlantillasDocumentosDesdeHasta codigos = (txtPlantillasDocumentosDesdeHasta)toControlsFiltros["txtPlantillasDocumentosDesdeHasta"];
                // If both template bounds are blank, the filter switches to all templates.
                if (string.IsNullOrWhiteSpace(codigos._Desde) && string.IsNullOrWhiteSpace(codigos._Hasta))
                {
                    codigos._Todos = true;
                }
            }



            if (toControlsOpciones.ContainsKey("ewdatefecha"))
            {
                ewdate documentoFecha = toControlsOpciones["ewdatefecha"] as ewdate;
                if (documentoFecha != null)
                {
                    documentoFecha.Width = 150;
                }

                // The document date picker stays disabled unless a planning combo exists and
                // FechaDocumentoEnabled allows it. documentoFecha can be null here if the control
                // is not an ewdate.
                var enabled = false;
                if (comboPlanificacionActual != null)
                {
                    enabled = FechaDocumentoEnabled(comboPlanificacionActual);
                }

                this.CheckFechaDocumento(documentoFecha, enabled);
            }

            if (toControlsOpciones.ContainsKey("ewdatefecha1"))
            {
                ewdate documentoFechaOperacion = toControlsOpciones["ewdatefecha1"] as ewdate;
                if (documentoFechaOperacion != null)
                {
                    documentoFechaOperacion.Width = 150;

                }
                // _FacturaOpciones is applied again whenever the operation date control is
                // present.
                _FacturaOpciones(esTipoFactura, toControlsOpciones);

                var enabled = false;
                // The operation date picker always starts disabled.
                this.CheckFechaDocumento(documentoFechaOperacion, enabled);
            }

            // The check starts checked and can only be changed while the invoice entry is
            // selected. cmbPresupuestosPedid is cast without a ContainsKey test, so it must be
            // present when this check exists.
            if(toControlsOpciones.ContainsKey("chFOperacionigualFDo") && toControlsOpciones["chFOperacionigualFDo"] is ewcheckbox)
            {
                ewcombobox tipoDocumento = (ewcombobox)toControlsOpciones["cmbPresupuestosPedid"];


                ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).Checked = true; 

                ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).Enabled = (tipoDocumento.SelectedIndex == indexAlbaran);
                ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).CheckedChanged -= (sender, e) => CheckFechaOperacionIgualA(sender, e, toControlsOpciones);
                ((ewcheckbox)toControlsOpciones["chFOperacionigualFDo"]).CheckedChanged += (sender, e) => CheckFechaOperacionIgualA(sender, e, toControlsOpciones);
            }

            if (toControlsOpciones.ContainsKey("txtSerie"))
            {
                txtSerie serie = toControlsOpciones["txtSerie"] as txtSerie;
                if (serie != null)
                {
                    serie._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
                    serie._Codigo_Cambiado_Before_Extended += LoSerie__Codigo_Cambiado_Before_Extended;
                    serie._Codigo_Cambiado_Validated += LoSerie__Codigo_Cambiado_Validated;

                    // This is the same double condition as TrabajaSeriesFacturas, read again from
                    // the globals. It presets the serie to the global letter.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
                        serie._Codigo = EW_GLOBAL._GetVariable("wc_letra").ToString();
                }
            }

            if (this.EsAsesorContable && toControlsOpciones.ContainsKey("chUtilizarseriedelcl"))
            {
                ((ewcheckbox)toControlsOpciones["chUtilizarseriedelcl"]).Text = "Utilizar serie de la empresa";
            }

            // The print button starts disabled. Print_Click is attached on every call to this
            // method.
            if (toControlsOpciones.ContainsKey("ewbutton"))
            {
                ewbutton btn = (ewbutton)toControlsOpciones["ewbutton"];
                btn.Enabled = false;

                btn.Click += new EventHandler(Print_Click);
            }
        }

        /// <summary>
        /// Validation is switched off once the new code has been validated. It is only on between
        /// the before-change event and this one.
        /// </summary>
        private void LoSerie__Codigo_Cambiado_Validated(object sender, bool tlOk)
        {
            ((txtSerie)sender)._Validar_Codigo = false;
        }
        private void LoSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            ((txtSerie)sender)._Validar_Codigo = true;
        }

        /// <summary>
        /// Hook that always accepts. _Process calls it with true only for invoices, and a false
        /// result stops the run before any data is loaded.
        /// </summary>
        protected virtual bool ValidarCambioAutomatico(bool lbOk) => true;

        /// <summary>
        /// Any false step returns right away and leaves the messages untouched. Generation only
        /// runs after both validations pass.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Process()
        {
            _MostrarAviso = true;

            var nIndex = _Opcion_Entero("nPresupuestosPedid");
            // Setting the type here may reset _DocPrintConfig, and _nTipoDocumento,
            // _UtilizarFechaOperacion and _TipoDocUsaLotesSeries all read it.
            this._TipoDocumento = this.ConvertirATipoDocumento(nIndex);

            if(!this.validacionesFiltros())
                return false;

            if (this._TipoDocumento == eTipoDocumento.FacturaVenta && !this.ValidarCambioAutomatico(true))
                return false;

            this.obtenerPltPlanifCliGenerar();

            if(!this.validacionesDatos())
                return false;

            this.generarDocumentos();


            // Both messages are emptied after generation, so a successful run reports no text
            // through them.
            _ProcessSuccessful_Message = string.Empty;
            _Error_Message = string.Empty;

            return true;
        }

        /// <summary>
        /// Mirrors the combo trimming in _SetDefaultValues, so each layout maps its own positions.
        /// For example, index 3 is AlbaranVenta with deposits and FacturaVenta without them. Any
        /// unexpected index becomes a quote.
        /// </summary>
        private eTipoDocumento ConvertirATipoDocumento(int indice)
        {
            if (EsAsesorContable)
            {
                switch (indice)
                {
                    case 0:
                        return eTipoDocumento.PresupuestoVenta;
                    case 1:
                        return eTipoDocumento.FacturaVenta;
                    default:
                        return eTipoDocumento.PresupuestoVenta;
                }
            }
            else
            {
                if (this.TrabajaConDepositos == false)
                {
                    switch (indice)
                    {
                        case 0:
                            return eTipoDocumento.PresupuestoVenta;
                        case 1:
                            return eTipoDocumento.PedidoVenta;
                        case 2:
                            return eTipoDocumento.AlbaranVenta;
                        case 3:
                            return eTipoDocumento.FacturaVenta;
                        default:
                            return eTipoDocumento.PresupuestoVenta;
                    }
                }
                else
                { 
                    switch (indice)
                    {
                        case 0:
                            return eTipoDocumento.PresupuestoVenta;
                        case 1:
                            return eTipoDocumento.PedidoVenta;
                        case 2:
                            return eTipoDocumento.DepositoVenta;
                        case 3:
                            return eTipoDocumento.AlbaranVenta;
                        case 4:
                            return eTipoDocumento.FacturaVenta;
                        default:
                            return eTipoDocumento.PresupuestoVenta;
                    }
                }

            }

         }


    }

}
