/*
 * Works out the default values that a document profile gives to header controls such as client,
 * operator, seller, warehouse, payment method and tariff, plus the profile's screen size and
 * default series letter. Cargar_Valores_Defecto adds candidate keys to _dtClaves_Defecto, and
 * Valores_Por_Defecto_Perfil merges them with the profile rows in _dtPerfil and the header string
 * _cDefecto into _dtValores_Defecto_Perfil. Outside profile management (_lGestion false), each
 * merged row then goes through Actualizar_Diccionario_Valores_Defecto, which resolves it into
 * _DicDefecto or returns a warning and may raise _lSalir. _cDefecto holds "Clase,Clave|" pairs:
 * Actualizar_Propiedad_Valor_Defecto_Formulario writes it and Valor_Defecto_Cabecera reads it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Procedimientos

        /// <summary>
        /// Does anything only in profile management mode (_lGestion). It sets _nAncho_Resolucion
        /// and _nAlto_Resolucion from the profile's resolution text in _cResolucion. It returns
        /// false only when the user answers No to the warning about a larger resolution, and true
        /// in every other case, including when nothing could be resolved.
        /// </summary>
        private bool Cambiar_Resolucion(string tcTipo, bool tlAvisar = true)
        {
            bool lNoExisteResolucion = false;
            // A profile counts as fixed size only when both custom dimensions are positive. For
            // example, a custom 800 by 600 is copied as is, with no border or caption taken off.
            bool lPerfil_Fijo = (_nPersonalizada_Alto > 0 && _nPersonalizada_Ancho > 0);
            // Filled through ref by the ewResoluciones calls below. They stay 0 when those calls
            // give nothing back.
            int nAncho = 0;
            int nAlto = 0;

            if (_lGestion)
            {
                string cResolucionActual = _cResolucion.ToString();
                // Finds the row whose Resolucion text equals the current one. Its Ancho and Alto
                // columns give the size.
                DataRow[] drTemp = _dtResoluciones.Select("Resolucion = '" + cResolucionActual + "' ");
                // If the text isn't listed and the table has more than one row,
                // ewResoluciones._Resolucion_Personalizada may read it as a custom size. If it
                // sets the flag, that size is added to the table and the lookup runs again.
                if (drTemp.Count() == 0 && _dtResoluciones.Rows.Count > 1)
                {
                    bool lResoluciones = false;
                    ewResoluciones clsResoluciones = new ewResoluciones();
                    clsResoluciones._Resolucion_Personalizada(ref cResolucionActual, ref nAncho, ref nAlto, ref lResoluciones);
                    if (lResoluciones)
                    {
                        clsResoluciones._Add_Resolucion(nAncho, nAlto, ref _dtResoluciones);
                    }

                    drTemp = _dtResoluciones.Select("Resolucion = '" + cResolucionActual + "' ");
                    clsResoluciones = null;
                }
                // If it is still not found, Select() with no filter takes every row and the first
                // one is used. The flag marks the result as a fallback, so the user gets the
                // warning further down.
                if (drTemp.Count() == 0 && _dtResoluciones.Rows.Count > 1)
                {
                    drTemp = _dtResoluciones.Select();
                    lNoExisteResolucion = true;
                }

                // Empty only when the table had at most one row and no match. That case goes to
                // the ewResoluciones lookup in the else branch.
                if (drTemp.Count() > 0)
                {
                    if (lPerfil_Fijo)
                    {
                        _nAncho_Resolucion = _nPersonalizada_Ancho;
                        _nAlto_Resolucion = _nPersonalizada_Alto;
                    }
                    else
                    {
                        // Takes twice the window border width and one caption height off the
                        // listed size. For example, 1024 by 768 with a border of 4 and a caption
                        // of 22 gives 1016 by 746. Convert.ToInt32 rounds the double values to the
                        // nearest integer.
                        _nAncho_Resolucion = Convert.ToInt32(drTemp[0]["Ancho"]) - Convert.ToInt32(System.Windows.SystemParameters.BorderWidth * 2);
                        _nAlto_Resolucion = Convert.ToInt32(drTemp[0]["Alto"]) - Convert.ToInt32(System.Windows.SystemParameters.CaptionHeight);
                    }

                    // Only the fallback case warns, and only for non-fixed profiles, since fixed
                    // ones ignore the table size.
                    if (lNoExisteResolucion && !lPerfil_Fijo)
                    {
                        // With tlAvisar false the prompt is skipped, but _cResolucion is still
                        // replaced below.
                        if (tlAvisar)
                        {
                            // se pregunta al usuario si quiere o no cargar el perfil
                            if (this._MessageBox(
                                "El perfil seleccionado ha sido diseñado para una resolución de pantalla superior a la actual." + Environment.NewLine +
                                Environment.NewLine + "La carga del perfil puede ocasionar que algunos controles queden fuera del área visible." +
                                Environment.NewLine + Environment.NewLine + "¿Desea cargar el perfil de todas formas?",
                                "Gestión de perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                return false;
                            }
                        }

                        // Replaces the stored resolution text with the fallback row's text, so a
                        // later lookup finds it directly.
                        _cResolucion = Convert.ToString(drTemp[0]["Resolucion"]);
                    }
                }
                else
                {
                    // _Devolver_Resolucion turns the text into a width and height. If it returns
                    // false, the previous values of _nAncho_Resolucion and _nAlto_Resolucion are
                    // kept.
                    ewResoluciones clsResoluciones = new ewResoluciones();
                    if (clsResoluciones._Devolver_Resolucion(_cResolucion, ref nAncho, ref nAlto))
                    {
                        // The prompt only appears when neither custom dimension is set. It is
                        // shown when the primary screen is smaller than the profile in either
                        // dimension, e.g. a 1280-wide screen against a 1366-wide profile.
                        if (_nPersonalizada_Alto == 0 && _nPersonalizada_Ancho == 0)
                        {
                            if (Screen.PrimaryScreen.Bounds.Height < nAlto || Screen.PrimaryScreen.Bounds.Width < nAncho)
                            {
                                // se pregunta al usuario si quiere o no cargar el perfil
                                if (this._MessageBox(
                                    "El perfil seleccionado ha sido diseñado para una resolución de pantalla superior a la actual." + Environment.NewLine +
                                    Environment.NewLine + "La carga del perfil puede ocasionar que algunos controles queden fuera del área visible." +
                                    Environment.NewLine + Environment.NewLine + "¿Desea cargar el perfil de todas formas?",
                                    "Gestión de perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }

                        // Applies the same border and caption subtraction as the table branch, so
                        // both paths give the usable client size.
                        _nAncho_Resolucion = Convert.ToInt32(nAncho) - Convert.ToInt32(System.Windows.SystemParameters.BorderWidth * 2);
                        _nAlto_Resolucion = Convert.ToInt32(nAlto) - Convert.ToInt32(System.Windows.SystemParameters.CaptionHeight);
                    }
                }

                // avisar a las rejillas del cambio de resolucion de pantalla
                Refrescar_Rejilla("Cambiar_Resolucion", false);
            }

            return true;
        }

        /// <summary>
        /// Returns at once in profile management, in purchases mode, or when no default letter is
        /// set. Otherwise it hands off to the overridable hook below.
        /// </summary>
        private void Asignar_Letra_Defecto(string tcTipo)
        {
            if (_lGestion || _lCompras || string.IsNullOrWhiteSpace(_LetraDefecto))
            {
                return;
            }

            _Asignar_Letra_Defecto();
        }

        /// <summary>
        /// Does anything only when the global flag wl_factser converts to true. Convert.ToBoolean
        /// of a null object gives false. It then sets _LetraDefecto on the form's txtNumDocVen
        /// control when one is found.
        /// </summary>
        protected virtual void _Asignar_Letra_Defecto()
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
            {
                brinoria.docsven.UserControls.txtNumDocVen txtNumDoc = Devolver_Control_TxtNumDocVen("");
                if (txtNumDoc != null)
                {
                    txtNumDoc._Letra = _LetraDefecto;
                }
            }
        }

        /// <summary>
        /// Returns the box code held in the global wc_cajatpv. The cast needs that global to be a
        /// string or null.
        /// </summary>
        private string CajaActivaTPV(ref bool tlAvisoActivarCaja)
        {
            string cCodCaja = (string)EW_GLOBAL._GetVariable("wc_cajatpv");
            // Only for document type 1 outside the S50 profile, and only while no box is set, does
            // it ask _ClsPerfiles to activate or pick a box. Letra_Defecto runs right after that
            // choice.
            if (_Tipodoc == 1 && !_lPerfilS50 && string.IsNullOrWhiteSpace(cCodCaja))
            {
                int nAvisoActivarCaja = 0;
                cCodCaja = _ClsPerfiles._ActivarSeleccionarCaja(ref nAvisoActivarCaja);

                // cargamos la letra por defecto despues de cargar la caja
                Letra_Defecto();

                // A positive counter from _ActivarSeleccionarCaja clears the caller's flag. The
                // caller then stops without the "active box needed" warning.
                if (nAvisoActivarCaja > 0)
                {
                    // Se indica al usuario que no tiene una caja asignada
                    tlAvisoActivarCaja = false;
                }
            }

            return cCodCaja;
        }

        /// <summary>
        /// Resolves one row of _dtValores_Defecto_Perfil. The value is stored in _DicDefecto under
        /// the row's Propdoc, and the method returns a warning text, which is empty when all is
        /// well. Outside management mode, a warning or a stop request also sets _lSalir, which is
        /// never cleared here.
        /// </summary>
        private string Actualizar_Diccionario_Valores_Defecto(DataRow drPerfil_d)
        {
            string cPropiedad = string.Empty;
            string cClave = string.Empty;
            string cDefecto = string.Empty;
            string cClase = string.Empty;
            string cCodCaja = string.Empty;
            string cAviso = string.Empty;

            bool lIncluido = false;
            bool lContinuar = true;

            cClase = Convert.ToString(drPerfil_d["Clase"]).Trim();
            cPropiedad = Convert.ToString(drPerfil_d["Propdoc"]).Trim();
            // The row counts as included when it is flagged so or when its class or a related
            // header class is in the profile. Included rows give no "does not exist" warnings,
            // because an empty result is then accepted.
            lIncluido = (Convert.ToBoolean(drPerfil_d["Incluido"]) || ExisteClaseORelacionadaEnPerfil(cClase));
            cClave = Convert.ToString(drPerfil_d["Clave"]).Trim();

            // For document type 2 with operators enabled, an operator that is neither in the
            // profile nor keyed gives this warning. The empty key then skips the resolution block
            // below.
            if(_Tipodoc == 2 && !lIncluido && cClase == "txtOperario" &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari")) && string.IsNullOrWhiteSpace(cClave))
            {
                cAviso = "No se ha indicado el operario en el perfil";
            }

            // Needs both a property and a key. Document type 3 never resolves anything here, so it
            // adds nothing to _DicDefecto and gives no warning.
            if (!string.IsNullOrWhiteSpace(cPropiedad) && !string.IsNullOrWhiteSpace(cClave) && _Tipodoc != 3)
            {
                if (_Tipodoc == 2)
                {
                    // Document type 2 clears every box-based key, because it has no point-of-sale
                    // box. The exceptions are oper_caja when wl_Operari is true and alm_caja when
                    // wl_torbetro is true, which are kept.
                    if (cClave == "cli_caja" || (cClave == "oper_caja" && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"))) ||
                        cClave == "ven_caja" || (cClave == "alm_caja" && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) ||
                        cClave == "tari_caja")
                    {
                        cClave = "";
                    }
                }

                if (!string.IsNullOrWhiteSpace(cClave))
                {
                    bool lAvisoActivarCaja = true;
                    // Runs for every keyed row. It prompts only under the conditions inside
                    // CajaActivaTPV, which are checked again just below.
                    cCodCaja = CajaActivaTPV(ref lAvisoActivarCaja);

                    // For the point-of-sale type with no box, there are two outcomes. Either the
                    // user gets the "active box needed" warning, or, when CajaActivaTPV cleared
                    // the flag, processing stops quietly through lContinuar.
                    if (_Tipodoc == 1 && !_lPerfilS50 && string.IsNullOrWhiteSpace(cCodCaja))
                    {
                        if (lAvisoActivarCaja)
                        {
                            cAviso = "Para acceder al TPV debe tener una caja activa.";
                        }
                        else
                        {
                            lContinuar = false;
                        }
                    }
                    else
                    {
                        // There are four kinds of key. Keys ending in _caja read a field of the
                        // active box, _emp keys read company globals, and _cli keys are stored
                        // literally as the value. Any other key is treated as a code and checked
                        // against its table, where an empty result means the code doesn't exist.
                        switch (cClase)
                        {
                            case "txtCliente":
                            case "txtClienteDocVen":
                                {
                                    if (cClave == "cli_caja")
                                    {
                                        // Reads the CLIENTE field of the active box. The box code
                                        // is passed, but the CAJAS branch of
                                        // Comprobar_Valor_Defecto ignores it.
                                        cDefecto = Comprobar_Valor_Defecto("CAJAS", "CODIGO", cCodCaja, "CLIENTE", "TPV");
                                        if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                        {
                                            cAviso = "No se ha indicado el cliente en la caja";
                                        }
                                    }
                                    else
                                    {
                                        cDefecto = Comprobar_Valor_Defecto("CLIENTES", "CODIGO", cClave, "CODIGO", "GESTION");
                                        if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                        {
                                            cAviso = "El cliente por defecto no existe";
                                        }
                                    }

                                    break;
                                }
                            case "txtOperario":
                                {
                                    // si se abre el TPV desde fuera, ponemos la variable global directamente
                                    if (!string.IsNullOrWhiteSpace(_Operacio_Entrar))
                                    {
                                        // A non-empty _Operacio_Entrar wins over any key and is
                                        // not checked against the operator table.
                                        cDefecto = _Operacio_Entrar;
                                    }
                                    else
                                    {
                                        if (cClave == "oper_caja")
                                        {
                                            cDefecto = Comprobar_Valor_Defecto("CAJAS", "CODIGO", cCodCaja, "OPERARIO", "TPV");
                                            if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                            {
                                                cAviso = "No se ha indicado el operario de la caja";
                                            }
                                        }
                                        else
                                        {
                                            cDefecto = Comprobar_Valor_Defecto("OPERARIO", "CODIGO", cClave, "CODIGO", "COMUNES");
                                            if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                            {
                                                cAviso = "El operario por defecto no existe";
                                            }
                                        }
                                    }

                                    break;
                                }
                            case "txtVendedor":
                                {
                                    if (cClave == "ven_cli")
                                    {
                                        // The literal ven_cli is kept as the value and is not
                                        // resolved here.
                                        cDefecto = "ven_cli";
                                    }
                                    else
                                    {
                                        if (cClave == "ven_caja")
                                        {
                                            cDefecto = Comprobar_Valor_Defecto("CAJAS", "CODIGO", cCodCaja, "VENDEDOR", "TPV");
                                            // If the box has no seller, an included control falls
                                            // back to the literal ven_cli. A control outside the
                                            // profile gets a warning instead.
                                            if (string.IsNullOrWhiteSpace(cDefecto))
                                            {
                                                if (!lIncluido)
                                                {
                                                    cAviso = "No se ha especificado el vendedor de la caja";
                                                }
                                                else
                                                {
                                                    cDefecto = "ven_cli";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (cClave == "ven_emp")
                                            {
                                                // Reads the company seller from the global
                                                // wc_vendedor. The cast needs that global to be a
                                                // string or null.
                                                cDefecto = (string)EW_GLOBAL._GetVariable("wc_vendedor");
                                                if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                                {
                                                    cAviso = "No se ha especificado el vendedor en el mantenimiento de empresa";
                                                }
                                            }
                                            else
                                            {
                                                cDefecto = Comprobar_Valor_Defecto("VENDEDOR", "CODIGO", cClave, "CODIGO", "GESTION");
                                                if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                                {
                                                    cAviso = "El vendedor por defecto no existe";
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }
                            case "txtAlmacen":
                                {
                                    if (cClave == "alm_caja")
                                    {
                                        // Reads the ALMACEN field of the active box.
                                        cDefecto = Comprobar_Valor_Defecto("CAJAS", "CODIGO", cCodCaja, "ALMACEN", "TPV");
                                        if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                        {
                                            cAviso = "No se ha indicado el almacén en la caja";
                                        }
                                    }
                                    else
                                    {
                                        if (cClave == "alm_emp")
                                        {
                                            // Reads the company warehouse from the global
                                            // wc_almacen.
                                            cDefecto = (string)EW_GLOBAL._GetVariable("wc_almacen");
                                            if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                            {
                                                cAviso = "No se ha indicado el almacén en el mantenimiento de empresa";
                                            }
                                        }
                                        else
                                        {
                                            cDefecto = Comprobar_Valor_Defecto("ALMACEN", "CODIGO", cClave, "CODIGO", "GESTION");
                                            if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                            {
                                                cAviso = "El almacén por defecto no existe";
                                            }
                                        }
                                    }

                                    break;
                                }
                            case "txtFormaPago":
                            case "txtFormaPagoVentas":
                                {
                                    if (cClave == "fpag_cli")
                                    {
                                        // The client's own payment method is stored as the literal
                                        // fpag_cli.
                                        cDefecto = "fpag_cli";
                                    }
                                    else
                                    {
                                        cDefecto = Comprobar_Valor_Defecto("FPAG", "CODIGO", cClave, "CODIGO", "GESTION");
                                        if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                        {
                                            cAviso = "La forma de pago por defecto no existe";
                                        }
                                    }
                                    break;
                                }
                            case "txtTarifa":
                                {
                                    if (cClave == "tari_cli")
                                    {
                                        cDefecto = "tari_cli";
                                    }
                                    else
                                    {
                                        if (cClave == "tari_caja")
                                        {
                                            cDefecto = Comprobar_Valor_Defecto("CAJAS", "CODIGO", cCodCaja, "TARIFA", "TPV");
                                            // Same fallback as the seller: an empty box tariff
                                            // becomes tari_cli for included controls and a warning
                                            // otherwise.
                                            if (string.IsNullOrWhiteSpace(cDefecto))
                                            {
                                                if (!lIncluido)
                                                {
                                                    cAviso = "No se ha indicado la tarifa en la caja";
                                                }
                                                else
                                                {
                                                    cDefecto = "tari_cli";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (cClave == "tari_emp")
                                            {
                                                // An empty company tariff gives no warning, unlike
                                                // the other _emp keys, so an empty value simply adds
                                                // nothing to the dictionary.
                                                cDefecto = (string)EW_GLOBAL._GetVariable("wc_tarifapret");
                                            }
                                            else
                                            {
                                                cDefecto = Comprobar_Valor_Defecto("TARIFAS", "CODIGO", cClave, "CODIGO", "GESTION");
                                                if (string.IsNullOrWhiteSpace(cDefecto) && !lIncluido)
                                                {
                                                    cAviso = "La tarifa por defecto no existe";
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }

                // Only non-empty values reach the dictionary. Dictionary.Add throws if the
                // property is already a key, so each Propdoc may be resolved only once per filled
                // dictionary.
                if (!string.IsNullOrWhiteSpace(cDefecto))
                {
                    _DicDefecto.Add(cPropiedad, cDefecto);

                    // Actualizar el TipoDocumentoHabitual en caso de que se haya asignado
                    // un operario en los valores por defecto de la cabecera
                    if (cClase == "txtOperario")
                    {
                        _Cambiar_Tipo_Documento_Habitual();
                    }
                }
            }

            // The stop flag is only raised outside profile management. Inside it, warnings are
            // just returned.
            if (!_lGestion)
            {
                // si existe error o no hay que continuar, no seguimos evaluando valores por defecto
                if (!string.IsNullOrWhiteSpace(cAviso) || !lContinuar)
                {
                    _lSalir = true;
                }
            }

            return cAviso;
        }

        /// <summary>
        /// Rebuilds _cDefecto from PROFILES.dtDefecto. Each row's Defecto is copied into the
        /// matching _dtValores_Defecto_Perfil row, and a class-and-key pair is appended for it.
        /// </summary>
        private void Actualizar_Propiedad_Valor_Defecto_Formulario(string tcTipo)
        {
            string cClase = string.Empty;
            string cClave = string.Empty;
            string cDefecto = string.Empty;

            // Cleared first, so the string holds only the current rows and pairs from earlier
            // calls are dropped.
            _cDefecto = String.Empty;

            foreach (DataRow drtemp in PROFILES.dtDefecto.Rows)
            {
                cClase = Convert.ToString(drtemp["Clase"]);
                cDefecto = Convert.ToString(drtemp["Defecto"]);

                DataRow[] drTemp = _dtValores_Defecto_Perfil.Select("Clase = '" + cClase + "' ", "");
                if (drTemp.Count() > 0)
                {
                    drTemp[0]["Defecto"] = cDefecto;
                }

                drTemp = null;
                // In management mode the stored Defecto is display text, so it is turned back into
                // a key. For example, txtCliente with "Cliente de la caja" matches the candidate
                // row and gives cli_caja, producing "txtCliente,cli_caja|".
                drTemp = _dtClaves_Defecto.Select("Clase = '" + cClase + "' AND Definicion = '" + cDefecto + "' ", "");
                if (drTemp.Count() > 0 && _lGestion)
                {
                    cClave = Convert.ToString(drTemp[0]["Clave"]);
                }
                else
                {
                    // With no matching definition, or outside management mode, the Defecto text
                    // itself is used as the key.
                    cClave = cDefecto;
                }

                if (!string.IsNullOrWhiteSpace(cClase))
                {
                    // Rows with an empty class add nothing. The "|" and "," separators are the
                    // ones Valor_Defecto_Cabecera splits on.
                    _cDefecto = _cDefecto + cClase + "," + cClave + "|";
                }
            }
        }

        /// <summary>
        /// Appends candidate key rows for one class to _dtClaves_Defecto. The row flagged true
        /// becomes the class's initial key. Rows are appended without checking for existing ones,
        /// so each call for a class adds another set.
        /// </summary>
        public void Cargar_Valores_Defecto(string tcTipo, string tcValor_Defecto_Actual, string tcClase)
        {
            bool lCampoSegundo = true;

            // Valores por defecto en función de la caja
            switch (tcClase)
            {
                case "txtCliente":
                case "txtClienteDocVen":
                    // The point-of-sale type starts the client from the box. Other types get a
                    // single initial row with an empty key and definition. Both variants are
                    // stored under class txtCliente, even for txtClienteDocVen.
                    if (_Tipodoc == 1)
                    {
                        Valores_Prefijados_Nuevo("txtCliente", "cli_caja", "Cliente de la caja", "Cliente", true);
                    }
                    else
                    {
                        Valores_Prefijados_Nuevo("txtCliente", "", "", "Cliente", true);
                    }

                    break;

                case "txtOperario":
                    if (_Tipodoc == 1)
                    {
                        Valores_Prefijados_Nuevo(tcClase, "oper_caja", "Operario de la caja", "Operario", true);
                    }
                    else
                    {
                        Valores_Prefijados_Nuevo(tcClase, "", "", "Operario", true);
                    }

                    break;

                case "txtVendedor":
                    // The client's seller is always the initial key. The box seller is offered
                    // only for type 1, and the company seller always.
                    Valores_Prefijados_Nuevo(tcClase, "ven_cli", "Vendedor del cliente", "Vendedor", true);
                    if (_Tipodoc == 1)
                    {
                        Valores_Prefijados_Nuevo(tcClase, "ven_caja", "Vendedor de la caja", "Vendedor", false);
                    }

                    Valores_Prefijados_Nuevo(tcClase, "ven_emp", "Vendedor de la empresa", "Vendedor", false);

                    break;

                case "txtAlmacen":
                    // The box warehouse is offered for type 1, or for type 2 when wl_torbetro is
                    // on, and then it is the initial key. Otherwise lCampoSegundo stays true and
                    // the company warehouse becomes the initial key, e.g. type 2 with wl_torbetro
                    // off.
                    if (_Tipodoc == 1 || (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && _Tipodoc == 2))
                    {
                        Valores_Prefijados_Nuevo(tcClase, "alm_caja", "Almacén de la caja", "Almacén", lCampoSegundo);
                        lCampoSegundo = false;
                    }

                    Valores_Prefijados_Nuevo(tcClase, "alm_emp", "Almacén de la empresa", "Almacén", lCampoSegundo);

                    break;

                case "txtFormaPago":
                case "txtFormaPagoVentas":
                    // Payment method has only one candidate, the client's own, so it is always the
                    // initial key.
                    Valores_Prefijados_Nuevo(tcClase, "fpag_cli", "Forma de pago del cliente", "Forma de pago", true);

                    break;

                case "txtTarifa":
                    // The client's tariff is the initial key. The box tariff is added only for
                    // type 1, and the company tariff always.
                    Valores_Prefijados_Nuevo(tcClase, "tari_cli", "Tarifa del cliente", "Tarifa", true);

                    if (_Tipodoc == 1)
                    {
                        Valores_Prefijados_Nuevo(tcClase, "tari_caja", "Tarifa de la caja", "Tarifa", false);
                    }

                    Valores_Prefijados_Nuevo(tcClase, "tari_emp", "Tarifa de la empresa", "Tarifa", false);

                    break;
            }
        }

        /// <summary>
        /// Returns the field tcClave for a key. For CAJAS it reads the active box through
        /// ValorCampoCajaActiva and ignores tcWhere and tcValor; Convert.ToString turns a null
        /// there into an empty string. Every other table goes to DB.SQLValor, whose result is cast
        /// to string.
        /// </summary>
        private string Comprobar_Valor_Defecto(string tcTabla, string tcWhere, string tcValor, string tcClave, string tcModulo)
        {
            string cClave = string.Empty;
            if (tcTabla == "CAJAS")
            {
                cClave = Convert.ToString(ValorCampoCajaActiva(tcClave));
            }
            else
            {
                cClave = (string)DB.SQLValor(tcTabla, tcWhere, tcValor, tcClave, tcModulo);
            }

            return cClave;
        }

        private bool Controlar_Valores_Defecto(string tcTipo)
        {
            return true;
        }

        private string Devolver_Clave_Valor_Defecto(string tcDefecto)
        {
            string cClave = string.Empty;

            return cClave;
        }

        /// <summary>
        /// Adds candidates for every header class, then merges and, outside management mode, checks
        /// them through Valores_Por_Defecto_Perfil. The first warning is returned.
        /// </summary>
        private string Incluir_Valores_Defecto_Datatable_Perfil()
        {
            Cargar_Valores_Defecto("Valores_Defecto_Datatable", "", "txtCliente");
            Cargar_Valores_Defecto("Valores_Defecto_Datatable", "", "txtOperario");
            Cargar_Valores_Defecto("Valores_Defecto_Datatable", "", "txtVendedor");
            // The warehouse is seeded under the same condition Cargar_Valores_Defecto uses to
            // offer the box warehouse.
            if (_Tipodoc == 1 || (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && _Tipodoc == 2))
            {
                Cargar_Valores_Defecto("Valores_Defecto_Datatable", "", "txtAlmacen");
            }

            // Payment method is seeded under class txtFormaPagoVentas. The tariff is seeded only
            // for type 1.
            Cargar_Valores_Defecto("Valores_Defecto_Datatable", "", "txtFormaPagoVentas");

            if (_Tipodoc == 1)
            {
                Cargar_Valores_Defecto("Valores_Defecto_Datatable", "", "txtTarifa");
            }

            string cAviso = Valores_Por_Defecto_Perfil("Incluir_Valores_Defecto_Datatable_Perfil");

            return cAviso;
        }

        /// <summary>
        /// Gives the element the initial key of its class from _dtClaves_Defecto. The passed
        /// element is used if there is one, else the form's _clsElemento. Without an initial row,
        /// _Defecto stays unchanged.
        /// </summary>
        private void Nuevo_Control_Asignar_Valor_Defecto_Nuevo(string tcClase, clsElementos toClsElemento = null)
        {
            string cClase = tcClase;
            clsElementos _ClsElemento = toClsElemento ?? _clsElemento;

            // Client candidates are stored under txtCliente, so the document-sales client class is
            // mapped to it before the lookup.
            if (cClase == "txtClienteDocVen")
            {
                cClase = "txtCliente";
            }

            DataRow[] dr;
            // Locking on the table object serialises this Select with any other code that locks
            // the same table.
            lock (_dtClaves_Defecto)
            {
                dr = _dtClaves_Defecto.Select("clase = '" + cClase + "' and inicial = true");
            }

            if (dr.Count() > 0)
            {
                _ClsElemento._Defecto = Convert.ToString(dr[0]["Clave"]);
            }
        }

        /// <summary>
        /// Returns the key after the comma for the first pair in _cDefecto whose class equals
        /// tcClase, or empty when none matches. For example,
        /// "txtCliente,cli_caja|txtVendedor,ven_emp|" with txtVendedor gives ven_emp.
        /// </summary>
        private string Valor_Defecto_Cabecera(string tcTipo, string tcClase)
        {
            string cDefecto = string.Empty;
            string cDatos_Para_Insert = string.Empty;
            string[] cTemp = Cadena_A_Array(_cDefecto, Convert.ToChar("|"));

            int Para = cTemp.Length;

            for (int i = 0; i < Para; i++)
            {
                cDatos_Para_Insert = Convert.ToString(cTemp[i]);

                string[] cTemp2 = Cadena_A_Array(cDatos_Para_Insert, Convert.ToChar(","));

                if (cTemp2.Length == 0)
                {
                    continue;
                }

                if (Convert.ToString(cTemp2[0]) == tcClase)
                {
                    cDefecto = Convert.ToString(cTemp2[1]);
                    break;
                }
            }

            return cDefecto;
        }

        /// <summary>
        /// Copies the rows of _dtValores_Defecto_Perfil whose Incluido is false into a table with
        /// the same columns, then stores a copy of it in PROFILES.dtDefecto. Clone copies only the
        /// schema, so the new table starts empty.
        /// </summary>
        private void Valores_Por_Defecto_Perfil_Refrescar(string tcTipo)
        {
            DataTable dtTemp = new DataTable();
            dtTemp = _dtValores_Defecto_Perfil.Clone();

            DataRow[] ldrTemp = _dtValores_Defecto_Perfil.Select("Incluido = false");
            brinoria.functions.FUNCTIONS.Pasar_DataRow_To_Datatable(ldrTemp, ref dtTemp);
            PROFILES.dtDefecto = dtTemp.Copy();
            ldrTemp = null;
        }

        /// <summary>
        /// Tells whether a class, or a header window that carries it, is in the profile. In
        /// purchases mode the answer is always false.
        /// </summary>
        private bool ExisteClaseORelacionadaEnPerfil(string tcClase)
        {
            if (_lCompras)
            {
                return false;
            }

            string cSql = string.Empty;
            string cTemp = string.Empty;

            bool lIncluido = _dtPerfil.Select("clase = '" + tcClase + "' ").Count() > 0;
            if (!lIncluido)
            {
                //Hay clases que vienen a partir de la ventana de cabecera de documentos de clientes.
                if (_Tipodoc == 3)
                {
                    cSql = "clase = 'PaginasDocsVentaCabecera'";
                }
                else
                {
                    cSql = "clase = 'InfoDocsVentaCabecera'";
                }

                // txtCliente is checked against the document-sales client class instead of the
                // header window. The listed warehouse, operator, seller and payment classes keep
                // the header window filter. Any other class, e.g. txtTarifa, counts only on a
                // direct match.
                switch (tcClase)
                {
                    case "txtCliente":
                        {
                            cSql = "clase = 'txtClienteDocven' ";
                            break;
                        }

                    case "txtAlmacen":
                        {
                            break;
                        }

                    case "txtOperario":
                        {
                            break;
                        }

                    case "txtVendedor":
                        {
                            break;
                        }

                    case "txtFormaPagoVentas":
                        {
                            break;
                        }

                    case "txtFormPagoCompras":
                        {
                            break;
                        }

                    default:
                        cSql = string.Empty;
                        break;
                }

                if (!string.IsNullOrWhiteSpace(cSql))
                {
                    lIncluido = _dtPerfil.Select(cSql).Count() > 0;
                }
            }

            return lIncluido;
        }

        /// <summary>
        /// Merges each document property class into _dtValores_Defecto_Perfil, but only for the
        /// five listed calling contexts. Outside management mode it then checks every merged row
        /// whatever the context, and it returns the first warning.
        /// </summary>
        private string Valores_Por_Defecto_Perfil(string tcTipo)
        {
            string cClase = string.Empty;
            string cPropiedades = string.Empty;
            string cDefecto = String.Empty;
            string cAviso = string.Empty;
            bool lIncluido = false;

            if (tcTipo == "Ver_Propiedades_Formulario" ||
                tcTipo == "Guardar_Perfil" ||
                tcTipo == "Nuevo_Perfil" ||
                tcTipo == "Incluir_Valores_Defecto_Datatable_Perfil" ||
                tcTipo == "Cargar_Perfil")
            {
                // Only objects with a document property are processed. txtClienteDocVen is left
                // out because it is handled through txtCliente.
                foreach (DataRow oDr in _dtObjetos.Select("PropDoc <> '' and clase <> 'txtClienteDocVen'"))
                {
                    cClase = Convert.ToString(oDr["clase"]).Trim();
                    // The header default key for this class comes from _cDefecto, or is empty when
                    // absent.
                    cDefecto = Valor_Defecto_Cabecera("Valores_Por_Defecto_Perfil", cClase);

                    // este DataRow se ha de buscar en cada vuelta del foreach
                    DataRow[] drPerfil = _dtPerfil.Select("clase = '" + cClase + "' ");

                    lIncluido = drPerfil.Count() > 0;

                    // Sucede cuando el primer resultado no está en el perfil, y el segundo si. En concreto se da con
                    //ORV/WEE, cuando se permite seleccionar el cliente en la ventana de número de serie/versión.
                    if (!lIncluido && cClase == "txtCliente")
                    {
                        drPerfil = _dtPerfil.Select("clase = 'txtClienteDocVen' ");

                        lIncluido = drPerfil.Count() > 0;
                    }

                    // evaluación de valor por defecto, el que envía el formulario manda
                    if (lIncluido)
                    {
                        // When the control is in the profile, the profile row's Defecto is used,
                        // whatever the header string says.
                        cPropiedades = Convert.ToString(drPerfil[0]["Defecto"]).Trim();
                    }

                    if (!lIncluido)
                    {
                        // Otherwise there are three choices in order. In management mode a header
                        // key matching a candidate gives that candidate's display text. With no
                        // header key, the class's first candidate row is used. If neither applies,
                        // the raw header key is used.
                        DataRow[] dr = _dtClaves_Defecto.Select("Clase = '" + cClase + "' and clave = '" + cDefecto + "' ");
                        if (dr.Count() > 0 && _lGestion)
                        {
                            cPropiedades = Convert.ToString(dr[0]["Definicion"]);
                        }
                        else
                        {
                            //Si no se ha informado un valor por defecto, buscamos en la tabla de claves por defecto
                            if (string.IsNullOrWhiteSpace(cDefecto))
                            {
                                dr = _dtClaves_Defecto.Select("Clase = '" + cClase + "' ");
                                if (dr.Count() > 0)
                                {
                                    //Si es desde gestión de perfiles, el valor de la clase Cliente es etiqueta Cliente por defecto 
                                    //--> definición = Cliente de la caja
                                    if (_lGestion)
                                    {
                                        cPropiedades = Convert.ToString(dr[0]["Definicion"]);
                                    }
                                    else
                                    {
                                        cPropiedades = Convert.ToString(dr[0]["Clave"]);
                                    }
                                }
                                else
                                {
                                    cPropiedades = string.Empty;
                                }
                            }
                            else
                            {
                                cPropiedades = cDefecto;
                            }
                        }
                    }

                    // Candidate rows flagged as initial for this class, and any row already merged
                    // for it.
                    DataRow[] drValores_Por_Defecto_Perfil = _dtClaves_Defecto.Select("Clase = '" + cClase + "' and inicial");
                    DataRow[] ddrValores_Por_Defecto_Perfil = _dtValores_Defecto_Perfil.Select("Clase = '" + cClase + "'");

                    // A class is added only when it has an initial candidate. Management mode
                    // stores the candidate's key, and otherwise the chosen value serves as both
                    // key and default.
                    if (ddrValores_Por_Defecto_Perfil.Count() == 0)
                    {
                        // filtro por inicial 
                        if (drValores_Por_Defecto_Perfil.Count() > 0)
                        {
                            DataRow ldrTemp = _dtValores_Defecto_Perfil.NewRow();
                            ldrTemp["Nombre"] = Convert.ToString(drValores_Por_Defecto_Perfil[0]["Nombre"]);
                            ldrTemp["Propdoc"] = Convert.ToString(oDr["PropDoc"]).Trim();
                            ldrTemp["Clase"] = Convert.ToString(cClase);
                            ldrTemp["Defecto"] = cPropiedades;
                            if (_lGestion)
                            {
                                ldrTemp["Clave"] = Convert.ToString(drValores_Por_Defecto_Perfil[0]["Clave"]);
                            }
                            else
                            {
                                ldrTemp["Clave"] = cPropiedades;
                            }

                            ldrTemp["Incluido"] = lIncluido;
                            _dtValores_Defecto_Perfil.Rows.Add(ldrTemp);
                        }
                        drValores_Por_Defecto_Perfil = null;
                    }
                    else
                    {
                        // An existing row always gets the new inclusion flag. Its Defecto is
                        // replaced only when the profile supplies one, so a value chosen earlier
                        // survives for controls outside the profile.
                        ddrValores_Por_Defecto_Perfil[0]["Incluido"] = lIncluido;

                        if (lIncluido)
                        {
                            ddrValores_Por_Defecto_Perfil[0]["Defecto"] = cPropiedades;
                        }
                        else
                        {
                            cPropiedades = Convert.ToString(ddrValores_Por_Defecto_Perfil[0]["Defecto"]);
                        }
                    }
                    ddrValores_Por_Defecto_Perfil = null;
                }
                if (tcTipo == "Ver_Propiedades_Formulario")
                {
                    // Si se carga formulario, se informan los valores por defecto a la tabla PROFILES
                    Valores_Por_Defecto_Perfil_Refrescar("Valores_Por_Defecto_Perfil");
                }
            }

            if (!_lGestion)
            {
                // Controlar que algún valor por defecto esté incorrecto
                foreach (DataRow oDr in _dtValores_Defecto_Perfil.Rows)
                {
                    cAviso = Actualizar_Diccionario_Valores_Defecto(oDr);
                    if (!string.IsNullOrWhiteSpace(cAviso))
                    {
                        // si existe algún error, se muestra el mensaje y se sale de la evaluación de valores por defecto
                        break;
                    }

                    if (_lSalir)
                    {
                        break;
                    }
                }
            }

            return cAviso;
        }

        /// <summary>
        /// Appends a row to _dtValores_Defecto_Perfil with an empty PropDoc. That table must have a
        /// Definicion column. Because the property is empty, Actualizar_Diccionario_Valores_Defecto
        /// never puts such a row into _DicDefecto.
        /// </summary>
        private void Valores_Prefijados_Nuevo_New(string tcClase, string tcDefecto, string tcDefinicion, string tcNombre)
        {
            DataRow drTemp = _dtValores_Defecto_Perfil.NewRow();

            drTemp["PropDoc"] = "";
            drTemp["Clase"] = tcClase;
            drTemp["Defecto"] = tcDefecto;
            drTemp["Definicion"] = tcDefinicion;
            drTemp["Nombre"] = tcNombre;

            _dtValores_Defecto_Perfil.Rows.Add(drTemp);
            drTemp = null;
        }

        /// <summary>
        /// Appends one candidate key to _dtClaves_Defecto. Inicial marks the key that
        /// Nuevo_Control_Asignar_Valor_Defecto_Nuevo and Valores_Por_Defecto_Perfil pick when they
        /// filter on inicial.
        /// </summary>
        private void Valores_Prefijados_Nuevo(string tcClase, string tcClave, string tcDefinicion, string tcNombre, bool tlInicial)
        {
            DataRow drTemp = _dtClaves_Defecto.NewRow();

            drTemp["PropDoc"] = "";
            drTemp["Clase"] = tcClase;
            drTemp["Clave"] = tcClave;
            drTemp["Definicion"] = tcDefinicion;
            drTemp["Nombre"] = tcNombre;
            drTemp["Inicial"] = tlInicial;

            _dtClaves_Defecto.Rows.Add(drTemp);
            drTemp = null;
        }
        #endregion Procedimientos
    }
}
