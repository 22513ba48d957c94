/*
 * Adds the account-specific options to the context menu of the chart-of-accounts maintenance form
 * and handles each of them. Most options check that an account is loaded, then open a related
 * form, listing or dialog seeded with the account code. Tab-page changes detach and reattach the
 * handlers of the conditions page, and they point the tree view at the current account. The Load
 * handler sets lookup filters from global variables and then calls _PreparaFormulario, which fills
 * the enum combos and wires the CIF and postal-code handlers. ComprobarNiveles creates any missing
 * level records for an account code.
 */
using brinoria.botones.Clases;
using brinoria.cliente;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        /// <summary>
        /// Calls the base menu first, then appends this form's items. Each new item is configured
        /// through Items[Count - 1], which is the entry just added. The menu is kept in _oMenuStrip
        /// so that items can be reached by Name later.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            toMenuStrip.Items.Add("Extracto de la cuenta");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "extracto";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Extracto_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items.Add("Crear asiento");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "crear_asiento";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Crear_Asiento_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items.Add("Libro mayor");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "libro_mayor";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Libro_Mayor_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items.Add("Estadística de la cuenta");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "estadisticas_cuenta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Estadisticas_Cuenta_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items.Add("Ver ficha");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ver_ficha";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Ver_Ficha_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items.Add("Estadística");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ver_VentasOCompras";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Ver_VentasOCompras_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            toMenuStrip.Items.Add("Previsiones");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ver_CobrosOPagos";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Menu_Ver_CobrosOPagos_Click;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            // The analytic-plan copy option is added only when the wl_secundar global converts to
            // true.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
            {
                toMenuStrip.Items.Add("Copiar plan analítico");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "CopiarPlanAnalitico";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += MenuCopiarPlanAnalitico;
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            }
            _oMenuStrip = toMenuStrip;
        }

        /// <summary>
        /// When the page is tpCondiciones, its handlers are detached before the base class decides
        /// whether the page change may go ahead.
        /// </summary>
        protected override bool _CambiarPaginaBefore(TabPage toTabPage)
        {
            CancelarSubscripcionEventos(toTabPage.Name);
            return base._CambiarPaginaBefore(toTabPage);
        }

        /// <summary>
        /// Handlers are detached before they are attached. Entering the same page several times
        /// therefore leaves each handler subscribed only once, not stacked, so each event does not
        /// fire its handler more than once.
        /// </summary>
        protected override void _CambiarPaginaAfter(TabPage toTabPage)
        {
            base._CambiarPaginaAfter(toTabPage);
            CancelarSubscripcionEventos(toTabPage.Name);
            if (toTabPage.Name == "tpCondiciones")
            {
                ewchRetencionFiscalTrabajador.CheckedChanged += ewchRetencionFiscalTrabajador_CheckedChanged;
                ewchRetencionFiscal.CheckedChanged += EwchRetencionFiscal_CheckedChanged;
                txtFormaPago._Codigo_Cambiado += TxtFormaPago__Codigo_Cambiado;
                txtReferCatastral._Codigo_Cambiado_Before_Extended += TxtReferCatastral__Codigo_Cambiado_Before_Extended;
            }
            // The tree view is given the loaded account's code and redrawn, so it shows the
            // current account whenever the tree page is entered.
            if (toTabPage.Name == "tpArbol")
            {
                tvCuentasContables._CodigoCuenta = _Cuenta._Codigo;
                tvCuentasContables.Refresh();
            }
        }

        /// <summary>
        /// Only tpCondiciones has page-scoped handlers; for any other page name this does nothing.
        /// Removing a handler that is not attached has no effect on a standard .NET event.
        /// </summary>
        private void CancelarSubscripcionEventos(string tcTabPageName)
        {
            if (tcTabPageName == "tpCondiciones")
            {
                ewchRetencionFiscalTrabajador.CheckedChanged -= ewchRetencionFiscalTrabajador_CheckedChanged;
                ewchRetencionFiscal.CheckedChanged -= EwchRetencionFiscal_CheckedChanged;
                txtFormaPago._Codigo_Cambiado -= TxtFormaPago__Codigo_Cambiado;
                txtReferCatastral._Codigo_Cambiado_Before_Extended -= TxtReferCatastral__Codigo_Cambiado_Before_Extended;
            }
        }

        /// <summary>
        /// These checks are separate if statements, not an else chain. An account whose level 3 is
        /// flagged both client and provider opens both forms in turn, and a bank account may open
        /// as well. Each form is shown as a dialog, and the account is reloaded after it closes.
        /// </summary>
        private void Menu_Ver_Ficha_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo))
            {
                if (_Cuenta._Nivel3._Cliente)
                {
                    new Cliente(_Cuenta._Codigo) { _ForzarShowDialog = true }._Show();
                    TratamientoVueltaFichaClienteProveedor();
                }
                if (_Cuenta._Nivel3._Proveedor)
                {
                    new Proveedor(_Cuenta._Codigo) { _ForzarShowDialog = true }._Show();
                    TratamientoVueltaFichaClienteProveedor();
                }
                if (_Cuenta._EsBanco)
                {
                    // With more than one linked bank row, the user picks one, and its CODIGO
                    // column opens the bank account. With exactly one row, the related entity is
                    // cast to CuentaBancaria and shown directly. With no rows, only a warning
                    // appears.
                    if (_Cuenta._DatosRelacionados._Bancos.Rows.Count > 1)
                    {
                        Seleccionar seleccionar = new Seleccionar();
                        seleccionar._DataTable = _Cuenta._DatosRelacionados._Bancos;
                        seleccionar._ShowDialog();
                        if (DialogResult.OK == seleccionar.DialogResult)
                        {
                            new CuentaBancaria(Convert.ToString(seleccionar._DataRowSelect["CODIGO"])) { _ForzarShowDialog = true }._Show();
                            TratamientoVueltaFichaClienteProveedor();
                        }
                    }
                    else if (_Cuenta._DatosRelacionados._Bancos.Rows.Count == 1)
                    {
                        CuentaBancaria cuentaBancaria = (CuentaBancaria)_Cuenta._DatosRelacionados._Entidad;
                        cuentaBancaria._ForzarShowDialog = true;
                        cuentaBancaria._Show();
                        TratamientoVueltaFichaClienteProveedor();
                    }
                    else
                    {
                        _MessageBox("No existe ninguna cuenta bancaria asociada a esta cuenta contable.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta concreta para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// Needs a loaded account that is not read-only. The form is refreshed only when the copy
        /// dialog returns OK, so a cancelled dialog leaves the screen as it was.
        /// </summary>
        private void MenuCopiarPlanAnalitico(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo))
            {
                if (!_Cuenta._Validar_Solo_Lectura())
                {
                    if (new frmCopiarPlanDesde(_Cuenta).ShowDialog(this) == DialogResult.OK)
                    {
                        _Refresh();
                    }
                }
                else
                {
                    _MessageBox("La cuenta es de solo lectura, imposible realizar acción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta concreta para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// Runs after a client, provider or bank form closes. If the account record still exists,
        /// it is reloaded to pick up changes. Otherwise the code is cleared and the maintenance
        /// goes back to EsperandoCodigo, so that no stale record stays on screen.
        /// </summary>
        private void TratamientoVueltaFichaClienteProveedor()
        {
            if (_Cuenta._Existe_Registro())
            {
                _Cuenta._Refresh();
                return;
            }
            _Cuenta._Codigo = "";
            _Cuenta._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
            _Cuenta._Refresh();
        }

        /// <summary>
        /// Runs the ESTRAC listing with its txtCuentaDesdeHasta filter preset to the current
        /// account code. PerformClick launches it just as a button press would.
        /// </summary>
        private void Menu_Extracto_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo))
            {
                btListados listado = new btListados();
                listado._NombreListado = "ESTRAC";
                listado._SetDefaultValues("txtCuentaDesdeHasta", _Cuenta._Codigo);
                listado.PerformClick();
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta concreta para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        private void Menu_Crear_Asiento_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo))
            {
                // The ASIENTO screen permission is checked first. SoloLectura, Denegado and
                // BajaSuscripcion each show their own message and stop; any other access level
                // lets creation go ahead.
                _TiposAccesosPantalla acceso = Usuario._This._Acceso("ASIENTO", false);
                switch (acceso)
                {
                    case _TiposAccesosPantalla.SoloLectura:
                        _MessageBox("El usuario tiene acceso de solo lectura en el formulario de asientos. No tiene permisos para crear asiento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    case _TiposAccesosPantalla.Denegado:
                        _MessageBox("El usuario tiene acceso denegado en el formulario de asientos. No tiene permisos para crear asiento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    case _TiposAccesosPantalla.BajaSuscripcion:
                        _MessageBox("El usuario tiene acceso en baja de suscripción en el formulario de asientos. No tiene permisos para crear asiento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                }
                // The entry is shown only if _New succeeds and a non-zero number is obtained. A
                // number of 0 ends the action silently. The single line added is prefilled with
                // this account only.
                IAsientos asiento = new Asientos();
                if (asiento._New(eTipoOrigenAsiento.EntradaAsientos))
                {
                    asiento._Numero = asiento._ObtenerNumeroAsiento();
                    if (asiento._Numero != 0)
                    {
                        IAsientosLinea linea = new AsientosLinea { _Cuenta = _Cuenta._Codigo };
                        asiento._AddLinea(linea);
                        asiento._Show();
                    }
                }
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta concreta para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// Presets two filters of the MAYOR listing: the account filter is limited to this single
        /// code through _Unico, and the currency combo is set to the company currency
        /// (_cMonedaEmpresa).
        /// </summary>
        private void Menu_Libro_Mayor_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo))
            {
                btListados listado = new btListados();
                listado._NombreListado = "MAYOR";
                ConfiguradorFiltroVisual filtroCuenta = new ConfiguradorFiltroVisual
                {
                    _Unico = _Cuenta._Codigo
                };
                listado._DefaultValues.Add("txtCuentaDesdeHasta", filtroCuenta);
                cmbDivisaConta divisa = new cmbDivisaConta
                {
                    _Codigo = _cMonedaEmpresa
                };
                listado._DefaultValues.Add("cmbdivisa", divisa);
                listado.PerformClick();
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta concreta para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// The client check comes first and returns, so an account flagged both client and provider
        /// opens only the sales statistics. Accounts that are neither client nor provider get the
        /// same warning as an empty code.
        /// </summary>
        private void Menu_Ver_VentasOCompras_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo.Trim()))
            {
                if (_Cuenta._Nivel3._Cliente || _Cuenta._Nivel3._Proveedor)
                {
                    if (_Cuenta._Nivel3._Cliente)
                    {
                        frmLisEstVentasCliente estadisticaVentas = new frmLisEstVentasCliente();
                        estadisticaVentas._Cliente = _Cuenta._Codigo.Trim();
                        estadisticaVentas._ShowDialog();
                        return;
                    }
                    if (_Cuenta._Nivel3._Proveedor)
                    {
                        frmLisEstComprasProveedor estadisticaCompras = new frmLisEstComprasProveedor();
                        estadisticaCompras._Proveedor = _Cuenta._Codigo.Trim();
                        estadisticaCompras._ShowDialog();
                        return;
                    }
                }
                _MessageBox("Debe estar situado en la ficha de una cuenta de cliente o proveedor concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta de cliente o proveedor concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// This follows the same priority as the statistics option: clients open the collection
        /// forecast, and only non-client providers open the payment forecast. Both receive the
        /// trimmed account code.
        /// </summary>
        private void Menu_Ver_CobrosOPagos_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_Cuenta._Codigo.Trim()))
            {
                if (_Cuenta._Nivel3._Cliente || _Cuenta._Nivel3._Proveedor)
                {
                    if (_Cuenta._Nivel3._Cliente)
                    {
                        new frmPrevisionCobro(_Cuenta._Codigo.Trim())._ShowDialog();
                        return;
                    }
                    if (_Cuenta._Nivel3._Proveedor)
                    {
                        new frmPrevisionPago(_Cuenta._Codigo.Trim(), "", false, "")._ShowDialog();
                        return;
                    }
                }
                _MessageBox("Debe estar situado en la ficha de una cuenta de cliente o proveedor concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
            else
            {
                _MessageBox("Debe estar situado en la ficha de una cuenta de cliente o proveedor concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// The code and description are taken from _ewMante rather than _Cuenta, and the code is
        /// trimmed before it is passed to the statistics form.
        /// </summary>
        private void Menu_Estadisticas_Cuenta_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Cuenta._Codigo))
            {
                _MessageBox("Debe estar situado en la ficha de un cliente concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
            else
            {
                new frmListEstCuentaContables
                {
                    _Cuenta = _ewMante._Codigo.Trim(),
                    _DescripCuenta = _ewMante._Nombre
                }._ShowDialog();
            }
        }

        /// <summary>
        /// Makes sure the four hierarchy levels above an account exist, and skips this when
        /// wl_contaplusintegrado is true. The levels are the first 1, 2, 3 and 4 characters of the
        /// code; for "43000012" they are "4", "43", "430" and "4300". tcCuenta must have at least 4
        /// characters, or Substring throws.
        /// </summary>
        private void ComprobarNiveles(string tcCuenta)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_contaplusintegrado")))
            {
                return;
            }
            int nLongNivel1 = 1;
            int nLongNivel2 = 2;
            int nLongNivel3 = 3;
            int nLongNivel4 = 4;
            int nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            string mensaje = string.Empty;
            DataTable refDataTable = new DataTable();
            Cuenta cuenta = (Cuenta)(object)_ewMante;
            // A single UNION query returns one row per level found, tagged with a literal level
            // number. Four rows mean that every level exists and nothing needs to be created.
            DB.SQLExec("select '1' as nivel, nombre from " + DB.SQLDatabase("gestion", "nivel1") + " where codigo='" + tcCuenta.Substring(0, nLongNivel1).Replace("'", "''") + "' union select '2' as nivel, nombre from " + DB.SQLDatabase("gestion", "nivel2") + " where codigo='" + tcCuenta.Substring(0, nLongNivel2).Replace("'", "''") + "' union select '3' as nivel, nombre from " + DB.SQLDatabase("gestion", "nivel3") + " where codigo='" + tcCuenta.Substring(0, nLongNivel3).Replace("'", "''") + "' union select '4' as nivel, nombre from " + DB.SQLDatabase("gestion", "nivel4") + " where codigo='" + tcCuenta.Substring(0, nLongNivel4).Replace("'", "''") + "'", ref refDataTable);
            if (refDataTable.Rows.Count == 4)
            {
                return;
            }
            // Each missing level is saved as a new record named "Nivel " plus its prefix, and a
            // line is added to the message. The user is told once, after all four levels are
            // checked.
            if (refDataTable.Select("nivel = '1'").Count() == 0)
            {
                cuenta._Nivel1._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                cuenta._Nivel1._Codigo = "";
                cuenta._Nivel1._Codigo = tcCuenta.Substring(0, nLongNivel1);
                cuenta._Nivel1._Nombre = "Nivel " + cuenta._Nivel1._Codigo;
                cuenta._Nivel1._Save();
                mensaje = mensaje + "El nivel " + cuenta._Nivel1._Codigo + " no existía. Se ha creado el nivel." + Environment.NewLine;
            }
            if (refDataTable.Select("nivel = '2'").Count() == 0)
            {
                cuenta._Nivel2._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                cuenta._Nivel2._Codigo = "";
                cuenta._Nivel2._Codigo = tcCuenta.Substring(0, nLongNivel2);
                cuenta._Nivel2._Nombre = "Nivel " + cuenta._Nivel2._Codigo;
                cuenta._Nivel2._Save();
                mensaje = mensaje + "El nivel " + cuenta._Nivel2._Codigo + " no existía. Se ha creado el nivel." + Environment.NewLine;
            }
            if (refDataTable.Select("nivel = '3'").Count() == 0)
            {
                cuenta._Nivel3._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                cuenta._Nivel3._Codigo = "";
                cuenta._Nivel3._Codigo = tcCuenta.Substring(0, nLongNivel3);
                cuenta._Nivel3._Nombre = "Nivel " + cuenta._Nivel3._Codigo;
                cuenta._Nivel3._Save();
                mensaje = mensaje + "El nivel " + cuenta._Nivel3._Codigo + " no existe. Se ha creado el nivel." + Environment.NewLine;
            }
            if (refDataTable.Select("nivel = '4'").Count() == 0)
            {
                cuenta._Nivel4._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                cuenta._Nivel4._Codigo = "";
                cuenta._Nivel4._Codigo = tcCuenta.Substring(0, nLongNivel4);
                cuenta._Nivel4._Nombre = "Nivel " + cuenta._Nivel4._Codigo;
                cuenta._Nivel4._Save();
                mensaje = mensaje + "El nivel " + cuenta._Nivel4._Codigo + " no existe. Se ha creado el nivel." + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(mensaje))
            {
                _MessageBox(mensaje + "Debería revisar los datos en el mantenimiento correspondinte.", "Comprobar niveles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// When wl_contaplusintegrado is set, the level panel is hidden; ComprobarNiveles also
        /// skips its work in that mode.
        /// </summary>
        private void FrmCuentasContables_Load(object sender, EventArgs e)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_contaplusintegrado")))
            {
                ewpanelNiveles.Visible = false;
            }
            // The variation-account lookup only accepts codes that start with the same prefix as
            // wc_varia. The prefix length is 2 unless wn_digito2 is positive. For example,
            // wc_varia "610000" with wn_digito2 = 3 gives the condition Left(Codigo,3) = '610'.
            // Substring throws if wc_varia is shorter than the prefix length.
            string cCuentaVaria = EW_GLOBAL._GetVariable("wc_varia").ToString();
            int nDigitos2 = 2;
            object oDigitos = EW_GLOBAL._GetVariable("wn_digito2");
            if (oDigitos != null && Convert.ToInt16(oDigitos) > 0)
            {
                nDigitos2 = Convert.ToInt16(oDigitos);
            }
            txtCuentaVaria._Browser_Condicion = "Left(Codigo," + nDigitos2 + ") = '" + cCuentaVaria.Substring(0, nDigitos2) + "'";
            txtCuentaVaria._Mensaje_No_Existe = "La cuenta de variación no existe o es incorrecta." + Environment.NewLine + "La cuenta debe empezar por " + cCuentaVaria.Substring(0, nDigitos2) + ".";
            // The advance-payment account lookup is restricted in the same way, using
            // wc_anticiprem and wn_digito3 with a default length of 3.
            string cCuentaAnticipRem = EW_GLOBAL._GetVariable("wc_anticiprem").ToString();
            int nDigitos3 = 3;
            oDigitos = EW_GLOBAL._GetVariable("wn_digito3");
            if (oDigitos != null && Convert.ToInt16(oDigitos) > 0)
            {
                nDigitos3 = Convert.ToInt16(oDigitos);
            }
            txtCtaAnticipRem._Browser_Condicion = "Left(Codigo," + nDigitos3 + ") = '" + cCuentaAnticipRem.Substring(0, nDigitos3) + "'";
            txtCtaAnticipRem._Mensaje_No_Existe = "La cuenta de anticipos de remuneración no existe o es incorrecta." + Environment.NewLine + "La cuenta debe empezar por " + cCuentaAnticipRem.Substring(0, nDigitos3) + ".";
            // The currency combo is cleared, and its first binding, if any, reloads the value from
            // the data source.
            cmbDivisa1._Codigo = "";
            if (cmbDivisa1.DataBindings.Count > 0)
            {
                cmbDivisa1.DataBindings[0].ReadValue();
            }
            // The form is prepared before _Refresh so that the combos are filled and the handlers
            // are attached before the first record is displayed.
            _PreparaFormulario();
            _Refresh();
        }

        /// <summary>
        /// Returns true when removing the combining marks changes the string. FormD splits "ñ" into
        /// "n" plus a nonspacing tilde, so "Peña" becomes "Pena", which differs, and the result is
        /// true. "Pena" stays the same, so the result is false. The stripped text is compared with
        /// the original, not the normalized form, so any character changed by canonical
        /// decomposition also counts. Null returns false.
        /// </summary>
        private bool HasDiacritics(string value)
        {
            if (value == null)
            {
                return false;
            }
            string source = value.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (char item in from t in source
                                  where CharUnicodeInfo.GetUnicodeCategory(t) != UnicodeCategory.NonSpacingMark
                                  select t)
            {
                stringBuilder.Append(item);
            }
            return stringBuilder.ToString() != value;
        }

        /// <summary>
        /// Each enum combo is filled with a list of description-to-value pairs, showing the Key and
        /// binding the Value. Dictionary.Add throws if two members of an enum return the same
        /// description.
        /// </summary>
        private void _PreparaFormulario()
        {
            ewchIncluir349.Text = "Excluir modelo 349";
            Dictionary<string, TipoIdentificacionFiscal> dictionary = new Dictionary<string, TipoIdentificacionFiscal>();
            TipoIdentificacionFiscal[] aTiposIdenFiscal = (TipoIdentificacionFiscal[])Enum.GetValues(typeof(TipoIdentificacionFiscal));
            foreach (TipoIdentificacionFiscal tipoIdentificacionFiscal in aTiposIdenFiscal)
            {
                dictionary.Add(ExtensionesControles.__GetDescription(tipoIdentificacionFiscal), tipoIdentificacionFiscal);
            }
            ewComboTipoIdenFiscal.DisplayMember = "Key";
            ewComboTipoIdenFiscal.ValueMember = "Value";
            ewComboTipoIdenFiscal.DataSource = dictionary.ToList();
            Dictionary<string, TipoContrato> dictionary2 = new Dictionary<string, TipoContrato>();
            TipoContrato[] aTiposContrato = (TipoContrato[])Enum.GetValues(typeof(TipoContrato));
            foreach (TipoContrato tipoContrato in aTiposContrato)
            {
                dictionary2.Add(ExtensionesControles.__GetDescription(tipoContrato), tipoContrato);
            }
            ewComboTipoContrato.DisplayMember = "Key";
            ewComboTipoContrato.ValueMember = "Value";
            ewComboTipoContrato.DataSource = dictionary2.ToList();
            Dictionary<string, TipoSituacionFamiliar> dictionary3 = new Dictionary<string, TipoSituacionFamiliar>();
            TipoSituacionFamiliar[] aTiposSituFamiliar = (TipoSituacionFamiliar[])Enum.GetValues(typeof(TipoSituacionFamiliar));
            foreach (TipoSituacionFamiliar tipoSituacionFamiliar in aTiposSituFamiliar)
            {
                dictionary3.Add(ExtensionesControles.__GetDescription(tipoSituacionFamiliar), tipoSituacionFamiliar);
            }
            ewComboTipoSituFamiliar.DisplayMember = "Key";
            ewComboTipoSituFamiliar.ValueMember = "Value";
            ewComboTipoSituFamiliar.DataSource = dictionary3.ToList();
            // The birth-year control cannot go past the current year, taken from the clock when
            // the form is prepared.
            txtAnyoNacimiento.Maximum = DateTime.Now.Year;
            // The postal-code lookup also returns poblacion and provincia. Enter is handled on
            // both the wrapper control and its inner text box, so focus that arrives on either one
            // triggers TxtCodPos_Enter.
            txtCodPos._Browser_Clave += ",poblacion,provincia";
            txtCodPos._MostrarMenuContextual = false;
            txtCodPos.Enter += TxtCodPos_Enter;
            txtCodPos._GetTextBox().Enter += TxtCodPos_Enter;
            txtCodPos._GetTextBox().KeyDown += TxtCodPos_KeyDown;
            ewlblTipoIva.Text = $"Tipo {_cIva}:";
            ewPanelDivisaCuenta.Visible = false;
            // These handlers are attached once, when the form is prepared. They do not depend on
            // the tab page, unlike the tpCondiciones handlers.
            txtBancoPrevisto._Browser_Click_Before += TxtBancoPrevisto__Browser_Click_Before;
            txtCIF.Enter += TxtCIF_Enter;
            txtCIF.Leave += TxtCIF_Leave;
            _PreparaFormularioAsesorContable();
        }

        /// <summary>
        /// The trimmed CIF is saved in Tag when the field is entered, so that TxtCIF_Leave can tell
        /// whether the user changed it.
        /// </summary>
        private void TxtCIF_Enter(object sender, EventArgs e)
        {
            ewtextbox textBox = (ewtextbox)sender;
            textBox.Tag = textBox.Text.Trim();
        }

        /// <summary>
        /// Acts only on client or provider accounts. When a different, non-empty CIF is left in the
        /// field, the related entity lists the other clients or providers that have the same CIF.
        /// An unchanged or blank value shows nothing.
        /// </summary>
        private void TxtCIF_Leave(object sender, EventArgs e)
        {
            if (!_Cuenta._Nivel3._Cliente && !_Cuenta._Nivel3._Proveedor)
            {
                return;
            }
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                ((ewtextbox)sender).Text = "";
                return;
            }
            ewtextbox textBox = (ewtextbox)sender;
            if (!string.IsNullOrWhiteSpace(textBox.Text))
            {
                string cCifAnterior = Convert.ToString(textBox.Tag).Trim();
                string cCif = textBox.Text.Trim();
                if (!(cCif == cCifAnterior))
                {
                    if (_Cuenta._Nivel3._Cliente)
                    {
                        _ = ewtextboxCodigo.Text;
                        ((Cliente)_Cuenta._DatosRelacionados._Entidad)._ShowClientesMismoCif(cCif);
                    }
                    else if (_Cuenta._Nivel3._Proveedor)
                    {
                        _ = ewtextboxCodigo.Text;
                        ((Proveedor)_Cuenta._DatosRelacionados._Entidad)._ShowProveedoresMismoCif(cCif);
                    }
                }
            }
        }
    }
}
