/*
 * Collects where and how a sales or purchase document is exported: to a file in a chosen format,
 * or by email with an optional template, an auto-send flag and a mark-as-printed flag. The caller
 * sets the public fields (document kind, format, destination, customer or supplier code, document
 * number and letter, extra address) before showing the dialog. On Load, Inicializar decides
 * between sales and purchase mode, fills the address list from the customer, prospect or supplier
 * records, and proposes a target path through _RutaFitxer. The combo and radio handlers keep the
 * visible panels, the contact name box and the proposed path in step with the user's choices.
 * Accept validates the address or the path, may store a new contact, checks that the target folder
 * exists and is writable, and leaves the results in the public fields for the caller to read.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.@global;
using System.Linq;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.formul.Forms
{
    public partial class frmExportarDocumentos : FormDialog
    {
        /// <summary>
        /// Export format. _RutaFitxer, the file dialog filter and _ValidaPath all read it, and the
        /// format combo handler overwrites it whenever the user picks another format.
        /// </summary>
        public ewTiposExportacion _TipoExportacion;
        /// <summary>
        /// Inicializar uses the numeric value of this field as the destination combo index, and the
        /// destination handler rewrites it. After the dialog closes, it holds the destination the
        /// user finally chose.
        /// </summary>
        public ewTiposDestinoExportacion _TipoDestinoExportacion;
        /// <summary>
        /// Document kind. It decides sales or purchase mode, the two-letter file name prefix, and
        /// the invoice-only address rules for Factuven.
        /// </summary>
        public ewTipoDocumentoExportacion _TipoDocumentoExportacion;
        /// <summary>
        /// Code of the customer, prospect or supplier. When it is blank, Inicializar skips filling
        /// the address list and proposing a path.
        /// </summary>
        public string _CodigoCliPro;
        public bool _Facturae;

        // Destino EMAIL
        public bool _EnvioAutomatico
        {
            // Seeds the auto-send checkbox in Inicializar. Accept writes the checkbox back into it
            // only for email destinations, and only after the address checks pass.
            get;
            set;
        }

        // Destino EMAIL
        public string _EmailAdicionalNoFichaCliPro
        {
            // An address outside the record's own fields. Inicializar lists it in the address
            // combo, and the selection handler treats it as known: picking it fills the contact
            // name from _NombreAsocEmailAdicionalNoFichaCliPro.
            get
            {
                return _cEmailAdicionalNoFichaCliPro;
            }
            set
            {
                _cEmailAdicionalNoFichaCliPro = value;
            }
        }

        // Destino EMAIL
        public string _NombreAsocEmailAdicionalNoFichaCliPro
        {
            // Name shown after the extra address in the form 'email | name'. It is copied into the
            // contact box when that address is picked.
            get
            {
                return _cNombreAsocEmailAdicionalNoFichaCliPro;
            }
            set
            {
                _cNombreAsocEmailAdicionalNoFichaCliPro = value;
            }
        }

        // Destino EMAIL
        public string _RutaExportacion
        {
            // Falls back lazily to the global export folder whenever the stored value is empty, so
            // a caller may leave it unset. The setter trims, so a value of only spaces is also
            // replaced by the default on the next read.
            get
            {
                if (string.IsNullOrEmpty(_cRutaExp))
                {
                    _cRutaExp = EW_GLOBAL._Ruta_Exportacion_Docs();
                }
                return _cRutaExp;
            }
            set
            {
                _cRutaExp = value.Trim();
            }
        }

        /*Comunicados DESTINO EMAIL*/
        public bool _MarcarDocumentoComoImpreso
        {
            // Defaults to true. Inicializar copies it into the checkbox, and the checkbox handler
            // writes every change back, so the caller can read the user's last choice here.
            get;
            set;
        } = true;

        private IFileDialog365 _FileDialog365
        {
            // Fetched from EW_GLOBAL on first use and cached in _oFileDialog365. It is only
            // reached when the sage50 variable routes file picking or path checks through it.
            get
            {
                if (_oFileDialog365 == null)
                {
                    _oFileDialog365 = EW_GLOBAL._FileDialog365;
                }
                return _oFileDialog365;
            }
        }

        /// <summary>
        /// Results of Accept. _DestinoEmail holds the validated address with any ' | name' suffix
        /// removed. _DestinoFichero holds the checked target path and is cleared again if the
        /// folder check fails.
        /// </summary>
        public string _DestinoEmail = "";
        public string _DestinoFichero = "";
        /// <summary>
        /// Inputs for the proposed file name. _RutaFitxer removes their spaces and turns '/' into
        /// '_'. An empty number leaves only a folder path ending in a backslash.
        /// </summary>
        public string _NumeroDocumento = "";
        public string _LetraDocumento = "";
        /// <summary>
        /// Template code. Accept copies it from the template picker for email destinations.
        /// </summary>
        public string _PlantillaComunicado = "";

        private string _cEmailAdicionalNoFichaCliPro = "";
        private string _cNombreAsocEmailAdicionalNoFichaCliPro = "";
        private SaveFileDialog _oSaveFile = new SaveFileDialog();
        private string _cRutaExp = "";
        /// <summary>
        /// Inicializar loads _oCliente, _oFuturoCliente and _oProveedor according to the mode, and
        /// the selection handler and the new-contact methods read them afterwards. _lFuturoCliente
        /// records that the code matched a prospect rather than an existing customer.
        /// </summary>
        private cliente.Cliente _oCliente;
        private cliente.FuturoCliente _oFuturoCliente;
        private bool _lFuturoCliente;
        private docscompra.Proveedor _oProveedor;
        private IFileDialog365 _oFileDialog365;
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /*Comunicados Email*/
        private bool _lAddonComunicados;
        /// <summary>
        /// True for sales documents and false for purchases. DeterminarComprasVentas sets it; any
        /// document kind that method does not list leaves it false.
        /// </summary>
        private bool _lModoVentas;
        /* Fin */

        public frmExportarDocumentos()
        {
            // Both combos are bound to arrays of enum names. Enum.GetNames returns the names in
            // value order, so a combo index equals the enum value only while the values run 0, 1,
            // 2 and so on without gaps. Inicializar and the handlers depend on that match.
            this.InitializeComponent();
            List<string> Tipos = new List<string>(Enum.GetNames(typeof(ewTiposExportacion)));
            ewcomboboxTiposExport.DataSource = Tipos;
            ewcomboboxDestino.DataSource = Enum.GetNames(typeof(ewTiposDestinoExportacion));

            _MenuOpcionesBoton = false;

            //Email y que envie la info del correo y si el usuario decide enviar el mail y detecte que no existe, recogeremos si quiere guardarlo y si es yes llamaremos al formulario a guardar con la nueva info y array.
            ewradioContactos.Checked = true;
            // The dialog starts in contact-list mode: the free address box is disabled and the
            // contact name is read-only. They stay that way until the free radio is checked or the
            // combo text changes.
            ewtextboxNuevoEmail.Enabled = false;
            ewtextboxContacto.ReadOnly = true;

            // The designer's '...' caption is replaced by a folder image.
            ewbuttonArchivo.Text = "";
            ewbuttonArchivo.Image = brinoria.images.Properties.Resources.open_folder;
            btManteClientes1.Image = brinoria.images.Properties.Resources.maintenance_16;

            /*Comunicados Email*/
            txtPlantillaComunicado1._Browser_Condicion = "TIPO_PLAN = " + DB.SQLString("4");
            // The template filter set just above is only the starting one. Inicializar replaces it
            // with a narrower DESTTARIOS condition in each branch that finds a record.
            txtPlantillaComunicado1._Mensaje_No_Existe = "La plantilla ha de ser de tipo documentos";
            /* Fin */
        }

        /// <summary>
        /// Runs once, from Load, so it sees the fields the caller set after construction. The order
        /// of the first steps matters. The add-on flag must be set before the destination index,
        /// because the destination handler may run as soon as that index changes.
        /// DeterminarComprasVentas must run before the branch below chooses between customer and
        /// supplier.
        /// </summary>
        public void Inicializar()
        {
            /*Comunicados Email*/
            ewPanelPlantilla.Visible = _lAddonComunicados = AddonComunicadosActivo();
            // Changing the index raises the destination handler, which shows either the file panel
            // or the email panel. The value written is the enum's numeric value, so index 1 has to
            // correspond to Archivo.
            ewcomboboxDestino.SelectedIndex = (ewcomboboxDestino.SelectedIndex = Convert.ToInt16(_TipoDestinoExportacion)); //Tipo Destino
            // In the same way, a changed format index runs the format handler, which stores the
            // format and proposes the file path again.
            ewcomboboxTiposExport.SelectedIndex = ewcomboboxTiposExport.SelectedIndex = Convert.ToInt16(_TipoExportacion);
            DeterminarComprasVentas();
            /* Fin */

            if (!string.IsNullOrWhiteSpace(_CodigoCliPro))
            {
                bool lEsCliPro = false;
                // A code counts as a customer or supplier code only when its trimmed length equals
                // the configured digit count. In sales mode, a code of any other length is looked
                // up as a prospect instead.
                int lLenCodigoCli = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                if (_CodigoCliPro.Trim().Length == lLenCodigoCli)
                {
                    lEsCliPro = true; //Es un código de Cliente o Proveedor.
                    
                }

                // lcPersonaToRadioCombo is reused: it first holds the name that goes with the
                // extra address, then the record's own name.
                string lcEmail = "";
                string lcPersonaToRadioCombo = "";
                string lcEmailAdicional = "";
                bool lEncontradoEmailAdicional = false;

                /*Comunicados-Email*/
                if (_lModoVentas)     //Ventas
                {
                    /* Fin */
                    _oCliente = new cliente.Cliente(_CodigoCliPro);
                    // Only contacts with a non-empty email are loaded. Every later search or count
                    // over _TRelContacTelefs sees this filtered set.
                    _oCliente._TRelContacTelefs._Condicion = "email != ''";
                    _oCliente._TRelContacTelefs._Load();

                    string lcEmailCliente = "";
                    string lcEmailFactura = "";
                    string lcPersonaFactura = "";
                    // These flags record which higher-priority invoice address was added first, so
                    // that entries added later do not move the selection away from it.
                    bool lRetornarEmailCliente = false;
                    bool lRetornarEmailFactura = false;

                    // An unknown customer, or a code of the wrong length, falls through to the
                    // prospect lookup below.
                    if (_oCliente._Existe_Registro() && lEsCliPro) //Cliente o Proveedor existe.
                    {
                        ewcomboboxEmail.DropDownWidth = 400;

                        /*Comunicados Email*/
                        txtPlantillaComunicado1._Browser_Condicion = "TIPO_PLAN = " + DB.SQLString("4") + " and DESTTARIOS= " + DB.SQLString("2");
                        // Only invoices list billing addresses. The EMAIL_F of the billing
                        // customer named on the record comes first, then the customer's own
                        // EMAIL_F.
                        if (_TipoDocumentoExportacion == ewTipoDocumentoExportacion.Factuven)
                        {
                            if (!string.IsNullOrWhiteSpace(_oCliente._ClienteFactura))
                            {
                                using (cliente.Cliente loClienteFacturacion = new cliente.Cliente(_oCliente._ClienteFactura))
                                {
                                    lcEmailFactura = loClienteFacturacion._Campo("EMAIL_F").ToString();
                                    lcPersonaFactura = loClienteFacturacion._Campo("NOMBRE").ToString();
                                    if (!string.IsNullOrWhiteSpace(lcEmailFactura))
                                    {
                                        if (!string.IsNullOrWhiteSpace(lcPersonaFactura))
                                        {
                                            // Entries take the form 'email | name'. Accept and the
                                            // selection handler cut the text at ' | ' to get the
                                            // address back.
                                            ewcomboboxEmail.Items.Add(lcEmailFactura.ToString().Trim() + " | " + lcPersonaFactura.ToString().Trim());
                                        }
                                        else
                                        {
                                            ewcomboboxEmail.Items.Add(lcEmailFactura.ToString().Trim());
                                        }
                                        // Nothing has been added before this entry, so index 0 is
                                        // this one.
                                        ewcomboboxEmail.SelectedIndex = 0;
                                        lRetornarEmailFactura = true;
                                    }
                                }
                            }

                            // lcEmailCliente is also used further down to keep contacts that
                            // repeat this address out of the list.
                            lcEmailCliente = _oCliente._Campo("EMAIL_F").ToString();
                            lRetornarEmailCliente = !string.IsNullOrWhiteSpace(lcEmailCliente);
                            if (!string.IsNullOrWhiteSpace(lcEmailCliente))
                            {
                                ewcomboboxEmail.Items.Add(lcEmailCliente.ToString().Trim());
                                // Selected only when no billing-customer address was listed.
                                // Otherwise index 0 already points at that earlier entry.
                                if (!lRetornarEmailFactura)
                                {
                                    ewcomboboxEmail.SelectedIndex = 0;
                                }
                            }
                           
                        }

                        /*Comunicados Email*/
                        lcEmailAdicional = _EmailAdicionalNoFichaCliPro.Trim();   //s'utilitza quan s'ha enviat un document amb un email diferent al del fitxer que ho trobarem a lvd_bulletypendingmailings.
                        // The extra address comes next. Index 0 is chosen only when no invoice
                        // address was listed, which also means this entry is the first item.
                        lcPersonaToRadioCombo = _NombreAsocEmailAdicionalNoFichaCliPro.Trim();
                        if (!string.IsNullOrWhiteSpace(lcEmailAdicional))
                        {
                            if (!string.IsNullOrWhiteSpace(lcPersonaToRadioCombo))
                            {
                                ewcomboboxEmail.Items.Add(lcEmailAdicional + " | " + lcPersonaToRadioCombo);
                            }
                            else
                            {
                                ewcomboboxEmail.Items.Add(lcEmailAdicional);
                            }
                            if (!lRetornarEmailFactura && !lRetornarEmailCliente)
                            {
                                ewcomboboxEmail.SelectedIndex = 0;
                            }
                            lEncontradoEmailAdicional = true;
                        }
                        /* Fin */

                        lcEmail = _oCliente._Campo("EMAIL").ToString().Trim();
                        // The record's own EMAIL is added only when no loaded contact already has
                        // it, so the same address does not appear twice.
                        lcPersonaToRadioCombo = _oCliente._Campo("NOMBRE").ToString().Trim();

                        if (!string.IsNullOrWhiteSpace(lcEmail) && _oCliente._TRelContacTelefs._Items.ToList().Find(p => p._Email.Trim() == lcEmail) == null)
                        {
                            if (!string.IsNullOrEmpty(lcPersonaToRadioCombo))
                            {
                                ewcomboboxEmail.Items.Add(lcEmail.ToString().Trim() + " | " + lcPersonaToRadioCombo.ToString().Trim());
                            }
                            else
                            {
                                ewcomboboxEmail.Items.Add(lcEmail.ToString().Trim());
                            }
                            // The selection goes to this entry only when no earlier entry has been
                            // listed, so it is again item 0.
                            if (!lRetornarEmailFactura && !lRetornarEmailCliente && !lEncontradoEmailAdicional)
                            {
                                ewcomboboxEmail.SelectedIndex = 0;
                            }
                        }

                        // Contacts that repeat an invoice address or the extra address are
                        // skipped. A default contact (_Predet) takes the selection when none of
                        // those three addresses was listed, and it can override the record's
                        // EMAIL. Example: EMAIL 'a@x' is not among the contacts and 'b@x' is a
                        // default contact. The items become 0 'a@x | name' and 1 'b@x'; index 0 is
                        // selected first, then the default moves the selection to 1.
                        foreach (cliente.Cliente.ContacTelefs.ContacTelef loContacTelef in _oCliente._TRelContacTelefs._Items)
                        {
                            if (!(string.IsNullOrWhiteSpace(loContacTelef._Email)) && loContacTelef._Email.Trim() != lcEmailFactura.Trim() && loContacTelef._Email.Trim() != lcEmailCliente.Trim() && loContacTelef._Email.Trim() != lcEmailAdicional.Trim())
                            {
                                int lnFila = 0;
                                if (string.IsNullOrEmpty(loContacTelef._Persona.Trim()))
                                {
                                    lnFila = ewcomboboxEmail.Items.Add(loContacTelef._Email.ToString().Trim());
                                }
                                else
                                {
                                    lnFila = ewcomboboxEmail.Items.Add(loContacTelef._Email.ToString().Trim() + " | " + loContacTelef._Persona.ToString().Trim());
                                }
                                if (loContacTelef._Predet && !lRetornarEmailFactura && !lRetornarEmailCliente && !lEncontradoEmailAdicional)
                                {
                                    ewcomboboxEmail.SelectedIndex = lnFila;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A prospect found by code sets _lFuturoCliente and hides the maintenance
                        // button. If no prospect is found, lcEmail stays empty and no entry is
                        // added.
                        _oFuturoCliente = new cliente.FuturoCliente(_CodigoCliPro);
                        if (_oFuturoCliente._Existe_Registro())
                        {
                            _lFuturoCliente = true;
                            lcEmail = _oFuturoCliente._Email;
                            lcPersonaToRadioCombo = _oFuturoCliente._Nombre;
                            btManteClientes1.Visible = false;
                        }
                        if (!string.IsNullOrWhiteSpace(lcEmail))
                        {
                            // Prospect entries always carry the ' | ' separator, even when the
                            // name is empty.
                            ewcomboboxEmail.Items.Add(lcEmail.ToString().Trim() + " | " + lcPersonaToRadioCombo.ToString().Trim());
                            ewcomboboxEmail.SelectedIndex = 0;
                        }

                        /*Comunicados Email*/
                        txtPlantillaComunicado1._Browser_Condicion = "TIPO_PLAN = " + DB.SQLString("4") + " and DESTTARIOS= " + DB.SQLString("4");
                        /* Fin */
                    }
                }
                else        //Compras
                {
                    /* Fin */
                    _oProveedor = new docscompra.Proveedor(_CodigoCliPro);
                    // Purchase mode follows the customer path without the invoice addresses: first
                    // the extra address, then the supplier's EMAIL if no contact has it, then the
                    // contacts.
                    _oProveedor._TRelContacTelefs._Condicion = "email != ''";
                    _oProveedor._TRelContacTelefs._Load();

                    /*Comunicados Email*/
                    lcEmailAdicional = _EmailAdicionalNoFichaCliPro.Trim();   //s'utilitza quan s'ha enviat un document amb un email diferent al del fitxer que ho trobarem a lvd_bulletypendingmailings.
                    lcPersonaToRadioCombo = _NombreAsocEmailAdicionalNoFichaCliPro.Trim();
                    if (!string.IsNullOrWhiteSpace(lcEmailAdicional))
                    {
                        if (!string.IsNullOrWhiteSpace(lcPersonaToRadioCombo))
                        {
                            ewcomboboxEmail.Items.Add(lcEmailAdicional + " | " + lcPersonaToRadioCombo);
                        }
                        else
                        {
                            ewcomboboxEmail.Items.Add(lcEmailAdicional);
                        }
                        // Nothing has been added yet, so index 0 is the extra address.
                        ewcomboboxEmail.SelectedIndex = 0;
                        lEncontradoEmailAdicional = true;
                    }
                    /* Fin */

                    lcEmail = _oProveedor._Campo("EMAIL").ToString().Trim();
                    lcPersonaToRadioCombo = _oProveedor._Campo("NOMBRE").ToString().Trim();

                    if (!string.IsNullOrWhiteSpace(lcEmail) && _oProveedor._TRelContacTelefs._Items.ToList().Find(p => p._Email.Trim() == lcEmail) == null)
                    {
                        if (!string.IsNullOrEmpty(lcPersonaToRadioCombo))
                        {
                            ewcomboboxEmail.Items.Add(lcEmail.ToString().Trim() + " | " + lcPersonaToRadioCombo.ToString().Trim());
                        }
                        else
                        {
                            ewcomboboxEmail.Items.Add(lcEmail.ToString().Trim());
                        }
                        if (!lEncontradoEmailAdicional)
                        {
                            ewcomboboxEmail.SelectedIndex = 0;
                        }
                    }

                    foreach (docscompra.Proveedor.ContacTelefs.ContacTelef loContacTelef in _oProveedor._TRelContacTelefs._Items)
                    {
                        if (!(string.IsNullOrWhiteSpace(loContacTelef._Email)))
                        {
                            int lnFila = 0;
                            if (string.IsNullOrEmpty(loContacTelef._Persona.Trim()))
                            {
                                lnFila = ewcomboboxEmail.Items.Add(loContacTelef._Email.ToString().Trim());
                            }
                            else
                            {
                                lnFila = ewcomboboxEmail.Items.Add(loContacTelef._Email.ToString().Trim() + " | " + loContacTelef._Persona.ToString().Trim());
                            }
                            // A default contact takes the selection unless the extra address was
                            // listed.
                            if (loContacTelef._Predet && !lEncontradoEmailAdicional)
                            {
                                ewcomboboxEmail.SelectedIndex = lnFila;
                            }
                        }
                    }

                    /*Comunicados Email*/
                    txtPlantillaComunicado1._Browser_Condicion = "TIPO_PLAN = " + DB.SQLString("4") + " and DESTTARIOS= " + DB.SQLString("3");
                    /* Fin */
                }

                // The random-name flag is true only for an invoice that has no number. See
                // _RutaFitxer for the name that case produces.
                _RutaFitxer(_TipoDocumentoExportacion == ewTipoDocumentoExportacion.Factuven && string.IsNullOrWhiteSpace(_NumeroDocumento));

                // With no address to pick, the free-address radio is checked. Its handler then
                // enables the free box and disables the combo.
                if (ewcomboboxEmail.Items.Count == 0)
                {
                    ewradioLibre.Checked = true;
                }
            }

            // The maintenance button gets the same code. It is paired with the form names that
            // DeterminarComprasVentas set for the mode.
            btManteClientes1._Codigo = _CodigoCliPro;

            chMarcarComoImpreso.Checked = _MarcarDocumentoComoImpreso;
            // The handler is subscribed only after the initial value has been set, so that
            // assignment does not pass through it.
            chMarcarComoImpreso.CheckedChanged += ChMarcarComoImpreso_CheckedChanged;
            ewChEnvioAut.Checked = _EnvioAutomatico;
        }

        /// <summary>
        /// Keeps _MarcarDocumentoComoImpreso in step with the checkbox on every change, whether or
        /// not Accept later succeeds.
        /// </summary>
        private void ChMarcarComoImpreso_CheckedChanged(object sender, EventArgs e)
        {
            if(sender != null)
            {
                _MarcarDocumentoComoImpreso = ((ewcheckbox)sender).Checked;
            }
        }

        /// <summary>
        /// The five purchase kinds set purchase mode and point the maintenance button at suppliers.
        /// The six sales kinds set sales mode and point it at customers, or at accounts under the
        /// AsesorContable flavour. Any other kind leaves _lModoVentas false and the button as the
        /// designer set it, so such a document is handled as a purchase.
        /// </summary>
        private void DeterminarComprasVentas()
        {
            switch (_TipoDocumentoExportacion)
            {
                case ewTipoDocumentoExportacion.Albacom:
                case ewTipoDocumentoExportacion.Pedicom:
                case ewTipoDocumentoExportacion.Factucom:
                case ewTipoDocumentoExportacion.Depocom:
                case ewTipoDocumentoExportacion.Propecom:
                    btManteClientes1._NombreManteNet = "PROVEED";
                    btManteClientes1._Form = "Proveed";
                    _lModoVentas = false;
                    break;
                case ewTipoDocumentoExportacion.Pediven:
                case ewTipoDocumentoExportacion.Presuven:
                case ewTipoDocumentoExportacion.Albaven:
                case ewTipoDocumentoExportacion.Factuven:
                case ewTipoDocumentoExportacion.Depoven:
                case ewTipoDocumentoExportacion.Ticket:
                    if(EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
                    {
                        btManteClientes1._Form = "Cuentas";
                        btManteClientes1._NombreManteNet = "CUENTAS";
                    }
                    else
                    {
                        btManteClientes1._NombreManteNet = "CLIENTES";
                        btManteClientes1._Form = "Clientes";
                    }
                    _lModoVentas = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the proposed target path into the file box as export folder, then format
        /// subfolder, then prefix, letter, number and extension. Example: Factuven exported as PDF,
        /// letter 'B', number 'A/15' and export folder C:\Exp give C:\Exp\Pdf\FABA_15.pdf. If the
        /// export folder itself is already named Pdf, it is used without adding the subfolder.
        /// </summary>
        private void _RutaFitxer(bool tbRandom = false)
        {
            string lcTipoDocumento;
            switch (_TipoDocumentoExportacion)
            {
                case ewTipoDocumentoExportacion.Ticket:
                    lcTipoDocumento = "TI";
                    break;
                case ewTipoDocumentoExportacion.Albaven:
                    lcTipoDocumento = "AL";
                    break;
                case ewTipoDocumentoExportacion.Depoven:
                    lcTipoDocumento = "DE";
                    break;
                case ewTipoDocumentoExportacion.Factuven:
                    lcTipoDocumento = "FA";
                    break;
                case ewTipoDocumentoExportacion.Pediven:
                    lcTipoDocumento = "PE";
                    break;
                case ewTipoDocumentoExportacion.Presuven:
                    lcTipoDocumento = "PR";
                    break;
                case ewTipoDocumentoExportacion.Albacom:
                    lcTipoDocumento = "AC";
                    break;
                case ewTipoDocumentoExportacion.Depocom:
                    lcTipoDocumento = "DC";
                    break;
                case ewTipoDocumentoExportacion.Factucom:
                    lcTipoDocumento = "FC";
                    break;
                case ewTipoDocumentoExportacion.Pedicom:
                    lcTipoDocumento = "PC";
                    break;
                case ewTipoDocumentoExportacion.Propecom:
                    lcTipoDocumento = "PT";
                    break;
                default:
                    lcTipoDocumento = "";
                    break;
            }

            // lcNombreFichero7 is the extension without its dot, and lcCarpetaDestino is the
            // subfolder. An unknown format leaves both empty.
            string lcNombreFichero7, lcCarpetaDestino;
            switch (_TipoExportacion)
            {
                case ewTiposExportacion.Excel:
                    lcNombreFichero7 = "xls";
                    lcCarpetaDestino = "Excel";
                    break;
                case ewTiposExportacion.HTML:
                    lcNombreFichero7 = "html";
                    lcCarpetaDestino = "Html";
                    break;
                case ewTiposExportacion.PDF:
                    lcNombreFichero7 = "pdf";
                    lcCarpetaDestino = "Pdf";
                    break;
                case ewTiposExportacion.XML:
                    lcNombreFichero7 = "xml";
                    lcCarpetaDestino = "Xml";
                    break;
                default:
                    lcNombreFichero7 = "";
                    lcCarpetaDestino = "";
                    break;
            }

            string lcNumfac, lcLetraDoc, lcNombreFitxer;
            if (tbRandom == false)
            {
                // Slashes in the number would create extra folder levels, so they become
                // underscores; spaces are dropped from both parts.
                lcNumfac = _NumeroDocumento.Replace("/", "_").Replace(" ", "");
                lcLetraDoc = _LetraDocumento.Replace(" ", "");
                lcNombreFitxer = lcTipoDocumento + lcLetraDoc + lcNumfac + "." + lcNombreFichero7;
                // No number means no file name at all. The path then ends in a backslash, and
                // Accept refuses such a path for file destinations.
                if (string.IsNullOrWhiteSpace(lcNumfac))
                {
                    lcNombreFitxer = "";
                }
            }
            else
            {
                // The random name is the prefix, or 'ALB-FRA ' when the kind has none, followed by
                // a number from 10000 to 99999. Every caller in this class passes true only for
                // Factuven, and for that kind the next line replaces the name with just 'FA' plus
                // the extension, for example FA.pdf.
                lcNombreFitxer = (!string.IsNullOrWhiteSpace(lcTipoDocumento) ? lcTipoDocumento : "ALB-FRA ") + Convert.ToString(new Random().Next(10000, 100000)) + "." + lcNombreFichero7;
                if (_TipoDocumentoExportacion == ewTipoDocumentoExportacion.Factuven)
                {
                    lcNombreFitxer = lcTipoDocumento + "." + lcNombreFichero7;
                }
            }

            // Compares the last segment of the export folder with the format subfolder, ignoring
            // case, so the subfolder is not appended twice.
            if (Path.GetFileNameWithoutExtension(_RutaExportacion).ToLower() == lcCarpetaDestino.ToLower())
            {
                ewtextboxArchivo.Text = Path.Combine(_RutaExportacion, lcNombreFitxer);
            }
            else
            {
                ewtextboxArchivo.Text = Path.Combine(_RutaExportacion, lcCarpetaDestino, lcNombreFitxer);
            }

            // Path.Combine with an empty name leaves no trailing separator, so one is added to
            // show that the text is only a folder.
            if (string.IsNullOrWhiteSpace(lcNombreFitxer))
            {
                ewtextboxArchivo.Text += @"\";
            }
        }

        /// <summary>
        /// Running Inicializar here rather than in the constructor lets it use the public fields
        /// set after construction.
        /// </summary>
        private void frmExportarDocumentos_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        /// <summary>
        /// Validates the choice for the current destination. Each failure returns early, and the
        /// paths that reset DialogResult to None keep the dialog open.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_TipoDestinoExportacion == ewTiposDestinoExportacion.Email)
            {
                string lcEmail = string.Empty;
                // The address comes from the free box when that radio is checked, and from the
                // combo text otherwise.
                if (ewradioLibre.Checked)
                {
                    lcEmail = ewtextboxNuevoEmail._Web.Trim();
                }
                else
                {
                    lcEmail = ewcomboboxEmail.Text.Trim();
                }

                if (string.IsNullOrWhiteSpace(lcEmail))
                {
                    _MessageBox("Debe indicar la dirección de correo electrónico.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    DialogResult = DialogResult.None;
                    return;
                }

                // Removes the ' | name' display suffix so that only the address remains.
                if (lcEmail.Contains(" | "))
                {
                    lcEmail = lcEmail.Substring(0, lcEmail.IndexOf(" | "));
                }

                bool lCorreuCorrecte = false;

                /*Comunicados desembre-22*/
                try
                {
                    // A list separated by ';' or ',' is normalised to commas and parsed by
                    // MailAddressCollection. Each parsed address must parse again to the same
                    // string, and the first mismatch ends the loop.
                    if(lcEmail.Contains(";") || lcEmail.Contains(","))
                    {
                        System.Net.Mail.MailAddressCollection loColeccionCorreus = new System.Net.Mail.MailAddressCollection();
                        loColeccionCorreus.Add(lcEmail.Replace(";", ","));
                        for(int lnContador = 0; lnContador < loColeccionCorreus.Count; lnContador++)
                        {
                            System.Net.Mail.MailAddress loToAdress = new System.Net.Mail.MailAddress(loColeccionCorreus[lnContador].Address);
                            lCorreuCorrecte = loToAdress.Address.Trim() == loColeccionCorreus[lnContador].Address.Trim();
                            if(lCorreuCorrecte == false)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        System.Net.Mail.MailAddress loToAdress = new System.Net.Mail.MailAddress(lcEmail);
                        lCorreuCorrecte = loToAdress.Address.Trim() == lcEmail.Trim();
                    }
                }
                catch
                {
                    lCorreuCorrecte = false;
                }
                /* Fin */

                if (lCorreuCorrecte == false)
                {
                    _MessageBox("La dirección de correo introducida no es correcta, no se enviará el documento por email.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    return;
                }

                /*Comunicados Email*/
                if (!string.IsNullOrWhiteSpace(ewtextboxContacto.Text.Trim()) && _lFuturoCliente == false)
                {
                    // When a contact name is present and the record is not a prospect, the method
                    // for the current mode checks whether the address is new and may save it. A
                    // false result aborts Accept.
                    if (_lModoVentas)
                    {
                        if (!_Gestionar_Nuevo_Contacto_Ventas(lcEmail))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!_Gestionar_Nuevo_Contacto_Compras(lcEmail))
                        {
                            return;
                        }
                    }
                }

                /*Comunicados Email*/
                _DestinoEmail = lcEmail;
                // Index 1 is the file destination, so the template is taken only for email.
                if(ewcomboboxDestino.SelectedIndex != 1)
                {
                    _PlantillaComunicado = txtPlantillaComunicado1._Codigo;
                }
                /* Fin */

                string lcFichero = ewtextboxArchivo.Text.Trim();
                // An empty file box is filled with the proposed path, so an email destination
                // still gets a file path.
                if (string.IsNullOrWhiteSpace(lcFichero))
                {
                    _RutaFitxer(_TipoDocumentoExportacion == ewTipoDocumentoExportacion.Factuven && string.IsNullOrWhiteSpace(_NumeroDocumento));
                    lcFichero = ewtextboxArchivo.Text.Trim();
                }

                _DestinoFichero = lcFichero;

                // Auto-send is read back only here, for email destinations.
                _EnvioAutomatico = ewChEnvioAut.Checked;
            }
            else
            {
                string lcFichero = ewtextboxArchivo.Text.Trim();
                // A blank path is refused, and so is one ending in a backslash: that is a folder
                // with no file name, as _RutaFitxer leaves when there is no number.
                if (string.IsNullOrWhiteSpace(lcFichero) || lcFichero.Trim().EndsWith(@"\"))
                {
                    _MessageBox("Debe indicar el fichero de destino de la exportación.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    DialogResult = DialogResult.None;
                    return;
                }
                // A missing extension is added for the current format before the path is stored.
                _DestinoFichero = _ValidaPath(lcFichero);
            }

            if (!string.IsNullOrWhiteSpace(_DestinoFichero))
            {
                // The folder checks are skipped only when the sage50 variable is on and
                // _FileDialog365._IsPath accepts the path.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) || !_FileDialog365._IsPath(_DestinoFichero))
                {
                    string lcDirectory = Path.GetDirectoryName(_DestinoFichero);
                    string lcMensaje = "";
                    bool lcValido = true;

                    try
                    {
                        // Failures to create the folder are swallowed; the Exists check below
                        // decides whether the folder is usable.
                        System.IO.Directory.CreateDirectory(lcDirectory); //sempre fem la crida a create directory per evitar errors, la carpeta ha d'existir.
                    }
                    catch
                    {
                        //ordre_wkst --> Qdo és un usuari SS4C i el directori no existeix i no te dret d'escriptura.
                    }

                    // A folder that still does not exist stops the write test and produces the
                    // missing-path message.
                    if (!Directory.Exists(lcDirectory))
                    {
                        lcValido = false;
                        lcMensaje = @"La ruta de destino no existe." + Environment.NewLine + Environment.NewLine + lcDirectory;
                    }

                    if (lcValido)
                    {
                        // Writability is tested by creating a sibling .tmp file with
                        // DeleteOnClose, so the file is removed when the stream closes.
                        string lcFile = _DestinoFichero.Trim() + ".tmp";
                        try
                        {
                            //Si el fichero existe o no te permis d'esciptura dona error.
                            using (FileStream fs = System.IO.File.Create(lcFile, 1, FileOptions.DeleteOnClose)) //**ordre_wkst** - Donava un problema quan es celebrava wkst perque retornava genereant un objecte lock.
                            {                                                                                   //Ara amb un using tanquem el lock del objecte.
                                fs.Close();
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception from the test is logged through DB.Registrar_Error and
                            // reported to the user as a read-only folder.
                            lcValido = false;
                            lcMensaje = @"La ruta de destino tiene el atributo de sólo lectura." + Environment.NewLine + @"No se podrá escribir en ella." + Environment.NewLine + Environment.NewLine + lcDirectory;
                            DB.Registrar_Error(ex);
                        }
                    }

                    if (!lcValido)
                    {
                        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                        DialogResult = DialogResult.None;
                        // The target is cleared so the caller never receives a path that failed
                        // these checks.
                        _DestinoFichero = "";
                        return;
                    }
                }
            }
        }

        /*Comunicados email*/
        private bool _Gestionar_Nuevo_Contacto_Compras(string lcEmail)
        {
            // Returns false only when a new address has no contact name. Declining the save prompt
            // still returns true, and the send goes ahead without storing the contact.
            bool lCorrecto = true;
            // Without a supplier there is nowhere to store a new contact.
            if (_oProveedor == null)
            {
                return lCorrecto;
            }
            // An address is new when no loaded contact has it and it differs from the supplier's
            // EMAIL.
            if(_oProveedor._TRelContacTelefs._GetItem("_Email", lcEmail, false) == null && lcEmail != _oProveedor._Campo("EMAIL").ToString().Trim())
            {
                string lcPersona = ewtextboxContacto.Text;
                if (string.IsNullOrWhiteSpace(lcPersona))
                {
                    _MessageBox(@"Debe indicar un nombre para el nuevo contacto.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    DialogResult = DialogResult.None;
                    lCorrecto = false;
                }

                if (lCorrecto && _MessageBox(@"La dirección de correo electrónico indicada no existe para el proveedor actual." + Environment.NewLine + Environment.NewLine + "¿ Desea añadirla como un nuevo contacto ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    // The new contact becomes the default only if none of the loaded contacts, all
                    // of which have an email, is marked as default.
                    bool lPredet = _oProveedor._TRelContacTelefs._Items.Where(loPredet => loPredet._Predet).Count() == 0;
                    docscompra.Proveedor.ContacTelefs.ContacTelef loNewContactoTelef = _oProveedor._TRelContacTelefs._NewItem();
                    loNewContactoTelef._Email = lcEmail;
                    loNewContactoTelef._Persona = lcPersona;
                    loNewContactoTelef._Predet = lPredet;
                    _oProveedor._TRelContacTelefs._Save();
                }
            }
            return lCorrecto;
        }

        /*Comunicados email*/
        private bool _Gestionar_Nuevo_Contacto_Ventas(string lcEmail)
        {
            bool lCorrecto = true;
            // Without a customer there is nowhere to store a new contact.
            if (_oCliente == null)
            {
                return lCorrecto;
            }
            // An address counts as known when a loaded contact has it, when it matches the
            // customer's EMAIL or EMAIL_F, or when it matches the billing customer's EMAIL_F,
            // which is compared untrimmed.
            cliente.Cliente.ContacTelefs.ContacTelef loContactFacturacion = _oCliente._TRelContacTelefs._GetItem("_Email", lcEmail, false);
            string lcEmailFactura = string.Empty;
            if (!string.IsNullOrWhiteSpace(_oCliente._ClienteFactura))
            {
                using (cliente.Cliente loClienteFacturacion = new cliente.Cliente(_oCliente._ClienteFactura))
                {
                    lcEmailFactura = loClienteFacturacion._Campo("EMAIL_F").ToString();
                }
            }
            if (loContactFacturacion == null && lcEmail != _oCliente._Campo("EMAIL").ToString().Trim() && lcEmail != _oCliente._Campo("EMAIL_F").ToString().Trim() && lcEmail != lcEmailFactura)
            {
                string lcPersona = ewtextboxContacto.Text;
                if (string.IsNullOrWhiteSpace(lcPersona))
                {
                    _MessageBox(@"Debe indicar un nombre para el nuevo contacto.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    DialogResult = DialogResult.None;
                    lCorrecto = false;
                }

                if (lCorrecto && _MessageBox(@"La dirección de correo electrónico indicada no existe para el cliente actual." + Environment.NewLine + Environment.NewLine + "¿ Desea añadirla como un nuevo contacto ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    // The new contact becomes the default only when none of the loaded,
                    // email-filtered contacts is default.
                    bool lPredet = _oCliente._TRelContacTelefs._Items.Where(loPredet => loPredet._Predet).Count() == 0;
                    
                    // When the new contact will be the default, the email filter is dropped and
                    // all contacts are reloaded before the new one is added and saved. Afterwards
                    // the filter is restored and the list reloaded, so the collection returns to
                    // the filtered state the rest of the form uses.
                    string lcCondicioRelContac = _oCliente._TRelContacTelefs._Condicion;
                    if(lPredet)
                    {
                        _oCliente._TRelContacTelefs._Condicion = "";
                        _oCliente._TRelContacTelefs._Load();
                    }
                    loContactFacturacion = _oCliente._TRelContacTelefs._NewItem();
                    loContactFacturacion._Email = lcEmail;
                    loContactFacturacion._Persona = lcPersona;
                    loContactFacturacion._Predet = lPredet;
                    _oCliente._TRelContacTelefs._Save();

                    if(lPredet)
                    {
                        _oCliente._TRelContacTelefs._Condicion = lcCondicioRelContac;
                        _oCliente._TRelContacTelefs._Load();
                    }
                }
            }
            return lCorrecto;
        }

        /// <summary>
        /// Parses the combo text back into the enum and proposes the path again, so a format change
        /// swaps both the extension and the subfolder. A path typed by hand is overwritten.
        /// </summary>
        private void EwcomboboxTiposExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            _TipoExportacion = (ewTiposExportacion)Enum.Parse(typeof(ewTiposExportacion), ewcomboboxTiposExport.Text);
            _RutaFitxer(_TipoDocumentoExportacion == ewTipoDocumentoExportacion.Factuven && string.IsNullOrWhiteSpace(_NumeroDocumento));
        }

        /// <summary>
        /// Picks a target through the 365 dialog when sage50 is on, normalising its result with
        /// _ValidaPath. Otherwise it uses a standard SaveFileDialog seeded from the current text
        /// and adds an all-files entry to the filter.
        /// </summary>
        private void EwbuttonArchivo_Click(object sender, EventArgs e)
        {
            string lcExtension = "";
            switch (_TipoExportacion)
            {
                case ewTiposExportacion.Excel:
                    lcExtension = "Libro de Excel (*.xls;*.xlsx)|*.xls;*.xlsx";
                    break;
                case ewTiposExportacion.HTML:
                    lcExtension = "Página Web (*.html)|*.html";
                    break;
                case ewTiposExportacion.PDF:
                    lcExtension = "PDF (*.pdf)|*.pdf";
                    break;
                case ewTiposExportacion.XML:
                    lcExtension = "Datos XML (*.xml)|*.xml";
                    break;
                default:
                    break;
            }
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                if (_FileDialog365._GetPathFile("Seleccione el fichero", lcExtension, ewtextboxArchivo.Text) == DialogResult.OK)
                {
                    ewtextboxArchivo.Text = _ValidaPath(_FileDialog365._Path);
                }
            }
            else
            {
                SaveFileDialog lFileDialog = new SaveFileDialog();
                lFileDialog.Filter = lcExtension;
                lFileDialog.Filter += "|Todos los archivos (*.*)|*.*";
                lFileDialog.FileName = Path.GetFileName(ewtextboxArchivo.Text);
                lFileDialog.InitialDirectory = Path.GetDirectoryName(ewtextboxArchivo.Text);
                if (lFileDialog.ShowDialog() == DialogResult.OK)
                {
                    ewtextboxArchivo.Text = lFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// Index 1 means file: the file panel is shown and the email panel, template panel and
        /// auto-send box are hidden. Any other index means email; the template panel then shows
        /// only with the add-on, and auto-send only when the wl_dirmail variable is true. Layout is
        /// suspended so the table reflows once.
        /// </summary>
        private void EwcomboboxDestino_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewtablelayoutpanelPpal.SuspendLayout();

            if (ewcomboboxDestino.SelectedIndex == 1)
            {
                _TipoDestinoExportacion = ewTiposDestinoExportacion.Archivo;
                ewpanelArchivo.Visible = true;
                ewpanelEmail.Visible = false;
                ewPanelPlantilla.Visible = false;
                ewChEnvioAut.Visible = false;
                ewtextboxArchivo.Focus();
            }
            else
            {
                _TipoDestinoExportacion = ewTiposDestinoExportacion.Email;
                ewpanelArchivo.Visible = false;
                ewpanelEmail.Visible = true;
                ewPanelPlantilla.Visible = _lAddonComunicados ? true : false;
                ewChEnvioAut.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
            }

            ewtablelayoutpanelPpal.ResumeLayout();
        }

        /// <summary>
        /// Fills the read-only contact name for the chosen address. It checks, in order: the
        /// billing customer's and the customer's own invoice address (invoices only), then the
        /// extra address, then the loaded contacts, and falls back to the record's name.
        /// </summary>
        private void EwcomboboxEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            string lcEmail = ewcomboboxEmail.Text.Trim();
            string lcTextComboxEmail = ewcomboboxEmail.Text.Trim();

            if (lcEmail.Contains(" | "))
            {
                lcEmail = lcEmail.Substring(0, lcEmail.IndexOf(" | "));
            }

            if (_lModoVentas)
            {
                if (_TipoDocumentoExportacion == ewTipoDocumentoExportacion.Factuven)
                {
                    if (!string.IsNullOrWhiteSpace(_oCliente._ClienteFactura))
                    {
                        using (cliente.Cliente loClienteFacturacion = new cliente.Cliente(_oCliente._ClienteFactura))
                        {
                            string lcEmailFactura = loClienteFacturacion._Campo("EMAIL_F").ToString().Trim();
                            if (!string.IsNullOrWhiteSpace(lcEmailFactura) && lcEmailFactura == lcEmail)
                            {
                                ewtextboxContacto.Text = loClienteFacturacion._Nombre;
                                // Returning here keeps the contact lookup below from replacing the
                                // billing customer's name.
                                ewtextboxContacto.ReadOnly = true;
                                return;
                            }
                        }
                    }

                    string loDireccionFactura = _oCliente._Campo("EMAIL_F").ToString().Trim();

                    if (!string.IsNullOrWhiteSpace(loDireccionFactura) && loDireccionFactura == lcEmail)
                    {
                        ewtextboxContacto.Text = _oCliente._Nombre;
                        ewtextboxContacto.ReadOnly = true;
                        return;
                    }

                }

                /*Comunicados Email*/
                string lcEmailAdicional = _EmailAdicionalNoFichaCliPro.Trim();   //s'utilitza quan s'ha enviat un document amb un email diferent al del fitxer que ho trobarem a lvd_bulletypendingmailings.
                if (!string.IsNullOrWhiteSpace(lcEmailAdicional) && lcEmailAdicional == lcEmail)
                {
                    // The extra address has no contact row, so its stored name is used directly.
                    ewtextboxContacto.Text = _NombreAsocEmailAdicionalNoFichaCliPro;
                    ewtextboxContacto.ReadOnly = true;
                    return;
                }
                /* Fin */

                cliente.Cliente.ContacTelefs.ContacTelef loContacTelef;
                if (lcTextComboxEmail.Contains(" | "))
                {
                    // Contacts are searched by the address alone, after the ' | name' part is cut
                    // off.
                    loContacTelef = _oCliente._TRelContacTelefs._GetItem("_Email", lcTextComboxEmail.Substring(0, lcTextComboxEmail.IndexOf(" | ")));
                }
                else
                {
                    loContacTelef = _oCliente._TRelContacTelefs._GetItem("_Email", lcTextComboxEmail);
                }
                // For a prospect, the prospect's name is used whatever the contact lookup found.
                if (_lFuturoCliente)
                {
                    ewtextboxContacto.Text = _oFuturoCliente._Nombre;
                }
                else
                {
                    ewtextboxContacto.Text = loContacTelef != null ? loContacTelef._Persona : _oCliente._Nombre;
                }
                ewtextboxContacto.ReadOnly = true;
            }
            else
            {
                /*Comunicados Email*/
                string lcEmailAdicional = _EmailAdicionalNoFichaCliPro.Trim();   //s'utilitza quan s'ha enviat un document amb un email diferent al del fitxer que ho trobarem a lvd_bulletypendingmailings.
                if (!string.IsNullOrWhiteSpace(lcEmailAdicional) && lcEmailAdicional == lcEmail)
                {
                    ewtextboxContacto.Text = _NombreAsocEmailAdicionalNoFichaCliPro;
                    ewtextboxContacto.ReadOnly = true;
                    return;
                }
                /* Fin */

                docscompra.Proveedor.ContacTelefs.ContacTelef loContacTelef;
                if (lcTextComboxEmail.Contains(" | "))
                {
                    // Same lookup as in sales mode, run against the supplier's loaded contacts.
                    loContacTelef = _oProveedor._TRelContacTelefs._GetItem("_Email", lcTextComboxEmail.Substring(0, lcTextComboxEmail.IndexOf(" | ")));
                }
                else
                {
                    loContacTelef = _oProveedor._TRelContacTelefs._GetItem("_Email", lcTextComboxEmail);
                }
                // A supplier contact with a blank person also falls back to the supplier's name.
                ewtextboxContacto.Text = loContacTelef != null && !string.IsNullOrEmpty(loContacTelef._Persona.Trim()) ? loContacTelef._Persona : _oProveedor._Nombre;
                ewtextboxContacto.ReadOnly = true;
            }
        }

        /* Fi Comunics */
        private void EwcomboboxEmail_TextChanged(object sender, EventArgs e)
        {
            // Any text change unlocks and clears the contact name, so a changed address can be
            // given its own name. The selection handler fills the name in again when a listed item
            // is chosen.
            ewtextboxContacto.ReadOnly = false;
            ewtextboxContacto.Text = "";
        }

        /// <summary>
        /// Free mode enables the free box, unlocks the name and disables the combo. Leaving free
        /// mode restores the combo, refills the name from the current item and clears the free
        /// address.
        /// </summary>
        private void EwradioLibre_CheckedChanged(object sender, EventArgs e)
        {
            if (ewradioLibre.Checked)
            {
                ewtextboxNuevoEmail.Enabled = true;
                ewtextboxContacto.ReadOnly = false;
                ewcomboboxEmail.Enabled = false;
                ewtextboxContacto.Text = "";
            }
            else
            {
                ewtextboxNuevoEmail.Enabled = false;
                ewtextboxContacto.ReadOnly = true;
                ewcomboboxEmail.Enabled = true;
                EwcomboboxEmail_SelectedIndexChanged(ewradioLibre, new EventArgs());
                ewtextboxNuevoEmail._Web = "";
            }
        }

        /// <summary>
        /// When focus leaves the file box, a path with no extension gets one for the current
        /// format.
        /// </summary>
        private void EwtextboxArchivo_Leave(object sender, EventArgs e)
        {
            ewtextbox txtCtrl = (ewtextbox)sender;
            string lcFitxerPath = txtCtrl.Text.Trim();
            txtCtrl.Text = _ValidaPath(lcFitxerPath);
        }

        /// <summary>
        /// Returns the path unchanged when it is empty or ends in a backslash. A path without an
        /// extension gets one for the format, so 'C:\Exp\doc' with PDF becomes 'C:\Exp\doc.pdf'.
        /// </summary>
        private string _ValidaPath(string tcPathFile)
        {
            string lcPathFilename = tcPathFile.Trim();
            if (!string.IsNullOrWhiteSpace(lcPathFilename) && string.IsNullOrWhiteSpace(Path.GetExtension(lcPathFilename))) //Sense Extensió.
            {
                if (!lcPathFilename.EndsWith(@"\"))
                {
                    switch (_TipoExportacion)
                    {
                        case ewTiposExportacion.Excel:
                            tcPathFile += ".xls";
                            break;
                        case ewTiposExportacion.HTML:
                            tcPathFile += ".html";
                            break;
                        case ewTiposExportacion.PDF:
                            tcPathFile = lcPathFilename + ".pdf";
                            break;
                        case ewTiposExportacion.XML:
                            tcPathFile = lcPathFilename + ".xml";
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // A path that already has an extension is passed to Report._ValidaExtension with
                // the format's report action; Excel uses the xlsx action.
                if (!string.IsNullOrWhiteSpace(Path.GetExtension(lcPathFilename))) //amb Extensió.
                {
                    switch (_TipoExportacion)
                    {
                        case ewTiposExportacion.Excel:
                            tcPathFile = Report._ValidaExtension(Report.ReportAction.xlsx, tcPathFile);
                            break;
                        case ewTiposExportacion.HTML:
                            tcPathFile = Report._ValidaExtension(Report.ReportAction.html, tcPathFile);
                            break;
                        case ewTiposExportacion.PDF:
                            tcPathFile = Report._ValidaExtension(Report.ReportAction.pdf, tcPathFile);
                            break;
                        case ewTiposExportacion.XML:
                            tcPathFile = Report._ValidaExtension(Report.ReportAction.xml, tcPathFile);
                            break;
                        default:
                            break;
                    }
                }
            }
            return tcPathFile;
        }

        /*Comunicados Email*/
        private bool AddonComunicadosActivo()
        {
            // The add-on counts as active only when LICENCIAS._BajaSuscripcion returns false for
            // it and FUNCTIONS._AddonVirtualVisible returns true.
            string cAddon = "COMUNICADOS";
            if (LICENCIAS._BajaSuscripcion(cAddon))
            {
                return false;
            }
            return FUNCTIONS._AddonVirtualVisible(cAddon);
        }
        /* Fin */
    }
}
