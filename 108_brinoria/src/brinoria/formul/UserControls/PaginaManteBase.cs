#region Namespaces
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.@global;
using CallaBex.S50.WebView;

#endregion

namespace brinoria.formul.UserControls
{
    [Serializable()]
    public class PaginaManteBase : System.Windows.Forms.UserControl, brinoria.interficies.ITabMante
    {
        #region Declaraciones 050719
        /// <summary>
        /// indica si ya ha revisado si este control visual tiene los controles que se especifican dentro de el y 
        /// si alguno lo necesita asignarle el error provider
        /// </summary>
        protected Boolean _lErrorProviderAsignado = false;
        /// <summary>
        /// Indica si estamos en modo DESIGNER
        /// </summary>
        /// <value></value>
        public bool IsDesignerHosted
        {
            get
            {
                // LicenseManager only reports design time while the control is being constructed
                // by the designer. Walking the parent chain also catches pages hosted inside
                // another component that is open in the designer.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return true;
                // If at any point up the control hierarchy the site is in design
                // mode return true.
                Control ctrl = this;
                // The loop stops at the top-level control, whose Parent is null. Any ancestor
                // sited in design mode is enough to return true.
                while (ctrl != null)
                {
                    if (ctrl.Site != null && ctrl.Site.DesignMode)
                        return true;
                    ctrl = ctrl.Parent;
                }
                return false;
            }
        }
        /// <summary>
        /// Formulario contenedor del control
        /// </summary>
        protected FormBase _oForm;

        /// <summary>
        /// ToolTip de la pestaña
        /// </summary>
        protected brinoria.objetos.ewToolTip _oToolTip;

        /// <summary>
        /// These company settings are read once, when the page is constructed. Later changes to the
        /// global variables are not seen by a page that already exists.
        /// </summary>
        protected Boolean _lSage50 = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_sage50" ) );
        protected Boolean _lRecc = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_recc" ) );
        protected String _lcMonedaEmpresa = System.Convert.ToString( brinoria.@global.EW_GLOBAL._GetVariable( "wc_moneda" ) );
        protected String _cEmpresa = System.Convert.ToString( brinoria.@global.EW_GLOBAL._GetVariable( "wc_empresa" ) );
        protected Boolean _lTorbetro = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_torbetro" ) );
        protected Boolean _lSoloFactu = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_solofactu" ) );
        protected String _lcCliVarios = System.Convert.ToString( brinoria.@global.EW_GLOBAL._GetVariable( "wc_clivarios" ) );
        /// <summary>
        /// This flag is true if either of the two global switches is set.
        /// </summary>
        protected Boolean _lPVerde = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_pverde" ))||System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_verinf"));
        protected Boolean _lTalCol = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_color" ) );
        protected Boolean _lEntFac = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_entfac" ) );
        protected string _cAlmacenDefecto = System.Convert.ToString( brinoria.@global.EW_GLOBAL._GetVariable( "wc_almacen" ) );
        protected Boolean _lPeso = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_Peso" ) );
        protected Boolean _lSeries = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_series" ) );
        protected Boolean _lCajas = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_Cajas" ) );
        protected Boolean _lEscan_Produc = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_Escan_Produc" ) );
        /// <summary>
        /// This holds the field length configured for wn_digitos and is converted to int at
        /// construction time.
        /// </summary>
        protected int _lnDigitos = System.Convert.ToInt32( brinoria.@global.EW_GLOBAL._GetLenCampo( brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos ) );

        /// <summary>
        /// Each mask is built from the company's configured format, used for amounts, units, weight
        /// and percentages.
        /// </summary>
        protected brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara( brinoria.@global.EW_GLOBAL._GetMascara( brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total ) );
        protected brinoria.ewbase.ewMascara _oMascaraUnidades = new brinoria.ewbase.ewMascara( brinoria.@global.EW_GLOBAL._GetMascara( brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades ) );
        protected brinoria.ewbase.ewMascara _oMascaraPeso = new brinoria.ewbase.ewMascara( brinoria.@global.EW_GLOBAL._GetMascara( brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso ) );
        protected brinoria.ewbase.ewMascara _oMascaraTpc = new brinoria.ewbase.ewMascara( brinoria.@global.EW_GLOBAL._GetMascara( brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc ) );
        protected string _cDefLote = System.Convert.ToString( brinoria.@global.EW_GLOBAL._GetVariable( "wc_DefLote" ) ).Trim();
        /// <summary>
        /// The second argument supplies the label used when the setting has no value. The same
        /// applies to "Cajas" below.
        /// </summary>
        protected string _cDesUnidades = System.Convert.ToString( brinoria.@global.EW_GLOBAL._GetVariable( "wc_desunidades", "Unidades" ) ).Trim();
        protected bool _lSerFact = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "Wl_SerFact" ) );
        protected bool _lFactSer = System.Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "Wl_FactSer" ) ); // Parámetro de Configuración para forzar en facturación ventas las series > 1, es info
        protected Boolean _lDepositos = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_depositos")); // Macro-depósitos.
        /// <summary>
        /// When both wl_torbetro and wl_cajas are set, the fixed label "Nº Agrup." replaces the
        /// configured box description.
        /// </summary>
        protected string _cDesCajas = (System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) &&
                                              System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup."
                                              : System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim());


        /// <summary>
        /// variable que mantiene el código que tiene el formulario en pantalla, para evitar seguir 
        /// con los cambios de misceláneas que no son necesarios de lo que se observa ya en 
        /// pantalla
        /// </summary>
        protected string _cCodigoCargadoVisual = "";


        /// <summary>
        /// Ewbase asociada
        /// </summary>
        private ewMante _oewMante;
        /// <summary>
        /// This is the business object the page edits.
        /// </summary>
        public ewMante _ewMante { get { return _oewMante; } set { _oewMante = value; } }
        /// <summary>
        /// variable que mantiene el código que tiene el formulario en pantalla, para evitar seguir 
        /// con los cambios de misceláneas que no son necesarios de lo que se observa ya en 
        /// pantalla
        /// </summary>
        public string _CodigoCargadoVisual { get { return _cCodigoCargadoVisual; } set { _cCodigoCargadoVisual = value; } }
        #endregion

        #region Métodos 050719
        /// <summary>
        /// constructor de la clase que llama al inicializador del componente
        /// </summary>
        public PaginaManteBase()
        {
            InitializeComponent();
            // The handler is subscribed in the constructor, so the error-provider search runs the
            // first time the page actually becomes visible. By then the containing form has
            // normally been assigned.
            this.VisibleChanged += PaginaManteBase_VisibleChanged;
        }
        /// <summary>
        /// evento que surge al hacerse visible el tabPage 
        /// </summary>
        private void PaginaManteBase_VisibleChanged( object sender, EventArgs e )
        {
            // SI YA REVISAMOS EL TEMA  NO PASAMOS POR AQUÍ
            if ( _lErrorProviderAsignado )
                return;
           
            
            // buscamos si este form necesita errorProvider
            this.asignarErrorProvider();
            // The flag is set after the first pass, so the control tree is walked only once
            // however many times the page is shown or hidden.
            _lErrorProviderAsignado = true;

        }
        /// <summary>
        /// método que recorre los controles de este control visual (tabPage) para asignarles el 
        /// errorProvider si es necesario y por tanto lo buscamos
        /// </summary>
        private void asignarErrorProvider()
        {
            foreach ( Control oControl in this.Controls )
            {
                asignarErrorProviderRecursivo( oControl );
            }
        }
        /// <summary>
        /// método que recorre los controles de este control visual (tabPage) para asignarles el 
        /// errorProvider si es necesario y por tanto lo buscamos
        /// </summary>
        private void asignarErrorProviderRecursivo( Control toControl )
        {

            // The property is looked up by name among non-public instance members, so any child
            // control exposing a non-public "_ErrorProvider" property is wired up without sharing
            // a common interface. Public properties with that name are not matched.
            PropertyInfo propErrorProvider = toControl.GetType().GetProperty( "_ErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance );
            // When there is no containing form yet, nothing is assigned. The page is still marked
            // as reviewed afterwards, so the assignment is not retried on a later visibility
            // change.
            if ( propErrorProvider != null && _oForm != null )
            { // lo asignamos
                propErrorProvider.SetValue( toControl, _oForm._oErrorProvider, null );
            }
            if ( toControl.HasChildren )
            {
                foreach ( Control oControl in toControl.Controls )
                {
                    asignarErrorProviderRecursivo( oControl );
                }
            }

        }
        /// <summary>
        /// agregamos los manejadores de eventos al event Handler
        /// </summary>
        protected virtual void eventosControles()
        {

        }
        /// <summary>
        /// asocia por binding una propiedad de un control visual con una propiedad del formDataSouce asociado a la ventana ewMante
        /// </summary>
        /// <param name="toControl">control visual (TextBox DateTimePicker...)</param>
        /// <param name="toewMante">ewMante con su formDataSouce asociado</param>
        /// <param name="tcPropiedadControl">propiodad del control visual (Text Checked Value...) </param>
        /// <param name="tcPropiedadNegocio">propiedad de negocio (Client NumEjercicio dt_efectos) </param>
        protected void bindearControlPropiedadMante( Control toControl, ewMante toewMante, string tcPropiedadControl, string tcPropiedadNegocio )
        {
            // primero miramos si estaba asociada ya esa propiedad y en tal caso solo refrescamos el valor
            Binding oBinding = toControl.DataBindings[tcPropiedadControl];
            // If the control property is already bound, only the value is refreshed. The existing
            // binding stays pointed at its original source and business property, even when
            // different arguments are passed. Use ReBindearControlPropiedadMante to change the
            // source.
            if (oBinding != null)
            {
                oBinding.ReadValue();
                return;
            }
            // si no estaba asociada la añadimos 
            
            Binding olBinding = new Binding(tcPropiedadControl, toewMante, tcPropiedadNegocio, true);
            // The fourth argument of the Binding constructor turns on formatting, so the business
            // value is converted and formatted for display instead of being assigned raw.
            toControl.DataBindings.Add(olBinding);

            // The binding is attached to the containing form's BindingContext, so every page of
            // the same form shares one currency manager for the record. Without a form, the
            // control's own context is used.
            if (_oForm != null)
                BindingContext.UpdateBinding(_oForm.BindingContext, olBinding);

        }
        /// <summary>
        /// Si hay un cambio de negocio lanza la reasignación del Bindeo de la propiedad
        /// </summary>
        /// <param name="toControl">Control al que se le va a cambiar la propiedad</param>
        /// <param name="toewMante">ewMante con su formDataSouce asociado</param>
        /// <param name="tcPropiedadControl">propiodad del control visual (Text Checked Value...) </param>
        /// <param name="tcPropiedadNegocio">propiedad de negocio (Client NumEjercicio dt_efectos) </param>
        protected void ReBindearControlPropiedadMante(Control toControl, ewMante toewMante, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            // Borramos el binding anterior            
            var cBinding = toControl.DataBindings[tcPropiedadControl];
            // The old binding is removed before the new one is added, because a control property
            // can hold only one binding and adding a second raises an exception.
            if(cBinding != null)
                toControl.DataBindings.Remove(cBinding);

            Binding olBinding = new Binding(tcPropiedadControl, toewMante, tcPropiedadNegocio, true);
            toControl.DataBindings.Add(olBinding);
            if (_oForm != null)
                BindingContext.UpdateBinding(_oForm.BindingContext, olBinding);
        }
        /// <summary>
        /// Fuerza a recibir los valores de negocio INICIALES en los controles visuales
        /// </summary>
        /// <param name="toControl"></param>
        protected void actualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
            {
                // Only the first binding in the collection is refreshed. Controls with several
                // bound properties keep their other properties as they were.
                toControl.DataBindings[0].ReadValue();
            }
        }
        /// <summary>
        /// Ajusta la alineación de las cabeceras de las columnas del Mantegrid del tabPage 
        /// en función del tipo de dato de cada columna (numéricos a la derecha, lógicos y 
        /// fechas centrados, el resto a la izquierda).
        /// </summary>
        protected void mantegridAjustesColumnas( Mantegrid toMantegrid )
        {
            foreach ( DataGridViewColumn oColumn in toMantegrid._Grid.Columns )
            {
                // Only Decimal and Int32 are treated as numeric. Other numeric types, and nullable
                // numerics, fall through to left alignment.
                if ( oColumn.ValueType == typeof( System.Decimal ) || oColumn.ValueType == typeof( System.Int32 ) )
                {
                    oColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if ( oColumn.ValueType == typeof( System.Boolean ) )
                {
                    oColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else if ( oColumn.ValueType == typeof( System.DateTime ) || oColumn.ValueType == typeof( System.Nullable<System.DateTime> ) )
                {
                    oColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Date columns are the only ones whose cell contents are also centred. For
                    // every other type, only the header alignment changes.
                    oColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else
                {
                    oColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }
        #endregion



        virtual public void _BloquearControles(Boolean llReadOnlyPaginas)
        {

        }

        virtual public void _Binding()
        {
        }

        /// <summary>
        /// The base page exposes no named data, so it always returns null.
        /// </summary>
        virtual public object _ObtenerDato(string nombreDato)
        {
            return null;
        }
        #region Metodos administración del designer
        /// <summary>Clean up any resources being used.
        ///     </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. The form, tooltip and business object
            // held by the page are not released by this method.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PaginaManteBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PestanyaManteBase";
            this.ResumeLayout( false );
        }
        #endregion

        private System.ComponentModel.IContainer components;
    }
}
