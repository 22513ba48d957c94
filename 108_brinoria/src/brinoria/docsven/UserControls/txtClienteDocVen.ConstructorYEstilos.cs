/*
 * Holds the appearance settings and the construction and creation steps of a WinForms user control
 * that shows a sales document's client and its offers. Private fields keep visibility flags,
 * spacing, offer colours and texts, and fonts taken from a global variable store. The designer
 * properties push font and colour changes onto direct child labels, text boxes and code-label
 * controls, and the size-related ones then call ReordenarControls(0) to lay the control out again.
 * The constructor sets up the client lookups, tooltip and fonts, and at run time it hooks
 * maintenance and code-change events and caps the CIF length. OnCreateControl finishes setup when
 * the window handle is created: it sets a flag, passes the document, refreshes the client type,
 * lays out again and subscribes focus events.
 */
#region

using brinoria.cliente;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.botones;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion

namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Controles estándar para cliente y descuentos
    /// Incluye los objetos de: entidad, CIF, dirección, CP , población y provincia del cliente.
    /// </summary>
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
	#region Declaraciones

        private string _cClienteAnterior = string.Empty;
        private bool _lAplicarEstilos = true;
        private bool _lVisible_CIF = true;
        private bool _lVisible_Direccion = true;
        private bool _lVisible_CPostal = true;
        private bool _lVisible_Poblacion = true;
        private bool _lVisible_Provincia = true;
        private bool _lVisible_Telefono = true;
        private int _nSeparacion = 7;
        private Color _oColorFondoOferta = Color.Red;
        private string _cTextoOferta = "";
        private string _cToolTipOferta = "";
        /// <summary>
        /// The tooltip is created here but only attached to lblOfertas in the constructor, with
        /// empty text.
        /// </summary>
        private ToolTip _ttOferta = new ToolTip();
        private Color _oColorFuenteOferta = Color.White;



        /// <summary>
        /// Variables para las propiedades relativas a la apariencia
        /// </summary>
        private int _nAltoTitulo = 16;
        /// <summary>
        /// All three fonts start from the same global value, cast to Font, so they match until one
        /// of the setters below replaces one of them.
        /// </summary>
        private Font _oFuenteEtiquetas = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        private Font _oFuenteTitulo = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        private Font _oFuenteTextos = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        private Color _oColorFuenteEtiquetas = SystemColors.WindowText;
        private Color _oColorFuenteTitulo = Color.White;
        private Color _oColorFondoTitulo = Color.Gray;

        /// <summary>
        /// Altura de los controles titulo (label y tiutlo integrado 'Clientes') 
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(16)]
        [Description("Alto del título.")]
        [Localizable(false)]
        [DisplayName("Alto título")]
        public int _AltoTitulo
        {
            get { return _nAltoTitulo; }
            set
            {
                // Zero or negative heights are ignored: the setter returns, the previous height
                // stays and no relayout happens. Reassigning value has no effect outside the
                // setter.
                if (value <= 0)
                {
                    value = _nAltoTitulo;
                    return;
                }

                _nAltoTitulo = value;
                // Both title labels keep their width and take the new height. For example, 20
                // makes both 20 pixels tall before the relayout.
                lblCliente.Size = new Size(lblCliente.Width, _nAltoTitulo);
                lblOfertas.Size = new Size(lblOfertas.Width, _nAltoTitulo);

                //Reordena los controles en función de la altura del título
                ReordenarControls(0);
            }
        }

        /// <summary>
        /// Fuente de las etiquetas
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Font), "Segoe UI, 9.5pt")]
        [Description("Fuente para etiquetas.")]
        [Localizable(false)]
        [DisplayName("Fuente etiquetas")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font _FuenteEtiquetas
        {
            get { return _oFuenteEtiquetas; }

            set
            {
                _oFuenteEtiquetas = value;
                // The control's own Font is set too, so children that have no font of their own
                // inherit it through the WinForms ambient font.
                Font = value;

                // Only direct children are visited, and the exact type check skips subclasses of
                // ewlabel.
                foreach (Control oControl in Controls)
                {
                    if (oControl.GetType() == typeof(ewlabel))
                        oControl.Font = _oFuenteEtiquetas;
                }

                //Reordena los controles en función del tamaño de la fuente
                ReordenarControls(0);
            }
        }

        /// <summary>
        /// Fuente del título
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Font), "Segoe UI, 9.5pt")]
        [Description("Fuente para el título.")]
        [Localizable(false)]
        [DisplayName("Fuente título")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font _FuenteTitulo
        {
            get { return _oFuenteTitulo; }

            set
            {
                _oFuenteTitulo = value;
                // Both title labels share the font and take its line height, which replaces any
                // value set through _AltoTitulo.
                lblCliente.Font = lblOfertas.Font = _oFuenteTitulo;
                lblCliente.Height = lblOfertas.Height = _oFuenteTitulo.Height;
                // The bold copy is made after the shared assignment, so only the offer label ends
                // up bold.
                lblOfertas.Font = new Font(lblOfertas.Font, FontStyle.Bold);

                //Reordena los controles en función del tamaño de la fuente
                ReordenarControls(0);
            }
        }

        /// <summary>
        /// Fuente de los textos
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Font), "Segoe UI, 9.5pt")]
        [Description("Fuente para textos.")]
        [Localizable(false)]
        [DisplayName("Fuente textos")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font _FuenteTextos
        {
            get { return _oFuenteTextos; }

            set
            {
                _oFuenteTextos = value;
                foreach (Control oControl in Controls)
                {
                    // Plain text boxes take the font directly, while ewtxtcodlabel children
                    // receive it through their own _Font property.
                    if (oControl.GetType() == typeof(ewtextbox))
                        oControl.Font = _oFuenteTextos;

                    if (oControl.GetType() == typeof(ewtxtcodlabel))
                        ((ewtxtcodlabel)(object)oControl)._Font = _oFuenteTextos;
                }

                //Reordena los controles en función del tamaño de la fuente
                ReordenarControls(0);
            }
        }

        /// <summary>
        /// Color de la fuente de las etiquetas
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "WindowText")]
        [Description("Color de la fuente para etiquetas.")]
        [Localizable(false)]
        [DisplayName("Color fuente etiquetas")]
        public Color _ColorFuenteEtiquetas
        {
            get { return _oColorFuenteEtiquetas; }
            set
            {
                _oColorFuenteEtiquetas = value;
                // No relayout follows, because a colour change does not alter any size.
                foreach (Control oControl in Controls)
                {
                    if (oControl.GetType() == typeof(ewlabel))
                        oControl.ForeColor = _oColorFuenteEtiquetas;
                }
            }
        }

        /// <summary>
        /// Color de las fuentes del título
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "White")]
        [Description("Color de la fuente del título.")]
        [Localizable(false)]
        [DisplayName("Color fuente título")]
        public Color _ColorFuenteTitulo
        {
            get { return _oColorFuenteTitulo; }
            // Only lblCliente gets the colour; lblOfertas is left unchanged here.
            set { _oColorFuenteTitulo = lblCliente.ForeColor = value; }
        }

        /// <summary>
        /// Color del fondo del título
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("Color del fondo del título.")]
        [Localizable(false)]
        [DisplayName("Color fondo título")]
        public Color _ColorFondoTitulo
        {
            get { return _oColorFondoTitulo; }
            set { _oColorFondoTitulo = lblCliente.BackColor = value; }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public txtClienteDocVen()
        {
            InitializeComponent();
            // The offer label is registered with the tooltip using empty text.
            _ttOferta.SetToolTip(lblOfertas, "");
            // When the client lookup reports _Torbetro, both its key and its browser key switch to
            // CLIENTEERP, and the browser lists that column with NOMBRE.
            if (txtCliente1._Torbetro)
            {
                txtCliente1._Clave = txtCliente1._Browser_Clave = "CLIENTEERP";
                txtCliente1._Browser_Campos = "CLIENTEERP,NOMBRE";
            }
            _ColorTitolOferta(false);


            // Fonts are applied to the children only when the global design-mode flag reads false.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
                SetFontControls();

            btObservaciones.Image = global::brinoria.images.Properties.Resources.observa_datos_16x16;

            // The addresses button is given the same client object this control holds in
            // _oCliente.
            btDirecciones1._oEntidad = _oCliente;

            if (!DesignMode)
            {
                // Both client lookups measure their width with the character 'X'.
                txtCliente1._CaracterAncho = txtFuturoCliente1._CaracterAncho = 'X';
                // Both maintenance buttons send their after-click event to one shared handler.
                txtCliente1._btMante._Click_After += _btMante__Click_After;
                txtFuturoCliente1._btMante._Click_After += _btMante__Click_After;
                // The extended before-change event of the client code is handled so that the
                // control can react before a new client code takes effect.
                txtCliente1._Codigo_Cambiado_Before_Extended += txtCliente1_Codigo_Cambiado_Before_Extended;
                // The CIF box length is capped only at run time.
                AnchoNif();
            }
        }

        /// <summary>
        /// Inicializamos el ancho máximo del NIF
        /// </summary>
        private void AnchoNif()
        {
            // The width stays null if the lookup throws. In that case MaxLength keeps whatever
            // value it had before.
            object oAnchoN = null;

            try
            {
                // Any exception from the field-length lookup is swallowed, so a missing dictionary
                // entry does not stop construction.
                oAnchoN = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif);
            }
            catch (Exception) { }

            // Convert.ToInt32 accepts numeric or numeric-string values. For example, a stored 20
            // limits the CIF box to 20 characters.
            if (oAnchoN != null)
                ewtextboxCIF.MaxLength = Convert.ToInt32(oAnchoN);
        }

        /// <summary>
        /// OnCreateControl
        /// </summary>
        protected override void OnCreateControl()
        {
            // The flag is set before any of the following steps run.
            _lOnCreateControl = true;

            // Only budget-type documents hand the document to the client lookup.
            if (EsDocumentoPresupuesto)
                txtCliente1._Documento = _oDocumento;

            // The client type is refreshed before the relayout, so the layout reflects the current
            // client state.
            RefreshTipoCliente();

            //Lo primero que tenemos que hacer es una llamada a ReordenarControls para que cambien los valores virtuales
            //de los controles (por los cambios en alturas de varios controles...)
            ReordenarControls(0);

            // Focus events are subscribed only after the layout has been rebuilt.
            SubscribirEventosFoco();

            // The base implementation runs last, after this control's own setup is done.
            base.OnCreateControl();
        }
    }
}
