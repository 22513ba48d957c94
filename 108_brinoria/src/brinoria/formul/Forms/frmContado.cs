/*
 * Edits the walk-in customer data held in an ewDatosContado object for a sales document. The form
 * can also replace that data with an existing client or turn it into a new client linked to the
 * document. The second constructor binds each field to the object. After that, the handlers change
 * the object and call _Refresh to push the values back to the controls. There are three lookups: a
 * browser of stored walk-in entries fills every field, a client browser swaps the document's
 * client, and postal-code events keep town and province in step with the code. OnShown can lock
 * the whole form, which also unhooks the postal-code handlers. Dispose detaches the remaining
 * handlers through _liberarRecursos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.objetos;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// btDocAceptar1, btDocCancelar1, btSalir1, _oErrorProvider, _Pantalla and the _MessageBox
    /// overload used here are not declared in this class, so they come from FormSatelite.
    /// </summary>
    public class frmContado : FormSatelite
    {
        /// <summary>
        /// Every binding and handler reads and writes this object, and only the second constructor
        /// sets it.
        /// </summary>
        private Docsven.ewDatosContado _Contado = null;
        private object _oDocumento = null;
        /// <summary>
        /// The property is dynamic, so members such as _Cabecera, _Cliente and _TipoDocumento are
        /// resolved at run time against the real document type; if the type lacks a member, the
        /// call throws at that point.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
        }


        /// <summary>
        /// This constructor leaves _Contado and _oDocumento null and adds no bindings, so the
        /// handlers below that touch them depend on the other constructor.
        /// </summary>
        public frmContado()
        {
            InitializeComponent();
            this._Pantalla = "CLICONTA";
        }


        public frmContado(ref Docsven.ewDatosContado toContado, object toDocVenta)
        {
            InitializeComponent();

            this._Pantalla = "CLICONTA";

            // These assignments come after InitializeComponent, so they replace the images the
            // designer loaded from resources.
            btBrowCliente.Image = brinoria.images.Properties.Resources.search_16;
            btBrowContado.Image = brinoria.images.Properties.Resources.search_16;

            _Contado = toContado;
            _oDocumento = toDocVenta;

            #region Wl_Torbetro
            // With wl_torbetro the name is capped at 35 characters, otherwise 120. Either value
            // replaces the designer's MaxLength of 50.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                txtNombre.MaxLength = 35;
            else
                txtNombre.MaxLength = 120;
            #endregion
        
            #region Bindings
            // formattingEnabled is true and no update mode is given, so WinForms uses
            // OnValidation: an edit reaches _Contado only when the control validates, for example
            // when the user tabs out.
            txtNombre.DataBindings.Add("Text", _Contado, "_Nombre", true);
            txtCif.DataBindings.Add("Text", _Contado, "_Cif", true);
            if (!DesignMode)
            {
                // The CIF length comes from the global field-length dictionary, so the designer
                // gives this control no fixed MaxLength.
                this.txtCif.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif));
            }
            
            txtDireccion.DataBindings.Add("Text", _Contado, "_Direccion", true);
            // The postal-code and country controls bind their _Codigo property instead of Text,
            // and the email control binds _Web.
            txtCodPostal.DataBindings.Add("_Codigo", _Contado, "_CodPost", true);
            txtPoblacion.DataBindings.Add("Text", _Contado, "_Poblacion", true);
            txtProvincia.DataBindings.Add("Text", _Contado, "_Provincia", true);
            txtPais.DataBindings.Add("_Codigo", _Contado, "_Pais", true);
            txtTelefono.DataBindings.Add("Text", _Contado, "_Telefono", true);
            txtEmail.DataBindings.Add("_Web", _Contado, "_Email", true);

            // These two events are wired here instead of in the designer so that
            // Form_BloquearControles and _liberarRecursos can detach them with matching delegates.
            this.txtCodPostal._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPostal__Codigo_Cambiado);
            this.txtCodPostal._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(Evento_CodigoDiccionario_Establecido);
            #endregion
        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The null test runs first because the rest is evaluated dynamically. The lock applies
            // only to sale invoices that are read-only or whose _Asi is not blank; for example, an
            // invoice with _Solo_Lectura false and _Asi "12" is locked.
            if (_Documento != null && _Documento._TipoDocumento == eTipoDocumento.FacturaVenta && (_Documento._Solo_Lectura || !string.IsNullOrWhiteSpace(_Documento._Asi)))
                Form_BloquearControles();

            // Focus goes to the name field with the caret at position 0 and nothing selected.
            txtNombre.Focus();
            txtNombre.Select(0, 0);
        }


        /// <summary>
        /// Every input is made read-only, and the two browsers, accept and convert are disabled,
        /// which leaves only cancel and exit. Removing a newly built delegate works because
        /// delegate equality compares target and method. Once removed, later postal-code changes no
        /// longer write to _Contado.
        /// </summary>
        private void Form_BloquearControles()
        {
            txtCif.ReadOnly = true;
            txtPoblacion.ReadOnly = true;
            txtDireccion.ReadOnly = true;
            txtNombre.ReadOnly = true;
            txtPoblacion.ReadOnly = true;
            txtProvincia.ReadOnly = true;
            txtTelefono.ReadOnly = true;
            txtEmail._ReadOnly = true;
            btBrowCliente.Enabled = false;
            btBrowContado.Enabled = false;
            btDocAceptar1.Enabled = false;
            btConvertir.Enabled = false;
            txtPais._ReadOnly = true;
            txtCodPostal._ReadOnly = true;
            this.txtCodPostal._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPostal__Codigo_Cambiado);
            this.txtCodPostal._CodigoDiccionario_Establecido -= new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(Evento_CodigoDiccionario_Establecido);
        }

        /// <summary>
        /// ReadValue copies each _Contado property into its control; call this after code assigns
        /// the object directly. Index 0 is used because the constructor adds exactly one binding
        /// per control.
        /// </summary>
        public void _Refresh()
        {
            txtNombre.DataBindings[0].ReadValue();
            txtCif.DataBindings[0].ReadValue();
            txtDireccion.DataBindings[0].ReadValue();
            // The postal control's _CodigosDiccionarioBrowser flag is raised only for the duration
            // of its own read and lowered straight after.
            txtCodPostal._CodigosDiccionarioBrowser = true;
            txtCodPostal.DataBindings[0].ReadValue();
            txtCodPostal._CodigosDiccionarioBrowser = false;
            txtPoblacion.DataBindings[0].ReadValue();
            txtProvincia.DataBindings[0].ReadValue();
            txtPais.DataBindings[0].ReadValue();
            txtTelefono.DataBindings[0].ReadValue();
            txtEmail.DataBindings[0].ReadValue();
        }


        /// <summary>
        /// The stored-entries browser must return its row as a dictionary with a name key and a CIF
        /// key, each in upper or lower case. If either is missing, the only effect is a warning.
        /// </summary>
        private void BtBrowContado__Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                DataTable dt = null;

                //Comprobar que el answer's mantenimiento tiene las claves correctas
                if (btBrowContado._CodigosDiccionario == null || !(btBrowContado._CodigosDiccionario.ContainsKey("NOMBRE") || btBrowContado._CodigosDiccionario.ContainsKey("nombre")) || !(btBrowContado._CodigosDiccionario.ContainsKey("CIF") || btBrowContado._CodigosDiccionario.ContainsKey("cif")))
                    _MessageBox("La clave de resultado del browser de clientes contado debe ser NOMBRE, CIF", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                else
                {
                    // The upper-case key wins when both spellings are present.
                    string tcNombre = btBrowContado._CodigosDiccionario.ContainsKey("NOMBRE") ? btBrowContado._CodigosDiccionario["NOMBRE"].ToString() : btBrowContado._CodigosDiccionario["nombre"].ToString(),
                           tcCif = btBrowContado._CodigosDiccionario.ContainsKey("CIF") ? btBrowContado._CodigosDiccionario["CIF"].ToString() : btBrowContado._CodigosDiccionario["cif"].ToString();

                    // The lookup is by name only; an empty result leaves _Contado and the controls
                    // unchanged.
                    dt = _Contado._Consultar_Por_Nombre(tcNombre);

                    if (dt.Rows.Count > 0)
                    {
                        // ISNULL maps a null CIF to '' so that an empty selected CIF matches it,
                        // and single quotes are doubled for the filter syntax; for example, O'B
                        // becomes 'O''B'.
                        dt.DefaultView.RowFilter = "ISNULL(cif, '') = '" + tcCif.Replace("'", "''") + "'";
                        DataTable dtFiltrado = dt.DefaultView.ToTable();
                        // If no row matches the CIF, the rows found by name are kept.
                        if (dtFiltrado.Rows.Count > 0)
                            dt = dtFiltrado;

                        // Only the first remaining row is used. It is the first CIF match, or else
                        // the first row found by name.
                        _Contado._Nombre = dt.Rows[0]["nombre"].ToString();
                        _Contado._Direccion = dt.Rows[0]["direccion"].ToString();
                        _Contado._CodPost = dt.Rows[0]["codpost"].ToString();
                        _Contado._Poblacion = dt.Rows[0]["poblacion"].ToString();
                        _Contado._Provincia = dt.Rows[0]["provincia"].ToString();
                        _Contado._Pais = dt.Rows[0]["pais"].ToString();
                        _Contado._Cif = dt.Rows[0]["cif"].ToString();
                        _Contado._Telefono = dt.Rows[0]["telefono"].ToString();
                        _Contado._Email = dt.Rows[0]["email"].ToString().Trim();

                        // The assignments above went to the object rather than the controls, so
                        // they are read back here.
                        this._Refresh();
                    }
                }

                dt = null;
            }
        }


        /// <summary>
        /// A selected client replaces the walk-in data. The stored entry is deleted, the client
        /// code is written to the document, and the dialog is then closed with either cancel or OK.
        /// </summary>
        private void btBrowCliente__Click_After(bool tlAceptar)
        {
            string tcId = "";

            if (tlAceptar)
            {
                // Under wl_torbetro, btBrowCliente__Click_Before has switched the key, so this
                // value is the ERP code.
                tcId = btBrowCliente._Codigo;

                //Si no esta en blanco el campo del answer's mantenimiento... --el usuario ha clicado el intro o el doble de un registro
                if (!string.IsNullOrWhiteSpace(tcId))
                {
                    //Eliminar los datos de pantalla contados en la tabla
                    if (_Contado._Delete() == false)
                    {
                        // The delete runs before the document is touched, so a failure here leaves
                        // the document unchanged.
                        _MessageBox("No se ha podido eliminar los datos de contado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // A DocumentoBase takes the client code on its own _Cliente. Other documents
                    // take it on _Cabecera, as _ClienteERP under wl_torbetro and _Cliente otherwise.
                    if (_Documento is DocumentoBase)
                    {
                        _Documento._Cliente = tcId;

                        // The code is read back after being set. If it holds, cancel is clicked;
                        // otherwise, setting DialogResult closes the modal dialog with OK.
                        if (_Documento._Cliente == tcId)
                        {
                            btDocCancelar1.PerformClick();
                            return;
                        }

                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        _Documento._Cabecera._ClienteERP = tcId;
                    }
                    else
                    {
                        _Documento._Cabecera._Cliente = tcId;
                    }

                    // This check reads _Cabecera._Cliente in both branches, including the
                    // wl_torbetro one that wrote _ClienteERP.
                    if (_Documento._Cabecera._Cliente == tcId)
                    {
                        btDocCancelar1.PerformClick();
                        return;
                    }

                    this.DialogResult = DialogResult.OK;
                }
            }
        }


        private void txtCodPostal__Codigo_Cambiado()
        {
            // The population and province are looked up from the code just entered.
            CPostal Provpobla = new CPostal(txtCodPostal._Codigo);
            string tcPobla = Provpobla._Poblacion;
            string tcProvi = Provpobla._Provincia;

            // Both must be non-blank; otherwise _Contado keeps its previous town, province and
            // postal code.
            if (!string.IsNullOrWhiteSpace(tcPobla) && !string.IsNullOrWhiteSpace(tcProvi))
            {
                _Contado._Poblacion = tcPobla;
                _Contado._Provincia = tcProvi;
                _Contado._CodPost = txtCodPostal._Codigo;
            }
        }


        /// <summary>
        /// The checks run in order: name from _Contado, then the CIF from the text box under
        /// wl_torbetro. The walk-in data is saved before the client is created, so it persists even
        /// if creation fails.
        /// </summary>
        private void btConvertir_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Contado._Nombre))
            {
                _MessageBox("Debe introducir nombre de cliente para la conversión.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                txtNombre.Focus();
                return;
            }

            // Under wl_torbetro a CIF is also required before converting.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                if (string.IsNullOrWhiteSpace(txtCif.Text))
                {
                    _MessageBox("Debe introducir un CIF de cliente para la conversión.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    txtCif.Focus();
                    return;
                }
            }

            if (!_Contado._Save())
            {
                _MessageBox("No se ha podido guardar los datos de contado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }


            Cliente t_cliente = new Cliente();
            string tcCodOld = "";
            string tcCodEwERPOld = "";

            // The rate always comes from the document's company. Seller, payment method and
            // currency come from the header when the document type exposes _Cabecera, and from
            // global settings otherwise.
            string tcTarifa = Empresa._NewEmpresa(_Documento._Empresa)._TarifaPret;
            // GetProperty looks at the document's run-time type, matching how the dynamic calls
            // resolve.
            Type toTipoDoc = _Documento.GetType();
            string tcVende = toTipoDoc.GetProperty("_Cabecera") != null ? _Documento._Cabecera._Vendedor : Convert.ToString(EW_GLOBAL._GetVariable("wc_vendedor"));
            string tcFpago = toTipoDoc.GetProperty("_Cabecera") != null ? _Documento._Cabecera._FormaPago : EW_GLOBAL._Empresa._FormaPagoCuota;
            string tcDivisa = toTipoDoc.GetProperty("_Cabecera") != null ? _Documento._Cabecera._Divisa : EW_GLOBAL._GetVariable("wc_moneda").ToString();

            // tcCodOld is still empty here and is passed as the code argument of _New.
            if (!t_cliente._New(Cliente._Tipo_Cliente_New.ConFormulario, tcCodOld, _Contado._Cif, _Contado._Nombre, _Contado._Direccion, _Contado._CodPost, "", _Contado._Telefono, tcVende, tcFpago, tcTarifa, "", "", tcDivisa, _Contado._Poblacion, _Contado._Provincia, _Contado._Pais, _Contado._Email, "", "", "", "", "", "", "", ""))
            {
                // If _New leaves _Error_Message blank, the fixed text below is shown instead.
                string tcMensaje = t_cliente._Error_Message;

                //Si el mensaje está en blanco ponemos un mensaje por defecto
                if (string.IsNullOrWhiteSpace(tcMensaje))
                    tcMensaje = "No se ha podido convertir el cliente de contado.";

                FUNCTIONS._MessageBox(tcMensaje, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, this);

                return;
            }
            else
            {
                // A new, unplaced maintenance button is clicked in code to open the client
                // maintenance for the new code.
                new botones.btManteClientes() { _Codigo = t_cliente._Codigo }.PerformClick();
            }

            tcCodOld = t_cliente._Codigo;
            tcCodEwERPOld = t_cliente._ClienteERP;

            // The same _Cabecera test decides where the document's current client code is read
            // from.
            string tcClienteDoc = toTipoDoc.GetProperty("_Cabecera") != null ? _Documento._Cabecera._Cliente : _Documento._Cliente;

            // If the document already holds the new code, nothing else happens and the dialog
            // stays open.
            if (tcClienteDoc != tcCodOld)
            {
                if (_Contado._Delete() == false)
                {
                    _MessageBox("No se ha podido eliminar los datos de contado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                // The message shows the ERP code when the new client is a _Torbetro client, and the
                // local code otherwise. The same choice decides which document field gets linked
                // below.
                _MessageBox("Se ha convertido el cliente de contado al cliente con código " + ((t_cliente._Torbetro == true) ? tcCodEwERPOld : tcCodOld) + " correctamente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

                //Vincular el código del cliente
                if (t_cliente._Torbetro == false)
                {
                    // A non-_Torbetro client is linked through the local code, on the header or on
                    // the document itself.
                    if (toTipoDoc.GetProperty("_Cabecera") != null)
                        _Documento._Cabecera._Cliente = tcCodOld;
                    else
                        _Documento._Cliente = tcCodOld;
                }
                else
                {
                    // A _Torbetro client is linked through the ERP code instead.
                    if (toTipoDoc.GetProperty("_Cabecera") != null)
                        _Documento._Cabecera._ClienteERP = tcCodEwERPOld;
                    else
                        _Documento._ClienteERP = tcCodEwERPOld;
                }

                // Cancel closes the dialog once the document has been relinked.
                this.btDocCancelar1.PerformClick();
            }
        }


        /// <summary>
        /// The name check reads the control, not _Contado. DialogResult is set to OK first and
        /// reset to None on any failure, and None keeps the dialog open.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            #region Validaciones
            if (string.IsNullOrWhiteSpace(txtNombre.Text))
            {
                _MessageBox("No puede dejar el campo 'Nombre' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            this.DialogResult = DialogResult.OK;
            #endregion

            #region Wl__Clivar_Obl
            // With wl_clivar_obl on, CIF, address, postal code, population, phone and email are
            // required in that order, and the first blank one stops the check. Province and
            // country are not checked.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_clivar_obl")))
            {
                if (string.IsNullOrWhiteSpace(txtCif.Text))
                {
                    _MessageBox("No puede dejar el campo 'CIF' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtDireccion.Text))
                {
                    _MessageBox("No puede dejar el campo 'Dirección' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtCodPostal._Codigo))
                {
                    _MessageBox("No puede dejar el campo 'C.Postal' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtPoblacion.Text))
                {
                    _MessageBox("No puede dejar el campo 'Población' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtTelefono.Text))
                {
                    _MessageBox("No puede dejar el campo 'Teléfono' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtEmail._Web))
                {
                    _MessageBox("No puede dejar el campo 'Email' en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }               
            }
            #endregion
        }


        /// <summary>
        /// Under wl_torbetro the client browser is keyed and listed by CLIENTEERP, so the code it
        /// returns is the ERP code.
        /// </summary>
        private void btBrowCliente__Click_Before(ref bool tlOk)
        {
            #region Wl_Torbetro
            // When the flag is off, the designer settings apply, and nothing here sets them back
            // once they have been changed.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                btBrowCliente._Clave = "CLIENTEERP";
                btBrowCliente._Campos = "clienteerp,nombre";
            }
            #endregion
        }


        /// <summary>
        /// For each of code, population and province, the lower-case key is tried before the
        /// upper-case one. A key missing in both spellings leaves that control as it was, and the
        /// control values are then copied into _Contado.
        /// </summary>
        private void txtCodPostal__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                if (txtCodPostal._CodigosDiccionario.ContainsKey("codigo"))
                    txtCodPostal._Codigo = txtCodPostal._CodigosDiccionario["codigo"].ToString();
                else if (txtCodPostal._CodigosDiccionario.ContainsKey("CODIGO"))
                    txtCodPostal._Codigo = txtCodPostal._CodigosDiccionario["CODIGO"].ToString();

                if (txtCodPostal._CodigosDiccionario.ContainsKey("poblacion"))
                    txtPoblacion.Text = txtCodPostal._CodigosDiccionario["poblacion"].ToString();
                else if (txtCodPostal._CodigosDiccionario.ContainsKey("POBLACION"))
                    txtPoblacion.Text = txtCodPostal._CodigosDiccionario["POBLACION"].ToString();


                if (txtCodPostal._CodigosDiccionario.ContainsKey("provincia"))
                    txtProvincia.Text = txtCodPostal._CodigosDiccionario["provincia"].ToString();
                else if (txtCodPostal._CodigosDiccionario.ContainsKey("PROVINCIA"))
                    txtProvincia.Text = txtCodPostal._CodigosDiccionario["PROVINCIA"].ToString();


                _Contado._Poblacion = txtPoblacion.Text;
                _Contado._Provincia = txtProvincia.Text;
                _Contado._CodPost = txtCodPostal._Codigo;
            }
        }


        /// <summary>
        /// This does the same mapping as the browser handler. Here each chained assignment sets
        /// _Contado and the control to the same dictionary value in one step.
        /// </summary>
        private void Evento_CodigoDiccionario_Establecido()
        {
            if (txtCodPostal._CodigosDiccionario.ContainsKey("codigo"))
            {
                _Contado._CodPost = txtCodPostal._Codigo = txtCodPostal._CodigosDiccionario["codigo"].ToString();
            }
            else if (txtCodPostal._CodigosDiccionario.ContainsKey("CODIGO"))
            {
                _Contado._CodPost = txtCodPostal._Codigo = txtCodPostal._CodigosDiccionario["CODIGO"].ToString();
            }

            if (txtCodPostal._CodigosDiccionario.ContainsKey("poblacion"))
            {
                _Contado._Poblacion = txtPoblacion.Text = txtCodPostal._CodigosDiccionario["poblacion"].ToString();
            }
            else if (txtCodPostal._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                _Contado._Poblacion = txtPoblacion.Text = txtCodPostal._CodigosDiccionario["POBLACION"].ToString();
            }


            if (txtCodPostal._CodigosDiccionario.ContainsKey("provincia"))
            {
                _Contado._Provincia = txtProvincia.Text = txtCodPostal._CodigosDiccionario["provincia"].ToString();
            }
            else if (txtCodPostal._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _Contado._Provincia = txtProvincia.Text = txtCodPostal._CodigosDiccionario["PROVINCIA"].ToString();
            }
        }


        /// <summary>
        /// The Enabled check keeps F4 from opening the client browser once the form is locked.
        /// </summary>
        private void txtNombre_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 && btBrowCliente.Enabled)
                btBrowCliente.PerformClick();
        }


        /// <summary>
        /// This detaches the handlers wired by the designer and by the constructor. Removing a
        /// delegate that is no longer attached, as after Form_BloquearControles, has no effect.
        /// </summary>
        private void _liberarRecursos()
        {
            this.txtCodPostal._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPostal__Codigo_Cambiado);
            this.txtCodPostal._CodigoDiccionario_Establecido -= new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(Evento_CodigoDiccionario_Establecido);
            this.btDocAceptar1.Click -= new EventHandler(btDocAceptar1_Click);
            this.txtNombre.KeyUp -= new KeyEventHandler(txtNombre_KeyUp);
            this.btBrowCliente._Click_Before -= new botones.btBrowser._Click_Before_Handler(btBrowCliente__Click_Before);
            this.btBrowCliente._Click_After -= new botones.btBrowser._Click_After_Handler(btBrowCliente__Click_After);
            this.btBrowContado._Click_After -= new botones.btBrowser._Click_After_Handler(BtBrowContado__Click_After);
            this.txtCodPostal._Browser_Click_After -= new ewtxtcodlabel.Delegar_Browser_After(txtCodPostal__Browser_Click_After);
        }



        /// <summary>
        /// This handler does nothing; the browser's work happens in BtBrowContado__Click_After.
        /// </summary>
        private void btBrowContado_Click(object sender, EventArgs e)
        {

        }

    

        /// <summary>
        /// Handlers are released before the designer components are disposed, and the base class
        /// runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _liberarRecursos();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContado));
            this.txtNombre = new brinoria.objetos.ewtextbox();
            this.btBrowCliente = new brinoria.botones.btBrowCliente();
            this.btBrowContado = new brinoria.botones.btBrowser();
            this.txtEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtCif = new brinoria.txtbox.Clases.ewTxtCIF();
            this.txtCodPostal = new brinoria.txtbox.UserControls.txtCodPos();
            this.txtPais = new brinoria.txtbox.UserControls.txtPaises();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.btConvertir = new brinoria.objetos.ewbutton();
            this.toolTipContado = new System.Windows.Forms.ToolTip(this.components);
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel10 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel10.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(533, 428);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(527, 428);
            this.btSalir1.Size = new System.Drawing.Size(120, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(408, 428);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtNombre
            // 
            this.txtNombre._CanChangeStyle = false;
            this.txtNombre._DescripcionError = "";
            this.txtNombre._DescripcionOpcional = null;
            this.txtNombre._EditMode = false;
            this.txtNombre._ErrorValidation = false;
            this.txtNombre._EsOpcionalConfigUser = false;
            this.txtNombre._NoMostrarTecladoTactil = false;
            this.txtNombre._PasswordChar = '\0';
            this.txtNombre._PermitirConfigUser = true;
            this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNombre._SoloNumeros = false;
            this.txtNombre._Tactil_Teclat_Numeric = false;
            this.txtNombre._Tooltip = "";
            this.txtNombre._UsuarioPermiteConfigUser = false;
            this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtNombre.Location = new System.Drawing.Point(2, 2);
            this.txtNombre.Margin = new System.Windows.Forms.Padding(2);
            this.txtNombre.MaxLength = 50;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(560, 27);
            this.txtNombre.TabIndex = 0;
            this.txtNombre.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNombre_KeyUp);
            // 
            // btBrowCliente
            // 
            this.btBrowCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowCliente._OrderBy = null;
            this.btBrowCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowCliente._Tooltip = "";
            this.btBrowCliente.FlatAppearance.BorderSize = 0;
            this.btBrowCliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowCliente.Image = ((System.Drawing.Image)(resources.GetObject("btBrowCliente.Image")));
            this.btBrowCliente.Location = new System.Drawing.Point(597, 2);
            this.btBrowCliente.Margin = new System.Windows.Forms.Padding(2);
            this.btBrowCliente.Name = "btBrowCliente";
            this.btBrowCliente.NombreMantenimiento = "CLIENTES";
            this.btBrowCliente.Size = new System.Drawing.Size(26, 29);
            this.btBrowCliente.TabIndex = 2;
            this.btBrowCliente.TabStop = false;
            this.toolTipContado.SetToolTip(this.btBrowCliente, "Listado de clientes");
            this.btBrowCliente.UseVisualStyleBackColor = true;
            this.btBrowCliente._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(this.btBrowCliente__Click_Before);
            this.btBrowCliente._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowCliente__Click_After);
            // 
            // btBrowContado
            // 
            this.btBrowContado._Campo_Predet = "nombre";
            this.btBrowContado._Campos = "cif,nombre";
            this.btBrowContado._Campos_No_Visibles = null;
            this.btBrowContado._Clave = "nombre,cif";
            this.btBrowContado._Codigo = null;
            this.btBrowContado._Condicion = "nombre != \'\' GROUP BY cif,nombre";
            this.btBrowContado._DataBase = "gestion";
            this.btBrowContado._GroupBy = null;
            this.btBrowContado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowContado._OrderBy = null;
            this.btBrowContado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowContado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowContado._Tabla = "contado";
            this.btBrowContado._Titulo = "Listado de clientes de contado";
            this.btBrowContado._Titulos_Campos = "CIF,Nombre";
            this.btBrowContado._Tooltip = "";
            this.btBrowContado.FlatAppearance.BorderSize = 0;
            this.btBrowContado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowContado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowContado.Image = ((System.Drawing.Image)(resources.GetObject("btBrowContado.Image")));
            this.btBrowContado.Location = new System.Drawing.Point(566, 2);
            this.btBrowContado.Margin = new System.Windows.Forms.Padding(2);
            this.btBrowContado.Name = "btBrowContado";
            this.btBrowContado.NombreMantenimiento = "";
            this.btBrowContado.Size = new System.Drawing.Size(26, 29);
            this.btBrowContado.TabIndex = 1;
            this.btBrowContado.TabStop = false;
            this.toolTipContado.SetToolTip(this.btBrowContado, "Listado de clientes de contado");
            this.btBrowContado.UseVisualStyleBackColor = true;
            this.btBrowContado._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.BtBrowContado__Click_After);
            this.btBrowContado.Click += new System.EventHandler(this.btBrowContado_Click);
            // 
            // txtEmail
            // 
            this.txtEmail._Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtEmail._ForzarEnviarActivado = false;
            this.txtEmail._MaxLength = 32767;
            this.txtEmail._Web = "";
            this.txtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtEmail.Location = new System.Drawing.Point(0, 0);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(511, 26);
            this.txtEmail.TabIndex = 0;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel8.Location = new System.Drawing.Point(4, 7);
            this.ewlabel8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(44, 19);
            this.ewlabel8.TabIndex = 0;
            this.ewlabel8.Text = "Email:";
            // 
            // txtCif
            // 
            this.txtCif._CanChangeStyle = false;
            this.txtCif._DescripcionError = "";
            this.txtCif._DescripcionOpcional = null;
            this.txtCif._EditMode = false;
            this.txtCif._ErrorValidation = false;
            this.txtCif._EsOpcionalConfigUser = false;
            this.txtCif._NoMostrarTecladoTactil = false;
            this.txtCif._PasswordChar = '\0';
            this.txtCif._PermitirConfigUser = true;
            this.txtCif._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCif._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCif._SoloNumeros = false;
            this.txtCif._Tactil_Teclat_Numeric = false;
            this.txtCif._Tooltip = "";
            this.txtCif._UsuarioPermiteConfigUser = false;
            this.txtCif._Validacion = true;
            this.txtCif.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtCif.Location = new System.Drawing.Point(116, 3);
            this.txtCif.Name = "txtCif";
            this.txtCif.Size = new System.Drawing.Size(320, 25);
            this.txtCif.TabIndex = 1;
            // 
            // txtCodPostal
            // 
            this.txtCodPostal._Alto_Despleg_Combo = 106;
            this.txtCodPostal._Ancho_Despleg_Combo = 229;
            this.txtCodPostal._AnchoCombo = 0;
            this.txtCodPostal._Autoload_Mante_FirstValue = false;
            this.txtCodPostal._Browser_Campo_Predet = "poblacion";
            this.txtCodPostal._Browser_Campos = "codigo,poblacion,provincia";
            this.txtCodPostal._Browser_Clave = "CODIGO,POBLACION,PROVINCIA";
            this.txtCodPostal._Browser_Database = "GESTION";
            this.txtCodPostal._Browser_Tabla = "CODPOS";
            this.txtCodPostal._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPostal._Browser_Titulos_Campos = "Código, Población, Provincia";
            this.txtCodPostal._CaracterAncho = ' ';
            this.txtCodPostal._Clave = "CODIGO";
            this.txtCodPostal._CodigosDiccionarioBrowser = false;
            this.txtCodPostal._Concepto = "poblacion";
            this.txtCodPostal._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPostal._CrearManteSiCodigoNoExiste = true;
            this.txtCodPostal._Database = "GESTION";
            this.txtCodPostal._DescripcionError = "";
            this.txtCodPostal._DescripcionOpcional = null;
            this.txtCodPostal._EditMode = false;
            this.txtCodPostal._Esconder_Label = true;
            this.txtCodPostal._EsOpcionalConfigUser = false;
            this.txtCodPostal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPostal._Len = 10;
            this.txtCodPostal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPostal._ListaTodosCodigos")));
            this.txtCodPostal._Mante = "CODPOS";
            this.txtCodPostal._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPostal._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPostal._Mostrar_Mensaje = true;
            this.txtCodPostal._Nombre = "NOMBRE";
            this.txtCodPostal._PermitirConfigUser = true;
            this.txtCodPostal._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPostal._Relleno = '0';
            this.txtCodPostal._Tabla = "CODPOS";
            this.txtCodPostal._TextBoxFixedWidth = 0;
            this.txtCodPostal._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPostal._UsuarioPermiteConfigUser = false;
            this.txtCodPostal._Valor_Vacio = true;
            this.txtCodPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPostal.Location = new System.Drawing.Point(116, 2);
            this.txtCodPostal.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPostal.Name = "txtCodPostal";
            this.txtCodPostal.Size = new System.Drawing.Size(507, 25);
            this.txtCodPostal.TabIndex = 1;
            this.txtCodPostal._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(this.txtCodPostal__Browser_Click_After);
            // 
            // txtPais
            // 
            this.txtPais._Alto_Despleg_Combo = 106;
            this.txtPais._Ancho_Despleg_Combo = 197;
            this.txtPais._AnchoCombo = 0;
            this.txtPais._Autoload_Mante_FirstValue = false;
            this.txtPais._Browser_Campo_Predet = "NOMBRE";
            this.txtPais._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPais._Browser_Clave = "CODIGO";
            this.txtPais._Browser_Database = "COMUNES";
            this.txtPais._Browser_Tabla = "PAISES";
            this.txtPais._Browser_Titulo = "Listado de paises";
            this.txtPais._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPais._CaracterAncho = ' ';
            this.txtPais._Clave = "CODIGO";
            this.txtPais._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPais._CrearManteSiCodigoNoExiste = true;
            this.txtPais._Database = "COMUNES";
            this.txtPais._DescripcionError = "";
            this.txtPais._DescripcionOpcional = null;
            this.txtPais._EditMode = false;
            this.txtPais._EsOpcionalConfigUser = false;
            this.txtPais._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPais._Len = 3;
            this.txtPais._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPais._ListaTodosCodigos")));
            this.txtPais._Mante = "PAISES";
            this.txtPais._Mensaje_No_Existe = "El código de país introducido no existe.";
            this.txtPais._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPais._Mostrar_Mensaje = true;
            this.txtPais._Nombre = "NOMBRE";
            this.txtPais._PermitirConfigUser = true;
            this.txtPais._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPais._Relleno = '0';
            this.txtPais._Tabla = "PAISES";
            this.txtPais._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPais._UsuarioPermiteConfigUser = false;
            this.txtPais._Valor_Vacio = true;
            this.txtPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPais.Location = new System.Drawing.Point(116, 2);
            this.txtPais.Margin = new System.Windows.Forms.Padding(2);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(507, 25);
            this.txtPais.TabIndex = 1;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel7.Location = new System.Drawing.Point(5, 5);
            this.ewlabel7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(63, 19);
            this.ewlabel7.TabIndex = 0;
            this.ewlabel7.Text = "Teléfono:";
            // 
            // txtTelefono
            // 
            this.txtTelefono._CanChangeStyle = false;
            this.txtTelefono._DescripcionError = "";
            this.txtTelefono._DescripcionOpcional = null;
            this.txtTelefono._EditMode = false;
            this.txtTelefono._ErrorValidation = false;
            this.txtTelefono._EsOpcionalConfigUser = false;
            this.txtTelefono._NoMostrarTecladoTactil = false;
            this.txtTelefono._PasswordChar = '\0';
            this.txtTelefono._PermitirConfigUser = true;
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTelefono._SoloNumeros = false;
            this.txtTelefono._Tactil_Teclat_Numeric = false;
            this.txtTelefono._Tooltip = "";
            this.txtTelefono._UsuarioPermiteConfigUser = false;
            this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtTelefono.Location = new System.Drawing.Point(116, 2);
            this.txtTelefono.Margin = new System.Windows.Forms.Padding(2);
            this.txtTelefono.MaxLength = 20;
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new System.Drawing.Size(507, 25);
            this.txtTelefono.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel1.Location = new System.Drawing.Point(4, 5);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(36, 19);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "País:";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel6.Location = new System.Drawing.Point(4, 5);
            this.ewlabel6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(80, 19);
            this.ewlabel6.TabIndex = 0;
            this.ewlabel6.Text = "Cod. Postal:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel4.Location = new System.Drawing.Point(4, 5);
            this.ewlabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(67, 19);
            this.ewlabel4.TabIndex = 0;
            this.ewlabel4.Text = "Provincia:";
            // 
            // txtProvincia
            // 
            this.txtProvincia._CanChangeStyle = false;
            this.txtProvincia._DescripcionError = "";
            this.txtProvincia._DescripcionOpcional = null;
            this.txtProvincia._EditMode = false;
            this.txtProvincia._ErrorValidation = false;
            this.txtProvincia._EsOpcionalConfigUser = false;
            this.txtProvincia._NoMostrarTecladoTactil = false;
            this.txtProvincia._PasswordChar = '\0';
            this.txtProvincia._PermitirConfigUser = true;
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtProvincia.Location = new System.Drawing.Point(116, 2);
            this.txtProvincia.Margin = new System.Windows.Forms.Padding(2);
            this.txtProvincia.MaxLength = 30;
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(507, 25);
            this.txtProvincia.TabIndex = 1;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel5.Location = new System.Drawing.Point(4, 7);
            this.ewlabel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(70, 19);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Población:";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion._CanChangeStyle = false;
            this.txtPoblacion._DescripcionError = "";
            this.txtPoblacion._DescripcionOpcional = null;
            this.txtPoblacion._EditMode = false;
            this.txtPoblacion._ErrorValidation = false;
            this.txtPoblacion._EsOpcionalConfigUser = false;
            this.txtPoblacion._NoMostrarTecladoTactil = false;
            this.txtPoblacion._PasswordChar = '\0';
            this.txtPoblacion._PermitirConfigUser = true;
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtPoblacion.Location = new System.Drawing.Point(116, 3);
            this.txtPoblacion.Margin = new System.Windows.Forms.Padding(2);
            this.txtPoblacion.MaxLength = 30;
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(507, 25);
            this.txtPoblacion.TabIndex = 1;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel3.Location = new System.Drawing.Point(4, 5);
            this.ewlabel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(68, 19);
            this.ewlabel3.TabIndex = 0;
            this.ewlabel3.Text = "Dirección:";
            // 
            // txtDireccion
            // 
            this.txtDireccion._CanChangeStyle = false;
            this.txtDireccion._DescripcionError = "";
            this.txtDireccion._DescripcionOpcional = null;
            this.txtDireccion._EditMode = false;
            this.txtDireccion._ErrorValidation = false;
            this.txtDireccion._EsOpcionalConfigUser = false;
            this.txtDireccion._NoMostrarTecladoTactil = false;
            this.txtDireccion._PasswordChar = '\0';
            this.txtDireccion._PermitirConfigUser = true;
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtDireccion.Location = new System.Drawing.Point(116, 2);
            this.txtDireccion.Margin = new System.Windows.Forms.Padding(2);
            this.txtDireccion.MaxLength = 50;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(507, 25);
            this.txtDireccion.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewlabel2.Location = new System.Drawing.Point(4, 6);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(32, 19);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "CIF:";
            // 
            // btConvertir
            // 
            this.btConvertir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConvertir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btConvertir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btConvertir._Tooltip = "";
            this.btConvertir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btConvertir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btConvertir.Location = new System.Drawing.Point(9, 428);
            this.btConvertir.Margin = new System.Windows.Forms.Padding(2);
            this.btConvertir.Name = "btConvertir";
            this.btConvertir.Size = new System.Drawing.Size(133, 44);
            this.btConvertir.TabIndex = 1;
            this.btConvertir.TabStop = false;
            this.btConvertir.Text = "Convertir en cliente";
            this.btConvertir.UseVisualStyleBackColor = true;
            this.btConvertir.Click += new System.EventHandler(this.btConvertir_Click);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1.C_Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(643, 27);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Nombre cliente";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(643, 27);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel10
            // 
            this.ewpanel10.Controls.Add(this.btBrowCliente);
            this.ewpanel10.Controls.Add(this.txtNombre);
            this.ewpanel10.Controls.Add(this.btBrowContado);
            this.ewpanel10.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel10.Location = new System.Drawing.Point(3, 30);
            this.ewpanel10.Name = "ewpanel10";
            this.ewpanel10.Size = new System.Drawing.Size(632, 36);
            this.ewpanel10.TabIndex = 1;
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2.C_Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(643, 27);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Datos personales";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 69);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(643, 27);
            this.ewPanelTitulo2.TabIndex = 2;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.txtTelefono);
            this.ewpanel3.Controls.Add(this.ewlabel7);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 312);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(625, 29);
            this.ewpanel3.TabIndex = 9;
            // 
            // ewpanel9
            // 
            this.ewpanel9.AutoSize = true;
            this.ewpanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel9.Controls.Add(this.txtCif);
            this.ewpanel9.Controls.Add(this.ewlabel2);
            this.ewpanel9.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(3, 99);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(439, 31);
            this.ewpanel9.TabIndex = 3;
            // 
            // ewpanel8
            // 
            this.ewpanel8.AutoSize = true;
            this.ewpanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel8.Controls.Add(this.txtDireccion);
            this.ewpanel8.Controls.Add(this.ewlabel3);
            this.ewpanel8.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(3, 136);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(625, 29);
            this.ewpanel8.TabIndex = 4;
            // 
            // ewpanel5
            // 
            this.ewpanel5.AutoSize = true;
            this.ewpanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel5.Controls.Add(this.txtProvincia);
            this.ewpanel5.Controls.Add(this.ewlabel4);
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(3, 242);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(625, 29);
            this.ewpanel5.TabIndex = 7;
            // 
            // ewpanel7
            // 
            this.ewpanel7.AutoSize = true;
            this.ewpanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel7.Controls.Add(this.txtCodPostal);
            this.ewpanel7.Controls.Add(this.ewlabel6);
            this.ewpanel7.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(3, 171);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(625, 29);
            this.ewpanel7.TabIndex = 5;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewpanel1);
            this.ewpanel2.Controls.Add(this.ewlabel8);
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 347);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(630, 42);
            this.ewpanel2.TabIndex = 10;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.txtEmail);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(116, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(511, 35);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewpanel6
            // 
            this.ewpanel6.AutoSize = true;
            this.ewpanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel6.Controls.Add(this.ewlabel5);
            this.ewpanel6.Controls.Add(this.txtPoblacion);
            this.ewpanel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(3, 206);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(625, 30);
            this.ewpanel6.TabIndex = 6;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.txtPais);
            this.ewpanel4.Controls.Add(this.ewlabel1);
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(3, 277);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(625, 29);
            this.ewpanel4.TabIndex = 8;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 10);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 9);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel10, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel8, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel7, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel6, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel9, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 2);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(9, 12);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 12;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(644, 407);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // frmContado
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 482);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Controls.Add(this.btConvertir);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmContado";
            this.Text = "Entrada del cliente - Ventas al contado";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btConvertir, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel10.ResumeLayout(false);
            this.ewpanel10.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel7.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The container owns toolTipContado, which InitializeComponent creates with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtextbox txtNombre;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewtextbox txtTelefono;
        private brinoria.objetos.ewbutton btConvertir;
        /// <summary>
        /// The designer sets this browser on table contado in database gestion: grouped by cif and
        /// nombre, keyed "nombre,cif", which gives the name and CIF keys BtBrowContado__Click_After
        /// checks.
        /// </summary>
        private brinoria.botones.btBrowser btBrowContado;
        private System.Windows.Forms.ToolTip toolTipContado;
        /// <summary>
        /// The designer sets this browser on maintenance CLIENTES. btBrowCliente__Click_Before
        /// switches its key and columns under wl_torbetro.
        /// </summary>
        private brinoria.botones.btBrowCliente btBrowCliente;
        private brinoria.txtbox.UserControls.txtPaises txtPais;
        /// <summary>
        /// The browser key here is upper-case CODIGO, POBLACION, PROVINCIA, so both postal handlers
        /// try lower-case and upper-case keys.
        /// </summary>
        private brinoria.txtbox.UserControls.txtCodPos txtCodPostal;
        private brinoria.txtbox.Clases.ewTxtCIF txtCif;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.txtbox.UserControls.txtEmail txtEmail;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel10;
        private brinoria.objetos.ewpanel ewpanel9;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
    }
}
