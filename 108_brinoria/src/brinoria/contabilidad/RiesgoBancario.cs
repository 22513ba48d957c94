/*
 * Builds the bank-risk listing. The base listing class gathers filter and option values, which are
 * turned into arguments for clsLimiteCredito._RiesgoBancario. The table it returns is then either
 * given a grand total or grouped by due date, bank or client, depending on the nSinsubtotalesFech
 * option. _SetDefaultValues prefills the bank range from accounts matching the configured bank
 * prefix and hides list pickers, _Valid rejects ticking both discounted-effects options at once,
 * and _Navigate opens the forecast, promissory-note or remittance screen for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad
{
    public class RiesgoBancario : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Read once per instance from a global variable; when it is false, _SetDefaultValues hides
        /// the second discounted-effects checkbox, chSoloefectosdescont1.
        /// </summary>
        private bool _lAsentarPagaresCtaEfectos = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ctaefectos"));

        public RiesgoBancario()
        {
            // Screen identifier the base listing class uses for this listing.
            this._Pantalla = "RIESGO";
        }

        #region Buttons
        /// <summary>
        /// The getter builds a new dictionary on each read. Its keys are the values _Navigate
        /// switches on, and the &amp; in each caption marks the access key. Values given to the
        /// setter go to the base property and are not what this getter returns.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Prevision", "Ver &previsión" },
                    { "Pagare", "Ver pa&garé" },
                    { "Remesa", "Ver &remesa" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Every key column is read up front. Convert.ToString turns DBNull into an empty string,
        /// so the IsNullOrWhiteSpace checks below also cover missing values. A key not listed in
        /// the switch does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRow)
        {
            if (trRow == null) return;
            string lcEmpresa = Convert.ToString(trRow["empresa"]);
            string lcPeriodo = Convert.ToString(trRow["periodo"]);
            string lcFactura = Convert.ToString(trRow["factura"]);
            string lcOrden = Convert.ToString(trRow["orden"]);
            string lcImpagado = Convert.ToString(trRow["impagado"]);
            string lcPendiente = Convert.ToString(trRow["pendiente"]);
            string lcCliente = Convert.ToString(trRow["cliente"]);
            string lcPagare = Convert.ToString(trRow["pagare"]);
            string lcRemesa = Convert.ToString(trRow["remesa"]);

            switch (tcKeyNavigate)
            {
                case "Prevision":
                    // Only the company is required; the other five values are passed on even when
                    // empty.
                    if (!string.IsNullOrWhiteSpace(lcEmpresa))
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.PrevisionCobro, new List<string> { lcEmpresa, lcPeriodo, lcFactura, lcOrden, lcImpagado, lcPendiente });
                    break;
                case "Pagare":
                    // The pagare column carries a type prefix, and only values starting with "P"
                    // are promissory notes. The first two characters are stripped before the
                    // number is passed on, so a value like "P-57" opens note "57".
                    if (!string.IsNullOrWhiteSpace(lcPagare) && !string.IsNullOrWhiteSpace(lcCliente) && lcPagare.Substring(0, 1).Equals("P")) // Forzamos que sea de tipo pagare
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.PagareCobro, new List<string> { lcEmpresa, lcCliente, lcPagare.Substring(2, lcPagare.Length - 2) });
                    break;
                case "Remesa":
                    // A remittance value of "0" is treated the same as having no remittance.
                    if (!string.IsNullOrWhiteSpace(lcRemesa) && lcRemesa != "0")
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.RemesaCobro, new List<string> { lcEmpresa, lcRemesa });
                    break;
            }
        }
        #endregion

        #region Generales

        /// <summary>
        /// The base defaults are applied first, and the controls are then adjusted to suit this
        /// listing.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtBancosDesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtBancosDesdeHasta lctxtBancos =
                   (brinoria.txtbox.UserControls.txtBancosDesdeHasta)toControlsFiltros["txtBancosDesdeHasta"];
                DataTable ltBancos = new DataTable();
                // Only the first three characters of the configured bank account are used as a
                // prefix, so "572001" becomes "572". An empty setting leaves the prefix empty, and
                // the LIKE then matches every account.
                string lcbanco = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_banco")).Trim();
                if (lcbanco.Length > 0)
                    lcbanco = lcbanco.Substring(0, 3);

                // Single quotes are doubled before the prefix is embedded in the literal.
                // Ascending order makes the first and last rows the lowest and highest matching
                // codes.
                brinoria.db.DB.SQLExec("SELECT codigo FROM " + brinoria.db.DB.SQLDatabase("GESTION", "CUENTAS") +
                    " WHERE codigo LIKE '" + lcbanco.Replace("'", "''") + "%' ORDER BY codigo ASC",
                    ref ltBancos, 0, false);
                // When accounts are found, the range is fixed to their bounds and the list button
                // is hidden. When none are found, the control keeps its base defaults.
                if (ltBancos != null && ltBancos.Rows.Count > 0)
                {
                    lctxtBancos._Desde = System.Convert.ToString(ltBancos.Rows[0]["codigo"]);
                    lctxtBancos._Hasta = System.Convert.ToString(ltBancos.Rows[ltBancos.Rows.Count - 1]["codigo"]);
                    lctxtBancos._Todos = false;
                    lctxtBancos._MostrarBotonLista = false;
                }
            }
            // no se podrá elegir un cliente en concreto
            if (toControlsFiltros.ContainsKey("txtClienteDesdeHasta"))
                ((brinoria.txtbox.UserControls.txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._MostrarBotonLista = false;

            // no se podrá elegir un fecha en concreto
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._MostrarBotonLista = false;

            // When the global flag is off, the second discounted-effects checkbox is hidden.
            if (!_lAsentarPagaresCtaEfectos)
                ((brinoria.objetos.ewcheckbox)toControlsOpciones["chSoloefectosdescont1"]).Visible = false;
        }

        /// <summary>
        /// The only rule checked is that both discounted-effects options cannot be true together.
        /// An option missing from _Opciones counts as unticked.
        /// </summary>
        public override bool _Valid()
        {
            bool llEsValido = true;

            if (this._Opciones.ContainsKey("lSoloefectosdescont") && System.Convert.ToBoolean(this._Opciones["lSoloefectosdescont"])
                && this._Opciones.ContainsKey("lSoloefectosdescont1") && System.Convert.ToBoolean(this._Opciones["lSoloefectosdescont1"]))
            {
                this._Error_Message = "No se pueden seleccionar al mismo tiempo las opciones de " 
                    + "\"efectos descontados en pagarés y en remesas\"";
                llEsValido = false;
            }

            return llEsValido;
        }

        #endregion

        #region Datos

        public override DataTable _DataTable()
        {
            DataTable ltRiesgo = new DataTable();
            
            brinoria.cliente.Clases.clsLimiteCredito clsLimites = new brinoria.cliente.Clases.clsLimiteCredito();

            DateTime ldFechaDesde, ldFechaHasta;
            // The dates are chosen in this order: the from/to range, then a single date used as
            // both ends, and otherwise the current period's start and end from global variables.
            if (this._Filtros.ContainsKey("FechaDesde") && this._Filtros.ContainsKey("FechaHasta"))
            {
                ldFechaDesde = (DateTime)this._Filtro_Fecha("FechaDesde");
                ldFechaHasta = (DateTime)this._Filtro_Fecha("FechaHasta");
            }
            else if (this._Filtros.ContainsKey("FechaUnico"))
            {
                ldFechaDesde = (DateTime)this._Filtro_Fecha("FechaUnico");
                ldFechaHasta = (DateTime)this._Filtro_Fecha("FechaUnico");
            }
            else
            {
                ldFechaDesde = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
                ldFechaHasta = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
            }

            // A single-client filter overrides the range on both ends, so ClienteUnico "C1" gives
            // from = to = "C1". When neither filter is set, both ends stay empty strings. The bank
            // bounds below follow the same pattern.
            string clienteDesde = _Filtro_String("ClienteUnico", "");
            if (string.IsNullOrWhiteSpace(clienteDesde))
                clienteDesde = _Filtro_String("ClienteDesde", "");

            string clienteHasta = _Filtro_String("ClienteUnico", "");
            if (string.IsNullOrWhiteSpace(clienteHasta))
                clienteHasta = _Filtro_String("ClienteHasta", "");

            string bancoDesde = _Filtro_String("BancoUnico", "");
            if (string.IsNullOrWhiteSpace(bancoDesde))
                bancoDesde = _Filtro_String("BancoDesde", "");

            string bancoHasta = _Filtro_String("BancoUnico", "");
            if (string.IsNullOrWhiteSpace(bancoHasta))
                bancoHasta = _Filtro_String("BancoHasta", "");

            Boolean lSoloefectosdescont = false;
            if (this._Opciones.ContainsKey("lSoloefectosdescont"))
                lSoloefectosdescont = Convert.ToBoolean(this._Opciones["lSoloefectosdescont"]);

            Boolean lSoloefectosdescont1 = false;
            if (this._Opciones.ContainsKey("lSoloefectosdescont1"))
                lSoloefectosdescont1 = Convert.ToBoolean(this._Opciones["lSoloefectosdescont1"]);

            // A currency filter built for column "divisa" under alias "p", passed unchanged to the
            // query.
            string lcFiltroDivisa = _DivisaConfig.ObtenerFiltroDivisa("divisa", "p");

            ltRiesgo = clsLimites._RiesgoBancario(ldFechaDesde, ldFechaHasta, clienteDesde, clienteHasta, bancoDesde, bancoHasta,
                lSoloefectosdescont, lSoloefectosdescont1, lcFiltroDivisa);

            // A null or empty result is returned as it is, without totals or grouping.
            if (ltRiesgo != null && ltRiesgo.Rows.Count > 0)
            {
                // 0 adds a "TOTAL FINAL" row summing importe and divisa_importe. 1, 2 and 3 group
                // by due date, bank (labelled with nombanc) and client (labelled with nomcli)
                // respectively. Any other value leaves the table unchanged.
                switch (System.Convert.ToInt32(this._Opciones["nSinsubtotalesFech"]))
                {
                    case 0:
                        ltRiesgo = brinoria.listados.Clases.ExtensionesListados.__Totalizar(
                            ltRiesgo, new List<string> { "importe", "divisa_importe" }, 1, "TOTAL FINAL",
                            brinoria.listados.Clases.Listados._Operacion_Calculo.Suma,"");
                        break;
                    case 1:
                        // ToTable copies rows in the view's sort order, so the table passed to
                        // __Agrupar is ordered by due date.
                        DataView lfOrdenarVencimiento = ltRiesgo.DefaultView;
                        lfOrdenarVencimiento.Sort = "vencim asc";
                        ltRiesgo = lfOrdenarVencimiento.ToTable();

                        ltRiesgo = brinoria.listados.Clases.ExtensionesListados.__Agrupar(
                            ltRiesgo, new List<string> { "vencim" }, new List<string> { "vencim" }, new List<string> { "importe", "divisa_importe" }, true, "nomcli");

                        break;
                    case 2:
                        // Ordered by bank code so rows for the same bank arrive together for
                        // grouping.
                        DataView lfOrdenarBancos = ltRiesgo.DefaultView;
                        lfOrdenarBancos.Sort = "banco asc";
                        ltRiesgo = lfOrdenarBancos.ToTable();

                        ltRiesgo = brinoria.listados.Clases.ExtensionesListados.__Agrupar(
                            ltRiesgo, new List<string> { "banco" }, new List<string> { "nombanc" }, new List<string> { "importe", "divisa_importe" }, true, "nomcli");
                        break;
                    case 3:
                        // Ordered by client code before grouping by client.
                        DataView lfOrdenarClientes = ltRiesgo.DefaultView;
                        lfOrdenarClientes.Sort = "cliente asc";
                        ltRiesgo = lfOrdenarClientes.ToTable();

                        ltRiesgo = brinoria.listados.Clases.ExtensionesListados.__Agrupar(
                            ltRiesgo, new List<string> { "cliente" }, new List<string> { "nomcli" }, new List<string> { "importe", "divisa_importe" }, true, "nomcli");
                        break;
                }
            }
            return ltRiesgo;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is rebuilt on every read. It links the cliente and banco columns
                // to their tables without company scope, and links factura and orden to PREVI_CL
                // with company scope, with orden related to factura.
                this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                this._dicDefEntidades.Add("cliente", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                this._dicDefEntidades.Add("factura", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                this._dicDefEntidades.Add("orden", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "factura", _Empresa = true });
                this._dicDefEntidades.Add("banco", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // Sets which columns appear on the report and in what order.
                return new List<string> { "vencim", "cliente", "nomcli", "divisa", "importe", "divisa_importe", "factura", "fraexped", "referencia", "orden", "pagare",
                            "emision", "banco", "nombanc", "origen", "cobro", "fechades", "diasriesgo"};
            }
        }

        #endregion

        #region Captions

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only these columns get custom captions; the rest keep whatever the base class
            // assigns.
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>
            {
                { "vencim", "Vencim."},
                { "nomcli", "Nombre cliente"},
                { "fraexped", "Nº fra expedición"},
                { "referencia", "Referencia"},
                { "nombanc", "Nombre banco"},
                { "pagare", "Pagaré/Remesa"},
                { "cobro", "F.cobro"},
                { "fechades", "F.Dcto"},
                { "diasriesgo", "Días riesgo"},
                { "origen", "Origen impagado"},
                { "emision", "Emisión"}
            };
            base._SetColumnCaptions(ldTranslate);
        }

        #endregion

        #region Report
        public override string _ReportFile
        {
            get
            {
                // Report layout file used to print this listing.
                return "riesgo_bancario.report";
            }
        }
        #endregion

    }
}
