using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Implementa un generador de previsiones de pago.
    /// Opcionalmente se puede implementa un objeto que
    /// implemente la intefaz IAsientos y a través de 
    /// esta, se realizará la gestión de facturas
    /// </summary>
    public class GeneradorPrevisionesPago : GeneradorPrevisiones, IGeneradorPrevisionesPago
    {
        #region "Atributos"
        private bool _lVencimFechaAsiento;
        private DateTime _dFechaAsiento;
        private string _cBanco = string.Empty;
        #endregion

        #region "Propiedades"
        public string _Banco
        {
            get{return _cBanco;}
            set{_cBanco = value;}
        }

        public bool _VencimFechaAsiento
        {
            get { return _lVencimFechaAsiento; }
            set { _lVencimFechaAsiento = value; }
        }

        public DateTime _FechaAsiento
        {
            get { return _dFechaAsiento; }
            set { _dFechaAsiento = value; }
        }
        #endregion

        #region "Constructores"
        private void ConstructorPrivado()
        {
            // The purchase invoice field length is read once at construction, and both
            // constructors use it.
            this._nLongFactura = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        }

        public GeneradorPrevisionesPago(IAsientos toAsiento)
        {
            this._oAsiento = toAsiento;
            ConstructorPrivado();
        }

        public GeneradorPrevisionesPago()
        {
            ConstructorPrivado();
        }
        #endregion

        #region "Métodos públicos"

        /// <summary>
        /// Realiza el proceso de generación/actualización de previsiones
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            bool lReturn = true;

            //Valido la información necesaria
            if (!this._Valid())
                return false;

            // The supplier account is read once and shared by the due-date and account-data steps.
            using (Cuenta toCli = new Cuenta(this._Cuenta))
            {
                //Obtengo los vencimientos del cliente
                this.Vencimientos(toCli);

                using (brinoria.docscompra.PrevisionPago toPrevision = new brinoria.docscompra.PrevisionPago())
                {
                    toPrevision._Proveedor = this._Cuenta;
                    toPrevision._Divisa = this._Divisa;
                    toPrevision._Cambio = this._Cambio;
                    toPrevision._Concepto = this._Concepto;
                                        

                    //Fechas de la previsión
                    this.Fechas(toPrevision);

                    //Información que se ha tomado de la ficha del cliente.
                    this.InformacionCuenta(toPrevision, toCli);

                    //Los imports de los vencimientos
                    this.ImporteTotalVencimientos(toPrevision);

                    toPrevision._Recc = this._Recc;
                    toPrevision._Empresa = this._cEmpresa;
                    // Unlike collections, the period here is _nAny and not one derived from the
                    // issue date, which keeps it in line with _QueryPrevisiones.
                    toPrevision._Ejercicio = this._nAny;
                    toPrevision._Numereb = 1;   //Siempre numereb 1

                    //Ahora las referencias (Factura, Mandato, NIF)
                    toPrevision._Factura = this._Factura;
                    toPrevision._GuidFactura = this._GuidFactura;

                    // The modified-invoice value is received but not stored on payment previews.
                    if (this._oAsiento != null)
                    {
                        string cSiiFraMod = "";
                        string cReferencia =  this.asignarReferencia(false, this._oAsiento, toPrevision._Factura, toPrevision._Proveedor, ref cSiiFraMod);                        
                        if ( !String.IsNullOrWhiteSpace(cReferencia))
                            toPrevision._Referencia = cReferencia;
                    }

                    //Ahora obtenemos los vencimientos que debemos generar, que serán los de la factura
                    //Los cuales se ha extraído su información a GirosPrc y Giros, según se ha pasado el porcentaje (Giros)
                    //o sin porcentaje (Girospcr)
                    List<LineaGiro> laVencimientos = null;
                    List<brinoria.docscompra.PrevisionPago> laprevisioneres = new List<brinoria.docscompra.PrevisionPago>();

                    if (this._Giros != null)
                    {
                        laVencimientos = CONTABILIDAD._Giros2GirosPrc(this._Vencimientos);
                    }
                    else
                    {
                        laVencimientos = this._VencimientosPrc;
                    }

                    toPrevision.Generar_Vencimientos(laVencimientos);
                }
            }
            

            return lReturn;
        }
        #endregion

        #region "Métodos protegidos"
        /// <summary>
        /// Unlike collections, the invoice date is not required here. _Factura must not be null,
        /// because it is trimmed before the checks.
        /// </summary>
        protected internal override bool _Valid()
        {
            this._Mensaje_Error = string.Empty;

            string cFactura = this._Factura.Trim();
            if (String.IsNullOrWhiteSpace( this._Cuenta) )
            {
                this._Mensaje_Error = "No se ha especificado el proveedor para la generación de las previsiones de la factura " + cFactura;
                return false;
            }

            //No obligo a pasar la fecha de operación pq puedo tomar la fecha de factura como
            //la fecha de operación
            return base._Valid();
        }

        /// <summary>
        /// Generación del query para la verificación de que una factura ya tiene
        /// las previsiones generadas
        /// </summary>
        /// <returns></returns>
        protected internal override string _QueryPrevisiones()
        {
            // The key includes the supplier, so the same invoice number from different suppliers
            // does not collide.
            string cQuery = "Select factura " +
                            " From " + brinoria.db.DB.SQLDatabase("comunes", "previs") +
                            " Where empresa = " + brinoria.db.DB.SQLString(this._cEmpresa) +
                            " and factura = " + brinoria.db.DB.SQLString(this._Factura) +
                            " and proveedor = " + brinoria.db.DB.SQLString(this._Cuenta) +
                            " and periodo = " + brinoria.db.DB.SQLString(this._nAny);

            return cQuery;
        }
        #endregion

        #region "Métodos privados"
        /// <summary>
        /// Establece las fechas de la previsión
        /// </summary>
        /// <param name="toPrevision">Objeto de tipo Pago</param>
        private void Fechas(brinoria.docscompra.PrevisionPago toPrevision)
        {
            //Fecha de emisión
            toPrevision._Fecha_Emision = Convert.ToDateTime(this._FechaFactura);

            //Pa operación
            DateTime dFOperacion = this._FechaOperacion.HasValue ? Convert.ToDateTime(this._FechaOperacion) : Convert.ToDateTime(this._FechaFactura);
            toPrevision._Fecha_Operacion = dFOperacion;
            
            //Fecha de vencimiento
            DateTime dFVencimiento = (this._VencimFechaAsiento ? Convert.ToDateTime(this._FechaAsiento) :
                                     (this._VencimPorFechaFactura ? Convert.ToDateTime(this._FechaFactura) : 
                                     (this._VencimPorFechaOperacion ? dFOperacion : Convert.ToDateTime(this._FechaFactura))));
            
            toPrevision._Fecha_Vencim = dFVencimiento;
        }

        /// <summary>
        /// Obtiene la información de la cuenta y se la asigna a la previsión
        /// </summary>
        /// <param name="toPrevision">Previsión</param>
        /// <param name="toCuenta">Ficha de la cuenta</param>
        private void InformacionCuenta(brinoria.docscompra.PrevisionPago toPrevision, Cuenta toCuenta)
        {
            //Banco de la tabla de previsiones
            if (this._NumBanco != null)
                toPrevision._Num_Banco = Convert.ToInt32(this._NumBanco);
            else
            {
                // When no bank was given, it is taken from the account's billing and bank data. A
                // result of 0 is replaced by 1.
                toPrevision._Num_Banco = this._BancoPredeterminado(toCuenta._DatosRelacionados._DatosFacturacion._FormaPago, toCuenta._DatosRelacionados._DatosBancarios._Banco_Predeterminado());

                //El banco 0 no debe informarse por defecto
                if (toPrevision._Num_Banco == 0)
                    toPrevision._Num_Banco = 1;
            }

            // The payment method always comes from the account; no override is offered.
            toPrevision._Forma_Pago = toCuenta._DatosRelacionados._DatosFacturacion._FormaPago;

            //Banco pagador, lo toma de los datos adicionales del asiento. Si no, de la ficha de la cuenta.
            string lcBancoPagador = this._Banco.Trim();
            // The paying bank given by the caller, once trimmed, wins. An empty or blank value
            // falls back to the account's billing bank.
            toPrevision._Banco = (string.IsNullOrEmpty(lcBancoPagador) ? toCuenta._DatosRelacionados._DatosFacturacion._Banco : lcBancoPagador);
        }

        /// <summary>
        /// Establece los importes totales de la previsión
        /// </summary>
        /// <param name="toPrevision">La previsión</param>
        private void ImporteTotalVencimientos(brinoria.docscompra.PrevisionPago toPrevision)
        {
            if (this._lDivisa)
                toPrevision._ImporteDiv = this._ImporteDiv;
            else
                toPrevision._Importe = this._Importe;
        }

        /// <summary>
        /// Verifica si hemos pasado los vencimientos, si es el caso, los asigna. De lo contrario
        /// se asignan los vencimientos de la propia ficha de la cuenta
        /// </summary>
        /// <param name="toCuenta">Cuenta</param>
        private void Vencimientos(Cuenta toCuenta)
        {
            // The supplier lists may be null, so they are normalised before counting, unlike on
            // the collection side.
            if (this._Giros == null)
                this._Vencimientos = toCuenta._DatosRelacionados._Giros._Giros();
            else
                this._Vencimientos = this._Giros;

            //Inicializamos la matriz a 1 si el usuario no ha indicado nada
            if (this._Vencimientos == null)
                this._Vencimientos = new List<int>();
            if (this._Vencimientos.Count == 0)
                this._Vencimientos.Add(0);

            //Ahora los del tipo prc
            if (this._GirosPrc == null)
                this._VencimientosPrc = toCuenta._DatosRelacionados._Giros._GirosPrc();
            else
                this._VencimientosPrc = this._GirosPrc;

            if (this._VencimientosPrc == null)
                this._VencimientosPrc = new List<LineaGiro>();
            // An empty list falls back to one line with 100 % due at day 0.
            if (this._VencimientosPrc.Count == 0)
                this._VencimientosPrc.Add(new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });

        }
        #endregion
    }
}
