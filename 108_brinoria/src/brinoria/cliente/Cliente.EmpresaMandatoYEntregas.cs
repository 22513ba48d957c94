/*
 * Keeps two client-related child collections: the company codes allowed under a mandate, and the
 * on-account payments ("entregas") of a client, which can be invoiced, posted to accounting and
 * deleted. EmpresasMandato stores one row per company in the Comunes table Mandemp. Each row's
 * company setter normalises the code and rejects codes that fail validation or whose company type
 * is not "Normal". EntregasCliente specialises EntregasFactura with the owning Cliente: it takes
 * the client's name, NIF, e-mail, VAT type and payment method from _ewMantePrincipal. Invoicing
 * either hands a ParamGenFactVenta to CONTABILIDAD or builds and posts a full obveVanFRA sales
 * document, and deletion removes the related entry and sales document.
 */
using brinoria.articulo;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static brinoria.cliente.Cliente;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
  public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones,IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
  {
    public partial class EmpresasMandato : ewManteTRel<EmpresasMandato.EmpresaMandato, EmpresasMandato.Clave>
    {
      /// <summary>
      /// Key of a mandate row: the mandate code filters the collection and the line number tells
      /// rows apart within it.
      /// </summary>
      public class Clave : IClaves
      {
        public ClaveTRel _Mandato { get; set; }
        public ClaveTRel _Linia { get; set; }

        public Clave()
        {
          _Mandato = new ClaveTRel();
          _Mandato._EsFiltro = true;
          _Mandato._EsCampoLinea = false;

          _Linia = new ClaveTRel();
          _Linia._EsFiltro = false;
          _Linia._EsCampoLinea = true;

          _Mandato._Valor = "";
          _Linia._Valor = 0;
        }
      }

      /// <summary>
      /// Builds a collection for tcMandatoNew and copies only the company codes of this collection
      /// into it as new items. _Load runs first, so the copies are added after any rows the target
      /// mandate already has.
      /// </summary>
      public EmpresasMandato _Clonar(string tcMandatoNew)
      {
        var loEmpresasMandato = new EmpresasMandato(tcMandatoNew);

        loEmpresasMandato._Load();

        foreach (var loCampos in _Items)
        {
          // Each code goes through the _Empresa setter again and is normalised and validated as a
          // fresh entry.
          loEmpresasMandato._NewItem()._Empresa = loCampos._Empresa;
        }

        return loEmpresasMandato;
      }

      #region METODOS DE NEGOCIO

      /// <summary>
      /// One company line of a mandate; its _Empresa setter checks a value only once the row has a
      /// parent collection.
      /// </summary>
      public class EmpresaMandato : ILinTRel
      {
        #region Atributos

        private string _cMandato = "";
        private int _nLinia;
        private string _cEmpresa = "";
        private string _cNombreEmpresa = "";
        /// <summary>
        /// Owning collection, set through _Parent; the validation in _Empresa needs it.
        /// </summary>
        private EmpresasMandato loParent;

        #endregion Atributos

        #region Constructors

        public EmpresaMandato()
        {
        }

        #endregion Constructors

        public string _Mandato
        {
          get { return _cMandato; }
          set { _cMandato = value; }
        }

        public int _Linia
        {
          get { return _nLinia; }
          set { _nLinia = value; }
        }

        /// <summary>
        /// Null or whitespace values skip the padding but are still compared and stored.
        /// </summary>
        public string _Empresa
        {
          get { return _cEmpresa; }
          set
          {
            // Without a parent the value is stored as given, with no trimming, padding or
            // validation.
            if (loParent != null)
            {
              // The name is captured before validation so it can be put back when the new code is
              // rejected.
              var lcNombreEmpOrig = _cNombreEmpresa;
              if (!string.IsNullOrWhiteSpace(value))
              {
                // Codes shorter than two characters get leading zeros: "5" becomes "05" and " 7 "
                // becomes "07". PadLeft never truncates, so "123" stays "123".
                value = value.Trim().PadLeft(2, '0');
              }

              if (value != _cEmpresa)
              {
                // When the parent's check returns true, the previous code is kept and the new one
                // is dropped.
                if (loParent.CamposTRel_Validar_Valor("_Empresa", value, this) == true)
                {
                  value = _cEmpresa;
                }
                else if (loParent != null && !loParent._bIsLoading && Convert.ToString(DB.SQLValor("empresa", "codigo", value, "tipo", "GESTION")).Trim() != "Normal")
                {
                  // The error box is shown only when the collection is bound to a grid, so
                  // non-interactive use rejects silently.
                  if (((EmpresasMandato)_Parent)._Grid != null)
                  {
                    FUNCTIONS._MessageBox("No está permitida la declaración de empresas consolidadas.",
                                          "Empresas por mandato",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error,
                                          MessageBoxDefaultButton.Button1,
                                          null);
                  }

                  // Reverting both code and name keeps the row as it was before the rejected edit.
                  _cNombreEmpresa = lcNombreEmpOrig;
                  value = _cEmpresa;
                }
              }
            }

            if (_cEmpresa != value)
            {
              _cEmpresa = value;
            }
          }
        }

        public string _NombreEmpresa
        {
          get { return _cNombreEmpresa; }
          set { _cNombreEmpresa = value; }
        }

        /// <summary>
        /// A row counts as filled only when it has a non-blank company code.
        /// </summary>
        public bool Fila_Plena()
        {
          return !string.IsNullOrWhiteSpace(_Empresa);
        }

        #endregion METODOS DE NEGOCIO

        #region CONTROL BD

        public object _Parent
        {
          get { return loParent; }

          // The cast throws InvalidCastException for any non-null object that is not an
          // EmpresasMandato.
          set { loParent = (EmpresasMandato)value; }
        }

        #endregion CONTROL BD
      }

      #region CONTROL BD

      /// <summary>
      /// Maps the collection to the Comunes table Mandemp. The Mandato and Linia columns carry the
      /// key, Empresa is the editable and validated column, and _NombreEmpresa shows the company
      /// name.
      /// </summary>
      private void crearEstructura()
      {
        _DataBase = "Comunes";
        _Tabla = "Mandemp";
        _OrdenarPor = "";
        _Condicion = "";
        _Titulo_Browser = "";
        _AddCampoTRel("_Mandato", "Mandato", false, true, false, "", gridColumnsTypes.Texto, null, 0, null);
        _AddCampoTRel("_Linia", "Linia", false, true, false, "", gridColumnsTypes.Texto, null, 0, null);
        // Company column: padded with '0' and duplicates within the mandate refused. It is checked
        // against GESTION.EMPRESA by CODIGO, and NOMBRE is copied into _NombreEmpresa.
        ewCampoTRel loCampoEmpresa = _AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
        loCampoEmpresa._AnchoColumna = 6;
        loCampoEmpresa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        loCampoEmpresa._Editable = true;
        loCampoEmpresa._Error_Duplicados = "El código de empresa introducido ya está declarado.";
        loCampoEmpresa._Error_Validar_Dato = "El código de empresa introducido no existe.";
        loCampoEmpresa._ExpandirPunto = false;
        loCampoEmpresa._FormatString = "";
        loCampoEmpresa._PermiteDuplicados = false;
        loCampoEmpresa._Relleno = '0';
        loCampoEmpresa._TipoColumna = gridColumnsTypes.Texto;
        loCampoEmpresa._Titulo = "Empresa";
        loCampoEmpresa._Updatable = true;
        // Validation is also requested while rows are being loaded. The setter's own "Normal" type
        // check, by contrast, is skipped during loading.
        loCampoEmpresa._Validar_Asignar_Cargando = true;
        loCampoEmpresa._Validar_Dato_BaseDatos = "GESTION";
        loCampoEmpresa._Validar_Dato_Tabla = "EMPRESA";
        loCampoEmpresa._Validar_Dato_Clave = "CODIGO";
        loCampoEmpresa._Validar_Dato_Campos = "NOMBRE";
        loCampoEmpresa._Validar_Dato_CampoTRel_Asignar = "_NombreEmpresa";
        loCampoEmpresa._Error_Validar_Dato = "El código de empresa introducido introducido no existe.";
        loCampoEmpresa._Visible = true;
        loCampoEmpresa._Browser = new btBrowser();
        loCampoEmpresa._Browser._Campos = "Codigo,Nombre";
        loCampoEmpresa._Browser._Campo_Predet = "Nombre";
        loCampoEmpresa._Browser._Clave = "Codigo";
        loCampoEmpresa._Browser._DataBase = "gestion";
        loCampoEmpresa._Browser._Tabla = "empresa";
        loCampoEmpresa._Browser._Titulo = "Listado de empresas";
        loCampoEmpresa._Browser._Titulos_Campos = "Código,Nombre";
        // The picker lists only companies of tipo "Normal", the same rule the _Empresa setter
        // enforces on typed codes.
        loCampoEmpresa._Browser._Condicion = " tipo = " + DB.SQLString("Normal");
        loCampoEmpresa._Browser.NombreMantenimiento = "EMPRESA";
        loCampoEmpresa._Browser._Tooltip = "Acceder al listado de empresas";
        loCampoEmpresa._Mante = new btMante();
        loCampoEmpresa._Mante._NombreManteNet = "EMPRESA";
        loCampoEmpresa._Mante._Tooltip = "Acceder al mantenimiento de empresas";

        // Display column holding the name filled in by the company lookup.
        _AddCampoTRel("_NombreEmpresa", "", true, false, false, "Nombre empresa", gridColumnsTypes.Texto, null, 0, null);
      }

      #endregion CONTROL BD
    }

    #region Clases adicionales para Historiales

    public partial class EntregasCliente : EntregasFactura
    {
      #region METODOS DE NEGOCIO

      /// <summary>
      /// Read once when the object is built. When true, _FacturarValidarEntrega also requires the
      /// client to have a payment method.
      /// </summary>
      private bool lFacEntCli = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli"));

      #region Constructors

      public EntregasCliente() : base() { _Initialize(); }
      public EntregasCliente(string tcCodigoCliente) : base(tcCodigoCliente) { _Initialize(); }

      public EntregasCliente(string tcCodigoCliente, string tcFactura) : base(tcCodigoCliente, tcFactura) { _Initialize(); }

      #endregion Constructors

      /// <summary>
      /// Every constructor calls this, so all instances print with the FACTUVEN report and the same
      /// preview title.
      /// </summary>
      private void _Initialize()
      {
        _cReportBase = "FACTUVEN";
        _cReportTitlePreview = "Entregas de cliente";
      }

      #region FACTURAR

      public override string _EmailEnvio
      {
        get
        {
          // Empty when no principal maintenance is attached. Otherwise the principal is expected
          // to be a Cliente, and the cast throws for any other type.
          return _ewMantePrincipal != null ? ((Cliente)_ewMantePrincipal)._Email : string.Empty;
        }
      }

      /// <summary>
      /// Actualiza los datos adiciones del FACTUVEN para que se grave el asiento generado.
      /// </summary>
      private void ActualizarDatosAdicionalesAsiento(EntregasFacturaImpresion toEntregaImpresion, ParamGenFactVenta loCfg)
      {
        // Runs only after a successful CONTABILIDAD._GenerarFacturaVenta, because it writes to the
        // entry stored in loCfg._AsientoGenerado.
        if (toEntregaImpresion._DatosAdicionalesFactura != null)
        {
          loCfg._AsientoGenerado._DatosAdicionalesFactura._Clonar(toEntregaImpresion._DatosAdicionalesFactura);
          loCfg._AsientoGenerado._DatosAdicionalesFactura._Save();

        }
      }

      /// <summary>
      /// Genera el objeto gobierno.
      /// </summary>
      private ParamGenFactVenta FacturarGenerador(EntregasFacturaImpresion toEntregaImpresion)
      {
        // The entry date and the invoice date are both the printing form's invoice date. One flag
        // from the form drives both posting the payment and showing the bank payment date.
        ParamGenFactVenta loParamGenFactVenta = new ParamGenFactVenta
        {
          _IvaIncluido = true,
          _FechaAsiento = toEntregaImpresion._FechaFactura,
          _FechaFactura = toEntregaImpresion._FechaFactura,
          _Factura = toEntregaImpresion._Factura,
          _ContabilizarCobro = toEntregaImpresion._ContabilizarCobroPago,
          _PresentarFechaBancoCobro = toEntregaImpresion._ContabilizarCobroPago,
        };

        return loParamGenFactVenta;
      }

      /// <summary>
      /// Determina el tipo de concepto
      /// </summary>
      /// <param name="toEntrega">Entrega</param>
      /// <param name="toParamGenFactVenta">Parámetros generación</param>
      private void FacturarConcepto(Entrega toEntrega, ref ParamGenFactVenta toParamGenFactVenta)
      {
        // With concepto "ANTICIPO" and invoice "A123", the debit text is "ANTICIPO S/ FRA. [A123]
        // " and the credit text is the same followed by the client's trimmed name.
        string lcConceptoFactura = toEntrega._Concepto.Trim() + " ";
        string lcNumeroFactura = "S/ FRA. [" + toParamGenFactVenta._Factura.Trim() + "] ";

        toParamGenFactVenta._DefinicionDebe = lcConceptoFactura + lcNumeroFactura;
        toParamGenFactVenta._DefinicionHaber = lcConceptoFactura + lcNumeroFactura + _NombreCuenta();
      }

      /// <summary>
      /// Checks in order and stops at the first failure, leaving its text in _Error_Message. The
      /// order is the base checks, a blank client code, a ledger account unknown to _ExisteCuenta,
      /// and a missing payment method when wl_fac_ent_cli is set.
      /// </summary>
      public override bool _FacturarValidarEntrega(Entrega toEntrega)
      {
        if (base._FacturarValidarEntrega(toEntrega) == false) return false;

        if (string.IsNullOrWhiteSpace(toEntrega._Codigo))
        {
          _Error_Message = "La cuenta de cliente está vacía.";
          return false;
        }
        else if (!_ExisteCuenta(toEntrega._Cuenta))
        {
          _Error_Message = "No se ha podido crear la cuenta de la entrega del cliente.";
          return false;
        }
        else if (lFacEntCli && string.IsNullOrWhiteSpace(((Cliente)_ewMantePrincipal)._FormaPago))
        {
          _Error_Message = "La forma de pago del cliente debe estar rellena.";
          return false;
        }

        return true;
      }

      public override string _ExisteCuentaNombre()
      {
        return "ENTREGAS A CUENTA CLIENTE ";
      }

      public override string _ExisteCuentaObservacion()
      {
        return "CUENTA GENERADA AUTOMÁTICAMENTE POR ENTREGAS A CLIENTES";
      }

      /// <summary>
      /// Requires _ewMantePrincipal to be a Cliente; the credit text built in FacturarConcepto uses
      /// this name.
      /// </summary>
      public override string _NombreCuenta()
      {
        return ((Cliente)_ewMantePrincipal)._Nombre.Trim();
      }

      public override string _NifCuenta()
      {
        return ((Cliente)_ewMantePrincipal)._NIF.Trim();
      }

      /// <summary>
      /// The VAT type from the base class takes precedence. The client's own type is used only when
      /// the base returns null or whitespace.
      /// </summary>
      public override string _GetTipoIva()
      {
        string lcTipo = base._GetTipoIva();

        if (string.IsNullOrWhiteSpace(lcTipo))
        {
          lcTipo = ((Cliente)_ewMantePrincipal)._TipoIVA;
        }

        return lcTipo;
      }

      public override string _GetCuentaEntregas()
      {
        return Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEnt"));
      }

      /// <summary>
      /// Currency read once when the object is built and passed to both invoicing paths.
      /// </summary>
      private string _cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

      /// <summary>
      /// Posts the payment as an accounting invoice without creating a sales document. Validation,
      /// VAT and contra-account tables, the parameter object and the entry texts are prepared in
      /// that order before CONTABILIDAD generates the invoice.
      /// </summary>
      public override bool _Facturar(Entrega toEntrega, EntregasFacturaImpresion toEntregaImpresion)
      {
        if (_FacturarValidarEntrega(toEntrega) == false)
        {
          return false;
        }

        DataTable ldtTiposIva = _FacturarTipoIva(toEntrega);
        DataTable ldtContraPartidas = _FacturarContrapartida(toEntrega);

        ParamGenFactVenta loParamGenFactVenta = FacturarGenerador(toEntregaImpresion);
        loParamGenFactVenta._DtTiposIva = ldtTiposIva;
        loParamGenFactVenta._DtContraPartidas = ldtContraPartidas;
        loParamGenFactVenta._Cliente = toEntrega._Codigo;
        // A payment carries no prompt-payment discount, so the percentage is always 0.
        loParamGenFactVenta._PrcDtoPP = 0;
        loParamGenFactVenta._Divisa = _cDivisa;

        FacturarConcepto(toEntrega, ref loParamGenFactVenta);

        bool llResultado = CONTABILIDAD._GenerarFacturaVenta(loParamGenFactVenta);

        if (llResultado)
        {
          // The payment is linked to the generated entry before the extra invoice data are copied
          // onto that entry.
          _FacturarActualizarEntrega(toEntrega, loParamGenFactVenta._AsientoGenerado);
          ActualizarDatosAdicionalesAsiento(toEntregaImpresion, loParamGenFactVenta);
        }
        else
        {
          //recupero el número de factura guardado
          CONTABILIDAD._Resta_Numero_Factura_Venta(toEntrega._Empresa, loParamGenFactVenta._Factura);
          // CONTABILIDAD's own error text is preferred; the generic message appears only when that
          // text is blank.
          if (!string.IsNullOrWhiteSpace(CONTABILIDAD._Error_Message))
          {
            _Error_Message = CONTABILIDAD._Error_Message;
          }
          else
          {
            _Error_Message = "Se ha producido un error en la generación de la factura de la entrega.";
          }
        }

        // Both tables are disposed on success and on failure alike.
        FUNCTIONS._DisposeDatatable(ldtTiposIva);
        FUNCTIONS._DisposeDatatable(ldtContraPartidas);

        return llResultado;
      }

      /// <summary>
      /// Instead of a bare accounting entry, creates a complete obveVanFRA sales invoice with one
      /// line for the payment, saves it, and then posts it. Any failure after _New deletes that
      /// document and clears the payment's invoice number.
      /// </summary>
      public override bool _Facturar_FacturaDirecta(Entrega toEntrega, EntregasFacturaImpresion toEntregaImpresion)
      {
        bool llResultado = true;

        if (_FacturarValidarEntrega(toEntrega) == false) { return false; }

        DataTable ldtTiposIva = _FacturarTipoIva(toEntrega);
        DataTable ldtContraPartidas = _FacturarContrapartida(toEntrega);

        ParamGenFactVenta loParamGenFactVenta = FacturarGenerador(toEntregaImpresion);
        loParamGenFactVenta._DtTiposIva = ldtTiposIva;
        loParamGenFactVenta._DtContraPartidas = ldtContraPartidas;
        loParamGenFactVenta._Cliente = toEntrega._Codigo;
        loParamGenFactVenta._PrcDtoPP = 0;
        loParamGenFactVenta._Divisa = _cDivisa;

        FacturarConcepto(toEntrega, ref loParamGenFactVenta);

        obveVanFRA loDocVenta;
        string tcNumFactura;
        string tcLetraFactura;
        ewMascara loMascara;
        Cliente loCliente;

        loDocVenta = new obveVanFRA();
        // The invoice code is right-aligned to ten characters and split into series and number.
        // "AB00001234" gives series "AB" and number "00001234"; "1234" becomes "      1234",
        // giving series "  " and number "    1234".
        tcNumFactura = loParamGenFactVenta._Factura.Trim().PadLeft(10).Substring(2, 8);
        tcLetraFactura = loParamGenFactVenta._Factura.Trim().PadLeft(10).Substring(0, 2);
        // The client record is loaded only to copy its equivalence-surcharge setting into the
        // invoice footer.
        loCliente = new Cliente(loParamGenFactVenta._Cliente);

        llResultado = loDocVenta._New(toEntrega._Empresa, tcLetraFactura, tcNumFactura);
        if (llResultado)
        {
          loMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
          loDocVenta._Fecha = loParamGenFactVenta._FechaFactura;
          loDocVenta._ContabilizarCobroFecha = loParamGenFactVenta._FechaFactura;
          loDocVenta._Cabecera._Fecha = loParamGenFactVenta._FechaFactura;
          loDocVenta._Cabecera._FechaFac = loParamGenFactVenta._FechaFactura;
          loDocVenta._Cabecera._Cliente = loParamGenFactVenta._Cliente;
          loDocVenta._Pie._RecEquiv = loCliente._Recargo;
          loDocVenta._Cabecera._Divisa = toEntrega._Moneda;
          loDocVenta._Cabecera._IvaInc = true;
          loDocVenta._Cabecera._SIIFraMod = (toEntregaImpresion?._DatosAdicionalesFactura?._DatosGenerales?._SIIFraMod ?? string.Empty);

          // Carriage is marked manual with amount 0, and the prompt-payment discount is 0, so the
          // total is just the payment line.
          loDocVenta._Pie._Portes._Manual = true;
          loDocVenta._Pie._DtoPP = 0;
          loDocVenta._Pie._Portes._Importe = 0;

          obveVanLinFRA loEntregaAL = new obveVanLinFRA(loDocVenta);
          loEntregaAL._TipoIva = toEntrega._TipoIva;
          // One unit priced VAT-included at the payment amount, with no discounts or commission,
          // so the line reproduces the payment exactly.
          loEntregaAL._Unidades = 1;
          var loTipoIVA = new TipoIVA();
          loTipoIVA._Codigo = loEntregaAL._TipoIva;
          loEntregaAL._PrecioIva = toEntrega._Entrega;
          loEntregaAL._Definicion = toEntrega._Concepto;
          loEntregaAL._Dto1 = 0;
          loEntregaAL._Dto2 = 0;
          loEntregaAL._Cuenta = toEntrega._Cuenta;
          loEntregaAL._Comision = 0;
          loEntregaAL._ImpCom = 0;
          loDocVenta._AddLinea(loEntregaAL);
        }

        toEntregaImpresion._PropagarOtrosDatosEntregaAFactura(loDocVenta);

        // Saving is attempted only when _New succeeded.
        llResultado = llResultado && loDocVenta._Save();

        if (llResultado)
        {
          // Writes the invoice number onto the saved payment row before posting.
          UpdateFacturaEntrega(loDocVenta._Cabecera._Factura, toEntrega);

          loDocVenta._ContabilizarCobro = loParamGenFactVenta._ContabilizarCobro;
          loDocVenta._PresentarEntregasACuentaCliente = false;
          loDocVenta._FacturandoCobroPago = true;
          // Messages are shown only when the invoice year falls before the first-period year or
          // after the last-period year, and are switched off again once posting returns.
          loDocVenta._MostrarMensajes = (Convert.ToDateTime(loDocVenta._Cabecera._FechaFac).Year < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year) || (Convert.ToDateTime(loDocVenta._Cabecera._FechaFac).Year > Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).Year);
          llResultado = loDocVenta._Contabilizar();
          loDocVenta._MostrarMensajes = false;

          if (llResultado)
          {
            if (toEntregaImpresion._DatosAdicionalesFactura != null)
            {
              // The operation date is set to the invoice date before the extra data are copied
              // onto the sales document.
              toEntregaImpresion._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = loDocVenta._Cabecera._FechaFac;
              loDocVenta._DatosAdicionalesFactura._Clonar(toEntregaImpresion._DatosAdicionalesFactura);
              loDocVenta._DatosAdicionalesFactura._Save();
            }

            // The payment keeps the entry and invoice number of the posted document, and the
            // owning collection is saved to persist them.
            toEntrega._Asi = loDocVenta._Asi;
            toEntrega._Factura = loDocVenta._Cabecera._Factura;

            ((EntregasFactura)toEntrega._Parent)._Save();
          }
        }

        if (!llResultado)
        {
          if (!string.IsNullOrWhiteSpace(loDocVenta._Mensaje_Error))
          {
            // The document's message about a future-dated invoice not being certified is replaced
            // by one that names the selected date and says certification is impossible.
            loDocVenta._Mensaje_Error = loDocVenta._Mensaje_Error.Replace("La fecha de la factura " + loDocVenta._Letra + (loDocVenta._Numero) + " a certificar es posterior a la fecha del sistema, se dejará como factura no certificada.", "La fecha seleccionada " + loDocVenta._Fecha.Date.ToShortDateString() + " para a certificar es posterior a la fecha del sistema. Imposible certificar.");
            _Error_Message = loDocVenta._Mensaje_Error;
          }
          else
          {
            _Error_Message = "Se ha producido un error en la generación de la factura de la entrega.";
          }

          // The unposted document is removed, and the payment loses its invoice number, which is
          // persisted by saving the owning collection.
          loDocVenta._Delete(true);
          toEntrega._Factura = "";

          ((EntregasFactura)toEntrega._Parent)._Save();
        }


        FUNCTIONS._DisposeDatatable(ldtTiposIva);
        FUNCTIONS._DisposeDatatable(ldtContraPartidas);

        return llResultado;
      }

      /// <summary>
      /// Sets the factura column of the client's payment row in GESTION.ENTRE_CL. Only rows whose
      /// n_factura is empty are touched, so payments already invoiced that way are left unchanged.
      /// </summary>
      private bool UpdateFacturaEntrega(string tcFactura, Entrega toEntrega)
      {
        bool llResultado = true;
        StringBuilder lcSql = new StringBuilder();
        DataTable ldt = new DataTable();

        lcSql.Append(@"
                    UPDATE " + DB.SQLDatabase("GESTION", "ENTRE_CL") + @"  
                    SET factura = " + DB.SQLString(tcFactura) + @"
                    WHERE empresa = " + DB.SQLString(toEntrega._Empresa) + @" AND cliente = " + DB.SQLString(toEntrega._Codigo) + @" AND linia = " + DB.SQLString(toEntrega._Linia) + @" AND n_factura = ''
                    ");

        if (lcSql.Length > 0)
        {
          llResultado = DB.SQLExec(lcSql.ToString());
        }

        return llResultado;
      }

      #endregion FACTURAR

      #region BORRAR

      /// <summary>
      /// Returns "" when the invoice has no provisions in a grouping ("refundir") for the current
      /// company and the year of wd_periodoini. Otherwise it returns a message telling the user to
      /// undo those groupings first.
      /// </summary>
      public override string _EntregaRefundida(string tcCliente, string tcFactura)
      {
        string lcFactura = string.Empty;
        DataTable ldtPrevisiones = new DataTable();

        DB.SQLExec("SELECT MAX(factura) AS factura, MAX(refundir) AS refundir FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                   " WHERE empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
                   " AND cliente = " + DB.SQLString(tcCliente) +
                   " AND factura = " + DB.SQLString(tcFactura.TrimEnd()) +
                   "And Periodo = " + DB.SQLString(Convert.ToString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year)) +
                   " AND refundir != '' GROUP BY refundir", ref ldtPrevisiones);

        // GROUP BY refundir yields one row per grouping.
        if (ldtPrevisiones != null && ldtPrevisiones.Rows.Count > 0)
        {
          foreach (DataRow ldrRow in ldtPrevisiones.Rows)
          {
            lcFactura = Convert.ToString(ldrRow["factura"]) + Environment.NewLine;
          }

          lcFactura = "La factura " + tcFactura.Trim() + Environment.NewLine +
                      "tiene previsiones asociadas a las siguientes agrupaciones: " + Environment.NewLine +
                      lcFactura + Environment.NewLine +
                      "Antes de borrar la factura tendrá que deshacer dichas agrupaciones.";
        }

        FUNCTIONS._DisposeDatatable(ldtPrevisiones);

        return lcFactura;
      }

      /// <summary>
      /// Holds the user's answer to the delete question for _DeleteItemValidate; _DeleteItem resets
      /// it at the start of each call so an earlier answer is not reused.
      /// </summary>
      bool _lDeleteAsiento;

      public override bool _DeleteItem(Entrega toItem)
      {
        bool llResultado = true;
        _lDeleteAsiento = false;
        string lcMensaje = string.Empty;

        // Deletion is refused outright when either special option code is reported for the current
        // user.
        if (Usuario._This._Opcesp("M001") || Usuario._This._Opcesp("0074"))
        {
          _ewMantePrincipal._Error_Message = "No tiene derechos para borrar una factura de venta." + Environment.NewLine + "Por favor consulte con su supervisor.";
          return false;
        }

        string lcFactura = Convert.ToString(toItem._N_Factura);
        System.DateTime ldFechaFactura = Convert.ToDateTime(toItem._Fecha);
        string tcAsiento = Convert.ToString(toItem._Asi);

        // A failed _CanDeleteEntrega moves its message to the principal maintenance and clears it
        // here, so the user sees it there.
        if (_CanDeleteEntrega(toItem) == false)
        {
          if (!string.IsNullOrWhiteSpace(_Error_Message))
          {
            _ewMantePrincipal._Error_Message = _Error_Message;
            _Error_Message = "";
          }

          return false;
        }
        else
        {
          // The question is asked only for payments that have an entry and were not posted in a
          // previous year. In every other case _lDeleteAsiento stays false.
          if(toItem.EsContablilizadoEjercicioAnterior() == false)
          {
            if (!string.IsNullOrWhiteSpace(tcAsiento))
            {
              // Outside the torbetro and standalone modes, the question covers both the entries and
              // the provision. In those modes it mentions only the provision.
              if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone")))
              {
                lcMensaje = "La entrega está contabilizada." + Environment.NewLine +
                "¿Desea borrar los asientos y la previsión de la entrega?";
              }
              else
              {
                lcMensaje = "La entrega está cobrada." + Environment.NewLine +
                "¿Desea borrar la previsión de la entrega?";
              }

              DialogResult loResultado;
              loResultado = FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
              _lDeleteAsiento = (loResultado == DialogResult.Yes);
            }
          }
        }

        // _DeleteEntrega runs only after the base deletion succeeds, and its error text is moved
        // to the principal maintenance the same way.
        llResultado = base._DeleteItem(toItem);
        if (llResultado && !_DeleteEntrega(toItem))
        {
          if (!string.IsNullOrWhiteSpace(_Error_Message))
          {
            _ewMantePrincipal._Error_Message = _Error_Message;
            _Error_Message = string.Empty;
          }

          llResultado = false;
        }


        return llResultado;
      }

      /// <summary>
      /// When the user agreed to delete the entries, and only outside the torbetro and standalone
      /// modes, the provision and entry checks come first. The sales document with the payment's
      /// invoice number is then deleted if one exists.
      /// </summary>
      protected override bool _DeleteItemValidate(Entrega toItem)
      {
        bool llResultado = true;

        if (_lDeleteAsiento && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone")))
        {
          Asientos loAsi = new Asientos(toItem._Asi, eTipoOrigenAsiento.Defecto);
          System.DateTime ldFechaFra = loAsi._FechaFactura();
          PrevisionCobro loPrev = new PrevisionCobro();

          loPrev._Empresa = toItem._Empresa;
          loPrev._Ejercicio = FUNCTIONS._PeriodoPrevision(ldFechaFra);
          loPrev._Factura = toItem._Factura;
          loPrev._Orden = 1;
          loPrev._Impagado = 0;
          loPrev._Pendiente = 0;
          // The key joins company, provision period, invoice, order 1, unpaid 0 and pending 0 with
          // "|", matching the fields set above.
          loPrev._Codigo = toItem._Empresa + "|" + FUNCTIONS._PeriodoPrevision(ldFechaFra) + "|" + toItem._Factura + "|1|0|0";

          // A provision already collected blocks deletion. Both checks run, so when both fail the
          // entry's message replaces this one.
          if (loPrev._Cobrada)
          {
            _ewMantePrincipal._Error_Message = "Antes de borrar la entrega debe borrar el asiento de la parte del cobro";
            llResultado = false;
          }

          if (!loAsi._SePuedeBorrarAsiento())
          {
            _ewMantePrincipal._Error_Message = loAsi._Mensaje_Error;
            llResultado = false;
          }
        }

        if (llResultado)
        {
          obveVanFRA loDocVenta = new obveVanFRA();
          // A missing sales document is not an error; only a failing delete of an existing one
          // stops the deletion.
          var llExisteDocVen = loDocVenta._Load(toItem._Empresa, toItem._Factura.Trim());
          loDocVenta._MostrarMensajes = true;

          if (llExisteDocVen && loDocVenta._Delete(true) == false)
          {
            _ewMantePrincipal._Error_Message = loDocVenta._Mensaje_Error;
            llResultado = false;
          }
        }

        return llResultado;
      }

      #endregion BORRAR

      #endregion METODOS DE NEGOCIO

      #region CONTROL BD

      /// <summary>
      /// Created on first use with this collection and kept afterwards. A value assigned through
      /// the setter must be a DocPrintEntregaCliente, otherwise the cast in the getter throws.
      /// </summary>
      public override IDocPrint _DocPrint
      {
        get
        {
          if (_oDocPrint == null)
          {
            _oDocPrint = new DocPrintEntregaCliente(this);
          }

          return (DocPrintEntregaCliente)_oDocPrint;
        }
        set
        {
          _oDocPrint = value;
        }
      }

      #endregion CONTROL BD
    }

    #endregion Clases adicionales para Historiales
  }
}
