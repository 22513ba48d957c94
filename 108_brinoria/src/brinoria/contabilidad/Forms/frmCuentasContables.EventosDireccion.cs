/*
 * Handles the address, postal-code, bank-browser, classification and delivery-address events of
 * the account maintenance form. Each handler writes values to the _Cuenta business object and then
 * re-reads the bound controls through ActualizarControlVisualConValorDeNegocio, or it pushes
 * control text back with WriteValue. Worker accounts keep town and province on _Cuenta itself;
 * other accounts keep them on _DatosRelacionados._Domicilio. The postal-code handlers share
 * _lTxtCodPosEditadoPorUsuario and _cTxtCodPosCodigoCargado: Enter clears the edit flag, KeyDown
 * sets it, and _Codigo_Cambiado runs a lookup only after typing, then records the code and clears
 * the flag again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static brinoria.objetos.ExtensionesControles;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.docscompra;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.@contabilidad.Clases;

namespace brinoria.@contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        /// <summary>
        /// Builds the filter for the bank browser from the first character of wc_banco and, for
        /// client accounts only, the first two characters of wc_efec_dto, joined with OR. Example:
        /// "572" and "4315" give "(codigo like '5%' OR codigo like '43%')". Single quotes are
        /// doubled before they go into the SQL text.
        /// </summary>
        private void TxtBancoPrevisto__Browser_Click_Before(ref bool tlOk)
        {
            String lcCond;
            String lcWhere = "";
            lcCond = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco")).Trim();
            // Only the first character of the configured value is used as the prefix.
            if (!String.IsNullOrWhiteSpace(lcCond) && lcCond.Length > 0)
                lcWhere = "codigo like '" + lcCond.Substring(0, 1).Replace("'", "''") + "%'";

            // The second prefix applies only when the related data is a client.
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                lcCond = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_dto")).Trim();
                // At least two characters are needed because Substring(0, 2) would throw on a
                // shorter value; "OR" is added only if a first prefix already exists.
                if (!String.IsNullOrWhiteSpace(lcCond) && lcCond.Length > 1)
                    lcWhere += String.Format(" {0} codigo like '{1}%'", (String.IsNullOrEmpty(lcWhere) ? String.Empty : "OR"), lcCond.Substring(0, 2).Replace("'", "''"));
            }

            // Parentheses keep the one or two OR terms together as a single condition.
            txtBancoPrevisto._Browser_Condicion = "(" + lcWhere + ")";
        }

        /// <summary>
        /// Shows the account's error message whenever _Error_Message changes to a non-blank value,
        /// then blanks it; if blanking raises this event again, the blank check stops a second
        /// message box.
        /// </summary>
        private void _oCuenta_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (sender != null && e.PropertyName == "_Error_Message" && !string.IsNullOrWhiteSpace(_Cuenta._Error_Message))
            {
                _MessageBox(_Cuenta._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _Cuenta._Error_Message = string.Empty;
            }
        }

        /// <summary>
        /// Enables the maps button when any of the four address fields has a value. sender and e
        /// are not used, so _Codigo_Cambiado can call it with nulls.
        /// </summary>
        private void AllEwTxtDireccion_Leave(Object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.ewtxtPoblacion.Text) || !string.IsNullOrWhiteSpace(this.ewtxtProvincia.Text) || !string.IsNullOrWhiteSpace(this.ewtxtDireccion.Text) || !string.IsNullOrWhiteSpace(this.txtCodPos._Codigo))
                this.ewbtGoogleMaps.Enabled = true;
            else
                this.ewbtGoogleMaps.Enabled = false;
        }

        /// <summary>
        /// Clears the typed-edit flag so that _Codigo_Cambiado ignores changes that were not typed,
        /// then runs a lookup of the code already present; a copy is passed because _Existe_Codigo
        /// takes it by ref.
        /// </summary>
        private void TxtCodPos_Enter(Object sender, EventArgs e)
        {
            _lTxtCodPosEditadoPorUsuario = false;
            this.txtCodPos._MostrarMenuContextual = true;
            if (!this.txtCodPos._ReadOnly && !string.IsNullOrWhiteSpace(this.txtCodPos._Codigo))
            {
                string lcCodigoPostalBuscado = this.txtCodPos._Codigo; 
                this.txtCodPos._Existe_Codigo(ref lcCodigoPostalBuscado, false);
            }
        }

        /// <summary>
        /// Any key, including navigation keys, counts as a user edit for _Codigo_Cambiado.
        /// </summary>
        private void TxtCodPos_KeyDown(Object sender, KeyEventArgs e)
        {
            _lTxtCodPosEditadoPorUsuario = true;
        }

        /// <summary>
        /// Runs when the postal-code control fills its lookup dictionary. It does nothing while a
        /// record is only being shown or the state is 0. Otherwise it copies CODIGO, POBLACION and
        /// PROVINCIA into the business object and refreshes the town and province controls.
        /// </summary>
        private void TxtCodPos__CodigoDiccionario_Establecido()
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == 0)
                return;

            // The postal code is assigned only when the trimmed values differ, which avoids a
            // redundant property change.
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("CODIGO") && this._Cuenta._DatosRelacionados._Domicilio._CodigoPostal.Trim() != this.txtCodPos._CodigosDiccionario["CODIGO"].ToString().Trim() && this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != 0)
                this._Cuenta._DatosRelacionados._Domicilio._CodigoPostal = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();

            if (this.txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != 0)
                {
                    if (_EsTrabajador)
                        _Cuenta._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    else
                        _Cuenta._DatosRelacionados._Domicilio._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                }

                // Pulls the new town from the business object into the control, because it was set
                // on the object rather than on the text box.
                ActualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
            }

            if (this.txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != 0)
                {
                    if (_EsTrabajador)
                        _Cuenta._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    else
                        _Cuenta._DatosRelacionados._Domicilio._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                }

                ActualizarControlVisualConValorDeNegocio(ewtxtProvincia);
            }
        }

        /// <summary>
        /// Looks up a postal code the user has typed and fills in town and province. Example: after
        /// Enter, typing "28001" sets the edit flag; with no binding in progress, no pending menu,
        /// and a code different from the last one loaded, CPostal finds the code, the town and
        /// province are copied, and "28001" is remembered.
        /// </summary>
        private void TxtCodPos__Codigo_Cambiado()
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == 0)
                return;

            string lcCodigo = this.txtCodPos._Codigo;
            // Skips the lookup while the binding flag is set, when the change did not come from
            // typing, or while a choice menu is still open.
            if (_lBindingTxtCodPos || !_lTxtCodPosEditadoPorUsuario || TxtCodPosTieneSeleccionMultiplePendiente())
                return;
            // Keeps the same code from being loaded twice, for example when a value is retyped
            // unchanged.
            if (Convert.ToString(lcCodigo).Trim() == _cTxtCodPosCodigoCargado)
                return;

            CPostal oCPost = new CPostal(lcCodigo, "00000");
            // A match is recognised only when CPostal reports the MostrandoRegistro state. When
            // there is no match nothing changes and the edit flag stays set, so the next change
            // tries the lookup again.
            if (oCPost._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                if (_EsTrabajador)
                {
                    _Cuenta._Poblacion = oCPost._Poblacion;
                    _Cuenta._Provincia = oCPost._Provincia;
                }
                else
                {
                    _Cuenta._DatosRelacionados._Domicilio._Poblacion = oCPost._Poblacion;
                    _Cuenta._DatosRelacionados._Domicilio._Provincia = oCPost._Provincia;
                }

                ActualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
                ActualizarControlVisualConValorDeNegocio(ewtxtProvincia);

                // The town may have gone from empty to filled, so the maps button state is worked
                // out again.
                AllEwTxtDireccion_Leave(null, null);

                // The remembered code and the cleared flag block any further lookups until the
                // user types again.
                _cTxtCodPosCodigoCargado = Convert.ToString(lcCodigo).Trim();
                _lTxtCodPosEditadoPorUsuario = false;
            }
        }

        /// <summary>
        /// A context menu that has entries counts as an unresolved choice among several matches for
        /// the typed code.
        /// </summary>
        private bool TxtCodPosTieneSeleccionMultiplePendiente()
        {
            return this.txtCodPos.ContextMenuStrip != null && this.txtCodPos.ContextMenuStrip.Items.Count > 0;
        }

        /// <summary>
        /// After the user accepts a row in the postal-code browser, copies its code, town and
        /// province. Unlike the dictionary handler, this one does not check the form state first.
        /// </summary>
        private void TxtCodPos__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                if (_EsTrabajador)
                {
                    _Cuenta._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    _Cuenta._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                }
                else
                {
                    _Cuenta._DatosRelacionados._Domicilio._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    _Cuenta._DatosRelacionados._Domicilio._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                }
                ActualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
                ActualizarControlVisualConValorDeNegocio(ewtxtProvincia);
            }
        }

        /// <summary>
        /// Builds the map search text from the address, the town (or, if the town is blank, the
        /// part of the postal code before the first "|"), and the province. Example: "Calle Mayor
        /// 1", "Madrid", "Madrid" gives "Calle Mayor 1 Madrid Madrid ".
        /// </summary>
        private void EwbtGoogleMaps_Click(Object sender, EventArgs e)
        {
            // The town passed as the first argument is always read from the domicilio, even for
            // workers.
            string lcPoblacion = _Cuenta._DatosRelacionados._Domicilio._Poblacion.ToString();
            string lcBusqueda = string.Empty;

            // Workers keep their address on _Cuenta, so their fields are read from there.
            if (_EsTrabajador)
            {
                if (!string.IsNullOrWhiteSpace(_Cuenta._Direccion))
                    lcBusqueda += _Cuenta._Direccion.Trim() + " ";

                if (!string.IsNullOrWhiteSpace(_Cuenta._Poblacion))
                    lcBusqueda += _Cuenta._Poblacion.Trim() + " ";
                else if (!string.IsNullOrWhiteSpace(_Cuenta._CodPost))
                    lcBusqueda += _Cuenta._CodPost.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim();

                if (!string.IsNullOrWhiteSpace(_Cuenta._Provincia))
                    lcBusqueda += _Cuenta._Provincia.Trim() + " ";
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._Domicilio._Direccion))
                    lcBusqueda += _Cuenta._DatosRelacionados._Domicilio._Direccion.Trim() + " ";

                if (!string.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._Domicilio._Poblacion))
                    lcBusqueda += _Cuenta._DatosRelacionados._Domicilio._Poblacion.Trim() + " ";
                else if (!string.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._Domicilio._CodigoPostal))
                    lcBusqueda += _Cuenta._DatosRelacionados._Domicilio._CodigoPostal.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim();

                if (!string.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._Domicilio._Provincia))
                    lcBusqueda += _Cuenta._DatosRelacionados._Domicilio._Provincia.Trim() + " ";
            }

            global::brinoria.listados.Clases.GoogleMaps oGoogleMaps = new global::brinoria.listados.Clases.GoogleMaps();
            
            // A false result from _Show means nothing was found, and the user is told which fields
            // to change.
            if (!oGoogleMaps._Show(lcPoblacion, lcBusqueda, "", ""))
                _MessageBox("No se han encontrado resultados. Pruebe a modificar la población o la provincia del código postal." + Environment.NewLine + "(Orden de búsqueda: Coordenadas, Población, Código postal, Provincia)", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Re-reads only the first binding from the business object; a control with no bindings is
        /// left as it is.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
                toControl.DataBindings[0].ReadValue();
        }
        /// <summary>
        /// Applies the rules for the classification combo while the user is editing, and does
        /// nothing while the screen is loading. Clients and suppliers have separate branches; other
        /// related-data types are ignored.
        /// </summary>
        private void EwComboClasificacion_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ewcombobox lCombo;

            lCombo = sender as ewcombobox;

            if (_lCargandoPantalla)
                return;

            // For clients, any entry after the first clears and locks the surcharge flag and sets
            // _NoApli_Impuesto_Artic. The first entry only unlocks the checkbox again, unless
            // access is read-only.
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                if (lCombo.SelectedIndex > 0)
                {
                    ((Cliente)_Cuenta._DatosRelacionados._Entidad)._Recargo = false;
                    ActualizarControlVisualConValorDeNegocio(ewchRecargo);
                    ewchRecargo.Enabled = false;
                    ((Cliente)_Cuenta._DatosRelacionados._Entidad)._NoApli_Impuesto_Artic = true;
                }
                else
                    ewchRecargo.Enabled = _NivelAcceso == _TiposAccesosPantalla.SoloLectura ? false : true;
                return;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
            {
                // A missing or non-positive value is forced to Nacional. Setting SelectedValue can
                // raise this handler again.
                if (lCombo.SelectedValue == null || (int)lCombo.SelectedValue <= 0)
                    lCombo.SelectedValue = Proveedor.TipoProveedor.Nacional;

                Boolean lbOk = true;

                Proveedor oProveedor = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                Proveedor.TipoProveedor lnTipoProvVentana = (Proveedor.TipoProveedor)lCombo.SelectedValue;
                Proveedor.TipoProveedor lnTipoProvActual = oProveedor._TipoProveedor;

                // Reads the CEE column of PAISES for the chosen country to learn whether it is a
                // member country.
                Boolean lAcogidoEspaña = Convert.ToBoolean(DB.SQLValor("PAISES", "CODIGO", txtPais._Codigo, "CEE", "COMUNES"));
                String lcPaisEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais")).ToString().Trim();

                // A supplier with _RECC set must stay Nacional, so the combo is reset and the
                // handler ends.
                if (oProveedor._RECC && lnTipoProvVentana != Proveedor.TipoProveedor.Nacional)
                {
                    FUNCTIONS._MessageBox(String.Format("No puede marcar el proveedor como {0} porque este proveedor esta acogido al criterio de caja", lnTipoProvVentana.__GetDescription()), "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lCombo.SelectedValue = Proveedor.TipoProveedor.Nacional;
                    return;
                }

                // Compares the chosen type with the one the country suggests: a blank country
                // allows only Nacional, the company's own country suggests Nacional, a CEE country
                // suggests Comunitario, and any other country suggests Extracomunitario. Answering
                // No resets the combo to the suggested type.
                if (String.IsNullOrWhiteSpace(txtPais._Codigo))
                {
                    if (lnTipoProvVentana != Proveedor.TipoProveedor.Nacional)
                    {
                        _oErrorProvider.SetIconAlignment(txtPais, ErrorIconAlignment.MiddleLeft);
                        _oErrorProvider.SetError(txtPais, "Debe informar el país en caso de proveedores Comunitarios o Extracomunitarios");
                        lbOk = false;
                    }
                }
                else if (!String.IsNullOrWhiteSpace(lcPaisEmpresa) && lcPaisEmpresa == txtPais._Codigo)// Comprobamos si el pais informado es el de la empresa
                {
                    if (lnTipoProvVentana != Proveedor.TipoProveedor.Nacional)
                    {
                        if (FUNCTIONS._MessageBox(String.Format("Según el país seleccionado, el Tipo de Proveedor debería establecerse como Nacional. {0} {1}{1}¿Desea realmente cambiar el tipo de proveedor a {2}?", (lnTipoProvVentana == Proveedor.TipoProveedor.Extracomunitario && oProveedor._Recargo) ? Environment.NewLine + "Este cambio desmarcará y desactivará la casilla de Recargo del proveedor." : "", Environment.NewLine, lnTipoProvVentana.__GetDescription()), "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            lCombo.SelectedValue = Proveedor.TipoProveedor.Nacional;
                    }
                }
                else if (lAcogidoEspaña) // Comprobamos si el país informado está acogido a el IVA de España
                {
                    if (lnTipoProvVentana != Proveedor.TipoProveedor.Comunitario)
                    {
                        if (FUNCTIONS._MessageBox(String.Format("Según el país seleccionado, el Tipo de Proveedor debería establecerse como Comunitario. {0} {1}{1}¿Desea realmente cambiar el tipo de proveedor a {2}?", (lnTipoProvVentana == Proveedor.TipoProveedor.Extracomunitario && oProveedor._Recargo) ? Environment.NewLine + "Este cambio desmarcará y desactivará la casilla de Recargo del proveedor." : "", Environment.NewLine, lnTipoProvVentana.__GetDescription()), "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            lCombo.SelectedValue = Proveedor.TipoProveedor.Comunitario;
                    }
                }
                else // si no esta acogido al IVA de España entonces mostramos que sea Extracomunitario
                {
                    if (lnTipoProvVentana != Proveedor.TipoProveedor.Extracomunitario)
                        if (FUNCTIONS._MessageBox(String.Format("Según el país seleccionado, el Tipo de Proveedor debería establecerse como Extracomunitario. {0}{0} ¿Desea realmente cambiar el tipo de proveedor a {1}?", Environment.NewLine, lnTipoProvVentana.__GetDescription()), "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            lCombo.SelectedValue = Proveedor.TipoProveedor.Extracomunitario;
                }

                // lbOk is false only when the country is blank and the type is not Nacional. The
                // type is read again because the prompts above may have changed the combo.
                if (lbOk)
                {
                    lnTipoProvVentana = (Proveedor.TipoProveedor)lCombo.SelectedValue;
                    // A community supplier that has a VAT type is asked to confirm it; answering
                    // No clears the type.
                    if (lnTipoProvVentana == Proveedor.TipoProveedor.Comunitario && !String.IsNullOrWhiteSpace(oProveedor._TipoIVA))
                    {
                        if (FUNCTIONS._MessageBox(String.Format("Los proveedores comunitarios no deberían tener asignado tipo de {0}, ya que se aplicará el {0} equivalente comunitario asociado a cada tipo de {0} de los artículos en el momento de su compra. ¿ Está seguro de asignar al proveedor comunitario este tipo de {0} ?", _cIva), "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            oProveedor._TipoIVA = "";
                    }
                    else if (String.IsNullOrWhiteSpace(oProveedor._TipoIVA) && lnTipoProvVentana == Proveedor.TipoProveedor.Extracomunitario)
                    {
                        // An extra-community supplier with no VAT type gets an error marker on
                        // that field.
                        _oErrorProvider.SetIconAlignment(txtTipoIva, ErrorIconAlignment.MiddleLeft);
                        _oErrorProvider.SetError(txtTipoIva, "Debe informar el tipo de " + _cIva + " en caso de proveedores extracomunitarios.");
                    }
                }
                return;
            }
        }

        /// <summary>
        /// After the user picks a client delivery address and confirms it, stores its line number
        /// and copies each field into its control. WriteValue on each control pushes the value into
        /// the business object.
        /// </summary>
        private void BtDireccionesCliente__Click_After(DataRow toRowSel)
        {
            if (toRowSel != null)
            {
                //Si no quiere asignar el envío no hacemos nada
                if (_MessageBox("¿ Quiere asignar esta como nueva dirección ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    ((Cliente)_Cuenta._DatosRelacionados._Domicilio._Entidad)._Env_cli = Convert.ToInt32(toRowSel["linea"]);

                    this.ewtxtDireccion.Text = Convert.ToString(toRowSel["direccion"]);
                    if (this.ewtxtDireccion.DataBindings.Count > 0)
                        this.ewtxtDireccion.DataBindings[0].WriteValue();

                    // Town and province are written after the postal code, so the row's values
                    // replace anything a postal-code lookup may have filled in.
                    this.txtCodPos._Codigo = Convert.ToString(toRowSel["codpos"]);
                    if (this.txtCodPos.DataBindings.Count > 0)
                        this.txtCodPos.DataBindings[0].WriteValue();

                    this.ewtxtPoblacion.Text = Convert.ToString(toRowSel["poblacion"]);
                    if (this.ewtxtPoblacion.DataBindings.Count > 0)
                        this.ewtxtPoblacion.DataBindings[0].WriteValue();

                    this.ewtxtProvincia.Text = Convert.ToString(toRowSel["provincia"]);
                    if (this.ewtxtProvincia.DataBindings.Count > 0)
                        this.ewtxtProvincia.DataBindings[0].WriteValue();
                }
            }
        }
        /// <summary>
        /// Does the same for suppliers, storing the chosen line in _Env_pro, and writes the fields
        /// in the same order so the row's town and province are the ones kept.
        /// </summary>
        private void BtDireccionesProveedor__Click_After(DataRow toRowSel)
        {
            if (toRowSel != null)
            {
                //Si no quiere asignar el envío no hacemos nada
                if (_MessageBox("¿ Quiere asignar esta como nueva dirección ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    ((Proveedor)_Cuenta._DatosRelacionados._Domicilio._Entidad)._Env_pro = Convert.ToInt32(toRowSel["linea"]);

                    this.ewtxtDireccion.Text = Convert.ToString(toRowSel["direccion"]);
                    if (this.ewtxtDireccion.DataBindings.Count > 0)
                        this.ewtxtDireccion.DataBindings[0].WriteValue();

                    this.txtCodPos._Codigo = Convert.ToString(toRowSel["codpos"]);
                    if (this.txtCodPos.DataBindings.Count > 0)
                        this.txtCodPos.DataBindings[0].WriteValue();

                    this.ewtxtPoblacion.Text = Convert.ToString(toRowSel["poblacion"]);
                    if (this.ewtxtPoblacion.DataBindings.Count > 0)
                        this.ewtxtPoblacion.DataBindings[0].WriteValue();

                    this.ewtxtProvincia.Text = Convert.ToString(toRowSel["provincia"]);
                    if (this.ewtxtProvincia.DataBindings.Count > 0)
                        this.ewtxtProvincia.DataBindings[0].WriteValue();
                }
            }
        }
    }
}
