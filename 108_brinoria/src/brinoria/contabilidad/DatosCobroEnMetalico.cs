/*
 * Holds one accounting line (entry, operation, debit, credit, amount, four quarterly figures,
 * invoice and customer data) and can fill it from a DataRow. The row constructor reads each column
 * through the ConvertTo helpers, which look the column up by its trimmed name and fall back to a
 * default when it is missing or null, so a query lacking some columns still builds an object.
 * DatosCliente settles NIF, name and identification type, FormatoString normalises the name, and
 * _Guid_id is derived last from exercise and final NIF. Clonar copies another instance through the
 * interface, and _OperacionIVAEuropeo checks the operation code against a fixed list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.contabilidad
{
   public class DatosCobroEnMetalico :  IDatosCobroEnMetalico, ICobroEnMetalico
   {
      #region Private members
      private int _nAsiento = 0;
      private int _nOperacion = 0;
      private decimal _nDebe = 0;
      private decimal _nHaber = 0;
      private decimal _nImporte = 0;
      private decimal _nTrimestre1 = 0;
      private decimal _nTrimestre2 = 0;
      private decimal _nTrimestre3 = 0;
      private decimal _nTrimestre4 = 0;
      private TipoEstadoMetalico _eTipoEstado = 0;
      private int _nOrdenPrevision = 0;
      private bool _lMetalico = false;
      private bool _lSuplido = false;
      private bool _lTipoIVAServicio = false;
      private bool _lTipoIVAExento = false;
      private bool _lIncluir = false;

      private string _cEjercicio = String.Empty;
      private string _cEmpresa = String.Empty;
      private DateTime _dFechaAsiento = DateTime.Now.Date;
      private string _cNIF = String.Empty;
      private string _cCuenta = String.Empty;
      private string _cNombre = String.Empty;
      private string _cClienteFinal = String.Empty;
      private TipoIdentificacionFiscal _oTipoIdentificacion = TipoIdentificacionFiscal.NIF;
      /// <summary>
      /// Starts at 1, the same value DatosCliente uses when the comunita_c column is missing or
      /// null.
      /// </summary>
      private int _nCuentaComunitaria = 1;
      private string _cLetraPais = String.Empty;
      private string _cCodigoPais = String.Empty;
      private string _cDefinicion = String.Empty;
      private string _cFactura = String.Empty;
      private string _cFacturaPrevision = String.Empty;
      private string _cEjercicioOperacion = String.Empty;
      private string _cTipoIVA = String.Empty;
      private string _cAsi = String.Empty;
      private string _cGuid = String.Empty;
      private string _cGuid_id = String.Empty;
      private List<int> _lstIVAsEuropeo;
      /// <summary>
      /// Built on first use and then reused, so the four codes are allocated once per instance;
      /// _OperacionIVAEuropeo is its only reader.
      /// </summary>
      private List<int> _lstIVAEuropeo
      {
         get
         {
            if (_lstIVAsEuropeo == null)
            {
               _lstIVAsEuropeo = new System.Collections.Generic.List<int>
               {
                  32,
                  33,
                  34,
                  35
               };
            }
            return _lstIVAsEuropeo;
         }
      }
      #endregion Private members

      #region IDatosCobroEnMetalico Members

      public string _Ejercicio
      {
         get { return _cEjercicio; }
         set { _cEjercicio = value; }
      }
      public string _Empresa
      {
         get { return _cEmpresa; }
         set { _cEmpresa = value; }
      }
      public int _Asiento
      {
         get { return _nAsiento; }
         set { _nAsiento = value; }
      }
      public int _Operacion
      {
         get { return _nOperacion; }
         set { _nOperacion = value; }
      }
      public string _Definicion
      {
         get { return _cDefinicion; }
         set { _cDefinicion = value; }
      }
      public DateTime _FechaAsiento
      {
         get { return _dFechaAsiento; }
         set { _dFechaAsiento = value; }
      }
      public string _NIF
      {
         get { return _cNIF; }
         set { _cNIF = value; }
      }
      public string _Cuenta
      {
         get { return _cCuenta; }
         set { _cCuenta = value; }
      }
      public string _Nombre
      {
         get { return _cNombre; }
         set { _cNombre = value; }
      }
      public string _ClienteFinal
      {
         get { return _cClienteFinal; }
         set { _cClienteFinal = value; }
      }
      public TipoIdentificacionFiscal _TipoIdentificacion
      {
         get { return _oTipoIdentificacion; }
         set { _oTipoIdentificacion = value; }
      }
      /// <summary>
      /// Read-only from outside; only the row constructor and Clonar change the backing field.
      /// </summary>
      public int _CuentaComunitaria
      {
         get { return _nCuentaComunitaria; }
      }
      public string _LetraPais
      {
         get { return _cLetraPais; }
         set { _cLetraPais = value; }
      }
      public string _CodigoPais
      {
         get { return _cCodigoPais; }
         set { _cCodigoPais = value; }
      }
      public decimal _Debe
      {
         get { return _nDebe; }
         set { _nDebe = value; }
      }
      public decimal _Haber
      {
         get { return _nHaber; }
         set { _nHaber = value; }
      }
      public decimal _Importe
      {
         get { return _nImporte; }
         set { _nImporte = value; }
      }
      public decimal _Trimestre1
      {
         get { return _nTrimestre1; }
         set { _nTrimestre1 = value; }
      }
      public decimal _Trimestre2
      {
         get { return _nTrimestre2; }
         set { _nTrimestre2 = value; }
      }
      public decimal _Trimestre3
      {
         get { return _nTrimestre3; }
         set { _nTrimestre3 = value; }
      }
      public decimal _Trimestre4
      {
         get { return _nTrimestre4; }
         set { _nTrimestre4 = value; }
      }
      public TipoEstadoMetalico _TipoEstado
      {
         get { return _eTipoEstado; }
         set { _eTipoEstado = value; }
      }
      public string _Factura
      {
         get { return _cFactura; }
         set { _cFactura = value; }
      }
      public string _FacturaPrevision
      {
         get { return _cFacturaPrevision; }
         set { _cFacturaPrevision = value; }
      }
      public int _OrdenPrevision
      {
         get { return _nOrdenPrevision; }
         set { _nOrdenPrevision = value; }
      }
      public string _EjercicioOperacion
      {
         get { return _cEjercicioOperacion; }
         set { _cEjercicioOperacion = value; }
      }
      public bool _Metalico
      {
         get { return _lMetalico; }
         set { _lMetalico = value; }
      }
      /// <summary>
      /// Read-only from outside; filled from the tipo_iva column or copied by Clonar.
      /// </summary>
      public string _TipoIVA
      {
         get { return _cTipoIVA; }
      }
      public bool _TipoIVAServicio
      {
         get
         {
            return _lTipoIVAServicio;
         }
         set
         {
            _lTipoIVAServicio = value;
         }
      }
      public bool _TipoIVAExento
      {
         get
         {
            return _lTipoIVAExento;
         }
         set
         {
            _lTipoIVAExento = value;
         }
      }
      public bool _Suplido
      {
         get { return _lSuplido; }
         set { _lSuplido = value; }
      }
      public bool _Incluir
      {
         get { return _lIncluir; }
         set { _lIncluir = value; }
      }
      public string _Asi
      {
         get { return _cAsi; }
         set { _cAsi = value; }
      }
      public string _Guid
      {
         get { return _cGuid; }
         set { _cGuid = value; }
      }
      public string _Guid_id
      {
         get { return _cGuid_id; }
         set { _cGuid_id = value; }
      } 
      #endregion

      #region Constructors
      /// <summary>
      /// Leaves every field at its initializer: today's date, NIF identification, community account
      /// 1, empty strings, zero amounts and false flags.
      /// </summary>
      public DatosCobroEnMetalico()
      {
      }

      /// <summary>
      /// Resets the fields to the same values as their initializers, then overwrites them from the
      /// row; any column the row's table lacks keeps that default instead of throwing.
      /// </summary>
      public DatosCobroEnMetalico(DataRow tdrMetalico)
      {
         _cEjercicio = String.Empty;
         _cEmpresa = String.Empty;
         _dFechaAsiento = DateTime.Now.Date;
         _cNIF = String.Empty;
         _cCuenta = string.Empty;
         _cNombre = String.Empty;
         _cClienteFinal = String.Empty;
         _oTipoIdentificacion = TipoIdentificacionFiscal.NIF;
         _nCuentaComunitaria = 1;
         _cLetraPais = String.Empty;
         _cCodigoPais = String.Empty;
         _cDefinicion = String.Empty;
         _cFactura = String.Empty;
         _cFacturaPrevision = String.Empty;
         _cEjercicioOperacion = String.Empty;
         _cTipoIVA = String.Empty;
         _cAsi = String.Empty;
         _cGuid = String.Empty;
         _cGuid_id = String.Empty;

         _cEmpresa = ConvertToString(tdrMetalico, "empresa");
         _nAsiento = ConvertToInt32(tdrMetalico, "asiento");
         // TrimEnd drops trailing padding only, so leading spaces in the text stay.
         _cDefinicion = ConvertToString(tdrMetalico, "definicion").TrimEnd();
         _cEjercicio = ConvertToString(tdrMetalico, "ejercicio");
         // A missing, null or empty fecha yields today's date at midnight rather than an error.
         _dFechaAsiento = ConvertToDateTimeNull(tdrMetalico, "fecha");
         // Runs before the invoice and amounts and fills NIF, account, name, final customer,
         // identification type and country data.
         DatosCliente(tdrMetalico);
         // Right-aligns the invoice number in 10 characters, e.g. " 123 " becomes seven spaces
         // plus "123"; a value longer than 10 is kept whole.
         _cFactura = ConvertToString(tdrMetalico, "factura").Trim().PadLeft(10);
         _nOperacion = ConvertToInt32(tdrMetalico, "operacion");
         _nDebe = ConvertToDecimal(tdrMetalico, "debe");
         _nHaber = ConvertToDecimal(tdrMetalico, "haber");
         _nImporte = ConvertToDecimal(tdrMetalico, "importe");
         _cTipoIVA = ConvertToString(tdrMetalico, "tipo_iva");
         _lTipoIVAServicio = ConvertToBoolean(tdrMetalico, "servicio");
         _lTipoIVAExento = ConvertToBoolean(tdrMetalico, "exento");
         _lSuplido = ConvertToBoolean(tdrMetalico, "suplido");

         String cEjercicioPrev = ConvertToString(tdrMetalico, "ejercicio_prev");
         // A stored "0" means no exercise, so it is turned into an empty string; any other text,
         // including empty, passes through.
         _cEjercicioOperacion = cEjercicioPrev != "0" ? cEjercicioPrev : "";

         _cFacturaPrevision = ConvertToString(tdrMetalico, "factura_prev");
         _nOrdenPrevision = ConvertToInt32(tdrMetalico, "orden_prev");
         _cAsi = ConvertToString(tdrMetalico, "asi");
         _cGuid = ConvertToString(tdrMetalico, "guid");
         // Must stay after both _cEjercicio and DatosCliente, because it concatenates those final
         // values.
         IdentificadorFacturaEnMetalico();
      }

      private void IdentificadorFacturaEnMetalico()
      {
         // Plain concatenation with no separator, e.g. exercise "E1" and NIF "X9" give "E1X9"; it
         // uses the NIF after any nif_cont override.
         this._cGuid_id = this._cEjercicio + this._cNIF;
      }

      private void DatosCliente(DataRow tdrMetalico)
      {
         // The NIF is formatted by the shared FUNCTIONS helper; the name comes from nombre2 or
         // nombre, then goes through FormatoString.
         _cNIF = FUNCTIONS._FormatoStringModelosNIF(ConvertToString(tdrMetalico, "nif").TrimEnd());
         _cCuenta = ConvertToString(tdrMetalico, "cuenta");
         _cNombre = FormatoString(NombreRazonSocial(tdrMetalico).TrimEnd());
         _cClienteFinal = ConvertToString(tdrMetalico, "clifinal").TrimEnd();

         String cNIFContable = FUNCTIONS._FormatoStringModelosNIF(ConvertToString(tdrMetalico, "nif_cont").TrimEnd());
         // A non-blank accounting NIF wins: it replaces the NIF and takes its name from
         // nombre_cont, discarding the name chosen above.
         if (!String.IsNullOrWhiteSpace(cNIFContable))
         {
            _cNIF = cNIFContable;
            _cNombre = FormatoString(ConvertToString(tdrMetalico, "nombre_cont").TrimEnd());
         }
         Int32 nIdFiscal = ConvertToInt32(tdrMetalico, "idfiscal");
         // 0, a missing column, or a number that is not a member of TipoIdentificacionFiscal all
         // fall back to NIF.
         if (nIdFiscal != 0 && Enum.IsDefined(typeof(TipoIdentificacionFiscal), nIdFiscal))
            _TipoIdentificacion = (TipoIdentificacionFiscal)nIdFiscal;
         else _TipoIdentificacion = TipoIdentificacionFiscal.NIF;

         // Missing column or null gives 1; a stored 0 is kept as 0.
         _nCuentaComunitaria = ConvertToInt32(tdrMetalico, "comunita_c", 1);
         _cLetraPais = ConvertToString(tdrMetalico, "letra_pais");
         _cCodigoPais = ConvertToString(tdrMetalico, "cod_pais");
      }

      /// <summary>
      /// Normalises text for fiscal output: drops dots and listed symbols, maps accented vowels to
      /// plain ones, turns brackets and double quotes into spaces, optionally pads, and
      /// upper-cases. Example: "Pérez, S.L." becomes "PEREZ SL". A null tcValor throws on the first
      /// Replace.
      /// </summary>
      protected internal string FormatoString(string tcValor, int tnLongitud = 0, bool tlSuprimirNumeros = false)
      {
         // Dots go first, so abbreviations like "S.L." collapse to "SL" instead of leaving gaps.
         tcValor = tcValor.Replace(".", "");
         String cAcentuadas = "ÁÉÍÓÚÀÈÌÒÙÄËÏÖÜÂÊÎÔÛ";
         String cVocales = "AEIOUAEIOUAEIOUAEIOU";
         for (int nContadorV = 0; nContadorV < cAcentuadas.Length; nContadorV++)
         {
            // IgnoreCase makes lowercase accented vowels match too and become uppercase plain
            // vowels, e.g. "José" to "JosE"; the final ToUpper evens the rest. Letters outside the
            // two lists, such as Ñ, are left alone.
            tcValor = System.Text.RegularExpressions.Regex.Replace(tcValor, cAcentuadas[nContadorV].ToString(),
                        cVocales[nContadorV].ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
         }
         // Each character in the class is deleted outright, not replaced by a space, so "A/B"
         // becomes "AB".
         tcValor = System.Text.RegularExpressions.Regex.Replace(tcValor, "[()|_*#·'%&@/=$,.;:!?¡¿{}ºª`^´¨¦+]", "");

         // Unlike the symbols above, these three become spaces, so words around them stay apart.
         tcValor = tcValor.Replace('[', ' ');
         tcValor = tcValor.Replace(']', ' ');
         tcValor = tcValor.Replace('"', ' ');

         if (tlSuprimirNumeros)
         {
            System.Text.RegularExpressions.Regex.Replace(tcValor, "0123456789", "");
         }

         for (int nContadorI = 2; nContadorI <= 10; nContadorI++)
         {
            String cBlancos = " ";
            System.Text.RegularExpressions.Regex.Replace(tcValor, cBlancos.PadLeft(nContadorI), cBlancos);
         }

         // Only with a positive length is the text trimmed and padded right to that width; longer
         // text is not cut.
         if (tnLongitud > 0)
         {
            tcValor = tcValor.Trim().PadRight(tnLongitud);
         }
         tcValor = tcValor.ToUpper();
         return tcValor;
      }

      /// <summary>
      /// Uses nombre2 when the company is set to use the trade name and nombre2 is not blank;
      /// otherwise nombre.
      /// </summary>
      private string NombreRazonSocial(DataRow tdrMetalico)
      {
         String lcNombre = String.Empty;
         if (EW_GLOBAL._Empresa._UtilizarRazonComercial)
         {
            lcNombre = ConvertToString(tdrMetalico, "nombre2");
         }
         if (String.IsNullOrWhiteSpace(lcNombre))
         {
            lcNombre = ConvertToString(tdrMetalico, "nombre");
         }
         return lcNombre;
      }
      protected bool ExisteColumna(DataTable tdtDatatable, string tcColumnName)
      {
         return tdtDatatable.Columns.Contains(tcColumnName);
      }

      /// <summary>
      /// Trims the requested name and, when a column with the trimmed name exists, writes the
      /// trimmed name back through ref so the caller indexes the row with it; returns whether it
      /// exists.
      /// </summary>
      protected bool ExisteColumna(DataTable tdtDatatable, ref string tcColumnName)
      {
         bool lcExistenMasDeUnaColumna = false;
         string tcColumnName2 = tcColumnName.Trim();
         if (tdtDatatable.Columns.Contains(tcColumnName2))
         {
            tcColumnName = tcColumnName2;
            lcExistenMasDeUnaColumna = true;
         }
         return lcExistenMasDeUnaColumna;
      }

      /// <summary>
      /// Missing column or null gives false; other values go through Convert.ToBoolean, which
      /// throws on text it cannot read.
      /// </summary>
      protected bool ConvertToBoolean(DataRow tdrDataRow, string tcColumnName)
      {
         bool lcValorRetorno = false;
         if (ExisteColumna(tdrDataRow.Table, ref tcColumnName) && tdrDataRow[tcColumnName] != System.DBNull.Value)
         {
            lcValorRetorno = Convert.ToBoolean(tdrDataRow[tcColumnName]);
         }
         return lcValorRetorno;
      }
      /// <summary>
      /// Missing column gives an empty string; a present value is converted with Convert.ToString.
      /// </summary>
      protected string ConvertToString(DataRow tdrDataRow, string tcColumnName)
      {
         String lcValorRetorno = String.Empty;
         if (ExisteColumna(tdrDataRow.Table, ref tcColumnName))
         {
            lcValorRetorno = Convert.ToString(tdrDataRow[tcColumnName]);
         }
         return lcValorRetorno;
      }

      /// <summary>
      /// Falls back to today's date at midnight for a missing column, null, or a value whose text
      /// is empty.
      /// </summary>
      protected DateTime ConvertToDateTimeNull(DataRow tdrDataRow, string tcColumnName)
      {
         DateTime lvValorRetorno = DateTime.Now.Date;
         if (ExisteColumna(tdrDataRow.Table, ref tcColumnName)
            && tdrDataRow[tcColumnName] != System.DBNull.Value
            && Convert.ToString(tdrDataRow[tcColumnName]) != "")
         {
            lvValorRetorno = Convert.ToDateTime(tdrDataRow[tcColumnName]);
         }
         return lvValorRetorno;
      }

      /// <summary>
      /// Missing column or null gives 0; a value Convert.ToDecimal cannot read throws, since
      /// nothing is caught here.
      /// </summary>
      protected decimal ConvertToDecimal(DataRow tdrDataRow, string tcColumnName)
      {
         decimal lnValorRetorno = 0;
         if (ExisteColumna(tdrDataRow.Table, ref tcColumnName) && tdrDataRow[tcColumnName] != System.DBNull.Value)
         {
            lnValorRetorno = Convert.ToDecimal(tdrDataRow[tcColumnName]);
         }
         return lnValorRetorno;
      }

      /// <summary>
      /// The default applies only when it is positive: with the default 0 or a negative one, a
      /// missing or null column gives 0.
      /// </summary>
      protected int ConvertToInt32(DataRow tdrDataRow, string tcColumnName, Int32 tnDefaultValue = 0)
      {
         Int32 lnValorRetorno = 0;
         if (ExisteColumna(tdrDataRow.Table, ref tcColumnName) && tdrDataRow[tcColumnName] != System.DBNull.Value)
         {
            lnValorRetorno = Convert.ToInt32(tdrDataRow[tcColumnName]);
         }
         else if (tnDefaultValue > 0)
         {
            lnValorRetorno = tnDefaultValue;
         }
         return lnValorRetorno;
      }
      #endregion

      /// <summary>
      /// Overwrites every field from the source, including the read-only _CuentaComunitaria and
      /// _TipoIVA, so it copies what the row constructor would otherwise derive; _lstIVAsEuropeo is
      /// not copied and is rebuilt on demand.
      /// </summary>
      public void Clonar(IDatosCobroEnMetalico toIDatosCobroEnMetalico)
      {
         _cEjercicio = toIDatosCobroEnMetalico._Ejercicio;
         _cEmpresa = toIDatosCobroEnMetalico._Empresa;
         _nAsiento = toIDatosCobroEnMetalico._Asiento;
         _nOperacion = toIDatosCobroEnMetalico._Operacion;
         _dFechaAsiento = toIDatosCobroEnMetalico._FechaAsiento;
         _cNIF = toIDatosCobroEnMetalico._NIF;
         _cCuenta = toIDatosCobroEnMetalico._Cuenta;
         _cNombre = toIDatosCobroEnMetalico._Nombre;
         _cClienteFinal = toIDatosCobroEnMetalico._ClienteFinal;
         _oTipoIdentificacion = toIDatosCobroEnMetalico._TipoIdentificacion;
         _nCuentaComunitaria = toIDatosCobroEnMetalico._CuentaComunitaria;
         _cLetraPais = toIDatosCobroEnMetalico._LetraPais;
         _cCodigoPais = toIDatosCobroEnMetalico._CodigoPais;
         _nDebe = toIDatosCobroEnMetalico._Debe;
         _nHaber = toIDatosCobroEnMetalico._Haber;
         _nImporte = toIDatosCobroEnMetalico._Importe;
         _nTrimestre1 = toIDatosCobroEnMetalico._Trimestre1;
         _nTrimestre2 = toIDatosCobroEnMetalico._Trimestre2;
         _nTrimestre3 = toIDatosCobroEnMetalico._Trimestre3;
         _nTrimestre4 = toIDatosCobroEnMetalico._Trimestre4;
         _cDefinicion = toIDatosCobroEnMetalico._Definicion;
         _cFactura = toIDatosCobroEnMetalico._Factura;
         _cFacturaPrevision = toIDatosCobroEnMetalico._FacturaPrevision;
         _cEjercicioOperacion = toIDatosCobroEnMetalico._EjercicioOperacion;
         _nOrdenPrevision = toIDatosCobroEnMetalico._OrdenPrevision;
         _lMetalico = toIDatosCobroEnMetalico._Metalico;
         _lSuplido = toIDatosCobroEnMetalico._Suplido;
         _cTipoIVA = toIDatosCobroEnMetalico._TipoIVA;
         _lTipoIVAServicio = toIDatosCobroEnMetalico._TipoIVAServicio;
         _lTipoIVAExento = toIDatosCobroEnMetalico._TipoIVAExento;
         _lIncluir = toIDatosCobroEnMetalico._Incluir;
         _cAsi = toIDatosCobroEnMetalico._Asi;
         _cGuid = toIDatosCobroEnMetalico._Guid;
         _cGuid_id = toIDatosCobroEnMetalico._Guid_id;
      }

      /// <summary>
      /// True only for a positive operation code that appears in the fixed list, so 0 and negatives
      /// are never matched.
      /// </summary>
      public bool _OperacionIVAEuropeo()
      {
          return this._Operacion > 0 && _lstIVAEuropeo.Contains(this._Operacion);
      }
   }
}
