/*
 * Shows and edits a company's registry data (registry code, volume, book, section, folio, sheet,
 * public registry type, others, mercantile registry, IRUS) and a folder path for book
 * legalization, all held as properties of the maintained object in _ewMante. _Binding is the entry
 * point for data: it drops old bindings, then binds each box to its property or blanks every box
 * when the object has no code. While the object is being edited or created, an empty book path is
 * filled with a LIBROS folder under the server root, and that folder is created if missing. The
 * IRUS box records its value in Tag on Enter; on Validated it checks digits, length and control
 * digits, and can put that value back.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.@global;
using System.IO;
using System.Text.RegularExpressions;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaGeneralDatosRegistrales : PaginaManteBase, ITabMante
    {
        private bool _lReadOnly;
        /// <summary>
        /// An explicit cast, so an _ewMante of another ewMante type throws InvalidCastException
        /// here; every member below that reads the company goes through this property.
        /// </summary>
        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }
        public string _Empresa
        {
            get { return _ewMante._Codigo; }
        }
        /// <summary>
        /// _ewMante is not assigned here, so it must be set before _Binding runs, because _Binding
        /// dereferences _oEmpresa straight away.
        /// </summary>
        public EmpresaPaginaGeneralDatosRegistrales()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();
                constructorVarios();
            }
        }
        /// <summary>
        /// Events are wired before _ewMante and _oForm are stored; nothing in eventosControles
        /// reads them, so this order is harmless.
        /// </summary>
        public EmpresaPaginaGeneralDatosRegistrales(ewbase.ewMante toEmpresa, formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }
        private void constructorVarios()
        {
        }
        /// <summary>
        /// Only Validated is subscribed here; Enter is wired in InitializeComponent. Enter must
        /// fire first so that Tag holds the value the validation compares against and restores.
        /// </summary>
        protected override void eventosControles()
        {
            ewtxtIrus.Validated +=new EventHandler(ewtxtIrus_Validated);
        }
        /// <summary>
        /// Builds the folder from the wc_iniservidor global, upper-casing the root, e.g. "c:\srv"
        /// gives "C:\SRV\LIBROS\". Nothing is created when the variable is null or empty.
        /// </summary>
        private void crearDirectorioLibros()
        {
            string lcIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            if (!string.IsNullOrEmpty(lcIniServidor))
            {
                string lcCarpetaServidorLibros = Path.Combine(lcIniServidor.ToUpper(), "LIBROS\\");
                if (!Directory.Exists(lcCarpetaServidorLibros))
                {
                    Directory.CreateDirectory(lcCarpetaServidorLibros);
                }
            }
        }
        /// <summary>
        /// All eleven inputs follow one flag; the folder selector takes it through its own
        /// _ReadOnly property instead of ReadOnly.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            ewtxtCodRegistro.ReadOnly = llReadOnlyPaginas;
            ewtxtNumeroTomo.ReadOnly = llReadOnlyPaginas;
            ewtxtNumLibro.ReadOnly = llReadOnlyPaginas;
            ewtxtNumSeccion.ReadOnly = llReadOnlyPaginas;
            ewtxtNumFolio.ReadOnly = llReadOnlyPaginas;
            ewtxtNumHoja.ReadOnly = llReadOnlyPaginas;
            ewtxtTipoRegPublico.ReadOnly = llReadOnlyPaginas;
            ewtxtOtros.ReadOnly = llReadOnlyPaginas;
            ewtxtRegMercantil.ReadOnly = llReadOnlyPaginas;
            ewtxtIrus.ReadOnly = llReadOnlyPaginas;
            txtRutaLegaLibros._ReadOnly = llReadOnlyPaginas;
        }
        /// <summary>
        /// Existing bindings are cleared first because _Binding can run more than once, and
        /// WinForms rejects a second binding to an already bound property.
        /// </summary>
        public override void _Binding()
        {
            ewtxtCodRegistro.DataBindings.Clear();
            ewtxtNumeroTomo.DataBindings.Clear();
            ewtxtNumLibro.DataBindings.Clear();
            ewtxtNumSeccion.DataBindings.Clear();
            ewtxtNumFolio.DataBindings.Clear();
            ewtxtNumHoja.DataBindings.Clear();
            ewtxtTipoRegPublico.DataBindings.Clear();
            ewtxtOtros.DataBindings.Clear();
            ewtxtRegMercantil.DataBindings.Clear();
            txtRutaLegaLibros.DataBindings.Clear();
            ewtxtIrus.DataBindings.Clear();
            // A blank or whitespace company code means there is no record to show, so the else
            // branch blanks every box instead of binding.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // The default book path is written only in the editing and new-record states, so
                // merely viewing a record never changes its _RutaLibros.
                if (_oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || _oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    Empresa lMante = _oEmpresa;
                    if (string.IsNullOrWhiteSpace(lMante._RutaLibros))
                    {
                        crearDirectorioLibros();
                        // Recomputes the same path the helper just built and stores it in the
                        // company, so the bound selector shows the LIBROS folder.
                        string lcIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                        string lcCarpetaServidorLibros = Path.Combine(lcIniServidor.ToUpper(), "LIBROS\\");
                        lMante._RutaLibros = lcCarpetaServidorLibros;
                        txtRutaLegaLibros.DataBindings.Clear();
                        txtRutaLegaLibros.DataBindings.Add("_Text", _oEmpresa, "_RutaLibros", true);
                        txtRutaLegaLibros.Refresh();
                    }
                }
                bindearControlPropiedadMante(ewtxtCodRegistro, _ewMante, "Text", "_CodigoAdministracion");
                bindearControlPropiedadMante(ewtxtNumeroTomo, _ewMante, "Text", "_NumeroTomoRegistro");
                bindearControlPropiedadMante(ewtxtNumLibro, _ewMante, "Text", "_NumeroLibroRegistro");
                bindearControlPropiedadMante(ewtxtNumSeccion, _ewMante, "Text", "_NumeroSeccionRegistro");
                bindearControlPropiedadMante(ewtxtNumFolio, _ewMante, "Text", "_NumeroFolioRegistro");
                bindearControlPropiedadMante(ewtxtNumHoja, _ewMante, "Text", "_NumeroHojaRegistro");
                bindearControlPropiedadMante(ewtxtTipoRegPublico, _ewMante, "Text", "_TipoRegistroPublico");
                bindearControlPropiedadMante(ewtxtOtros, _ewMante, "Text", "_OtrosRegistro");
                bindearControlPropiedadMante(ewtxtRegMercantil, _ewMante, "Text", "_RegistroMercantil");
                bindearControlPropiedadMante(txtRutaLegaLibros, _ewMante, "_Text", "_RutaLibros");
                bindearControlPropiedadMante(ewtxtIrus, _ewMante, "Text", "_IRUS");
            }
            else
            {
                ewtxtCodRegistro.Text = "";
                ewtxtNumeroTomo.Text = "";
                ewtxtNumLibro.Text = "";
                ewtxtNumSeccion.Text = "";
                ewtxtNumFolio.Text = "";
                ewtxtNumHoja.Text = "";
                ewtxtTipoRegPublico.Text = "";
                ewtxtOtros.Text = "";
                ewtxtRegMercantil.Text = "";
                txtRutaLegaLibros._Text = "";
                ewtxtIrus.Text = "";
            }
        }
        /// <summary>
        /// Every name, the sample case included, returns null; this page exposes no data through
        /// this method.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":// Válido para devolver cualquier tipo de campo.
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Three checks run in order, and each is skipped when the text is blank or still equals
        /// Tag, the value captured on Enter. When the user keeps a value, Tag is set to the text,
        /// so the later checks see it as unchanged and are skipped. For example, "12345" passes the
        /// digit check and fails the length check; choosing Yes sets Tag to "12345", so the
        /// control-digit check does not run.
        /// </summary>
        private void ewtxtIrus_Validated(object sender, EventArgs e)
        {
            //Bug 23881   		Si se informa el campo IRUS y no es numérico,
            //                  debe aparecer el mensaje "El campo "IRUS" sólo admite números y no letras",
            //                  después de pulsar en aceptar, debe restaurar el valor anterior que hubiera en este campo
            if (!string.IsNullOrWhiteSpace(ewtxtIrus.Text) && ewtxtIrus.Text != (string)ewtxtIrus.Tag && !Regex.IsMatch(ewtxtIrus.Text, "^\\d*$"))
            {
                // The regex "^\d*$" accepts only digit characters. On failure there is no choice:
                // the Enter value is restored and validation stops.
                brinoria.functions.FUNCTIONS._MessageBox("El campo 'IRUS' sólo admite números y no letras."
                                                      , "Validaciones de IRUS"
                                                      , MessageBoxButtons.OK
                                                      , MessageBoxIcon.Hand
                                                      , null);
                ewtxtIrus.Text = (string)ewtxtIrus.Tag;
                // The company property is reset as well as the box, so the object holds the
                // restored value even if the binding already wrote the rejected text.
                _oEmpresa._IRUS = (string)ewtxtIrus.Tag;
                return;
            }
            //Bug 23881     Si se informa una longitud no permitida, debe advertir con el mensaje 
            //                  "Se ha introducido un IRUS incorrecto.
            //                  Debe tener una longitud de 13 dígitos.
            //                  ¿Desea mantenerlo?", después de pulsar en aceptar, debe restaurar el valor anterior 
            //                  que hubiera en este campo o mantener el nuevo en el caso de que se pulse en mantenerlo.
            if (!string.IsNullOrWhiteSpace(ewtxtIrus.Text) && ewtxtIrus.Text != (string)ewtxtIrus.Tag && ewtxtIrus.TextLength != 13)
            {
                // The default button is No (Button2), so pressing Enter in the dialog discards the
                // new IRUS.
                if (brinoria.functions.FUNCTIONS._MessageBox("Se ha introducido un IRUS incorrecto." 
                                                                + Environment.NewLine 
                                                                + Environment.NewLine + "Debe tener una longitud de 13 dígitos."
                                                                + Environment.NewLine + Environment.NewLine + "¿Desea mantenerlo?"
                                                          , "Validaciones de IRUS"
                                                          , MessageBoxButtons.YesNo
                                                          , MessageBoxIcon.Hand
                                                          , MessageBoxDefaultButton.Button2
                                                          , null) == DialogResult.No)
                {
                    ewtxtIrus.Text = (string)ewtxtIrus.Tag;
                    _oEmpresa._IRUS = (string)ewtxtIrus.Tag;
                    return;
                }
                else // "Si" se ha pulsado en Mantener
                {
                    ewtxtIrus.Tag = ewtxtIrus.Text;
                }
            }
            //Bug 23881		Si se informa un código incorrecto para los dígitos de control, debe advertir con el mensaje 
            //                  "Los dígitos de control informados son incorrectos.
            //                  El IRUS correcto sería: 8421000001088
            //                  
            //                  ¿Desea mantenerlo?", después de pulsar en aceptar, debe restaurar el valor anterior que hubiera 
            //                  en este campo o mantener el nuevo en el caso de que se pulse en mantenerlo. 
            //                  Siempre que la longitud sea 13 aseguremos que se está generando correctamente el código de control
            string lcMensajeIrus;
            // Reached only with a changed, all-digit, 13-character text, because the earlier
            // branches either return or set Tag. When the control digits are wrong, the call
            // returns false and fills lcMensajeIrus with the corrected IRUS, which the message
            // shows.
            if (!string.IsNullOrWhiteSpace(ewtxtIrus.Text) && ewtxtIrus.Text != (string)ewtxtIrus.Tag && !_oEmpresa.calcularCodigoControlIRUS(ewtxtIrus.Text, out lcMensajeIrus))
            {
                if (brinoria.functions.FUNCTIONS._MessageBox("Los dígitos de control informados son incorrectos."
                                                                + Environment.NewLine + "El IRUS correcto sería: " + lcMensajeIrus 
                                                                + Environment.NewLine + Environment.NewLine + "¿Desea mantenerlo?"
                                                          , "Validaciones de IRUS"
                                                          , MessageBoxButtons.YesNo
                                                          , MessageBoxIcon.Hand
                                                          , MessageBoxDefaultButton.Button2
                                                          , null) == DialogResult.No)
                {
                    ewtxtIrus.Text = (string)ewtxtIrus.Tag;
                    _oEmpresa._IRUS = (string)ewtxtIrus.Tag;
                    return;
                }
                else // "Si" se ha pulsado en Mantener
                {
                    ewtxtIrus.Tag = ewtxtIrus.Text;
                }
            }
        }

        /// <summary>
        /// Captures the value as it is on entering the box. This is the baseline both for the
        /// "unchanged" tests and for every restore in ewtxtIrus_Validated.
        /// </summary>
        private void ewtxtIrus_Enter(object sender, EventArgs e)
        {
            ewtxtIrus.Tag = ewtxtIrus.Text;
        }
    }
}
