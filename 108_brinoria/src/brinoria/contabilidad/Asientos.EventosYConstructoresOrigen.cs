namespace brinoria.contabilidad
{
#pragma warning disable 1591

    using System;
    using Newtonsoft.Json;

    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.docscompra;
    using brinoria.empresa;
    using brinoria.usuario; using brinoria.@global;
    using brinoria.formul; 
    using CallaBex.S50.CloudId;
    using brinoria.tpv; 
    using CallaBex.ERP.SEPA;
    /// <summary>
    /// Este objeto sirve para trabajar con los asientos de apunte de facturas de compra/venta.<para />
    /// Tipos:<para />
    /// 11 - Alta directa factura venta (.siv)
    /// 12 - Alta facturas venta (directo fac) con/sin postit o grabación asientos con error validación
    /// 13 - Anulación factura venta
    /// 14 - Cobros venta
    /// 21 - Alta directa factura compra (.sic)
    /// 22 - Alta facturas compra (directo fac) con/sin postit o grabación asientos con error validación
    /// 23 - Anulación factura compra
    /// 24 - Pagos de compra
    /// 4 - Alta por albarán facturados
    /// </summary> 
    public partial class Asientos : IAsientos
        , IDivisaOperable
        , IGestionDocumental
        , IAddons
        , IDisposable
    {



        #region EVENTOS

        /// <summary>
        /// Raised when line fields change, so subscribers can react to edits of the entry lines.
        /// </summary>
        public event _EventCamposLinChangeHandler _EventCamposLinChange;

        #endregion EVENTOS

        /// <summary>
        /// Método constructor de un asiento a partir de una asientos ya existente.<para />
        /// Se le pasa el código del asiento que debe cargar.
        /// <para />
        /// Se le debe indicar el tipo de origen del asiento motivo por el cual se llama
        /// a esta función de creación del objeto Asiento.
        /// </summary>
        /// Ejemplo:
        /// <para/>
        /// tcAsi = 12/00000100
        /// oAsiento = new Asientos(lcAsi, eTipoOrigenAsiento.Directo);
        /// <para/>
        public Asientos(string tcAsi, eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto) : this()
        {
            ConstructorAsiOrigen(tcAsi, teOrigenAsiento);
        }

        public Asientos(string tcAsi, eTipoOrigenAsiento teOrigenAsiento, IFormBase toForm) : this()
        {
            ConstructorAsiOrigen(tcAsi, teOrigenAsiento);

            // The form is assigned only after the entry has been loaded, so nothing run during
            // loading can use this form; it is still unset at that point.
            _oForm = (FormBase)toForm;
        }

        private void ConstructorAsiOrigen(string tcAsi, eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto)
        {
            // A repetition origin only sets the repeated-invoices flag and then continues as
            // Defecto, so initialization and loading never receive RepeticionFactura itself.
            if (teOrigenAsiento == eTipoOrigenAsiento.RepeticionFactura)
            {
                //Caso excepcional de tipo de asiento que llega a todos proveedores por temas de apertura de factura
                _llRepeticionFacturas = true;
                teOrigenAsiento = eTipoOrigenAsiento.Defecto;
            }

            // Initialization must run before loading so that the load starts from the reset state
            // for this origin and does not overwrite what it loads.
            Inicializar_Constructor(teOrigenAsiento);

            // Creación del asiento según el código que nos llega
            _Load(tcAsi);
        }

        /// <summary>
        /// Método constructor para un asiento nuevo (llamado a _New). <para />
        /// Se le debe indicar el tipo de origen del asiento motivo por el cual se llama
        /// a esta función de creación del objeto Asiento.
        /// </summary>
        /// Ejemplo:<para/>
        /// lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa")<para/>
        /// ldtFecha =  DateTime.ParseExact(EW_GLOBAL._GetVariable("wd_fechaultimoasiento"),"dd/MM/yyyy",null)<para/>
        /// oAsiento = new Asientos(lcEmpresa, ldtFecha);
        /// <para/>
        public Asientos(string tcEmpresa, DateTime tdtFecha, eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto)
            : this()
        {
            // Inicializar las variables locales
            Inicializar_Constructor(teOrigenAsiento);
            // Company and date are set after initialization, so the defaults applied there do not
            // overwrite them.
            _Empresa = tcEmpresa;
            _Fecha = tdtFecha;
        }

        /// <summary>
        /// Destructor del objeto 'Asientos'
        /// </summary>
        ~Asientos()
        {
            // The finalizer releases the document lock when the object is collected, so an entry
            // that is never explicitly released does not stay locked.
            _Bloquear_Documento(false);
        }

        /// <summary>
        /// Inicializar un nuevo asiento.<para />
        /// Parámetro opcional para indicar el Tipo de Origen del nuevo asiento.
        /// </summary>
        public bool _New(eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto)
        {
            // Reuses the company already held by the object, so the new entry stays in the same
            // company as the current one.
            return this._New(this._lcEmpresa, teOrigenAsiento);
        }
    }
}
