/*
 * Loads a saved sales invoice and rebuilds it in memory from the rows returned by
 * _Albaranes_Factura. For each distinct letra+numero pair among those rows, the albarán is loaded
 * as an obveVanTPV and kept in _dicAlbaranes, and for non-direct invoices virtual heading lines
 * are added ahead of its real lines. An invoice without lines takes a header-only path that keeps
 * a single albarán and deletes the other albarán records linked to the invoice. After a successful
 * load, the footer, portes, totals, SII modification code, navigator position and document lock
 * are brought up to date. _Print saves before printing, and _InsertLinea and _AddLinea tag new
 * lines with their albarán through AsignarNumeroAlbaran.
 */
using static brinoria.docsven.Docsven;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.UserControls;
using brinoria.interficies;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.@global;
using System.Runtime.CompilerServices;
using brinoria.listados.Clases;
using brinoria.contabilidad;
namespace brinoria.docsven
{
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Returns true when the invoice was loaded or the user chose to create a new one. Returns
        /// false for an empty number, for a veto from the before-addons, when the invoice only
        /// exists as generated from accounting, or when it is missing and creation is declined.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
        {
            // Rejected before any state is touched, so the caller's document stays as it was.
            if (string.IsNullOrWhiteSpace(tcNumero))
            {
                this._MessageBox("El número de la factura está vacío.", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            this._llEvaluacionBloqueada = this._Es_Version_Evaluacion();  
            bool llLoad = false, llNew = false;
          
            DateTime? ldFecha = null;
            // With both flags on, the addons receive the letter and number joined, e.g. letra "A"
            // and numero "000123" give "A000123". Otherwise they get the number alone.
            string tcNumeroAddon = tcNumero;
            if (_ll_FactSer && _ll_SerFact)
            {
                tcNumeroAddon = tcLetra + tcNumero;
            }
            // A before-addon can cancel the load. This return comes before _CarregantDocGuardat
            // and the read-only optimisation are switched on, so there is nothing to undo.
            if (!this._Addons_Load(TipoExecute.Before, tcEmpresa, tcNumeroAddon, tcLetra))
            {
                return false;
            }
            // Stays true for the rest of the method and is reset only at the end. No return
            // statement lies between here and that reset.
            this._CarregantDocGuardat = true;
            string lcEjercicio = tcEjercicio;
            // An empty exercise, or one equal to the current _lcAny, is normalised to "GESTION".
            // Any other exercise marks the document as belonging to a previous exercise and is
            // stored in _cEjercicioDB for later database access.
            if (string.IsNullOrWhiteSpace(lcEjercicio) || lcEjercicio.Trim() == _lcAny.Trim()) lcEjercicio = "GESTION";
            this._llDocumentoEjercicioAnterior = (lcEjercicio.Trim() != "GESTION");
            if (this._llDocumentoEjercicioAnterior) this._cEjercicioDB = lcEjercicio;
            this.ActivaOptimizacionSoloLectura(true);
            // Datatable carga inicial
            DataTable dt = new DataTable();
            string lcLetraAnt = string.Empty, lcNumeroAnt = string.Empty, lcSQLAux = null,
                msgFacCamFPag = string.Empty;
            
            // A blank company falls back to the global wc_empresa variable.
            this._Empresa = (string.IsNullOrWhiteSpace(tcEmpresa))
                ? EW_GLOBAL._GetVariable("wc_empresa").ToString() : tcEmpresa;
            this._Numero = tcNumero;
            this._Letra = tcLetra;
            // Each returned row carries header, footer and line data. Row 0 feeds the header and
            // footer, and every row becomes one real line.
            dt = _Albaranes_Factura(tcEjercicio, false, true);
            int n = dt.Rows.Count;
            if (n != 0)
            {
                // The first row's invoiceid and haylineas apply to the whole invoice. haylineas
                // chooses between rebuilding the lines and the header-only path.
                _GuidFactura = dt.Rows[0]["invoiceid"].ToString().Trim();
                var haylineas = Convert.ToBoolean(dt.Rows[0]["haylineas"]);
                //comprovem que llegeix l'última informació
                DB._SetTimeCacheTo(2);
                // Invoices for a client that fails the visibility check are not shown; control
                // moves on to the navigation branch below.
                if (this._CheckVisibilidadCliente(dt.Rows[0]["cliente"].ToString().Trim()))
                {
                    this.ActivaOptimizacionSoloLectura(true);
                    this.ConsultarInformacionAdicionalAlbaranes(tcEjercicio, tcEmpresa, this._Letra + this._Numero, dt);
                    this._Cabecera._Load(dt.Rows[0]);
                    // The observation text loaded from the row is cleared straight after the
                    // header load.
                    this._Cabecera._Observacio = "";
                    if (haylineas)
                    {
                        obveVanLinFRA ocLin;
                        obveVanTPV ocAlbaran;
                        for (int i = 0; i < n; i++)
                        {



                            // A new albarán is detected only when the pair differs from the
                            // previous row, so rows of one albarán must arrive together. Both
                            // sides are trimmed, so the padding added below never causes a false
                            // change.
                            if (lcLetraAnt.Trim() != dt.Rows[i]["letra"].ToString().Trim() ||
                                lcNumeroAnt.Trim() != dt.Rows[i]["numero"].ToString().Trim())
                            {
                                // The letter is padded to two characters so that the dictionary
                                // key and the line fields always have the same shape, e.g. "A"
                                // with "000123" gives key "A 000123".
                                lcLetraAnt = dt.Rows[i]["letra"].ToString().Trim().PadRight(2);
                                lcNumeroAnt = dt.Rows[i]["numero"].ToString();
                                ldFecha = Convert.ToDateTime(dt.Rows[i]["fecha"]);
                                ocAlbaran = new obveVanTPV();
                                // Addons are cleared before and after the load, and stock updates
                                // and stock control on cloning are turned off. The cached load
                                // tables are dropped after the albarán is read into memory.
                                ocAlbaran._LoadFacturaVenta = true;
                                ocAlbaran._Addons.Clear();
                                this.LoadInformacionAdicionalAlbaran(this._Empresa, lcNumeroAnt, lcLetraAnt, ocAlbaran);
                                ocAlbaran._Load(this._Empresa, lcNumeroAnt, lcLetraAnt, tcEjercicio);
                                ocAlbaran._lActualizaStock = false;
                                ocAlbaran._llSinControlStockClonar = true;
                                ocAlbaran._dtLoadDocumento = null;
                                ocAlbaran._dtLoadGiros = null;
                                ocAlbaran._dtLoadPortes = null;
                                // If the same key shows up again, the new instance is not stored
                                // and has _lDesbloquearAlDestruir cleared. The instance kept in
                                // the dictionary is left unchanged.
                                if (!this._dicAlbaranes.ContainsKey(lcLetraAnt + lcNumeroAnt))
                                {
                                    this._dicAlbaranes.Add(lcLetraAnt + lcNumeroAnt, ocAlbaran);
                                }
                                else
                                {
                                    ocAlbaran._lDesbloquearAlDestruir = false;
                                }
                                ocAlbaran._Addons.Clear();

                                // Direct invoices get no virtual heading lines; only their real
                                // lines are added.
                                if (!this._Cabecera._FacturaDirecta)
                                {
                                    // InformacionFacturaRectificativa runs at most once per load,
                                    // with null meaning not yet asked. An empty answer is cached
                                    // as well and adds no line.
                                    if (lcSQLAux == null)
                                    {
                                        lcSQLAux = this.InformacionFacturaRectificativa();
                                    }

                                    if (!string.IsNullOrWhiteSpace(lcSQLAux))
                                    {
                                        // Virtual lines have no real source: the real letter,
                                        // number and line are cleared. Each one is numbered one
                                        // past the current maximum, so it sits before the
                                        // albarán's real lines.
                                        ocLin = (obveVanLinFRA)Activator.CreateInstance(typeof(obveVanLinFRA), this);
                                        ocLin._Numero = lcNumeroAnt;
                                        ocLin._Letra = lcLetraAnt;
                                        ocLin._dFecha = ldFecha;

                                        ocLin._LineaVirtual = true;
                                        ocLin._nTipoLinea = 0;
                                        ocLin._cNumeroReal = string.Empty;
                                        ocLin._cLetraReal = string.Empty;
                                        ocLin._nLineaReal = 0;
                                        ocLin._Linea = this._Maximo_Numero_Linea(true) + 1;
                                        ocLin._Definicion = lcSQLAux;
                                        _Lineas.Add(ocLin);
                                    }

                                    var lcAux = "";
                                    // evaluarMensajeFacturacio gets a detached copy of the row, so
                                    // nothing it changes reaches dt.
                                    DataRow dtRow = dt.NewRow();
                                    dtRow.ItemArray = (object[])dt.Rows[i].ItemArray.Clone();
                                    // When it supplies no message, the default reads "ALBARÁN
                                    // A-000123 FECHA " plus the date in _CustomFormatDate. The
                                    // "A-" prefix appears only when _ll_FactSer is on.
                                    if (evaluarMensajeFacturacio(dtRow, ref lcAux))
                                    {
                                        msgFacCamFPag = lcAux;
                                    }
                                    else
                                    {
                                        msgFacCamFPag = "ALBARÁN " + (this._ll_FactSer ? lcLetraAnt.Trim() + "-" : "") +
                                                          lcNumeroAnt.Trim()
                                                           + " FECHA " + Convert.ToDateTime(dt.Rows[i]["fecha"])
                                                               .ToString(EW_GLOBAL._CustomFormatDate);
                                    }

                                    // This heading line is left out when the message is blank or
                                    // when the session runs as _EsAsesorContable.
                                    if (!string.IsNullOrWhiteSpace(msgFacCamFPag) &&
                                        !EW_GLOBAL._EsAsesorContable)
                                    {
                                        ocLin = (obveVanLinFRA)Activator.CreateInstance(typeof(obveVanLinFRA),
                                            this);
                                        ocLin._Numero = lcNumeroAnt;
                                        ocLin._Letra = lcLetraAnt;
                                        ocLin._dFecha = ldFecha;
                                        ocLin._LineaVirtual = true;
                                        ocLin._nTipoLinea = 0;
                                        ocLin._cNumeroReal = string.Empty;
                                        ocLin._cLetraReal = string.Empty;
                                        ocLin._nLineaReal = 0;
                                        ocLin._Linea = this._Maximo_Numero_Linea(true) + 1;
                                        ocLin._Definicion = msgFacCamFPag;
                                        _Lineas.Add(ocLin);
                                    }

                                    // When _ll_obra is on and the row has an obra code, a further
                                    // virtual line shows that obra's NOMBRE, looked up by CODIGO
                                    // in the OBRA table of COMUNES.
                                    if (_ll_obra && !string.IsNullOrWhiteSpace(dt.Rows[i]["obra"].ToString()))
                                    {
                                        msgFacCamFPag = DB.SQLValor("OBRA", "CODIGO", dt.Rows[i]["obra"]
                                            .ToString(), "NOMBRE", "COMUNES").ToString();
                                        ocLin = (obveVanLinFRA)Activator.CreateInstance(typeof(obveVanLinFRA),
                                            this);
                                        ocLin._Numero = lcNumeroAnt;
                                        ocLin._Letra = lcLetraAnt;
                                        ocLin._dFecha = ldFecha;
                                        ocLin._LineaVirtual = true;
                                        ocLin._nTipoLinea = 0;
                                        ocLin._cNumeroReal = string.Empty;
                                        ocLin._cLetraReal = string.Empty;
                                        ocLin._nLineaReal = 0;
                                        ocLin._Linea = this._Maximo_Numero_Linea(true) + 1;
                                        ocLin._Definicion = msgFacCamFPag;
                                        _Lineas.Add(ocLin);
                                    }
                                }
                            }

                            // Every row, including the first of each albarán, becomes a real line.
                            // Its original letter, number and line are kept in the *Real fields,
                            // and _nLinea then places it in the invoice's sequence after any
                            // virtual lines.
                            ocLin = (obveVanLinFRA)Activator.CreateInstance(typeof(obveVanLinFRA), this);
                            ocLin._Numero = lcNumeroAnt;
                            ocLin._Letra = lcLetraAnt;
                            ocLin._dFecha = ldFecha;
                            ocLin._Load(dt.Rows[i]);

                            ocLin._nTipoLinea = 0;
                            ocLin._cLetraReal = ocLin._Letra;
                            ocLin._cNumeroReal = ocLin._Numero;
                            ocLin._nLineaReal = ocLin._Linea;
                            ocLin._nLinea = this._Maximo_Numero_Linea(true) + 1;
                            _Lineas.Add(ocLin);
                        }
                    }
                    else
                    {
                        //Picamos una tabla de albaranes con la misma cabecera de la factura
                        //para que pueda deshacer los albaranes y borrar la factura
                        prepararFacturaCabeceraSinLineas(dt);
                    }
                    // The footer is loaded before the derived-class processing and totalling. Both
                    // invoice totals are taken from the freshly totalled footer.
                    this._Pie._Load(dt.Rows[0]);
                    this._Otros_Procesos_Load_Clases_Derivadas(tcEmpresa, tcNumero, tcLetra);
                    this._Totalizar(false);
                    this._nTotalFactura = this._Pie._TotalDocumento;
                    this._nTotalFacturaDivisaBase = this._Pie._TotalImporte;
                    llLoad = true;
                    this._Cabecera._DatosContado._Load();
                }
                else
                {
                    // When the client is hidden, "first" is turned into "next" and "last" into
                    // "previous", so navigation moves past this invoice in the same direction. Any
                    // other last action is repeated as it was.
                    if (btNavegacion._LastUserAction != null)
                    {
                        switch (btNavegacion._LastUserAction)
                        {
                            case EW_GLOBAL._AccionsBotonera.Primero:
                                btNavegacion._LastUserAction = EW_GLOBAL._AccionsBotonera.Siguiente;
                                break;
                            case EW_GLOBAL._AccionsBotonera.Ultimo:
                                btNavegacion._LastUserAction = EW_GLOBAL._AccionsBotonera.Anterior;
                                break;
                        }
                        this._Navegacion._GoTo(btNavegacion._LastUserAction);
                        llLoad = false;
                    }
                    // The number is cleared and both totals reset, so the form shows no invoice.
                    if (!llLoad)
                    {
                        this._Numero = tcNumero = "";
                        this._Refrescar_Form();
                        this._nTotalFactura = 0;
                        this._nTotalFacturaDivisaBase = 0;
                        llLoad = false;
                    }
                }
            }
            else if (this._Existe(this._Empresa, this._Numero, this._Letra, ""))
            {
                this._MessageBox("La factura " + this._Letra.Trim() + this._Numero.Trim() +
                                 " se ha generado desde contabilidad.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button2, DialogResult.OK);
            }
            else
            {
                // The question passes the form's screen and a fixed window id to
                // FUNCTIONS._MessageBoxAutomatico. The default answer is No.
                llLoad = false;
                string lcPantalla = _FormDocumento?._Pantalla;
                string lcIdVentana = "A0E517C1-B0AB-4A44-A870-9332E07B4CA4";
                if (this._MessageBox("Documento no encontrado." + Environment.NewLine + "¿Desea crear el documento?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                        DialogResult.No, FUNCTIONS._MessageBoxAutomatico(lcPantalla, lcIdVentana), "") == DialogResult.Yes)
                {
                    llNew = true;
                    this._New(this._Empresa, this._Letra, this._Numero);
                }
                else
                {
                    // Declining clears the number. On both answers the totals are zeroed and the
                    // form refreshed.
                    this._Numero = tcNumero = "";
                }
                this._nTotalFactura = 0;
                this._nTotalFacturaDivisaBase = 0;
                this._Refrescar_Form();
            }
            // Splitting _Clave on commas gives the navigator's key names. The first takes the
            // company. With both series flags the next two take the letter and letter+number, e.g.
            // "A" and "A000123"; otherwise only the letter+number is used. _Clave must therefore
            // have three or two names accordingly.
            if ((llLoad | llNew) && !string.IsNullOrWhiteSpace(this._oNavegacion._Clave))
            {
                var loAux = new Dictionary<string, object>();
                var lcClave = this._oNavegacion._Clave.Split(',');
                loAux.Add(lcClave[0], this._Empresa);
                if (_ll_FactSer && _ll_SerFact)
                {
                    loAux.Add(lcClave[1], this._Letra);
                    loAux.Add(lcClave[2], this._Letra + this._Numero);
                }
                else
                {
                    loAux.Add(lcClave[1], this._Letra + this._Numero);
                }
                this._oNavegacion._GoTo(loAux, true, false);
            }
            // After-addons run whatever the outcome, with the same number that the before-addons
            // received.
            this._Addons_Load(TipoExecute.After, this._Empresa, tcNumeroAddon, this._Letra);
            if (llLoad)
            {
                ComprobarSiiFraMod();
                if (_DatosAdicionalesFactura != null)
                {
                    _DatosAdicionalesFactura._Load(this);

                }

                // Series are repainted only when the global wl_series is on, the invoice has
                // series and a form is attached.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")) && _Contiene_Series() && _oForm != null)
                {
                    _oForm._Pintar_Series();
                }
                
                // Clearing the last action stops a later hidden-client load from reusing an old
                // navigation direction.
                btNavegacion._LastUserAction = null;
                this._Comprovar_KeyCopy(this._Empresa, this._Numero, this._Letra);
                if (!this._EnUso) this._Bloquear_Documento(true);
                this._Refrescar_Form();
            }
            // This cleanup runs on every path that got past the before-addon check.
            DB._SetTimeCacheTo(0);

            FUNCTIONS._DisposeDatatable(ref dt);
            this._CarregantDocGuardat = false;
            this.ActivaOptimizacionSoloLectura(false);
            if (llLoad)
            {
            // The property snapshot is taken only after a real load, not when a new document was
            // created.
            _dicGetPropiedadesInicio = _GetPropiedades();
            }
            return (llLoad | llNew);
        }


        /// <summary>
        /// Used when the invoice has no lines. The first row's albarán is loaded in the invoice's
        /// exercise and registered in _dicAlbaranes. It then receives a partial clone of the
        /// invoice header, with _lClonarTodasPropCabecera false during the clone and true again
        /// afterwards, and is locked.
        /// </summary>
        private void prepararFacturaCabeceraSinLineas(DataTable tdtDatos)
        {
            string lcLetraAnt = "", lcNumeroAnt = "";
            lcLetraAnt = tdtDatos.Rows[0]["letra"].ToString().Trim().PadRight(2);
            lcNumeroAnt = tdtDatos.Rows[0]["numero"].ToString();
            var albaranes = tdtDatos.AsEnumerable().GroupBy(item => new {
                    letra = item.Field<string>("letra"),
                    numero = item.Field<string>("numero") })
                        .Select(g => new { g.Key.letra, g.Key.numero }).__CopyToDataTable();

            obveVanTPV ocAlbaran = new obveVanTPV();
            ocAlbaran._Load(_Empresa, lcNumeroAnt, lcLetraAnt, this._llDocumentoEjercicioAnterior ? this._cEjercicioDB : "GESTION");
            ocAlbaran._lActualizaStock = false;

            ocAlbaran._llSinControlStockClonar = true;
            ocAlbaran._LoadFacturaVenta = true;
            ocAlbaran._Cabecera._lClonarTodasPropCabecera = false;
            ocAlbaran._Cabecera._Clonar(this._Cabecera);
            ocAlbaran._Cabecera._lClonarTodasPropCabecera = true;
            ocAlbaran._Addons.Clear();
            if (!this._dicAlbaranes.ContainsKey($"{lcLetraAnt}{lcNumeroAnt}"))
            {
                this._dicAlbaranes.Add($"{lcLetraAnt}{lcNumeroAnt}", ocAlbaran);
            }
            ocAlbaran._Bloquear_Documento(true);
            // The header date is aligned with the invoice date _FechaFac.
            if (this._Cabecera._Fecha != Convert.ToDateTime(this._Cabecera._FechaFac))
            {
                this._Cabecera._Fecha = Convert.ToDateTime(this._Cabecera._FechaFac);
            }

            // With more than one distinct albarán among the rows, every other c_albven row
            // pointing at this invoice is deleted. Its tpv header and lines for the current
            // exercise _lcAny, contado rows of tipo 1, alb_fpag, albv_adi, portes and multica2
            // records are deleted with it. Only the albarán loaded above is kept.
            if (albaranes.Rows.Count > 1)
            {
                var stprms = new List<DB.QueryParams>();
                stprms.Add(new DB.QueryParams("@empresa", this._cEmpresa, SqlDbType.Char));
                stprms.Add(new DB.QueryParams("@factura", _Letra + _Numero, SqlDbType.Char));
                stprms.Add(new DB.QueryParams("@ejercicio", this._lcAny, SqlDbType.Char));
                stprms.Add(new DB.QueryParams("@numero", lcNumeroAnt, SqlDbType.Char));
                stprms.Add(new DB.QueryParams("@letra", lcLetraAnt, SqlDbType.Char)); 
                DataTable ldtAlbaranes = new DataTable();
                DB.SQLExecParams($"select empresa,numero,letra from {DB.SQLDatabase("gestion", "c_albven")} where empresa=@empresa and factura=@factura and (numero!=@numero or letra!=@letra)", ref ldtAlbaranes, stprms);
                // The parameter list is reused. @numero and @letra are removed after the select
                // and after each pass, so every batch of deletes carries exactly one pair.
                if (stprms.Any(p => p.NameParam == "@numero"))
                    stprms.RemoveAll(p => p.NameParam == "@numero");
                if (stprms.Any(p => p.NameParam == "@letra"))
                    stprms.RemoveAll(p => p.NameParam == "@letra");
                foreach (DataRow dr in ldtAlbaranes.Rows)
                {
                    stprms.Add(new DB.QueryParams("@numero", Convert.ToString(dr["numero"]), SqlDbType.Char));
                    stprms.Add(new DB.QueryParams("@letra", Convert.ToString(dr["letra"]), SqlDbType.Char));
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("gestion", "c_albven")} where empresa=@empresa and numero=@numero and letra=@letra", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("tpv", "c_albven")} where ejercicio=@ejercicio and empresa=@empresa and numero=@numero and letra=@letra", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("tpv", "d_albven")} where ejercicio=@ejercicio and empresa=@empresa and numero=@numero and letra=@letra", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("gestion", "contado")} where empresa=@empresa and numero=@numero and letra=@letra and tipo=1", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("gestion", "alb_fpag")} where empresa=@empresa and numero=@numero and letra=@letra", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("gestion", "albv_adi")} where empresa=@empresa and numero=@numero and letra=@letra", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("gestion", "portes")} where empresa=@empresa and albaran=@numero and letra=@letra", stprms);
                    DB.SQLExecParams($"delete from {DB.SQLDatabase("gestion", "multica2")} where empresa=@empresa and numero=@numero and letra=@letra", stprms);
                    if (stprms.Any(p => p.NameParam == "@numero"))
                        stprms.RemoveAll(p => p.NameParam == "@numero");
                    if (stprms.Any(p => p.NameParam == "@letra"))
                        stprms.RemoveAll(p => p.NameParam == "@letra");
                }
                FUNCTIONS._DisposeDatatable(ldtAlbaranes);
            }
            FUNCTIONS._DisposeDatatable(albaranes);

        }

        /// <summary>
        /// Runs only when the header has a _Factura, an _Asi is set and _oAsiento exists. The
        /// SIIFraMod comes from the first repercutido IVA line of _loAsiento. If that is blank, it
        /// comes from the first exempt line whose _DatosIvaExento._Tipo is 2.
        /// </summary>
        private void ComprobarSiiFraMod()
        {
            string lcAuxSiiFraMod = "";
            if (!string.IsNullOrWhiteSpace(this._Cabecera._Factura) && !string.IsNullOrWhiteSpace(this._Asi) && this._oAsiento != null)
            {
                var _lAux = this._loAsiento._LineasIVA.Where(lin => lin._eTipoIVA == eTipoCuenta.IVARepercutido);
                if (_lAux != null && _lAux.Count() > 0)
                {
                    lcAuxSiiFraMod = _lAux.First()._SIIFraMod;
                }
                if (string.IsNullOrWhiteSpace(lcAuxSiiFraMod))
                {
                    var _lAuxExento = this._loAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == 2);
                    if (_lAuxExento != null && _lAuxExento.Count() > 0)
                    {
                        lcAuxSiiFraMod = _lAuxExento.First()._DatosIvaExento._SIIFraMod;
                    }
                }
                // Compared after trimming and written only on a difference. When neither source
                // gives a value, the header's code becomes "".
                if (this._Cabecera._SIIFraMod.Trim() != lcAuxSiiFraMod.Trim())
                {
                    this._Cabecera._SIIFraMod = lcAuxSiiFraMod;
                }
            }
        }

        /// <summary>
        /// After the base processing, the footer's portes are pointed at this invoice's company,
        /// number and letter in the "portes" table and then loaded.
        /// </summary>
        public override void _Otros_Procesos_Load_Clases_Derivadas(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            base._Otros_Procesos_Load_Clases_Derivadas(tcEmpresa, tcNumero, tcLetra);
            this._Pie._Portes._Empresa = tcEmpresa;
            this._Pie._Portes._Numero = tcNumero;
            this._Pie._Portes._Letra = tcLetra;
            this._Pie._Portes._TablaPortes = "portes";
            this._Pie._Portes._Load();
        }

        /// <summary>
        /// Returns false without saving when there is no number. Otherwise the document is saved
        /// before printing, and the print result is returned regardless of the after-addons.
        /// </summary>
        public override bool _Print()
        {
            if (string.IsNullOrWhiteSpace(this._Numero)) return false;
            this._Save();
            bool llImprimir = this._DocPrint._Print();
            this._Addons_Print(TipoExecute.After);
            return llImprimir;
        }

        /// <summary>
        /// In a non-direct invoice, index 0 holds the first albarán's heading line, so inserting
        /// there is refused: _Mensaje_Error is set and null is returned. Inserted lines are tagged
        /// with their albarán and saved at once.
        /// </summary>
        public override obveVanLinFRA _InsertLinea(int tnInserLinea)
        {
            if (this._Buscar_Indice_Lineas(tnInserLinea, false, false) == 0 && !this._Cabecera._FacturaDirecta)
            {
                this._Mensaje_Error = "No es posible insertar un nuevo registro antes de la primera línea que identifica el primer albarán incluido en la factura.";
                return null;
            }

            obveVanLinFRA loLin = base._InsertLinea(tnInserLinea);
            AsignarNumeroAlbaran(loLin, true);
            if (loLin != null) loLin._Save();
            return loLin;
        }

        /// <summary>
        /// Added lines are tagged with their albarán like inserted ones, but with false and without
        /// an immediate save.
        /// </summary>
        public override obveVanLinFRA _AddLinea(obveVanLinFRA toDocLinea, int tnInserLinea = -1)
        {
            obveVanLinFRA loLin = base._AddLinea(toDocLinea, tnInserLinea);
            AsignarNumeroAlbaran(loLin, false);
            return loLin;
        }
    }
}
