/*
 * Reads and writes voucher records (vales) in the VALES table of the TPV database, keyed by
 * EMPRESA, EJERCICIO, LETRA, TICKET and ORDEN, through typed properties over the inherited _Campo
 * field store. _Generar_Vale builds order 1 of a voucher from an attached sales document, works
 * out its amount from the document totals and hands it to frmVales, then collects, prints and
 * saves or rolls back depending on the dialog result. A voucher is marked as used by filling
 * EMPRESA2, LETRA2 and TICKET2, either through _Asignar_Vale or the static _Actualizar_Vales;
 * _Delete refuses such vouchers and _Disponible looks only for unused ones that are not expired.
 * The static _Generar_Vale_Diferencia copies an existing row into the next order with a new
 * amount. Printing, the document-print interface and the report filter and data methods expose the
 * loaded record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using brinoria.db;
using brinoria.global;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using brinoria.docventatpv;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using System.ComponentModel;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv
{
    public class Vales : brinoria.ewbase.ewMante, brinoria.interficies.IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        /// <summary>
        /// The name comes from a private field that starts as "NOMBRE"; _ReportTitlePreview returns
        /// this same value.
        /// </summary>
        public override string _Nombre
        {
            get { return this._cNombre; }
            set { this._cNombre = value; }
        }

        private string _cNombre = "NOMBRE";

        /// <summary>
        /// True from the end of _Load until _DescargarDatos runs, so it is already true once the
        /// constructor returns.
        /// </summary>
        public bool _IsLoad
        {
            get { return this._lIsLoad; }
        }
        private bool _lIsLoad = false;
        /// <summary>
        /// Campo EMPRESA del vale.
        /// </summary>
        [DefaultValue("")]
        public string _Empresa
        {
            get { return Convert.ToString(_Campo("EMPRESA")); }
            set { _Campo("EMPRESA", value); }
        }
        /// <summary>
        /// Campo EMPRESA2 del vale.
        /// </summary>
        [DefaultValue("")]
        public string _Empresa2
        {
            get { return Convert.ToString(_Campo("EMPRESA2")); }
            set { _Campo("EMPRESA2", value); }
        }
        /// <summary>
        /// Campo TICKET del vale (Debe estar rellenado a 10 (espacios en blanco)).
        /// </summary>
        public string _Ticket
        {
            get { return Convert.ToString(_Campo("TICKET")); }
            set
            {
                // Trims and right-aligns the number in 10 characters, so "123" is stored as seven
                // spaces followed by "123"; longer values are kept whole. Setting the ticket also
                // stamps EMPRESA, USUARIO and CAJA from the session values, so an EMPRESA assigned
                // before the ticket is replaced by the session company and must be set again
                // afterwards if it differs.
                string val = value.Trim().PadLeft(10);
                _Campo("TICKET", val);
                _Campo("EMPRESA", _cEmpresa);
                _Campo("USUARIO", _cUsuario);
                _Campo("CAJA", _cCaja);
            }
        }
        /// <summary>
        /// Campo TICKET2 del vale (Debe estar rellenado a 10 (espacios en blanco)).
        /// </summary>
        public string _Ticket2
        {
            get { return Convert.ToString(_Campo("TICKET2")); }
            set
            {
                // Uses the same 10-character right alignment as _Ticket but changes no other
                // field; a blank value becomes ten spaces, which _Delete still treats as unused
                // because it checks for whitespace.
                string val = value.Trim().PadLeft(10);
                _Campo("TICKET2", val);
            }
        }
        /// <summary>
        /// Campo LETRA del vale.
        /// </summary>
        public string _Letra
        {
            get { return Convert.ToString(_Campo("LETRA")); }
            set { _Campo("LETRA", value); }
        }
        /// <summary>
        /// Campo LETRA2 del vale.
        /// </summary>
        public string _Letra2
        {
            get { return Convert.ToString(_Campo("LETRA2")); }
            set { _Campo("LETRA2", value); }
        }
        /// <summary>
        /// Campo VALE del vale.
        /// </summary>
        public string _Vale
        {
            get { return Convert.ToString(_Campo("VALE")); }
            set { _Campo("VALE", value); }
        }
        /// <summary>
        /// Campo ORDEN del vale.
        /// </summary>
        [DefaultValue(0)]
        public int _Orden
        {
            get { return Convert.ToInt32(_Campo("ORDEN")); }
            set { _Campo("ORDEN", value); }
        }
        /// <summary>
        /// Campo EJERCICIO del vale.
        /// </summary>
        public string _Ejercicio
        {
            get { return Convert.ToString(_Campo("EJERCICIO")); }
            set { _Campo("EJERCICIO", value); }
        }
        /// <summary>
        /// Campo CADUCIDAD del vale.
        /// Si la fecha es null se le asigna la fecha con mayor valor posible.
        /// </summary>
        public DateTime _Caducidad
        {
            get
            {
                object loObject = _Campo("CADUCIDAD");
                // A stored date is written back into the field without its time part, while the
                // value returned is the object read before that write. Null or DBNull gives the
                // fallback date from FechaCaducidadMaxima instead of an empty value.
                if (loObject != null && loObject != DBNull.Value)
                {
                    _Campo("CADUCIDAD", ((DateTime)loObject).Date);

                    return Convert.ToDateTime(loObject);
                }
                else
                {
                    return FechaCaducidadMaxima();
                }
            }
            set { _Campo("CADUCIDAD", value); }
        }
        /// <summary>
        /// Campo IMPORTE del vale.
        /// </summary>
        [DefaultValue(0d)]
        public decimal _Importe
        {
            get
            {
                // Only DBNull is tested here; a plain null also ends as 0 because
                // Convert.ToDecimal turns null into zero.
                object loObject = _Campo("IMPORTE");
                if (loObject != DBNull.Value)
                {
                    return Convert.ToDecimal(loObject);
                }
                else
                {
                    return 0;
                }
            }
            set { _Campo("IMPORTE", value); }
        }
        /// <summary>
        /// Campo CONCEPTO del vale.
        /// </summary>
        [DefaultValue("")]
        public string _Concepto
        {
            get { return Convert.ToString(_Campo("CONCEPTO")); }
            set { _Campo("CONCEPTO", value); }
        }
        /// <summary>
        /// Campo MENSAJE.
        /// </summary>
        [DefaultValue("")]
        public string _Mensaje
        {
            get { return this._cMensaje; }
            set
            {
                // The value is kept only in the private field and used as a code into DEFVALES;
                // CONCEPTO is overwritten only when that lookup finds a non-empty NOMBRE,
                // otherwise the previous concept stays.
                this._cMensaje = value;
                var lcConcepto = DB.SQLValor("DEFVALES", "CODIGO", value, "NOMBRE", "TPV").ToString();

                //Si lcConcepto, este campo no se rellenara nunca
                //Sucursales/TPV/Tablas auxiliares/Descripción de vales/Nombre
                if (!string.IsNullOrEmpty(lcConcepto))
                {
                    this._Campo("CONCEPTO", lcConcepto);
                }
            }
        }
        private string _cMensaje = "";
        /// <summary>
        /// Campo FECHA del vale.
        /// </summary>
        public DateTime? _Fecha
        {
            set { this._Campo("FECHA", value); }
            get
            {
                // DBNull maps to null so callers can test HasValue, as _CalculaFechaCaducidad
                // does.
                object loObject = this._Campo("FECHA");
                if (loObject != System.DBNull.Value)
                {
                    return Convert.ToDateTime(loObject);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Campo OPERARIO del vale.
        /// </summary>
        [DefaultValue("")]
        public string _Operario
        {
            get { return Convert.ToString(_Campo("OPERARIO")); }
            set { _Campo("OPERARIO", value); }
        }
        /// <summary>
        /// Campo ARQUEO del vale.
        /// </summary>
        [DefaultValue(0)]
        public int _Arqueo
        {
            get { return Convert.ToInt32(_Campo("ARQUEO")); }
            set { _Campo("ARQUEO", value); }
        }
        /// <summary>
        /// DocVenta del vale
        /// </summary>
        public obveVanTPV _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
        private obveVanTPV _oDocumento;

        /// <summary>
        /// Consultamos si el albarán relacionado con este vale está exportado a Murano
        /// </summary>
        public bool _ExportadoMurano
        {
            get
            {
                // Looks up the EXPORTAR column of the C_ALBVEN row in the GESTION database whose
                // EMPRESA, LETRA and NUMERO match this voucher's company, series and padded
                // ticket. Empty text and the text of the minimum date count as not exported; any
                // other text counts as exported.
                string lcFecha = Convert.ToString(brinoria.db.DB.SQLValor("C_ALBVEN", "EMPRESA = " + DB.SQLString(this._Empresa) + " AND LETRA = " + DB.SQLString(this._Letra) + " AND NUMERO", this._Ticket, "EXPORTAR", "GESTION"));

                if (string.IsNullOrEmpty(lcFecha) || lcFecha == "01/01/0001 0:00:00")
                    return false;
                else
                    return true;
            }
        }

        #region Variables
        /// <summary>
        /// Session values are read once when the object is built. The flag decides whether LETRA
        /// must be filled for the key to be complete in _MultiClave_Completa.
        /// </summary>
        internal bool _lFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        /// <summary>
        /// Trimmed session company used in the browser and navigation conditions, in the _Ticket
        /// setter and in _Existe_Vale, which does not use the record's own EMPRESA.
        /// </summary>
        internal string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        internal string _cOperario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
        /// <summary>
        /// Joins the upper-cased application user, the upper-cased machine name and the
        /// operating-system user with "#", for example "ADMIN#CAJA1#admin"; the _Ticket setter
        /// writes it to USUARIO.
        /// </summary>
        internal string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
        /// <summary>
        /// Session till code written by the _Ticket setter and shown in the report data,
        /// independent of the CAJA stored in the record.
        /// </summary>
        internal string _cCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
        #endregion

        #region Constructores y métodos privados
        /// <summary>
        /// Sets the browser columns, titles and key, restricts the browser to the session company,
        /// then sets the table key and finishes by calling _Load, so every instance, including the
        /// ones made inside the static helpers, starts loaded.
        /// </summary>
        public Vales()
        {
            this._Browser_Campo_Predet = "TICKET";
            this._Browser_Campos = "EJERCICIO,LETRA,TICKET,ORDEN,IMPORTE,OPERARIO";
            this._Browser_Clave = "EMPRESA,EJERCICIO,LETRA,TICKET,ORDEN";
            this._Browser_Titulos_Campos = "Ejercicio, Serie, Ticket, Orden, Importe, Operario";
            this._Browser_Condicion = "EMPRESA = " + brinoria.db.DB.SQLString(Convert.ToString(this._cEmpresa));
            this._Browser_Campos_No_Visibles = "EMPRESA";

            this.Establecer_Clave();
            _ManteAdic = "VALE";
            this._Load();
        }
        /// <summary>
        /// Método para establecer las diferentes informaciones de la tabla de vales
        /// </summary>
        private void Establecer_Clave()
        {
            #region Establece Clave de la Tabla de Vales
            // The same five-field key as the browser; _MultiClave_Completa splits this string on
            // commas to decide which fields to check.
            this._Clave = "EMPRESA,EJERCICIO,LETRA,TICKET,ORDEN";
            this._DataBase = "TPV";
            this._Tabla = "VALES";

            this._TituloMantenimiento = "Gestión de vales";
            this._Pregunta_Borrar = "¿Desea eliminar el registro?";

            this._FormManteBaseType = typeof(frmValesGestion);

            // Navigation between records is limited to the session company, matching the browser
            // condition set in the constructor.
            this.Navegacion._Condicion = "EMPRESA = " + brinoria.db.DB.SQLString(this._cEmpresa);

            #endregion
        }


        /// <summary>
        /// Returns 31 December of the current culture calendar's TwoDigitYearMax; if that year is
        /// 2049, the result is 31/12/2049. It stands for "no expiry" both in the _Caducidad getter
        /// and when the configured validity is zero days.
        /// </summary>
        private DateTime FechaCaducidadMaxima()
        {
            return new DateTime(System.Globalization.CultureInfo.CurrentCulture.Calendar.TwoDigitYearMax, 12, 31);
        }

        #endregion

        #region Métodos
        //Este método siempre lo llama un manteni, cuando se tiene una clave seleccionada.
        //Lo único que hago es mirar que si hay un campo con la clave null, es que no existe algún interfaz de clave completa... o que realmente no
        //está completa, lo que es extraño.
        /// <summary>
        /// Determina si la clave múltiple está completa.
        /// </summary>
        /// <returns></returns>
        public override bool _MultiClave_Completa()
        {
            // Starts true and combines each check with &&, so one failed field keeps the result
            // false. A key field missing from _lisCampos fails at once. LETRA is required only
            // when the invoice-series flag is on, ORDEN must be a number above 0 (an order of 0
            // counts as incomplete) and every other field must be non-null and not blank.
            bool lOk = true;

            string[] laClave = this._Clave.Split(new string[] { "," }, System.StringSplitOptions.None);

            foreach (var ccampo in laClave)
            {
                if (this._lisCampos.ContainsKey(ccampo))
                {
                    switch (ccampo.ToUpper().Trim())
                    {
                        case "LETRA":
                            if (this._lFactSer)
                                lOk = lOk && this._lisCampos[ccampo]._NewVal != null
                                          && !string.IsNullOrWhiteSpace(this._lisCampos[ccampo]._NewVal.ToString());
                            else
                                lOk = lOk;
                            break;
                        case "ORDEN":
                            lOk = lOk && this._lisCampos[ccampo]._NewVal != null
                                      && Convert.ToInt32(this._lisCampos[ccampo]._NewVal) > 0;
                            break;
                        default:
                            lOk = lOk && this._lisCampos[ccampo]._NewVal != null
                                      && !string.IsNullOrWhiteSpace(this._lisCampos[ccampo]._NewVal.ToString());
                            break;
                    }

                }
                else
                {
                    lOk = false;
                }
            }

            return lOk;
        }

        public override void _Load()
        {
            // The screen code is set before the base load runs, and the loaded flag only after it
            // returns.
            this._Pantalla = "GESVALES";
            base._Load();
            this._lIsLoad = true;
        }

        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            this._lIsLoad = false;
        }

        public override bool _Save()
        {
            return base._Save();
        }

        public override bool _Delete()
        {
            // A voucher whose TICKET2 holds a non-blank value has already been applied to a
            // ticket, so deletion is refused with a message in _Error_Message and the base delete
            // never runs.
            if (!string.IsNullOrWhiteSpace(this._Ticket2))
            {
                this._Error_Message = "No es posible eliminar el vale, ya ha sido utilizado.";
                return false;
            }

            return base._Delete();
        }
        /// <summary>
        /// Guarda el campo arqueo en la tabla de vales.
        /// </summary>
        /// <param name="tnArqueo">Número de arqueo</param>
        /// <returns></returns>
        public bool _Arquear(int tnArqueo)
        {
            string lcError = String.Empty;
            bool lOk = true;

            // Zero is rejected before any database work. The UPDATE targets the single row
            // matching the full key, and only after it succeeds is the new number copied into the
            // in-memory field so the record matches the table.
            if (tnArqueo == 0)
            {
                return false;
            }

            if (DB.SQLExec("Update " + brinoria.db.DB.SQLDatabase(this._DataBase, this._Tabla)
                + " SET "
                + "Arqueo = " + DB.SQLString(tnArqueo)
                + " WHERE "
                + "Ejercicio = "    + DB.SQLString(_Ejercicio)
                + " AND Empresa    = " + DB.SQLString(this._Empresa)
                + " AND Letra      = " + DB.SQLString(this._Letra)
                + " AND Ticket     = " + DB.SQLString(this._Ticket)
                + " AND Orden      = " + DB.SQLString(this._Orden)
                ))
            {
                lOk = true;
                this._Campo("Arqueo", tnArqueo);
            }

            return lOk;
        }

        /// <summary>
        /// Corrompruba que la divisa de la factura simplificada sea base
        /// </summary>
        /// <param name="tcNumTicket">Número de factura simp.</param>
        /// <param name="tcSerie">Serie de factura simplificada</param>
        public bool _ValidaCodigoDivisa(string tcNumTicket, string tcSerie)
        {
            // Searches TIKETS for rows with this number and series whose MONEDA differs from the
            // company currency; it returns true when there are none, which also happens when the
            // ticket does not exist at all.
            DataTable ldtTicket = new DataTable();
            string lcMoneda = Convert.ToString(EW_GLOBAL._Empresa._Moneda);
            brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabase("TPV", "TIKETS") + " WHERE NUMERO = " + DB.SQLString(tcNumTicket) + " AND LETRA = " + DB.SQLString(tcSerie) + " AND MONEDA <> " + DB.SQLString(lcMoneda) + " ", ref ldtTicket);
            return (ldtTicket.Rows.Count == 0);

        }

        /// <summary>
        /// Asigna el vale a un ticket o factura simplificada (guarda campo ticket2).
        /// </summary>
        /// <param name="tcTiquet">Número del ticket</param>
        /// <param name="tcLetra">Serie del ticket</param>
        /// <returns></returns>
        public bool _Asignar_Vale(string tcTiquet, string tcLetra = "")
        {
            string lcError = string.Empty;
            bool lOk = false;

            // Both the ticket and the series must be non-empty, so calling with the default empty
            // series returns false without touching the table.
            if (tcTiquet == null || tcTiquet == "" || tcLetra == null || tcLetra == "")
            {
                return false;
            }

            // Writes the voucher's own company into EMPRESA2 and the given series and ticket,
            // unpadded, into LETRA2 and TICKET2 for the row matching the full key. On success the
            // same values go into the in-memory fields, so a later _Delete on this instance
            // refuses.
            if (DB.SQLExec("Update " + brinoria.db.DB.SQLDatabase(this._DataBase, this._Tabla)
                + " SET "
                + "Empresa2 = " + DB.SQLString(this._Empresa) + " ,"
                + "     Letra2 = " + DB.SQLString(tcLetra) + " ,"
                + "     Ticket2 = "    + DB.SQLString(tcTiquet) + "  WHERE "
                + "Ejercicio = "    + DB.SQLString(_Ejercicio)
                + " AND Empresa    = " + DB.SQLString(this._Empresa)
                + " AND Letra      = " + DB.SQLString(this._Letra)
                + " AND Ticket     = " + DB.SQLString(this._Ticket)
                + " AND Orden      = " + DB.SQLString(this._Orden)
                ))
            {
                lOk = true;
                this._Campo("Empresa2", this._Empresa);
                this._Campo("Letra2", tcLetra);
                this._Campo("Ticket2", tcTiquet);

            }

            return lOk;
        }

        /// <summary>
        /// Opens the voucher generation form on this instance and waits for it to close.
        /// </summary>
        public virtual void _Show()
        {
            frmVales frm = new frmVales();
            frm._Vales = this;
            frm._ShowDialog();
        }

        /// <summary>
        /// Muestra la pantalla de mantenimiento (en vez de generación de vales)
        /// </summary>
        public virtual void _Show_Gestion()
        {
            base._Show();
        }

        /// <summary>
        /// Needs _Documento to be set, since the header, footer, number and payments are read from
        /// it. Only order 1 is checked for existence, in the session year. The key is filled in
        /// order, and assigning the ticket replaces the EMPRESA just taken from the document with
        /// the session company.
        /// </summary>
        public virtual bool _Generar_Vale()
        {
            string lCliente = _oDocumento._Cabecera._Cliente;
            string lDivisaBase = brinoria.global.EW_GLOBAL._GetVariable("wc_moneda").ToString().Trim();
            string lDivisaTicket = _oDocumento._Cabecera._Divisa;
            string lcOperario = _oDocumento._Cabecera._Operario;
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            decimal lnTotal = _oDocumento._Pie._TotalDocumento;
            bool lOk = false;


            decimal lImporte = 0;
            bool lNuevoVale = true;

            lNuevoVale = !_Existe_Vale(lcEjercicio, _oDocumento._Letra, _oDocumento._Numero, 1);

            this._Orden = 0;

            this._Ejercicio = lcEjercicio;
            this._Empresa = this._oDocumento._Empresa;
            this._Letra = this._oDocumento._Letra;
            this._Ticket = this._oDocumento._Numero;

            //siempre se genera el orden 1
            this._Orden = 1;

            //si el vale es nuevo asignamos fecha y valores por defecto
            //el importe a negativo porque de momento es un vale para devolución
            if (lNuevoVale)
            {
                this._Campo("fecha", _oDocumento._Cabecera._Fecha);
                string lcTexto = Convert.ToString(brinoria.db.DB.SQLValor("CONFVAL", "EMPRESA", this._Empresa, "MENSAJE", "TPV"));
                this._Caducidad = _CalculaFechaCaducidad();

                if (!string.IsNullOrWhiteSpace(lcTexto))
                {
                    _Mensaje = lcTexto;
                }

                // Picks the amount before the sign flip. Total -30 with no payments gives -30 and
                // a voucher of 30; total 0 with 20 paid gives -20 and a voucher of 20; total 50
                // with 70 paid takes the payments, 70, and stores -70.
                if (lnTotal < 0 || (lnTotal == 0 && _oDocumento._TotalEntregas() > 0))
                {
                    lImporte = lnTotal - _oDocumento._TotalEntregas();
                }
                else
                {
                    lImporte = _oDocumento._TotalEntregas();
                }

                // When the ticket currency differs from the session base currency, the amount is
                // converted with the header's exchange rate before it is stored.
                if (lDivisaTicket != lDivisaBase)
                {
                    lImporte = Divisa._DivExacto(_oDocumento._Cabecera._Cambio, lImporte, _oDocumento._Cabecera._Divisa);
                }

                this._Importe = lImporte * -1;

                this._Operario = _cOperario;
            }
            frmVales frm = new frmVales();
            frm._Vales = this;

            frm._ShowDialog();

            // On OK the ticket is collected only when the header has no simplified-invoice number,
            // it is printed valued when the wl_impticval setting is on, and the document is always
            // saved.
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                lOk = true;

                //Si estoy con el ticket del cliente es el que cobra el vale sino el simplificado
                //Como se esta llamando al actualizar un ticket y es un llamado en recursivo siempre salimos por aqui
                if (String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                {
                    //Actualizar el cobro del documento
                    _Documento._Cobrar_Tiquet(lOk);
                }


                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_impticval")))
                {
                    _oDocumento._DocPrint._Valorado = true;
                    _oDocumento._Print();
                }


                //actualizar el documento
                _oDocumento._Save();
            }
            else
            {
                //Si cancelan el importe del vale es ceo
                //Y era uno nuevo
                //Entonces si no queremos generar un vale de entrega ni nada raro
                if (_Importe == 0)
                {

                    // When the dialog is cancelled with a zero amount, the simplified-invoice
                    // number is cleared before saving so no voucher is tied to it. A voucher
                    // created in this call is then deleted, which _Delete refuses if TICKET2 is
                    // already filled.
                    _oDocumento._Cabecera._Factura = String.Empty;

                }

                //dar de alta los cambios (simplificada)
                _oDocumento._Save();

                if (lNuevoVale)
                {
                    //borrar el vale
                    this._Delete();
                }
            }

            return lOk;

        }

        /// <summary>
        /// Starts from the date part of FECHA, or today when FECHA is empty, and adds the CADUCIDAD
        /// days from CONFVAL for this company; a FECHA of 10/03 with 30 days gives 09/04. Zero days
        /// gives the maximum date from FechaCaducidadMaxima.
        /// </summary>
        public DateTime _CalculaFechaCaducidad()
        {
            DateTime ldVencimientoVale;

            if (this._Fecha.HasValue)
            {
                ldVencimientoVale = Convert.ToDateTime(this._Fecha).Date;
            }
            else
            {
                ldVencimientoVale = DateTime.Today;
            }

            int lnValesDiasValidez = Convert.ToInt32(brinoria.db.DB.SQLValor("CONFVAL", "EMPRESA", this._Empresa, "CADUCIDAD", "TPV"));

            if (lnValesDiasValidez != 0)
            {
                ldVencimientoVale = ldVencimientoVale.AddDays(lnValesDiasValidez);
            }
            else
            {
                ldVencimientoVale = FechaCaducidadMaxima();
            }

            return ldVencimientoVale;
        }

        /// <summary>
        /// Expects the array as [0] ejercicio, [1] series, [2] ticket, [3] order, [5] company, [6]
        /// mode, [7] target ticket in mode 4, [8] target ticket and [9] target series otherwise.
        /// The ejercicio is trimmed and padded on the right to 15 characters and the order
        /// converted to Int16 to build the key for the view.
        /// </summary>
        public static decimal _Actualizar_Vales(object[] toParametros)
        {
            decimal lnlImporte = 0;

            Dictionary<string, object> ldicCamposClave = new Dictionary<string, object>();
            ldicCamposClave.Add("ejercicio", Convert.ToString(toParametros[0]).Trim().PadRight(15));
            ldicCamposClave.Add("empresa", Convert.ToString(toParametros[5]));
            ldicCamposClave.Add("letra", Convert.ToString(toParametros[1]));
            ldicCamposClave.Add("ticket", Convert.ToString(toParametros[2]));
            ldicCamposClave.Add("orden", Convert.ToInt16(toParametros[3]));

            _Vista lVale = new _Vista("TPV", "VALES", ldicCamposClave, false, false);

            // Mode 4 only writes the trimmed TICKET2. Any other mode also sets EMPRESA2 and
            // LETRA2, and trims TICKET2 only when it contains "/", so a simplified-invoice number
            // like "A/15 " is stored as "A/15" while other ticket numbers keep their padding.
            if (Convert.ToInt16(toParametros[6]) == 4)
            {
                lVale._Replace("Ticket2", Convert.ToString(toParametros[7]).Trim());
            }
            else
            {

                lVale._Replace("EMPRESA2", Convert.ToString(toParametros[5]));
                if (Convert.ToString(toParametros[8]).Contains("/"))
                {
                    //la "/" para factura simplificada
                    lVale._Replace("TICKET2", Convert.ToString(toParametros[8]).Trim());

                }
                else
                {
                    lVale._Replace("TICKET2", Convert.ToString(toParametros[8]));
                }
                lVale._Replace("LETRA2", Convert.ToString(toParametros[9]));
            }

            // The amount is read from the view before the update is written, and it is what the
            // caller receives.
            lnlImporte = Convert.ToDecimal(lVale._Value("importe"));

            lVale._TableUpdate();

            return lnlImporte;
        }

        /// <summary>
        /// Returns true only when no voucher for the same ejercicio, company, series and ticket has
        /// a higher ORDEN. With orders 1 and 2 stored, order 1 gives false and order 2 gives true.
        /// </summary>
        public bool _Consultar_Restos()
        {
            string lcError = String.Empty;
            bool lOk = false;
            DataTable ldtVales = new DataTable();
            brinoria.db.DB.SQLExec("SELECT Vales.Ejercicio"
                + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "VALES") + " Vales"
                + " WHERE Vales.Ejercicio = " + DB.SQLString(_Ejercicio)
                + " AND Vales.Empresa = " + DB.SQLString(this._Empresa)
                + " AND Vales.Letra      = " + DB.SQLString(_Letra)
                + " AND Vales.Ticket     = " + DB.SQLString(_Ticket)
                + " AND Vales.Orden     > " + DB.SQLString(_Orden), ref ldtVales);

            if (ldtVales.Rows.Count == 0)
            {
                lOk = true;
            }

            return lOk;
        }

        /// <summary>
        /// Crea un nuevo vale y calcula su fecha de caducidad.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            // The expiry is computed after the base reset, so FECHA is usually still empty and the
            // count of days starts from today.
            base._New(tcCodigo);
            _Caducidad = _CalculaFechaCaducidad();
        }

        #region IDocumentoImprimible
        public virtual bool _Print()
        {
            #region Impresión
            bool lOk = true;
            string loError = String.Empty;
            frmSeleccionarImpresora loFrmSelec = new frmSeleccionarImpresora();
            loFrmSelec._Label = "¿ Desea imprimir por impresora o ticket ?";
            loFrmSelec._Caption = "Vales";
            loFrmSelec._ShowDialog();

            try
            {
                // Yes prints to the ticket printer and No to the normal printer. Cancel returns
                // true without printing, and any other result also prints nothing and returns
                // true; only an exception, which is logged, gives false.
                switch (loFrmSelec.DialogResult)
                {
                    case DialogResult.Yes:
                        ((DocPrintTPV)this._DocPrint)._Print(DocPrintTPV.TipoImpresion.Ticket);
                        break;
                    case DialogResult.No:
                        ((DocPrintTPV)this._DocPrint)._Print(DocPrintTPV.TipoImpresion.Normal);
                        break;
                    case DialogResult.Cancel:
                        return true;
                }
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                lOk = false;

            }

            return lOk;
            #endregion
        }
        #endregion

        public bool _Disponible(out int tnOrden, out string tcEjercicio, out DataTable tdtVales, bool tlTodosEjercicios = true)
        {
            string lcQuery = string.Empty;
            bool lOk = false;

            // The output values are set before the query so callers see -1 and an empty ejercicio
            // whenever nothing is found.
            tnOrden = -1;
            tcEjercicio = "";
            DataTable ldtVales = new DataTable();
            // Groups this ticket's vouchers by ejercicio, keeping the latest FECHA, the largest
            // IMPORTE and the lowest ORDEN per group. Only rows with an empty TICKET2 and a
            // CADUCIDAD not before the server date, or with no CADUCIDAD, are counted, and the
            // group with the latest date comes first. Matching uses the padded _Ticket, so the
            // stored ticket must be padded the same way.
            lcQuery = "SELECT ejercicio,MAX(fecha) AS FECHA, MAX(importe) AS importe, MIN(orden) AS orden " +
                          " FROM " + brinoria.db.DB.SQLDatabase("TPV", "VALES")
                      + " WHERE EMPRESA = " + DB.SQLString(this._Empresa)
                      + " AND TICKET = " + DB.SQLString(this._Ticket)
                      + "  AND LETRA = " + DB.SQLString(this._Letra) + " ";

            if (!tlTodosEjercicios)
            {
                lcQuery += " AND EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            }
            lcQuery += " AND TICKET2 =''"
                      + "  AND (CADUCIDAD>= " + DB.SQLString(DB.SQLGetDate()) + " OR CADUCIDAD IS NULL) "
                      + " GROUP BY EJERCICIO ORDER BY FECHA DESC";

            DB.SQLExec(lcQuery, ref ldtVales);
            // The table is handed out whether or not rows were found, while the order and
            // ejercicio come only from its first row.
            tdtVales = ldtVales;//Guardo el datatable para poder usarlo en el caso de factura simplificada

            if (ldtVales != null && ldtVales.Rows.Count > 0)
            {
                lOk = true;
                tnOrden = Convert.ToInt32(ldtVales.Rows[0]["orden"]);
                tcEjercicio = ldtVales.Rows[0]["ejercicio"].ToString().Trim();
            }
            else
            {
                lOk = false;
                this._Error_Message = "No hay ningún vale para este ticket (" + _Letra.Trim() + " - " + _Ticket.Trim() + ") o el vale está caducado.";
            }

            return lOk;
        }
        /// <summary>
        /// Devuelve un true o false si existe un vale para este ticket con esta combinación
        /// </summary>
        /// <param name="tcEjercicio"></param>
        /// <param name="tcLetra"></param>
        /// <param name="tcTicket"></param>
        /// <param name="tnOrden"></param>
        /// <returns></returns>
        public bool _Existe_Vale(string tcEjercicio, string tcLetra, string tcTicket, int tnOrden)
        {
            string lcQuery = string.Empty;
            DataTable ldtVales = new DataTable();

            lcQuery = "SELECT ticket "
                    + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "VALES")
                    + " WHERE EMPRESA = " + DB.SQLString(_cEmpresa)
                    + " AND EJERCICIO = " + DB.SQLString(tcEjercicio)
                    + " AND LETRA = " + DB.SQLString(tcLetra)
                    + " AND TICKET = " + DB.SQLString(tcTicket)
                    + " AND ORDEN = " + DB.SQLString(tnOrden);


            // True only when the query runs and returns at least one row; the company is the
            // session company captured at construction, not the record's EMPRESA.
            return DB.SQLExec(lcQuery, ref ldtVales) && ldtVales != null && ldtVales.Rows.Count > 0;


        }

        /// <summary>
        /// Gestiona la creación de un vale de diferencia
        /// </summary>
        /// <param name="toParametros"></param>        
        public static void _Generar_Vale_Diferencia(object[] toParametros)
        {
            // Expects the array as [0] ejercicio, [1] series, [2] ticket, [3] source order, [4]
            // amount received, [5] total, [6] optional company, [7] date, [8] operator, [9] a
            // boolean and [10] the return flag. A blank [6] leaves the session company in place.
            string lcEjercicio = Convert.ToString(toParametros[0]);
            string lcLetra = Convert.ToString(toParametros[1]);
            string lcTicket = Convert.ToString(toParametros[2]);
            int lnOrden = Convert.ToInt32(toParametros[3]);
            decimal lnRecibido = Convert.ToDecimal(toParametros[4]);
            decimal lnTotal = Convert.ToDecimal(toParametros[5]);
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DateTime ldFecha = Convert.ToDateTime(toParametros[7]);
            string lcOperario = Convert.ToString(toParametros[8]);
            bool llContabiliza = Convert.ToBoolean(toParametros[9]);
            bool llDevolucion = Convert.ToBoolean(toParametros[10]);

            if (!string.IsNullOrWhiteSpace(Convert.ToString(toParametros[6])))
            {
                lcEmpresa = Convert.ToString(toParametros[6]);
            }

            string lcQuery = string.Empty;
            DataTable ldtVales = new DataTable();
            string lcEstadoVales = string.Empty;
            int lnOrdenVale = 0;

            // Because the filter includes ORDEN = lnOrden, the maximum found is the source order
            // itself, so the new order is one higher: source order 1 gives order 2.
            lcQuery = "SELECT MAX(ORDEN) AS TOTAL "
                    + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "VALES")
                    + " WHERE EMPRESA = " + DB.SQLString(lcEmpresa)
                    + " AND EJERCICIO = " + DB.SQLString(lcEjercicio)
                    + " AND LETRA = " + DB.SQLString(lcLetra)
                    + " AND TICKET = " + DB.SQLString(lcTicket)
                    + " AND ORDEN = " + DB.SQLString(lnOrden);
            DB.SQLExec(lcQuery, ref ldtVales);

            if (ldtVales != null && ldtVales.Rows.Count > 0)
            {
                lnOrdenVale = Convert.ToInt32(ldtVales.Rows[0]["TOTAL"]) + 1;
            }

            lcQuery = "SELECT *"
                    + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "VALES")
                    + " WHERE EMPRESA = " + DB.SQLString(lcEmpresa)
                    + " AND EJERCICIO = " + DB.SQLString(lcEjercicio)
                    + " AND LETRA = " + DB.SQLString(lcLetra)
                    + " AND TICKET = " + DB.SQLString(lcTicket)
                    + " AND ORDEN = " + DB.SQLString(lnOrden);

            DB.SQLExec(lcQuery, ref ldtVales);

            // Continues only when exactly one source row is found. Its values are changed in
            // memory and inserted as a new row under the next order; the source row itself is not
            // updated.
            if (ldtVales != null && ldtVales.Rows.Count == 1)
            {
                DataRow ldrVale = ldtVales.Rows[0];
                // Total 50 with 30 received gives 20; with the return flag the amount becomes -20
                // and ARQUEO 0, otherwise the target series and ticket are cleared so the copy
                // counts as unused, and ARQUEO is set to -1.
                ldrVale["IMPORTE"] = lnTotal - lnRecibido; //El cálculo se realiza aquí para tener en cuena el caso en el que se hubiera modificado el cambio de divisa
                ldrVale["ORDEN"] = lnOrdenVale;
                ldrVale["CAJA"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
                if (llDevolucion)
                {
                    ldrVale["IMPORTE"] = (lnTotal - lnRecibido) * -1; //El cálculo se realiza aquí para tener en cuena el caso en el que se hubiera modificado el cambio de divisa
                    ldrVale["ARQUEO"] = 0;
                }
                else
                {
                    ldrVale["LETRA2"] = "";
                    ldrVale["TICKET2"] = "";
                    ldrVale["ARQUEO"] = -1;
                }
                ldrVale["FECHA"] = ldFecha;
                // The copy takes the session ejercicio and till even if the source row came from
                // another ejercicio or till, while CADUCIDAD, CONCEPTO, EMPRESA2 and USUARIO are
                // carried over unchanged.
                ldrVale["EJERCICIO"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrVale["OPERARIO"])))
                {
                    ldrVale["OPERARIO"] = lcOperario;
                }

                // The INSERT runs first, and only when it succeeds and this is not a return is the
                // new voucher printed.
                if (DB.SQLExec(" Insert into " + brinoria.db.DB.SQLDatabase("TPV", "VALES")
                         + "(USUARIO, EMPRESA, EMPRESA2, TICKET, CODIGO, EJERCICIO, CONCEPTO, IMPORTE, CADUCIDAD, CAJA, ORDEN, "
                         + "TICKET2, LETRA, LETRA2, ARQUEO, FECHA, OPERARIO)"
                         + " Values("
                         + DB.SQLString(ldrVale["USUARIO"]) + ", "
                         + DB.SQLString(ldrVale["EMPRESA"]) + ", "
                         + DB.SQLString(ldrVale["EMPRESA2"]) + ", "
                         + DB.SQLString(ldrVale["TICKET"]) + ", "
                         + DB.SQLString(ldrVale["CODIGO"]) + ", "
                         + DB.SQLString(ldrVale["EJERCICIO"]) + ", "
                         + DB.SQLString(ldrVale["CONCEPTO"]) + ", "
                         + DB.SQLString(ldrVale["IMPORTE"]) + ", "
                         + DB.SQLString(ldrVale["CADUCIDAD"]) + ", "
                         + DB.SQLString(ldrVale["CAJA"]) + ", " //Modificado con la que este loagueado (aunque no sea la de origen del ticket)
                         + DB.SQLString(ldrVale["ORDEN"]) + ", "
                         + DB.SQLString(ldrVale["TICKET2"]) + ", "
                         + DB.SQLString(ldrVale["LETRA"]) + ", "
                         + DB.SQLString(ldrVale["LETRA2"]) + ", "
                         + DB.SQLString(ldrVale["ARQUEO"]) + ", "
                         + DB.SQLString(ldrVale["FECHA"]) + ", "
                         + DB.SQLString(ldrVale["OPERARIO"])
                         + ")")
                        && !llDevolucion)
                {
                    // The new ticket is assigned before the company because the _Ticket setter
                    // stamps the session company, so the company given in the parameters has to be
                    // set afterwards. The remaining key fields identify the copied voucher for
                    // printing.
                    using (Vales lVale = new Vales())
                    {
                        lVale._Orden = lnOrdenVale;
                        lVale._Ticket = lcTicket;
                        lVale._Letra = lcLetra;
                        lVale._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                        lVale._Empresa = lcEmpresa;
                        lVale._Print();
                    }
                }

            }

        }
        #region DocPrint
        /// <summary>
        /// Interficie i objecte pel impressor
        /// IDocPrint.
        /// </summary>
        public IDocPrint _DocPrint
        {
            get
            {
                // Created on first use for this voucher, with the number of copies taken from the
                // company TPV configuration. The setter ignores any value that is not a
                // DocPrintTPVVales.
                if (this._oDocPrintTPV == null)
                {
                    this._oDocPrintTPV = new DocPrintTPVVales(this);

                    this._oDocPrintTPV._Numero_Copias = brinoria.global.EW_GLOBAL._Empresa._ConfigTPV._NumImpresionVales;
                }

                return this._oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPVVales)
                {
                    this._oDocPrintTPV = (DocPrintTPVVales)value;
                }
            }
        }
        private DocPrintTPVVales _oDocPrintTPV = null;
        #endregion

        #endregion

        #region IDocumentoImprimible

        string IDocumentoImprimible._Fecha
        {
            get
            {
                // A null FECHA gives an empty string; otherwise the date is formatted with the
                // application's custom date format.
                if (this._Fecha is DateTime)
                {
                    return Convert.ToDateTime(this._Fecha).ToString(EW_GLOBAL._CustomFormatDate);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        string IDocumentoImprimible._Nombre
        {
            // Returns the fixed name "VALE", independent of the public _Nombre property.
            get { return "VALE"; }
        }
        /// <summary>
        /// Always returns "VALE"; assignments are ignored.
        /// </summary>
        public string _ReportBase
        {
            get
            {
                return "VALE";
            }
            set { }
        }

        /// <summary>
        /// Returns the same value as _Nombre; assignments are ignored.
        /// </summary>
        public string _ReportTitlePreview
        {
            get
            {
                return this._Nombre;
            }
            set { }
        }

        public bool _Show_Print(int tnAbrirEn)
        {
            // Always throws NotSupportedException, so vouchers are printed through _Print instead.
            throw new NotSupportedException();
        }
        #endregion
        #region SageReports
        public Dictionary<string, Object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Takes the report filters from the company object built for this voucher's EMPRESA;
            // the null-conditional call yields null when no company object is returned.
            var loDicFilters = Empresa._NewEmpresa(this._Empresa)?._Obtener_Filtros_SageReports();
            return loDicFilters;
        }

        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable dtData = new DataTable();
            // The grand-total display mask is attached to the IMPORTE column as the "Mascara"
            // extended property so the report can format the amount.
            ewMascara lMasc = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)));

            dtData.Columns.Add("FECHA");
            dtData.Columns.Add("OPERARIO");
            dtData.Columns.Add("NOMBRE_OPERARIO");
            dtData.Columns.Add("CAJA");
            dtData.Columns.Add("NOMBRE_CAJA");
            dtData.Columns.Add("IMPORTE");
            dtData.Columns.Add("CONCEPTO");
            dtData.Columns.Add("FACTURA_SIMPLIFICADA");
            dtData.Columns.Add("CADUCIDAD");

            dtData.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", lMasc._Mascara_Net);

            // The till name is looked up for the session till, not for the CAJA stored in the
            // record, and the operator name for the record's OPERARIO.
            var lcCaja = DB.SQLValor("CAJAS", "CODIGO", this._cCaja.Trim(), "NOMBRE", "TPV").ToString();
            var lcOperario = DB.SQLValor("OPERARIO", "CODIGO", this._Operario.Trim(), "NOMBRE", "COMUNES").ToString();

            var ldrNew = dtData.NewRow();
            ldrNew["FECHA"] = this._Fecha is DateTime ? Convert.ToDateTime(this._Fecha).ToString(EW_GLOBAL._CustomFormatDate) : string.Empty;
            ldrNew["OPERARIO"] = this._Operario;
            ldrNew["NOMBRE_OPERARIO"] = lcOperario;
            ldrNew["CAJA"] = this._cCaja;
            ldrNew["NOMBRE_CAJA"] = lcCaja;
            ldrNew["IMPORTE"] = this._Importe;
            ldrNew["CONCEPTO"] = this._Concepto;
            // With series "A" and ticket "       123" this gives "A-123"; a blank series gives
            // just "123".
            ldrNew["FACTURA_SIMPLIFICADA"] = string.IsNullOrEmpty(this._Letra.Trim()) ? this._Ticket.Trim() : $"{this._Letra.Trim()}-{this._Ticket.Trim()}";
            // Goes through the _Caducidad getter, so an empty expiry is shown as the maximum date
            // from FechaCaducidadMaxima.
            ldrNew["CADUCIDAD"] = this._Caducidad.ToString(EW_GLOBAL._CustomFormatDate);

            dtData.Rows.Add(ldrNew);

            return dtData;
        }
        #endregion
    }


}
