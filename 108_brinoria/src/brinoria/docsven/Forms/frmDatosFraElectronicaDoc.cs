/*
 * Lets the user edit the electronic-invoice settings held in a DatosFraElectronicaDoc, which
 * refers either to a sales document or to a client code. The constructor keeps the incoming
 * object, clones it as a snapshot and, when the document is an obveVanFRA with administrative
 * centres, duplicates those centres too, so Cancel can restore both. OnLoad fills the email combo,
 * clears stale template codes and binds every control to the object, so edits flow straight into
 * it. OnShown closes the dialog when there is no data or the client has not enabled electronic
 * invoices. Accept validates the destination email, may add it as a client contact, and saves only
 * for invoice documents. The flags _lBinding and _lNoControlarCambioFormatoFrae stop the
 * format-combo handlers from reacting to changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.cliente;
using brinoria.docsven.Clases;
using brinoria.functions;

using brinoria.botones;
using brinoria.reports;
using brinoria.empresa;
using ewCliente = brinoria.cliente.Cliente;
using System.Net.Mail;
using System.Drawing;
using brinoria.cliente.Forms;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.objetos.UserControls;

namespace brinoria.docsven.Forms
{
	/// <summary>
	/// Clase para gestionar los datos de Factura Electrónica para cada cliente y documento de venta.
	/// </summary>		
	public partial class frmDatosFraElectronicaDoc : brinoria.formul.Forms.FormDialog
    {
		#region Atributos privados

        /// <summary>
		/// Control de binding
		/// </summary>		
		private bool _lBinding;

        /// <summary>
		/// Flag para no controlar los cambios en el combo del formato de factura electrónica.
		/// </summary>		
		private bool _lNoControlarCambioFormatoFrae;

        /// <summary>
        /// Copia del documento de factura electrónica.
        /// </summary>		
        private DatosFraElectronicaDoc _CopiaDatosFraElectronicaDoc;

        /// <summary>
        /// Objeto de centros administrativos duplicado.
        /// </summary>		
        private CentrosAdministrativosFactura _CopiaCentrosAdministrativosFactura;

		/// <summary>
		/// Control de llamada
		/// </summary>		
		private string _lcEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));

		/// <summary>
		/// Control de comunicados
		/// </summary>		
		private bool _lComunicados = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_comunicados"));

        /// <summary>
        /// Mismo de la variable env_email en el help_gwf
        /// </summary>
        public bool _EnvioAutomaticoActivo { get; set; } = true;

        #endregion 

        #region Propiedades

        /// <summary>
        /// Objeto con los datos de la factura electrónica del cliente.
        /// </summary>		
        public DatosFraElectronicaDoc _DatosFraElectronicaDoc { get; set; }

		#endregion

		#region Constructores

		/// <summary>
		/// Constructor para informar el documento de venta con la declaración del tipo de la pantalla.
		/// </summary>
		/// <param name="toDatosFraElectronicaDoc">Objeto con los datos de la factura electrónica del cliente.</param>
		/// <param name="tbCrear">Flag para indicar F - editar ficha existente o V - crear ficha</param>
		public frmDatosFraElectronicaDoc(DatosFraElectronicaDoc toDatosFraElectronicaDoc, bool tbCrear)
		    : this(toDatosFraElectronicaDoc)
		{
		    // The chained constructor has already done all the setup, including its early-return
		    // path; this overload only relabels the accept button when a new record is being
		    // created.
		    if (tbCrear)
		    {
				btDocAceptar1.Text = "Crear";
			}
        }

        /// <summary>
        /// Constructor para informar el documento de venta con la declaración del tipo de la pantalla.
        /// </summary>
        /// <param name="toDatosFraElectronicaDoc">Objeto con los datos de la factura electrónica del cliente.</param>
        public frmDatosFraElectronicaDoc(DatosFraElectronicaDoc toDatosFraElectronicaDoc)
        {
            // Controls must exist before anything below touches them, such as btManteClientes,
            // txtPleFact and the combos.
            InitializeComponent();

            if (!DesignMode)
            { 
                // The argument is dereferenced here, so it must not be null. With neither a
                // document nor a non-blank client code, the error is shown and setup stops,
                // leaving _DatosFraElectronicaDoc null. OnLoad then skips accionesLoad and OnShown
                // closes the form.
                if (toDatosFraElectronicaDoc._Documento == null && string.IsNullOrWhiteSpace(toDatosFraElectronicaDoc._Cliente))
                {
                    _MessageBox("Parámetros recibidos en el contructor no válidos. Debe declarar documento de venta ó código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    return;
                }

                // The object and its snapshot are assigned before any handler is attached, so no
                // event handler can run against a null _DatosFraElectronicaDoc.
                constructorVarios(toDatosFraElectronicaDoc);
                subscripcionEventos();
            }
        }

        #endregion 
      
        #region Metodos Sobreescrito

        /// <summary>
        /// Evento que salta al visualizar pantalla
        /// </summary>
        /// <param name="e">Evento</param>
        protected override void OnLoad(EventArgs e)
        {        

            base.OnLoad(e);

            // Null only when the constructor rejected its parameters; in that case nothing is
            // loaded or bound, and OnShown closes the form.
            if (_DatosFraElectronicaDoc != null)
            {
                accionesLoad();
            }
        }

        /// <summary>
        /// Ventana
        /// </summary>
        /// <param name="e">Condiciones de ventana</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Closing happens here rather than in the constructor because the form can only be
            // closed once it has been shown.
            if (_DatosFraElectronicaDoc == null)
            {
                this.Close();
                return;
            }

            // Without communications, or when automatic sending is off, the template row is hidden
            // and both the email panel and the form shrink by the same 35 pixels, so the gap is
            // taken out of the layout.
            if (!_lComunicados || !_EnvioAutomaticoActivo)
            {
                ewLblPlantillaComunicado.Visible = false;
                txtPlantillaComunicados.Visible = false;
                ewpanelEnvioFraElectrPorEmail.Height -= 35;
                Height -= 35;
            }
            else
            {
                // Limits the template browser to the template kind and recipient type used for
                // documents and sets the message shown when a typed code does not match.
                txtPlantillaComunicados._Browser_Condicion = "TIPO_PLAN = 4 and DESTTARIOS = 2";
                txtPlantillaComunicados._Mensaje_No_Existe = "La plantilla ha de ser de tipo documentos";
            }

            // A client whose record lacks the electronic-invoice flag cannot use this dialog. The
            // warning is shown and the form closes, which still runs OnClosing.
            if(!_DatosFraElectronicaDoc._oCliente._ImprimirFacturaElectronica)
            {
                _MessageBox("El cliente " + _DatosFraElectronicaDoc._oCliente._Codigo + " no tiene marcado en ficha la opción para crear facturas electrónicas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                this.Close();
            }
        }

        /// <summary>
        /// Cierre del formulario
        /// </summary>
        /// <param name="e">condiciones cierre</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Handlers are detached first so that nothing reacts while the snapshot references are
            // being dropped.
            cancelarSubscripcionEventos();

            // Only the snapshot's references to the document, client and centres are released. Any
            // Cancel restore has to run before this, because afterwards the snapshot is gone.
            if (_CopiaDatosFraElectronicaDoc != null)
            {
                _CopiaDatosFraElectronicaDoc._Documento = null;
                _CopiaDatosFraElectronicaDoc._oCli = null;

                if (_CopiaDatosFraElectronicaDoc._oCentrosAdministrativosCliente != null)
                {
                    _CopiaDatosFraElectronicaDoc._oCentrosAdministrativosCliente = null;
                }

                _CopiaDatosFraElectronicaDoc = null;
                _CopiaCentrosAdministrativosFactura = null;
            }

            base.OnClosing(e);
        }

        #endregion Metodos Sobreescrito

        #region Eventos

        /// <summary>
        /// Evento para acceder a los centros administrativos.
        /// </summary>
        /// <param name="sender">Objeto que envía el evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void btCentrosAdmin_Click(object sender, EventArgs e)
        {
            // The centres editor needs either a sales document or a client code to know whose
            // centres to show.
            if (_DatosFraElectronicaDoc._Documento == null && string.IsNullOrWhiteSpace(_DatosFraElectronicaDoc._Cliente))
            {
                _MessageBox("No se ha informado ni referencia a documento de venta ni referencia a cliente. Imposible acceder a los centros administrativos.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                return;
            }

            // For an invoice document, the editor works on the document's own centres, which
            // Cancel can later restore from the duplicate taken in constructorVarios. For any
            // other case, it works on the client's centres.
            if (_DatosFraElectronicaDoc._Documento is obveVanFRA)
            {
                using (frmCentrosAdministrativosEFactura cCentrosAdmin = new frmCentrosAdministrativosEFactura(_DatosFraElectronicaDoc._Documento))
                {
                    cCentrosAdmin._ShowDialog();
                }
            }
            else
            {
                // The client centres are created and loaded only on the first click and then kept
                // on the data object, so later clicks reopen the same edited set. _NoActualizarBd
                // is set before _Load so the flag applies to everything that is loaded.
                if (_DatosFraElectronicaDoc._CentrosAdministrativosCliente == null)
                {
                    _DatosFraElectronicaDoc._CentrosAdministrativosCliente = new CentrosAdministrativosCliente(_DatosFraElectronicaDoc._Cliente);
                    _DatosFraElectronicaDoc._CentrosAdministrativosCliente._NoActualizarBd = true;
                    _DatosFraElectronicaDoc._CentrosAdministrativosCliente._Load();
                }

                using (frmCentrosAdministrativosEFactura cCentrosAdmin = new frmCentrosAdministrativosEFactura(_DatosFraElectronicaDoc._Cliente, _DatosFraElectronicaDoc._CentrosAdministrativosCliente))
                {
                    cCentrosAdmin._ShowDialog();
                }
            }

        }

        /// <summary>
        /// Datos iniciales de factura
        /// </summary>
        private void accionesLoad()
        {

            // The client button is pointed at the current client so it can open that client's
            // record.
            btManteClientes._Codigo = _DatosFraElectronicaDoc._oCliente._Codigo;

            // The combo must be filled before the radio logic below, because SelectedIndex = 0
            // there relies on the blank first entry that cargarComboEmails adds.
            cargarComboEmails();

            if (!string.IsNullOrWhiteSpace(_DatosFraElectronicaDoc._OtroEmail) || string.IsNullOrWhiteSpace(_DatosFraElectronicaDoc._EmailCliente))
            {
                ewradioOtroEmail.Checked = true;
                ewtxtOtroEmail.Enabled = true;
                ewtxtNombreContacto.ReadOnly = false;
                ewcmbEmail.SelectedIndex = 0;
            }
            else
            {
                ewradioEmailCliente.Checked = true;
                ewtxtOtroEmail.Enabled = false;
                ewtxtNombreContacto.ReadOnly = true;
            }

            // Appends the invoice number to the title, for example "Datos factura electrónica
            // (F123)", only when the document has a non-blank number.
            if (_DatosFraElectronicaDoc._Documento != null && !string.IsNullOrEmpty(_DatosFraElectronicaDoc._Documento._Cabecera._Factura.Trim()))
            {
                Text = string.Format("{0} ({1})", Text, _DatosFraElectronicaDoc._Documento._Cabecera._Factura);
            }

            // Stale template codes are cleared before binding, so the controls show the corrected
            // values from the start.
            verificarCamposCodigo();
            // Binding comes last, after the combo items exist, so that the bound email text can
            // match one of the entries.
            binding();
        }

        /// <summary>
        /// Carga el combo _ewcmbEmails
        /// </summary>
        private void cargarComboEmails()
        { 
            string email_fisc  = "";
            string email_com   = "";
            string email_pred  = "";
			string email_prefe = "";

            // When the client record does not exist, the combo is left as it is and no entries are
            // added.
            if (_DatosFraElectronicaDoc._oCliente._Existe_Registro())
            {
                //cargar combo de emails
                _DatosFraElectronicaDoc._EmailCliente = _DatosFraElectronicaDoc._EmailCliente.Trim();
                // The condition limits the loaded contacts to those with an email. The LINQ
                // filters below also drop addresses made only of whitespace.
                _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._Condicion = "email != ''";
                _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._Load();

                ewcmbEmail.DropDownWidth = 400;
                ewcmbEmail.Items.Clear();
                // Index 0 is always the blank entry. Both ewcmbEmail_SelectedIndexChanged and the
                // radio handler rely on it meaning "no email selected".
                ewcmbEmail.Items.Add("");

                // The resulting order is: blank, EMAIL_F, the default contact's email, EMAIL, the
                // other contacts, and finally the stored client email if it is still missing.
                // Duplicates are skipped with an exact, case-sensitive string comparison.
                email_com = _DatosFraElectronicaDoc._oCliente._Campo("EMAIL_F").ToString().Trim();

                if (!string.IsNullOrWhiteSpace(email_com))
                {
                    ewcmbEmail.Items.Add(email_com);
                }

                
                // Only the first contact marked as default with an email is taken. Its email is
                // added untrimmed, unlike the other sources.
                var contactoPredeterminado = _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._Items
                .Where(x => !string.IsNullOrWhiteSpace(x._Email) && x._Predet).FirstOrDefault();

                if(contactoPredeterminado!= null)
                {
					email_prefe = contactoPredeterminado._Email;
					if(!ewcmbEmail.Items.Contains(email_prefe))
                    {
						ewcmbEmail.Items.Add(email_prefe);
					}
				}

                email_pred = _DatosFraElectronicaDoc._oCliente._Campo("EMAIL").ToString().Trim();

                if (!string.IsNullOrWhiteSpace(email_pred) && !ewcmbEmail.Items.Contains(email_pred))
                {
                    ewcmbEmail.Items.Add(email_pred);
                }
                
                // The non-default contacts follow in the order in which the relation loaded them.
                var listaEmails = _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._Items
                .Where(x => !string.IsNullOrWhiteSpace(x._Email) && !x._Predet).ToList();

                if (listaEmails != null)
                {
                    foreach (Cliente.ContacTelefs.ContacTelef contacTelef in listaEmails)
                    {
                        email_fisc = contacTelef._Email.Trim();
                        
                        if (!ewcmbEmail.Items.Contains(email_fisc))
                        {
                            ewcmbEmail.Items.Add(email_fisc);
                        }
                    }
                }

                // The stored email is appended even when it no longer belongs to the client, so
                // that the bound Text of this drop-down list can still select it.
                if(!string.IsNullOrWhiteSpace(_DatosFraElectronicaDoc._EmailCliente) && !ewcmbEmail.Items.Contains(_DatosFraElectronicaDoc._EmailCliente))
				{
					ewcmbEmail.Items.Add(_DatosFraElectronicaDoc._EmailCliente.Trim());
				}

			}
        }

        /// <summary>
        /// Comprueba que los códigos informados son correctos y los elimina si no lo son
        /// </summary>
        private void verificarCamposCodigo()
        {
            // The invoice template is looked up in plefact_c filtered by the current company. A
            // code that is no longer found is blanked so the bound control does not show a dead
            // code.
            if (!string.IsNullOrWhiteSpace(_DatosFraElectronicaDoc._Plefact) && !brinoria.functions.FUNCTIONS._Existe_Codigo("comunes", "plefact_c", "codigo", _DatosFraElectronicaDoc._Plefact, "empresa", _lcEmpresa))
            {
                //si la plantilla informada existe en DatosFraElectronicaDoc pero no existe en el manete, se elimina.
                _DatosFraElectronicaDoc._Plefact = "";
            }

            // The communications template is looked up without a company filter. An unknown code
            // is cleared in the same way.
            if (!string.IsNullOrWhiteSpace(_DatosFraElectronicaDoc._PlantillaComunicados) && !brinoria.functions.FUNCTIONS._Existe_Codigo("gestion", "pltcomu", "codigo", _DatosFraElectronicaDoc._PlantillaComunicados))
            {
                //si la plantilla informada existe en DatosFraElectronicaDoc pero no existe en el manete, se elimina.
                _DatosFraElectronicaDoc._PlantillaComunicados = "";
            }
        }

        /// <summary>
        /// Evento que controla la inserción de información en la caja "Ampliar información" del ibtInfo.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Evento que salta</param>
        private void cmdInfoFormato_Load(object sender, EventArgs e)
        {
            // Builds the "more information" text for the info button each time the button raises
            // Load. The handler is attached in subscripcionEventos.
            TextoInformacion cTextoInformacion = new TextoInformacion();

            cTextoInformacion._Titulo = "Formato de factura electrónica";

            var lstInfo = new List<string>();
            lstInfo.Add("En caso de no existir plantilla de factura electrónica creada, o de existir y no informarla, se utilizará el formato indicado, ya sea 3.2 o 3.2.2 para la generación de factura electrónica.");

            cTextoInformacion._TextoParrafos = lstInfo;

            cmdInfoFormato._TextoInformacion = cTextoInformacion;
        }

        /// <summary>
        /// Evento del botón aceptar.Guardar y cerrar
        /// </summary>
        /// <param name="sender">Botón</param>
        /// <param name="e">Evento que salta</param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The address comes from the free text box in "other email" mode, and otherwise from
            // the combo's visible text.
            string lcEmailFactura = string.Empty;

            // Obtenemos la dirección de correo electronico donde se envía la factura electrónica.
            if (ewradioOtroEmail.Checked)
            {
                lcEmailFactura = ewtxtOtroEmail._Web.Trim();
            }
            else
            {
                lcEmailFactura = ewcmbEmail.Text.Trim();
            }

            // Address validation runs only when sending by email is requested. Otherwise any
            // address is accepted and the object is saved as bound.
            if (ewchEnviarFraElectrEmail.Checked)
            {
                if (string.IsNullOrWhiteSpace(lcEmailFactura))
                {
                    _MessageBox("Debe indicar la dirección de correo electrónico a la que enviar la factura electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    // Setting the result back to None keeps the modal dialog open after the accept
                    // click, so the user can correct the address.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                bool emailValido = false;
                // Se valida la dirección de correo electronico.
                try
                {
                    if (lcEmailFactura.Contains(";") || lcEmailFactura.Contains(",")) {/*Se verifican los múltiples correos*/

                        System.Net.Mail.MailAddressCollection mailCol = new System.Net.Mail.MailAddressCollection();
                        mailCol.Add(lcEmailFactura.Replace(";", ","));
                        for (int i = 0; i < mailCol.Count; i++)
                        {
                            System.Net.Mail.MailAddress cDestinatario = new System.Net.Mail.MailAddress(mailCol[i].Address);
                            emailValido = cDestinatario.Address.Trim() == mailCol[i].Address.Trim();
                            if (!emailValido)
                                break;
                        }
                    }
                    else
                    {//se valída un único correo
                        System.Net.Mail.MailAddress cDestinatario = new System.Net.Mail.MailAddress(lcEmailFactura);
                        emailValido = cDestinatario.Address.Trim() == lcEmailFactura.Trim();
                    }
                }
                catch
                {
                    emailValido = false;
                }

                if (!emailValido)
                {
                    _MessageBox("La dirección de correo electrónico introducida no es correcta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // A new contact is proposed only in "other email" mode and only when a contact
                // name was typed.
                if (ewradioOtroEmail.Checked && !string.IsNullOrWhiteSpace(ewtxtNombreContacto.Text))
                {
                    if (!gestionarNuevoContacto(lcEmailFactura))
                    {
                        return;
                    }
                }

				// The automatic-send flag is copied from the checkbox only on this path, in
				// addition to its data binding.
				_DatosFraElectronicaDoc._EnvioAutomaticoEMail = ewChEnvioAut.Checked;

			}
            // Only invoice documents are persisted here. In every other case the edits stay in the
            // bound object, which the caller reads back through _DatosFraElectronicaDoc.
            if (_DatosFraElectronicaDoc._Documento != null && _DatosFraElectronicaDoc._Documento is obveVanFRA)
            {
                _DatosFraElectronicaDoc._Save();
            } 
        }

        /// <summary>
        /// Evento que restablece los datos a lo estta de inicio.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Evento</param>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Every property is reset from the snapshot cloned in constructorVarios, undoing
            // whatever the bindings pushed into the object.
            _DatosFraElectronicaDoc.cargarPropiedadesDesdeObjeto(_CopiaDatosFraElectronicaDoc, false);

            if (_DatosFraElectronicaDoc._Documento != null && _DatosFraElectronicaDoc._Documento is obveVanFRA)
            {
                // Invoice centres may already have been changed by the centres editor, so they are
                // rebuilt from the duplicate taken when the dialog opened.
                restaurarCentrosAdministrativosFactura();
            }

            // The client centres reference is cleared so that no centres edited in this session
            // stay attached to the object after Cancel.
            _DatosFraElectronicaDoc._oCentrosAdministrativosCliente = null;
        }

        /// <summary>
        /// Restaura los centros administrativos del cliente.
        /// </summary>
        private void restaurarCentrosAdministrativosFactura()
        {
            // Nothing is restored when no duplicate was taken, that is, when the document is not
            // an invoice or had no centres.
            if (_CopiaCentrosAdministrativosFactura != null)
            {
                obveVanFRA cDocFra = (obveVanFRA)_DatosFraElectronicaDoc._Documento;
                // Stored rows are deleted and in-memory items are cleared before the duplicate is
                // copied in and saved, so the restored set replaces the edited one instead of
                // merging with it.
                cDocFra._CentrosAdministrativos._Delete();
                cDocFra._CentrosAdministrativos._DeleteItemAll();
                cDocFra._CentrosAdministrativos._CopiarRegistrosDesde(_CopiaCentrosAdministrativosFactura);
                cDocFra._CentrosAdministrativos._Save(false);
            }
        }

        /// <summary>
        /// Revisa el email indicado y lo incluye como contacto del cliente.
        /// </summary>
        /// <param name="lcEmail">Email</param>
        /// <returns></returns>
        private bool gestionarNuevoContacto(string lcEmail)
        {
            // The address is offered as a new contact only if no contact already has it and it
            // differs from both the EMAIL and EMAIL_F fields. A multi-address string is treated as
            // a single email.
            if (_DatosFraElectronicaDoc._oCliente._TRelContacTelefs._GetItem("_Email", lcEmail, false) == null
                && lcEmail != _DatosFraElectronicaDoc._oCliente._Campo("EMAIL").ToString().Trim()
                && lcEmail != _DatosFraElectronicaDoc._oCliente._Campo("EMAIL_F").ToString().Trim())
            {
                if (_MessageBox("La dirección de correo electrónico indicada no existe para el cliente actual." + Environment.NewLine + Environment.NewLine + "¿ Desea añadirla como un nuevo contacto ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No)
                    == DialogResult.Yes)
                {

                    // The new contact becomes the default only when the client has no default
                    // contact yet.
                    bool lbPredeterminado = _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._Items.Where(loPredet => loPredet._Predet).Count() == 0;

                    Cliente.ContacTelefs.ContacTelef ltRelContacTelef = _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._NewItem();
                    ltRelContacTelef._Email = lcEmail;
                    ltRelContacTelef._Persona = ewtxtNombreContacto.Text;
                    ltRelContacTelef._Predet = lbPredeterminado;

                    // The contact is saved at once, so Cancel does not undo it.
                    _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._Save();
                    
                }
            }
            // Always returns true, whether the user accepted or declined the new contact.
            return true;
        }

        /// <summary>
        /// Eventos de los cambios por binding
        /// </summary>
        private void binding()
        {
            // While _lBinding is true, ewCmbFormatoFrae_SelectedIndexChanged ignores changes, and
            // txtPleFact__Codigo_Cambiado leaves the stored _EXsig untouched when the template
            // value is pushed in.
            _lBinding = true;
            // Each binding is removed before it is added again, because adding a second binding
            // for the same control property throws. RemoveAt(0) removes only the first binding,
            // whereas Clear removes all of them.
            if (txtPleFact.DataBindings.Count > 0)
                txtPleFact.DataBindings.RemoveAt(0);
            txtPleFact.DataBindings.Add("_Codigo", _DatosFraElectronicaDoc, "_Plefact", true);
            if (ewCmbFormatoFrae.DataBindings.Count > 0)
                ewCmbFormatoFrae.DataBindings.Clear();
            // SelectedValue binds to the combo's "id" column, so _EFFormat holds that id and not
            // the displayed name.
            ewCmbFormatoFrae.DataBindings.Add("SelectedValue", _DatosFraElectronicaDoc, "_EFFormat");
            if (ewchUtilizarExtXsig.DataBindings.Count>0) 
                ewchUtilizarExtXsig.DataBindings.RemoveAt(0);
            ewchUtilizarExtXsig.DataBindings.Add("Checked", _DatosFraElectronicaDoc, "_EXsig", true);
            if(cuentaBancariaIngresoFraElectronica.DataBindings.Count>0)
                cuentaBancariaIngresoFraElectronica.DataBindings.RemoveAt(0);
            cuentaBancariaIngresoFraElectronica.DataBindings.Add("_CodigoCuentaBancaria", _DatosFraElectronicaDoc, "_CodigoCuentaBancaria", true);
            if (ewchIncluirComentarios.DataBindings.Count > 0)
                ewchIncluirComentarios.DataBindings.RemoveAt(0);
            ewchIncluirComentarios.DataBindings.Add("Checked", _DatosFraElectronicaDoc, "_IncluirComentarios", true);
            if (ewchEnviarFraElectrEmail.DataBindings.Count > 0)
                ewchEnviarFraElectrEmail.DataBindings.RemoveAt(0);
            ewchEnviarFraElectrEmail.DataBindings.Add("Checked", _DatosFraElectronicaDoc, "_EnviarFraElectrEmail", true);
            if (ewcmbEmail.DataBindings.Count > 0)
                ewcmbEmail.DataBindings.Clear();
            // The combo's Text is bound, so the stored email must be present among the items;
            // cargarComboEmails guarantees this for a non-blank value.
            ewcmbEmail.DataBindings.Add("Text", _DatosFraElectronicaDoc, "_EmailCliente");
            if (ewtxtOtroEmail.DataBindings.Count > 0)
                ewtxtOtroEmail.DataBindings.Clear();
            ewtxtOtroEmail.DataBindings.Add("_Web", _DatosFraElectronicaDoc, "_OtroEmail");
            if (ewtxtNombreContacto.DataBindings.Count > 0)
                ewtxtNombreContacto.DataBindings.Clear();
            ewtxtNombreContacto.DataBindings.Add("Text", _DatosFraElectronicaDoc, "_NombreContacto");
            if (ewchAdjuntarFacturaPdf.DataBindings.Count > 0)
                ewchAdjuntarFacturaPdf.DataBindings.RemoveAt(0);
            ewchAdjuntarFacturaPdf.DataBindings.Add("Checked", _DatosFraElectronicaDoc, "_AdjuntarPdfXlsHtmlXmlEnEmail", true);
            if (ewcmbTiposExport.DataBindings.Count > 0)
                ewcmbTiposExport.DataBindings.Clear();
            // The export-type combo already has its DataSource from preparaComboTipoxExport, so
            // the bound value maps to the enum's integer id.
            ewcmbTiposExport.DataBindings.Add("SelectedValue", _DatosFraElectronicaDoc, "_FormatoFicheroFraAdjuntarInt");
            if (ewchMarcarImpreso.DataBindings.Count > 0)
                ewchMarcarImpreso.DataBindings.RemoveAt(0);
            ewchMarcarImpreso.DataBindings.Add("Checked", _DatosFraElectronicaDoc, "_MarcarDocumentoImpreso", true);
            // The template box is bound only when communications are enabled. Otherwise it stays
            // unbound and OnShown hides it.
            if (_lComunicados)
            {
                if (txtPlantillaComunicados.DataBindings.Count > 0)
                {
                    txtPlantillaComunicados.DataBindings.RemoveAt(0);
                }
                txtPlantillaComunicados.DataBindings.Add("_Codigo", _DatosFraElectronicaDoc, "_PlantillaComunicados", true);
            }

            // Cleared without a count check, because Clear on an empty collection does nothing.
            ewChEnvioAut.DataBindings.Clear();
            ewChEnvioAut.DataBindings.Add("Checked", _DatosFraElectronicaDoc, "_EnvioAutomaticoEMail", true);

            _lBinding = false;
		}
	
		/// <summary>
		/// Switches the editable controls between read-only and editable. Custom controls use
		/// _ReadOnly or their own blocking method, while standard ones are disabled instead.
		/// </summary>
		private void bloquearControles(bool tlReadOnly)
		{
            txtPleFact._ReadOnly = tlReadOnly;
            ewCmbFormatoFrae.Enabled = !tlReadOnly;
            ewchUtilizarExtXsig.Enabled = !tlReadOnly;
			cuentaBancariaIngresoFraElectronica._BloquearControles(tlReadOnly);
			ewchIncluirComentarios.Enabled = !tlReadOnly;
            ewchEnviarFraElectrEmail.Enabled = !tlReadOnly;
           
            ewcmbEmail.Enabled = !tlReadOnly;
			btManteClientes.Enabled = !tlReadOnly;
            ewtxtOtroEmail._ReadOnly = tlReadOnly;
            ewtxtNombreContacto.Enabled = !tlReadOnly;
            ewchEnviarFraElectrEmail.Enabled = !tlReadOnly;
            ewchMarcarImpreso.Enabled = !tlReadOnly;

            if (_lComunicados)
            {
                txtPlantillaComunicados.Enabled = !tlReadOnly;
            }

        }

        /// <summary>
        /// Se informa el campo correspondiente al email de notificaciónn del resto de campos de información del contacto
        /// </summary>
        private void ewcmbEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox cwCmb = (ewcombobox)sender;
            // Reacts only in client-email mode. In "other email" mode the combo is reset to index
            // 0 by the radio handler, and that change is ignored here.
            if (ewradioEmailCliente.Checked)
            {
                // Index 0 is the blank entry. Selecting it clears the contact name. Any other
                // entry takes the name from the contact with that email, falling back to the
                // client's name.
                if (cwCmb.SelectedIndex > 0)
                {
                    string lcEmail = ewcmbEmail.Text.Trim();
                    var oContacTelef = _DatosFraElectronicaDoc._oCliente._TRelContacTelefs._GetItem("_Email", lcEmail, false);

                    if (oContacTelef != null)
                    {
                        ewtxtNombreContacto.Text = oContacTelef._Persona;
                    }
                    else
                    {
                        ewtxtNombreContacto.Text = _DatosFraElectronicaDoc._oCliente._Nombre;
                    }

                    // The object is updated directly, because the text box is read-only in this
                    // mode and the user cannot trigger its binding update.
                    _DatosFraElectronicaDoc._NombreContacto = ewtxtNombreContacto.Text;
                }
                else
                {
                    ewtxtNombreContacto.Text = "";
                    _DatosFraElectronicaDoc._NombreContacto = "";
                }

                // In client mode the name always comes from the client data, so editing it is
                // blocked.
                ewtxtNombreContacto.ReadOnly = true;

            }
        }

        /// <summary>
        /// Se activa el control para introducir informar al contacto predeterminado del email a notificar.
        /// </summary>
        private void ewRadioCambioTipoEmail_Click(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. Switching mode enables the matching input,
            // and in "other email" mode it also resets the combo and clears the stored client
            // email.
            if (ewradioOtroEmail.Checked)
            {
                ewcmbEmail.Enabled = false;
                ewtxtOtroEmail.Enabled = true;
                ewtxtNombreContacto.ReadOnly = false;
                ewcmbEmail.SelectedIndex = 0;
                _DatosFraElectronicaDoc._EmailCliente = "";
            }
            else
            {
                ewcmbEmail.Enabled = true;
                ewtxtOtroEmail.Enabled = false;
                ewtxtNombreContacto.ReadOnly = true;
            }

            // Every switch clears the free email and contact name, on screen and in the object, so
            // no value from the previous mode survives.
            ewtxtNombreContacto.Text = "";
            ewtxtOtroEmail._Web = "";

            _DatosFraElectronicaDoc._OtroEmail = "";
            _DatosFraElectronicaDoc._NombreContacto = "";
        }

        /// <summary>
        /// Envento capturar valor al entrar en control
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Evento</param>
        private void ewCmbFormatoFrae_Enter(object sender, EventArgs e)
        {
            ewcombobox ewCmb = (ewcombobox)sender;
            // Remembers the index held on entry so that a forbidden change can be undone.
            ewCmb.Tag = ewCmb.SelectedIndex;
        }

        /// <summary>
        /// Control de cambio de formato
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">Evento</param>
        private void ewCmbFormatoFrae_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flags stop this handler from reacting to values set by binding or to its own
            // revert below, which would otherwise loop.
            ewcombobox ewCmb = (ewcombobox)sender;
            if (_lNoControlarCambioFormatoFrae || _lBinding) //no controlar el cambio de valor del combo cuando se carga el valor desde la clase
                return;
            // While a template is assigned, the format comes from that template. For example, with
            // Tag 0 and template "P1", choosing index 1 shows the error and puts the index back to
            // 0.
            if (!string.IsNullOrWhiteSpace(txtPleFact._Codigo))
            {
                _MessageBox("Imposible modificar formato. El formato indicado es el de la plantilla asignada.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                _lNoControlarCambioFormatoFrae = true;
                ewCmb.SelectedIndex = Convert.ToInt32(ewCmb.Tag);
                ewCmb.Tag = ewCmb.SelectedIndex;
                _lNoControlarCambioFormatoFrae = false;
            }
        }

        /// <summary>
        /// Evento de cuando se cambia el código en el manete (text change de "eCodigo" del control de plantillas)
        /// </summary>
        private void txtPleFact__Codigo_Cambiado()
        {
            // A blank code leaves the format as it is, so the user can then choose it by hand.
            if (string.IsNullOrWhiteSpace(txtPleFact._Codigo))
                return;
            // The template is looked up by assigning its code. MostrandoRegistro means it was
            // found and its fields can be read.
            PlantillasFactElec oPltFacElec = new PlantillasFactElec();
            oPltFacElec._Codigo = txtPleFact._Codigo;
            if (oPltFacElec._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                // The format is pushed into the object and re-read by the combo with the flag set,
                // so the template check in ewCmbFormatoFrae_SelectedIndexChanged does not fire for
                // this change.
                _lNoControlarCambioFormatoFrae = true;
                _DatosFraElectronicaDoc._EFFormat = oPltFacElec._Formato;
                if (ewCmbFormatoFrae.DataBindings.Count > 0)
                    ewCmbFormatoFrae.DataBindings[0].ReadValue();
                _lNoControlarCambioFormatoFrae = false;
                // The template's xsig setting is copied only on user changes. During binding, the
                // value already stored in the object is kept.
                if (!_lBinding)
                {
                    _DatosFraElectronicaDoc._EXsig = oPltFacElec._Xsig;
                    if (ewchUtilizarExtXsig.DataBindings.Count > 0)
                        ewchUtilizarExtXsig.DataBindings[0].ReadValue();
                }
            }
        }

        /// <summary>
        /// Evento que salta al cambiar el check de enviar a traves del Email
        /// </summary>
        /// <param name="sender">Componente que invoca el evento</param>
        /// <param name="e">Evento</param>
        private void ewchEnviarFraElectrEmail_CheckedChanged(object sender, EventArgs e) {

			_CheckEnvioAutomatico();
		}

		/// <summary>
		/// Comprueba si ha de ser visible o no el check de envioAutomatico
		/// </summary>
		private void _CheckEnvioAutomatico() {
			// The automatic-send checkbox is shown only when automatic sending is active, email
			// sending is checked and the global wl_dirmail setting is true. It is called from the
			// constructor and whenever the send checkbox changes.
			ewChEnvioAut.Visible = this._EnvioAutomaticoActivo && ewchEnviarFraElectrEmail.Checked && Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_dirmail"));
		}

        #endregion Eventos

        #region Metodos privados

       
        #region Control de hasta 500 lineas comentario

        /// <summary>
        /// Constructores varios 
        /// </summary>
        /// <param name="toDatosFraElectronicaDoc">Objeto de facturación electrónica</param>
        private void constructorVarios(DatosFraElectronicaDoc toDatosFraElectronicaDoc)
        {
            // Screen options are set at runtime, overriding the values the designer assigns.
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = true;
            _MostrarCrearTareaProgramada = false;

            _Pantalla = "DATOSFRAELECTRDOC";

            btManteClientes.Image = global::brinoria.images.Properties.Resources.maintenance_16;
            btManteClientes._NombreManteNet = "CLIENTES";
            btManteClientes._Form = "Clientes";

            // Replaces the designer's browser filter with one using the current company code, so
            // only that company's templates with basep false can be chosen.
            txtPleFact._Browser_Condicion = "empresa = '" + _lcEmpresa + "' and basep = cast(0 as bit)";

            // The export combo gets its data source before binding sets its SelectedValue in
            // accionesLoad.
            preparaComboTipoxExport();

            _DatosFraElectronicaDoc = toDatosFraElectronicaDoc;

            // This clone is the snapshot that Cancel restores from.
            _CopiaDatosFraElectronicaDoc = toDatosFraElectronicaDoc._Clonar();

            if (_DatosFraElectronicaDoc._Documento != null && _DatosFraElectronicaDoc._Documento is obveVanFRA && _DatosFraElectronicaDoc._CentrosAdministrativosFactura != null)
            {
                // Invoice centres are duplicated only for invoice documents that have centres. The
                // duplicate is what restaurarCentrosAdministrativosFactura writes back.
                _CopiaCentrosAdministrativosFactura = _DatosFraElectronicaDoc._CentrosAdministrativosFactura._Duplicar();
            }

            // Sets the initial visibility of the automatic-send checkbox. Its value is only bound
            // later, in binding.
            _CheckEnvioAutomatico();
        }

		#endregion Control de hasta 500 lineas comentario

        /// <summary>
        /// Preparar combo de tipos de export
        /// </summary>
        private void preparaComboTipoxExport()
        {
            //Preparar tipos de contactos
            DataTable t = new DataTable();
            // Each row pairs the enum's integer value ("id") with its description ("nombre"). The
            // rows follow the order of Enum.GetValues.
            t.Columns.Add("id", typeof(Int32));
            t.Columns.Add("nombre", typeof(System.String));
            foreach (ewTiposExportacion enum_row in Enum.GetValues(typeof(ewTiposExportacion)))
            {
                t.Rows.Add((int)enum_row, FUNCTIONS._GetEnumDescription(enum_row));
            }
            ewcmbTiposExport.DataSource = t;
            ewcmbTiposExport.ValueMember = "id";
            ewcmbTiposExport.DisplayMember = "nombre";
            ewcmbTiposExport.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Subscripcion a eventos
        /// </summary>
        private void subscripcionEventos()
        {
            // Handlers are attached only after the data object exists, and only at runtime,
            // outside the designer path.
            btDocAceptar1.Click += new System.EventHandler(btDocAceptar1_Click);
            btDocCancelar1.Click += new System.EventHandler(btDocCancelar1_Click);
            cmdInfoFormato.Load += new System.EventHandler(this.cmdInfoFormato_Load);
            ewcmbEmail.SelectedIndexChanged += new System.EventHandler(ewcmbEmail_SelectedIndexChanged);
            ewradioEmailCliente.Click += new System.EventHandler(this.ewRadioCambioTipoEmail_Click);
            ewradioOtroEmail.Click += new System.EventHandler(this.ewRadioCambioTipoEmail_Click);
            txtPleFact._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPleFact__Codigo_Cambiado);
            ewCmbFormatoFrae.Enter += new System.EventHandler(ewCmbFormatoFrae_Enter);
            ewCmbFormatoFrae.SelectedIndexChanged += new System.EventHandler(ewCmbFormatoFrae_SelectedIndexChanged);
            btCentrosAdmin.Click += new System.EventHandler(btCentrosAdmin_Click);
        }

        /// <summary>
        /// Cancelar subscripcion a eventos
        /// </summary>
        private void cancelarSubscripcionEventos()
        {
            // Called from OnClosing so that the handlers stop reacting while the form is being
            // closed.
            btDocAceptar1.Click -= new System.EventHandler(btDocAceptar1_Click);
            btDocCancelar1.Click -= new System.EventHandler(btDocCancelar1_Click);
            cmdInfoFormato.Load -= new System.EventHandler(this.cmdInfoFormato_Load);
            ewcmbEmail.SelectedIndexChanged -= new System.EventHandler(ewcmbEmail_SelectedIndexChanged);
            ewradioEmailCliente.CheckedChanged -= new System.EventHandler(this.ewRadioCambioTipoEmail_Click);
            ewradioOtroEmail.CheckedChanged -= new System.EventHandler(this.ewRadioCambioTipoEmail_Click);
            txtPleFact._Codigo_Cambiado -= new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPleFact__Codigo_Cambiado);
            ewCmbFormatoFrae.Enter -= new System.EventHandler(ewCmbFormatoFrae_Enter);
            ewCmbFormatoFrae.SelectedIndexChanged -= new System.EventHandler(ewCmbFormatoFrae_SelectedIndexChanged);
            btCentrosAdmin.Click -= new System.EventHandler(btCentrosAdmin_Click);
        }

        #endregion
    }

}
