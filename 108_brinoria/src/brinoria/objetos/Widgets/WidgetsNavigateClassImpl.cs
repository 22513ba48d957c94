/*
 * Turns a screen identifier into the action that opens it. _Navigate first sends text with a URL(,
 * EXE(, CLASE( or EMPRESA( prefix to a handler through a delegate. Other text containing
 * parentheses runs as a function, either in VFP or as evaluated .NET code. A plain name is
 * classified by lookups as formsnet, listado, proceso, grafica or mantenimiento and opened by
 * _OpenPantalla. The fields keep the last screen, its type and its parameters between calls, so a
 * repeated screen skips classification, and _OpenPantallaDocument, also reachable directly, can
 * reuse them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using brinoria.functions;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.serie;
using brinoria.db;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.netvfp;
using brinoria.formul;
using brinoria.tpv;
using brinoria.docsven;
using CallaBex.S50.Addons;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos.Widgets
{
    internal sealed class WidgetsNavigateClassImpl : IWidgetsNavigateClass
    {
        /// <summary>
        /// Parameters of the current navigation. _Navigate overwrites them on every call, even with
        /// null, while _OpenPantallaDocument replaces them only when it receives a non-null array.
        /// The maintenance and document open paths read them.
        /// </summary>
        private object[] _aParametrosInit = null;
        /// <summary>
        /// Screen last resolved by _Navigate or given to _OpenPantallaDocument. Together with
        /// _cTipoNavegacion it lets a repeated request for the same screen reopen it without
        /// another lookup.
        /// </summary>
        private string _cNavegarPantalla = null;
        /// <summary>
        /// Type actually used to open _cNavegarPantalla, kept between calls. Unlike the public
        /// _TipoNavegacion, it is only ever assigned a value other than indefinido.
        /// </summary>
        private WidgetsNavigateClass._TiposNavegacion _cTipoNavegacion;

        /// <summary>
        /// Only _OpenPantallaDocument reads this, to choose a modal or modeless document window.
        /// Nothing here resets it, so it stays in effect for later calls.
        /// </summary>
        public bool _ShowDialog { get; set; }
        /// <summary>
        /// One-shot request: a value other than indefinido makes the next plain-name _Navigate use
        /// it instead of the lookups, and that call sets it back to indefinido.
        /// </summary>
        public WidgetsNavigateClass._TiposNavegacion _TipoNavegacion { get; set; }

        /// <summary>
        /// Este parámetro ahora mismo lo utilizamos para saber, cuando el navegar viene lanzado desde una función en FOX, que no se quiere
        /// que se ejecute ninguna lista previa y se quiere que se cree un nuevo documento con los parámetros facilitados por FOX tal cual.
        /// </summary>
        public bool VieneDeFox { get; set; }

        /// <summary>
        /// Creates and discards one instance of each listed type on every navigation. Their
        /// constructors run each time, and the assemblies defining them are loaded before any
        /// screen is resolved.
        /// </summary>
        private void _LoadAssemblies()
        {
            new docscompra.chRecc();
            new docsven.Clases.btFacturaElectronica();
            new docsven.btFacturable();
            new docventatpv.Clases.btDescuentosTotal();
            new velnetor.Stock();
            new cliente.Clases.GoogleMaps();
            new Serie();
            new contabilidad.txtReferenciaAsiento();
            new CallaBex.S50.NuevoEjercicio.UserControls.AsistenteBienvenida();
            new CallaBex.S50.Modelos.Account();
        }

        /// <summary>
        /// Returns true when something was launched or handed off. Returns false when no lookup
        /// recognises a plain name, or when _OpenPantalla has no case for the type. Each call
        /// consumes VieneDeFox.
        /// </summary>
        public bool _Navigate(string tcPantalla, bool tlFuncionFox = false, object[] taParams = null)
        {
            bool llRetorno = false;

            // Obtenemos si venimos mediante la función _Navigate preparada para FOX y lo asignamos a la variable local
            bool tlEstamosEnFox = VieneDeFox;

            // Eliminamos el valor de la variable local en la propiedad
            VieneDeFox = false;

            _aParametrosInit = taParams;

            // Esta función ya no va a existir pero mientras que exista lo dejamos para que no dé errores
            _LoadAssemblies();

            // Checked before the parenthesis tests below, because URL(...) and the other special
            // forms also contain parentheses and would otherwise run as functions.
            if (esNavegacionEspecial(tcPantalla))
            {
                return ejecutarNavegacionEspecial(tcPantalla.TrimEnd());
            }  

            if (tlFuncionFox)
            {
                string lcPantallaAJecutarAuxiliar = string.Empty;

                // IndexOf(...) > 0 requires each parenthesis after the first character and does
                // not check their order. Text starting with '(' is therefore opened as a VFP form
                // instead.
                if (tcPantalla.IndexOf("(") > 0 && tcPantalla.IndexOf(")") > 0)
                {
                    //FOX me está llamando a una función Lanzo la función de VFP
                    //Miramos si me viene con parámetros
                    //Es una función de VFP -> Lanzo la función de VFP
                    NETVFP._Ejecutar_Funcion_VFP_Menu50(tcPantalla);
                }
                else
                {
                    NETVFP._Abrir_Formulario_VFP(tcPantalla, null);
                }
                // Only this VFP branch runs the post-navigation cleanup.
                AfterNavigate(tcPantalla);
                llRetorno = true;
            }
            else
            {
                // The text is prefixed and evaluated as .NET code with the given references and
                // namespaces; for example, Foo(1) becomes FUNCTIONS.Foo(1). The call counts as
                // successful without looking at what _Eval returns.
                if (tcPantalla.IndexOf("(") > 0 && tcPantalla.IndexOf(")") > 0)
                {
                    //FOX me está llamando a una función Lanzo la función de VFP
                    brinoria.functions.FUNCTIONS._Eval("FUNCTIONS." + tcPantalla.Trim(),
                                                        new List<string> { "sage.50.exe" },
                                                        new List<string> { "brinoria.global", "brinoria.functions", "brinoria.ewbase", "brinoria.interficies" },
                                                        true);
                    llRetorno = true;
                }
                else
                {
                    // True means the screen type must be found by lookups. It turns false when the
                    // caller preset _TipoNavegacion.
                    bool llDesdeFox = true;

                    // Stays null until a lookup matches, so the first HasValue check below always
                    // passes.
                    WidgetsNavigateClass._TiposNavegacion? loTipo = null;
                    if (_TipoNavegacion != WidgetsNavigateClass._TiposNavegacion.indefinido)
                    {
                        _cTipoNavegacion = _TipoNavegacion;
                        _TipoNavegacion = WidgetsNavigateClass._TiposNavegacion.indefinido;
                        llDesdeFox = false;
                    }

                    //Solo entra si la pantalla que se navega, es la misma que el tipo navegacion es diferente de indefinido.
                    if (!string.IsNullOrWhiteSpace(_cNavegarPantalla) && _cTipoNavegacion != WidgetsNavigateClass._TiposNavegacion.indefinido && _cNavegarPantalla == tcPantalla)
                    {
                        VieneDeFox = tlEstamosEnFox;
                        llRetorno = _OpenPantalla();
                        VieneDeFox = false;
                        return llRetorno;
                    }

                    // Lookups run in a fixed order (formsnet, listado, proceso, grafica,
                    // mantenimiento), and the first one returning a row decides the type.
                    if (llDesdeFox)
                    {
                        if (!loTipo.HasValue)
                        {
                            if (FUNCTIONS._GetFormsnet(tcPantalla) != null)
                            {
                                loTipo = WidgetsNavigateClass._TiposNavegacion.formsnet;
                            }
                        }
                        if (!loTipo.HasValue)
                        {
                            if (FUNCTIONS._GetListado(tcPantalla) != null)
                            {
                                // With wl_sage50 on, a listado opens in .NET only if LISTADOS
                                // holds a FINAL=2 row flagged S50 and AD_S50_NET. The filter text
                                // ends in the PANTALLA column, and tcPantalla is passed next to
                                // it. Without wl_sage50, any listado match is enough.
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                                {
                                    string lcPantallaAJecutarAuxiliar = string.Empty;
                                    string lcFiltro = "FINAL=2 AND S50=" + DB.SQLTrue() + " AND AD_S50_NET=" + DB.SQLTrue() + " AND PANTALLA";
                                    if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("LISTADOS", lcFiltro, tcPantalla, "PANTALLA", "COMUNES"))))
                                    {
                                        loTipo = WidgetsNavigateClass._TiposNavegacion.listado;
                                    }
                                    else
                                    {
                                        // Comprobamos si se trata de alguno de los nuevos tipos de navegación: listados, procesos o graficas
                                        lcPantallaAJecutarAuxiliar = string.Empty;
                                        // Otherwise an add-on may claim the screen as a listado
                                        // under the same filter. If none does, the VFP form opens
                                        // and the method returns true at once, skipping the
                                        // proceso, grafica and mantenimiento lookups and add-on
                                        // validation.
                                        loTipo = AddonsController.Instance.Commands.IsTipoNavegacionListados(tcPantalla, lcFiltro) ? WidgetsNavigateClass._TiposNavegacion.listado : WidgetsNavigateClass._TiposNavegacion.indefinido;

                                        //2. Si no se ha detectado que se trata de una navegación de listado debemos ir a buscar en FoxPro el sitio al que apunta tcPantalla.
                                        if (!loTipo.HasValue || loTipo == WidgetsNavigateClass._TiposNavegacion.indefinido)
                                        {
                                            NETVFP._Abrir_Formulario_VFP(tcPantalla, null);
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    loTipo = WidgetsNavigateClass._TiposNavegacion.listado;
                                }
                            }
                        }
                        if (!loTipo.HasValue)
                        {
                            if (FUNCTIONS._GetProceso(tcPantalla) != null)
                            {
                                loTipo = WidgetsNavigateClass._TiposNavegacion.proceso;
                            }
                        }
                        if (!loTipo.HasValue)
                        {
                            if (FUNCTIONS._GetGrafica(tcPantalla) != null)
                            {
                                loTipo = WidgetsNavigateClass._TiposNavegacion.grafica;
                            }
                        }
                        if (!loTipo.HasValue)
                        {
                            if (FUNCTIONS._GetMante(tcPantalla) != null)
                            {
                                loTipo = WidgetsNavigateClass._TiposNavegacion.mantenimiento;
                                // Only a mantenimiento match restores the FOX flag, because the
                                // maintenance path in _OpenPantalla is the only place that reads
                                // it, to skip ListasPrevias.
                                VieneDeFox = tlEstamosEnFox;
                            }
                        }
                    }
                    else
                    {
                        //Es Navegacion parametrizada -> Navego a partir del _cTipoNavegacion
                        loTipo = _cTipoNavegacion;
                    }

                    // When nothing matched, no screen opens, the remembered screen and type stay
                    // unchanged, and the method returns false.
                    if (loTipo.HasValue)
                    {
                        // Remembered so a later request for the same screen can take the shortcut
                        // above. VieneDeFox is cleared after the open, whichever path set it.
                        _cTipoNavegacion = loTipo.Value;
                        _cNavegarPantalla = tcPantalla;
                        llRetorno = _OpenPantalla();
                        VieneDeFox = false;
                    }
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// After trimming the end, the text must be longer than five characters and start with one
        /// of the four prefixes, matched case-sensitively. For example, URL() has five characters,
        /// so it is not special and falls to the function branch.
        /// </summary>
        private bool esNavegacionEspecial(string tcPantalla)
        {
            tcPantalla = tcPantalla.TrimEnd();
            List<string> aPantallasEspeciales = new List<string>() { "CLASE(", "EXE(", "URL(", "EMPRESA(" };
            bool llResult = (!string.IsNullOrEmpty(tcPantalla) && tcPantalla.Length > 5 &&
                                aPantallasEspeciales.Count(loEle => tcPantalla.StartsWith(loEle)) > 0);
            return llResult;
        }

        private void AfterNavigate(string tcPantalla)
        {
            //Si venimos de REGMERC('documentación en el Registro Mercantil') desde fox, limpiamos la variable global
            if (tcPantalla.ToUpper().Trim() == "OPCLEGALIBR()")
            {
                // Matched ignoring case and surrounding spaces, so ' opclegalibr() ' also clears
                // the value.
                EW_GLOBAL.ValorEnClave_VarGlob("wc_RegMercantil", string.Empty);
            }
        }

        /// <summary>
        /// Picks the handler by prefix and calls it through the shared delegate. _Navigate calls
        /// this only after esNavegacionEspecial accepted one of the same four prefixes, so from
        /// there the exception branch is not reached.
        /// </summary>
        private bool ejecutarNavegacionEspecial(string tcPantalla)
        {
            metodoNavegacionEspecial loFuncionNavegacion = null;
            if (tcPantalla.StartsWith("URL("))
            {
                loFuncionNavegacion = new metodoNavegacionEspecial(_NavigateURL);
            }
            else if (tcPantalla.StartsWith("EXE("))
            {
                loFuncionNavegacion = new metodoNavegacionEspecial(_NavigateEXE);
            }
            else if (tcPantalla.StartsWith("CLASE("))
            {
                loFuncionNavegacion = new metodoNavegacionEspecial(_NavigateCLASE);
            }
            else if (tcPantalla.StartsWith("EMPRESA("))
            {
                loFuncionNavegacion = new metodoNavegacionEspecial(_NavigateEMPRESA);
            }
            else
            {
                throw new NotSupportedException("Tipo de navegación especial no contemplada");
            }

            return loFuncionNavegacion(tcPantalla);
        }

        private bool _NavigateURL(string tcPantalla)
        {
            // Substring(5, Length-7) drops the URL( prefix plus one more character and the last
            // two characters, so the address sits between one-character delimiters. For example,
            // URL('abc') has length 10 and yields abc. Six-character text makes the length
            // negative and Substring throw. Unlike the other handlers, no [variable] substitution
            // is applied.
            System.Diagnostics.Process.Start(tcPantalla.Substring(5, tcPantalla.Length -5 -2));

            return true;
        }

        private bool _NavigateEXE(string tcPantalla)
        {
            // Same trimming as URL(: five leading and two trailing characters. Placeholders are
            // then filled from global variables, and the result is split into program and
            // arguments.
            string lcUrl = tcPantalla.Substring(5, tcPantalla.Length - 5 - 2);
            lcUrl = __Formatear_Pantalla(lcUrl);
            __Ejecutar_Aplicacion(lcUrl);

            return true;
        }

        private bool _NavigateCLASE(string tcPantalla)
        {
            // CLASE( is six characters, so seven are skipped to also drop the opening delimiter.
            string clase = tcPantalla.Substring(7, tcPantalla.Length - 7 - 2);
            clase = __Formatear_Pantalla(clase);
            __Ejecutar_Clase(clase);

            return true;
        }

        private bool _NavigateEMPRESA(string tcPantalla)
        {
            // EMPRESA( is eight characters, so nine are skipped. The inner screen, after
            // placeholder substitution, runs for the current company read from wc_empresa.
            string lcPantallaInterna = tcPantalla.Substring(9, tcPantalla.Length - 9 - 2);
            lcPantallaInterna = __Formatear_Pantalla(lcPantallaInterna);
            FUNCTIONS._Ejecutar_Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), lcPantallaInterna);

            return true;
        }

        /// <summary>
        /// Opens _cNavegarPantalla according to _cTipoNavegacion. It returns false only for a type
        /// without a case. A refused add-on validation, a failed bank migration check, or a missing
        /// formsnet row each return true with nothing opened.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool _OpenPantalla()
        {
            if (_AddOnsValidateOpenForm(_cNavegarPantalla, _cTipoNavegacion))
            {
                btMantes oMante = null;
                String lcClase = string.Empty;
                DataRow loRow = null;

                switch (_cTipoNavegacion)
                {
                    case WidgetsNavigateClass._TiposNavegacion.listado:
                    case WidgetsNavigateClass._TiposNavegacion.proceso:
                    case WidgetsNavigateClass._TiposNavegacion.grafica:
                        // Listados, procesos and graficas are all opened by clicking a btListados
                        // set to the screen name.
                        btListados listado = new btListados();
                        listado._NombreListado = _cNavegarPantalla;
                        listado.PerformClick();
                        break;
                    case WidgetsNavigateClass._TiposNavegacion.mantenimiento:
                        // For BANCOS with wl_sagebankfeeds on, the migration check must succeed;
                        // otherwise the switch breaks and nothing opens.
                        if(_cNavegarPantalla == "BANCOS")
                        {
                            bool result = true;
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
                            {
                                SageBankFeeds sageBankFeeds = new SageBankFeeds();
                                result = sageBankFeeds._MigrationBankinServiceToAuthServiceControl();
                            }
                            if (!result)
                            {
                                break;
                            }
                        }
                        // The list preview is used when ListasPrevias are enabled and the
                        // navigation did not come from FOX. In that case the CLIENTES, PROVEED and
                        // COMUNICA special cases below are skipped, and the preview button
                        // receives the name and code.
                        if (!VieneDeFox && FUNCTIONS._CheckListasPrevias(true, false))
                        {
                            oMante = new btListaPrevia();
                        }
                        else
                        {
                            if (_cNavegarPantalla == "CLIENTES" || _cNavegarPantalla == "PROVEED")
                            {
                                string lcCodigo = "";

                                if (_aParametrosInit != null && _aParametrosInit.Length > 0)
                                    lcCodigo = Convert.ToString(_aParametrosInit[0]).Trim();

                                // Outside solution 1 and with wn_AsesorContable at 0, customers
                                // and suppliers open their own maintenance; otherwise both open
                                // the accounts maintenance. Either way the method returns
                                // immediately, with the trimmed first parameter as code.
                                int lnTipo = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                                if (EW_GLOBAL._Solucion != 1 && lnTipo == 0)
                                {
                                    if (_cNavegarPantalla == "CLIENTES")
                                    {
                                        new btManteClientes { _Codigo = lcCodigo }.PerformClick();
                                    }
                                    else
                                    {
                                        new btManteProveedores { _Codigo = lcCodigo }.PerformClick();
                                    }
                                }
                                else
                                {
                                    new btManteCuentas { _Codigo = lcCodigo }.PerformClick();
                                }
                                return true;
                            }
                            // COMUNICA with exactly two parameters opens the communications form
                            // by reflection, passing true and the second parameter. Any other
                            // count falls through to the generic maintenance.
                            if(_cNavegarPantalla == "COMUNICA" && _aParametrosInit != null && _aParametrosInit.Length == 2)
                            {
                                ((FormBase)Activator.CreateInstance(FUNCTIONS._GetType("CallaBex.S50.Comunicados.Visual.Forms.frmComunicados", false), new object[] { true, Convert.ToString(_aParametrosInit[1]) }))._Show();
                                return true;
                            }
                            oMante = new btMantes();
                        }
                        oMante._NombreMante = _cNavegarPantalla;
                        // PREV_PAG and PREV_COB with at least three parameters get a composite key
                        // with pipe separators. The year comes from wc_any unless a fourth
                        // parameter holds a date, whose year is used. Other maintenances with
                        // parameters just take the trimmed first one as code.
                        if ((oMante._NombreMante == "PREV_PAG" || oMante._NombreMante == "PREV_COB") && _aParametrosInit != null && _aParametrosInit.Length >= 3)
                        {
                            string lcAño = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

                            if (_aParametrosInit.Length > 3)
                            {
                                lcAño = Convert.ToString(Convert.ToDateTime(_aParametrosInit[3]).Year);
                            }

                            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                            int lnLenDocumento = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                            if (oMante._NombreMante == "PREV_PAG")
                            {
                                // Key layout: company|year|p0|p1 right-aligned to the
                                // purchase-invoice field length|p2|0. For example, with a length
                                // of 6, p1 "15" becomes "    15". Convert.ToInt16 normalises the
                                // year text, dropping surrounding spaces and leading zeros.
                                oMante._Codigo = lcEmpresa + "|" + Convert.ToInt16(lcAño).ToString() + "|" + Convert.ToString(_aParametrosInit[0]).Trim() + "|" + Convert.ToString(_aParametrosInit[1]).Trim().PadLeft(lnLenDocumento) + "|" + Convert.ToInt16(_aParametrosInit[2]).ToString() + "|" + (0).ToString();
                            }

                            if (oMante._NombreMante == "PREV_COB")
                            {
                                // The PREV_COB key orders its fields differently: company|p2|p0
                                // right-aligned to 10|p1|0|0. It does not use the year computed
                                // above.
                                oMante._Codigo = lcEmpresa + "|" + Convert.ToInt32(_aParametrosInit[2]).ToString() + "|" + Convert.ToString(_aParametrosInit[0]).Trim().PadLeft(10) + "|" + Convert.ToInt16(_aParametrosInit[1]).ToString() + "|" + (0).ToString() + "|" + (0).ToString();
                            }
                        }
                        else if (_aParametrosInit != null && _aParametrosInit.Length > 0)
                            oMante._Codigo = Convert.ToString(_aParametrosInit[0]).Trim();
                        oMante.PerformClick();
                        break;
                    case WidgetsNavigateClass._TiposNavegacion.formsnet:
                        lcClase = string.Empty;
                        // The FORMNET column names the .NET class. A missing row or blank value
                        // leaves this case without opening anything.
                        loRow = FUNCTIONS._GetFormsnet(_cNavegarPantalla);
                        if (loRow != null && !string.IsNullOrWhiteSpace(loRow["FORMNET"].ToString()))
                        {
                            lcClase = loRow["FORMNET"].ToString().Trim();
                            string lcNameSpace = "";
                            // The namespace passed to _GetType is the first three segments, e.g.
                            // "brinoria.docsven", and only when the class has more than three.
                            if (lcClase.StartsWith("brinoria") || lcClase.StartsWith("gardenix"))
                            {
                                var llaResult = lcClase.Split('.');

                                // For example, brinoria.docsven.Forms.frmX has four segments and
                                // gives lcNameSpace brinoria.docsven.Forms. A three-segment class
                                // keeps an empty namespace.
                                if (llaResult.Count() > 3)
                                    lcNameSpace = llaResult[0] + "." + llaResult[1] + "." + llaResult[2];
                            }
                            else if (lcClase.StartsWith("CallaBex.S50"))
                            {
                                // CallaBex.S50 classes use the first four segments as the
                                // namespace.
                                var llaResult = lcClase.Split('.');

                                // For example, CallaBex.S50.A.B.frmX gives CallaBex.S50.A.B. Names
                                // with any other prefix keep an empty namespace.
                                if (llaResult.Count() > 4)
                                    lcNameSpace = llaResult[0] + "." + llaResult[1] + "." + llaResult[2] + "." + llaResult[3];
                            }

                            switch (lcClase)
                            {
                                // These TPV classes are opened by clicking their own buttons
                                // rather than by instantiating a form.
                                case "brinoria.tpv.Clases.btTPV_Arqueo":
                                    btTPV_Arqueo CierreDiario = new btTPV_Arqueo();
                                    CierreDiario.PerformClick();
                                    break;
                                case "brinoria.tpv.Clases.btTPV_ConsolidaArqueos":
                                    btTPV_ConsolidaArqueos Consolida = new btTPV_ConsolidaArqueos();
                                    Consolida.PerformClick();
                                    break;
                                case "brinoria.tpv.Clases.btCashConfig":
                                    btCashConfig CashConfig = new btCashConfig();
                                    CashConfig.PerformClick();
                                    break;
                                case "gardenix.factucert.Visual.Forms.frmDocVentaFraAnulada":
                                case "brinoria.docsven.Forms.frmDocVentaFraAutoFactura":
                                    //AddOn FacturáCert -- Al lanzar cada documento de forma individual (como son documentos especiales), saltamos la pantalla de ListaPrevias
                                    Type loTipo = FUNCTIONS._GetType(lcClase, false);

                                    // For these two classes a list preview opens only when there
                                    // are no parameters. With parameters, or when no preview
                                    // applies, this case opens nothing.
                                    if ((_aParametrosInit == null || _aParametrosInit.Count() == 0) && _OpenListasPreviasDocument(lcClase, loTipo, _cNavegarPantalla))
                                        break;
                                    break;
                                default:
                                    // Other classes resolve with the derived namespace. FormBase
                                    // forms try a list preview first, only when there are no
                                    // parameters and ListasPrevias are enabled; if none is shown,
                                    // || falls through to _OpenPantallaDocument. Plain Form types
                                    // open modally, unresolved names open as VFP forms, and any
                                    // other type is ignored.
                                    Type lcTipoObjeto = FUNCTIONS._GetType(lcClase, false, lcNameSpace);
                                    if (lcTipoObjeto != null)
                                    {
                                        if (lcTipoObjeto.IsSubclassOf(typeof(FormBase)))
                                        {
                                            IFormBase oDocForm = null;
                                            //Si nos viene algún parámetro no vamos a mostrar lista previa
                                            if (((_aParametrosInit == null || _aParametrosInit.Count() == 0) && FUNCTIONS._CheckListasPrevias(false, true) && _OpenListasPreviasDocument(lcClase, lcTipoObjeto, _cNavegarPantalla)) || _OpenPantallaDocument(lcClase, lcTipoObjeto, ref oDocForm))
                                            {
                                                break;
                                            }
                                        }
                                        else if (lcTipoObjeto.IsSubclassOf(typeof(Form)))
                                        {
                                            ((Form)Activator.CreateInstance(lcTipoObjeto)).ShowDialog();
                                        }
                                    }
                                    else
                                    {
                                        NETVFP._Abrir_Formulario_VFP(_cNavegarPantalla, null);
                                    }
                                    break;
                            }
                        }
                        break;
                    default:
                        // Reached for indefinido, the one enum value without a case.
                        MessageBox.Show("Falta implementación para mostrar la pantalla : " + _cNavegarPantalla);
                        return false;
                }
            }

            return true;
        }

        private bool _AddOnsValidateOpenForm(string tcNavegarPantalla, WidgetsNavigateClass._TiposNavegacion toTipoNavegacion)
        {
            TiposNavegacionPantalla loTipoNavegacion;
            // Converts by name: the type is formatted as text and parsed into
            // TiposNavegacionPantalla, so a name that enum lacks becomes indefinido. A refusal
            // shows the add-on's message only when one is given; a refusal without a message just
            // returns false.
            if (!Enum.TryParse(Convert.ToString(toTipoNavegacion), out loTipoNavegacion))
            {
                loTipoNavegacion = TiposNavegacionPantalla.indefinido;
            }
            Tuple<bool, string> loValidacion = AddonsController.Instance.Methods.ValidateOpenForm(tcNavegarPantalla, loTipoNavegacion);

            if (!loValidacion.Item1 && !string.IsNullOrEmpty(loValidacion.Item2))
            {
                FUNCTIONS._MessageBox(loValidacion.Item2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
            return loValidacion.Item1;
        }

        private bool _OpenListasPreviasDocument(string lcClass, Type oTipoObjeto, string tcPantalla)
        {
            // Returns true when the request is handled, meaning a preview was shown or
            // CheckAccesoPantalla refused access; either way callers then open nothing. False
            // means no preview applies, and the caller may open the document directly.
            eTipoDocumento loTipoDocumento = formul.Forms.BrowserTabDocs.GetTipoDocumento(lcClass);
            formul.UserControls.ListasPreviasDocs loListaPrevia = null;

            if (loTipoDocumento != eTipoDocumento.Indeterminado)
            {
                if (!formul.Forms.BrowserTabDocs.CheckAccesoPantalla(tcPantalla))
                    return true;

                // Known document types map to their preview control, and FacturaVenta and Factura
                // share one. A type without a case here leaves loListaPrevia null and returns
                // false.
                switch (loTipoDocumento)
                {
                    case eTipoDocumento.PresupuestoVenta:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsPresupuestoVenta(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.Ticket:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsTicket(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.AlbaranVenta:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAlbaranVenta(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.DepositoVenta:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsDepositoVenta(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.FacturaVenta:
                    case eTipoDocumento.Factura:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsFacturaVenta(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.PedidoVenta:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsPedidoVenta(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.Autofactura:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAutofacturas(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.AlbaranCompra:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAlbaranCompra(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.DepositoCompra:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsDepositoCompra(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.FacturaCompra:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsFacturaCompra(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.PedidoCompra:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsPedidoCompra(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.PropuestaCompra:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsPropuestaCompra(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.Asientos:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAsientos(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.AlbaranRegularizacion:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAlbaranRegularizacion(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.AlbaranTraspaso:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAlbaranTraspaso(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.StockInicial:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsStockInicial(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.StockInventario:
                         loListaPrevia = new formul.UserControls.ListasPreviasDocsStockInventario(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.RemesaPago:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsRemesasPago(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.RemesaCobro:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsRemesasCobro(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.AlbaranProduccion:
                        loListaPrevia = new CallaBex.S50.Fabricacion.Visual.UserControls.ListasPreviasDocsAlbaranProduccion(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.AlbaranTransformacion:
                        loListaPrevia = new CallaBex.S50.Fabricacion.Visual.UserControls.ListasPreviasDocsAlbaranTransformacion(lcClass, oTipoObjeto, tcPantalla);
                        break;

                    case eTipoDocumento.PartesCostes:
                        loListaPrevia = new CallaBex.S50.Fabricacion.Visual.UserControls.ListasPreviasDocsPartesCostes(lcClass, oTipoObjeto, tcPantalla);
                        break;
                    case eTipoDocumento.AgrupacionPrevisionesPago:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAgrupacionPrevisionesPago(lcClass, oTipoObjeto, tcPantalla);
                        break;
                    case eTipoDocumento.AgrupacionPrevisionesCobro:
                        loListaPrevia = new formul.UserControls.ListasPreviasDocsAgrupacionPrevisionesCobro(lcClass, oTipoObjeto, tcPantalla);
                        break;
                }
            }
            else
            {
                if (!formul.Forms.BrowserTabDocs.CheckAccesoPantalla(tcPantalla))
                {
                    return true;
                }
                // Undetermined types ask add-ons for a preview, and null means there is none. The
                // explicit cast throws if an add-on returns an object of another type.
                loListaPrevia = (formul.UserControls.ListasPreviasDocs)AddonsController.Instance.Commands.GetListaPrevia(lcClass, oTipoObjeto, tcPantalla);
            }

            if (loListaPrevia != null)
            {
                formul.Clases.Browser Pantalla = new formul.Clases.Browser(loListaPrevia);
                Pantalla._Show();

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Abre una ventana de documento.
        /// </summary>
        /// <param name="lcClass">Clase que se corresponde al documento a papertar (p.ej. brinoria.docsven.Forms.frmDocVentaFraSimple).</param>
        /// <param name="oTipoObjeto">Tipo del objeto a mostrar.</param>
        /// <param name="toDocForm">Formulario del documento creado.</param>
        /// <param name="taParams">Array de parámetros que se pasarán al lanzar el documento</param>
        /// <param name="tcNavegarPantalla">Pantalla a la que se navega</param>
        /// <returns>Retorna TRUE si se ha podido mostrar correctamente, FALSE si se ha producido algún error y no se ha podido mostrar.</returns>
        public bool _OpenPantallaDocument(string lcClass, Type oTipoObjeto, ref IFormBase toDocForm, object[] taParams = null, string tcNavegarPantalla = "")
        {
            // State is updated only from the arguments given. A null array or blank screen keeps
            // the values left by the last _Navigate, which is how _OpenPantalla calls this.
            // Validation here uses the formsnet type.
            if(taParams != null) _aParametrosInit = taParams;
            if(!String.IsNullOrWhiteSpace(tcNavegarPantalla)) _cNavegarPantalla = tcNavegarPantalla;

            if (_AddOnsValidateOpenForm(_cNavegarPantalla, WidgetsNavigateClass._TiposNavegacion.formsnet))
            {
                var llTPVActivo = false;
                // The TPV sales form gets the constructor argument true only for ALBATPV under
                // wl_sage50, with the TPV module active and a till set in wc_cajatpv. Otherwise
                // the parameterless constructor is used.
                if (lcClass == "brinoria.perfiles.Forms.frmDocVentaTpv" && _cNavegarPantalla.ToUpper().Trim() == "ALBATPV" &&
                    Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && EW_GLOBAL._ModuloActivo("TPV") &&
                    !String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()))
                {
                    llTPVActivo = true;
                }

                if (llTPVActivo == false)
                {
                    // Created through reflection, so the type needs a public constructor matching
                    // the arguments. The instance is then cast to FormBase.
                    toDocForm = (FormBase)Activator.CreateInstance(oTipoObjeto);
                }
                else
                {
                    toDocForm = (FormBase)Activator.CreateInstance(oTipoObjeto, new object[] { true });
                }


                ((FormBase)toDocForm).AccessibleRole = System.Windows.Forms.AccessibleRole.Default;

                // When parameters exist and the type has a public _Init, the form is initialised
                // with them, unless the first one reads AUTOMATICO or ACCESODIRECTO (ignoring case
                // and spaces). A false _Init closes the form and returns false.
                if (_aParametrosInit != null && _aParametrosInit.Length > 0)
                {
                    string lcCodigo = _aParametrosInit[0].ToString().Trim().ToUpper();
                    if (oTipoObjeto.GetMethod("_Init") != null && lcCodigo != "AUTOMATICO" && lcCodigo != "ACCESODIRECTO" && !toDocForm._Init(_aParametrosInit))
                    {
                        ((Form)toDocForm).Close();
                        return false;
                    }
                }

                // Modal display blocks until the form closes. Modeless display returns after a
                // short sleep and message pump.
                if (_ShowDialog)
                {
                    toDocForm._ShowDialog();
                }
                else
                {
                    toDocForm._Show();
                    //Duerme el hilo la pantalla para que pinte correctamente, especialmente para casos del TPV
                    System.Threading.Thread.Sleep(20);
                    Application.DoEvents();
                }
            }
           return true;
        }

        /// <summary>
        /// Ejecuta una aplicación externa
        /// </summary>
        /// <param name="tcAplicacion"></param>
        private void __Ejecutar_Aplicacion(string tcAplicacion)
        {
            string lcProgram = string.Empty;
            string lcParameters = string.Empty;
                                            
            lcProgram = tcAplicacion;

            // Splits at the first space: for example, 'app.exe /a b' gives program app.exe and
            // arguments '/a b', and a path containing spaces is split at its first one. A space at
            // position 0 is not a split point, so the whole text stays the program. Empty text
            // runs nothing.
            int lnPos = tcAplicacion.IndexOf(" ");
            if (lnPos > 0)
            {
                lcProgram = tcAplicacion.Substring(0, lnPos);
                lcParameters = tcAplicacion.Substring(lnPos + 1);
            }

            if (string.IsNullOrEmpty(lcProgram))
                return;

            FUNCTIONS._Ejecutar_Aplicacion(lcProgram, lcParameters, "");
        }
        

        /// <summary>
        /// Ejecuta una clase
        /// </summary>
        /// <param name="tcClase"></param>
        private void __Ejecutar_Clase(string tcClase)
        {
            FUNCTIONS._Ejecutar_Clase(tcClase, false);
        }

        /// <summary>
        /// formatea la pantalla reemplando los códigos entre corchetes [] por su valor en la variable global
        /// </summary>
        /// <param name="tcPantalla">Pantalla a formatear</param>
        /// <returns>Pantalla formateada</returns>
        private string __Formatear_Pantalla(string tcPantalla)
        {
            string lcPantallaFormateada = tcPantalla;
            int lnPos = 0, lnfin = 0;
            // Scans the original text, not the copy, for each [name] pair, and a placeholder whose
            // global value is blank stays as it is. For example, 'x [wc_empresa]' with wc_empresa
            // '01' becomes 'x 01'. Replace swaps every occurrence of the same placeholder, and a
            // '[' without a later ']' is skipped.
            while ((lnPos = tcPantalla.IndexOf("[", lnPos)) >= 0)
            {
                lnfin = tcPantalla.IndexOf("]", lnPos);
                if (lnfin > 0)
                {
                    string lcVariableGlobal = tcPantalla.Substring(lnPos + 1, lnfin - lnPos - 1);
                    string lcValorVariableGlobal = EW_GLOBAL._GetVariable(lcVariableGlobal).ToString();
                    if (!string.IsNullOrEmpty(lcValorVariableGlobal.Trim()))
                    {
                        lcPantallaFormateada = lcPantallaFormateada.Replace("[" + lcVariableGlobal + "]", lcValorVariableGlobal);
                    }
                }
                // Advances past the current '[' so the next search starts after it.
                lnPos++;
            }
            return lcPantallaFormateada;
        }

        /// <summary>
        /// Common signature of the four special-navigation handlers, chosen by prefix in
        /// ejecutarNavegacionEspecial.
        /// </summary>
        private delegate bool metodoNavegacionEspecial(string tcPantalla);
    }
}
