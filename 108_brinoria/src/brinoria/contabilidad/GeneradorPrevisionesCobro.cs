using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Implementa un generador de previsiones de cobro.
    /// </summary>
    public class GeneradorPrevisionesCobro : GeneradorPrevisiones, IGeneradorPrevisionesCobro
    {
        #region "Atributos"
        private bool _lMandatoDefecto;
        private bool _lVencimFechaOperacion;
        private bool _lRetencionNofiscal;
        private string _cVendedor = string.Empty;
        private string _cCobrador = string.Empty;
        private string _cMandato = string.Empty;
        private string _cFormaPago = string.Empty;
        #endregion

        #region "Propiedades"

        public bool _VencimFechaOperacion
        {
            get { return _lVencimFechaOperacion; }
            set { _lVencimFechaOperacion = value; }
        }


        public bool _RetencionNofiscal
        {
            get { return _lRetencionNofiscal; }
            set { _lRetencionNofiscal = value; }
        }

        /// <summary>
        /// Cadena que determina el código del vendedor asociado a la previsión. Si no
        /// se especifica se obtiene de la ficha del cliente
        /// </summary>
        public string _Vendedor
        {
            get { return _cVendedor; }
            set { _cVendedor = value; }
        }

        /// <summary>
        /// Cadena que determina el código del cobrador asociado a la previsión.
        /// </summary>
        public string _Cobrador
        {
            get { return _cCobrador; }
            set { _cCobrador = value; }
        }

        /// <summary>
        /// Cadena que determina el código del mandato asociado a la previsión. Si no
        /// se especifica se obtiene de la ficha de mandatos del cliente
        /// </summary>
        public string _Mandato
        {
            get { return _cMandato; }
            set { _cMandato = value; }
        }

        /// <summary>
        /// Cadena que determina la forma de pago asociado a la previsión. Si no
        /// se especifica se obtiene de la ficha del cliente
        /// </summary>
        public string _FormaPago
        {
            get { return _cFormaPago; }
            set { _cFormaPago = value; }
        }
        #endregion

        #region "Constructores"

        public GeneradorPrevisionesCobro(IAsientos toAsiento)
        {
            this._oAsiento = toAsiento;
        }

        public GeneradorPrevisionesCobro()
        {
        }
        #endregion

        #region "Métodos publicos"

        /// <summary>
        /// Realiza el proceso de generación/actualización de previsiones
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            bool lReturn = true;

            if (!this._Valid())
                return false;

            // The customer record is opened once and shared by the due-date and customer-data
            // steps, so both read the same bank, payment method and instalment settings.
            using (brinoria.cliente.Cliente toCli = new brinoria.cliente.Cliente(this._Cuenta))
            {
                //Obtengo los vencimientos del cliente
                this.Vencimientos(toCli);

                using (brinoria.cliente.PrevisionCobro toPrevision = new brinoria.cliente.PrevisionCobro())
                {
                    toPrevision._Cliente = this._Cuenta;
                    toPrevision._Divisa = this._Divisa;
                    toPrevision._Cambio = this._Cambio;
                    toPrevision._Concepto = this._Concepto;

                    //Fechas de la previsión
                    this.Fechas(toPrevision);

                    //Información que se ha tomado de la ficha del cliente.
                    this.InformacionCliente(toPrevision, toCli);

                    //Los imports de los vencimientos
                    this.ImporteTotalVencimientos(toPrevision);

                    toPrevision._Recc = this._Recc;
                    toPrevision._Empresa = this._cEmpresa;
                    // The period comes from the issue date, which is the invoice date, so it
                    // matches the period that _QueryPrevisiones uses to detect existing previews.
                    toPrevision._Ejercicio = FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(toPrevision._Fecha_Emision));
                    // Order is 0 when the withholding is non-fiscal and 1 otherwise.
                    toPrevision._Orden =  (this._RetencionNofiscal ? 0 : 1);

                    //Ahora las referencias (Factura, Mandato, NIF)
                    toPrevision._Factura = this._Factura;
                    toPrevision._GuidFactura = this._GuidFactura;

                    // The reference and the modified-invoice value are only looked up when a
                    // journal entry was supplied; otherwise the preview keeps whatever it already
                    // had.
                    if (this._oAsiento != null)
                    {
                        string cSiiFraMod = "";
                        string cReferencia = this.asignarReferencia(true, this._oAsiento,  toPrevision._Factura, toPrevision._Cliente, ref cSiiFraMod);   
                        // Blank results are ignored so that a missing reference never overwrites a
                        // value with an empty one.
                        if (string.IsNullOrWhiteSpace(cReferencia) == false)
                        {
                            toPrevision._Referencia = cReferencia;                       
                        }
                        if (string.IsNullOrWhiteSpace(cSiiFraMod) == false)
                        {
                            toPrevision._SIIFraMod = cSiiFraMod;
                        }
                    }
                    

                    //Ahora obtenemos los vencimientos que debemos generar, que serán los de la factura
                    //Los cuales se ha extraído su información a GirosPrc y Giros, según se ha pasado el porcentaje (Giros)
                    //o sin porcentaje (Girospcr)


                    List<LineaGiro> laVencimientos = null;
                    List<brinoria.cliente.PrevisionCobro> laprevisioneres = new List<brinoria.cliente.PrevisionCobro>();
                    // When plain instalments were passed in, they are converted to percentage
                    // lines; otherwise the percentage lines from the caller or the customer record
                    // are used. Both lists are non-empty here because Vencimientos has already
                    // run.
                    if ( this._Giros != null)
                    {
                        laVencimientos = CONTABILIDAD._Giros2GirosPrc(this._Vencimientos);
                    }
                    else
                    {
                        laVencimientos = this._VencimientosPrc;
                    }
                    toPrevision.Generar_Vencimientos(laVencimientos);
                }

                //Recalcular el límite de crédito
                RecalcularLimiteCredito();
            }

            

            return lReturn;
        }
        #endregion

        #region "Métodos protegidos"
        /// <summary>
        /// The customer is checked before the invoice date; each failure sets _Mensaje_Error and
        /// stops at the first missing field. _Factura must not be null, because it is trimmed
        /// before any check.
        /// </summary>
        protected internal override bool _Valid()
        {
            this._Mensaje_Error = string.Empty;

            string cFactura = this._Factura.Trim();

            if (String.IsNullOrWhiteSpace(this._Cuenta))
            {
                this._Mensaje_Error = "No se ha especificado el cliente para la generación de las previsiones de la factura " + cFactura;
                return false;
            }

            if (!this._FechaFactura.HasValue)
            {
                this._Mensaje_Error = "No se ha especificado la fecha de factura para la generación de las previsiones de la factura " + cFactura;
                return false;
            }

            return base._Valid();
        }

        /// <summary>
        /// Generación del query para la verificación de que una factura ya tiene
        /// las previsiones generadas
        /// s42489
        /// </summary>
        /// <returns></returns>
        protected internal override string _QueryPrevisiones()
        {
            // The lookup key is company, invoice and period. The customer is not part of it,
            // unlike in the payments query.
            string cQuery = "Select factura " +
                            " From " + brinoria.db.DB.SQLDatabase("comunes", "previ_cl") +
                            " Where empresa = " + brinoria.db.DB.SQLString(this._cEmpresa) +
                            " and factura = " + brinoria.db.DB.SQLString(this._Factura) +
                            " and periodo = " + brinoria.db.DB.SQLString(FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(this._FechaFactura))) +
                            " ";

            return cQuery;
        }
        #endregion

        #region "Métodos privados"
        /// <summary>
        /// Establece las fechas de la previsión
        /// </summary>
        /// <param name="toPrevision">Objeto de tipo Cobro</param>
        private void Fechas(brinoria.cliente.PrevisionCobro toPrevision)
        {
            //Fecha de emisión
            toPrevision._Fecha_Emision = Convert.ToDateTime(this._FechaFactura);

            //Pa operación
            DateTime dFOperacion = this._FechaOperacion.HasValue ? Convert.ToDateTime(this._FechaOperacion) : Convert.ToDateTime(this._FechaFactura);
            toPrevision._Fecha_Operacion = dFOperacion;

            // Priority is invoice date, then operation date, and otherwise the invoice date again.
            // The invoice date wins when both flags are set.
            DateTime dFVencimiento = (this._VencimPorFechaFactura ? Convert.ToDateTime(this._FechaFactura) : (this._VencimPorFechaOperacion ? dFOperacion
                                     : Convert.ToDateTime(this._FechaFactura)));

            toPrevision._Fecha_Vencim = dFVencimiento;
        }

        /// <summary>
        /// Obtiene la información del cliente y se la asigna a la previsión
        /// </summary>
        /// <param name="toPrevision">Previsión</param>
        /// <param name="toCli">Ficha del cliente</param>
        private void InformacionCliente(brinoria.cliente.PrevisionCobro toPrevision, brinoria.cliente.Cliente toCli)
        {
            //Banco
            if (this._NumBanco.HasValue)
                toPrevision._Num_Banco = this._NumBanco.Value;
            else
            {
                // When no bank was given, it is taken from the payment method and the customer's
                // default bank. A result of 0 is replaced by 1, so the preview never carries bank
                // 0.
                toPrevision._Num_Banco = this._BancoPredeterminado(toCli._FormaPago, toCli._Banco_Predeterminado());
                if (toPrevision._Num_Banco == 0)
                    toPrevision._Num_Banco = 1;
            }

            //Forma de pago
            toPrevision._Forma_Pago = (!string.IsNullOrWhiteSpace(this._FormaPago) ? this._FormaPago : toCli._FormaPago);

            #region "Vendedor"
            // The same code fills both salesperson and collector, unless the _Cobrador property
            // of this generator is given.
            string toVendedor = (!string.IsNullOrWhiteSpace(this._Vendedor) ? this._Vendedor : toCli._Vendedor);
            toPrevision._Vendedor = toVendedor;
            toPrevision._Cobrador = (!string.IsNullOrWhiteSpace(this._Cobrador) ? this._Cobrador : toVendedor);
            #endregion

            #region "Mandato"
            // The mandate lookup depends on the bank number, so the bank must already be set
            // above. It also updates _lMandatoDefecto by reference.
            toPrevision._Mandato = (!string.IsNullOrWhiteSpace(this._Mandato) ? this._Mandato : toCli._Consultar_Mandato_Vigente(toPrevision._Num_Banco, ref this._lMandatoDefecto));
            #endregion
        }
        /// <summary>
        /// Establece los importes totales de la previsión
        /// </summary>
        /// <param name="toPrevision">La previsión</param>
        private void ImporteTotalVencimientos(brinoria.cliente.PrevisionCobro toPrevision)
        {
            // Only one amount is set: the foreign-currency amount when working in a currency,
            // otherwise the local amount.
            if (this._lDivisa)
                toPrevision._ImporteDiv = this._ImporteDiv;
            else
                toPrevision._Importe = this._Importe;
        }


        /// <summary>
        /// Verifica si hemos pasado los vencimientos, si es el caso, los asigna. De lo contrario
        /// se asignan los vencimientos de la propia ficha del cliente
        /// </summary>
        /// <param name="toCli">Cliente</param>
        private void Vencimientos(brinoria.cliente.Cliente toCli)
        {
            // Caller-supplied instalments take precedence over the customer record. The record's
            // lists are used directly and may be modified by the Add calls below.
            if (this._Giros == null)
                this._Vencimientos = toCli._Giros();
            else
                this._Vencimientos = this._Giros;

            //Inicializamos la matriz a 1 si el usuario no ha indicado nada
            if (this._Vencimientos.Count == 0)
                this._Vencimientos.Add(0);

            //Ahora los del tipo prc
            if (this._GirosPrc == null)
                this._VencimientosPrc = toCli._GirosPrc();
            else
                this._VencimientosPrc = this._GirosPrc;

            // An empty percentage list gets one line with 100 %, so the whole amount falls in a
            // single instalment at day 0.
            if (this._VencimientosPrc.Count == 0)
                this._VencimientosPrc.Add(new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });

        }

        /// <summary>
        /// Método que provoca el recálculo del realizado para el cliente de las facturas emitidas al cliente
        /// de la previsión, teniendo en cuenta los descuentos
        /// </summary>
        private void RecalcularLimiteCredito()
        {
            // The customer code is recalculated and saved straight away.
            brinoria.cliente.Clases.clsLimiteCredito LimiteCredito = new brinoria.cliente.Clases.clsLimiteCredito();
            LimiteCredito._CodigoCliente = Convert.ToString(this._Cuenta);
            LimiteCredito._RecalcularYGuardar(true);
        }
        #endregion
    }
}
