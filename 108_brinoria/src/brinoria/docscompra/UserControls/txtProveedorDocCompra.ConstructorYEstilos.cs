/*
 * Lays out and styles a user control that shows a purchase document's supplier: a code lookup, tax
 * ID, name, address, postal code, town, province, phone and email fields under a title label. The
 * constructor loads fonts from the global font variable, hooks the lookup's events and points the
 * addresses button at the shared _oProveedor instance. The designer-visible properties restyle
 * child controls and, for fonts, call ReordenarControls. ReordenarControls stacks the visible rows
 * top to bottom and either grows the control's Height to fit them or shrinks the row spacing when
 * a global flag is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.botones;
using brinoria.objetos;
using System.Resources;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// Control para albergar la información del proveedor perteneciente a unpedido de compra.
    /// Muestra todas las direciones alternativas del proveedor perteneciente a unpedido de compra.
    /// </summary>
    public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento
    {
        #region DEFAULT PROPERTIES

        /// <summary>
        /// Setting this gives the supplier title and the offers label the same font and a height
        /// equal to the font's line height. The offers label then gets a bold copy, and the rows
        /// are laid out again because they start below the title's height.
        /// </summary>
        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Font), "Segoe UI, 9.5pt"), Description("Fuente para el título."), Localizable(false), DisplayName("Fuente título")]
        public Font _FuenteTitulo
        {
            get
            {
                return _oFuenteTitulo;
            }

            set
            {
                _oFuenteTitulo = value;
                lblProveedor.Font = lblOfertas.Font = _oFuenteTitulo;
                lblProveedor.Height = lblOfertas.Height = _oFuenteTitulo.Height;
                lblOfertas.Font = new Font(lblOfertas.Font, FontStyle.Bold);
                ReordenarControls();
            }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Font), "Segoe UI, 9.5pt"), Description("Fuente para textos."), Localizable(false), DisplayName("Fuente textos")]
        public Font _FuenteTextos
        {
            get
            {
                return _oFuenteTextos;
            }

            // The type checks are exact, so only ewtextbox and ewtxtcodlabel children get the
            // font, and subclasses of them are skipped. ewtxtcodlabel is set through its own _Font
            // property rather than Control.Font.
            set
            {
                _oFuenteTextos = value;
                foreach (Control lcontrol in Controls)
                {
                    if (lcontrol.GetType() == typeof(ewtextbox))
                    {
                        lcontrol.Font = _oFuenteTextos;
                    }

                    if (lcontrol.GetType() == typeof(ewtxtcodlabel))
                    {
                        ((ewtxtcodlabel)lcontrol)._Font = _oFuenteTextos;
                    }
                }
                ReordenarControls();
            }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "WindowText"), Description("Color de la fuente para etiquetas."), Localizable(false), DisplayName("Color fuente etiquetas")]
        public Color _ColorFuenteEtiquetas
        {
            get
            {
                return _oColorFuenteEtiquetas;
            }

            // Only direct children whose exact type is ewlabel are recoloured. The title and
            // offers labels are not changed here.
            set
            {
                _oColorFuenteEtiquetas = value;
                foreach (Control lcontrol in Controls)
                {
                    if (lcontrol.GetType() == typeof(ewlabel))
                    {
                        lcontrol.ForeColor = _oColorFuenteEtiquetas;
                    }
                }
            }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "White"), Description("Color de la fuente del título."), Localizable(false), DisplayName("Color fuente título")]
        public Color _ColorFuenteTitulo
        {
            get
            {
                return _oColorFuenteTitulo;
            }

            // The value is stored in the field and applied to lblProveedor in a single chained
            // assignment, so the two always match after a set.
            set
            {
                _oColorFuenteTitulo = lblProveedor.ForeColor = value;
            }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Gray"), Description("Color del fondo del título."), Localizable(false), DisplayName("Color fondo título")]
        public Color _ColorFondoTitulo
        {
            get
            {
                return _oColorFondoTitulo;
            }

            set
            {
                _oColorFondoTitulo = lblProveedor.BackColor = value;
            }
        }

        #endregion

        private Proveedor _oProveedor = new Proveedor();
        private bool _lAplicarEstilos = true;
        private bool _lVisible_CIF = true;
        private bool _lVisible_Direccion = true;
        private bool _lVisible_CPostal = true;
        private bool _lVisible_Poblacion = true;
        private bool _lVisible_Provincia = true;
        private bool _lVisible_Telefono = true;
        /// <summary>
        /// Base vertical gap in pixels between rows in ReordenarControls. When the layout has to be
        /// compacted, it is also the upper limit the reduction is measured against.
        /// </summary>
        private int _nSeparacion = 7;
        private Color _oColorFondoOferta = Color.Red;
        private string _cTextoOferta = "";
        private string _cToolTipOferta = ""; // Por si tiene que cambiar el tooltip de ofertas
        private ToolTip _ttOferta = new ToolTip();
        private Color _oColorFuenteOferta = Color.White;
        private int _nAltoTitulo = 16;
        /// <summary>
        /// These three fonts start from the global font variable, not from the DefaultValue shown
        /// in the designer attributes.
        /// </summary>
        private Font _oFuenteEtiquetas = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        private Font _oFuenteTitulo = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        private Font _oFuenteTextos = (Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        private Color _oColorFuenteEtiquetas = SystemColors.WindowText;
        private Color _oColorFuenteTitulo = Color.White;
        private Color _oColorFondoTitulo = Color.Gray;

        /// <summary>
        /// Event hooks and global lookups are made only outside design mode. The ref parameter on
        /// the BeforeExtended handler means it runs inside the button's own click sequence.
        /// </summary>
        public txtProveedorDocCompra()
        {
            InitializeComponent();
            _ttOferta.SetToolTip(lblOfertas, "");

            if (!DesignMode)
            {
                SetFontControls();
                txtProveed1._Codigo_Cambiado_Before += TxtProveed1__Codigo_Cambiado_Before;
                txtProveed1._btMante._Click_BeforeExtended += _btMante__Click_BeforeExtended;
                txtProveed1._btMante._Click_After += TxtProveed1Mante__Click_After;
            }

            _ColorTitolOferta(false);
            btObserva.Image = brinoria.images.Properties.Resources.observa_datos_16x16 as Image;

            // The addresses button is given the same Proveedor instance this control holds, so
            // both work on one object.
            btDirecciones1._oEntidad = _oProveedor;

            if (!DesignMode)
            {
                txtProveed1._CaracterAncho = 'X'; //nuevo campo 'ancho' del control, se recomienda informarlo siempre para que sea más intuitivo
                // The tax ID box's MaxLength comes from the global field-length dictionary and is
                // converted to int, so the box accepts no more characters than the stored field
                // length.
                ewtextboxCIF.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif));
            }
        }

        /// <summary>
        /// Only acts when the maintenance button is set to create a new code and already has a
        /// non-blank code. _creandoRegistro then becomes the negation of _ExisteRegistro for that
        /// code, so it is true only when no Proveedor record with that code is found.
        /// </summary>
        private void _btMante__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            if (txtProveed1._btMante._CrearNuevoCodigo && !string.IsNullOrWhiteSpace(txtProveed1._btMante._Codigo))
            {
                _creandoRegistro = !ewbase.ewMante._ExisteRegistro<Proveedor>(txtProveed1._btMante._Codigo);
            }
        }

        /// <summary>
        /// Layout runs here because ReordenarControls does nothing until Created is true, so any
        /// font or property set earlier only takes effect now.
        /// </summary>
        protected override void OnCreateControl()
        {
            ReordenarControls();
            base.OnCreateControl();
        }

        /// <summary>
        /// Elimina las suscripciones registradas para los eventos de los cntroles integrados.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if (txtProveed1 != null)
            {
                txtProveed1._Codigo_Cambiado_Before -= TxtProveed1__Codigo_Cambiado_Before;
                txtProveed1._btMante._Click_After -= TxtProveed1Mante__Click_After;
            }
        }

        /// <summary>
        /// Only the global font's family name is used. Sizes are fixed: 9 pt for text boxes, 9.5 pt
        /// for labels, email and buttons, 9.75 pt for the supplier lookup. If the name is blank,
        /// every control keeps its designer font.
        /// </summary>
        private void SetFontControls()
        {
            string cFuente = ((Font)EW_GLOBAL._GetVariable("wfnt_fuente")).Name.ToString();
            if (!string.IsNullOrWhiteSpace(cFuente))
            {
                ewtextboxCIF.Font = new Font(cFuente, 9f);
                ewtextboxTelefono.Font = new Font(cFuente, 9f);
                ewtextboxProvincia.Font = new Font(cFuente, 9f);
                ewtextboxPoblacion.Font = new Font(cFuente, 9f);
                ewtextboxCPostal.Font = new Font(cFuente, 9f);
                ewtextboxDireccion.Font = new Font(cFuente, 9f);
                ewtextboxNombre.Font = new Font(cFuente, 9f);

                txtEmail1._Font = new Font(cFuente, 9.5f);

                ewlabelCIF.Font = new Font(cFuente, 9.5f);
                ewlabelTelefono.Font = new Font(cFuente, 9.5f);
                ewlabelPoblacion.Font = new Font(cFuente, 9.5f);
                ewlabelCPostal.Font = new Font(cFuente, 9.5f);
                ewlabelDireccion.Font = new Font(cFuente, 9.5f);
                ewlabelNombre.Font = new Font(cFuente, 9.5f);
                ewlabelCodigo.Font = new Font(cFuente, 9.5f);
                ewlabelEmail.Font = new Font(cFuente, 9.5f);

                btDirecciones1.Font = new Font(cFuente, 9.5f);
                btObserva.Font = new Font(cFuente, 9.5f);

                txtProveed1._Font = new Font(cFuente, 9.75f);
            }
        }

        /// <summary>
        /// tnSeparacion of 0 means "use _nSeparacion". A positive value is passed only by the
        /// compaction branch below, which stops it from recursing more than once.
        /// </summary>
        private void ReordenarControls(int tnSeparacion = 0)
        {
            if (Created)
            {
                int y;
                int nSeparacion = tnSeparacion > 0 ? tnSeparacion : _nSeparacion;

                // The tax ID box is narrowed to 75 px on controls under 340 px wide, otherwise it
                // is 90 px. It is anchored 5 px from the right edge, with its label 5 px to its
                // left.
                int tam = (Width < 340) ? 75 : 90;
                if (ewtextboxCIF.Width != tam) ewtextboxCIF.Width = tam;

                // Labels sit 4 px lower than the box on the same row so their text lines up with
                // the box's text.
                ewlabelCodigo.Top = nSeparacion + lblProveedor.Height + 4;
                txtProveed1.Top = nSeparacion + lblProveedor.Height;
                txtProveed1._Esconder_Label = true;
                txtProveed1.Width = ewlabelCIF.Left - txtProveed1.Left;

                ewtextboxCIF.Visible = _lVisible_CIF;
                ewlabelCIF.Visible = _lVisible_CIF;
                ewtextboxCIF.Top = nSeparacion + lblProveedor.Height;
                ewlabelCIF.Top = nSeparacion + lblProveedor.Height + 4;

                ewtextboxCIF.Left = ClientSize.Width - ewtextboxCIF.Width - 5;
                ewlabelCIF.Left = ewtextboxCIF.Left - ewlabelCIF.Width - 5;

                // y is the running top of the next row. Each row adds its box height plus the gap
                // only when at least one control in that row is visible, so hidden rows take no
                // space.
                y = txtProveed1.Top + txtProveed1.Height + nSeparacion;
                ewlabelNombre.Top = y + 4;
                ewtextboxNombre.Top = y;
                btObserva.Top = y;

                y = ewtextboxNombre.Top + ewtextboxNombre.Height + nSeparacion;

                btDirecciones1.Visible = _lVisible_Direccion;
                ewlabelDireccion.Visible = _lVisible_Direccion;
                ewtextboxDireccion.Visible = _lVisible_Direccion;
                btDirecciones1.Top = y;
                ewlabelDireccion.Top = y + 4;
                ewtextboxDireccion.Top = y;
                if (_lVisible_Direccion) y = ewtextboxDireccion.Top + ewtextboxDireccion.Height + nSeparacion;

                ewlabelCPostal.Visible = _lVisible_CPostal;
                ewtextboxCPostal.Visible = _lVisible_CPostal;
                ewlabelCPostal.Top = y + 4;
                ewtextboxCPostal.Top = y;

                // With the postal code hidden, the town moves into the postal code's column.
                // Otherwise it starts 9 px after the postal code box. In both cases it then
                // stretches to 5 px from the right edge.
                if (!_lVisible_CPostal)
                {
                    ewlabelPoblacion.Left = ewlabelCPostal.Left;
                    ewtextboxPoblacion.Left = ewtextboxCPostal.Left;
                }
                else
                {
                    ewlabelPoblacion.Left = (ewtextboxCPostal.Left + ewtextboxCPostal.Width + 9);
                    ewtextboxPoblacion.Left = (ewlabelPoblacion.Left + ewlabelPoblacion.Width + 3);
                }
                ewtextboxPoblacion.Width = ClientSize.Width - ewtextboxPoblacion.Left - 5;
                ewlabelPoblacion.Visible = _lVisible_Poblacion;
                ewtextboxPoblacion.Visible = _lVisible_Poblacion;
                ewlabelPoblacion.Top = y + 4;
                ewtextboxPoblacion.Top = y;
                if (_lVisible_Poblacion || _lVisible_CPostal) y = y + ewtextboxPoblacion.Height + nSeparacion;

                ewlabelProvincia.Visible = _lVisible_Provincia;
                ewtextboxProvincia.Visible = _lVisible_Provincia;
                ewlabelProvincia.Top = y + 4;
                ewtextboxProvincia.Top = y;

                // With the province visible, the phone box starts at two thirds of the client
                // width, using integer division (360 px wide gives 240). The province box fills up
                // to 10 px before the phone label.
                if (!_lVisible_Provincia)
                {
                    ewlabelTelefono.Left = ewlabelProvincia.Left;
                    ewtextboxTelefono.Left = ewtextboxProvincia.Left;
                }
                else
                {
                    ewtextboxTelefono.Left = (ClientSize.Width / 3) * 2;
                    ewlabelTelefono.Left = ewtextboxTelefono.Left - ewlabelTelefono.Width - 2;
                    ewtextboxProvincia.Width = ewlabelTelefono.Left - ewtextboxProvincia.Left - 10;
                }
                ewtextboxTelefono.Width = ClientSize.Width - ewtextboxTelefono.Left - 5;
                ewlabelTelefono.Visible = _lVisible_Telefono;
                ewtextboxTelefono.Visible = _lVisible_Telefono;
                ewlabelTelefono.Top = y + 4;
                ewtextboxTelefono.Top = y;
                // With the phone hidden, the province box stretches to 5 px from the right edge
                // instead.
                if (!_lVisible_Telefono) ewtextboxProvincia.Width = ClientSize.Width - ewtextboxProvincia.Left - 5;
                if (_lVisible_Provincia || _lVisible_Telefono) y = y + ewtextboxProvincia.Height + nSeparacion;

                ewlabelEmail.Visible = _lVisible_Email;
                txtEmail1.Visible = _lVisible_Email;
                ewlabelEmail.Top = y + 4;
                txtEmail1.Top = y;
                txtEmail1.Width = Width - txtEmail1.Left;
                if (_lVisible_Email) y = y + txtEmail1.Height + nSeparacion;

                // En caso de 50 minimizado, recalcular espacio de separación y re ordenar de forma que quepan todos los controles
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !Convert.ToBoolean(EW_GLOBAL._EdicionPerfiles))
                {
                    // Example: _nSeparacion 7 and six occupied rows (two fixed plus address, town,
                    // province and email), with y 30 px past Height: 30 / 6 + 1 = 6, so the gap
                    // becomes 7 - 6 = 1. Clamping to _nSeparacion - 1 keeps the gap at least 1 and
                    // the argument positive, so the second pass does not recurse. If it still
                    // overflows, Height is left unchanged.
                    if (tnSeparacion == 0 && y > Height)
                    {
                        int nControlesOcupados = 2 + (_lVisible_Direccion ? 1 : 0) + ((_lVisible_Poblacion || _lVisible_CPostal) ? 1 : 0) + ((_lVisible_Provincia || _lVisible_Telefono) ? 1 : 0) + (_lVisible_Email ? 1 : 0);
                        int nExcedente = y - Height;
                        int nSeparacionNueva = (nExcedente / nControlesOcupados) + 1;
                        if (nSeparacionNueva >= _nSeparacion) nSeparacionNueva = _nSeparacion - 1; // Ninguna separación puede ser mayor a la inicial
                        ReordenarControls(_nSeparacion - nSeparacionNueva);
                        return;
                    }
                }
                else
                {
                    // Outside that case the control grows or shrinks to end exactly at the last
                    // visible row plus its trailing gap.
                    Height = y;
                }
            }
        }
    }
}
