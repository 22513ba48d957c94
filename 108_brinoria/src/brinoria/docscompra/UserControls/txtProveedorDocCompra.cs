/*
 * Shows and edits the _Proveedor block of a document. It has a code field, name, address, postal
 * code, town, province, phone, CIF and email boxes with their labels, an addresses button, an
 * observations button and an offer banner. Setting _Documento binds the code field's _Codigo to
 * the document header's _Proveedor and hands the document to the code field and the addresses
 * button. For documents of type eTipoDocumento.FacturaCompra it also listens for code changes, and
 * while the document has no number it resets flagSelCif and calls _Refresh with an empty string.
 * The style, read-only and touch properties are pushed down into the child controls. Each
 * visibility, spacing, title-height or font setter stores its value and then calls
 * ReordenarControls(0).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.docscompra.UserControls {
    public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento {

        /// <summary>
        /// Set to false by the code-changed handler just before it calls _Refresh with an empty
        /// string.
        /// </summary>
        bool flagSelCif;
        /// <summary>
        /// Same font string as the default declared on _FuenteEtiquetas.
        /// </summary>
        const string lcFont = "Segoe UI, 9.5pt";
        bool _creandoRegistro;

        System.ComponentModel.IContainer components;
        brinoria.objetos.ewlabel ewlabelCodigo;
        brinoria.objetos.ewlabel ewlabelNombre;
        brinoria.objetos.ewtextbox ewtextboxDireccion;
        brinoria.objetos.ewlabel ewlabelDireccion;
        brinoria.objetos.ewtextbox ewtextboxCPostal;
        brinoria.objetos.ewlabel ewlabelCPostal;
        brinoria.objetos.ewtextbox ewtextboxPoblacion;
        brinoria.objetos.ewlabel ewlabelPoblacion;
        brinoria.objetos.ewtextbox ewtextboxProvincia;
        brinoria.objetos.ewlabel ewlabelProvincia;
        brinoria.objetos.ewtextbox ewtextboxTelefono;
        brinoria.objetos.ewlabel ewlabelTelefono;
        brinoria.objetos.ewtextbox ewtextboxCIF;
        brinoria.objetos.ewlabel ewlabelCIF;
        brinoria.botones.btDireccionesProveedor btDirecciones1;
        /// <summary>
        /// Code entry field. _Documento binds its _Codigo to the header's _Proveedor, and its
        /// _Codigo_Cambiado event drives txtProveedorDocCompra_Codigo_Cambiado.
        /// </summary>
        txtProveed txtProveed1;
        Label lblProveedor;
        brinoria.objetos.ewtextbox ewtextboxNombre;
        brinoria.objetos.ewbutton btObserva;
        brinoria.objetos.ewlabel ewlabelEmail;
        txtEmail txtEmail1;
        /// <summary>
        /// Offer banner whose colors, text, tooltip and visibility are set by _ColorFondoOferta,
        /// _ColorFuenteOferta, _TextoOferta, _ToolTipOferta and _Oferta.
        /// </summary>
        Label lblOfertas;

        #region " PROPIEDADES - VISIBLES"

            /// <summary>Indica si el control debe aplicar los estilos definidos (true) o usar los predefinidos por el sistema operativo (false).</summary>
            [Category( "Varios_Apariencia" )]
            [Description( "Aplicar estilos visuales al control." )]
            [DefaultValue( true )]
            [DisplayName( "Aplicar estilos" )]
            public bool _AplicarEstilos {

                get { 
                    return _lAplicarEstilos; 
                }

                set { 
                    // Pushes the flag into every label, text box and button, plus the code field
                    // and the email field, so the whole block switches styling together. A child
                    // control added to the layout must be added here too, or it keeps its own
                    // setting.
                    _lAplicarEstilos = value;
                    txtProveed1._AplicarEstilos = _lAplicarEstilos;
                    ewlabelCodigo._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelNombre._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelDireccion._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelCPostal._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelProvincia._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelCIF._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelPoblacion._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewlabelTelefono._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    btDirecciones1._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    btObserva._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxCIF._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxNombre._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxDireccion._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxCPostal._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxPoblacion._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxProvincia._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    ewtextboxTelefono._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                    txtEmail1._AplicarEstilos = _lAplicarEstilos;
                }

            }

            bool _bReadOnly;
            public bool _ReadOnly {

                get { 
                    return _bReadOnly; 
                }
                    
                set { 
                    _bReadOnly = value;
                    txtProveed1._ReadOnly = _bReadOnly;
                    // CIF and phone become read-only whenever a code is present, even if the
                    // control itself is editable. For example, with _Codigo "P001" and value false
                    // both boxes are read-only, while with a blank code they follow value. The
                    // code is checked only at the moment this setter runs.
                    ewtextboxCIF.ReadOnly = (!string.IsNullOrWhiteSpace(txtProveed1._Codigo) | _bReadOnly);
                    ewtextboxTelefono.ReadOnly = (!string.IsNullOrWhiteSpace(txtProveed1._Codigo) | _bReadOnly);
                }

            }

            bool _lTactil;
            public bool _Tactil {

                get {
                    return _lTactil;
                }

                set {
                    // Touch mode reaches only the code field, the CIF, phone and email fields and
                    // both buttons. The other text boxes and all labels keep their own setting.
                    _lTactil = value;
                    txtProveed1._Tactil = value;
                    ewtextboxCIF._Tactil = value;
                    ewtextboxTelefono._Tactil = value;
                    btDirecciones1._Tactil = value;
                    btObserva._Tactil = value;
                    txtEmail1._Tactil = value;
                }

            }

            public bool _Visible_CIF {

                get { 
                    return _lVisible_CIF; 
                }

                set { 
                    // Each visibility setter stores its flag and immediately calls
                    // ReordenarControls(0), so toggling several flags in a row runs it once per
                    // flag.
                    _lVisible_CIF = value;  
                    ReordenarControls(0); 
                }

            }

            public bool _Visible_Direccion {

                get {
                    return _lVisible_Direccion;
                }

                set {
                    _lVisible_Direccion = value;
                    ReordenarControls(0);
                }

            }

            public bool _Visible_CPostal {

                get { 
                    return _lVisible_CPostal; 
                }

                set { 
                    _lVisible_CPostal = value;  
                    ReordenarControls(0); 
                }

            }

            public bool _Visible_Poblacion {

                get { 
                    return _lVisible_Poblacion; 
                }

                set {
                    _lVisible_Poblacion = value;
                    ReordenarControls(0);
                }

            }

            public bool _Visible_Provincia {

                get {
                    return _lVisible_Provincia;
                }

                set {
                    _lVisible_Provincia = value;
                    ReordenarControls(0);
                }

            }

            public bool _Visible_Telefono {

                get {
                    return _lVisible_Telefono;
                }

                set {
                    _lVisible_Telefono = value;
                    ReordenarControls(0);
                }

            }

            bool _lVisible_Email;
            public bool _Visible_Email {
                get { return _lVisible_Email; }
                set { _lVisible_Email = value; ReordenarControls(0); }
            }

            /// <summary>Indica la distancia vertical que existe entre los controles.</summary>
            [Bindable( false )]
            [Category( "Varios_Apariencia" )]
            [DefaultValue( typeof( int ), "7" )]
            [Description( "Separación vertical entre los controles de texto." )]
            [Localizable( false )]
            [DisplayName( "Separación vertical" )]
            public int _Separacion {

                get { 
                    return _nSeparacion; 
                }

                set {
                    // The new spacing takes effect through the ReordenarControls(0) call made
                    // right after it is stored.
                    _nSeparacion = value; 
                    ReordenarControls(0);
                }

            }

            /// <summary>
            /// Held as dynamic, so members such as _Cabecera, _TipoDocumento and _Numero are
            /// resolved at run time.
            /// </summary>
            dynamic _oDocumento;
            public dynamic _Documento {

                get { 
                    return _oDocumento; 
                }

                set {
                    _oDocumento = value;
                    // The old binding and the handler are removed before anything new is attached.
                    // Reassigning a document therefore never stacks bindings or duplicate
                    // subscriptions to _Codigo_Cambiado.
                    txtProveed1.DataBindings.Clear();
                    txtProveed1._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtProveedorDocCompra_Codigo_Cambiado);

                    // A null document, or one of type obveVanFraAutoFactura, is still stored,
                    // but it gets no binding, no address button or code field link, and no event
                    // subscription.
                    if (_oDocumento == null || _oDocumento is obveVanFraAutoFactura)
                        return;

                    txtProveed1.DataBindings.Clear();
                    // _Cabecera and its _Proveedor are resolved at run time. A document lacking
                    // either member fails here at run time rather than at compile time.
                    txtProveed1.DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_Proveedor");
                    // The addresses button and the code field receive the same document instance
                    // that this control stores.
                    btDirecciones1._Documento = value;
                    txtProveed1._Documento = value;
                    SusbcripcionEventosFactura();
                }

            }

            /// <summary>
            /// Subscribes the code-changed handler only when _TipoDocumento is
            /// eTipoDocumento.FacturaCompra. Other document types get the binding but no handler.
            /// Any earlier subscription must already be removed, as the _Documento setter does
            /// before calling this.
            /// </summary>
            void SusbcripcionEventosFactura() {
                if (_oDocumento._TipoDocumento == eTipoDocumento.FacturaCompra)
                    txtProveed1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtProveedorDocCompra_Codigo_Cambiado);
            }

            /// <summary>Color de fondo del mensaje de compra con oferta.</summary>
            [Bindable( false )]
            [Category( "Varios_Apariencia" )]
            [DefaultValue( typeof( System.Drawing.Color ), "Red" )]
            [Description( "Color de fondo para la etiqueta 'Proveedor con oferta'." )]
            [Localizable( false )]
            [DisplayName( "Color fondo oferta" )]
            public Color _ColorFondoOferta {

                get {
                    return _oColorFondoOferta;
                }

                set {
                    // The chained assignment gives the backing field and the banner's BackColor
                    // the same color.
                    _oColorFondoOferta = lblOfertas.BackColor = value;
                }

            }

            bool _bOferta;
            public bool _Oferta {

                get {
                    return _bOferta;
                }

                set {
                    _bOferta = value;

                    // Any custom banner text keeps the banner visible regardless of the flag. Only
                    // a blank text, or the default text compared after trimming, lets the flag
                    // decide. For example, " PROVEEDOR CON OFERTAS " trims to the default, so
                    // visibility equals value. "Descuento 5%" shows the banner even when value is
                    // false.
                    if (!string.IsNullOrWhiteSpace(_TextoOferta) && _TextoOferta.Trim() != "PROVEEDOR CON OFERTAS")
                        lblOfertas.Visible = true;
                    else
                        lblOfertas.Visible = _bOferta;

                }

            }

            public string _TextoOferta {

                get {
                    return _cTextoOferta;
                }

                set {

                    // A blank value reassigns the default text through this same property, which
                    // stores it, calls _ColorTitolOferta(false) and updates the label. The
                    // recursion stops because the default is not blank. Execution then continues
                    // below, so for blank input those two steps run twice.
                    if (string.IsNullOrWhiteSpace(value))
                        _TextoOferta = " PROVEEDOR CON OFERTAS ";

                    else
                        _cTextoOferta = value;

                    _ColorTitolOferta(false);
                    lblOfertas.Text = _cTextoOferta;

                }

            }

            public string _ToolTipOferta {

                get {
                    return _cToolTipOferta;
                }

                set {
                    _cToolTipOferta = value;
                    _ttOferta.SetToolTip(lblOfertas, value);

                    // The tooltip is enabled only for non-blank text, so setting a blank value
                    // both clears the text and switches the tooltip off.
                    if (!string.IsNullOrWhiteSpace(value))
                        _ttOferta.Active = true;

                    else
                        _ttOferta.Active = false;

                }

            }

            /// <summary>Color de fuente del mensaje de compra con oferta.</summary>
            [Bindable( false )]
            [Category( "Varios_Apariencia" )]
            [DefaultValue( typeof( System.Drawing.Color ), "White" )]
            [Description( "Color de la fuente para la etiqueta 'Proveedor con oferta'." )]
            [Localizable( false )]
            [DisplayName( "Color fuente oferta" )]
            public Color _ColorFuenteOferta {

                get {
                    return _oColorFuenteOferta;
                }

                set {
                    _oColorFuenteOferta = lblOfertas.ForeColor = value;
                }

            }

            private void txtProveedorDocCompra_Codigo_Cambiado() {
                // Runs on each _Codigo_Cambiado once SusbcripcionEventosFactura has subscribed it.
                // It acts only while the document's _Numero is blank; a document that already has
                // a number keeps its shown data when the code changes.
                if (string.IsNullOrWhiteSpace(_Documento._Numero)) {
                    flagSelCif = false;
                    _Refresh("");
                }
            }

            dynamic _oTxtNumero;
            public dynamic _txtNumero {

                get { 
                    return _oTxtNumero; 
                }

                set { 
                    _oTxtNumero = value;
                    // A null value is stored here but not passed on, so the code field keeps
                    // whatever _txtNumero it had before.
                    if (_oTxtNumero == null)
                        return;
                    txtProveed1._txtNumero = value;
                }

            }

            #region " FUNCIONES AMBIENTE GRÁFICO"

                /// <summary>Color del fondo del control.</summary>
                [Bindable( false )]
                [Category( "Varios_Apariencia" )]
                [DefaultValue( typeof( System.Drawing.Color ), "Control" )]
                [Description( "Color del fondo del control." )]
                [Localizable( false )]
                [DisplayName( "Color Fondo" )]
                public Color _BackColor {

                    // Passes straight through to the inherited BackColor; only the designer
                    // attributes differ from the base property.
                    get {
                        return base.BackColor;
                    }

                    set {
                        base.BackColor = value;
                    }

                }

                /// <summary>Indica el alto de la barra de título de la sección.</summary>
                [Bindable( false )]
                [Category( "Varios_Apariencia" )]
                [Description( "Alto del título." )]
                [DefaultValue( 16 )]
                [Localizable( false )]
                [DisplayName( "Alto título" )]
                public int _AltoTitulo {

                    get {
                        return _nAltoTitulo;
                    }

                    set {
                        // Zero or negative heights are ignored. The setter returns before storing
                        // anything, so the current height, both title labels and the layout stay
                        // as they were.
                        if (value <= 0) {
                            value = _nAltoTitulo;
                            return;
                        }

                        // Both title labels keep their widths and take the new height before
                        // ReordenarControls(0) runs.
                        _nAltoTitulo = value;
                        lblProveedor.Size = new Size(lblProveedor.Width, _nAltoTitulo);
                        lblOfertas.Size = new Size(lblOfertas.Width, _nAltoTitulo);
                        ReordenarControls(0);
                    }

                }

                /// <summary>Indica la fuente de las etiquetas.</summary>
                [Bindable( false )]
                [Category( "Varios_Apariencia" )]
                [Description( "Fuente para etiquetas." )]
                [DefaultValue( typeof( System.Drawing.Font ), "Segoe UI, 9.5pt" )]
                [Localizable( false )]
                [DisplayName( "Fuente etiquetas" )]
                public Font _FuenteEtiquetas {

                    get {
                        return _oFuenteEtiquetas;
                    }

                    set {
                        _oFuenteEtiquetas = value;
                        base.Font = value;

                        // Only direct children whose exact type is ewlabel receive the font. A
                        // subclass of ewlabel, a label nested inside another child, and the plain
                        // Label controls lblProveedor and lblOfertas are all skipped by this loop.
                        foreach (Control oControl in this.Controls)
                            if (oControl.GetType() == typeof(brinoria.objetos.ewlabel))
                                oControl.Font = _oFuenteEtiquetas;

                        // Runs after the font change, so ReordenarControls(0) sees the labels with
                        // their new font.
                        ReordenarControls(0);
                    }

                }

        #endregion

        #endregion
        }
    }
