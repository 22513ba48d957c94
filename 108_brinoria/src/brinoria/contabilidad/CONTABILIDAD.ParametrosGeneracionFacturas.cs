/*
 * Holds the parameters used to generate invoice accounting entries: an optional retention setting,
 * a base class with VAT-type and counterpart tables that sale and purchase subclasses extend, and
 * a separate family of classes for invoices built from delivery notes. The only logic is in the
 * add helpers and in linked setters. Setting _Recc to true switches _GenerarPrev on. In the
 * subclasses, switching _GenerarPrev off clears collection or payment posting and due-date
 * presentation unless _Recc is true, and enabling collection or payment turns generation back on.
 * Callers must assign _DtTiposIva and _DtContraPartidas before using the add methods.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad {
   public partial class CONTABILIDAD
   {
   }

   /// <summary>
   /// Retention setup for one invoice; the constructor always sets exactly one of the base or total
   /// flags, while a default struct leaves both false.
   /// </summary>
   public struct RetencionGenFact
   {
         public string _Retencion_Codigo;
         public string _Retencion_Cuenta;
         public bool _RetencionSobreBase;
         public bool _RetencionSobreTotal;
         public decimal _PrcRetencion;
         
         public RetencionGenFact(string tcCodigo, string tcCuenta, bool tlSobreBase, decimal tnPorcentaje)
         {
             _Retencion_Codigo = tcCodigo;
             _Retencion_Cuenta = tcCuenta;
             _RetencionSobreBase = tlSobreBase;
             // Derived as the negation of the base flag, so for example tlSobreBase = false means
             // the percentage applies to the invoice total.
             _RetencionSobreTotal = !tlSobreBase;
             _PrcRetencion = tnPorcentaje;
         }
   }

     /// <summary>Esta clase está pensada para actuar como clase base entre otras clases.</summary>
     public class ParamGenFact
   {
         /// <summary>
         /// Never created by this class; it must be assigned a table with "codigo" and "importe"
         /// columns before _AnadirTipoIva, or NewRow is called on null.
         /// </summary>
         public DataTable _DtTiposIva;
         /// <summary>
         /// Same rule as _DtTiposIva, with columns "cuenta", "importe" and "suplido" needed by
         /// AnadirContrapartica.
         /// </summary>
         public DataTable _DtContraPartidas;
         public DateTime _FechaAsiento;
         public DateTime _FechaFactura;
         public bool _IvaIncluido;
         public string _Divisa;
         public decimal _Cambio;
         public decimal? _PrcDtoPP;
         public bool? _RecEquiv;
         public string _DefinicionDebe;
         public string _DefinicionHaber;
         public bool _PresentarVencimientos;
         public bool _PresentarAsiento;
         public string _Factura;
         public brinoria.interficies.IAsientos _AsientoGenerado;

         /// <summary>
         /// Virtual auto-property that defaults to false here; both subclasses override it with
         /// their own backing field that defaults to true.
         /// </summary>
         public virtual bool _GenerarPrev { get; set; }
         [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc", false)]
         public List<int> _Giros;
         public List<brinoria.ewbase.Clases.LineaGiro> _GirosPrc;

         private bool? _lRecc;
         public bool? _Recc
         {
             get { return _lRecc; }
             set
             {
                 _lRecc = value;
                 // Only a true value acts; false or null leaves _GenerarPrev as it was. The
                 // assignment goes through the virtual setter, so the subclass override logic
                 // runs.
                 if (_lRecc != null && Convert.ToBoolean(_lRecc) && !_GenerarPrev)
                 {
                     _GenerarPrev = true;
                 }
             }
         }

         public List<string> _ListaAlbaranes;

         public void _AnadirTipoIva(string tcCodigo, decimal tnImporte)
         {
             // Each call appends a new row, so repeating a VAT code adds a second line instead of
             // merging the amounts.
             DataRow lrLinea = _DtTiposIva.NewRow();
             lrLinea["codigo"] = tcCodigo;
             lrLinea["importe"] = tnImporte;
             _DtTiposIva.Rows.Add(lrLinea);
         }

         public void _AnadirContrapartida(string tcCuenta, decimal tnImporte)
         {
            // Both overloads delegate to the private helper; this one records the amount as not
            // being a suplido.
            this.AnadirContrapartica(tcCuenta, tnImporte, false);
         }

         public void _AnadirContrapartida(string tcCuenta, decimal tnImporte, bool tlEsUnSuplido)
         {
            this.AnadirContrapartica(tcCuenta, tnImporte, tlEsUnSuplido);
         }

         private void AnadirContrapartica(string tcCuenta, decimal tnImporte, bool tlEsUnSuplido)
         {
            DataRow lrLinea = _DtContraPartidas.NewRow();
            lrLinea["cuenta"] = tcCuenta;
            lrLinea["importe"] = tnImporte;
            lrLinea["suplido"] = tlEsUnSuplido;
            _DtContraPartidas.Rows.Add(lrLinea);
         }

         public bool _TieneContrapartidasInformadas()
         {
             // Null-safe, so it returns false both when the table was never assigned and when it
             // has no rows.
             return _DtContraPartidas != null && _DtContraPartidas.Rows.Count > 0;
         }

         public bool _TieneTiposDeIvaInformados()
         {
             return _DtTiposIva != null && _DtTiposIva.Rows.Count > 0;
         }

         public string _ContrapartidaAsientos;
         public string _Referencia;
         public DateTime? _FechaOperacion;
         public int _Operacion;

         /// <summary>
         /// Null means no retention configuration was supplied.
         /// </summary>
         public RetencionGenFact? _ConfiguracionParaRetencion;
   }

   /// <summary>Esta clase hereda de <see cref="ParamGenFact"/> y sirve para cubrir la parte específica VENTA.</summary>
   public class ParamGenFactVenta : ParamGenFact
   {
      public int _TipoFactura;
      public decimal? _PrcRecFinan;
      public bool? _AplicaRetCli;

      private string _cCliente = "";
      public string _Cliente
      {
         get { return _cCliente; }
         set
         {
            _cCliente = value;
            // Keeps _oCliente._Codigo in step with the code; the field initializer below has
            // already created _oCliente by the time any setter can run.
            _oCliente._Codigo = value;
         }
      }
      public brinoria.cliente.Cliente _oCliente = new brinoria.cliente.Cliente();

      public string _SerieFra = "";

      /// <summary>
      /// Separate backing field for the override, so generation starts enabled for sales.
      /// </summary>
      private bool _lGenerarPrev = true;
      public override bool _GenerarPrev
      {
         get { return _lGenerarPrev; }
         set
         {
            _lGenerarPrev = value;
            // Worked case: with _Recc true, setting false is undone and returns early, leaving
            // collection flags intact. With _Recc false or null, generation ends up false and both
            // collection posting and due-date presentation are cleared.
            if (!_lGenerarPrev)
            {
               if (_Recc != null && Convert.ToBoolean(_Recc))
               {
                  _lGenerarPrev = true;
                  return;
               }

               // Goes through the property setter; assigning false there does not touch
               // _lGenerarPrev again.
               _ContabilizarCobro = false;
               _PresentarVencimientos = false;
            }
         }
      }


      private bool _lContabilizarCobro;
      public bool _ContabilizarCobro
      {
         get { return _lContabilizarCobro; }
         set
         {
            _lContabilizarCobro = value;
            // Enabling collection posting forces generation back on by writing the field directly,
            // so the _GenerarPrev setter logic is skipped.
            if (_lContabilizarCobro && !_lGenerarPrev)
            {
               _lGenerarPrev = true;
            }
         }
      }

      public bool _PresentarFechaBancoCobro;
      public string _CuentaBancoCobro = "";
      public DateTime? _FechaCobro;
   }

   /// <summary>Esta clase hereda de <see cref="ParamGenFact"/> y sirve para cubrir la parte específica COMPRA.</summary>
   public class ParamGenFactCompra : ParamGenFact
   {
      public bool? _AplicaRetPro;

      private string _cProveedor = "";
      public string _Proveedor
      {
         get { return _cProveedor; }
         set
         {
            _cProveedor = value;
            // Mirrors the code into _oProveedor the same way _Cliente does for the customer
            // object.
            _oProveedor._Codigo = value;
         }
      }
      public brinoria.docscompra.Proveedor _oProveedor = new brinoria.docscompra.Proveedor();

      private bool _lGenerarPrev = true;
      public override bool _GenerarPrev
      {
         get { return _lGenerarPrev; }
         set
         {
            _lGenerarPrev = value;
            if (!_lGenerarPrev)
            {
               if (_Recc != null && Convert.ToBoolean(_Recc))
               {
                  _lGenerarPrev = true;
                  return;
               }

               // Writes the backing field directly; the result matches going through
               // _ContabilizarPago, because a false value triggers nothing there.
               _lContabilizarPago = false;
               _PresentarVencimientos = false;
            }
         }
      }

      private bool _lContabilizarPago;
      public bool _ContabilizarPago
      {
         get { return _lContabilizarPago; }
         set
         {
            _lContabilizarPago = value;
            // Payment posting requires generation, so turning it on re-enables _lGenerarPrev
            // without passing through the _GenerarPrev setter.
            if (_lContabilizarPago && !_lGenerarPrev)
            {
               _lGenerarPrev = true;
            }
         }
      }

      public bool _PresentarFechaBancoPago;

      /// <summary>Sirve para indicar la cuenta bancaria que se generará como contrapartida del vencimiento.</summary>
      public string _CuentaBancoPago = "";
      public DateTime? _FechaPago;

      public bool _PresentarFacturaCEE;
      public int _FacturaCEE;
      public string _ConceptoFacturaCEE = "";
      public DateTime? _Fecha_FacturaCEE;

      public bool? _Isp;

      public bool _ProrrataRegEspAplicar;
      public bool _ProrrataRegEspOperNoDeducible;
   }

   /// <summary>Esta clase se utilizará para implementar métodos multiclientes (sin tipo de factura).</summary>
   public class ParamGenFactAlbaranes
   {
      /// <summary>
      /// Not derived from ParamGenFact; fields with matching names here are separate declarations,
      /// not shared state.
      /// </summary>
      public bool _PresentarVencimientos;
      public bool _PresentarAsiento;
      public brinoria.interficies.IAsientos _AsientoGenerado;

      public string _Factura = "";
      /// <summary>
      /// DateTime.Today is read when the object is constructed, not when the invoice is generated.
      /// </summary>
      public DateTime _FechaFactura = DateTime.Today.Date;
      public List<string> _ListaAlbaranes = new List<string>();
      public string _Referencia = "";

      /// <summary>
      /// Nullable here, unlike the non-nullable _Cambio in ParamGenFact.
      /// </summary>
      public decimal? _Cambio;
   }

   /// <summary>Esta clase hereda de <see cref="ParamGenFactAlbaranes"/> y se utilizará para implementar métodos multiclientes de VENTA (con tipo de factura).</summary>
   public class ParamGenFactAlbaranesVenta : ParamGenFactAlbaranes
   {
      public int _TipoFactura;
      public bool _ContabilizarCobro;
      public bool _PresentarContabilizarCobro;
      public DateTime? _ContabilizarCobroFecha;
      public string _ContabilizarCobroCuenta = "";

      public bool _PresentarEntregasACuentaCliente;
   }

   /// <summary>Esta clase hereda de <see cref="ParamGenFactAlbaranes"/> y se utilizará para implementar métodos multiclientes de COMPRA.</summary>
   public class ParamGenFactAlbaranesCompra : ParamGenFactAlbaranes
   {
      /// <summary>
      /// Due dates are generated from the invoice date unless the caller picks another origin.
      /// </summary>
      public AsientosFacturasGenerador.FechaOrigenGenVencim _FechaOrigenGenVencim = AsientosFacturasGenerador.FechaOrigenGenVencim.FechaFactura;
      public bool _PresentarFechasAsiFacGenVenc;
      public bool _PresentarCuadrarFacturaCompra;
      /// <summary>
      /// Defaults to the construction day, like _FechaFactura.
      /// </summary>
      public DateTime _FechaAsiento = DateTime.Today.Date;

      public bool _PresentarEntregasACuentaProveedor;

      public bool _PresentarFacturaCEE;
      public int _FacturaCEE;
      public string _ConceptoFacturaCEE = "";
      public DateTime? _Fecha_FacturaCEE;

      public bool _ProrrataRegEspAplicar;
      public bool _ProrrataRegEspOperNoDeducible;
   }
}
