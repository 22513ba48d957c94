/*
 * Lets a document choose its currency and edit its exchange rate through a currency combo, a
 * numeric rate box, a rate-history button and an info icon. A document is attached through
 * _Documento. _Binding then data-binds the combo to _Divisa and the rate box to _Cambio, and both
 * of those forward to the document. Edits flow back two ways: a combo change writes the code,
 * raises _CambioMoneda and rebinds, and a rate change records the day's rate and raises
 * _CambioCotizacion. The rate box background is shared state, painted by the zero-rate check, the
 * rate type or the comparison rate, whichever ran last.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using System.Diagnostics;
using brinoria.formul;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;

namespace brinoria.objetos.UserControls {

		public partial class DivisaDocumentos : UserControl, IConfigUserOption
		{	
			public delegate void _CambioMoneda_Handler(object sender, DivisaEventArgs e);

			public delegate void _CambioCotizacion_Handler(object sender, DivisaEventArgs e);

			public delegate void _NudCotizaGotFocus_Handler(object sender, EventArgs e);

			public delegate void _NudCotizaLostFocus_Handler(object sender, EventArgs e);	

			/// <summary>
			/// Icon placed in the picture box; it stays hidden until _Mensaje_Info_Cambio holds
			/// non-blank text.
			/// </summary>
			private Bitmap oImagen = Resources.info_16;

			public string _DescripcionOpcional { get; set; } = "";

			private IDivisaOperable _oDocumento;

			private IDivisaOperableTipoCambio _oDocumentoTipoCambio;

			/// <summary>
			/// Zero means comparison mode is off; any other value turns on colouring the rate box
			/// by equality with this rate.
			/// </summary>
			private decimal _nCotizacionAComparar = 0.0M;

			private Color _oBackColorCambioCompPositiva = Color.White;

			private Color _oBackColorCambioCompNegativa = Color.AntiqueWhite;

			/// <summary>
			/// A non-zero value clears the typed-rate link, so _Cambio, _TipoCambio and the
			/// property-change handler fall back to the plain document. The box is then recoloured
			/// against the current rate at once.
			/// </summary>
			public decimal _CotizacionAComparar
			{ 
				get { return this._nCotizacionAComparar; }

				set {
					this._nCotizacionAComparar = value;

					if (usarCompacionCotizaciones()) {
						this._oDocumentoTipoCambio = null;
					}

					this.compararCotizaciones(this._Cambio);
				}
			}

			private bool _lReadOnly;

			public Color _BackColorCambioCompPositiva
			{
				set { this._oBackColorCambioCompPositiva = value; }

				get { return this._oBackColorCambioCompPositiva; }
			}

			public Color _BackColorCambioCompNegativa
			{
				set { this._oBackColorCambioCompNegativa = value; }

				get { return this._oBackColorCambioCompNegativa; }
			}

			public string _TooltipCambio
			{
				set { this._oNudCotiza._Tooltip = value; }

				get { return this._oNudCotiza._Tooltip; }
			}

			/// <summary>
			/// The constructor that takes a document does not bind, and the rate box can only be
			/// bound once created, so binding is retried here when the control gets its handle.
			/// </summary>
			protected override void OnCreateControl() {
				base.OnCreateControl();

				if (this._oDocumento != null) {
					this._Binding();
				}
			}	
			
			/// <summary>
			/// The order matters: the typed-rate link is resolved before _Binding, so binding can
			/// apply rate type and message. A null document clears the link but keeps the existing
			/// bindings.
			/// </summary>
			public IDivisaOperable _Documento
			{
				get { return this._oDocumento; }

				set
				{
					this._oDocumento = value;
					
					if(this._oDocumento != null)
					{
						if (this._oDocumento is IDivisaOperableTipoCambio) {
							_oDocumentoTipoCambio = value as IDivisaOperableTipoCambio;
						}
						else {
							_oDocumentoTipoCambio = null;
						}
						
						this._Binding();
					}
					else {
						_oDocumentoTipoCambio = null;
					}
					
					this.evaluarVisibilidadControl();
					
					// Removing before adding keeps a reassignment of the same document from
					// subscribing the handler twice.
					if(this._oDocumento is INotifyPropertyChanged){
						((INotifyPropertyChanged)this._oDocumento).PropertyChanged -= this.DivisaDocumentos_PropertyChanged;
						((INotifyPropertyChanged)this._oDocumento).PropertyChanged += this.DivisaDocumentos_PropertyChanged;
					}
				}
			}

			/// <summary>
			/// Only the date and the info message are mirrored. A date change copies the document's
			/// rate type back through _TipoCambio, which also recolours the box.
			/// </summary>
			private void DivisaDocumentos_PropertyChanged(object sender, PropertyChangedEventArgs e) {
				Trace.WriteLineIf(Debugger.IsAttached, "Propiedad cambiada: " + e.PropertyName);	
				
				if(sender == null || _oDocumentoTipoCambio == null){ return;}
				
				if(e.PropertyName == "_Fecha"){
					_TipoCambio = _oDocumentoTipoCambio._TipoCambio;
				}

				if (e.PropertyName == "_Mensaje_Info_Cambio") {
					_Mensaje_Info_Cambio = _oDocumentoTipoCambio._Mensaje_Info_Cambio;
				}
			}

			/// <summary>
			/// Falls back to today when no document is attached; assigned values are discarded.
			/// </summary>
			public DateTime _Fecha {
				get {
					return this._oDocumento != null? this._oDocumento._Fecha
					                               : DateTime.Today;
				}
				set {}
			}

			private string _divisaInexistenteAnt = string.Empty;

			/// <summary>
			/// With a typed-rate document, the document rate is returned, or 0 when the typed rate
			/// is 0, and colours are left alone. Otherwise a non-zero rate restores the saved
			/// background, unless comparison mode is on. A zero rate saves the original background
			/// once and paints the box red. Example: rate 0 gives a red box and returns 0; a later
			/// rate of 1.08 restores the saved colour and returns 1.08.
			/// </summary>
			public decimal _Cambio
			{
				get
				{
					if (this._oDocumentoTipoCambio != null) {
						return this._oDocumentoTipoCambio._Cambio != 0.0M ? this._oDocumento._Cambio : 0.0M;
					}

					if (this._oDocumento != null && this._oDocumento._Cambio != 0.0M) {
						if (this._oColorFondoOriginal != null && !usarCompacionCotizaciones()) {
							this._oNudCotiza._PropiedadesDeEstilos._ColorFondo = this._oColorFondoOriginal.Value;
						}
						return this._oDocumento._Cambio;
					}

					if (this._oColorFondoOriginal == null && !usarCompacionCotizaciones()) {
						this._oColorFondoOriginal = _oNudCotiza._PropiedadesDeEstilos._ColorFondo;
					}
					
					this._oNudCotiza._PropiedadesDeEstilos._ColorFondo = Color.Red;
					return 0.0M;
				}
				set
				{
					if(this._oDocumento != null)
						this._oDocumento._Cambio = value;
				}
			}
			
			/// <summary>
			/// Background from before the first red painting; null until a zero rate has been seen
			/// outside comparison mode.
			/// </summary>
			private Color? _oColorFondoOriginal;

			/// <summary>
			/// Reads Indeterminado when there is no typed-rate document, and assignments are then
			/// ignored; otherwise the value is stored and the box recoloured.
			/// </summary>
			public eTipoCambio _TipoCambio {
				get {
					return this._oDocumentoTipoCambio != null? this._oDocumentoTipoCambio._TipoCambio
					                                         : eTipoCambio.Indeterminado;
				}
				set {
					if (this._oDocumentoTipoCambio != null) {
						this._oDocumentoTipoCambio._TipoCambio = value;
					
						this.cambioTipoCambio(value);
					}
				}
			}

			/// <summary>
			/// Null becomes an empty string. The icon shows only for non-whitespace text, and its
			/// tooltip always carries the value, even without a typed-rate document.
			/// </summary>
			public string _Mensaje_Info_Cambio {
				get {
					return this._oDocumentoTipoCambio != null? this._oDocumentoTipoCambio._Mensaje_Info_Cambio
					                                         : "";
				}
				set {
					if (value == null) {
						value = "";
					}
					if(this._oDocumentoTipoCambio != null){
						this._oDocumentoTipoCambio._Mensaje_Info_Cambio = value; 
					}
					
					this._oImagen.Visible = !String.IsNullOrWhiteSpace(value);
					this._oToolTip.SetToolTip(this._oImagen, value);
				}
			}

			/// <summary>
			/// Uses the company currency from the global WC_MONEDA when there is no document or its
			/// code is blank.
			/// </summary>
			public string _Divisa
			{
				get { return this._oDocumento != null && !String.IsNullOrWhiteSpace(this._oDocumento._Divisa)
									? this._oDocumento._Divisa  : this.monedaEmpresa; }
				set
				{	if (this._oDocumento != null)
						this._oDocumento._Divisa = value;
				}
			}

			private string monedaEmpresa
			{
				get { return Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")); }
			}

			public string _Browser_Condicion
			{
				get { return this._oCmbDivisa._Browser_Condicion; }
				set { this._oCmbDivisa._Browser_Condicion = value; }
			}

			/// <summary>
			/// Combined in setReadOnlyTo with the per-part locks below; a part locked on its own
			/// stays locked when this is false.
			/// </summary>
			public bool _ReadOnly
			{
				set{
					this._lReadOnly = value;
					setReadOnlyTo(this._lReadOnly);}
				get{ return this._lReadOnly; }
			}

			/// <summary>
			/// Per-part locks are remembered so setReadOnlyTo keeps the combo and the rate box
			/// locked regardless of the global flag.
			/// </summary>
			private bool lReadOnlyoCmbDivisa;
			public bool _ReadOnlyoCmbDivisa {

				set { lReadOnlyoCmbDivisa = value;
					_oCmbDivisa._ReadOnly = value;}

				get { return lReadOnlyoCmbDivisa; }
			}

			private bool lReadOnlyoNudCotiza;
			public bool _ReadOnlyoNudCotiza {

				set { lReadOnlyoNudCotiza = value;
					_oNudCotiza._ReadOnly = value;}

				get { return lReadOnlyoNudCotiza; }
			}

			private bool lReadOnlybtCotiza;
			public bool _ReadOnlybtCotiza
			{

				set
				{
					lReadOnlybtCotiza = value;
					btCotiza.Enabled = !value;
				}

				get { return lReadOnlybtCotiza; }
			}

			public decimal oNudCotizaValue {
				get { return _oNudCotiza.Value; }
				set { _oNudCotiza.Value = value; }
			}

			public void HideoNudCotiza() {
				_oNudCotiza.Hide();
			}

			public void ShowoNudCotiza() {
				_oNudCotiza.Show();
			}
			
			public void HideBtCotiza()
			{
				btCotiza.Hide();
			}
			
			public void ShowBtCotiza()
			{
				btCotiza.Show();
			}
			
			public event DivisaDocumentos._CambioMoneda_Handler _CambioMoneda;

			public event DivisaDocumentos._CambioCotizacion_Handler _CambioCotizacion;

			public event _NudCotizaGotFocus_Handler _GotFocusNudCotizacion;

			public event _NudCotizaLostFocus_Handler _LostFocusNudCotizacion;

			private void raiseCambioMoneda()
			{
				// The handler is copied to a local before the null check, so an unsubscribe
				// between check and call cannot make it null.
				DivisaDocumentos._CambioMoneda_Handler cambioMoneda = this._CambioMoneda;
                if (cambioMoneda == null)
                    return;
                cambioMoneda(this, new DivisaEventArgs(this._Divisa, this._Cambio, this._Fecha));
			}

			private void raiseCambioCotizacion()
			{
				DivisaDocumentos._CambioCotizacion_Handler cambioCotizacion = this._CambioCotizacion;
                if (cambioCotizacion == null)
                    return;
                // The box value is written into the document just before raising, and only when
                // the event has subscribers.
                this._Cambio = this._oNudCotiza.Value;
                cambioCotizacion(this, new DivisaEventArgs(this._Divisa, this._Cambio, this._Fecha));
			}
			
			private void raiseNudCotizaGotFocus()
			{
				_NudCotizaGotFocus_Handler nudGotFocus = this._GotFocusNudCotizacion;
				if (nudGotFocus == null) return;
				
				// The rate box is passed as sender and the event args are null.
				nudGotFocus(this._oNudCotiza, null);
			}
			
			private void raiseNudCotizaLostFocus()
			{
				_NudCotizaLostFocus_Handler nudLostFocus = this._LostFocusNudCotizacion;
				if (nudLostFocus == null) return;
				
				nudLostFocus(this._oNudCotiza, null);
			}

			/// <summary>
			/// The user-option contract reports the control as not configurable; assignments are
			/// ignored.
			/// </summary>
			public bool _PermitirConfigUser {
				get { return false; }
				set {}
			}

			public bool _EsOpcionalConfigUser {
				get { return false; }
				set {}
			}

			public bool _UsuarioPermiteConfigUser { get; set; }

			public string _DescripcionError { get; set; }

			public bool _EditMode { get; set; }

			public event EventHandler OnConfigUserValueChanged;

			public DivisaDocumentos()
			{
				this.InitializeComponent();
				this.configurarControl();
			}

			/// <summary>
			/// The document is stored directly, so binding and visibility checks wait for
			/// OnCreateControl or a later _Documento assignment.
			/// </summary>
			public DivisaDocumentos(IDivisaOperable toDocumento)
			{
				this.InitializeComponent();
				this.configurarControl();
				this._oDocumento = toDocumento;
			}

			public void _FocusCotiza()
			{
				this._oNudCotiza.Focus();
			}
			
			/// <summary>
			/// Rebinds from the document and reapplies read-only, which is also forced when the
			/// owning FormBase declares its controls read-only.
			/// </summary>
			public void _Refresh()
			{
				this._Binding();
				this.setReadOnlyTo(_ReadOnly || controlesFormularioSoloLectura());
			}

			private bool controlesFormularioSoloLectura() {
				return FindForm() != null && FindForm() is FormBase baseForm && baseForm._Controles_En_Formulario_De_Solo_Lectura();
			}

			private void _oNudCotiza_LostFocus(object sender, EventArgs e)
			{
				this.raiseNudCotizaLostFocus();
			}

			private void _oNudCotiza_GotFocus(object sender, EventArgs e) {
				this.raiseNudCotizaGotFocus();
			}

			private void configurarControl()
			{
				// The designer's "..." caption is replaced by an unstyled, borderless search icon.
				btCotiza.Image  = Resources.search_16;
				btCotiza.Text	= "";
				btCotiza._PropiedadesDeEstilos._AplicarEstilos = false;
				btCotiza.FlatStyle = FlatStyle.Flat;
				btCotiza.FlatAppearance.BorderSize = 0;
				btCotiza._Tooltip = "Histórico de cotizaciones";

				this._oImagen.Image = this.oImagen;
				this._oImagen.Visible = false;
				
                this.preconfigurarComboDivisa();
                
                _oNudCotiza._SelectOnEntry	 = true;
                
                // Handlers are wired only at run time outside the designer, so design surfaces
                // never fire document logic.
                if (EW_GLOBAL._EsEjecutable && !DesignMode) {
	                _oCmbDivisa.VisibleChanged += _oCmbDivisa_VisibleChanged;
	                _oCmbDivisa._Codigo_Cambiado_Before_Extended += this._oCmbDivisa__Codigo_Cambiado_Before_Extended;
	                _oCmbDivisa._Codigo_Cambiado += this._oCmbDivisa__Codigo_Cambiado;
	                _oNudCotiza.ValueChanged += this._oNudCotiza_ValueChanged;
	                _oNudCotiza.GotFocus += this._oNudCotiza_GotFocus;
	                _oNudCotiza.LostFocus += this._oNudCotiza_LostFocus;
                }
			}

			private void _oCmbDivisa_VisibleChanged(object sender, EventArgs e) {
				this.preconfigurarComboDivisa();
			}

			/// <summary>
			/// Runs at setup and on every combo visibility change. It selects the document currency
			/// or the company currency, and it forbids typed entries with DropDownList. The rate
			/// lock is judged from the combo value, because no binding may exist yet.
			/// </summary>
			private void preconfigurarComboDivisa(){
				suprimirOpcionTodas();

				this._oCmbDivisa._Mostrar_Mante = false;
				this._oCmbDivisa._Codigo = (this._oDocumento != null && !String.IsNullOrWhiteSpace(this._oDocumento._Divisa))? 
													this._oDocumento._Divisa : this.monedaEmpresa;
				this._oCmbDivisa._GetComboBox().DropDownStyle = ComboBoxStyle.DropDownList;

				evaluarReadOnlyCotizacion(true);
			}

			/// <summary>
			/// The empty entry is dropped once; clearing the code resets any value chosen under the
			/// old list.
			/// </summary>
			private void suprimirOpcionTodas(){
				if(this._oCmbDivisa._Valor_Vacio){
					this._oCmbDivisa._Valor_Vacio = false;
					this._oCmbDivisa._Codigo = "";
				}
			}

			/// <summary>
			/// The document is detached and both bindings removed before the combo reload, so
			/// reloaded data is not pushed into the document. Reassigning the saved document then
			/// rebinds and rechecks visibility, and the saved read-only state is applied again.
			/// </summary>
			private void reloadValuesAndBinding() {
				var lReadOnly = _ReadOnly;
				var tempDocumentoForSwap = this._Documento;
				
				_Documento = null;
				
				this.DesBindearControlPropiedad(_oCmbDivisa, "_Codigo", "_Divisa");
				this.DesBindearControlPropiedad(_oNudCotiza, "Value", "_Cambio");

				_oCmbDivisa.RecargarDatosForzado();
				
				_Documento = tempDocumentoForSwap;
				
				setReadOnlyTo(lReadOnly);		
			}
			
			private void _Binding()
			{
				// An unknown currency code leaves the control unbound. The message appears once
				// per distinct code: with code "XYZ" the first call warns and clears the combo,
				// repeated calls return silently, and any valid code resets this memory.
				if (_oDocumento != null && !String.IsNullOrWhiteSpace(_oDocumento._Divisa)) {
					if(!Divisa._ExisteDivisa(_oDocumento._Divisa)){
						if(_oDocumento._Divisa != _divisaInexistenteAnt){
							FUNCTIONS._MessageBox("El codigo de divisa " + _oDocumento._Divisa + " no existe.", "Datos incorrectos",
							                      MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							this._divisaInexistenteAnt = this._oDocumento._Divisa;
							this._oCmbDivisa._Codigo = "";
						} 
						return;
					}
					 
					this._divisaInexistenteAnt = string.Empty;
				}
				
				this.BindearControlPropiedad(this._oCmbDivisa, "_Codigo", "_Divisa");

				// Before creation the rate box is left unbound; OnCreateControl binds it later.
				if (_oNudCotiza.Created) {
					this.BindearControlPropiedad(this._oNudCotiza, "Value", "_Cambio");
				}

				// Assigning through the control's own setters reapplies the rate-type colour and
				// the info icon and tooltip.
				if (this._oDocumentoTipoCambio != null){
					this._TipoCambio = this._oDocumentoTipoCambio._TipoCambio;
					this._Mensaje_Info_Cambio = this._oDocumentoTipoCambio._Mensaje_Info_Cambio;
				}
			}

			private void setReadOnlyTo(bool tlReadOnly)
			{
				// The rate box and button are also locked when the currency equals the company
				// currency, since that rate is not edited here.
				this._oCmbDivisa._ReadOnly = tlReadOnly || this.lReadOnlyoCmbDivisa;
				this._oNudCotiza._ReadOnly = tlReadOnly || this.igualMonedaEmpresa() || this.lReadOnlyoNudCotiza;
				btCotiza.Enabled = !tlReadOnly && !igualMonedaEmpresa();
			}
			
			/// <summary>
			/// true reads the combo's own code, which can run ahead of the document while a change
			/// is in progress; false reads _Divisa.
			/// </summary>
			private bool igualMonedaEmpresa(bool tlFromControlValue = false){
				if(tlFromControlValue){
					return this._oCmbDivisa._Codigo == this.monedaEmpresa;					
				}
				
				return this._Divisa == this.monedaEmpresa;
			}
			
			private void evaluarReadOnlyCotizacion(bool tlFromControlValue = false)
			{
				this._oNudCotiza.ReadOnly = igualMonedaEmpresa(tlFromControlValue);
				btCotiza.Enabled = !igualMonedaEmpresa(tlFromControlValue);
			}
			
			/// <summary>
			/// Formatting is enabled on new bindings. When the property is already bound, the
			/// source is reread instead of adding a second binding, which DataBindings would
			/// refuse.
			/// </summary>
			private void BindearControlPropiedad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
			{
				if(toControl.DataBindings[tcPropiedadControl] != null){
					toControl.DataBindings[0].ReadValue();
					return;
				}
				
				toControl.DataBindings.Add(tcPropiedadControl, this, tcPropiedadNegocio, true);
			}
			
			private void DesBindearControlPropiedad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
			{
				Binding loEnlace = toControl.DataBindings[tcPropiedadControl];
				
				if(loEnlace != null)
					toControl.DataBindings.Remove(loEnlace);
			}

			/// <summary>
			/// Acts only in comparison mode with a document. Example: comparing 1.10 against 1.10
			/// gives the positive colour (White by default), and against 1.12 the negative one
			/// (AntiqueWhite).
			/// </summary>
			private void compararCotizaciones(decimal tnValorCambio) {
				if (this._nCotizacionAComparar != 0.0M && this._Documento != null) {
					this._oNudCotiza._CanChangeStyle = true;
					this._oNudCotiza.BackColor = this._oNudCotiza._PropiedadesDeEstilos._ColorFondo =
					                             Decimal.Compare(this._nCotizacionAComparar, tnValorCambio) == 0
						                             ? this._BackColorCambioCompPositiva
						                             : this._BackColorCambioCompNegativa;
				}
			}

			/// <summary>
			/// The company-currency type gets the locked background; every other type takes its
			/// colour from __ObtenerColorTipoCambio.
			/// </summary>
			private void cambioTipoCambio(eTipoCambio teTipoCambio) {
				this._oNudCotiza._CanChangeStyle = true;

				if(teTipoCambio != eTipoCambio.MonedaEmpresa){
					this._oNudCotiza.BackColor = this._oNudCotiza._PropiedadesDeEstilos._ColorFondo =
					                                teTipoCambio.__ObtenerColorTipoCambio();
					return;
				}
				
				this._oNudCotiza.BackColor = this._oNudCotiza._PropiedadesDeEstilos._ColorFondo = this._oNudCotiza._PropiedadesDeEstilos._ColorFondoBloqueado;
			}

			private bool usarCompacionCotizaciones() {
				return this._nCotizacionAComparar != 0.0M;
			}

			/// <summary>
			/// The comparison uses the control's value unless it is 0, in which case _Cambio is
			/// used. The day's rate is recorded only when the user edits the focused box for a
			/// foreign currency. A non-zero value is stored for the document date, filling the
			/// currency object's blank code first, and resets the type to Indeterminado. A zero
			/// value marks the type Inexistente. The change event is raised in every case that gets
			/// past the null check.
			/// </summary>
			private void _oNudCotiza_ValueChanged(object sender, EventArgs e) {
				if (sender == null) { return; }
				
				this.compararCotizaciones(getValueFromControl(sender, _Cambio));
				
				if(this._oNudCotiza.Focused && !this.igualMonedaEmpresa() && sender is ewnumericupdown cotiza){
					if(cotiza.Value != 0){
						if (string.IsNullOrWhiteSpace(this._oDocumento._oDivisa._Codigo)) {
							this._oDocumento._oDivisa._Codigo = this._oDocumento._Divisa;
						}
						this._oDocumento._oDivisa._TRelCotizaciones._EstablecerCotizacionDelDia(cotiza.Value, this._Fecha);
						
						if (this._oDocumentoTipoCambio != null) { this._TipoCambio = eTipoCambio.Indeterminado; }
					}
					else{
						this._TipoCambio = eTipoCambio.Inexistente;
					}
				}

				this.raiseCambioCotizacion();
			}

			/// <summary>
			/// Example: a box showing 0 with a _Cambio of 1.2 returns 1.2; a box showing 1.3
			/// returns 1.3.
			/// </summary>
			private decimal getValueFromControl(object sender, decimal tnValorCotiza) {
				return sender is ewnumericupdown cotiza && cotiza.Value != 0 ? cotiza.Value : tnValorCotiza;
			}

			/// <summary>
			/// The rate lock is judged from the combo before the code is written through the first
			/// binding. The currency event is raised only when a binding exists, and _Binding then
			/// validates and refreshes.
			/// </summary>
			private void _oCmbDivisa__Codigo_Cambiado()
			{
				this.evaluarReadOnlyCotizacion(true);
				if (this._oCmbDivisa.DataBindings.Count > 0) {
					this._oCmbDivisa.DataBindings[0].WriteValue();
					this.raiseCambioMoneda();					
				}
				
				this._Binding();
			}

			/// <summary>
			/// When the candidate is missing from the combo's table, the values are reloaded, with
			/// quotes doubled so the filter expression stays valid. Any error there is logged and
			/// the change goes on. The document can still veto the change: tlOk false cancels it
			/// and the document's reason is shown.
			/// </summary>
			private void _oCmbDivisa__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk) {
				if (this._Documento == null) { return; }

				try {
					DataTable tab = (DataTable)this._oCmbDivisa._GetComboBox().DataSource;
					if (tab.Select("CODIGO = '" + (tcValorCandidato ?? "").Replace("'", "''") + "'").Length == 0)
					{
						this.reloadValuesAndBinding();
					}
				}
				catch(Exception ex) {
					DB.Registrar_Error(ex);
				}

				string tcMensaje = "";
				
				if(!this._oDocumento._PermitirCambioValor(sender, tcValorCandidato, out tcMensaje)){
					tlOk = false;
					FUNCTIONS._MessageBox(tcMensaje, "Cambio de divisa no permitido", MessageBoxButtons.OK,
					                      MessageBoxIcon.Hand);
				}
			}

			/// <summary>
			/// Opens the rate history for the document currency, or for the combo code without a
			/// document; closing it reloads and rebinds so edited rates show up.
			/// </summary>
			private void btCotiza_Click(object sender, EventArgs e) {
				var loDivisa = new Divisa(_Documento != null ? _Documento._Divisa : this._oCmbDivisa._Codigo);
				loDivisa._ShowCotizaciones("", (o, args) => reloadValuesAndBinding());
			}

			/// <summary>
			/// Without a document the control is shown. Purchase document types follow
			/// wl_divisacompra and sales types follow wl_divisaventa, both false when unset.
			/// Indeterminado, other types and untyped documents leave visibility unchanged.
			/// </summary>
			private void evaluarVisibilidadControl() {
				if (_oDocumento == null){
					Visible = true;
					return;
				}
				
				if(_oDocumento is IDocumentoTipado dt){
					switch(dt._TipoDocumento){
						case eTipoDocumento.Indeterminado:
							return;
						
						case eTipoDocumento.AlbaranCompra:
						case eTipoDocumento.FacturaCompra:
						case eTipoDocumento.PedidoCompra:
						case eTipoDocumento.PropuestaCompra:
						case eTipoDocumento.DepositoCompra:
							Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra", false));
							return;
						
						case eTipoDocumento.AlbaranVenta:
						case eTipoDocumento.Ticket:
						case eTipoDocumento.Factura:
						case eTipoDocumento.PedidoVenta:
						case eTipoDocumento.PresupuestoVenta:
						case eTipoDocumento.DepositoVenta:
						case eTipoDocumento.FacturaVenta:
							Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa", false));
							return;

						default:
							return;
					}
				}
			}

			/// <summary>
			/// The user-option value is always an empty string, and values passed to
			/// _SetValueUserOption are ignored.
			/// </summary>
			public object _GetValueUserOption() {
	            return "";
			}

			public void _SetValueUserOption(object value) {}
		}

		/// <summary>
		/// Read-only snapshot of currency code, rate and date, taken when the event is raised.
		/// </summary>
		public class DivisaEventArgs : EventArgs
		{
			private readonly decimal _nCotizacion;

			private readonly string _cDivisa = string.Empty;

			private readonly DateTime _dFecha = DateTime.Today;

			public DivisaEventArgs(string tcCodigoDivisa, decimal tnCotizacion, DateTime tdFecha)
			{
				this._cDivisa = tcCodigoDivisa;
				this._nCotizacion = tnCotizacion;
				this._dFecha = tdFecha;
			}

			public string _Divisa
			{
				get { return this._cDivisa; }
			}

			public decimal _Cotizacion
			{
				get { return this._nCotizacion; }
			}

			public DateTime _Fecha
			{
				get { return this._dFecha; }
			}
		}
	}
