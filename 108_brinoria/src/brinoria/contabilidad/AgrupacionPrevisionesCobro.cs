/*
 * Keeps a grouping of customer collection forecasts (rows of comunes.previ_cl) as a header record
 * plus a nested detail list, and creates new forecasts under the grouping's number. Lines enter
 * the detail by typing factura and orden, where the Linea setters validate the stored forecast and
 * fill the line from it, or in bulk through _AddPrevisiones. Saving a line marks its previ_cl row
 * by writing the grouping number into refundir and a zero-filled banco, and removing a line blanks
 * both fields again. _CrearAgrupacion validates totals, takes a free number, marks the sources and
 * creates rows ordered from 1, and on failure gives the number back and unmarks. Generation,
 * deletion and receipt printing work on the loaded header's _PrevisionesGenerar list, optionally
 * mirrored to SageNetwork. The detail's _isLoading flag is shared with the header and lets line
 * setters skip validation during loads and bulk adds.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.usuario;
using brinoria.cliente;
using brinoria.db;
using brinoria.botones;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase.Attributes;
using System.ComponentModel.DataAnnotations;
using System.IO;
using brinoria.formul.Classes;
using brinoria.contabilidad.Form;
using System.Web;
using CallaBex.S50.WebView;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using System.Windows.Forms.VisualStyles;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
	public class AgrupacionPrevisionesCobro : AgrupacionPrevisiones
	{
        #region ATRIBUTOS
        /// <summary>
        /// The single detail instance, built in Inicializar and registered with _AddManteTRel.
        /// Every header method that reads, marks, mirrors or prints lines goes through this object,
        /// and asignarPropiedadesDetalle hands the same instance to the base as detalleDocumento,
        /// which the _Num_Banco setter iterates.
        /// </summary>
        private AgrupacionPrevisionesCobroDetalle agrupacionPrevisionesDetalle = null;
        /// <summary>
        /// Backing field of _oCliente. It stays null until the _Cliente setter or adicionalesLoad
        /// creates it. The payment-day getters, _oCliProVacaciones, the exchange-rate lookup and
        /// the non-flag branch of _GenerarPrevisionesEnBd read through it directly, so a client
        /// must have been set or loaded before those are used.
        /// </summary>
        private Cliente _oCli = null;
        #endregion

        #region PROPIEDADES PÚBLICAS
        /// <summary>
        /// Setting the client stores the raw value first, then syncs _oCliente to the code returned
        /// by _Punto_Por_Ceros. An existing object is re-keyed through _Codigo rather than
        /// replaced. For a non-blank code, a non-null default-bank dictionary refreshes
        /// _Num_BancoPredetCuenta on every assignment. The header defaults (RECC, currency, seller,
        /// collector) are copied only when the object was created or re-keyed in this call, and
        /// only while entering or editing, or while showing a record with a blank code.
        /// </summary>
        [FieldName("Cliente"), DisplayName("Cliente:"), ReportProperty("Cliente", "", "Cliente::"), DefaultValue(""), DataType(DataType.Text)]
        public string _Cliente
        {
            get { return Convert.ToString(_Campo(this.GetFieldName("_Cliente"))); }
            set
            {
                // True only when this call created or re-keyed the client object. Assigning the
                // same client again leaves the flag false, so header values the user already
                // edited are not overwritten.
                Boolean lNewClienteInstance = false;

                // The raw value is what the getter returns later, while the normalised
                // lcClienteCeros below drives the client object and the checks.
                this._Campo(this.GetFieldName("_Cliente"), value);

                String lcClienteCeros = "";
                lcClienteCeros = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(value, 0);
                // First assignment creates the client object. Later assignments reuse it and only
                // change its code when the normalised value differs, which also counts as a new
                // client for the defaults below.
                if (this._oCliente == null)
                {
                    this._oCliente = new Cliente(lcClienteCeros);
                    lNewClienteInstance = true;
                }
                else if (lcClienteCeros != this._oCliente._Codigo)
                {
                    this._oCliente._Codigo = lcClienteCeros;
                    lNewClienteInstance = true;
                }

                //nombre del databanco por defecto del cliente
                if (!String.IsNullOrWhiteSpace(lcClienteCeros))
                {
                    // The dictionary's "codigo" entry becomes the client's default bank number. A
                    // null result leaves _Num_BancoPredetCuenta unchanged, and a blank client code
                    // skips the lookup entirely.
                    System.Collections.Generic.Dictionary<string, object> logcBancoCliDefecto = this._oCliente._Banco_Predeterminado();
                    if (logcBancoCliDefecto != null)
                    {
                        this._Num_BancoPredetCuenta = Convert.ToInt32(logcBancoCliDefecto["codigo"]);
                    }
                }

                if (lNewClienteInstance)
                {
                    // State gate. While entering a new record or editing, any client change copies
                    // defaults. While only showing a record, defaults are copied only when the
                    // client is blanked, which then also clears the bank, default bank and mandate
                    // fields below.
                    if (this._EstadoAgrupacion == EstadoAgrupacion.EntrandoNuevo
                        || this._EstadoAgrupacion == EstadoAgrupacion.EditandoRegistro
                        || (this._EstadoAgrupacion == EstadoAgrupacion.MostrandoRegistro && String.IsNullOrWhiteSpace(lcClienteCeros)))
                    {
                        // The client's RECC flag is copied only when _lRecc is on. Otherwise RECC
                        // is forced to false whatever the client says.
                        this._Recc = this._lRecc ? this._oCliente._RECC : false;
                        this._Divisa = this._oCliente._Moneda;
                        this._Vendedor = this._oCliente._Vendedor;
                        // The collector is filled from the client's seller value, the same source
                        // as the seller line above.
                        this._Cobrador = this._oCliente._Vendedor;
                        if (String.IsNullOrWhiteSpace(lcClienteCeros))
                        {
                            // Assigning 0 runs the _Num_Banco setter, and every path through that
                            // setter with value 0 blanks _Mandato. The explicit blank below then
                            // finds the value unchanged and raises no second notification.
                            this._Num_Banco = 0;
                            this._Num_BancoPredetCuenta = 0;
                            this._Mandato = "";
                        }
                    }
                }
            }
        }//Cliente

        /// <summary>
        /// Client object kept in step with _Cliente by its setter and by adicionalesLoad. Other
        /// members read it for payment days, vacations, the agreed exchange rate, seller, mandates
        /// and report filters.
        /// </summary>
        public Cliente _oCliente
        {
            get { return this._oCli; }
            set { this._oCli = value; }
        }//_oCliente

        /// <summary>
        /// Seller code in the Vendedor field. The _Cliente setter fills it from the client. New
        /// forecasts use it only when the global flag read into _lVenCob is on; otherwise they take
        /// the client's seller directly.
        /// </summary>
        [FieldName("Vendedor"), DisplayName("Vendedor:"), ReportProperty("Vendedor", "", "Vendedor::"), DefaultValue(""), DataType(DataType.Text)]
        public string _Vendedor
        {
            get { return Convert.ToString(_Campo(this.GetFieldName("_Vendedor"))); }
            set { this._Campo(this.GetFieldName("_Vendedor"), value); }
        }//_Vendedor

        /// <summary>
        /// Collector code in the Cobrador field. It is filled and used under the same rules as
        /// _Vendedor.
        /// </summary>
        [FieldName("Cobrador"), DisplayName("Cobrador:"), ReportProperty("Cobrador", "", "Cobrador::"), DefaultValue(""), DataType(DataType.Text)]
        public string _Cobrador
        {
            get { return Convert.ToString(_Campo(this.GetFieldName("_Cobrador"))); }
            set { this._Campo(this.GetFieldName("_Cobrador"), value); }
        }//_Cobrador

        /// <summary>
        /// Mandate code. The setter writes and raises a change notification only when the value
        /// differs from the stored one, so the repeated blanking done by the _Num_Banco and
        /// _Cliente setters fires no redundant notifications.
        /// </summary>
        [FieldName("Mandato"), DisplayName("Mandato:"), ReportProperty("Mandato", "", "Mandato::"), DefaultValue(""), DataType(DataType.Text)]
        public string _Mandato
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Mandato")));
            }
            set
            {
                // lcOldValue holds the upper-cased field name, not a value. The stored mandate is
                // read through that name, and comparing against it is what suppresses redundant
                // writes.
                String lcOldValue = this.GetFieldName("_Mandato").ToUpper();
                String lcLastMandato = Convert.ToString(this._Campo(lcOldValue));
                if (value != lcLastMandato)
                {
                    this._Campo(this.GetFieldName("_Mandato"), value);
                    this.NotifyPropertyChanged("_Mandato");
                }
            }
        }//_Mandato

        /// <summary>
        /// Computed on each read. Every access runs a query and then one _Load per generated row,
        /// so a caller that needs the list several times should keep the result rather than read
        /// the property repeatedly.
        /// </summary>
        public List<PrevisionCobro> _ListaPrevisionesGeneradas
        {
            get
            {
                return this.getListaPrevisionesGeneradas();
            }//get
        }//_ListaPrevisionesGeneradas
        #endregion

        #region PROPIEDADES PÚBLICAS SOBREESCRITAS
        /// <summary>
        /// Besides storing the bank number and notifying, each assignment recomputes _Mandato. A
        /// mandate is kept only in the company currency with a client set. Bank 0 or 99 blanks it.
        /// When the lines disagree on bank or mandate, the client's default mandate for the bank is
        /// used. Otherwise the first line's mandate is checked against the bank.
        /// </summary>
        [FieldName("Num_banco"), DisplayName("Número de banco:"), ReportProperty("NumBanco", "", "Número de banco:"), DefaultValue(0)]
        public override int _Num_Banco
        {
            get
            {
                return base._Num_Banco;
            }
            set
            {
                // The upper-cased field name is used as the key for both the read and the write
                // that follow.
                String lcOldValue = this.GetFieldName("_Num_Banco").ToUpper();
                int lnLastValue = Convert.ToInt32(this._Campo(lcOldValue));
                this._Campo(lcOldValue, value);
                NotifyPropertyChanged("_Num_Banco");

                // Groupings in a foreign currency, or without a client, never carry a mandate. The
                // else branch blanks it.
                if (this._Divisa == _cMonedaEmpresa && !String.IsNullOrWhiteSpace(this._Cliente))
                {
                    switch (value)
                    {
				        case 0:
				        case 99:
					        this._Mandato = "";
                            break;

                        default:
                            // When the lines carry several banks or mandates, no single line can
                            // stand for the header, so the client's default mandate for this bank
                            // number is taken instead.
                            if (this._VariosBancosEnDetalle || this._VariosMandatosEnDetalle)
                            {
                                this._Mandato = this.obtenerMandatoDefectoCliente(value);
                            }
                            else
                            {
                                String lcMandato = "";
                                // Only the first line is read, because with a single bank and
                                // mandate across lines that line's mandate stands for all of them.
                                // With no lines lcMandato stays blank and no check runs.
                                foreach (IAgrupacionPrevisionesCobroLinea item in this.detalleDocumento)
                                {
                                    lcMandato = item._Mandato;
                                    break;
                                }

                                if (!String.IsNullOrWhiteSpace(lcMandato))
                                {
                                    // verificarMandatoOk blanks the mandate unless the client has
                                    // a usable, unexpired mandate with this code for this bank.
                                    lcMandato = this.verificarMandatoOk(value, lcMandato);
                                }
                                this._Mandato = lcMandato;
                            }
                            break;
                    }//Switch
                }
                else
                {
                    this._Mandato = "";
                }

            }
        }//_Num_Banco

        /// <summary>
        /// Payment method in the F_pago field. _GenerarPrevisionesEnBd passes it unchanged to every
        /// forecast it creates.
        /// </summary>
        [FieldName("F_pago"), DisplayName("Forma de pago:"), ReportProperty("Fpag", "", "F.Pago::"), DefaultValue(""), DataType(DataType.Text)]
        public override String _Fpag
        {
            get { return Convert.ToString(_Campo(this.GetFieldName("_Fpag"))); }
            set { this._Campo(this.GetFieldName("_Fpag"), value); }
        }//_Fpag

        /// <summary>
        /// Read-only. The grouping's account is the client code exactly as stored by _Cliente,
        /// without normalisation.
        /// </summary>
        public override String _Cuenta
        {
            get { return this._Cliente; }
        }//_Cuenta

        /// <summary>
        /// Payment days come from the client object, so _oCliente must be set before either getter
        /// is read.
        /// </summary>
        public override int _DiaPago1
        {
            get { return this._oCliente._DiaPago1; }
        }//_DiaPago1

        public override int _DiaPago2
        {
            get { return this._oCliente._DiaPago2; }
        }//_DiaPago2

        /// <summary>
        /// The client object serves as the vacation source through IVacaciones.
        /// </summary>
        public override IVacaciones _oCliProVacaciones
        {
            get { return this._oCliente; }
        }//_oCliProVacaciones

        /// <summary>
        /// Created on first read by Activator, with this grouping as the constructor argument, and
        /// cached in xok. Assigning replaces the cached object. Because the getter casts the cached
        /// value, anything assigned here must be a DocPrintAgrupacionPrevisionesCobro or the next
        /// read throws InvalidCastException.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (this.xok == null)
                {
                    this.xok = (DocPrintAgrupacionPrevisionesCobro)Activator.CreateInstance(typeof(DocPrintAgrupacionPrevisionesCobro), new Object[] { this });
                }
                return ((DocPrintAgrupacionPrevisionesCobro)this.xok);
            }//get
            set { this.xok = value; }
        }//_DocPrint
        #endregion

        #region VARIABLES PROTEGIDAS
        /// <summary>
        /// Read once per instance from the global variable under the key shown. When true,
        /// _GenerarPrevisionesEnBd takes seller and collector from the header fields; when false,
        /// from the client.
        /// </summary>
        private Boolean _lVenCob = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob"));
        /// <summary>
        /// Read once per instance. When true, _Delete, _EliminarPrevisionesGeneradasEnBd and
        /// _GenerarPrevisionesEnBd also call the SageNetwork previsiones component, so its records
        /// follow the local changes.
        /// </summary>
        protected Boolean _lSageNetwork = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice"));
        #endregion

        #region CONSTRUCTORES
        public AgrupacionPrevisionesCobro()
            : base()
        {
        }//AgrupacionPrevisionesCobro

        /// <summary>
        /// Positions on an existing grouping only. A blank or unknown number leaves _Numero unset.
        /// An accepted number is trimmed and left-padded to 10 characters, e.g. "15" becomes eight
        /// spaces followed by "15", the same width Linea._Factura pads to.
        /// </summary>
        public AgrupacionPrevisionesCobro(String tcNumero)
        {
            if (!String.IsNullOrWhiteSpace(tcNumero) && this._ExisteAgrupacion(tcNumero))
            {
                this._Numero = Convert.ToString(tcNumero).Trim().PadLeft(10, ' ');
            }
        }//AgrupacionPrevisionesCobro
        #endregion

        #region DESTRUCTORES
        /// <summary>
        /// The finalizer drops the client reference. It runs only when the garbage collector
        /// finalizes the object, never at a fixed point.
        /// </summary>
        ~AgrupacionPrevisionesCobro()
        {
            this._oCli = null;
        }//~AgrupacionPrevisionesCobro
        #endregion

        #region FUNCIONES PROTEGIDAS
        /// <summary>
        /// After the base loads its data, the type is set back to Cobro, so it holds whatever the
        /// base assigned during the load.
        /// </summary>
        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            this._TipoAgrupacionPrevisiones = TipoAgrupacionPrevisiones.Cobro;
        }//_DescargarDatos

        /// <summary>
        /// Configures the header mapping. Rows live in COMUNES.PREVI_CL keyed by EMPRESA and
        /// FACTURA, and new grouping numbers come from the REFUNDIR counter in GESTION.EMPRESA,
        /// matched by CODIGO. It also creates and registers the detail list, so it must run before
        /// any method that touches agrupacionPrevisionesDetalle.
        /// </summary>
        protected override void Inicializar()
        {
            this._TipoAgrupacionPrevisiones = TipoAgrupacionPrevisiones.Cobro;
            // A number length of 10 matches the 10-character padding that the number constructor
            // and Linea._Factura apply.
            this._nLenNumfactura = 10;
            this._Clave = "EMPRESA,FACTURA";
            this._DataBase = "COMUNES";
            this._Tabla = "PREVI_CL";
            this._TituloMantenimiento = "Agrupación de previsiones de cobro";
            this._TituloCabecera = "Agrupación de previsiones de cobro";
            this._TituloMenu = "Agrupación de previsiones de cobro";
            this._Pantalla = "AGRUPREC";
            this._FormManteBaseType = typeof(Form.frmAgrupacionPrevisionesCobro);
            // Detail and line types are set here and again in asignarPropiedadesDetalle, so both
            // paths give the base the same types.
            this._DetalleDocumentoType = typeof(AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle);
            this._TypeLinea = typeof(AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle.Linea);
            this._cBdTablaContadorAgrupacion = "GESTION";
            this._cTablaContadorAgrupacion = "EMPRESA";
            this._cCampoEmpresaTablaContadorAgrupacion = "CODIGO";
            this._cCampoContadorAgrupacion = "REFUNDIR";
            this.agrupacionPrevisionesDetalle = new AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle();
            // Registering the detail ties its load, save and delete to this header's maintenance
            // cycle.
            this._AddManteTRel(this.agrupacionPrevisionesDetalle);
            this._ReportTitlePreview = this._TituloMantenimiento;
            this._ReportBase = "AV_REFUN";
        }//Inicializar

        /// <summary>
        /// After a record loads, the client object is created or re-keyed to the stored client
        /// code. Unlike the _Cliente setter, the stored code is used without normalisation, and no
        /// defaults, bank or mandate values are copied, so loading never overwrites saved header
        /// fields.
        /// </summary>
        protected override void adicionalesLoad()
        {
            if (this._oCliente == null)
            {
                this._oCliente = new Cliente(this._Cliente);
            }
            else if (this._oCliente._Codigo != this._Cliente)
            {
                this._oCliente._Codigo = this._Cliente;
            }
        }//adicionalesLoad

        /// <summary>
        /// Reloads every forecast in _PrevisionesGenerar and collects one message line per blocking
        /// condition: collected, in a remittance, in a promissory note, in a grouping, or with an
        /// unpaid record. One forecast can add several lines. True is returned only when no line
        /// was added.
        /// </summary>
        protected override Boolean comprobacionesPrevisionesOk(out String tcMensajeError)
        {
            tcMensajeError = "";
            foreach (var item in this._PrevisionesGenerar)
            {
                PrevisionCobro loPrevision = new PrevisionCobro();

                // Forecast keys have six parts joined by "|": company, period, number, order,
                // unpaid, pending. E.g. company "01", period 7, number "        15", order 2,
                // unpaid 0 and pending 0 give "01|7|        15|2|0|0".
                loPrevision._Codigo = this._cEmpresa + "|" + this._Periodo.ToString().Trim() + "|" + this._Numero
                    + "|" + item._Orden.ToString().Trim() + "|" + item._Impagado.ToString().Trim() + "|" + item._Pendiente.ToString().Trim();
                loPrevision._Load();
                // A banco of _nDigitos zeros is the mark written when a forecast is grouped, so it
                // does not count as collected. Any other non-blank banco, any asi value or the
                // asiento flag does.
                if (!String.IsNullOrWhiteSpace(loPrevision._Asi) || loPrevision._Asiento || (!String.IsNullOrWhiteSpace(loPrevision._Banco) && loPrevision._Banco != new String('0', this._nDigitos)))
                {
                    tcMensajeError = tcMensajeError + "La previsión de cobro " + loPrevision._Factura.Trim() + "/" + loPrevision._Orden.ToString().Trim() + " está cobrada." + Environment.NewLine;
                }
                if (loPrevision._Remesa != 0)
                {
                    tcMensajeError = tcMensajeError + "La previsión de cobro " + loPrevision._Factura.Trim() + "/" + loPrevision._Orden.ToString().Trim()
                        + " está incluida en la remesa de cobro " + loPrevision._Remesa.ToString().Trim() + "." + Environment.NewLine;
                }
                if (!String.IsNullOrWhiteSpace(loPrevision._Pagare))
                {
                    tcMensajeError = tcMensajeError + "La previsión de cobro " + loPrevision._Factura.Trim() + "/" + loPrevision._Orden.ToString().Trim()
                        + " está incluida en el pagaré '" + loPrevision._Pagare.Trim() + "'." + Environment.NewLine;
                }
                // Refundir is the field that marking fills with a grouping number, so a marked
                // forecast fails this check.
                if (!String.IsNullOrWhiteSpace(loPrevision._Refundir))
                {
                    tcMensajeError = tcMensajeError + "La previsión de cobro " + loPrevision._Factura.Trim() + "/" + loPrevision._Orden.ToString().Trim()
                        + " está incluida en la agrupación de previsiones de cobro '" + loPrevision._Refundir.Trim() + "'." + Environment.NewLine;
                }
                if (loPrevision._Impago == "S")
                {
                    tcMensajeError = tcMensajeError + "Se ha generado un impago para la previsión de cobro " + loPrevision._Factura.Trim()
                        + "/" + loPrevision._Orden.ToString().Trim() + "." + Environment.NewLine;
                }
            }

            // Messages are concatenated with newlines, so the caller can show every problem at
            // once. An empty list of forecasts yields no message and true.
            return String.IsNullOrWhiteSpace(tcMensajeError);
        }//comprobacionesPrevisionesOk

        /// <summary>
        /// Reads the grouping's generated rows with impagado 0 as raw data. There is no orden&gt;0
        /// filter here, unlike _LoadPrevisionesGenerar, so an orden 0 row appears too. Without a
        /// number an empty table is returned and no query runs.
        /// </summary>
        protected override DataTable getDataTablePrevisionesGeneradas()
        {
            DataTable loDataTablePreviCl = new DataTable();
            if (String.IsNullOrWhiteSpace(this._Numero))
            {
                return loDataTablePreviCl;
            }

            String lcConsulta = "select empresa, periodo, factura, orden, impagado, pendiente, banco, asiento, remesa, pagare, refundir, emision"
                               + ", vencim, fec_oper, importe, importediv"
                               + " from " + DB.SQLDatabase("comunes", "previ_cl")
                               + " where empresa=" + DB.SQLString(_cEmpresa) + " and periodo=" + DB.SQLString(_Periodo) + " and factura=" + DB.SQLString(_Numero)
                               + " and impagado=0 order by orden";

            DB.SQLExec(lcConsulta, ref loDataTablePreviCl);
            return loDataTablePreviCl;
        }//getDataTablePrevisionesGeneradas

        /// <summary>
        /// Asks for a new number until one is free in this company. The counter is checked after
        /// incrementing, so attempts 1 to 31 run before giving up. On success tcNumero holds the
        /// free number. After 31 taken numbers, false is returned and tcNumero holds the last
        /// candidate tried.
        /// </summary>
        protected override Boolean sumaNumero(ref String tcNumero)
        {
            Boolean ok = false;
            Int32 lnContador = 0;

            tcNumero = "";
            do
            {
                // A fresh candidate is requested on every pass, and the previous one is discarded.
                tcNumero = this.obtenerNuevoNumeroAgrupacion();

                //comprobar que no exista ese número de contador.

                ok = !(this._ExisteAgrupacion(tcNumero));

                lnContador++;
            } while (!ok && lnContador <= 30);

            return ok;
        }//sumaNumero

        /// <summary>
        /// Hands the instance created in Inicializar to the base as detalleDocumento and repeats
        /// the type settings, so the base and this class work on the same lines.
        /// </summary>
        protected override void asignarPropiedadesDetalle()
        {
            this.detalleDocumento = this.agrupacionPrevisionesDetalle;
            this._DetalleDocumentoType = typeof(AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle);
            this._TypeLinea = typeof(AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle.Linea);
        }//asignarPropiedadesDetalle

        /// <summary>
        /// With a client set, the client's agreed rate for the currency at _Fecha is returned, even
        /// for the company currency. Without a client, a blank or company currency gives 1, and any
        /// other currency gives its last quotation at _Fecha. That last case casts _Fecha to
        /// DateTime, so _Fecha must be set there.
        /// </summary>
        protected override Decimal obtenerCambioProvisional(String tcMoneda)
        {
            Decimal _Cambio;
            _Cambio = 0;
            if (!String.IsNullOrWhiteSpace(this._Cliente))
            {
                _Cambio = this._oCliente._CambioPactado(tcMoneda, this._Fecha);
            }
            else
            {
                if (String.IsNullOrWhiteSpace(tcMoneda) || tcMoneda == this._cMonedaEmpresa)
                {
                    return 1;
                }

                _Cambio = Divisa._Ultima_Cotizacion(tcMoneda, (DateTime)this._Fecha);
            }
            return _Cambio;
        }//obtenerCambioProvisional
        #endregion

        #region FUNCIONES PÚBLICAS
        /// <summary>
        /// Checks the raw Empresa and Numero fields and bypasses property logic. Both must be
        /// non-blank for the key to count as complete, and the period is not part of the check.
        /// </summary>
        public override Boolean _MultiClave_Completa()
        {
            String lcEmpresa = Convert.ToString(this._Campo(this.GetFieldName("_Empresa")));
            String lcNumero = Convert.ToString(this._Campo(this.GetFieldName("_Numero")));
            return (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcNumero));
        }//_MultiClave_Completa

        /// <summary>
        /// Blanks both key fields and returns an empty code. Every other field keeps its value.
        /// </summary>
        public override String Vaciar_Codigo()
        {
            this._Campo(Convert.ToString(this.GetFieldName("_Empresa")), "");
            this._Campo(Convert.ToString(this.GetFieldName("_Numero")), "");
            return "";
        }//Vaciar_Codigo

        /// <summary>
        /// Deletes only after _Comprobaciones_Borrar passes. With the SageNetwork flag, each
        /// forecast to generate is reloaded and BorrarAgrupacion is called with all detail lines
        /// before the base delete. The number is captured at the start and passed to base._Delete.
        /// </summary>
        public override Boolean _Delete()
        {
            Boolean ok = false;
            String lcnumber = this._Numero;

            if (this._Comprobaciones_Borrar())
            {
                if (this._lSageNetwork)
                {
                    // One PrevisionCobro object is reused. Each pass re-keys it through _Codigo
                    // and reloads it before the SageNetwork call.
                    brinoria.cliente.PrevisionCobro loPrevision = new brinoria.cliente.PrevisionCobro();
                    CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU loSageNetworkPrevision = new CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU();
                    foreach (var item in this._PrevisionesGenerar)
                    {
                        loPrevision._Codigo = this._cEmpresa + "|" + this._Periodo.ToString().Trim() + "|" + this._Numero + "|" + item._Orden.ToString().Trim() + "|" + item._Impagado.ToString().Trim() + "|" + item._Pendiente.ToString().Trim();
                        loPrevision._Load();

                        loSageNetworkPrevision.BorrarAgrupacion(loPrevision, this.agrupacionPrevisionesDetalle._Items);

                    }//foreach
                }
                ok = base._Delete(lcnumber);
            }//if
            return ok;
        }//_Delete

        /// <summary>
        /// Non-modal. The form is shown first and then, if a code is set, asked to load the
        /// document.
        /// </summary>
        public override void _Show()
        {
            this._FormMante = new Form.frmAgrupacionPrevisionesCobro(this);
            this._FormMante._Show();
            if (!String.IsNullOrWhiteSpace(this._Codigo))
            {
                if (this._FormMante != null)
                {
                    this._FormMante._Cargar_Documento();
                }
            }
        }//_Show

        /// <summary>
        /// Looks the number up in this company across all periods. Any row found means the number
        /// is taken. The table is disposed before returning.
        /// </summary>
        public override Boolean _ExisteAgrupacion(String tcNumero)
        {
            Boolean ok = false;
            DataTable loAgrupacion = new System.Data.DataTable();
            DB.SQLExec("select factura from " + brinoria.db.DB.SQLDatabase(this._DataBase, this._Tabla) + " where empresa = " + brinoria.db.DB.SQLString(this._cEmpresa)
                + " and factura = " + brinoria.db.DB.SQLString(tcNumero), ref loAgrupacion);

            if (loAgrupacion.Rows.Count != 0)
            {
                ok = true;
            }
            FUNCTIONS._DisposeDatatable(loAgrupacion);
            return ok;
        }//_ExisteAgrupacion

        /// <summary>
        /// Rebuilds _PrevisionesGenerar from the grouping's stored rows with impagado 0 and orden
        /// above 0, in order. The list is cleared first, so an exception leaves it empty or partly
        /// filled, logs the error, stores the message in _Error_Message and returns false.
        /// </summary>
        public override Boolean _LoadPrevisionesGenerar()
        {
            Boolean ok = true;

            try
            {
                this._PrevisionesGenerar.Clear();
                DataTable loDataTable = new System.Data.DataTable();

                String lcConsulta = "select orden, vencim, importe, importediv, pendiente, impagado, banco from " + brinoria.db.DB.SQLDatabase("comunes", "previ_cl") +
                                    " where empresa=" + brinoria.db.DB.SQLString(_cEmpresa) + " and periodo=" + brinoria.db.DB.SQLString(this._Periodo) + " and factura=" + brinoria.db.DB.SQLString(this._Numero)
                                    + " and impagado=0 and orden>0 order by orden";

                DB.SQLExec(lcConsulta, ref loDataTable);

                foreach (DataRow lItem in loDataTable.Rows)
                {
                    PrevisionGenerar loPrevisionGenerar = new PrevisionGenerar(this);
                    loPrevisionGenerar._Orden = Convert.ToInt32(lItem["orden"]);
                    loPrevisionGenerar._Impagado = Convert.ToInt32(lItem["impagado"]);
                    loPrevisionGenerar._Pendiente = Convert.ToInt32(lItem["pendiente"]);
                    loPrevisionGenerar._Fecha_Vencim = Convert.ToDateTime(lItem["vencim"]);
                    loPrevisionGenerar._Importe = Convert.ToDecimal(lItem["importe"]);
                    loPrevisionGenerar._ImporteDiv = Convert.ToDecimal(lItem["importediv"]);
                    // Any non-blank banco sets _CobradaPagada, including the zero-filled grouping
                    // mark.
                    loPrevisionGenerar._CobradaPagada = !String.IsNullOrWhiteSpace(Convert.ToString(lItem["banco"]));
                    this._PrevisionesGenerar.Add(loPrevisionGenerar);
                }

                FUNCTIONS._DisposeDatatable(loDataTable);
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                ok = false;
            }

            return ok;
        }//_LoadPrevisionesGenerar

        /// <summary>
        /// Requires company, number and a non-zero period, and otherwise returns false with a
        /// message. For each forecast to generate it reloads the row and mirrors the removal to
        /// SageNetwork when that flag is on. It then deletes the row only if the load left it in
        /// MostrandoRegistro, so keys that show nothing are skipped.
        /// </summary>
        public override Boolean _EliminarPrevisionesGeneradasEnBd()
        {
            Boolean ok = true;

            try
            {
                if (String.IsNullOrWhiteSpace(this._Empresa) || String.IsNullOrWhiteSpace(this._Numero) || this._Periodo == 0)
                {
                    this._Error_Message = "No está situado en una agrupación de previsiones de cobro. No está declarado el número de la agrupación o el periodo de la agrupación.";
                    return false;
                }

                PrevisionCobro loPrevisionDelete = new PrevisionCobro();

                foreach (var item in this._PrevisionesGenerar)
                {
                    loPrevisionDelete._Codigo = this._cEmpresa + "|" + this._Periodo.ToString().Trim() + "|" + this._Numero + "|" + item._Orden.ToString().Trim() + "|" + item._Impagado.ToString().Trim() + "|" + item._Pendiente.ToString().Trim();
                    loPrevisionDelete._Load();

                    #region SAGENETWORK - INICIO
                    if (this._lSageNetwork)
                    {
                        // A new SageNetwork component is created for each forecast. The call
                        // receives the reloaded row and all detail lines.
                        CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU loSageNetworkPrevision = new CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU();
                        loSageNetworkPrevision.BorrarAgrupacion(loPrevisionDelete, this.agrupacionPrevisionesDetalle._Items);
                    }
                    #endregion SAGENETWORK

                    if (loPrevisionDelete._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        loPrevisionDelete._Delete();
                    }
                }//foreach
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                ok = false;
            }

            return ok;
        }//_EliminarPrevisionesGeneradasEnBd

        /// <summary>
        /// Creates the grouping's new forecasts from _PrevisionesGenerar, one per entry, with
        /// orders 1, 2, 3... under the grouping number. It requires a key, a currency, an operation
        /// date and at least one entry. It then builds the concept, chooses seller and collector,
        /// creates each row, mirrors it to SageNetwork when flagged, and finally deletes the orden
        /// 0 row for this number.
        /// </summary>
        public override Boolean _GenerarPrevisionesEnBd()
        {
            Boolean ok = true;

            try
            {
                if (String.IsNullOrWhiteSpace(this._Empresa) || String.IsNullOrWhiteSpace(this._Numero) || this._Periodo == 0)
                {
                    this._Error_Message = "No está situado en una agrupación de previsiones de cobro. No está declarado el número de la agrupación o el periodo de la agrupación.";
                    return false;
                }

                if (String.IsNullOrWhiteSpace(this._Divisa))
                {
                    this._Error_Message = "No ha especificado una moneda para la creación de la agrupación";
                    return false;
                }//if

                if (this._Fecha_Operacion == null)
                {
                    this._Error_Message = "No ha especificado una fecha de operación para la agrupación";
                    return false;
                }//if

                if (this._PrevisionesGenerar.Count == 0)
                {
                    this._Error_Message = "No ha especificado una lista de previsiones a generar para la agrupación";
                    return false;
                }//if

                // A concept listing the grouped invoices is built only when exactly one forecast
                // is generated. E.g. lines A/1 and B/2 give "A/1, B/2, ", then "A/1, B/2" after
                // the trim, then "FRAS. A/1, B/2". With no detail lines the concept is just "FRAS.
                // ".
                String lcFactura = "";
                if (this._PrevisionesGenerar.Count == 1)
                {
                    foreach (AgrupacionPrevisionesCobroDetalle.Linea item in this.agrupacionPrevisionesDetalle._Items)
                    {
                        lcFactura = lcFactura + item._Factura.Trim() + "/" + item._Orden.ToString().Trim() + ", ";
                    }//foreach

                    if (!String.IsNullOrWhiteSpace(lcFactura))
                    {
                        //le quitamos la última coma y espacio que insertamos.
                        lcFactura = lcFactura.Substring(0, lcFactura.Length - 2);
                    }
                    lcFactura = "FRAS. " + lcFactura;
                }//if

                String lcVendedor = "";
                String lcCobrador = "";
                // With the global flag on, the header's own seller and collector are used.
                // Otherwise both come from the client's seller, and header edits to those fields
                // have no effect here.
                if (this._lVenCob)
                {
                    lcVendedor = this._Vendedor;
                    lcCobrador = this._Cobrador;
                }
                else
                {
                    lcVendedor = this._oCliente._Vendedor;
                    lcCobrador = this._oCliente._Vendedor;
                }

                // Order counter for the new rows. The first gets 1, so the orden 0 row deleted
                // after the loop is never one of them.
                Int32 lnNumFactura = 1;
                foreach (var item in this._PrevisionesGenerar)
                {
                    //ajustamos las fechas para que no contengan horas
                    this.fechasSinHora();

                    #region CREAR PREVISIÓN DE COBRO
                    PrevisionCobro loPrevisionNew = new PrevisionCobro();
                    // New row with order lnNumFactura, unpaid 0 and pending 0. Amount, foreign
                    // amount, due date and invoice guid come from the entry, and the rest from the
                    // header. A header bank number of 0 is replaced by 1, e.g. bank 0 gives 1 and
                    // bank 3 stays 3.
                    loPrevisionNew._New(this._Cliente, this._cEmpresa, this._Numero, lnNumFactura, 0, 0, item._Importe, Convert.ToDateTime(this._Fecha), item._Fecha_Vencim,
                     this._Divisa, this._Num_Banco != 0 ? this._Num_Banco : 1, Convert.ToDateTime(this._Fecha_Operacion), lcVendedor,
                     this._Fpag, this._Mandato, this._Recc, this._Periodo, lcCobrador, this._Cambio, item._ImporteDiv, item._GuidFactura);

                    // Only the single-forecast case sets the concept and calls _Save here.
                    if (this._PrevisionesGenerar.Count == 1)
                    {
                        loPrevisionNew._Concepto = lcFactura;
                        loPrevisionNew._Save();
                    }
                    lnNumFactura++;

                    #region SAGENETWORK - INICIO
                    if (this._lSageNetwork)
                    {
                        CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU loSageNetworkPrevision = new CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU();

                        #region Crear registro en capa compartida
                        // Solo se crea la previsión genérica en sage network si hay una factura en la agrupación.
                        // En caso de que hubiera mas de una factura, la tabla intermedia si es generada por el método CrearPrevisionTransacciones() 
                        // pero no estaría ligada a ninguna previsión de cobro generica, por eso no la analizamos. 
                        if (this._PrevisionesGenerar.Count == 1)
                        {
                            loSageNetworkPrevision.CrearRegistroSNPrevision(loPrevisionNew);
                        }
                        #endregion Crear registro en capa compartida

                        #region Actualizar agrupación previsiones
                        // Every detail line is sent to SageNetwork once per generated forecast, so
                        // with three forecasts each line is updated three times.
                        foreach (AgrupacionPrevisionesCobroDetalle.Linea _linea in this.agrupacionPrevisionesDetalle._Items)
                        {
                            loSageNetworkPrevision.ActualizarAgrupacionLinea(_linea);
                        }
                        #endregion Actualizar agrupación previsiones
                    }
                    #endregion SAGENETWORK - FIN

                    #endregion
                }//foreach

                //eliminamos la previsión de pago de orden = 0 que se ha generado en la agrupación en el refundir
                DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "previ_cl") +
                       " where empresa=" + DB.SQLString(this._Empresa) + " and factura=" + DB.SQLString(this._Numero) + " and periodo=" + DB.SQLString(this._lcAny) + " and orden=0");
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                ok = false;
            }
            return ok;
        }//_GenerarPrevisionesEnBd

        /// <summary>
        /// After the base recomputes totals, an open form is cast to frmAgrupacionPrevisiones and
        /// refreshed. Without a form only the totals change.
        /// </summary>
        public override void _Totalizar(Boolean tlActualizarNum_Banco = false)
        {
            base._Totalizar(tlActualizarNum_Banco);

            //refrescamos el formulario
            if (this._FormMante != null)
            {
                ((frmAgrupacionPrevisiones)this._FormMante)._Refresh();
            }
        }//_Totalizar

        /// <summary>
        /// Prints receipts for the given generated forecasts, or for all of _PrevisionesGenerar
        /// when the list is null. After the print dialog, the chosen receipt type sets title and
        /// file name. Outside edit mode the work runs through a progress bar, via delegates, or
        /// directly for preview. In edit mode only the template object is printed.
        /// </summary>
        public override void _PrintRecibos(List<PrevisionGenerar> toList = null)
        {
            if(toList == null)
            {
                // ToList copies the list, so later changes to _PrevisionesGenerar do not affect
                // this run.
                toList = this._PrevisionesGenerar.ToList<PrevisionGenerar>();
            }
           
            MultiDocPrint<PrevisionCobro> loDocMultiPrint = new MultiDocPrint<PrevisionCobro>();
            DocPrintRecibo.TipoRecibo loTipoRecibo = DocPrintRecibo.TipoRecibo.Normal;
            // The template printer is taken from the multi-document object, and its settings
            // chosen in the dialog decide receipt type, mode, preview and export below.
            DocPrintPrevisionCobro loDocPrint = (DocPrintPrevisionCobro)loDocMultiPrint._DocPrint;
            if (toList.Count > 0)
            {
                // Any non-empty list selects multiple printing on the multi-document object. An
                // empty list keeps that object's default.
                loDocMultiPrint._ImpresionNormalMultiple = enumerations.ImpresionNormalMultiple.Multiple;
            }
            // Nothing is printed if the dialog returns false.
            if (loDocMultiPrint._Show_Print())
            {
                // Cuota and LetraCanvio get their own titles. Every other type, Normal included,
                // prints as "Recibos".
                switch (loDocPrint._TipoRecibo)
                {
                    case DocPrintRecibo.TipoRecibo.Cuota:
                        loTipoRecibo = DocPrintRecibo.TipoRecibo.Cuota;
                        loDocMultiPrint._ReportTitlePreview = "Cuotas";
                        loDocMultiPrint._Nombre = "Cuotas";
                        break;
                    case DocPrintRecibo.TipoRecibo.LetraCanvio:
                        loTipoRecibo = DocPrintRecibo.TipoRecibo.LetraCanvio;
                        loDocMultiPrint._ReportTitlePreview = "Letras de cambio";
                        loDocMultiPrint._Nombre = "Letras de cambio";
                        break;
                    default:
                        loTipoRecibo = DocPrintRecibo.TipoRecibo.Normal;
                        loDocMultiPrint._ReportTitlePreview = "Recibos";
                        loDocMultiPrint._Nombre = "Recibos";
                        break;
                }//switch
                // Edit mode goes straight to the template's own _Print at the end, skipping the
                // per-forecast loop, so no forecast is loaded or marked as printed.
                if (!loDocPrint._EditMode)
                {
                    String lcTipoDocumentos = loDocMultiPrint._ReportTitlePreview.ToLower();

                    // Verb for the progress text: "Generando" when the template is in multiple
                    // mode, else "Exportando" when exporting, else "Imprimiendo". With the
                    // lower-cased title it forms e.g. "Generando recibos".
                    string lcTipo = loDocPrint._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Multiple
                        ? "Generando"
                        : (loDocMultiPrint._Exportar ? "Exportando" : "Imprimiendo");
                    if (!loDocPrint._Vista_Preliminar)
                    {
                        ProcessBar loProcess = new ProcessBar(true, string.Format("{0} {1}", lcTipo, lcTipoDocumentos));
                        loProcess._HideOnCompleteWork = true;
                        // The work delegate runs executePrint, which drives the gauge, stores the
                        // result path in loProcess._Result and closes the bar itself.
                        loProcess._Delegar_Work += delegate()
                        {
                            executePrint(
                                loProcess,
                                loDocPrint,
                                loDocMultiPrint,
                                loTipoRecibo,
                                lcTipo,
                                lcTipoDocumentos,
                                toList);

                            return;
                        };
                        // The open-file prompt is attached only when exporting a single forecast
                        // or in multiple mode, the two cases where executePrint leaves one
                        // meaningful path in _Result.
                        if ((loDocPrint._Exportar && toList.Count == 1) || loDocPrint._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Multiple)
                        {
                            loProcess._Delegar_OnCompleteWork += delegate()
                            {
                                // The result passed to _OpenFile is the last path executePrint
                                // stored.
                                this._OpenFile(loDocPrint, loProcess._Result);

                                return;
                            };
                        }
                        loProcess._Start();
                    }
                    else
                    {
                        // En previsualización no se pueden exportar a un mismo fichero múltiples registros.
                        // Excluimos el control de guardar los registros y forzamos las opciones de impresión para la previsualización.
                        loDocPrint._ImpresionNormalMultiple = enumerations.ImpresionNormalMultiple.Multiple;
                        loDocMultiPrint._ImpresionNormalMultiple = enumerations.ImpresionNormalMultiple.Normal;
                        loDocMultiPrint._Vista_Preliminar = true;

                        // In preview, executePrint is called directly rather than through a work
                        // delegate, so the preview finishes before _PrintRecibos returns and no
                        // file prompt follows.
                        ProcessBar loProcess = new ProcessBar(false, string.Format("{0} {1}", lcTipo, lcTipoDocumentos));
                        executePrint(
                                loProcess,
                                loDocPrint,
                                loDocMultiPrint,
                                loTipoRecibo,
                                lcTipo,
                                lcTipoDocumentos,
                                toList);
                    }
                    
                }
                else
                {
                    // Edit mode calls _Print on the template object alone.
                    loDocPrint._Print();
                }//if
            }//if _Show_Print
        }//_PrintRecibos

        /// <summary>
        /// Extends the base report parameters with the client's own filters and with the bank name
        /// and account number, resolved through a txtCuentaBancaria control set to the client and
        /// bank. Without a client both values are empty strings. Dictionary.Add throws if either
        /// key already came from the base or client filters.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            String lcNum_Cuenta = "";
            String lcNomBanco = "";

            Dictionary<string, object> ldicParametrosRetorno = base._Obtener_Filtros_SageReports(tdicParametros);

            if (this._oCliente != null)
            {
                Dictionary<string, object> ldicPrecioCliente = this._oCliente._Obtener_Filtros_SageReports(tdicParametros);
                // The client's filters are merged into the returned dictionary through
                // _AddValuesToDiccionary.
                _AddValuesToDiccionary(ldicPrecioCliente, ref ldicParametrosRetorno);

                brinoria.txtbox.UserControls.txtCuentaBancaria loTxtCta = new brinoria.txtbox.UserControls.txtCuentaBancaria();
                loTxtCta._Cliente = this._oCliente;
                // Bank numbers 0 and 99 are not passed, so the control resolves the account from
                // the client alone.
                if (this._Num_Banco > 0 && this._Num_Banco != 99)
                {
                    loTxtCta._Banco = Convert.ToString(this._Num_Banco);
                }
                lcNum_Cuenta = loTxtCta._Cuenta;
                lcNomBanco = loTxtCta._Nom_Banco;
            }
            // Both keys are added on every call, even when no client is set.
            ldicParametrosRetorno.Add("wc_NombreBanco", lcNomBanco);
            ldicParametrosRetorno.Add("wc_CuentaBancaria", lcNum_Cuenta);

            return ldicParametrosRetorno;
        }//_Obtener_Filtros_SageReports

        /// <summary>
        /// Añadir previsiones de cobro a la agrupación, pero antes de añadirlas comprueba que queden datos correctos en la agrupación.
        /// </summary>
        /// <param name="toLstPreviCl">Previsiones de cobro que se quieren añadir</param>
        /// <param name="tolstPreviClNoAnadidas">Previsiones que no se han podido añadir</param>
        /// <param name="tlSave">Si se guardan los cambios en bbdd</param>
        public Boolean _AddPrevisiones(List<PrevisionCobro> toLstPreviCl, out List<PrevisionCobro> tolstPreviClNoAnadidas, Boolean tlSave = false)
        {
            Boolean ok = true;
            _Error_Message = "";
            tolstPreviClNoAnadidas = new List<PrevisionCobro>();

            try
            {
                // Needs a loaded grouping: company, number and a non-zero period.
                if (String.IsNullOrWhiteSpace(this._Empresa) || String.IsNullOrWhiteSpace(this._Numero) || this._Periodo == 0)
                {
                    _Error_Message = "No está cargada ninguna agrupación a la cual añadir previsiones.";
                    return false;
                }

                // Rejected forecasts come back in tolstPreviClNoAnadidas: already collected,
                // remitted, carrying any banco, or already in the detail. A false result here
                // means an exception, not a rejection.
                ok = this.addPrevisiones(toLstPreviCl, out tolstPreviClNoAnadidas);
                if (!ok)
                {
                    return false;
                }

                // Accepted lines are already marked in previ_cl by _SaveItem; tlSave additionally
                // saves the header. A failed save reports _Error_Save if present, else any
                // existing message, else a generic one.
                if (tlSave)
                {
                    ok = this._Save();
                    if (!ok)
                    {
                        if (!String.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }
                        if (String.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido añadir las previsiones a la agrupación correctamente.";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                ok = false;
            }
            return ok;
        }//_AddPrevisiones

        /// <summary>
        /// Creates a grouping directly in previ_cl without the form. It validates the parameters,
        /// takes a free number, marks the source forecasts with it and then creates the new
        /// forecasts. If marking or creation reports failure, the number is given back with
        /// restaNumero and an unmark pass runs over every source. tcNumeroAgrupacion keeps the
        /// number on return, even when the call fails.
        /// </summary>
        public Boolean _CrearAgrupacion(ParamCreacionAgrupacionPrevisionesCobro toParamCreacion, List<PrevisionCobro> toLstPreviCl, out String tcNumeroAgrupacion, out String tcMensajeError)
        {
            Boolean ok = true;
            tcMensajeError = "";
            tcNumeroAgrupacion = "";
            try
            {
                // Validation runs before any number is taken, so a rejected request consumes
                // nothing.
                if (!this.crearAgrupValidarParametros(toParamCreacion, toLstPreviCl, out tcMensajeError))
                {
                    return false;
                }

                //OBTENER EL NUMERO DE AGRUPACIÓN MARCANDO EL CONTADOR
                if (!this.sumaNumero(ref tcNumeroAgrupacion))
                {
                    tcMensajeError = "No se ha poddio obtener un nuevo número de agrupación para la agrupación a crear.";
                    return false;
                }

                //marcar previsiones seleccionadas
                ok = this.crearAgrupMarcarPrevisiones(toLstPreviCl, true, tcNumeroAgrupacion, out tcMensajeError);
                if (!ok)
                {
                    this.restaNumero(tcNumeroAgrupacion);

                    String lcAux = "";
                    // The unmark pass discards its own message, so the caller still sees the
                    // original error in tcMensajeError.
                    this.crearAgrupMarcarPrevisiones(toLstPreviCl, false, "", out lcAux);
                    return false;
                }

                //crear tantas previsiones como requiera el generar previsiones de pago
                ok = this.crearAgrupCrearPrevisiones(toParamCreacion, tcNumeroAgrupacion, toLstPreviCl, out tcMensajeError);
                if (!ok)
                {
                    this.restaNumero(tcNumeroAgrupacion);

                    String lcAux = "";
                    this.crearAgrupMarcarPrevisiones(toLstPreviCl, false, "", out lcAux);
                    return false;
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                tcMensajeError = e.Message;
                ok = false;
                // Only a number already obtained is given back. An exception during validation
                // leaves nothing to undo.
                if (!String.IsNullOrWhiteSpace(tcNumeroAgrupacion))
                {
                    this.restaNumero(tcNumeroAgrupacion);
                }
            }
            return ok;
        }//_CrearAgrupacion

        /// <summary>
        /// The grid must be a Mantegrid. Its inner ewgrid is taken by casting the stored grid back,
        /// then adjusted visually by ajustesVisualesGrid.
        /// </summary>
        public void _Set_GridDetalleAgrupacionPrevisiones(brinoria.objetos.UserControls.Mantegrid mantegrid)
        {
            this.agrupacionPrevisionesDetalle._Grid = mantegrid;

            brinoria.objetos.ewgrid loGrid_Lineas = ((brinoria.objetos.UserControls.Mantegrid)this.agrupacionPrevisionesDetalle._Grid)._Grid;
            this.ajustesVisualesGrid(loGrid_Lineas);
        }//_Set_GridDetalleAgrupacionPrevisiones

        /// <summary>
        /// Modal. The document is loaded before ShowDialog, because ShowDialog blocks until the
        /// form closes and nothing after it runs while the form is open.
        /// </summary>
        public void _ShowDialog()
        {
            this._FormMante = new Form.frmAgrupacionPrevisionesCobro(this);

            if (!String.IsNullOrWhiteSpace(this._Codigo))
            {
                if (this._FormMante != null)
                {
                    this._FormMante._Cargar_Documento();
                }
            }
            ((brinoria.formul.FormBaseDocumento)this._FormMante).ShowDialog();
        }//_ShowDialog
        #endregion

        #region FUNCIONES PRIVADAS
        /// <summary>
        /// Starts from the client's default mandate for the bank, then filters the client's
        /// mandates by that code and bank, and lets verificarMandato blank it if unusable.
        /// </summary>
        private String obtenerMandatoDefectoCliente(int numBanco)
        {
            String lcMandato = "";
            lcMandato = Mandatos._MandatoPorDefecto(this._oCliente._TRelMandatos, numBanco, true);

            List<Mandatos.Mandato> loListMand = new Mandatos(this._Cliente)._Filter(lcMandato, numBanco);
            this.verificarMandato(loListMand, ref lcMandato);

            return lcMandato;
        }//obtenerMandatoDefectoCliente

        /// <summary>
        /// Keeps tcMandato only if the client has a usable mandate with that code for that bank,
        /// and returns the possibly blanked value.
        /// </summary>
        private String verificarMandatoOk(int numBanco, String tcMandato)
        {
            List<Mandatos.Mandato> loListMand = new Mandatos(this._Cliente)._Filter(tcMandato, numBanco);
            this.verificarMandato(loListMand, ref tcMandato);
            return tcMandato;
        }//verificarMandatoOk

        /// <summary>
        /// Blanks tcMandato when the filtered list is empty, when the first entry's mandate is
        /// blank, when its end date has passed, or when _EstPro is set. Only the first entry is
        /// examined. An empty list blanks the mandate in both branches, with or without the global
        /// flag.
        /// </summary>
        private void verificarMandato(List<Mandatos.Mandato> toListMand, ref String tcMandato)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp")) && toListMand.Count == 0)
            {
                tcMandato = "";
            }
            else
            {
                if(toListMand.Count == 0 || String.IsNullOrWhiteSpace(toListMand[0]._Mandato)) 
                {
                    tcMandato = "";
                }
                else if((toListMand[0]._Fecha_Fin != null && toListMand[0]._Fecha_Fin < DateTime.Now) || toListMand[0]._EstPro)
                {
                    tcMandato = "";
                }
            }
        }//verificarMandato

        #region FUNCIONES PRIVADAS AUXILIARES
        /// <summary>
        /// Rejects a missing currency, emission date or operation date, an empty source list or an
        /// empty list to generate, then compares totals. The company currency compares _Importe and
        /// any other currency _ImporteDiv. E.g. sources of 100, 50.25 and 49.75 sum to 200 and
        /// match new forecasts of 120 and 80, while 120 and 79 would fail.
        /// </summary>
        private Boolean crearAgrupValidarParametros(ParamCreacionAgrupacionPrevisionesCobro toParamCreacion, List<PrevisionCobro> toLstPreviCl, out String tcMensajeError)
        {
            tcMensajeError = "";

            decimal lnImporteTotalPrevisiones = 0.0m;
            decimal lnImporteTotalPrevisionesGenerar = 0.0m;

            if (String.IsNullOrWhiteSpace(toParamCreacion._Divisa))
            {
                tcMensajeError = "No ha especificado una moneda para la creación de la agrupación";
                return false;
            }//if

            if (toParamCreacion._Fecha_Emision == null)
            {
                tcMensajeError = "No ha especificado una fecha de emisión para la agrupación";
                return false;
            }//if

            if (toParamCreacion._Fecha_Operacion == null)
            {
                tcMensajeError = "No ha especificado una fecha de operación para la agrupación";
                return false;
            }//if

            if (toLstPreviCl.Count == 0)
            {
                tcMensajeError = "No ha especificado una lista de previsiones a utilizar para generar para la agrupación";
                return false;
            }//if

            if (toParamCreacion._PrevisionesGenerar.Count == 0)
            {
                tcMensajeError = "No ha especificado una lista de previsiones a generar para la agrupación";
                return false;
            }//if

            // The currency object is used only for its amount mask in the mismatch message.
            Divisa loDivisa = new Divisa(toParamCreacion._Divisa);
            //calculamos el importe total de las previsiones
            lnImporteTotalPrevisiones = (from x in toLstPreviCl
                                         select (toParamCreacion._Divisa == this._cMonedaEmpresa ? x._Importe : x._ImporteDiv)).Sum();

            lnImporteTotalPrevisionesGenerar = (from x in toParamCreacion._PrevisionesGenerar
                                                select (toParamCreacion._Divisa == this._cMonedaEmpresa ? x._Importe : x._ImporteDiv)).Sum();

            if (lnImporteTotalPrevisiones != lnImporteTotalPrevisionesGenerar)
            {
                // The mismatch message adds "en divisa" for foreign currencies, and both totals
                // are formatted with the currency's mask.
                String lcTipoDivisa = toParamCreacion._Divisa != _cMonedaEmpresa ? "en divisa" : "";
                tcMensajeError = "El importe total " + lcTipoDivisa + " de las previsiones a generar (" + lnImporteTotalPrevisionesGenerar.ToString(loDivisa._MascaraImporte._Mascara_Net).Trim() + ")"
                                    + " no coincide con el importe total " + lcTipoDivisa + " de las previsiones utilizadas en la agrupación (" + lnImporteTotalPrevisiones.ToString(loDivisa._MascaraImporte._Mascara_Net).Trim() + ").";
                return false;
            }
            return true;
        }//crearAgrupValidarParametros

        /// <summary>
        /// Updates each source row by its six-part key. Marking sets refundir to the number and
        /// banco to _nDigitos zeros, and unmarking blanks both. Exceptions are logged and reported
        /// as false with the message.
        /// </summary>
        private bool crearAgrupMarcarPrevisiones(List<PrevisionCobro> toLstPreviCl, Boolean tlMarcar, String tcNumeroAgrupacion, out String tcMensajeError)
        {
            Boolean ok = true;
            String lcConsulta = "";
            tcMensajeError = "";

            try
            {
                foreach (PrevisionCobro loPreviCl in toLstPreviCl)
                {
                    lcConsulta = "Update " + DB.SQLDatabase("comunes", "previ_cl")
                        + " set refundir=" + DB.SQLString(tlMarcar ? tcNumeroAgrupacion : "")
                        + ", banco=" + DB.SQLString(tlMarcar ? new String('0', this._nDigitos) : "")
                        + " Where empresa=" + DB.SQLString(loPreviCl._Empresa) + " and periodo=" + DB.SQLString(loPreviCl._Ejercicio)
                        + " and factura=" + DB.SQLString(loPreviCl._Factura) + " and orden=" + DB.SQLString(loPreviCl._Orden) + " and impagado=" + DB.SQLString(loPreviCl._Impagado)
                        + " and pendiente=" + DB.SQLString(loPreviCl._Pendiente);

                    // && short-circuits. While marking, once one update fails the left side is
                    // false and the remaining rows are not updated at all. While unmarking the
                    // left side is always true, so every row is updated and the last update's
                    // result is returned.
                    ok = (tlMarcar ? ok : true) && DB.SQLExec(lcConsulta);
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                tcMensajeError = e.Message;
                ok = false;
            }
            return ok;
        }//crearAgrupMarcarPrevisiones

        /// <summary>
        /// Creates one previ_cl row per entry to generate, with orders 1, 2, 3... under the new
        /// number, unpaid and pending 0, and header data from the parameters. Only a single entry
        /// gets the "FRAS. ..." concept from ObtenerConceptoFras. On an exception it deletes orders
        /// 1 to the entry count for this number and period, which covers any rows created before
        /// the failure.
        /// </summary>
        private bool crearAgrupCrearPrevisiones(ParamCreacionAgrupacionPrevisionesCobro toParamCreacion, String tcNumeroAgrupacion, List<PrevisionCobro> toLstPreviCl, out String tcMensajeError)
        {
            Boolean ok = true;
            tcMensajeError = "";

            try
            {
                Int32 lnNumFactura = 1;
                String lcFactura = "";
                foreach (var item in toParamCreacion._PrevisionesGenerar)
                {
                    // The concept is computed only in the single-entry case, so it is built at
                    // most once.
                    if(toParamCreacion._PrevisionesGenerar.Count == 1)
                    {
                        lcFactura = this.ObtenerConceptoFras(toLstPreviCl);
                    }

                    PrevisionCobro loPrevisionNew = new PrevisionCobro();
                    loPrevisionNew._New(toParamCreacion._Cliente, this._cEmpresa, tcNumeroAgrupacion, lnNumFactura, 0, 0, item._Importe, Convert.ToDateTime(toParamCreacion._Fecha_Emision), item._Fecha_Vencim,
                         toParamCreacion._Divisa, toParamCreacion._Num_banco, Convert.ToDateTime(toParamCreacion._Fecha_Operacion), toParamCreacion._Vendedor,
                         toParamCreacion._Fpag, toParamCreacion._Mandato, toParamCreacion._Recc, toParamCreacion._Periodo, toParamCreacion._Cobrador,
                         toParamCreacion._Cambio, item._ImporteDiv, "N", "N", lcFactura, item._GuidFactura);

                    lnNumFactura++;
                }//foreach base
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                tcMensajeError = e.Message;
                ok = false;

                //borrar las previsiones generadas
                Int32 lnNumFactura = 1;
                // Cleanup walks the same entry count as creation, so the orders deleted match the
                // orders that creation would assign.
                foreach (var item in toParamCreacion._PrevisionesGenerar)
                {
                    DB.SQLExec("delete from  " + DB.SQLDatabase("comunes", "previ_cl") + " Where empresa=" + DB.SQLString(this._cEmpresa) + " and periodo=" + DB.SQLString(toParamCreacion._Periodo)
                        + " and factura=" + DB.SQLString(tcNumeroAgrupacion) + " and orden=" + DB.SQLString(lnNumFactura) + " and impagado=" + DB.SQLString(0)
                        + " and pendiente=" + DB.SQLString(0));
                    lnNumFactura++;
                }//foreach
            }
            return ok;
        }//crearAgrupCrearPrevisiones

        /// <summary>
        /// Joins the trimmed factura and orden of each source as "factura/orden, ", drops the
        /// trailing two characters and prefixes "FRAS. ". E.g. sources "  A1" order 1 and "B2"
        /// order 2 give "FRAS. A1/1, B2/2". A null or empty list gives an empty string, unlike the
        /// header version, which gives "FRAS. ".
        /// </summary>
        String ObtenerConceptoFras(List<PrevisionCobro> toLstPreviCl)
        {
            string lcFactura = string.Empty;

            if (toLstPreviCl != null && toLstPreviCl.Count > 0)
            {
                foreach (PrevisionCobro item in toLstPreviCl)
                {
                    lcFactura += (item._Factura.Trim() + "/" + item._Orden.ToString().Trim()) + ", ";
                }//foreach

                if (!String.IsNullOrWhiteSpace(lcFactura))
                {
                    //le quitamos la última coma y espacio que insertamos.
                    lcFactura = lcFactura.Substring(0, lcFactura.Length - 2);
                }

                lcFactura = "FRAS. " + lcFactura;
            }

            return lcFactura;
        }

        #endregion FUNCIONES PRIVADAS AUXILIARES

        /// <summary>
        /// Returns fully loaded forecasts for every generated row of the grouping with impagado 0,
        /// orden 0 included, in order. One key query is followed by one _Load per row. Without a
        /// number an empty list is returned and no query runs.
        /// </summary>
        private List<PrevisionCobro> getListaPrevisionesGeneradas()
        {
            List<PrevisionCobro> loPrevClList = new List<PrevisionCobro>();
            if (String.IsNullOrWhiteSpace(this._Numero))
            {
                return loPrevClList;
            }

            String lcConsulta = "select empresa, periodo, factura, orden, impagado, pendiente from " + brinoria.db.DB.SQLDatabase("comunes", "previ_cl") +
                                    " where empresa=" + brinoria.db.DB.SQLString(_cEmpresa) + " and periodo=" + brinoria.db.DB.SQLString(this._Periodo) + " and factura=" + brinoria.db.DB.SQLString(this._Numero)
                                    + " and impagado=0 order by orden";
            DataTable loDataTable = new System.Data.DataTable();

            DB.SQLExec(lcConsulta, ref loDataTable);
            Int32 lnOrden = 0;
            Int32 lnImpagado = 0;
            Int32 lnPendiente = 0;
            foreach (DataRow lItem in loDataTable.Rows)
            {
                lnOrden = Convert.ToInt32(lItem["orden"]);
                lnImpagado = Convert.ToInt32(lItem["impagado"]);
                lnPendiente = Convert.ToInt32(lItem["pendiente"]);

                PrevisionCobro loPreviCl = new PrevisionCobro();
                loPreviCl._Codigo = _cEmpresa + "|" + this._Periodo.ToString().Trim() + "|" + this._Numero + "|" + lnOrden.ToString().Trim() + "|" + lnImpagado.ToString().Trim() + "|" + lnPendiente.ToString().Trim();
                loPreviCl._Load();

                loPrevClList.Add(loPreviCl);
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(loDataTable);
            return loPrevClList;
        }//getListaPrevisionesGeneradas

        /// <summary>
        /// Runs after the progress bar finishes, and only for exports whose result is a non-empty
        /// string path. The extension is normalised, a missing file raises a warning, and otherwise
        /// the user is asked, with Yes as default, whether to open it; Process.Start then opens it
        /// with its associated program.
        /// </summary>
        private void _OpenFile(DocPrintPrevisionCobro toDocPrint, Object toResult)
        {
            if (toDocPrint._Exportar)
            {
                if (toResult is string)
                {
                    string lcFichero = toResult.ToString();
                    if (!string.IsNullOrEmpty(lcFichero))
                    {
                        lcFichero = toDocPrint._ValidaExtension(lcFichero);

                        if (!FUNCTIONS._Existe_Fichero(lcFichero, 30))
                        {
                            FUNCTIONS._MessageBox("No se ha encontrado el documento " + lcFichero, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            DialogResult loResult = FUNCTIONS._MessageBox("¿ Desea ver el documento " + lcFichero + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes);
                            if (loResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start(lcFichero);
                            }
                        }
                    }
                }
            }
        }//_OpenFile

        /// <summary>
        /// Loads each listed forecast, sets its receipt type and advances the gauge. In normal mode
        /// each forecast prints on its own through a clone of the template, to a file named after
        /// the receipt. In multiple mode they are collected and printed once at the end. Each
        /// forecast not yet marked printed gets _Impreso "S" and is saved, and the progress bar is
        /// closed in every case.
        /// </summary>
        private void executePrint(ProcessBar loProcess, DocPrint loDocPrint, MultiDocPrint<PrevisionCobro> loDocMultiPrint, DocPrintRecibo.TipoRecibo loTipoRecibo
            , String lcTipo, String lcTipoDocumentos, List<PrevisionGenerar> toList)
        {
            Int32 lnPos = 1;
            Int32 lnRegs = toList.Count;
            loProcess.InitGauge(0, lnRegs, string.Format("{0} {1}", lcTipo, lcTipoDocumentos));
            foreach (PrevisionGenerar loPrevisionGenerar in toList)
            {
                // After cancellation the loop keeps iterating but does nothing, and the final
                // multiple print is skipped.
                if (!loProcess._CancellationPending)
                {
                    PrevisionCobro loPrevision = new PrevisionCobro();
                    // The key uses this header's company, period, number and the entry's order,
                    // unpaid and pending values, the latter converted to Int32.
                    loPrevision._Codigo = this._Empresa + "|" + this._Periodo.ToString() + "|" + this._Numero + "|" + loPrevisionGenerar._Orden.ToString().Trim() + "|" + loPrevisionGenerar._Impagado.ToString().Trim() + "|" + Convert.ToInt32(loPrevisionGenerar._Pendiente).ToString().Trim();
                    loPrevision._Load();

                    ((DocPrintPrevisionCobro)loPrevision._DocPrint)._TipoRecibo = loTipoRecibo;
                    // The receipt's name serves both as progress text and, in normal mode, as the
                    // file name.
                    string lcNombre = ((DocPrintPrevisionCobro)loPrevision._DocPrint)._Recibo._Nombre;

                    loProcess.UpdateGauge(lnPos++, string.Format("{0} {1}", lcTipo, lcNombre));

                    if (loDocPrint._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Normal)
                    {
                        // The combined path is set on the clone, and the clone is attached to this
                        // forecast, so loDocPrint's own path is not changed here.
                        DocPrint loClon = loDocPrint._Clonar((DocPrint)loPrevision._DocPrint);

                        loClon._Ruta_Fichero = Path.Combine(loClon._Ruta_Fichero, lcNombre);
                        loPrevision._DocPrint = loClon;
                        // _Result ends up holding the last printed path, which _OpenFile uses when
                        // exactly one forecast was exported.
                        loProcess._Result = loClon._Ruta_Fichero;
                        loPrevision._Print(false);
                    }
                    else
                    {
                        loDocMultiPrint._Items.Add(loPrevision);
                    }

                    // Printed marking happens in both modes, before the multiple document is
                    // actually printed.
                    if (loPrevision._Impreso != "S")
                    {
                        loPrevision._Impreso = "S";
                        loPrevision._Save();
                    }
                }
            }

            if (!loProcess._CancellationPending && loDocPrint._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Multiple)
            {
                // The gauge is set full before the single combined print.
                loProcess.InitGauge(lnRegs, lnRegs, string.Format("{0} {1}", loDocPrint._Exportar ? "Exportando" : "Imprimiendo", lcTipoDocumentos));
                ((DocPrintPrevisionCobro)loDocMultiPrint._DocPrint)._TipoRecibo = loTipoRecibo;
                // The combined file is named after the receipt type title, e.g. "Recibos", in the
                // multi-document object's folder, and it takes the template's copy count.
                loDocMultiPrint._Ruta_Fichero = Path.Combine(loDocMultiPrint._Ruta_Fichero, loDocMultiPrint._Nombre);
                loDocMultiPrint._Numero_Copias = loDocPrint._Numero_Copias;
                loDocMultiPrint._Print();
                loProcess._Result = loDocMultiPrint._Ruta_Fichero;
            }
            loProcess.Close();
        }//executePrint

        /// <summary>
        /// Adds forecasts to the detail in bulk. _isLoading is set for the whole run, so the Linea
        /// _Factura and _Orden setters store values without validating or querying, and it is
        /// cleared at the end even after an exception. Each accepted forecast fills a line and is
        /// marked in previ_cl by _SaveItem. Totals are recomputed once at the end.
        /// </summary>
        private Boolean addPrevisiones(List<PrevisionCobro> toLstPreviCl, out List<PrevisionCobro> tolstPreviClNoAnadidas)
        {
            this.agrupacionPrevisionesDetalle._isLoading = true;
            tolstPreviClNoAnadidas = new List<PrevisionCobro>();
            Boolean ok = true;
            try
            {
                // Reusable lookup key whose values are overwritten for each forecast before
                // _GetItem is called.
                Dictionary<String, Object> ldicClave = new Dictionary<String, Object>();
                ldicClave.Add("_Periodo", 0);
                ldicClave.Add("_Factura", "");
                ldicClave.Add("_Orden", 0);
                // Pending is boxed as decimal, the type of Linea._Pendiente.
                ldicClave.Add("_Pendiente", (decimal)0);
                ldicClave.Add("_Impagado", 0);

                Int32 lnContPrevisionesAñadidas = 0;
                Boolean llNewLine = false;

                foreach (PrevisionCobro _Prevision in toLstPreviCl)
                {
                    // Rejects forecasts with a remittance, an asiento, an asi value or any banco.
                    // A zero-filled banco is non-blank, so a forecast already grouped elsewhere is
                    // rejected here too.
                    if(_Prevision._Remesa != 0 || _Prevision._Asiento || !String.IsNullOrWhiteSpace(_Prevision._Asi) || !String.IsNullOrWhiteSpace(_Prevision._Banco))
                    {
                        tolstPreviClNoAnadidas.Add(_Prevision);
                        continue;
                    }

                    ldicClave["_Periodo"] = _Prevision._Ejercicio;
                    ldicClave["_Factura"] = _Prevision._Factura;
                    ldicClave["_Orden"] = _Prevision._Orden;
                    ldicClave["_Pendiente"] = (Decimal)_Prevision._Pendiente;
                    ldicClave["_Impagado"] = _Prevision._Impagado;

                    // A forecast already present in the detail is returned as not added instead of
                    // being duplicated.
                    AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle.Linea loLinea = this.agrupacionPrevisionesDetalle._GetItem(ldicClave, false);
                    if (loLinea != null)
                    {
                        tolstPreviClNoAnadidas.Add(_Prevision);
                        continue;
                    }

                    // Only the first accepted forecast may reuse the current line, and only if
                    // that line is not full, e.g. an empty row left open in the grid. Every later
                    // forecast gets a new line.
                    if (lnContPrevisionesAñadidas == 0)
                    {
                        if (this.agrupacionPrevisionesDetalle._CurrentItem == null)
                        {
                            llNewLine = true;
                        }
                        else if (this.agrupacionPrevisionesDetalle._CurrentItem.Fila_Plena())
                        {
                            llNewLine = true;
                        }
                        else
                        {
                            llNewLine = false;
                        }
                    }
                    else
                    {
                        llNewLine = true;
                    }

                    if (llNewLine)
                    {
                        loLinea = this.agrupacionPrevisionesDetalle._NewItem(-1);
                    }
                    else
                    {
                        loLinea = this.agrupacionPrevisionesDetalle._CurrentItem;
                    }

                    loLinea._Periodo = _Prevision._Ejercicio;
                    loLinea._Factura = _Prevision._Factura;
                    loLinea._Orden = _Prevision._Orden;
                    loLinea._Impagado = _Prevision._Impagado;
                    loLinea._Pendiente = _Prevision._Pendiente;
                    loLinea._Fpag = _Prevision._Forma_Pago;
                    // _Cuenta still runs its validating setter during bulk adds, while _Factura
                    // and _Orden are stored directly because _isLoading is on.
                    loLinea._Cuenta = _Prevision._Cliente;
                    loLinea._Fecha_Emision = _Prevision._Fecha_Emision;
                    loLinea._Fecha_Operacion = _Prevision._Fecha_Operacion;
                    loLinea._Fecha_Vencim = _Prevision._Fecha_Vencim;
                    loLinea._Cambio = _Prevision._Cambio;
                    loLinea._Divisa = _Prevision._Divisa;
                    loLinea._Importe = _Prevision._Importe;
                    loLinea._ImporteDiv = _Prevision._ImporteDiv;
                    loLinea._Mandato = _Prevision._Mandato;
                    loLinea._Num_Banco = _Prevision._Num_Banco;


                    // Saving the line writes the grouping mark to the source row immediately,
                    // before any header save.
                    this.agrupacionPrevisionesDetalle._SaveItem(loLinea);
                    lnContPrevisionesAñadidas++;
                }//foreach

                // Totals are recomputed once for the whole batch, with tlActualizarNum_Banco true.
                this._Totalizar(true);
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                ok = false;
            }
            // Reached after both success and a caught exception, so the flag never stays on after
            // this method.
            this.agrupacionPrevisionesDetalle._isLoading = false;
            return ok;
        }//addPrevisiones
        #endregion

		/// <summary>
		/// Detail list of the grouping, in which each line mirrors one previ_cl forecast. Lines are
		/// the rows whose refundir holds the grouping number, filtered by Empresa and Numero.
		/// Saving or removing a line writes or clears that mark directly in previ_cl, rather than
		/// inserting or deleting rows.
		/// </summary>
		public class AgrupacionPrevisionesCobroDetalle : ewManteTRel<AgrupacionPrevisionesCobroDetalle.Linea, AgrupacionPrevisionesCobroDetalle.Clave>
		{
			#region Variables Protegidas
            /// <summary>
            /// Amount mask of the company currency, set in crearEstructura and shared by the
            /// Importe and ImporteDiv columns.
            /// </summary>
            protected ewMascara mascaraGranTotal;
            /// <summary>
            /// While true, Linea._Factura and _Orden store values directly without validation.
            /// _Load sets it, and so does the header's addPrevisiones.
            /// </summary>
            public Boolean _isLoading = false;
            /// <summary>
            /// Company currency code read once from globals. It decides the amount mask and the
            /// Importe column title.
            /// </summary>
            protected String _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            /// <summary>
            /// Digit count read once. _SaveItem writes this many zeros into banco as the grouping
            /// mark.
            /// </summary>
            protected Int32 _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            #endregion Variables Protegidas
            #region PROPIEDADES PUBLICAS
            /// <summary>
            /// Header this detail belongs to, cast from _ewMantePrincipal. The cast throws if the
            /// detail is attached to another type.
            /// </summary>
            public AgrupacionPrevisionesCobro _oAgrupacion { get { return (AgrupacionPrevisionesCobro)_ewMantePrincipal; } }
            #endregion PROPIEDADES PUBLICAS

			#region Constructores
			public AgrupacionPrevisionesCobroDetalle()
				: base()
			{
                // The columns are declared in the constructor, so they exist before the header
                // registers the detail.
                this.crearEstructura();
            }//Constructor
            #endregion Constructores

            #region Funciones Privadas
            /// <summary>
            /// Declares the grid columns, in display order, mapped to previ_cl fields. Only Factura
            /// and Orden are editable, both with a lookup over previ_cl and a link to the forecast
            /// maintenance. Fpag resolves the payment method's name. Key fields, unpaid, pending,
            /// bank number and mandate stay hidden.
            /// </summary>
            private void crearEstructura()
            {
                #region añadir campos base para la estructura del grid
                // Amount columns use the company currency's mask and symbol, so ImporteDiv is
                // shown with that same mask even when the amounts are in a foreign currency.
                Divisa loDivisa = new Divisa(this._lcMonedaEmpresa);
                this.mascaraGranTotal = loDivisa._MascaraImporte;

                this._DataBase = "COMUNES";
                this._Tabla = "PREVI_CL";
                // Lines are ordered by due date.
                this._OrdenarPor = "VENCIM";
                this._Condicion = "";
                this._Titulo_Browser = "";

                // Hidden, non-editable key column filled from the header's company.
                ewCampoTRel Empresa = this._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Empresa._AnchoColumna = 7;
                Empresa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Empresa._Editable = false;
                Empresa._Error_Duplicados = "";
                Empresa._Error_Validar_Dato = "";
                Empresa._ExpandirPunto = false;
                Empresa._FormatString = "";
                Empresa._PermiteDuplicados = true;
                Empresa._TipoColumna = gridColumnsTypes.Texto;
                Empresa._Titulo = "Empresa";
                Empresa._Updatable = true;
                Empresa._Validar_Asignar_Cargando = false;
                Empresa._Validar_Dato_BaseDatos = "";
                Empresa._Validar_Dato_Campos = "";
                Empresa._Validar_Dato_CampoTRel_Asignar = "";
                Empresa._Validar_Dato_Clave = "";
                Empresa._Validar_Dato_Tabla = "";
                Empresa._Visible = false;

                // _Numero maps to the Refundir field, so the detail's Numero filter selects rows
                // by the grouping number stored there.
                ewCampoTRel Numero = this._AddCampoTRel("_Numero", "Refundir", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Numero._AnchoColumna = 7;
                Numero._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Numero._Editable = false;
                Numero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                Numero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                Numero._ExpandirPunto = false;
                Numero._FormatString = "";
                Numero._PermiteDuplicados = true;
                Numero._TipoColumna = gridColumnsTypes.Texto;
                Numero._Titulo = "Número";
                Numero._Updatable = true;
                Numero._Validar_Asignar_Cargando = false;
                Numero._Validar_Dato_BaseDatos = "";
                Numero._Validar_Dato_Campos = "";
                Numero._Validar_Dato_CampoTRel_Asignar = "";
                Numero._Validar_Dato_Clave = "";
                Numero._Validar_Dato_Tabla = "";
                Numero._Visible = false;

                ewCampoTRel Periodo = this._AddCampoTRel("_Periodo", "Periodo", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Periodo._AnchoColumna = 7;
                Periodo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Periodo._Editable = false;
                Periodo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                Periodo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                Periodo._ExpandirPunto = false;
                Periodo._FormatString = "";
                Periodo._PermiteDuplicados = true;
                Periodo._TipoColumna = gridColumnsTypes.Número;
                Periodo._Titulo = "Periodo";
                Periodo._Updatable = true;
                Periodo._Validar_Asignar_Cargando = false;
                Periodo._Validar_Dato_BaseDatos = "";
                Periodo._Validar_Dato_Campos = "";
                Periodo._Validar_Dato_CampoTRel_Asignar = "";
                Periodo._Validar_Dato_Clave = "";
                Periodo._Validar_Dato_Tabla = "";
                Periodo._Visible = false;

                // Editable column. Typing a factura runs Linea._Factura's validation and, when an
                // order is already set, loads the forecast into the line.
                ewCampoTRel Factura = this._AddCampoTRel("_Factura", "Factura", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Factura._AnchoColumna = 6;
                Factura._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Factura._Editable = true;
                Factura._Error_Duplicados = "";
                Factura._Error_Validar_Dato = "";
                Factura._ExpandirPunto = false;
                Factura._FormatString = "";
                Factura._PermiteDuplicados = true;
                Factura._TipoColumna = gridColumnsTypes.Texto;
                Factura._Titulo = "Factura";
                Factura._Updatable = true;
                Factura._Validar_Asignar_Cargando = false;
                Factura._Validar_Dato_BaseDatos = "";
                Factura._Validar_Dato_Campos = "";
                Factura._Validar_Dato_CampoTRel_Asignar = "";
                Factura._Validar_Dato_Clave = "";
                Factura._Validar_Dato_Tabla = "";
                Factura._Visible = true;

                {//Mante
                    Factura._Mante = new btMante();
                    Factura._Mante._NombreManteNet = "PREV_COB";
                    Factura._Mante._Tooltip = "Acceder al mantenimiento de la previsión de cobro seleccionada";
                }

                {//Browser
                    Factura._Browser = new btBrowser();
                    Factura._Browser._Campos = "Factura, Cliente";
                    Factura._Browser._Campo_Predet = "Factura";
                    Factura._Browser._Clave = "Factura";
                    Factura._Browser._DataBase = "comunes";
                    Factura._Browser._Tabla = "previ_cl";
                    Factura._Browser._Titulo = "Listado de previsiones de cobro pendientes.";
                    Factura._Browser._Titulos_Campos = "Factura, Cliente";
                    Factura._Browser.NombreMantenimiento = "PREV_COB";
                    Factura._Browser._Tooltip = "Buscar y añadir previsiones de cobro a la agrupación";
                }//Browser

                // Editable column. Typing an order runs Linea._Orden's validation under the same
                // rule as Factura.
                ewCampoTRel Orden = this._AddCampoTRel("_Orden", "Orden", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Orden._AnchoColumna = 4;
                Orden._Mascara = new ewMascara("9999");
                Orden._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Orden._Editable = true;
                Orden._Error_Duplicados = "";
                Orden._Error_Validar_Dato = "";
                Orden._ExpandirPunto = false;
                Orden._FormatString = "";
                Orden._PermiteDuplicados = true;
                Orden._TipoColumna = gridColumnsTypes.Entero;
                Orden._Titulo = "Orden";
                Orden._Updatable = true;
                Orden._Validar_Asignar_Cargando = false;
                Orden._Validar_Dato_BaseDatos = "";
                Orden._Validar_Dato_Campos = "";
                Orden._Validar_Dato_CampoTRel_Asignar = "";
                Orden._Validar_Dato_Clave = "";
                Orden._Validar_Dato_Tabla = "";
                Orden._Visible = true;

                {//Mante
                    Orden._Mante = new btMante();
                    Orden._Mante._NombreManteNet = "PREV_COB";
                    Orden._Mante._Tooltip = "Acceder al mantenimiento de la previsión de cobro seleccionada";
                }
                {//Busqueda
                    Orden._Browser = new btBrowser();
                    Orden._Browser._Campos = "Factura, Cliente";
                    Orden._Browser._Campo_Predet = "Factura";
                    Orden._Browser._Clave = "Factura";
                    Orden._Browser._DataBase = "comunes";
                    Orden._Browser._Tabla = "previ_cl";
                    Orden._Browser._Titulo = "Listado de previsiones de cobro pendientes.";
                    Orden._Browser._Titulos_Campos = "Factura, Cliente";
                    Orden._Browser.NombreMantenimiento = "PREV_COB";
                    Orden._Browser._Tooltip = "Buscar y añadir previsiones de cobro a la agrupación";
                }//Busqueda

                // Unpaid and pending stay hidden but are kept because they complete the forecast
                // key used by every mark and unmark update.
                ewCampoTRel Impagado = this._AddCampoTRel("_Impagado", "Impagado", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Impagado._AnchoColumna = 4;
                Impagado._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Impagado._Editable = false;
                Impagado._Error_Duplicados = "";
                Impagado._Error_Validar_Dato = "";
                Impagado._ExpandirPunto = false;
                Impagado._FormatString = "";
                Impagado._PermiteDuplicados = true;
                Impagado._TipoColumna = gridColumnsTypes.Entero;
                Impagado._Titulo = "Impagado";
                Impagado._Updatable = true;
                Impagado._Validar_Asignar_Cargando = false;
                Impagado._Validar_Dato_BaseDatos = "";
                Impagado._Validar_Dato_Campos = "";
                Impagado._Validar_Dato_CampoTRel_Asignar = "";
                Impagado._Validar_Dato_Clave = "";
                Impagado._Validar_Dato_Tabla = "";
                Impagado._Visible = false;

                ewCampoTRel Pendiente = this._AddCampoTRel("_Pendiente", "Pendiente", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Pendiente._AnchoColumna = 4;
                Pendiente._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Pendiente._Editable = false;
                Pendiente._Error_Duplicados = "";
                Pendiente._Error_Validar_Dato = "";
                Pendiente._ExpandirPunto = false;
                Pendiente._FormatString = "";
                Pendiente._PermiteDuplicados = true;
                Pendiente._TipoColumna = gridColumnsTypes.Entero;
                Pendiente._Titulo = "Pendiente";
                Pendiente._Updatable = true;
                Pendiente._Validar_Asignar_Cargando = false;
                Pendiente._Validar_Dato_BaseDatos = "";
                Pendiente._Validar_Dato_Campos = "";
                Pendiente._Validar_Dato_CampoTRel_Asignar = "";
                Pendiente._Validar_Dato_Clave = "";
                Pendiente._Validar_Dato_Tabla = "";
                Pendiente._Visible = false;

                // Validated against table fpag in GESTION by CODIGO, with NOMBRE assigned to
                // _NombreFpag.
                ewCampoTRel Fpag = this._AddCampoTRel("_Fpag", "F_pago", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Fpag._AnchoColumna = 5;
                Fpag._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Fpag._Editable = false;
                Fpag._Error_Duplicados = "";
                Fpag._Error_Validar_Dato = "";
                Fpag._ExpandirPunto = true;
                Fpag._FormatString = "";
                Fpag._PermiteDuplicados = true;
                Fpag._TipoColumna = gridColumnsTypes.Texto;
                Fpag._Titulo = "F.Pago";
                Fpag._Updatable = true;
                Fpag._Validar_Asignar_Cargando = true;
                Fpag._Validar_Dato_BaseDatos = "GESTION";
                Fpag._Validar_Dato_Campos = "NOMBRE";
                Fpag._Validar_Dato_CampoTRel_Asignar = "_NombreFpag";
                Fpag._Validar_Dato_Clave = "CODIGO";
                Fpag._Validar_Dato_Tabla = "fpag";
                Fpag._Visible = true;

                {//Mante
                    Fpag._Mante = new btMante();
                    Fpag._Mante._NombreManteNet = "FPAGO";
                    Fpag._Mante._Tooltip = "Acceder al mantenimiento de la forma de pago de la previsión seleccionada";
                }

                // Name column that fills the remaining width and is filled from the Fpag lookup.
                ewCampoTRel NombreFpag = this._AddCampoTRel("_NombreFpag", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                NombreFpag._AnchoColumna = 0;
                NombreFpag._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                NombreFpag._Editable = false;
                NombreFpag._Error_Duplicados = "";
                NombreFpag._Error_Validar_Dato = "";
                NombreFpag._ExpandirPunto = false;
                NombreFpag._FormatString = "";
                NombreFpag._PermiteDuplicados = true;
                NombreFpag._TipoColumna = gridColumnsTypes.Texto;
                NombreFpag._Titulo = "Nombre";
                NombreFpag._Updatable = false;
                NombreFpag._Validar_Asignar_Cargando = true;
                NombreFpag._Validar_Dato_BaseDatos = "GESTION";
                NombreFpag._Validar_Dato_Campos = "NOMBRE";
                NombreFpag._Validar_Dato_CampoTRel_Asignar = "_NombreFpag";
                NombreFpag._Validar_Dato_Clave = "CODIGO";
                NombreFpag._Validar_Dato_Tabla = "FPAG";
                NombreFpag._Visible = true;

                ewCampoTRel FechaEmision = this._AddCampoTRel("_Fecha_Emision", "Emisión", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                FechaEmision._AnchoColumna = 6;
                FechaEmision._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FechaEmision._Editable = false;
                FechaEmision._Error_Duplicados = "";
                FechaEmision._Error_Validar_Dato = "";
                FechaEmision._ExpandirPunto = false;
                FechaEmision._FormatString = "";
                FechaEmision._PermiteDuplicados = true;
                FechaEmision._TipoColumna = gridColumnsTypes.Fecha;
                FechaEmision._Titulo = "Emisión";
                FechaEmision._Updatable = true;
                FechaEmision._Validar_Asignar_Cargando = false;
                FechaEmision._Validar_Dato_BaseDatos = "";
                FechaEmision._Validar_Dato_Campos = "";
                FechaEmision._Validar_Dato_CampoTRel_Asignar = "";
                FechaEmision._Validar_Dato_Clave = "";
                FechaEmision._Validar_Dato_Tabla = "";
                FechaEmision._Visible = true;

                ewCampoTRel FechaOperacion = this._AddCampoTRel("_Fecha_Operacion", "Fec_oper", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                FechaOperacion._AnchoColumna = 6;
                FechaOperacion._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FechaOperacion._Editable = false;
                FechaOperacion._Error_Duplicados = "";
                FechaOperacion._Error_Validar_Dato = "";
                FechaOperacion._ExpandirPunto = false;
                FechaOperacion._FormatString = "";
                FechaOperacion._PermiteDuplicados = true;
                FechaOperacion._TipoColumna = gridColumnsTypes.Fecha;
                FechaOperacion._Titulo = "Operación";
                FechaOperacion._Updatable = true;
                FechaOperacion._Validar_Asignar_Cargando = false;
                FechaOperacion._Validar_Dato_BaseDatos = "";
                FechaOperacion._Validar_Dato_Campos = "";
                FechaOperacion._Validar_Dato_CampoTRel_Asignar = "";
                FechaOperacion._Validar_Dato_Clave = "";
                FechaOperacion._Validar_Dato_Tabla = "";
                FechaOperacion._Visible = true;

                ewCampoTRel FechaVenc = this._AddCampoTRel("_Fecha_Vencim", "Vencim", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                FechaVenc._AnchoColumna = 6;
                FechaVenc._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FechaVenc._Editable = false;
                FechaVenc._Error_Duplicados = "";
                FechaVenc._Error_Validar_Dato = "";
                FechaVenc._ExpandirPunto = false;
                FechaVenc._FormatString = "";
                FechaVenc._PermiteDuplicados = true;
                FechaVenc._TipoColumna = gridColumnsTypes.Fecha;
                FechaVenc._Titulo = "Vencimiento";
                FechaVenc._Updatable = true;
                FechaVenc._Validar_Asignar_Cargando = false;
                FechaVenc._Validar_Dato_BaseDatos = "";
                FechaVenc._Validar_Dato_Campos = "";
                FechaVenc._Validar_Dato_CampoTRel_Asignar = "";
                FechaVenc._Validar_Dato_Clave = "";
                FechaVenc._Validar_Dato_Tabla = "";
                FechaVenc._Visible = true;

                ewCampoTRel Divisa = this._AddCampoTRel("_Divisa", "Divisa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Divisa._AnchoColumna = 4;
                Divisa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Divisa._Editable = false;
                Divisa._Error_Duplicados = "";
                Divisa._Error_Validar_Dato = "";
                Divisa._ExpandirPunto = false;
                Divisa._FormatString = "";
                Divisa._PermiteDuplicados = true;
                Divisa._TipoColumna = gridColumnsTypes.Texto;
                Divisa._Titulo = "Divisa";
                Divisa._Updatable = true;
                Divisa._Validar_Asignar_Cargando = false;
                Divisa._Validar_Dato_BaseDatos = "";
                Divisa._Validar_Dato_Campos = "";
                Divisa._Validar_Dato_CampoTRel_Asignar = "";
                Divisa._Validar_Dato_Clave = "";
                Divisa._Validar_Dato_Tabla = "";
                Divisa._Visible = true;

                ewCampoTRel Cambio = this._AddCampoTRel("_Cambio", "Cambio", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Cambio._AnchoColumna = 7;
                Cambio._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Cambio._Editable = false;
                Cambio._Error_Duplicados = "";
                Cambio._Error_Validar_Dato = "";
                Cambio._ExpandirPunto = false;
                Cambio._FormatString = "";
                Cambio._PermiteDuplicados = true;
                Cambio._TipoColumna = gridColumnsTypes.Número;
                Cambio._Titulo = "Cambio";
                Cambio._Updatable = true;
                Cambio._Validar_Asignar_Cargando = false;
                Cambio._Validar_Dato_BaseDatos = "";
                Cambio._Validar_Dato_Campos = "";
                Cambio._Validar_Dato_CampoTRel_Asignar = "";
                Cambio._Validar_Dato_Clave = "";
                Cambio._Validar_Dato_Tabla = "";
                Cambio._Visible = true;
                // Exchange rates are shown with the six-decimal mask given here.
                Cambio._Mascara = new ewMascara("999.999999");

                ewCampoTRel Importe = this._AddCampoTRel("_Importe", "Importe", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Importe._AnchoColumna = 7;
                Importe._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Importe._Editable = false;
                Importe._Error_Duplicados = "";
                Importe._Error_Validar_Dato = "";
                Importe._ExpandirPunto = false;
                Importe._FormatString = "";
                Importe._PermiteDuplicados = true;
                Importe._TipoColumna = gridColumnsTypes.Número;
                // The title uses the company currency's symbol, or its abbreviation when the
                // symbol is blank.
                Importe._Titulo = "Importe (" + (!String.IsNullOrWhiteSpace(loDivisa._Simbolo) ? loDivisa._Simbolo.Trim() : loDivisa._Abrev.Trim()) + ")";
                Importe._Updatable = true;
                Importe._Validar_Asignar_Cargando = false;
                Importe._Validar_Dato_BaseDatos = "";
                Importe._Validar_Dato_Campos = "";
                Importe._Validar_Dato_CampoTRel_Asignar = "";
                Importe._Validar_Dato_Clave = "";
                Importe._Validar_Dato_Tabla = "";
                Importe._Visible = true;
                Importe._Mascara = this.mascaraGranTotal;

                ewCampoTRel ImporteDiv = this._AddCampoTRel("_ImporteDiv", "Importediv", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                ImporteDiv._AnchoColumna = 7;
                ImporteDiv._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                ImporteDiv._Editable = false;
                ImporteDiv._Error_Duplicados = "";
                ImporteDiv._Error_Validar_Dato = "";
                ImporteDiv._ExpandirPunto = false;
                ImporteDiv._FormatString = "";
                ImporteDiv._PermiteDuplicados = true;
                ImporteDiv._TipoColumna = gridColumnsTypes.Número;
                ImporteDiv._Titulo = "Importe Div.";
                ImporteDiv._Updatable = true;
                ImporteDiv._Validar_Asignar_Cargando = false;
                ImporteDiv._Validar_Dato_BaseDatos = "";
                ImporteDiv._Validar_Dato_Campos = "";
                ImporteDiv._Validar_Dato_CampoTRel_Asignar = "";
                ImporteDiv._Validar_Dato_Clave = "";
                ImporteDiv._Validar_Dato_Tabla = "";
                ImporteDiv._Visible = true;
                ImporteDiv._Mascara = this.mascaraGranTotal;

                // Hidden column. A line's bank number defaults to 99 (see Linea).
                ewCampoTRel NumBanco = this._AddCampoTRel("_Num_Banco", "Num_Banco", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                NumBanco._AnchoColumna = 0;
                NumBanco._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                NumBanco._Editable = false;
                NumBanco._Error_Duplicados = "";
                NumBanco._Error_Validar_Dato = "";
                NumBanco._ExpandirPunto = false;
                NumBanco._FormatString = "";
                NumBanco._PermiteDuplicados = true;
                NumBanco._TipoColumna = gridColumnsTypes.Número;
                NumBanco._Titulo = "Num_Banco";
                NumBanco._Updatable = true;
                NumBanco._Validar_Asignar_Cargando = false;
                NumBanco._Validar_Dato_BaseDatos = "";
                NumBanco._Validar_Dato_Campos = "";
                NumBanco._Validar_Dato_CampoTRel_Asignar = "";
                NumBanco._Validar_Dato_Clave = "";
                NumBanco._Validar_Dato_Tabla = "";
                NumBanco._Visible = false;

                ewCampoTRel Mandato = this._AddCampoTRel("_Mandato", "Mandato", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                Mandato._AnchoColumna = 0;
                Mandato._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Mandato._Editable = false;
                Mandato._Error_Duplicados = "";
                Mandato._Error_Validar_Dato = "";
                Mandato._ExpandirPunto = false;
                Mandato._FormatString = "";
                Mandato._PermiteDuplicados = true;
                Mandato._TipoColumna = gridColumnsTypes.Texto;
                Mandato._Titulo = "Mandato";
                Mandato._Updatable = true;
                Mandato._Validar_Asignar_Cargando = false;
                Mandato._Validar_Dato_BaseDatos = "";
                Mandato._Validar_Dato_Campos = "";
                Mandato._Validar_Dato_CampoTRel_Asignar = "";
                Mandato._Validar_Dato_Clave = "";
                Mandato._Validar_Dato_Tabla = "";
                Mandato._Visible = false;

                #endregion añadir campos base para la estructura del grid

            }//crearEstructura

            #endregion Funciones Privadas

            #region Funciones Públicas
            /// <summary>
            /// Copies the header's company and number into the filter keys, then loads only when
            /// both are set. Otherwise the list is just cleared, so a detail without a header key
            /// never queries. _isLoading is on throughout, so line setters skip validation while
            /// rows are filled.
            /// </summary>
            public override void _Load()
            {
                AgrupacionPrevisionesCobro loRefundir = (AgrupacionPrevisionesCobro)this._ewMantePrincipal;

                this._isLoading = true;
                this._Claves._Empresa._Valor = loRefundir._Empresa;
                this._Claves._Numero._Valor = loRefundir._Numero;

                if (!String.IsNullOrWhiteSpace(loRefundir._Empresa) && !String.IsNullOrWhiteSpace(loRefundir._Numero))
                {
                    base._Load();
                }
                else
                {
                    this._Items.Clear();
                }
                this._isLoading = false;
            }//_Load

            /// <summary>
            /// Refreshes the filter keys from the header before the base save, so lines follow a
            /// number assigned after the last load.
            /// </summary>
            public override Boolean _Save()
            {
                AgrupacionPrevisionesCobro loRefundir = (AgrupacionPrevisionesCobro)this._ewMantePrincipal;
                this._Claves._Empresa._Valor = loRefundir._Empresa;
                this._Claves._Numero._Valor = loRefundir._Numero;
                return base._Save();
            }//_Save

            public override Boolean _Delete()
            {
                return base._Delete();
            }//_Delete

            /// <summary>
            /// After the base removes the line, a full line, with factura and order set, has its
            /// previ_cl mark cleared. A partial line identifies no row, so no update is sent. On
            /// success, totals are recomputed with tlActualizarNum_Banco true.
            /// </summary>
            public override Boolean _DeleteItem(Linea toItem)
            {
                Boolean ok = false;
                ok = base._DeleteItem(toItem);
                if (ok)
                {
                    if (toItem.Fila_Plena())
                    {
                        String lcConsulta = "Update " + DB.SQLDatabase("comunes", "previ_cl")
                            + " set refundir='', banco=''"
                            + " Where empresa=" + DB.SQLString(toItem._Empresa) + " and periodo=" + DB.SQLString(toItem._Periodo)
                            + " and factura=" + DB.SQLString(toItem._Factura) + " and orden=" + DB.SQLString(toItem._Orden) + " and impagado=" + DB.SQLString(toItem._Impagado)
                            + " and pendiente=" + DB.SQLString(toItem._Pendiente);

                        DB.SQLExec(lcConsulta);
                    }

                    this._oAgrupacion._Totalizar(true);
                }
                return ok;
            }//_DeleteItem

            /// <summary>
            /// Does not call the base. Saving a line only writes the grouping number into refundir
            /// and a zero-filled banco of the configured length on the matching previ_cl row, and
            /// returns SQLExec's result.
            /// </summary>
            public override Boolean _SaveItem(Linea toItem)
            {
                String lcConsulta = "Update " + DB.SQLDatabase("comunes", "previ_cl")
                    + " set refundir=" + DB.SQLString(toItem._Numero) + ", banco=" + DB.SQLString(new string('0', this._lnDigitos))
                    + " Where empresa=" + DB.SQLString(toItem._Empresa) + " and periodo=" + DB.SQLString(toItem._Periodo)
                    + " and factura=" + DB.SQLString(toItem._Factura) + " and orden=" + DB.SQLString(toItem._Orden) + " and impagado=" + DB.SQLString(toItem._Impagado)
                    + " and pendiente=" + DB.SQLString(toItem._Pendiente);

                return DB.SQLExec(lcConsulta);
            }//_SaveItem

            /// <summary>
            /// Clears the mark on the row described by a data row, converting period, order, unpaid
            /// and pending to Int32. Exceptions are logged and reported as false.
            /// </summary>
            protected override bool _BorrarRegistro(System.Data.DataRow dataroweliminar)
            {
                Boolean loAux = true;
                try
                {
                    String lcConsulta = "Update " + DB.SQLDatabase("comunes", "previ_cl")
                        + " set refundir='', banco=''"
                        + " Where empresa=" + DB.SQLString(Convert.ToString(dataroweliminar["empresa"])) + " and periodo=" + DB.SQLString(Convert.ToInt32(dataroweliminar["periodo"]))
                        + " and factura=" + DB.SQLString(Convert.ToString(dataroweliminar["factura"])) + " and orden=" + DB.SQLString(Convert.ToInt32(dataroweliminar["orden"]))
                        + " and impagado=" + DB.SQLString(Convert.ToInt32(dataroweliminar["impagado"])) + " and pendiente=" + DB.SQLString(Convert.ToInt32(dataroweliminar["pendiente"]));
                    loAux = DB.SQLExec(lcConsulta);
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    loAux = false;
                }
                return loAux;
            }//_BorrarRegistro

            /// <summary>
            /// Same clearing as the data-row version, driven by a line object's key fields.
            /// </summary>
            protected override bool _BorrarRegistro(Linea loItem)
            {
                Boolean loAux = true;
                try
                {
                    String lcConsulta = "Update " + DB.SQLDatabase("comunes", "previ_cl")
                        + " set refundir='', banco=''"
                        + " Where empresa=" + DB.SQLString(loItem._Empresa) + " and periodo=" + DB.SQLString(loItem._Periodo)
                        + " and factura=" + DB.SQLString(loItem._Factura) + " and orden=" + DB.SQLString(loItem._Orden) + " and impagado=" + DB.SQLString(loItem._Impagado)
                        + " and pendiente=" + DB.SQLString(loItem._Pendiente);
                    loAux = DB.SQLExec(lcConsulta);
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    loAux = false;
                }
                return loAux;
            }//_BorrarRegistro

            /// <summary>
            /// Clears the mark on every previ_cl row of the company whose refundir equals the
            /// grouping number, in any period. Errors are copied to the header's _Error_Message.
            /// </summary>
            protected override bool _BorrarTodosRegistros()
            {
                Boolean ok = true;

                String lcConsulta = "UPDATE " + DB.SQLDatabase("COMUNES", "PREVI_CL")
                        + " SET REFUNDIR='', BANCO='' WHERE EMPRESA=" + DB.SQLString(this._Claves._Empresa._Valor) + " AND REFUNDIR=" + DB.SQLString(Convert.ToString(this._Claves._Numero._Valor));

                try
                {
                    ok = DB.SQLExec(lcConsulta);
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    this._oAgrupacion._Error_Message = e.Message;
                    ok = false;
                }
                return ok;
            }//_BorrarTodosRegistros
            #endregion Funciones Públicas

            #region CLASE CLAVE
            /// <summary>
            /// Key description for the detail. Empresa and Numero filter lines by the header. The
            /// other five identify a forecast within the grouping and are neither filters nor line
            /// fields.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Periodo { get; set; }
                public ClaveTRel _Factura { get; set; }
                public ClaveTRel _Orden { get; set; }
                public ClaveTRel _Impagado { get; set; }
                public ClaveTRel _Pendiente { get; set; }

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;
                    this._Empresa._EsCampoLinea = false;

                    this._Numero = new ClaveTRel();
                    this._Numero._EsFiltro = true;
                    this._Numero._EsCampoLinea = false;

                    this._Periodo = new ClaveTRel();
                    this._Periodo._EsFiltro = false;
                    this._Periodo._EsCampoLinea = false;

                    this._Factura = new ClaveTRel();
                    this._Factura._EsFiltro = false;
                    this._Factura._EsCampoLinea = false;

                    this._Orden = new ClaveTRel();
                    this._Orden._EsFiltro = false;
                    this._Orden._EsCampoLinea = false;

                    this._Impagado = new ClaveTRel();
                    this._Impagado._EsFiltro = false;
                    this._Impagado._EsCampoLinea = false;

                    this._Pendiente = new ClaveTRel();
                    this._Pendiente._EsFiltro = false;
                    this._Pendiente._EsCampoLinea = false;
                }//Clave
            }//Clave
            #endregion CLASE CLAVE

            #region CLASE LINEA
            /// <summary>
            /// One grid row mirroring a forecast. Factura and Orden drive it: once both are set
            /// outside loading, the forecast is validated against previ_cl and the header, the
            /// remaining fields are filled from it, and the line is saved.
            /// </summary>
            public class Linea : ILinTRel, IAgrupacionPrevisionesCobroLinea, IAgrupacionPrevisionesLinea
            {
                #region ATRIBUTOS
                private String _cEmpresa = "";
                private String _cNumero = "";
                private Int32 _nPeriodo;

                private String _cCuenta = "";
                private String _cNombrecuenta = "";
                private String _cFactura = "";
                private Int32 _nOrden;

                private String _cFpag = "";
                private String _cNombrefpag = "";

                /// <summary>
                /// Dates start as today until filled from a forecast.
                /// </summary>
                private Nullable<DateTime> _dFecha_Emision = DateTime.Today;
                private Nullable<DateTime> _dFecha_Operacion = DateTime.Today;
                private Nullable<DateTime> _dFecha_Vencim = DateTime.Today;

                private String _cDivisa = "";
                private Decimal _nCambio;
                private Decimal _nImporte;
                private Decimal _nImporteDiv;

                private int _nImpagado;
                private decimal _nPendiente;
                private String _cMandato = "";
                /// <summary>
                /// The bank number starts at 99, and _CuentaBancaria returns an empty string for
                /// that value without querying.
                /// </summary>
                private Int32 _nNumBanco = 99;
                #endregion

                #region CONSTRUCTORAS
                public Linea()
                { }//Linea

                /// <summary>
                /// A line is full when it names a factura and a non-zero order. E.g. factura "
                /// 15" with order 0 is not full.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !String.IsNullOrWhiteSpace(this._Factura) && this._Orden != 0;
                }//Fila_Plena
                #endregion CONSTRUCTORAS

                #region PROPIEDADES PÚBLICAS
                [ReportProperty("Empresa", "", "Empresa:")]
                public String _Empresa { get { return this._cEmpresa; } set { this._cEmpresa = value; } }

                [ReportProperty("Numero", "", "Nº Agrupación:")]
                public String _Numero { get { return this._cNumero; } set { this._cNumero = value; } }

                [ReportProperty("Periodo", "", "Periodo:")]
                public Int32 _Periodo { get { return this._nPeriodo; } set { this._nPeriodo = value; } }

                /// <summary>
                /// The setter turns null into "", normalises the value with _Punto_Por_Ceros and,
                /// if the trimmed value changed, asks the parent's CamposTRel_Validar_Valor. A true
                /// result keeps the previous account. Without a parent the new value is stored
                /// unchecked.
                /// </summary>
                [ReportProperty("Cuenta", "", "Cuenta:")]
                public new String _Cuenta
                {
                    get { return this._cCuenta; }
                    set
                    {
                        String lcOldValue = this._cCuenta;
                        if (value == null) value = "";

                        value = FUNCTIONS._Punto_Por_Ceros(value, 0);
                        if (value.Trim() != lcOldValue.Trim())
                        {
                            if (this._oParent != null && this._oParent.CamposTRel_Validar_Valor("_Cuenta", value, this))
                            {
                                value = this._cCuenta;
                            }
                            this._cCuenta = value;
                        }
                    }
                }//_Cuenta

                [ReportProperty("Nombrecuenta", "", "Nombre:")]
                public String _NombreCuenta
                {
                    get { return this._cNombrecuenta; }
                    set { this._cNombrecuenta = value; }
                }//_NombreCuenta

                /// <summary>
                /// Stored right-aligned to 10 characters, e.g. "15" becomes eight spaces and "15",
                /// and null becomes 10 spaces. Changes are detected on trimmed values. While
                /// loading the value is stored as is. Otherwise, with an order set, it is kept only
                /// if validarPrevisionCobro accepts it, and then the line is filled and saved. With
                /// no order it is simply stored.
                /// </summary>
                [ReportProperty("Factura", "", "Factura:")]
                public String _Factura
                {
                    get { return this._cFactura; }
                    set
                    {
                        String lcOldValue = this._cFactura;
                        if (value == null) value = new String(' ', 10);

                        value = value.Trim().PadLeft(10, ' ');
                        if (value.Trim() != lcOldValue.Trim())
                        {
                            if (this._oParent._isLoading)
                            {
                                this._cFactura = value;
                                return;
                            }

                            if (!String.IsNullOrWhiteSpace(value) && this._nOrden != 0)
                            {
                                PrevisionCobro loPrevisionCobroTemp;
                                // A rejected forecast leaves the old factura in place, and the
                                // reason is in the header's _Error_Message_LineaAgrupacion.
                                if (this.validarPrevisionCobro(value, this._nOrden, out loPrevisionCobroTemp))
                                {
                                    this._cFactura = value;
                                    this.rellenarLineaDatosPrevisionCobro(loPrevisionCobroTemp);
                                }
                            }
                            else
                            {
                                this._cFactura = value;
                            }
                        }
                    }
                }//_Factura

                /// <summary>
                /// Mirrors _Factura. Validation runs once both a factura and a non-zero order are
                /// present, so entering the two fields in either order ends in the same check. A
                /// rejected order leaves the old value.
                /// </summary>
                [ReportProperty("Orden", "", "Orden:")]
                public Int32 _Orden
                {
                    get { return this._nOrden; }
                    set
                    {
                        Int32 lnOldValue = this._nOrden;
                        if (value != lnOldValue)
                        {
                            if (this._oParent._isLoading)
                            {
                                this._nOrden = value;
                                return;
                            }

                            if (!String.IsNullOrWhiteSpace(this._cFactura) && value != 0)
                            {
                                PrevisionCobro loPrevisionCobroTemp;
                                if (this.validarPrevisionCobro(this._cFactura, value, out loPrevisionCobroTemp))
                                {
                                    this._nOrden = value;
                                    this.rellenarLineaDatosPrevisionCobro(loPrevisionCobroTemp);
                                }
                            }
                            else
                            {
                                this._nOrden = value;
                            }
                        }
                    }
                }//_Orden

                /// <summary>
                /// A changed payment method is checked through the parent, and a true result keeps
                /// the old one. After any change the parent's _Exportar_Null is called.
                /// </summary>
                [ReportProperty("Fpago", "", "F.Pago:")]
                public String _Fpag
                {
                    get { return this._cFpag; }
                    set
                    {
                        if (value == null) value = "";

                        if (this._cFpag.Trim() != value.Trim())
                        {
                            if (this._oParent != null && this._oParent.CamposTRel_Validar_Valor("_Fpag", value, this))
                            {
                                value = this._cFpag;
                            }
                            this._cFpag = value;
                            this._oParent._Exportar_Null();
                        }
                    }
                }//_Fpag

                [ReportProperty("Nombrefpag", "", "Nombre:")]
                public String _NombreFpag
                {
                    get { return this._cNombrefpag; }
                    set { this._cNombrefpag = value; }
                }//_NombreFpag

                /// <summary>
                /// The three date properties report with the day/month/year format given in the
                /// attribute.
                /// </summary>
                [ReportProperty("FecEmision", "dd/MM/yyyy", "Fecha emisión:")]
                public Nullable<DateTime> _Fecha_Emision
                {
                    get { return this._dFecha_Emision; }
                    set { this._dFecha_Emision = value; }
                }//_Fecha_Emision

                [ReportProperty("FecOperacion", "dd/MM/yyyy", "Fecha operación:")]
                public Nullable<DateTime> _Fecha_Operacion
                {
                    get { return this._dFecha_Operacion; }
                    set { this._dFecha_Operacion = value; }
                }//_Fecha_Operacion

                [ReportProperty("Vencim", "dd/MM/yyyy", "Vencimiento:")]
                public Nullable<DateTime> _Fecha_Vencim
                {
                    get { return this._dFecha_Vencim; }
                    set { this._dFecha_Vencim = value; }
                }//_Fecha_Vencim

                [ReportProperty("Divisa", "", "Divisa:")]
                public String _Divisa
                {
                    get { return this._cDivisa; }
                    set { this._cDivisa = value; }
                }//_Divisa

                [ReportProperty("Cambio", "", "Cambio:")]
                public Decimal _Cambio
                {
                    get { return this._nCambio; }
                    set { this._nCambio = value; }
                }//_Cambio

                [ReportProperty("Importe", "", "Importe:")]
                public Decimal _Importe
                {
                    get { return this._nImporte; }
                    set { this._nImporte = value; }
                }//_Importe

                [ReportProperty("ImporteDiv", "", "Importe (Div):")]
                public Decimal _ImporteDiv
                {
                    get { return this._nImporteDiv; }
                    set { this._nImporteDiv = value; }
                }//_ImporteDiv

                [ReportProperty("Impagado", "", "Impagado:")]
                public Int32 _Impagado
                {
                    get { return this._nImpagado; }
                    set { this._nImpagado = value; }
                }//_Impagado

                [ReportProperty("Pendiente", "", "Pendiente:")]
                public Decimal _Pendiente
                {
                    get { return this._nPendiente; }
                    set { this._nPendiente = value; }
                }//_Pendiente

                [ReportProperty("Mandato", "", "Mandato:")]
                public String _Mandato
                {
                    get { return this._cMandato; }
                    set { this._cMandato = value; }
                }//_Mandato

                public Int32 _Num_Banco
                {
                    get { return this._nNumBanco; }
                    set { this._nNumBanco = value; }
                }//_Num_Banco

                /// <summary>
                /// Queried on each read from GESTION.BANC_CLI by bank code and the line's account.
                /// The first row's type, IBAN and account are formatted, masked or not according to
                /// the user option read through _Opcesp. Bank 99, or no matching row, gives an
                /// empty string.
                /// </summary>
                [ReportProperty("Banco", "", "Cuenta bancaria:")]
                public String _CuentaBancaria
                {
                    get
                    {
                        String strAux = "";

                        DataTable loDataTable = new DataTable();
                        if (_Num_Banco != 99)
                        {
                            DB.SQLExec(String.Format("SELECT * FROM {0} WHERE CODIGO = {1} AND CLIENTE = {2}"
                                , DB.SQLDatabase("GESTION", "BANC_CLI")
                                , _Num_Banco
                                , DB.SQLString(_Cuenta)
                                ), ref loDataTable);

                            if (loDataTable.Rows.Count > 0)
                            {
                                Boolean lNoMascarar = !brinoria.usuario.Usuario._This._Opcesp("0084");
                                strAux = FUNCTIONS._Formatear_Cuenta_Bancaria
                                    (Convert.ToString(loDataTable.Rows[0]["tipocta"])
                                    , Convert.ToString(loDataTable.Rows[0]["iban"])
                                    , Convert.ToString(loDataTable.Rows[0]["cuentaiban"]).Trim()
                                    , lNoMascarar
                                    );
                            }
                            FUNCTIONS._DisposeDatatable(loDataTable);
                        }

                        return strAux;
                    }
                }//_CuentaBancaria

                /// <summary>
                /// Header reached through the parent detail.
                /// </summary>
                public AgrupacionPrevisionesCobro _oAgrupacion
                {
                    get { return this._oParent._oAgrupacion; }
                }//_oAgrupacion
                #endregion PROPIEDADES PÚBLICAS

                #region VARIABLES PROTEGIDAS
                /// <summary>
                /// Hides the base _oParent with the typed detail, set through _Parent. The setter
                /// casts, so only this detail type can be assigned.
                /// </summary>
                protected new AgrupacionPrevisionesCobroDetalle _oParent;
                #endregion VARIABLES PROTEGIDAS

                #region PROPIEDADES PROTEGIDAS
                public new Object _Parent
                {
                    set { this._oParent = (AgrupacionPrevisionesCobroDetalle)value; }
                    get { return this._oParent; }
                }//_Parent
                #endregion PROPIEDADES PROTEGIDAS

                #region FUNCIONES PRIVADAS
                /// <summary>
                /// Finds the stored forecast for a factura and order and checks that it may join
                /// the grouping. It keeps only pending matches; several remaining ones are resolved
                /// by a selection dialog when a form is linked, else the first is taken. It then
                /// rejects a forecast already in this detail, one whose client, currency or RECC
                /// flag differs from the header, or one in a promissory note or another grouping.
                /// </summary>
                private Boolean validarPrevisionCobro(String tcFactura, Int32 tnOrden, out PrevisionCobro toPrevisionCobro)
                {
                    this._oAgrupacion._Error_Message_LineaAgrupacion = "";
                    // The company comes from globals, not from the header.
                    String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    toPrevisionCobro = new PrevisionCobro();
                    DataTable loPrevClTable = CONTABILIDAD._PrevisionesCobroFacturaOrden(lcEmpresa, tcFactura, tnOrden, false);

                    #region validaciones previsión
                    if (loPrevClTable.Rows.Count == 0)
                    {//No hay ninguna previsión de cobro de la factura con el orden de previsión introducido
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de cobro introducida no existe.";
                        return false;
                    }


                    Int32 lnLenNumFactura = brinoria.@global.EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
                    DataView loPrevClView = loPrevClTable.DefaultView;
                    // Pending means no remittance, no asi value, not unpaid, and a banco that is
                    // blank or zero-filled. Zero-filled rows pass here, so marked forecasts are
                    // caught by the refundir check below.
                    loPrevClView.RowFilter = "remesa=0 and asi='' and impagado=0 and (banco='' or banco='" + new String('0', lnLenNumFactura) + "')";

                    DataTable loDataTableBuscar = loPrevClView.ToTable();
                    // Reached only when matches exist but none passed the filter.
                    if (loDataTableBuscar.Rows.Count == 0 && loPrevClTable.Rows.Count > 0)
                    {//la previsión de cobro está remesada o cobrada
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de cobro introducida ya está remesada o cobrada.";
                        return false;
                    }

                    Int32 lnPeriodo = 0;
                    Int32 lnPendiente = 0;
                    Int32 lnImpagado = 0;
                    String lcMandato = "";
                    // Several pending forecasts share this factura and order, e.g. in different
                    // periods. The period, unpaid, pending and mandate of the chosen one feed the
                    // key below.
                    if (loDataTableBuscar.Rows.Count > 1)
                    {
                        if (this._oAgrupacion._LinkForm || this._oAgrupacion._lLinkadoFormulario)
                        {
                            // Columns not needed for choosing are hidden and the date columns get
                            // readable captions.
                            loDataTableBuscar.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["impagado"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["importediv"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["remesa"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["asi"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["banco"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["mandato"].ExtendedProperties.Add("NoVisible", true);
                            loDataTableBuscar.Columns["emision"].Caption = "Emisión";
                            loDataTableBuscar.Columns["vencim"].Caption = "Vencimiento";

                            Seleccionar loForm = new Seleccionar();
                            loForm._Boto_Aceptar = true;
                            loForm.MinimumSize = new Size(400, 250);
                            loForm.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                            loForm._Ajustar_Alto_A_Registros = true;
                            loForm._HeightMin = 250;
                            loForm._Texto_Cancelar = "&Salir";
                            loForm._ReadOnly = true;
                            loForm._Solo_lectura = true;
                            loForm._Redimensionable = false;
                            loForm._MultipleSeleccion = true;
                            loForm._Titulo = "Previsiones de cobro pendientes con idéntico nº de factura y orden";
                            loForm._Texto_Aceptar = "S&eleccionar";
                            loForm._DataTable = loDataTableBuscar;

                            Boolean llCoincide = false;
                            Boolean llSalirForm = false;
                            DialogResult loResult = DialogResult.Cancel;
                            // Both branches end the loop on the first pass, so the dialog is shown
                            // once. Cancelling, or accepting without a selected row, rejects the
                            // line.
                            do
                            {
                                loForm._ShowDialog();
                                loResult = loForm.DialogResult;

                                if (DialogResult.OK == loResult && loForm._DataRowSelect != null)
                                {
                                    lnPeriodo = Convert.ToInt32(loForm._DataRowSelect["periodo"]);
                                    lnImpagado = Convert.ToInt32(loForm._DataRowSelect["impagado"]);
                                    lnPendiente = Convert.ToInt32(loForm._DataRowSelect["pendiente"]);
                                    lcMandato = Convert.ToString(loForm._DataRowSelect["mandato"]);
                                    llCoincide = true;
                                }
                                else
                                {
                                    llSalirForm = true;
                                }
                            } while (!llCoincide && !llSalirForm);

                            if (!llCoincide)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Without a linked form no dialog can be shown, so the first filtered
                            // row is used.
                            lnPeriodo = Convert.ToInt32(loDataTableBuscar.Rows[0]["periodo"]);
                            lnImpagado = Convert.ToInt32(loDataTableBuscar.Rows[0]["impagado"]);
                            lnPendiente = Convert.ToInt32(loDataTableBuscar.Rows[0]["pendiente"]);
                            lcMandato = Convert.ToString(loDataTableBuscar.Rows[0]["mandato"]);
                        }
                    }
                    else
                    {
                        lnPeriodo = Convert.ToInt32(loDataTableBuscar.Rows[0]["periodo"]);
                        lnPendiente = Convert.ToInt32(loDataTableBuscar.Rows[0]["pendiente"]);
                        lnImpagado = Convert.ToInt32(loDataTableBuscar.Rows[0]["impagado"]);
                        lcMandato = Convert.ToString(loDataTableBuscar.Rows[0]["mandato"]);
                    }


                    // Duplicate check against lines already in the detail, using the chosen
                    // forecast's full key.
                    Dictionary<String, Object> ldicClave = new Dictionary<string, object>();
                    ldicClave["_Empresa"] = lcEmpresa;
                    ldicClave["_Periodo"] = lnPeriodo;
                    ldicClave["_Factura"] = tcFactura;
                    ldicClave["_Orden"] = tnOrden;
                    ldicClave["_Impagado"] = lnImpagado;
                    ldicClave["_Pendiente"] = (Decimal)lnPendiente;

                    Linea loLinea = this._oParent._GetItem(ldicClave, false);
                    if (loLinea != null)
                    {
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de cobro introducida ya está incorporada a la agrupación.";
                        return false;
                    }

                    // Loads the whole forecast for the remaining checks and for filling the line.
                    toPrevisionCobro._Codigo = lcEmpresa + "|" + lnPeriodo.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim()
                        + "|" + lnImpagado.ToString().Trim() + "|" + lnPendiente.ToString().Trim();
                    toPrevisionCobro._Load();

                    // The client compared is the header's raw _Cliente value, so both sides must
                    // be stored in the same form.
                    if (toPrevisionCobro._Cliente != this._oAgrupacion._Cliente)
                    {
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "El cliente de la previsión de cobro (" + toPrevisionCobro._Cliente + ") no coincide con el cliente de la agrupación (" + this._oAgrupacion._Cliente + ").";
                        return false;
                    }

                    if (toPrevisionCobro._Divisa != this._oAgrupacion._Divisa)
                    {
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La divisa de la previsión de cobro (" + toPrevisionCobro._Divisa + ") no coincide con la divisa de la agrupación (" + this._oAgrupacion._Divisa + ").";
                        return false;
                    }

                    // The RECC mismatch message states each side as acogida or no acogida.
                    if (toPrevisionCobro._Recc != this._oAgrupacion._Recc)
                    {
                        String lcRecc_Prevision = toPrevisionCobro._Recc ? "acogida" : "no acogida";
                        String lcRecc_Agrupacion = this._oAgrupacion._Recc ? "acogida" : "no acogida";
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La condición de régimen especial de criterio de caja (RECC) de la previsión de cobro (" + lcRecc_Prevision + "), no coincide"
                                        + " con la condición de régimen especial de criterio de caja seleccionada en la cabecera de la agrupación (" + lcRecc_Agrupacion + ").";
                        return false;
                    }

                    if (!String.IsNullOrWhiteSpace(toPrevisionCobro._Pagare))
                    {
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de cobro introducida ya está incluida en un pagaré (" + toPrevisionCobro._Pagare.Trim() + ")." + Environment.NewLine
                                                            + Environment.NewLine + "Para gestionar el cobro deberá hacerlo desde el pagaré o desde una remesa de pagarés.";
                        return false;
                    }

                    if (!String.IsNullOrWhiteSpace(toPrevisionCobro._Refundir))
                    {
                        this._oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de cobro introducida está incluida en una agrupación de previsiones (" + toPrevisionCobro._Refundir.Trim() + ")." + Environment.NewLine
                                                            + Environment.NewLine + "No se puede agregar esta previsión.";
                        return false;
                    }
                    #endregion validaciones previsión
                    return true;
                }//validarPrevisionCobro

                /// <summary>
                /// Copies the validated forecast into the line, recomputes header totals and saves
                /// the line, which marks the row in previ_cl. It then warns when the lines
                /// disagree: with several banks, only when the header bank equals the client's
                /// default and a form is linked; with one bank but several mandates, always.
                /// </summary>
                private void rellenarLineaDatosPrevisionCobro(PrevisionCobro toPrevisionCobro)
                {
                    int lnNum_AgrupacionBanco = this._oAgrupacion._Num_Banco; //nos curamos en salud haciendo una copia del numero de banco de la agrupación

                    // _Cuenta and _Fpag go through their validating setters, and the other fields
                    // are plain assignments.
                    this._Cuenta = toPrevisionCobro._Cliente;
                    this._Periodo = toPrevisionCobro._Ejercicio;
                    this._Impagado = toPrevisionCobro._Impagado;
                    this._Pendiente = toPrevisionCobro._Pendiente;
                    this._Fpag = toPrevisionCobro._Forma_Pago;
                    this._Fecha_Emision = toPrevisionCobro._Fecha_Emision;
                    this._Fecha_Operacion = toPrevisionCobro._Fecha_Operacion;
                    this._Fecha_Vencim = toPrevisionCobro._Fecha_Vencim;
                    this._Cambio = toPrevisionCobro._Cambio;
                    this._Divisa = toPrevisionCobro._Divisa;
                    this._Importe = toPrevisionCobro._Importe;
                    this._ImporteDiv = toPrevisionCobro._ImporteDiv;
                    this._Mandato = toPrevisionCobro._Mandato;
                    this._Num_Banco = toPrevisionCobro._Num_Banco;

                    // Totals are recomputed with tlActualizarNum_Banco true before the header
                    // flags below are read.
                    this._oAgrupacion._Totalizar(true);
                    this._oParent._SaveItem(this);

                    // The several-banks warning needs a linked form. The several-mandates warning
                    // below has no such condition.
                    if (this._oAgrupacion._VariosBancosEnDetalle && this._oAgrupacion._Num_Banco == this._oAgrupacion._Num_BancoPredetCuenta)
                    {
                        if (this._oAgrupacion._LinkForm)
                        {
                            FUNCTIONS._MessageBox("Atención, las previsiones añadidas a la agrupación tienen diferentes cuentas bancarias."
                                      + Environment.NewLine + Environment.NewLine + "Se ha informado la cuenta bancaria por defecto del cliente como cuenta bancaria de la agrupación, así como su respectivo mandato por defecto.",
                                    "Agrupación de previsiones");
                        }
                    }
                    else if (!this._oAgrupacion._VariosBancosEnDetalle && this._oAgrupacion._VariosMandatosEnDetalle)
                    {
                        FUNCTIONS._MessageBox("Atención, las previsiones añadidas a la agrupación tienen misma cuenta bancaria pero diferentes mandatos."
                                      + Environment.NewLine + Environment.NewLine + "Se ha informado la cuenta bancaria de las previsiones como cuenta bancaria de la agrupación, así como su respectivo mandato por defecto.",
                                    "Agrupación de previsiones");
                    }
                }//rellenarLineaDatosPrevisionCobro
                #endregion FUNCIONES PRIVADAS
            }//Linea
            #endregion CLASE LINEA
		}//AgrupacionPrevisionesCobroDetalle
	}//AgrupacionPrevisionesCobro
}//brinoria.contabilidad
