/*
 * Looks up customers by contact name or phone fragment, picks codes for new or duplicated
 * customers, and validates and completes a customer save. Code allocation has several routes.
 * BuscarCrearCodigo turns a typed prefix or dotted shorthand into an existing or free code.
 * Otherwise it falls back to GeneradorCodigosCliente, first incrementally and then by filling
 * gaps. _MaxCodigo, _ObtenerCodigoBorrado and _ObtenerNuevoCodigo work the same range directly
 * from the table. Every code length comes from the wn_digitos field length. Saving runs
 * _Save_Before first, where each failed check overwrites _Error_Message, and then _Save, which
 * persists dependent data once the base save succeeds.
 */
using brinoria.cliente.Clases;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.cliente
{
    // Clientes.-Mantenimiento
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente , IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {
        /// <summary>
        /// Returns code, name and contact person for every contact whose person contains tcValue,
        /// upper-casing both sides so the match ignores case. A customer with several matching
        /// contacts appears once per contact. An empty tcValue gives the pattern '%%', which
        /// matches every contact with a non-null person. A null tcValue throws at ToUpper.
        /// </summary>
        public DataTable _FindByContacto(string tcValue)
        {
            DataTable dtb_ContactLfCl = new DataTable();

            DB.SQLExec(" Select p.codigo, p.nombre, c.persona " +
            " From " + DB.SQLDatabase("contlf_cli") + " c " +
            " Inner Join " + DB.SQLDatabase("clientes") + " p On c.cliente = p.codigo " +
            " Where upper(persona) Like " + DB.SQLString("%" + tcValue.ToUpper() + "%"), ref dtb_ContactLfCl, 0, false);

            return dtb_ContactLfCl;
        }

        /// <summary>
        /// Same join and matching rules as _FindByContacto, applied to the telephone column instead
        /// of the contact person, so a partial number such as a few digits returns every contact
        /// line containing them.
        /// </summary>
        public DataTable _FindByTelefono(string tcValue)
        {
            DataTable dtb_ContactLfCl = new DataTable();

            DB.SQLExec(" Select p.codigo, p.nombre, c.telefono " +
            " From " + DB.SQLDatabase("contlf_cli") + " c " +
            " Inner Join " + DB.SQLDatabase("clientes") + " p On c.cliente = p.codigo " +
            " Where upper(telefono) Like " + DB.SQLString("%" + tcValue.ToUpper() + "%"), ref dtb_ContactLfCl, 0, false);

            return dtb_ContactLfCl;
        }

        /// <summary>
        /// Normalises the proposed code before the base duplication runs. A dotted shorthand is
        /// expanded with _Punto_Por_Ceros, and a blank code is replaced by one from
        /// BuscarCrearCodigo. The result must then have exactly wn_digitos characters after
        /// trimming and be accepted by CONTABILIDAD._EsCliente. Any failure returns a failed result
        /// with a message, and the base method is never reached.
        /// </summary>
        public override IResultadoDuplicacion _Duplicar(string tcCodigo)
        {
            if (tcCodigo != null && tcCodigo.Contains("."))
            {
                tcCodigo = FUNCTIONS._Punto_Por_Ceros(tcCodigo, 0);
            }
            else if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                tcCodigo = BuscarCrearCodigo("");
            }
            // This check also rejects the empty string that BuscarCrearCodigo returns when it
            // cannot obtain a code, since its length is zero.
            if (tcCodigo.Trim().Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)))
            {
                return ResultadoDuplicacion.Fallida("El código propuesto no tienen la longitud correcta.");
            }
            if (!CONTABILIDAD._EsCliente(tcCodigo))
            {
                return ResultadoDuplicacion.Fallida("El código propuesto no pertenece a un cliente.");
            }
            return base._Duplicar(tcCodigo);
        }

        /// <summary>
        /// Returns the highest code made only of digits, because the SQL Server pattern '%[^0-9]%'
        /// excludes any code holding a non-digit. When tcPrefijo is not blank, only codes starting
        /// with the trimmed prefix count. If nothing qualifies, MAX still returns one row holding
        /// NULL, and Convert.ToString turns that into an empty string, which is what callers test
        /// for.
        /// </summary>
        public string _MaxCodigo(string tcPrefijo)
        {
            string lcReturn = "";
            DataTable ldtb_Clientes = new DataTable();
            DB.SQLExec("select max(codigo) as maximo " +
                  "from " + DB.SQLDatabase("gestion", "clientes") +
                  " where codigo not like '%[^0-9]%' " +
                  (!string.IsNullOrWhiteSpace(tcPrefijo) ? " and codigo like " + DB.SQLString(tcPrefijo.Trim() + "%") : " "), ref ldtb_Clientes);
            if (ldtb_Clientes.Rows.Count > 0)
            {
                lcReturn = Convert.ToString(ldtb_Clientes.Rows[0]["maximo"]);
            }

            FUNCTIONS._DisposeDatatable(ldtb_Clientes);
            return lcReturn;
        }

        /// <summary>
        /// Finds the first unused full-length code within a prefix range. Example: prefix "430"
        /// with six digits gives bounds 430000 and 430999. Loaded rows 430000, 430001 and 430003
        /// yield 430002. If the table has no code of that length under the prefix, the lower bound
        /// itself is returned. tcPrefijo must not be null or longer than wn_digitos, or the padding
        /// throws.
        /// </summary>
        public string _ObtenerCodigoBorrado(string tcPrefijo)
        {
            string lcReturn = "";
            DataTable ldtb_Clientes = new DataTable();
            int lnLenCodigo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            string lcMinimo = tcPrefijo + new String('0', lnLenCodigo - tcPrefijo.Length);
            string lcMaximo = tcPrefijo + new String('9', lnLenCodigo - tcPrefijo.Length);
            DB.SQLExec("select codigo " +
                  "from " + DB.SQLDatabase("gestion", "clientes") +
                  " where " + (!string.IsNullOrWhiteSpace(tcPrefijo) ? " codigo like " + DB.SQLString(tcPrefijo.Trim() + "%") + " and " : " ") + " len(codigo)=" + lnLenCodigo.ToString().Trim() + " and codigo not like '%.%' order by codigo", ref ldtb_Clientes);
            if (ldtb_Clientes.Rows.Count > 0)
            {
                bool lbAddRow = false;

                // Either bound is added when absent, so the walk below always has a start and an
                // end. When the lower bound had to be added, the search starts just above it, so
                // with existing rows starting at 430005 the result is 430001.
                if (ldtb_Clientes.Select("codigo=" + DB.SQLString(lcMinimo)).Count() == 0)
                {
                    DataRow ldr_Row = ldtb_Clientes.NewRow();
                    ldr_Row["codigo"] = lcMinimo;
                    ldtb_Clientes.Rows.Add(ldr_Row);
                    lbAddRow = true;
                }

                if (ldtb_Clientes.Select("codigo=" + DB.SQLString(lcMaximo)).Count() == 0)
                {
                    DataRow ldr_Row = ldtb_Clientes.NewRow();
                    ldr_Row["codigo"] = lcMaximo;
                    ldtb_Clientes.Rows.Add(ldr_Row);
                    lbAddRow = true;
                }

                var dtb = new DataView(ldtb_Clientes);
                // Sorting is only needed after a bound was appended out of place; otherwise the
                // ORDER BY in the query already sorted the rows.
                if (lbAddRow)
                    dtb.Sort = "codigo ASC";

                ldtb_Clientes = dtb.ToTable();

                string ultimo = "";
                // ultimo holds the expected next code, previous row plus one. The first row that
                // differs from it proves the expected code is free. Convert.ToInt64 requires every
                // loaded code to be numeric. Dots are excluded by the query, but other characters
                // are not.
                foreach (DataRow ldr_Row in ldtb_Clientes.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(ultimo) && ultimo != Convert.ToString(ldr_Row["codigo"]))
                    {
                        lcReturn = ultimo;
                        break;
                    }
                    else
                    {
                        ultimo = Convert.ToString((Convert.ToInt64(ldr_Row["codigo"]) + 1));
                    }
                }

                // Reaching here means every code up to the upper bound is taken. A string of '@'
                // the length of a code then tells the caller no free code exists.
                if (string.IsNullOrWhiteSpace(lcReturn))
                {
                    lcReturn = new String('@', lnLenCodigo);
                }
            }
            else
            {
                lcReturn = tcPrefijo + new String('0', lnLenCodigo - tcPrefijo.Length);
            }

            FUNCTIONS._DisposeDatatable(ldtb_Clientes);
            return lcReturn;
        }

        /// <summary>
        /// Resolves what the user typed into a customer code. A dotted entry is expanded and
        /// returned if it exists. A non-blank entry that is not a system prefix is tried behind the
        /// first three characters of wc_cliente. The rest decides between returning the expanded
        /// form and generating a new code. On failure it sets _Error_Message and returns an empty
        /// string. wc_cliente must hold at least three characters, or Substring throws.
        /// </summary>
        public string BuscarCrearCodigo(string prefijo, bool preguntar = false)
        {
            string prefijoSage = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente")).Substring(0, 3);
            prefijo = prefijo.Trim();
            GeneradorCodigosCliente generador;

            if (prefijo.Contains("."))
            {
                string lcReturn = FUNCTIONS._Punto_Por_Ceros(prefijo);
                if (_ExisteRegistro<Cliente>(lcReturn))
                {
                    return lcReturn;
                }
            }

            generador = new GeneradorCodigosCliente(this, prefijo);
            if (!generador.EsPrefijoDeSistema(prefijo) && !string.IsNullOrWhiteSpace(prefijo))
            {
                string lcReturn = FUNCTIONS._Punto_Por_Ceros(prefijoSage + '.' + prefijo);
                if (_ExisteRegistro<Cliente>(lcReturn))
                {
                    return lcReturn;
                }
            }

            // Traced case by case, and with the table unchanged between the checks, a dotted entry
            // or a non-system prefix is always returned by a check above or in the next branches.
            // Only a blank entry or a system prefix reaches CrearNuevoCodigo.
            string lcCodigo = string.Empty;

            if (string.IsNullOrWhiteSpace(prefijo))
            {
                // A blank entry falls back to the three-character prefix, and the generator is
                // rebuilt for it. The earlier generator was made with the empty prefix.
                prefijo = prefijoSage;
                generador = new GeneradorCodigosCliente(this, prefijo);
            }
            else if (prefijo.Contains("."))
            {
                string prefijoByPto = FUNCTIONS._Punto_Por_Ceros(prefijo);
                if (!_ExisteRegistro<Cliente>(prefijoByPto))
                {
                    return prefijoByPto;
                }
            }
            else if (!generador.EsPrefijoDeSistema(prefijo))
            {
                string prefijoSageByPto = FUNCTIONS._Punto_Por_Ceros(prefijoSage + '.' + prefijo);
                if (!_ExisteRegistro<Cliente>(prefijoSageByPto))
                {
                    return prefijoSageByPto;
                }
            }

            lcCodigo = CrearNuevoCodigo(generador, prefijo, preguntar);

            if (string.IsNullOrWhiteSpace(lcCodigo))
            {
                _Error_Message = "No se ha podido obtener código.";
                return string.Empty;
            }

            return lcCodigo;
        }

        /// <summary>
        /// Asks the generator for the next incremental code first. Only if that fails does it
        /// consider filling a gap left by a deleted customer. With preguntar set, the user must
        /// confirm gap filling. The dialog defaults to the second button, so pressing Enter
        /// declines and the method returns empty. Without preguntar, gap filling is tried directly.
        /// </summary>
        private string CrearNuevoCodigo(GeneradorCodigosCliente generador, string prefijo, bool preguntar)
        {
            string lcCodigo;
            if (generador.ObtenerNuevoCodigoIncremental(prefijo, out lcCodigo))
            {
                return lcCodigo;
            }

            bool lbObtenerCodigoBorrado = true;
            if (preguntar)
            {
                if (FUNCTIONS._MessageBox("No se ha podido dar número automático para el prefijo '" + prefijo + "' " + Environment.NewLine + " ¿ Desea utilizar un código de cliente borrado ?",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    lbObtenerCodigoBorrado = false;
                }
            }

            if (lbObtenerCodigoBorrado)
            {
                string lcCodigoBorrado;
                if (generador.ObtenerCodigoRellenoHuecos(prefijo, out lcCodigoBorrado))
                {
                    return lcCodigoBorrado;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Computes the next code for the user's three-character prefix. It works on a separate
        /// Cliente instance, so setting _Codigo while probing leaves the current record untouched.
        /// Example with eight digits and prefix "430": with no existing code, lcMax becomes
        /// 42999999, so the first candidate is 43000000.
        /// </summary>
        public string _ObtenerNuevoCodigo()
        {
            Cliente laCli = new Cliente();
            string lcPrefijo = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
            int lnLenCodigo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            // Obtenemos el subcódigo a partir del prefijo de usuario.
            lcPrefijo = lcPrefijo.Substring(0, 3);
            // Calculamos un nuevo código de cliente.
            string lcCodigo = "";
            bool lbCodigoNuevo = false;
            string lcMax = laCli._MaxCodigo(lcPrefijo);
            if (string.IsNullOrWhiteSpace(lcMax))
            {
                lcMax = Convert.ToString((Convert.ToInt64(lcPrefijo + new String('0', lnLenCodigo - 3))) - 1);
            }
            string lcMaxReal = lcPrefijo + new String('9', lnLenCodigo - 3);
            // When the highest code already fills the prefix range, as 43099999 does, a string of
            // nines of full length is returned instead of a new code.
            if (lcMax == lcMaxReal)
            {
                lcCodigo = new string('9', lnLenCodigo);
                return lcCodigo;
            }
            else
            {
                // Up to eleven successive candidates are probed, i from 0 to 10. Each existing
                // candidate becomes the new base for the next try. If all eleven exist, a string
                // of '@' of code length is returned.
                for (int i = 0; i <= 10; i++)
                {
                    lcCodigo = Convert.ToString(Convert.ToInt64(lcMax) + 1);
                    laCli._Codigo = lcCodigo;
                    if (!laCli._Existe_Registro())
                    {
                        lbCodigoNuevo = true;
                        break;
                    }
                    else
                    {
                        lcMax = lcCodigo;
                    }
                }
                if (!lbCodigoNuevo)
                {
                    lcCodigo = new string('@', lnLenCodigo);
                }
            }
            return lcCodigo;
        }

        /// <summary>
        /// Método que recupera el código por el código equivalente ERP y retorna el códgio correspondiente
        /// devuelve vacio en caso de no encontrar ningún cliente con el código equivalente indicado.
        /// </summary>
        /// <param name="lcCodigoErp"></param>
        /// <returns></returns>
        public string _ObtenerCodigoByCodigoERP(string lcCodigoErp)
        {
            // Looks up CLIENTEERP and returns the CODIGO of the first row read. The query has no
            // ORDER BY, so with several matches which row comes first is not fixed. A null or
            // empty lcCodigoErp skips the query and returns an empty string.
            string lcReturn = "";
            DataTable ldt_ClientesByCliente = new DataTable();

            if (!string.IsNullOrEmpty(lcCodigoErp))
            {
                DB.SQLExec(string.Format("SELECT * FROM {0} WHERE CLIENTEERP = {1} ", DB.SQLDatabase("GESTION", "CLIENTES"), DB.SQLString(lcCodigoErp)), ref ldt_ClientesByCliente);

                lcReturn = ldt_ClientesByCliente.Rows.Count > 0 ? Convert.ToString(ldt_ClientesByCliente.Rows[0]["CODIGO"]) : string.Empty;

                FUNCTIONS._DisposeDatatable(ldt_ClientesByCliente);
            }

            return lcReturn;
        }

        /// <summary>
        /// Writes CLIENTEERP and CTAERP straight to the customers table with an UPDATE, outside the
        /// _Save_Before checks. Null values are stored as empty strings. A blank code skips the
        /// update, but a null _Codigo throws at Trim.
        /// </summary>
        public void _UpdateClienteERPCuentaCta()
        {
            if (!string.IsNullOrEmpty(_Codigo.Trim()))
                DB.SQLExec(string.Format("UPDATE {0} SET CLIENTEERP = {1}, CTAERP = {2} WHERE CODIGO = {3} ", DB.SQLDatabase("GESTION", "CLIENTES"), DB.SQLString(_ClienteERP ?? ""), DB.SQLString(_CtaContable ?? ""), DB.SQLString(_Codigo)));
        }

        //Si se ha creado software torbetro, le asigna el equivalente como cliente en ERP
        protected override void _Inicializar()
        {
            base._Inicializar();
            if (_Torbetro == true && !string.IsNullOrWhiteSpace(_Codigo))
            {
                _ClienteERP = this._Codigo_Equivalente_ERP();
            }
        }

        /// <summary>
        /// Descarga datos cargados del registro al cargar de nuevo.
        /// </summary>
        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            _oListCamposAdicionales = null;
            _nImpagosNumero = -1;
        }

        /// <summary>
        /// accionesPreLoad runs before the base load. The telephone prefix reset and the two
        /// queries run after it, so they see the record that was just loaded.
        /// </summary>
        public override void _Load()
        {
            accionesPreLoad();
            base._Load();
            _lcPrefijoTelefonico = "";
            ConsultarRetEmp();
            ConsultarDatosFiscalesCuenta();
        }

        /// <summary>
        /// Validation runs only for states other than SinRegistro. Most checks set lbReturn to
        /// false and keep going, and each overwrites _Error_Message, so only the last failure's
        /// text remains. The fiscal identification and electronic invoice checks near the end
        /// return false at once. Those skip the remaining checks and base._Save_Before. In the
        /// SinRegistro state, the method only copies _lRecc into _RECC and returns true.
        /// </summary>
        public override bool _Save_Before()
        {
            bool lbReturn = true;

            if (_Estado != _EstadosMantenimiento.SinRegistro)
            {
                if (string.IsNullOrWhiteSpace(_Nombre))
                {
                    _Error_Message = "!Atención! No ha declarado el nombre del cliente.";
                    lbReturn = false;
                }

                if (string.IsNullOrWhiteSpace(_Moneda))
                {
                    _Error_Message = "!Atención! No ha declarado la divisa del cliente.";

                    if (_FormMante != null)
                        _FormMante._SetError_OnControl("_Moneda", _Error_Message);

                    lbReturn = false;
                }

                if (_RetencionNoFiscal)
                {
                    // Non-fiscal retention needs both a non-zero percentage and a base type other
                    // than SinRetencion. When both are missing, the percentage message is the one
                    // shown.
                    if (_RetencionNoFiscalTPC == 0 || _RetencionNoFiscalBaseFactura == TipoRetencion.SinRetencion)
                    {
                        if (_RetencionNoFiscalTPC == 0)
                        {
                            _Error_Message = "!Atención! Ha declarado que el cliente tiene retención no fiscal pero no ha declarado el % de retención no fiscal a aplicar.";
                        }
                        else
                        {
                            _Error_Message = "!Atención! Ha declarado que el cliente tiene retención no fiscal pero no ha declarado si se aplica sobre base o sobre total factura.";
                        }
                        lbReturn = false;
                    }
                }

                if (_RetencionFiscal)
                {
                    // Fiscal retention follows the same pattern as the non-fiscal one above, with
                    // a non-blank retention type in place of the percentage.
                    if (string.IsNullOrWhiteSpace(_RetencionTipo) || _RetencionBaseFactura == TipoRetencion.SinRetencion)
                    {
                        if (string.IsNullOrWhiteSpace(_RetencionTipo))
                        {
                            _Error_Message = "!Atención! Ha declarado que el cliente tiene retención fiscal pero no ha declarado el % de retención fiscal a aplicar.";
                        }
                        else
                        {
                            _Error_Message = "!Atención! Ha declarado que el cliente tiene retención fiscal pero no ha declarado si se aplica sobre base o sobre total factura.";
                        }
                        lbReturn = false;
                    }
                }
                string lcMensajeError = "";
                string lcMensajeInfo = "";
                // validarTarifaValida reports through two outputs. An error fails the save, while
                // an info message on a valid tariff is only passed to _Info_Message.
                if (!validarTarifaValida(_Moneda, _TarifaVenta, ref lcMensajeError, ref lcMensajeInfo))
                {
                    _Error_Message = lcMensajeError;
                    lbReturn = false;
                }
                else if (!string.IsNullOrWhiteSpace(lcMensajeInfo))
                {
                    _Info_Message = lcMensajeInfo;
                }

                if (!ValidacionLineaDescuento(_LineaDescuento, !_IsDuplicar))
                {
                    lbReturn = false;
                }

                if (!validacionTarifaDescuentosSegmentados(!_IsDuplicar))
                {
                    lbReturn = false;
                }

                bool lbTrobat = false;
                bool lbExisteAlgunReg = false;
                // The loop stops at the first account marked _Orden, so lbExisteAlgunReg only
                // reflects the rows read before it. An error needs at least one full row and no
                // default. Example: two full accounts with neither marked fails, while rows that
                // are all incomplete pass.
                if (_TRelDatosBancarios._Items.Count > 0)//Hay una o más cuentas bancarias creadas
                {
                    foreach (DatosBancarios.DatoBancario DatBan in _TRelDatosBancarios._Items)
                    {
                        if (!lbExisteAlgunReg && DatBan.Fila_Plena())
                        {
                            lbExisteAlgunReg = true;
                        }

                        if (DatBan._Orden == true)
                        {
                            lbTrobat = true;
                            break;
                        }
                    }
                    if (lbExisteAlgunReg && !lbTrobat)
                    {
                        _Error_Message = "!Atención! Debe marcar al menos un registro de cuenta bancaria como predeterminado.";
                        lbReturn = false;
                    }
                }

                lbTrobat = false;
                lbExisteAlgunReg = false;
                // Same rule as the bank accounts, applied to contacts, with _Predet as the default
                // flag.
                if (_TRelContacTelefs._Items.Count > 0)//Hay uno o más contactos y/o teléfonos creados
                {
                    foreach (ContacTelefs.ContacTelef ContTelf in _TRelContacTelefs._Items)
                    {
                        if (!lbExisteAlgunReg && ContTelf.Fila_Plena())
                        {
                            lbExisteAlgunReg = true;
                        }

                        if (ContTelf._Predet == true)
                        {
                            lbTrobat = true;
                            break;
                        }
                    }
                    if (lbExisteAlgunReg && !lbTrobat)
                    {
                        _Error_Message = "!Atención! Debe marcar al menos un registro de contacto como predeterminado y/o con valor para el teléfono.";
                        lbReturn = false;
                    }
                }

                string lcMensaje;
                if (_TRelCuotas._Items.Count > 0)//Hay uno o más cuotas de periodos creadas
                    if (!_TRelCuotas.PeriodicidadesCorrectas(out lcMensaje))
                    {
                        _Error_Message = lcMensaje;
                        lbReturn = false;
                    }

                // Only full rows count. Any full row with 0 % stops the loop and fails. Otherwise
                // the percentages, rounded to two decimals, must total exactly 100. Example: 33.33
                // + 33.33 + 33.34 passes, while three rows of 33.33 total 99.99 and fail.
                if (_oGiros != null && _oGiros._Items.Count > 0)
                {
                    bool lbPorcentajeNoInformado = false;
                    decimal lnTotalPorcentaje = 0.0M;
                    foreach (Giros.Giro laGiro in _oGiros._Items)
                    {
                        if (laGiro.Fila_Plena())
                        {
                            if (laGiro._Porcentaje == 0)
                            {
                                lbPorcentajeNoInformado = true;
                                break;
                            }

                            lnTotalPorcentaje += laGiro._Porcentaje;
                        }
                    }

                    if (lbPorcentajeNoInformado)
                    {
                        _Error_Message = "En la pestaña 'Formas de pago', apartado 'Días de giro', tiene días de giro con % reparto importe a cero. Tiene que eliminar los mismos, o asignar un porcentaje de reparto.";
                        lbReturn = false;
                    }
                    else if (FUNCTIONS._Round(lnTotalPorcentaje, 2) != 100)
                    {
                        _Error_Message = "En la pestaña 'Formas de pago', apartado 'Días de giro', la suma de los porcentajes reparto importe de cada registro no corresponde al 100%. Ajuste los % de reparto importe.";
                        lbReturn = false;
                    }
                }

                // Mandate data is validated only when _Torbetro is false.
                if (!_Torbetro)
                {
                    string lcMensajeErrorMandatos = "";
                    if (!_TRelMandatos._DatosCorrectos(out lcMensajeErrorMandatos))
                    {
                        _Error_Message = lcMensajeErrorMandatos;
                        lbReturn = false;
                    }
                }

                // With the wl_entfac setting on, a customer that has a billing customer cannot
                // also have advance deliveries. The error is attached to the _ClienteFactura
                // control when a form is open.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac")))
                {
                    if (!String.IsNullOrEmpty(_ClienteFactura?.Trim()) && _TRelEntregas._Items.Count > 0)
                    {
                        _Error_Message = "El cliente tiene entregas a cuenta. No se puede asignar cliente factura a un cliente que tenga entregas a cuenta.";
                        if (_FormMante != null)
                        {
                            _FormMante._SetError_OnControl("_ClienteFactura", _Error_Message);
                        }
                        lbReturn = false;
                    }
                }

                // When _Torbetro is set, the NIF is required, and a null _NIF throws at Trim.
                // Address types other than SinDescripcion may each appear only once in
                // _TRelDirecciones.
                if (_Torbetro)
                {
                    if (string.IsNullOrEmpty(_NIF.Trim()))
                    {
                        _Error_Message = "El C.I.F del cliente no puede estar vacio.";
                        lbReturn = false;
                    }

                    if ((from d in _TRelDirecciones._Items.AsEnumerable().Where(DirecEnvioCli => DirecEnvioCli._Tipo != (int)Direcciones.TiposDirecciones.SinDescripcion)
                         group d by new { TipoDireccion = d._Tipo } into d
                         select new { tipo = d.Key.TipoDireccion, reg = d.Count() }
                         ).Where(dir => dir.reg > 1).Count() != 0)
                    {
                        _Error_Message = "Los tipos de direcciones de envio no pueden estar repetidos";
                        lbReturn = false;
                    }
                }
                else
                {
                    // Otherwise the addresses come from the first Direcciones found in
                    // _ListewManteTRel. Types SinDescripcion and EnvioComunicados are left out of
                    // the uniqueness check. No error is raised when no Direcciones is present.
                    Direcciones DireccionesCliente = null;
                    foreach (IManteTRel ListewManTRel in _ListewManteTRel)
                    {
                        if (ListewManTRel is Direcciones)
                        {
                            DireccionesCliente = ((Direcciones)ListewManTRel);
                            break;
                        }
                    }

                    if (DireccionesCliente != null)
                    {
                        if ((from d in DireccionesCliente._Items.AsEnumerable().Where(DirecEnvioCli => DirecEnvioCli._Tipo != (int)Direcciones.TiposDirecciones.SinDescripcion
                                                                                                        && DirecEnvioCli._Tipo != (int)Direcciones.TiposDirecciones.EnvioComunicados)
                             group d by new { TipoDireccion = d._Tipo } into d
                             select new { tipo = d.Key.TipoDireccion, reg = d.Count() }
                             ).Where(dir => dir.reg > 1).Count() != 0)
                        {
                            _Error_Message = "Los tipos de direcciones de envío de facturación, remesa SEPA y envío de comunicados no pueden estar repetidos.";
                            lbReturn = false;
                        }
                    }
                }

                string lcMensajeError2 = "";
                // A message from ComprobarPais is stored in _Error_Message but does not change
                // lbReturn.
                ComprobarPais(ref lcMensajeError2);
                if (!string.IsNullOrWhiteSpace(lcMensajeError2))
                {
                    _Error_Message = lcMensajeError2;
                }


                // For a new record, a credit limit row is created here during validation if none
                // exists yet. This happens whatever the earlier checks returned and before
                // base._Save_Before runs.
                if (_Estado == _EstadosMantenimiento.EntrandoNuevo)
                {
                    brinoria.cliente.Clases.clsLimiteCredito loCli = new brinoria.cliente.Clases.clsLimiteCredito();
                    loCli._Cliente = this;

                    // Se inserta un límite de crédito para este cliente.
                    if (!loCli._Exists())
                        loCli._CrearLimiteCredito();
                }

                // A cash customer may only have an empty identification type or NIF. Any other
                // type fails at once.
                if (this._ClienteContado
                    && this._TipoIdentificacionFiscal != brinoria.contabilidad.TipoIdentificacionFiscal.Vacio
                    && this._TipoIdentificacionFiscal != brinoria.contabilidad.TipoIdentificacionFiscal.NIF)
                {
                    _Error_Message = "No se puede informar un tipo de identificación fiscal si la cuenta es de un cliente de solicitud de datos al contado.";
                    return false;
                }

                lcMensajeError2 = "";
                ComprobarEmailEF(ref lcMensajeError2);
                if (!string.IsNullOrWhiteSpace(lcMensajeError2))
                {
                    _Error_Message = lcMensajeError2;
                    return false;
                }
                else
                {
                    // Attaching the invoice in another format is only allowed when electronic
                    // invoices are sent by email.
                    if (_EF_AdjuntarFactura && _EF_EnviarPorEmail == false)
                    {
                        _Error_Message = "Si no va a realizar envío de factura electrónica por Email al cliente no se puede adjuntar factura en otro formato, revise la configuración de envío de factura electrónica por Email del cliente.";
                        return false;
                    }
                }

                // Because of the short-circuit, base._Save_Before is called only when every
                // earlier check passed.
                lbReturn = lbReturn && base._Save_Before();
            }
            else if (_lRecc)
            {
                _RECC = true;
            }

            return lbReturn;
        }

        /// <summary>
        /// Dependent data is written only after the base save reports success. Additional fields
        /// are saved for existing states, or added as new values when the state is SinRegistro. The
        /// retention, account and risk updates then run. Their outcome does not change the returned
        /// value.
        /// </summary>
        public override bool _Save()
        {
            bool lbReturn = base._Save();

            if (lbReturn)
            {
                if (_Estado != _EstadosMantenimiento.SinRegistro)
                {
                    _ListCamposAdicionales._Save();
                }
                else
                {
                    _ListCamposAdicionales._AddNewValues();
                }

                ActualizarRetEmp("GESTION");
                actualizarCuentas();
                _ActualizarEstadoRiesgo();
            }

            return lbReturn;
        }
        /// <summary>
        /// Reports a change worth carrying into the next fiscal year when the fiscal identification
        /// type differs from _oTipoIdentificacionFiscalInicial. When it has changed, the base check
        /// is not evaluated at all.
        /// </summary>
        public override bool _CambiosTraspasoSiguienteEjercicio(bool tbIsNew)
        {
            return _oTipoIdentificacionFiscalInicial != this._TipoIdentificacionFiscal || base._CambiosTraspasoSiguienteEjercicio(tbIsNew);
        }
    }
}
