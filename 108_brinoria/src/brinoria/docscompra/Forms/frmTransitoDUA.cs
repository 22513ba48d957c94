/*
 * Edits a transit-and-DUA purchase document through a form built on the shared document form base.
 * The constructor reads the company's prorrata settings, base currency and VAT text from global
 * variables, then hands the document to `_Constructor_Base`. `_Constructor_Base` links the
 * document to this form, to the navigation bar and to its three grids, shows or hides controls,
 * wires grid-deletion and supplier-change handlers, and calls `_Binding` last. The supplier
 * handler rejects any supplier or creditor code whose supplier type is not extracommunity.
 */
using System;

namespace brinoria.docscompra.Forms
{
    public partial class frmTransitoDUA : brinoria.formul.FormBaseDocumento
    {
        /// <summary>
        /// Company-wide flag read from the global `wl_prorrata_aplicar`. Together with the regime
        /// below, it decides whether the prorrata checkboxes appear.
        /// </summary>
        private bool _lProrrataEmpAplicar;
        /// <summary>
        /// Built from the integer global `wn_prorrata_regimen` through `Enum.ToObject`. Only the
        /// `Especial` value makes the prorrata checkboxes visible.
        /// </summary>
        private brinoria.empresa.Empresa.ProrrataTipoRegimen _eProrrataEmpRegimen;
        private System.ComponentModel.IContainer components;            

        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewtextbox ewtextboxNumero;
        private brinoria.objetos.ewlabel ewlabelProveedor;
        private brinoria.txtbox.UserControls.txtProveed txtProveedor;        
        private brinoria.objetos.ewbutton btOpciones;            

        /// <summary>
        /// The getter returns the current document. The setter does not just store the value: it
        /// reruns the whole `_Constructor_Base` sequence with the new document.
        /// </summary>
        public dynamic Documento
        {
            get { return _oDocumento; }
            set { _Constructor_Base(value); }
        }

        public brinoria.ewbase.ewMante _ewMante;
        private brinoria.ewbase.Divisa divisaBase;
        /// <summary>
        /// Starts empty in the constructor and is replaced by the base currency's .NET mask inside
        /// `_Constructor_Base`.
        /// </summary>
        string mascaraImporte;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.TabPage tabPage2;
        private brinoria.objetos.ewlabel ewlabel8;
        /// <summary>
        /// Holds the global `wc_iva` converted to a string.
        /// </summary>
        string texto_iva;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtextbox ewtextboxTotalTransitario;
        private brinoria.objetos.ewtextbox ewtextboxTotalDUA;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewtextbox ewtextboxTotalDUACap;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.ewtextbox ewtextboxTotalTransitarioCap;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewbutton btContabilizar;
        private brinoria.botones.btVerAsiento btNavegarAsientoDUA;
        private brinoria.botones.btVerAsiento btNavegarAsientoTrnasitario;
        private brinoria.objetos.ewtextbox ewtextboxNumFacTransitario;
        private brinoria.txtbox.UserControls.txtCuenta txtContrapartida;
        private brinoria.txtbox.UserControls.txtProveed txtCuenta;
        private brinoria.objetos.ewtextbox ewtextboxNumeroDUA;
        private brinoria.botones.Clases.btNavegarFactura btNavegarFactura1;
        public brinoria.objetos.UserControls.Mantegrid mantegridTransitario;
        public brinoria.objetos.UserControls.Mantegrid mantegridDUA;
        private brinoria.objetos.UserControls.ewSelloContabilizada ewSelloContabilizada1;
        private brinoria.objetos.ewcheckbox ewcheckboxExenta;
        private brinoria.objetos.ewcheckbox ewchProrrataAplicar;
        private brinoria.objetos.ewcheckbox ewchProrrataOperNoDeduc;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosTransito;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosDua;

        /// <summary>
        /// Chains to the main constructor with a new, empty `TransitoDUA`.
        /// </summary>
        public frmTransitoDUA() : this(new TransitoDUA()) { }

        public frmTransitoDUA(TransitoDUA toDocumento)
        {
            // The prorrata settings must be read before `_Constructor_Base` runs, because that
            // method sets checkbox visibility from them.
            _lProrrataEmpAplicar = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            _eProrrataEmpRegimen = (brinoria.empresa.Empresa.ProrrataTipoRegimen)Enum.ToObject(typeof(brinoria.empresa.Empresa.ProrrataTipoRegimen), Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_prorrata_regimen")));
            
            // Stored before `_Constructor_Base`, which reads its `_MascaraImporte` to fill
            // `mascaraImporte`.
            divisaBase = brinoria.global.EW_GLOBAL._Moneda;
            mascaraImporte = "";
            texto_iva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));

            // Without a document (parameterless constructor) the form starts with an empty one;
            // TransitoDUA._Show passes itself.
            _Constructor_Base(toDocumento);
        }

        /// <summary>
        /// `InitializeComponent` must run first so that every control exists before it is used. The
        /// document is then stored in both `_ewMante` and `_oDocumento`. It receives this form, the
        /// navigation object and the lines, transit and DUA grids before the base class binding
        /// runs.
        /// </summary>
        protected override void _Constructor_Base(dynamic toDocumento)
        {
            InitializeComponent();

		    _Pantalla = "TRANSITODUA";

            _ewMante = toDocumento;
            _oDocumento = toDocumento;                     
            _oDocumento._Set_FormMante(this);           

            btNavegacion._Navegacion = _oDocumento.Navegacion;
            _oDocumento._Set_Grid(mantegridLinies);
            _oDocumento._Set_GridTransitario(mantegridTransitario);
            _oDocumento._Set_GridDUA(mantegridDUA);

            // The cast throws `InvalidCastException` if a document of another type is passed, for
            // example through the `Documento` setter.
            base._Constructor_Base((TransitoDUA)toDocumento);

            // This document type shows no date, so the inherited date label and box are hidden.
            ewlabelFecha.Visible = false;            
            txtFecha.Visible = false;

            //Eventos
            ewtextboxNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ewtextboxNumero_KeyPress);
            btNuevo.Click += new System.EventHandler(btNuevo_Click);

            //Prorrata
            ewchProrrataAplicar.Visible = _lProrrataEmpAplicar && _eProrrataEmpRegimen == brinoria.empresa.Empresa.ProrrataTipoRegimen.Especial;
            ewchProrrataOperNoDeduc.Visible = _lProrrataEmpAplicar && _eProrrataEmpRegimen == brinoria.empresa.Empresa.ProrrataTipoRegimen.Especial;
            if (ewchProrrataAplicar.Visible)
            {
                ewchProrrataAplicar.Enabled = true;
                ewchProrrataOperNoDeduc.Enabled = true;
            }
            ewchProrrataAplicar.Click += new EventHandler(ewchProrrataAplicar_Click);
            ewchProrrataOperNoDeduc.Click += new EventHandler(ewchProrrataOperNoDeduc_Click);

            //Mascara importe
            mascaraImporte = divisaBase._MascaraImporte._Mascara_Net;

            //Uso Recargo Equivalencia
            brinoria.empresa.Empresa EMPRESA = (brinoria.empresa.Empresa)brinoria.global.EW_GLOBAL._Empresa;
            // The exempt checkbox is hidden only when the company is under RECM and has a RECM
            // registration date. Otherwise it keeps its designer visibility.
            if (EMPRESA._SIIAcogidaRECM)
            {
                if (EMPRESA._SIIFFechaAltaRECM != null)
                {
                    ewcheckboxExenta.Visible = false;
                }
            }

            //Validación para no permitir crear líneas con proveedor nacional
            mantegridDUA._Row_Delete_Before += new objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(MantegridDUA__Row_Delete_Before);
            mantegridDUA._Row_Delete_After += new objetos.UserControls.Mantegrid._Row_Delete_After_Handler(MantegridDUA__Row_Delete_After);
            mantegridTransitario._Row_Delete_Before += new objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(MantegridTransitario__Row_Delete_Before);
            mantegridTransitario._Row_Delete_After += new objetos.UserControls.Mantegrid._Row_Delete_After_Handler(MantegridTransitario__Row_Delete_After);

            // The candidate code is checked before the supplier box accepts it. The handler can
            // veto the change through its `ref` flag.
            txtProveedor._Codigo_Cambiado_Before_Extended += 
                new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtProveedor__Codigo_Cambiado_Before_Extended);

            // Runs last, after all controls, handlers and the document link are in place.
            _Binding();
        }

        /// <summary>
        /// When the control is disabled, the handler returns without touching `tlOk`, so the
        /// caller's value stands. A blank code is accepted. A code that is neither a supplier nor a
        /// creditor also leaves `tlOk` unchanged. A supplier or creditor passes only if its
        /// `_TipoProveedor` is `Extracomunitario`.
        /// </summary>
        private void TxtProveedor__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            /*Si es off no hago nada i deixo que continui */
            if (!txtProveedor.Enabled) return;

            /*Si està buit no el valido, aniré per defecte*/
            if(string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                tlOk = true;
                return;
            }

            /*Primer valor que obtinc es l'acreedor o proveedor*/
            if (brinoria.contabilidad.CONTABILIDAD._EsProveedor(tcValorCandidato) || brinoria.contabilidad.CONTABILIDAD._EsAcreedor(tcValorCandidato))
            {
                /*Si es acreedor o proveedor que sigui només extracomunitari*/
                Proveedor NewProv = new Proveedor(tcValorCandidato);

                /*Si no és d'aquest tipus PROVEEDOR: Missatge no Actualitezi codi*/
                if (NewProv._TipoProveedor != Proveedor.TipoProveedor.Extracomunitario)
                {
                    // The message names the candidate code and its type, trimmed and lowercased.
                    // Then `tlOk` is set to false, so the supplier box keeps its previous code.
                    brinoria.functions.FUNCTIONS._MessageBox("Opción Transitario-DUA solo válida para uso con proveedores extracomunitarios." + Environment.NewLine + Environment.NewLine + "El proveedor " + tcValorCandidato + " es " + NewProv._TipoProveedor.ToString().Trim().ToLower() + ".",
                        "Asientos", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                    tlOk = false;
                    return;
                }
            }
        }
    }
}
