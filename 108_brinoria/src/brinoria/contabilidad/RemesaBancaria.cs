using brinoria.contabilidad.Form;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.usuario;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
  public abstract class RemesaBancaria : DocumentoBase, IRemesaBancaria, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoCambioEjer
  {

    #region " Atributos "

    protected bool _llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
    protected bool _llSecuManual = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));
    protected bool _llSecuRepAuto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
    protected bool _llSecuRepAutoPrc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
    protected int _lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
    protected string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
    protected string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
    protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
    protected string _cEfecDto = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_dto"));
    protected bool _lEfecRemc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_efec_remc"));
    protected string _cEfecRemC = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_remc"));
    protected string _cEfecRemCD = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_remcd"));
    protected bool _lEfecRemp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_efec_remp"));
    protected string _cEfecRemP = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_remp"));
    protected string _cEfecRemPA = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_rempa"));
    protected bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
    protected bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
    protected bool _llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
    protected bool _lAsentarPagaresCtaEfectos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ctaefectos"));
    protected DateTime _dFechaIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
    protected DateTime _dFechaFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
    protected int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

    protected string _cBdTablaContadorRemesa = "";
    protected string _cTablaContadorRemesa = "";
    protected string _cCampoEmpresaTablaContadorRemesa = "";
    protected string _cCampoContadorRemesa = "";

    protected bool _lDescontabilizando = false;
    protected bool _lExisteEjerAnt = false;

    protected bool isLoading = false;

    #endregion

    public enum AsiRemAgruparPor { Vencimiento = 0, Cuenta = 1 };
    public enum AsiRemCtaEfecDesc { UtilizarEfecD = 0, NoUtilizarEfecD = 1 };

    protected bool _lFechaCambiada = false;

    #region " Constructores "

    public RemesaBancaria()
    {
      remesaBancariaBaseConstructor();
    }

    public RemesaBancaria(int numero)
    {
      remesaBancariaBaseConstructor();

      if (numero != 0)
      {
        if (existeRemesa(numero))
        {
          this._Numero = Convert.ToString(numero).Trim().PadLeft(10, ' ');
        }
      }
    }

    #endregion
    #region " Propiedades "

    public bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
    {
      _DescargarDatos();
      string lcDataBase = getAliasEjer(tcEjercicio);
      this._DataBase = lcDataBase;
      if (!string.IsNullOrWhiteSpace(tcEmpresa) && !string.IsNullOrWhiteSpace(tcNumero))
      {
        int lnNum = 0;
        if (int.TryParse(tcNumero, out lnNum))
        {
          this._Empresa = tcEmpresa;
          if (existeRemesa(lnNum))
          {
            this._RemesaEjercicioAnterior = lcDataBase.Trim() != "GESTION";
            if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
            {
              ((RemesaBancariaCobro)this)._RemesaBancariaDetallePagares._DataBase = this._DataBase;
            }
            this._Numero = Convert.ToString(lnNum).Trim().PadLeft(10, ' ');
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Clabes primarias del documento y que se usaran para hacer las búsquedas de forma única.
    /// </summary>
    public Dictionary<String, String> _Keys
    {
      get
      {
        return new Dictionary<string, string>
        {
          { "EMPRESA", "_Empresa" },
          { "NUMERO", "_Numero" }
        };
      }
    }

    public event _Error_Message_LineaRemesa_After_Handler _Error_Message_LineaRemesa_After;
    public delegate void _Error_Message_LineaRemesa_After_Handler(string tcMissatge);
    /// <summary>
    /// nombre del documento a presentar en la pantalla de impresión
    /// </summary>
    string IDocumentoImprimible._Nombre => $"REMESA{this._Numero.Trim()}";

    private List<string> _Ejercicios { get; set; }

    [DefaultValue(TipoRemesaBancaria.NoDeterminado)]
    public TipoRemesaBancaria _TipoRemesaBancaria { get; set; }

    #region " Campos Tabla "

    [FieldName("Empresa")]
    [DisplayName("EMPRESA")]
    [DocumentoBase.ReportProperty("Empresa", "", "Empresa::")]
    [DefaultValue("")]
    [DataType(DataType.Text)]
    public string _Empresa
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_Empresa")));
      }
      set
      {
        this._Campo(GetFieldName("_Empresa"), value);
      }
    }

    [FieldName("Numero")]
    [DisplayName("Número:")]
    [DocumentoBase.ReportProperty("Numero", "", "Número::")]
    [DefaultValue("")]
    [DataType(DataType.Text)]
    public string _Numero
    {
      get
      {
        string lcNumero = Convert.ToString(this._Campo(GetFieldName("_Numero"))).Trim().PadLeft(10, ' ');
        if (lcNumero.Trim() == "0")
        {
          lcNumero = "";
        }
        return lcNumero;
      }
      set
      {
        AsignarValoresClave();
        value = value.PadLeft(10);
        this._Campo(GetFieldName("_Numero"), string.IsNullOrWhiteSpace(value) ? 0 : Convert.ToInt32(value));
        apuntarARemesaTipoDocumento((this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro ) ? this._TipoDocumentoRemesa : TipoDocumentoRemesa.Previsiones );
      }
    }

    [FieldName("Fecha")]
    [DisplayName("Fecha:")]
    [DocumentoBase.ReportProperty("Fecha", "dd/MM/yyyy", "Fecha::")]
    [DataType(DataType.DateTime)]
    public DateTime _Fecha
    {
      get
      {
        return Convert.ToDateTime(this._Campo(GetFieldName("_Fecha")));
      }
      set
      {
        bool lFechaDocumentoModificada = false;
        string lcCampoFecha = GetFieldName("_Fecha").ToUpper();
        
        if (value != Convert.ToDateTime(this._lisCampos[lcCampoFecha]._OldVal)) {
          lFechaDocumentoModificada = true;
        }
        
        this._Campo(lcCampoFecha, value);

        if (lFechaDocumentoModificada == true) {
          _lFechaCambiada = true;
          actualizarFechaRemesaEnDetalle(value);
        }
      }
    }

    [FieldName("Tipodoc")]
    [DisplayName("Tipo documento de remesa:")]
    [DocumentoBase.ReportProperty("Tiporemesa", "", "Tipo documento de remesa::")]
    [DefaultValue(TipoDocumentoRemesa.Previsiones)]
    public TipoDocumentoRemesa _TipoDocumentoRemesa
    {
      get
      {
        if (!Enum.IsDefined(typeof(TipoDocumentoRemesa), this._nTipoDocumentoRemesa))
        {
          this._nTipoDocumentoRemesa = (int)TipoDocumentoRemesa.Previsiones;
        }
        return (TipoDocumentoRemesa)this._nTipoDocumentoRemesa;
      }
      set
      {
        int lnTipoDocumentoActual = this._nTipoDocumentoRemesa;  
        if (value == TipoDocumentoRemesa.Pagares) //[01/04/2021] no puede tener esquema SEPA si no es una remesa de previsiones
        {
          if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
          {
            ((RemesaBancariaCobro)this)._EsquemaSepa = TipoEsquemaRemesaSepa.Ninguno;
          }
          else
          {
            ((RemesaBancariaPago)this)._EsquemaSepa = TipoEsquemaRemesaSepaPagos.Ninguno;
          }

        }
        this._nTipoDocumentoRemesa = (int)value;
        
      }  
    }

    [FieldName("Tipodoc")]
    [DisplayName("Tipo de remesa:")]
    [DocumentoBase.ReportProperty("Tiporemesa", "", "Tipo de remesa::")]
    [DefaultValue((int)TipoDocumentoRemesa.Previsiones)]
    public int _nTipoDocumentoRemesa
    {
      get
      {
        if (this._TipoRemesaBancaria == TipoRemesaBancaria.Pago)
        {
          return (int)TipoDocumentoRemesa.Previsiones;
        }
        else
        {
          return Convert.ToInt32(this._Campo(GetFieldName("_nTipoDocumentoRemesa")));
        }
      }
      set
      {
        if (this._TipoRemesaBancaria != TipoRemesaBancaria.Pago)
        {
          int lnTipoDocumentoActual = this._nTipoDocumentoRemesa;
          int lnValue = value;
          if (!Enum.IsDefined(typeof(TipoDocumentoRemesa), lnValue))
          {
            lnValue = (int)TipoDocumentoRemesa.Previsiones;
          }
          this._Campo(GetFieldName("_nTipoDocumentoRemesa"), lnValue);

          if (lnValue != lnTipoDocumentoActual)
          {
            apuntarARemesaTipoDocumento((this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? this._TipoDocumentoRemesa : TipoDocumentoRemesa.Previsiones);
          }
        }
      }
    }

    [FieldName("Banco")]
    [DisplayName("Cuenta bancaria:")]
    [DocumentoBase.ReportProperty("Banco", "", "Cuenta bancaria::")]
    [DefaultValue("")]
    [DataType(DataType.Text)]
    public string _Banco
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_Banco")));
      }
      set
      {
        this._Campo(GetFieldName("_Banco"), value);
      }
    }

    [FieldName("Abono")]
    [DisplayName("Remesa de abono:")]
    [DocumentoBase.ReportProperty("Abono", "", "Remesa de abono::")]
    [DefaultValue(false)]
    public bool _Abono
    {
      get
      {
        return (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) && Convert.ToBoolean(this._Campo(GetFieldName("_Abono")));
      }
      set
      {
        this._Campo(GetFieldName("_Abono"), value);
      }
    }

    [FieldName("Banco_ab")]
    [DisplayName("Banco adeudo:")]
    [DocumentoBase.ReportProperty("Banco adeudo", "", "Banco adeudo::")]
    [DefaultValue("")]
    [DataType(DataType.Text)]
    public string _BancoAdeudo
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_BancoAdeudo")));
      }
      set
      {
        this._Campo(GetFieldName("_BancoAdeudo"), value);
      }
    }

    [FieldName("Emesa")]
    [DisplayName("Remesa cerrada:")]
    [DocumentoBase.ReportProperty("Remesa cerrada", "", "Remesa cerrada::")]
    [DefaultValue(false)]
    public bool _Cerrada
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_Cerrada"))).Trim().ToUpper() == "S";
      }
      set
      {
        this._Campo(GetFieldName("_Cerrada"), value ? "S" : "N");
      }
    }

    [FieldName("Asentada")]
    [DisplayName("Remesa contabilizada:")]
    [DocumentoBase.ReportProperty("Remesa contabilizada", "", "Remesa contabilizada::")]
    [DefaultValue(false)]
    public bool _Asentada
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_Asentada"))).Trim().ToUpper() == "S";
      }
      set
      {
        this._Campo(GetFieldName("_Asentada"), value ? "S" : "N"); 
      }
    }

    [FieldName("Codreg")]
    [DefaultValue("")]
    public string _Asi
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_Asi")));
      }
      set
      {
        this._Campo(GetFieldName("_Asi"), value);
      }
    }

    [FieldName("Ruta")]
    [DisplayName("Ruta SEPA:")]
    [DocumentoBase.ReportProperty("Ruta", "", "Ruta SEPA::")]
    [DefaultValue("")]
    [DataType(DataType.Text)]
    public string _RutaSEPA
    {
      get
      {
        return Convert.ToString(this._Campo(GetFieldName("_RutaSEPA")));
      }
      set
      {
        this._Campo(GetFieldName("_RutaSEPA"), value); 
      }
    }

    #endregion
    #region " Campos Calculados "

    /// <summary>
    /// Para tener acceso a la configuración de los informes de Sage50 Reports
    /// </summary>
    public override IDocPrint _DocPrint
    {
      get
      {
        if (xok == null)
        {
          xok = (DocPrintRemesaBancaria)System.Activator.CreateInstance(
                      typeof(DocPrintRemesaBancaria),
                      new object[] { this });
        }
        return xok;
      }
      set { xok = value; }
    }

    public string _Error_Message
    {
      get { return _cError_message; }
      set { _cError_message = value; }
    }
    private string _cError_message = "";

    public string _Warning_Message
    {
      get { return _cWarning_Message; }
      set { _cWarning_Message = value; }
    }
    private string _cWarning_Message = "";

    public string _Error_Message_LineaRemesa
    {
      get
      {
        return _cError_message_LineaRemesa;
      }
      set
      {
        _cError_message_LineaRemesa = value;
        if (!string.IsNullOrWhiteSpace(_cError_message_LineaRemesa) && _Error_Message_LineaRemesa_After != null)
        {
          _Error_Message_LineaRemesa_After(_cError_message_LineaRemesa);
        }
      }
    }
    private string _cError_message_LineaRemesa = "";

    [DefaultValue(0d)]
    public decimal _TotalImporteRemesa { get; set; }

    [DefaultValue(0)]
    public int _NumeroLiniasRemesa { get; set; }

    [DefaultValue(false)]
    public bool _RemesaEjercicioAnterior { get; set; }

    public override bool _Solo_Lectura
    {
      get
      {
        return base._Solo_Lectura || this._RemesaEjercicioAnterior;
      }
    }

    private void remesaBancariaBase_Actualizar_Estado_Documento(ewMante._EstadosMantenimiento teEstado)
    {
      // Para tratar el caso cuando se borra el documento
      if (this._FormMante == null)
      {
        return;
      }
      EstadosDocumento leEstadoDocumento = EstadosDocumento.NoHayDocumento;
      switch (teEstado)
      {
        case ewMante._EstadosMantenimiento.EsperandoCodigo:
          leEstadoDocumento = EstadosDocumento.NoHayDocumento;
          break;
        case ewMante._EstadosMantenimiento.MostrandoRegistro:
          leEstadoDocumento = EstadosDocumento.HayDocumento;
          break;
        case ewMante._EstadosMantenimiento.EntrandoNuevo:
          leEstadoDocumento = EstadosDocumento.EntrandoNuevo;
          break;
        case ewMante._EstadosMantenimiento.EditandoRegistro:
          leEstadoDocumento = EstadosDocumento.HayDocumento;
          break;
        case ewMante._EstadosMantenimiento.SinRegistro:
          leEstadoDocumento = EstadosDocumento.NoHayDocumento;
          break;
      }
      ((frmRemesaBancaria)this._FormMante)._EstadoDocumento = leEstadoDocumento;
    }

    private string getAliasEjer(string tcEjercicio)
    {
      string lcDataBase = "";
      int lnEjercicio = 0;
      if (!string.IsNullOrWhiteSpace(tcEjercicio))
      {
        if (int.TryParse(tcEjercicio, out lnEjercicio))
        {
          if (lnEjercicio > 0)
          {
            int lnDif = Convert.ToInt32(this._lcAny) - lnEjercicio;
            if (lnDif == 0)
            {
              lcDataBase = "GESTION";
            }
            else
            {
              lcDataBase = "GESTION-" + Convert.ToString(lnDif).Trim();
            }
          }
        }
        else
        {
          lcDataBase = tcEjercicio;
        }
      }
      else
      {
        lcDataBase = "GESTION";
      }
      return lcDataBase;

    }

    private void remesaBancariaBaseConstructor()
    {
      try
      {
        if (!_lEmpresaNormal)
        {
          return;
        }
        if (_ListewManteTRel.Contains(detalleDocumento))
        {
          _ListewManteTRel.Remove(detalleDocumento);
        }
        this._Mantenimiento_Estado_Change += remesaBancariaBase_Actualizar_Estado_Documento;
        this.Navegacion._Condicion = $"EMPRESA={this._cEmpresa.SQLString()}";

        this.apuntarARemesaTipoDocumento(TipoDocumentoRemesa.Previsiones);

        DataTable ldtlistaejercicios = new DataTable();
        DB.SQLExec($"select * from {DB.SQLDatabase("comunes", "ejercici")}", ref ldtlistaejercicios);

        this._Ejercicios = (from DataRow loRow in ldtlistaejercicios.AsEnumerable() select Convert.ToString(loRow["any"]).Trim()).ToList<string>();
        this._lExisteEjerAnt = this._Ejercicios.Contains(Convert.ToString(Convert.ToInt32(this._lcAny) - 1));
      }
      catch (Exception)
      { 
      }
    }
    private string obtenerNuevoNumeroRemesa()
    {
      bool llUpdate = false, llSelect = false;
      string lcNumero = string.Empty;
      DataTable ldtRemesa = new DataTable();

      DB.SQLBegin();

      llUpdate = DB.SQLExec($"UPDATE {DB.SQLDatabase(this._cBdTablaContadorRemesa, this._cTablaContadorRemesa)} SET {this._cCampoContadorRemesa} = {this._cCampoContadorRemesa} + 1 WHERE {this._cCampoEmpresaTablaContadorRemesa} = {this._cEmpresa.SQLString()}");
      llSelect = DB.SQLExec($"SELECT {this._cCampoContadorRemesa} FROM {DB.SQLDatabase(this._cBdTablaContadorRemesa, this._cTablaContadorRemesa)} WHERE {this._cCampoEmpresaTablaContadorRemesa} = {this._cEmpresa.SQLString()}", ref ldtRemesa);

      DB.SQLCommit();

      if (llUpdate && llSelect && ldtRemesa.Rows.Count > 0)
      {
        lcNumero = Convert.ToString(ldtRemesa.Rows[0][this._cCampoContadorRemesa.Trim()]).PadLeft(10, ' ');
      }

      return lcNumero;
    }
    protected virtual List<string> obtenerListaAsis()
    {
      return null;
    }
    #endregion
    #endregion
    #region " Métodos Públicos "


    protected virtual void apuntarARemesaTipoDocumento(TipoDocumentoRemesa teTipoDocumentoRemesa)
    {
    }

    #region Validaciones

    public virtual bool _Comprobaciones_GenerarSepa()
    {
      if (string.IsNullOrWhiteSpace(this._Numero))
      {
        this._Error_Message = "No tiene cargada ninguna remesa en pantalla.";
        return false;
      }

      if (this._Documento_Vacio())
      {
        this._Error_Message = "No se puede generar fichero SEPA de una remesa que no tiene ningún elemento.";
        return false;
      }

      if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
      {
        if (this._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares)
        {
          this._Error_Message = "No se puede generar fichero SEPA de una remesa de cobro y tipo documento 'Pagarés'.";
          return false;
        }

        //[21/04/2021] no se puede generar un fichero SEPA de trabajar en una remesa con previsiones con importes negativos
        List<RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea> llDetallesPrev = ((RemesaBancariaCobro.RemesaBancariaDetallePreviCl)this.detalleDocumento)._Items.Where(x => !string.IsNullOrWhiteSpace(x._Factura) &&  // si te numero de factura
                                                                                                                                                                this._Abono ? // si la remesa es de abono
                                                                                                                                                                (x._Importe > 0) : // si el importe es positivo
                                                                                                                                                                (x._Importe < 0) // si el importe es negativo
                                                                                                                                                                ).ToList();
        if (llDetallesPrev != null && llDetallesPrev.Count() > 0)
        {
          if (this._Abono)
          {
            this._Error_Message = "No se puede generar fichero SEPA por que la remesa está marcada como de 'Abono' y existen previsiones de cobro en la remesa con importe positivo.";
          }
          else
          {
            this._Error_Message = "No se puede generar fichero SEPA por que la remesa NO está marcada como de 'Abono' y existen previsiones de cobro en la remesa con importe negativo.";
          }
          return false;
        }

      }

      if (string.IsNullOrWhiteSpace(this._Banco))
      {
        this._Error_Message = "No se puede generar fichero SEPA de una remesa sin haber declarado antes el banco.";
        return false;
      }

      if (this._EnUso)
      {
        this._Error_Message = "La remesa se encuenta en uso desde otro terminal." + Environment.NewLine +
                              Environment.NewLine +
                              "Imposible generar fichero SEPA de la remesa en este momento.";
        return false;
      }

      return true;
    }

    public virtual bool _Contabilizar(Dictionary<string, object> toDicParametros)
    {
      return true;
    }
    #endregion
    #endregion
    #region " Métodos Privados "
    protected void ajustesVisualesGrid(brinoria.objetos.ewgrid toGrid)
    {
      if (toGrid.Columns.Contains("_Factura"))
      {
        (toGrid.Columns["_Factura"]).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        (toGrid.Columns["_Factura"]).HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      }

      if (toGrid.Columns.Contains("_Orden"))
      {
        (toGrid.Columns["_Orden"]).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        (toGrid.Columns["_Orden"]).HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        ((DataGridViewNumericUpDownColumn)(toGrid.Columns["_Orden"])).Maximum = 1000;
      }

      if (toGrid.Columns.Contains("_Pagare"))
      {
        (toGrid.Columns["_Pagare"]).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        (toGrid.Columns["_Pagare"]).HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      }

      if (toGrid.Columns.Contains("_Vencim"))
      {
        (toGrid.Columns["_Vencim"]).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        (toGrid.Columns["_Vencim"]).HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      }

      if (toGrid.Columns.Contains("_Importe"))
      {
        (toGrid.Columns["_Importe"]).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        (toGrid.Columns["_Importe"]).HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
      }
    }
    #endregion

    #region Acciones

    public virtual bool _DesContabilizar()
    {
      return true;
    }

    public virtual void _PrintRecibos(List<IRemesaBancariaLinea> toList = null)
    {
    }

    #region Cabecera, Validaciones y Funciones básicas

    protected override void _DescargarDatos()
    {
      base._DescargarDatos();
      _lFechaCambiada = false;
      FUNCTIONS._DocumentosGestionDocumental(this);
    }

    protected override void Inicializar()
    {
    }

    protected override void AsignarValoresClave()
    {
      if (string.IsNullOrWhiteSpace(this._Empresa))
      {
        this._Empresa = this._cEmpresa;
      }
    }

    public override bool _Save()
    {
      bool llSalvar = true;

      if (!this._lDescontabilizando && !string.IsNullOrWhiteSpace(this._Numero) && string.IsNullOrWhiteSpace(this._Asi))
      {
        llSalvar = !_RemesaContabilizadaEnBd();
      }

      return llSalvar ? base._Save() : true;
    }

    public override bool _Show_Print(int tnAbrirEn = 1)
    {
      frmReportAction frmPrint;
      Usuario loUsuario = Usuario._This;
      DocPrintRemesaBancaria ldtDocPrintRemesaBancaria = (DocPrintRemesaBancaria)this._DocPrint;

      frmPrint = new frmReportAction();
      frmPrint._UserControlAdicional = ldtDocPrintRemesaBancaria._UserControlAdicional;
      frmPrint._ReportBase = this._ReportBase;
      frmPrint._Nombre = ((IDocumentoImprimible)this)._Nombre;
      frmPrint._PrinterCopies = Convert.ToInt16(ldtDocPrintRemesaBancaria._Numero_Copias);
      frmPrint._MostrarExportacionCSV = false;
      frmPrint._MostrarOpcionColores = false;
      frmPrint._Printer = ldtDocPrintRemesaBancaria._Printer;
      frmPrint._ShowEditMode = true;
      frmPrint._ShowDialog();

      if (frmPrint.DialogResult == DialogResult.OK)
      {
        ldtDocPrintRemesaBancaria._Vista_Preliminar = frmPrint._VistaPreliminar;
        ldtDocPrintRemesaBancaria._Ruta_Fichero = frmPrint._FilePath;
        ldtDocPrintRemesaBancaria._Numero_Copias = frmPrint._PrinterCopies;
        ldtDocPrintRemesaBancaria._Printer = frmPrint._Printer;
        ldtDocPrintRemesaBancaria._Exportar = frmPrint._Exportar;
        ldtDocPrintRemesaBancaria._EditMode = frmPrint._EditMode;
        ldtDocPrintRemesaBancaria._FieldRandomBackColor = frmPrint._FieldRandomBackColor;
        ldtDocPrintRemesaBancaria._Formato_exportacion = frmPrint._FormatoExportacion;
        return true;
      }
      else
      {
        return false;
      }
    }

    public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
    {
      string lcBancoDestino = "";
      Dictionary<string, object> dicFiltros = base._Obtener_Filtros_SageReports(tdicParametros);

      if (!string.IsNullOrEmpty(this._Banco))
      {
        CuentaBancaria lcuentaBanco = new CuentaBancaria(this._Banco);

        txtbox.UserControls.txtCuentaBancariaEmpresa txtCuentaBancarea = new txtbox.UserControls.txtCuentaBancariaEmpresa();
        txtCuentaBancarea._BancoEmpresa = lcuentaBanco;
        txtCuentaBancarea._OfuscarCuenta = !this._oUsuario._Opcesp("0084");

        lcBancoDestino = $"{lcuentaBanco._Nombre}{(string.IsNullOrEmpty(lcuentaBanco._CuentaIban) ? string.Empty : $" - {txtCuentaBancarea._Cuenta}")}";
      }
      dicFiltros.Add("BancoDestino", lcBancoDestino);
      dicFiltros.Add("TotalRecibos", System.Convert.ToString(this.detalleDocumento._Items.Count));
      dicFiltros.Add("wc_TituloFacturaPagare", this._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares ? "Pagaré" : "Factura");
      return dicFiltros;
    }

    public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
    {
      string[] lcCamposCriteriosOrdenacionSinNombre;
      DataTable ldtDatos = new DataTable();

      ldtDatos = base._Obtener_Datos_SageReports(tdicParametros);
      if (ldtDatos.Columns.Contains("IMPORTE"))
      {
        ldtDatos.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", ((DocPrint)this._DocPrint)._Mascara_Importes._Mascara_Net);
      }
      if (this._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares && !ldtDatos.Columns.Contains("Factura") && ldtDatos.Columns.Contains("Pagare"))
      {
        ldtDatos.Columns["Pagare"].ColumnName = "Factura";
      }

      if (tdicParametros != null && tdicParametros.ContainsKey("orden"))
      {
        //En las consutas sql del reporte cuando se hace "order by" se indica 'ORDER BY'
        //poniendo el código de aquí fuera su criterio por defecto es necesario hacerlo aquí
        int lnOrden = (int)tdicParametros["orden"];
        switch (lnOrden)
        {
          case 2: //VENCIMIENTO ASC
            lcCamposCriteriosOrdenacionSinNombre = new string[] { "VENCIM_FECHA", "CUENTA", "FACTURA", "ORDEN" };
            ldtDatos.Columns.Add(new DataColumn("VENCIM_FECHA", typeof(DateTime)));
            foreach (DataRow ldtROw in ldtDatos.Rows)
            {
              DateTime ldtValue = DateTime.MinValue;
              ldtROw["VENCIM_FECHA"] = (DateTime.TryParse(Convert.ToString(ldtROw["VENCIM"]), out ldtValue)) ? ldtValue : DateTime.MinValue;
            }
            break;
          case 3: //BANCO ASC
            lcCamposCriteriosOrdenacionSinNombre = new string[] { "BANCO", "CUENTA", "FACTURA", "ORDEN" };
            break;
          case 4: //NOMBRE ASC
            lcCamposCriteriosOrdenacionSinNombre = new string[] { "NOMBRECUENTA", "FACTURA", "ORDEN" };
            break;
          default: //POR DEFECTO
            lcCamposCriteriosOrdenacionSinNombre = new string[] { "FACTURA", "ORDEN", "CUENTA" };
            break;
        }

        string lcCamposOrden = "";
        foreach (string lcCampo in lcCamposCriteriosOrdenacionSinNombre)
        {
          if (ldtDatos.Columns.Contains(lcCampo))
          {
            if (!string.IsNullOrEmpty(lcCamposOrden))
            {
              lcCamposOrden += ",";
            }
            lcCamposOrden += lcCampo;
          }
        }
        ldtDatos = new DataView(ldtDatos) { Sort = lcCamposOrden }.ToTable();
        if (ldtDatos.Columns.Contains("VENCIM_FECHA"))
        {
          ldtDatos.Columns.Remove("VENCIM_FECHA");
        }
      }

      //En la subtotales ndecommon comprueba si existe la columa 'bold' entonces coge la primera columna de la derecha
      //como fila donde poner los subtotales una vez encuentre un valor de ruptura estando la bandra 'bold' activada
      if (ldtDatos.Rows.Count > 0)
      {
        ldtDatos.Columns.Add("bold", typeof(bool));

        DataRow tdrFilaTotales = ldtDatos.NewRow();
        decimal lnTotalImporteCuenta = ldtDatos.AsEnumerable().Select(loRowTotal => Convert.ToDecimal(loRowTotal["IMPORTE"])).Sum();

        tdrFilaTotales["bold"] = true;
        tdrFilaTotales["VENCIM"] = "TOTAL:";
        tdrFilaTotales["IMPORTE"] = lnTotalImporteCuenta;
        ldtDatos.Rows.Add(tdrFilaTotales);
      }

      return ldtDatos;
    }

    public override string Vaciar_Codigo()
    {
      this._Campo("empresa", "");
      this._Campo("numero", 0);
      return "";
    }

    public override void _Load()
    {
      bool llRemesaNoTieneAssociado = false;
      this.isLoading = true;
      base._Load();
      this.apuntarARemesaTipoDocumento(this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro ? this._TipoDocumentoRemesa : TipoDocumentoRemesa.Previsiones);
      if (!string.IsNullOrWhiteSpace(this._Asi))
      {
        //si el campo _Asi tiene algún valor, pero en asientos no existe el campo asi, entonces descontabilizar para quedar sincronizados
        if (string.IsNullOrWhiteSpace(DB.SQLValor("asientos", "asi", this._Asi, "asi", this._DataBase).ToString()))
        {
          this._Asentada = false;
          this._Asi = "";
          llRemesaNoTieneAssociado = true;
        }
      }
      this.isLoading = false;
      if (llRemesaNoTieneAssociado)
      {
        this._lDescontabilizando = true;
        this._Save();
        this._lDescontabilizando = false;
        this._Refresh();
      }
      _Totalizar();
      FUNCTIONS._DocumentosGestionDocumental(this);
    }

    public override bool _Save_Before()
    {
      if (!string.IsNullOrWhiteSpace(this._Numero))
      {
        if (this._Fecha.Hour != 0 || this._Fecha.Minute != 0 || this._Fecha.Second != 0)
        {
          DateTime ldFechaSinHora = new DateTime(this._Fecha.Year, this._Fecha.Month, this._Fecha.Day);
          this._Fecha = ldFechaSinHora;
        }
      }
      if (this._RemesaEjercicioAnterior)
      {
        return false;
      }
      return true;
    }

    public override bool _Comprobar_Existe_Documento(string numeroRemesa)
    {
      bool llExisteDocumento = false;
      DataTable ldtTemp = new DataTable();
      int lnNumero;

      if (int.TryParse(numeroRemesa, out lnNumero) &&
          DB.SQLExec($"SELECT NUMERO FROM {DB.SQLDatabase(this._DataBase, this._Tabla)} WHERE EMPRESA = {this._cEmpresa.SQLString()} AND NUMERO = {lnNumero}", ref ldtTemp) &&
          ldtTemp.Rows.Count > 0)
      {
        llExisteDocumento = true;
      }
      return llExisteDocumento;
    }

    public bool _Comprobaciones_Abrir()
    {
      if (string.IsNullOrWhiteSpace(this._Numero))
      {
        this._Error_Message = "No tiene cargada ninguna remesa en pantalla.";
        return false;
      }

      if (this._Asentada)
      {
        this._Error_Message = "No se puede abrir una remesa que está contabilizada." + Environment.NewLine +
                              Environment.NewLine +
                              "Para abrir una remesa tiene que estar pendiente de contabilizar y cerrada.";
        return false;
      }

      if (!this._Cerrada)
      {
        this._Error_Message = "No tiene sentido abrir una remesa que no está cerrada.";
        return false;
      }

      if (this._EnUso)
      {
        this._Error_Message = "La remesa se encuenta en uso desde otro terminal." + Environment.NewLine +
                              Environment.NewLine +
                              "Imposible abrir la remesa en este momento.";
        return false;
      }

      if (_RemesaContabilizadaEnBd())
      {
        this._Error_Message = "No se ha podido actualizar los datos de la remesa porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.";
        return false;
      }

      return true;
    }

    public bool _Comprobaciones_Cerrar()
    {
      if (string.IsNullOrWhiteSpace(this._Numero))
      {
        this._Error_Message = "No tiene cargada ninguna remesa en pantalla.";
        return false;
      }

      if (this._Documento_Vacio())
      {
        this._Error_Message = "No se puede cerrar la remesa pues no tiene aún ningún elemento.";
        return false;
      }

      if (string.IsNullOrWhiteSpace(this._Banco))
      {
        this._Error_Message = "No se puede cerrar la remesa sin haber declarado antes el banco.";
        return false;
      }

      if (!string.IsNullOrWhiteSpace(this._Asi) || this._Asentada)
      {
        this._Error_Message = "No se puede cerrar una remesa que está contabilizada." + Environment.NewLine +
                              Environment.NewLine +
                              "Para cerrar una remesa tiene que estar pendiente de contabilizar y abierta.";
        return false;
      }

      if (this._Cerrada)
      {
        this._Error_Message = "No tiene sentido cerrar una remesa que ya está cerrada.";
        return false;
      }

      if (this._EnUso)
      {
        this._Error_Message = "La remesa se encuenta en uso desde otro terminal." + Environment.NewLine +
                              Environment.NewLine +
                              "Imposible cerrar la remesa en este momento.";
        return false;
      }

      if (_RemesaContabilizadaEnBd())
      {
        this._Error_Message = "No se ha podido actualizar los datos de la remesa porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.";
        return false;
      }

      return true;
    }

    public bool _Comprobaciones_Contabilizar()
    {
      if (string.IsNullOrWhiteSpace(this._Numero))
      {
        this._Error_Message = "No tiene cargada ninguna remesa en pantalla.";
        return false;
      }

      if ((this.detalleDocumento._Items.Count == 0))
      {
        this._Error_Message = "No ha introducido el desglose de " + (this._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones ? "previsiones" : "pagarés") + " en la remesa.";
        return false;
      }

      if (string.IsNullOrWhiteSpace(this._Banco))
      {
        this._Error_Message = "No se puede generar contabilizar una remesa sin haber declarado antes el banco.";
        return false;
      }

      CuentaBancaria loCuenta = new CuentaBancaria() { _Codigo = this._Banco };
      if (string.IsNullOrWhiteSpace(loCuenta._Cuenta))
      {
        this._Error_Message = "El banco no tiene declarada la cuenta contable en su ficha de mantenimiento.";
        return false;
      }

      if (!this._Cerrada)
      {
        this._Error_Message = "La remesa no ha sido cerrada todavía." + Environment.NewLine +
                              Environment.NewLine +
                              "Antes de contabilizar la remesa debe declararla como cerrada.";
        return false;
      }

      if (this._Asentada)
      {
        this._Error_Message = "La remesa ya está contabilizada." + Environment.NewLine +
                              Environment.NewLine +
                              "Para volver a contabilizar deberá borrar los asientos de la remesa.";
        return false;
      }

      if (this._EnUso)
      {
        this._Error_Message = "La remesa se encuenta en uso desde otro terminal." + Environment.NewLine +
                              Environment.NewLine +
                              "Imposible contabilizar la remesa en este momento.";
        return false;
      }

      if (string.IsNullOrWhiteSpace(this._cEfecDto))
      {
        this._Error_Message = "No está declarada en la configuración de cuentas contables estándar la cuenta de efectos descontados banco.";
        return false;
      }

      if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
      {
        if (this._lEfecRemc || this._lAsentarPagaresCtaEfectos)
        {
          if (string.IsNullOrWhiteSpace(this._cEfecRemC))
          {
            this._Error_Message = "No está declarada en la configuración de cuentas contables estándar la cuenta de efectos a cobrar clientes remesa vencimientos.";
            return false;
          }
          if (string.IsNullOrWhiteSpace(this._cEfecRemCD))
          {
            this._Error_Message = "No está declarada en la configuración de cuentas contables estándar la cuenta de efectos a cobrar deudores remesa vencimientos.";
            return false;
          }
        }
      }
      else //(this._TipoRemesaBancaria == TipoRemesaBancaria.Pago)
      {
        if (this._lEfecRemp)
        {
          if (string.IsNullOrWhiteSpace(this._cEfecRemP))
          {
            this._Error_Message = "No está declarada en la configuración de cuentas contables estándar la cuenta de efectos a cobrar proveedores remesa vencimientos.";
            return false;
          }
          if (string.IsNullOrWhiteSpace(this._cEfecRemPA))
          {
            this._Error_Message = "No está declarada en la configuración de cuentas contables estándar la cuenta de efectos a cobrar acreedores remesa vencimientos.";
            return false;
          }
        }
      }

      if (_RemesaContabilizadaEnBd())
      {
        this._Error_Message = "No se ha podido actualizar los datos de la remesa porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.";
        return false;
      }

      return true;
    }

    public bool _Comprobaciones_Contabilizar_Warning()
    {
      if (this._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
      {
        //comprobar si existe alguna previsión con divisa de asiento diferente a la de la empresa para mostrar mensaje que no se generará asientos por diferencia de cambio
        List<IRemesaBancariaLineaPrevision> llListaDetPrevis;
        if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
        {
          llListaDetPrevis = ((RemesaBancariaCobro.RemesaBancariaDetallePreviCl)this.detalleDocumento)._Items.Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Orden != 0 && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa != this._cMonedaEmpresa).ToList<IRemesaBancariaLineaPrevision>();
        }
        else //(this._TipoRemesaBancaria == TipoRemesaBancaria.Pago)
        {
          llListaDetPrevis = ((RemesaBancariaPago.RemesaBancariaDetallePrevis)this.detalleDocumento)._Items.Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Orden != 0 && !string.IsNullOrWhiteSpace(x._Cuenta) && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa != this._cMonedaEmpresa).ToList<IRemesaBancariaLineaPrevision>();
        }
        if (llListaDetPrevis != null && llListaDetPrevis.Count() > 0)
        {
          this._Warning_Message = "Existen previsiones con divisa diferente a la de la empresa." + Environment.NewLine +
                                Environment.NewLine +
                                "No se generará ningún asiento por diferencia de cambio.";
          return false;
        }
      }

      return true;
    }

    public bool _Comprobaciones_DesContabilizar()
    {
      if (string.IsNullOrWhiteSpace(this._Numero))
      {
        this._Error_Message = "No tiene cargada ninguna remesa en pantalla.";
        return false;
      }

      if ((this.detalleDocumento._Items.Count == 0))
      {
        this._Error_Message = "No ha introducido el desglose de " + (this._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones ? "previsiones" : "pagarés") + " en la remesa.";
        return false;
      }

      if (!this._Asentada)
      {
        this._Error_Message = "No tiene sentido decontabilizar una remesa que no está contabilizada.";
        return false;
      }

      if (this._EnUso)
      {
        this._Error_Message = "La remesa se encuenta en uso desde otro terminal." + Environment.NewLine +
                               Environment.NewLine +
                               "Imposible descontabilizar la remesa en este momento.";
        return false;
      }

      if (this._Asentada && this.ComprobarMesCerrado())
      {
        this._Error_Message = "No es posible descontabilizar porque el/los asiento/s asociado/s a la remesa pertenecen a un mes cerrado.";
        return false;
      }

      return true;
    }

    public bool _Comprobaciones_Borrar()
    {
      if (this._Asentada)
      {
        this._Error_Message = "No es posible borrar una remesa que está contabilizada." + Environment.NewLine +
                              Environment.NewLine +
                              "Para borrar la remesa, antes debe descontabilizarla.";
        return false;
      }
      if (this._Cerrada)
      {
        this._Error_Message = "No es posible borrar una remesa que está cerrada." + Environment.NewLine +
                              Environment.NewLine +
                              "Para borrar la remesa, antes debe abrirla.";
        return false;
      }

      if (_RemesaContabilizadaEnBd())
      {
        this._Error_Message = "No se ha podido actualizar los datos de la remesa porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.";
        return false;
      }

      return true;
    }

    public bool _Abrir()
    {
      this._Cerrada = false;
      if (!this._Save())
      {
        this._Error_Message = "No se pudo abrir la remesa correctamente.";
        return false;
      }

      return true;
    }

    public bool _Cerrar()
    {
      this._Cerrada = true;
      if (!this._Save())
      {
        this._Error_Message = "No se pudo cerrar la remesa correctamente.";
        return false;
      }

      return true;
    }


    public bool _GenerarSepa()
    {
      bool llRemesaOk = false;
      var loPars = new object[] { System.Convert.ToInt32(this._Numero), this._Banco };

      string lcGeneratedFile = "";
      string lcCmdResult = "";

      this._Error_Message = "";

      llRemesaOk = this._Save();
      if (!llRemesaOk)
      {
        this._Error_Message = "No se pudieron actualizar los datos en la remesa antes de proceder a la generación de fichero SEPA.";
        return false;
      }

      switch (this._TipoRemesaBancaria)
      {
        case TipoRemesaBancaria.Cobro:
          {
            brinoria.sepa.Forms.frmGenerarSEPASDD f = new brinoria.sepa.Forms.frmGenerarSEPASDD((RemesaBancariaCobro)this);
            if (!string.IsNullOrWhiteSpace(this._RutaSEPA))
            {
              f._GeneratedFile = this._RutaSEPA;
            }
            f._ShowDialog();
            if (f.DialogResult == DialogResult.OK)
            {
              lcGeneratedFile = f._GeneratedFile;
              this._RutaSEPA = lcGeneratedFile;
            }
            else
            {
              llRemesaOk = false;
            }
          }
          break;
        case TipoRemesaBancaria.Pago:
          {
            brinoria.sepa.Forms.frmGenerarSEPASCT f = new brinoria.sepa.Forms.frmGenerarSEPASCT((RemesaBancariaPago)this);
            if (!string.IsNullOrWhiteSpace(this._RutaSEPA))
            {
              f._GeneratedFile = this._RutaSEPA;
            }
            f._ShowDialog();
            if (f.DialogResult == DialogResult.OK)
            {
              lcGeneratedFile = f._GeneratedFile;
              this._RutaSEPA = lcGeneratedFile;
            }
            else
            {
              llRemesaOk = false;
            }
          }
          break;
      }

      if (!string.IsNullOrWhiteSpace(lcGeneratedFile) && System.IO.File.Exists(lcGeneratedFile))
      { 
        llRemesaOk = true;
      }

      if (llRemesaOk || (!string.IsNullOrWhiteSpace(lcCmdResult) && lcCmdResult.Substring(0, 1) == "1"))
      {
        this._Cerrar();
        llRemesaOk = true;
      }
      else
      {
        llRemesaOk = false;
      }


      return llRemesaOk;
    }

    public bool _VisualizarSepa()
    {
      CONTABILIDAD._Visualizar_Fichero_SEPA(this._RutaSEPA.Trim());
      return true;
    }

    #endregion

    #endregion
    private bool existeRemesa(string tcContador)
    {
      bool llExisteRemesa = false;
      DataTable ldtTemp = new DataTable();

      DB.SQLExec($"SELECT NUMERO FROM {DB.SQLDatabase(this._DataBase, this._Tabla)} WHERE EMPRESA = {this._cEmpresa.SQLString()} AND NUMERO = {tcContador.Trim()}", ref ldtTemp);
      if (ldtTemp.Rows.Count != 0)
      {
        llExisteRemesa = true;
      }
      return llExisteRemesa;
    }

    public override bool _Delete()
    {
      bool llBorradoOk = false;
      string lcNumeroDoc = this._Numero;
      if (this._Comprobaciones_Borrar())
      {
        FUNCTIONS._DeleteGestionDocumental(this);
        llBorradoOk = base._Delete(lcNumeroDoc);
      }
      return llBorradoOk;
    }

    public override bool _Resta_Numero(string numeroactual)
    {
      return this.restaNumero(numeroactual);
    }

    public override string _Suma_Numero(string clave = "")
    {
      string lcNumeroAutoGenerado = "";
      if (!this.sumaNumero(ref lcNumeroAutoGenerado))
      {
        lcNumeroAutoGenerado = "";
      }
      return lcNumeroAutoGenerado;
    }

    private void actualizarFechaRemesaEnDetalle(DateTime tdFechaRemesa)
    {
      foreach (var item in (System.Collections.IEnumerable)this.detalleDocumento)
      {
        ((IRemesaBancariaLinea)item)._FecReme = tdFechaRemesa;
      }
    }

    public override bool _MultiClave_Completa()
    {
      string lccEmpresa = Convert.ToString(this._Campo(GetFieldName("_Empresa")));
      int lnnNumero = Convert.ToInt32(this._Campo(GetFieldName("_Numero")));

      return (!string.IsNullOrWhiteSpace(lccEmpresa) && lnnNumero != 0);
    }

    /// <summary>
    /// Comprueba si lo que añadimos hace superar el límite de crédito de la entidad bancaria, si es así lanza mensaje para preguntar
    /// </summary>
    /// <param name="tnImporteAnadir">Importe que va añadir</param>
    /// <param name="tlUnRegistro">True = Registro se añade, False = Registros se añaden</param>
    public bool _RevisarCreditoEntidad(decimal tnImporteAnadir, bool tlUnRegistro)
    {
      if (!this._LinkForm || !this._lLinkadoFormulario)
      {
        return true;
      }
      CuentaBancaria loCuentaBancaria = new CuentaBancaria(this._Banco);
      if (loCuentaBancaria._Limite > 0 && this._TotalImporteRemesa + tnImporteAnadir > loCuentaBancaria._Limite)
      {
        string lcTipoFichero = "";
        switch (this._TipoRemesaBancaria)
        {
          case TipoRemesaBancaria.Cobro:
            switch (this._TipoDocumentoRemesa)
            {
              case TipoDocumentoRemesa.Previsiones:
                if (tlUnRegistro)
                {
                  lcTipoFichero = "la previsión de cobro";
                }
                else
                {
                  lcTipoFichero = "las previsiones de cobro seleccionadas";
                }
                break;
              case TipoDocumentoRemesa.Pagares:
                if (tlUnRegistro)
                {
                  lcTipoFichero = "el pagaré";
                }
                else
                {
                  lcTipoFichero = "los pagarés seleccionados";
                }
                break;
            }
            break;
          case TipoRemesaBancaria.Pago:
            if (tlUnRegistro)
            {
              lcTipoFichero = "la previsión de pago";
            }
            else
            {
              lcTipoFichero = "las previsiones de pago seleccionadas";
            }
            break;
        }
        int lnDecimalesMoneda = EW_GLOBAL._Moneda._Decimales;

        string cnImporteRemesaAnadirFormat = $"{string.Format("{0:############." + new string('0', lnDecimalesMoneda) + "}", (this._TotalImporteRemesa + tnImporteAnadir))}".Trim();
        string cnLimiteCreditoFormat = $"{string.Format("{0:############." + new string('0', lnDecimalesMoneda) + "}", loCuentaBancaria._Limite)}".Trim();
        if (FUNCTIONS._MessageBox($"Atención, si se añade {lcTipoFichero} el importe de la remesa posterior ({cnImporteRemesaAnadirFormat}) superará el crédito de la entidad ({cnLimiteCreditoFormat})." + 
                                  $"{Environment.NewLine}" +  
                                  $"{Environment.NewLine}" + 
                                  $"¿Desea continuar añadiendo {lcTipoFichero} de todas formas?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Obtener un datatable con la estructura de la remesa contabilizada y los datos correspondientes de los asientos asociados a esta remesa contabilizada
    /// </summary>
    /// <param name="ldtAsientosRemesa">datatable de salida con la estructura descrita en esta función y todos los asientos asociado a la remesa</param>
    /// <param name="tlSoloNumeros">false = con campos con la información descrita en esta función, True = solo se añaden los campos número, ejercicio y asi sin ninguna información descritas en esta función </param>
    /// <returns></returns>
    public bool _ObtenerDtAsientosRemesa(out DataTable ldtAsientosRemesa, bool tlSoloNumeros = false)
    {
      string lcCuentaDebe = "";
      string lcCuentaHaber = "";
      string lcCuentas = "";
      this._Error_Message = "";
      ldtAsientosRemesa = new DataTable();
      if (string.IsNullOrWhiteSpace(this._Numero))
      {
        this._Error_Message = "No tiene cargada ninguna remesa en pantalla.";
        return false;
      }
      if (this._Documento_Vacio())
      {
        this._Error_Message = "La remesa no tiene ningún registro introducido.";
        return false;
      }
      if (!this._Asentada)
      {
        this._Error_Message = "La remesa no está contabilizada.";
        return false;
      }

      List<string> llsAsis = this.obtenerListaAsis();
      if (!string.IsNullOrWhiteSpace(this._Asi) && !llsAsis.Contains(this._Asi))
      {
        llsAsis.Add(this._Asi);
      }
      DataTable ldtSumaEjercicios = _ObtenerEjerciciosAsi(llsAsis);

      object[,] lavCampos = { { "empresa", "string", 2, "Y" },
                              { "ejercicio", "string", 4, "Y" },
                              { "numero", "int", 10, "Y" },
                              { "fecha", "datetime", 10, "Y" },
                              { "cuentas", "string", 500, "Y" },
                              { "importe", "decimal", 10, "Y" },
                              { "asi", "string", 20, "Y" }
                            };
      ldtAsientosRemesa = DBfunctions._Crear_DtTable(lavCampos);
      ldtAsientosRemesa.Columns["empresa"].Caption = "Empresa";
      ldtAsientosRemesa.Columns["ejercicio"].Caption = "Ejercicio";
      ldtAsientosRemesa.Columns["numero"].Caption = "Número asiento";
      ldtAsientosRemesa.Columns["fecha"].Caption = "Fecha";
      ldtAsientosRemesa.Columns["cuentas"].Caption = "Cuentas Debe/Haber";
      ldtAsientosRemesa.Columns["importe"].Caption = "Importe total asiento";

      foreach (DataRow ldtRow in ldtSumaEjercicios.Rows)
      {
        if (tlSoloNumeros)
        {
          DataRow ldtNewRow = ldtAsientosRemesa.NewRow();
          ldtNewRow["empresa"] = this._Empresa;
          ldtNewRow["ejercicio"] = ldtRow["EJERCICIO"];
          ldtNewRow["numero"] = ldtRow["NUMERO"];
          ldtNewRow["asi"] = ldtRow["ASI"];
          ldtAsientosRemesa.Rows.Add(ldtNewRow);
        }
        else
        {
          Asientos loAsiento = new Asientos();
          bool llOk = loAsiento._Load(this._Empresa, Convert.ToInt32(ldtRow["NUMERO"]), Convert.ToString(ldtRow["EJERCICIO"]));
          if (llOk)
          {
            DataRow ldtNewRow = ldtAsientosRemesa.NewRow();
            ldtNewRow["empresa"] = this._Empresa;
            ldtNewRow["ejercicio"] = ldtRow["EJERCICIO"];
            ldtNewRow["numero"] = ldtRow["NUMERO"];
            ldtNewRow["asi"] = ldtRow["ASI"];
            ldtNewRow["fecha"] = loAsiento._Fecha;
            if (loAsiento._Lineas.Count > 0)
            {
              lcCuentaDebe = "";
              lcCuentaHaber = "";
              lcCuentas = "";
              foreach (var item in loAsiento._Lineas)
              {
                if (item._Debe != 0)
                {
                  lcCuentaDebe = lcCuentaDebe + item._Cuenta + ", ";
                }
                if (item._Haber != 0)
                {
                  lcCuentaHaber = lcCuentaHaber + item._Cuenta + ", ";
                }
              }
              lcCuentaDebe = lcCuentaDebe.Trim();
              lcCuentaHaber = lcCuentaHaber.Trim();
              if (lcCuentaDebe.Substring(lcCuentaDebe.Length - 1, 1) == ",")
              {
                lcCuentaDebe = lcCuentaDebe.Substring(0, lcCuentaDebe.Length - 1);
              }
              if (lcCuentaHaber.Substring(lcCuentaHaber.Length - 1, 1) == ",")
              {
                lcCuentaHaber = lcCuentaHaber.Substring(0, lcCuentaHaber.Length - 1);
              }
              lcCuentas = lcCuentaDebe + " / " + lcCuentaHaber;
              if (lcCuentas.Length >= 500)
              {
                lcCuentas = lcCuentas.Substring(0, 500);
              }
              ldtNewRow["cuentas"] = lcCuentas;
              ldtNewRow["importe"] = loAsiento._TotalDebe;
            }
            ldtAsientosRemesa.Rows.Add(ldtNewRow);
          }
        }
      }
      DataView dw = ldtAsientosRemesa.DefaultView;
      dw.Sort = "numero";
      ldtAsientosRemesa = dw.ToTable();
      return true;
    }

    protected DataTable _ObtenerEjerciciosAsi(List<string> toListaAsis)
    {
      DataTable ldtSumaEjercicios = new DataTable();
      string lcSQL;
      if (toListaAsis.Count > 0)
      {
        lcSQL = $"SELECT NUMERO, ASI, FECHA FROM [multiples_ejercicios].dbo.ASIENTOS WHERE EMPRESA = {DB.SQLString(this._Empresa)} AND ASI IN ({string.Join(", ", toListaAsis.Select(f => DB.SQLString(f)))}) ";
      }
      else
      {
        lcSQL = string.Format($"SELECT NUMERO, ASI, FECHA FROM [multiples_ejercicios].dbo.ASIENTOS WHERE 1=2");
      }
      DB.SQLExecEjer(lcSQL, ref ldtSumaEjercicios, this._Ejercicios.ToArray());
      return ldtSumaEjercicios;
    }

    public void _Totalizar()
    {
      this._TotalImporteRemesa = 0;
      this._NumeroLiniasRemesa = 0;

      if (this.detalleDocumento != null)
      {
        foreach (var item in (IEnumerable)this.detalleDocumento)
        {
          IRemesaBancariaLinea loLinea = (IRemesaBancariaLinea)item;
          if (loLinea.Fila_Plena())
          {
            this._NumeroLiniasRemesa += 1;
          }
          this._TotalImporteRemesa += loLinea._Importe;
        }
        if (this._FormMante != null)
        {
          ((frmRemesaBancaria)this._FormMante)._Refresh();
        }
      }
    }

    public void _Set_FormMante(object formMante)
    {
      this._FormMante = formMante;
    }

    private bool ComprobarMesCerrado()
    {
      DataTable ldtAsientosRemesa;

      bool llResut = this._ObtenerDtAsientosRemesa(out ldtAsientosRemesa);
      if (!llResut)
      {
        FUNCTIONS._MessageBox(this._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        return false;
      }
      if (llResut && ldtAsientosRemesa.Rows.Count == 0)
      {
        FUNCTIONS._MessageBox("No se pudo obtener el/los asiento/s asociado/s a la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        return false;
      }
      bool llFechaOk = false;
      foreach (DataRow item in ldtAsientosRemesa.Rows)
      {
        if (FUNCTIONS._Comprovar_Mes_Cerrado(Convert.ToDateTime(item["FECHA"])))
        {
          llFechaOk = true;
          break;
        }
      }
      return llFechaOk;
    }

    #region Generar_Asientos

    protected void insertarRegistroAsiRela(Asientos toAsiento, Dictionary<string, List<string>> toDicAsiEfecRemCli)
    {
      string lcAsiRem = toAsiento._Asi_Primera_Linea();
      List<string> llsAsiEfecRemC = new List<string>();
      foreach (var item in toAsiento._Lineas)
      {
        llsAsiEfecRemC = new List<string>();
        if (toDicAsiEfecRemCli.TryGetValue(item._Cuenta, out llsAsiEfecRemC))
        {
          if (llsAsiEfecRemC.Count > 0)
          {
            foreach (var lcAsiRemCtaEfecRem in llsAsiEfecRemC)
            {
              if (!string.IsNullOrWhiteSpace(lcAsiRemCtaEfecRem))
              {
                bool llOkAsiRel = DB.SQLExec($"INSERT INTO {DB.SQLDatabase("gestion", "asi_rel")} (EJERCICIO, ASI1, ASI2) VALUES ({_lcAny.SQLString()},{lcAsiRem.SQLString()},{lcAsiRemCtaEfecRem.SQLString()})");
              }
            }
            toDicAsiEfecRemCli[item._Cuenta] = new List<string>();
          }
        }
      }
    }

    protected void borrarAsientosRelacionados(string tcAsi)
    {
      DataTable ldtTemp = new DataTable();
      DB.SQLExec($"select asi2 from {DB.SQLDatabase("gestion", "asi_rel")} where ejercicio={_lcAny.SQLString()} and asi1={tcAsi.SQLString()}", ref ldtTemp);
      string lcAsicion2 = "";
      foreach (var item in ldtTemp.Rows)
      {
        lcAsicion2 = Convert.ToString(((DataRow)item)["asi2"]);
        if (!string.IsNullOrWhiteSpace(lcAsicion2))
        {
          Asientos loAssi = new Asientos(lcAsicion2, eTipoOrigenAsiento.Defecto);
          if (loAssi._Delete())
          {
            DB.SQLExec($"delete from {DB.SQLDatabase("gestion", "asi_rel")} where ejercicio={_lcAny.SQLString()} and asi1={tcAsi.SQLString()} and asi2={lcAsicion2.SQLString()}");
          }
        }
      }
    }

    protected string cuentaEfectosDescontadosBanco(string tcCuentaContableBanco)
    {
      string lcCuentaBanco = this._cEfecDto.Substring(0, 4) + tcCuentaContableBanco.Substring(4, this._nDigitos - 4);

      Cuenta loCuenta = new Cuenta();
      loCuenta._Codigo = tcCuentaContableBanco;
      CONTABILIDAD._CrearCuentaContable(lcCuentaBanco, loCuenta._Nombre);
      return lcCuentaBanco;
    }

    protected Asientos asientoNuevo(DateTime tdFechAsiento)
    {
      Asientos lAssi = new Asientos();
      lAssi._New(this._cEmpresa, eTipoOrigenAsiento.Defecto);
      lAssi._Fecha = tdFechAsiento;
      lAssi._Divisa = this._cMonedaEmpresa;
      lAssi._Cambio = 1;

      int lnTipoMov = 0;
      switch (this._TipoRemesaBancaria)
      {
        case TipoRemesaBancaria.Cobro:
          switch (this._TipoDocumentoRemesa)
          {
            case TipoDocumentoRemesa.Previsiones:
              lnTipoMov = Convert.ToInt32(AsientoTipoMov.RemesaCobroPrevisiones);
              break;
            case TipoDocumentoRemesa.Pagares:
              lnTipoMov = Convert.ToInt32(AsientoTipoMov.RemesaCobroPagares);
              break;
          }
          break;
        case TipoRemesaBancaria.Pago:
          lnTipoMov = Convert.ToInt32(AsientoTipoMov.RemesaPagoPrevisiones);
          break;
      }
      lAssi._Tipo_mov = lnTipoMov;

      return lAssi;
    }

    protected void asientoNuevaLinea(Asientos toAsiento, string tcCuenta, string tcDefinicion, decimal tnCambio, string tcDebeHaber, decimal tnImporte)
    {
      AsientosLinea loAssiento = new AsientosLinea(toAsiento, null);
      int lnLinea = toAsiento._MaxLinea + 1;

      loAssiento._Linea = lnLinea;
      loAssiento._Cuenta = tcCuenta;
      loAssiento._Definicion = tcDefinicion;
      loAssiento._Cambio = tnCambio;

      if (tcDebeHaber == "D")
      {
        loAssiento._Debe = tnImporte;
        loAssiento._Haber = 0;
      }
      else
      {
        loAssiento._Haber = tnImporte;
        loAssiento._Debe = 0;
      }

      if (this._llSecundar)
      {
        List<string> llListaCuentas = CONTABILIDAD._CuentaContable_ListaPlanes(tcCuenta);
        if (llListaCuentas.Count > 0 && !string.IsNullOrWhiteSpace(llListaCuentas[0]))
        {
          loAssiento._PlanContable1 = llListaCuentas[0];
        }
        if (llListaCuentas.Count > 1 && !string.IsNullOrWhiteSpace(llListaCuentas[1]))
        {
          loAssiento._PlanContable2 = llListaCuentas[1];
        }
      }

      toAsiento._AddLinea(loAssiento);
    }

    protected bool existeRemesa(int numero)
    {
      bool llRemesaExiste = false;
      if (numero == 0)
      {
        return false;
      }
      switch (this._TipoRemesaBancaria)
      {
        case TipoRemesaBancaria.Cobro:
          llRemesaExiste = System.Convert.ToInt32(DB.SQLValor("remesa", new string[] { "empresa", "numero" }, new object[] { this._cEmpresa, numero }, "numero", this._DataBase)) != 0;
          break;
        case TipoRemesaBancaria.Pago:
          llRemesaExiste = System.Convert.ToInt32(DB.SQLValor("remesapa", new string[] { "empresa", "numero" }, new object[] { this._cEmpresa, numero }, "numero", this._DataBase)) != 0;
          break;
      }
      return llRemesaExiste;
    }

    protected bool sumaNumero(ref string tcNumero)
    {
      bool llOk = false;
      int lnWslp = 0;
      tcNumero = "";
      DateTime ldtDateTemp = DateTime.Today;
      do
      {
        tcNumero = this.obtenerNuevoNumeroRemesa();
        llOk = !this.existeRemesa(tcNumero);
        if (llOk)
        {
          if (CONTABILIDAD._RemesaExistenteEnOtroEjercicio(Convert.ToInt32(tcNumero), this._TipoRemesaBancaria, out ldtDateTemp))
          {
            llOk = false;
          }
        }
        lnWslp++;
      }
      while (!llOk && lnWslp <= 30);
      return llOk;
    }

    protected bool restaNumero(string numeroRemesaActual)
    {
      bool llOk = false;
      DataTable ldtRemesaContador = new DataTable();
      string lcBDTabla = DB.SQLDatabase(this._cBdTablaContadorRemesa, this._cTablaContadorRemesa);

      DB.SQLBegin();

      llOk = DB.SQLExec($"SELECT  {this._cCampoContadorRemesa} FROM{lcBDTabla} WHERE {this._cCampoEmpresaTablaContadorRemesa} = {this._cEmpresa.SQLString()}", ref ldtRemesaContador);

      if (llOk && ldtRemesaContador.Rows.Count > 0 && numeroRemesaActual.Trim() == Convert.ToString(ldtRemesaContador.Rows[0][this._cCampoContadorRemesa]).Trim())
      {
        llOk = DB.SQLExec($"UPDATE {lcBDTabla} SET {this._cCampoContadorRemesa} = {this._cCampoContadorRemesa} - 1 WHERE {this._cCampoEmpresaTablaContadorRemesa} = {this._cEmpresa.SQLString()}");
      }

      DB.SQLCommit();

      return llOk;
    }

    protected bool contabRemPreviAsientoUnico(DateTime tdFechaAsiento)
    {
      bool llOk = true;
      string lcCuentaContableBanco = "";
      DateTime ldtVencim;
      List<IRemesaBancariaLineaPrevision> llDetalles;
      decimal lnTotalImporteRemesa;
      Asientos loAssiRemesa;

      try
      {
        if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
        {
          llDetalles = ((RemesaBancariaCobro.RemesaBancariaDetallePreviCl)this.detalleDocumento)._Items.Cast<IRemesaBancariaLineaPrevision>().ToList<IRemesaBancariaLineaPrevision>();
        }
        else
        {
          llDetalles = ((RemesaBancariaPago.RemesaBancariaDetallePrevis)this.detalleDocumento)._Items.Cast<IRemesaBancariaLineaPrevision>().ToList<IRemesaBancariaLineaPrevision>();
        }
        lcCuentaContableBanco = new CuentaBancaria { _Codigo = this._Banco }._Cuenta;

        lnTotalImporteRemesa = llDetalles.Where(x => x.Fila_Plena()).Sum(x => x._Importe);

        loAssiRemesa = this.asientoNuevo(tdFechaAsiento);

        this.asientoNuevaLinea(loAssiRemesa, lcCuentaContableBanco, "REMESA RECIBOS Nº " + this._Numero.Trim(), 1, (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? "D" : "H", lnTotalImporteRemesa);

        foreach (var item in llDetalles)
        {
          if (item.Fila_Plena())
          {
            ldtVencim = Convert.ToDateTime(item._Vencim);
            this.asientoNuevaLinea(loAssiRemesa, item._Cuenta, "REMESA Nº " + this._Numero.Trim() + " FRA. " + item._Factura.Trim() + "/" + Convert.ToString(item._Orden) + " " + ldtVencim.ToString(EW_GLOBAL._CustomFormatDate), 1, (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? "H" : "D", item._Importe);
            lnTotalImporteRemesa = lnTotalImporteRemesa + item._Importe;
          }
        }

        llOk = loAssiRemesa._Save();
        if (!llOk)
        {
          this._Error_Message = loAssiRemesa._Mensaje_Error;
          return false;
        }

        string lcAsi = loAssiRemesa._Asi_Primera_Linea();

        this._Asi = lcAsi;
        this._Asentada = true;

        llOk = this.actualizarCamposCobroPagoEnPrevisiones(lcAsi, tdFechaAsiento, lcCuentaContableBanco);

        if (llOk)
        {
          llOk = this._Save();
          if (!llOk)
          {
            this._Error_Message = "No se pudieron actualizar los datos en la remesa.";
          }
        }
      }
      catch (Exception excepcion)
      {
        DB.Registrar_Error(excepcion);
        this._Error_Message = excepcion.Message;
        llOk = false;
      }

      return llOk;
    }

    protected bool generarAsiEfecDescBanco(string tcCuentaContableBanco, string tcCuentaContableEfecDescBanco, DateTime dtFechaAsiento, string tcDefinicion, out string tcAsi)
    {
      List<IRemesaBancariaLinea> llDetalles;

      if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
      {
        if (this._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
        {
          llDetalles = ((RemesaBancariaCobro.RemesaBancariaDetallePreviCl)this.detalleDocumento)._Items.Cast<IRemesaBancariaLinea>().ToList<IRemesaBancariaLinea>();
        }
        else //TipoDocumentoRemesa.Pagares
        {
          llDetalles = ((RemesaBancariaCobro.RemesaBancariaDetallePagares)this.detalleDocumento)._Items.Cast<IRemesaBancariaLinea>().ToList<IRemesaBancariaLinea>();
        }
      }
      else // if (this._TipoRemesaBancaria == TipoRemesaBancaria.Pago)
      {
        llDetalles = ((RemesaBancariaPago.RemesaBancariaDetallePrevis)this.detalleDocumento)._Items.Cast<IRemesaBancariaLinea>().ToList<IRemesaBancariaLinea>();
      }

      decimal lnTotalImporteRemesa = llDetalles.Where(x => x.Fila_Plena()).Sum(x => x._Importe);

      tcAsi = "";

      Asientos loAssiRemesa = asientoNuevo(dtFechaAsiento);

      asientoNuevaLinea(loAssiRemesa, tcCuentaContableBanco, "REMESA DE RECIBOS Nº " + this._Numero.Trim(), 1, (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? "D" : "H", lnTotalImporteRemesa);
      asientoNuevaLinea(loAssiRemesa, tcCuentaContableEfecDescBanco, "REMESA DE RECIBOS Nº " + this._Numero.Trim(), 1, (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? "H" : "D", lnTotalImporteRemesa);

      bool llOk = loAssiRemesa._Save();
      if (!llOk)
      {
        this._Error_Message = loAssiRemesa._Mensaje_Error;
        return llOk;
      }

      tcAsi = loAssiRemesa._Asi_Primera_Linea();

      return llOk;
    }

    protected virtual bool generarAsientosPorConcepto(AsiRemAgruparPor teAsiRemAgruparPor, AsiRemCtaEfecDesc teAsiRemCtaEfecDesc, string tcCuentaContableBanco, string tcCuentaContablaEfecDescBanco, Dictionary<string, List<string>> toDicAsiEfecRemCta, ref string tcAsiRemesa, DateTime? tdFechaAsiento = null)
    {
      return true;
    }

    protected virtual bool actualizarCamposCobroPagoEnPrevisiones(string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null, List<Tuple<int, string, int, int, int, string>> tlstPrevisiones = null)
    {
      return true;
    }

    protected bool contabRemPreviAsientoPorConcepto(DateTime tdFechaAsiento, AsiRemAgruparPor teAsiRemAgruparPor, AsiRemCtaEfecDesc teAsiRemCtaEfecDesc, FormaContabilRemesaCobro? teFormaContabilRemesaCobro, FormaContabilRemesaPago? teFormaContabilRemesaPago)
    {
      bool llOk = true;
      string lcAsiRemesa = "";
      string lcCuentaContableBanco = "";
      string lcCuentaContableEfecDescBanco = "";
      bool llExisteCtaEfecRem = false;
      if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
      {
        llExisteCtaEfecRem = this._lEfecRemc && !String.IsNullOrWhiteSpace(this._cEfecRemC);
      }
      else
      {
        llExisteCtaEfecRem = this._lEfecRemp && !String.IsNullOrWhiteSpace(this._cEfecRemP);
      }

      try
      {
        CuentaBancaria loCuentaBancaria = new CuentaBancaria();
        loCuentaBancaria._Codigo = this._Banco;
        lcCuentaContableBanco = loCuentaBancaria._Cuenta;

        //asiento remesa banco
        if (teAsiRemCtaEfecDesc == AsiRemCtaEfecDesc.UtilizarEfecD)
        {
          lcCuentaContableEfecDescBanco = loCuentaBancaria._CuentaDescontados;
          if (string.IsNullOrWhiteSpace(lcCuentaContableEfecDescBanco))
          {
            lcCuentaContableEfecDescBanco = this.cuentaEfectosDescontadosBanco(lcCuentaContableBanco);
          }

          llOk = generarAsiEfecDescBanco(lcCuentaContableBanco, lcCuentaContableEfecDescBanco, tdFechaAsiento, "REMESA DE RECIBOS Nº " + this._Numero.Trim(), out lcAsiRemesa);
          if (!llOk)
          {
            return false;
          }
        }

        //asientos efectos remesa por cliente, deudor, acreedor, proveedor, etc...
        Dictionary<string, List<string>> ldicAsiEfecRemCta = new Dictionary<string, List<string>>();
        if (llExisteCtaEfecRem)
        {
          llOk = this.generarAsiEfecRemCuentas(tdFechaAsiento, ref ldicAsiEfecRemCta);
          if (!llOk)
          {
            return false;
          }
        }

        //pasar todas las previsiones a vencimiento cterceros 
        DateTime? ldtFechaVenci = (this._TipoRemesaBancaria == TipoRemesaBancaria.Pago && teFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorProveedNoEfecDtoAFechaAsiento) ? tdFechaAsiento : null;


        llOk = this.generarAsientosPorConcepto(teAsiRemAgruparPor, teAsiRemCtaEfecDesc, lcCuentaContableBanco, lcCuentaContableEfecDescBanco, ldicAsiEfecRemCta, ref lcAsiRemesa, ldtFechaVenci);
        if (!llOk)
        {
          return false;
        }
        this._Asi = lcAsiRemesa;
        this._Asentada = true;

        //[14/05/2021] Issu#102 Al decontabilizar no marcaba el campo _EfecDto también comprobar que este contemplado el _Recc en pagos
        if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro && teAsiRemCtaEfecDesc == AsiRemCtaEfecDesc.UtilizarEfecD)
        {
          if (this._lRecc)
          {
            ((RemesaBancariaCobro)this)._EfecDto = this._lRecc;
          }
        }

        llOk = this._Save();
        if (!llOk)
        {
          this._Error_Message = "No se pudieron actualizar los datos en la remesa.";
        }
      }
      catch (Exception excepcion)
      {
        DB.Registrar_Error(excepcion);
        this._Error_Message = excepcion.Message;
        llOk = false;
      }

      return llOk;
    }

    protected string cuentaEfecto(string tcCuenta)
    {
      string lcCuentaEfecto = "";
      switch (this._TipoRemesaBancaria)
      {
        case TipoRemesaBancaria.Cobro:
          if (tcCuenta.Substring(0, 2) == _cEfecRemCD.Substring(0, 2))
          {
            lcCuentaEfecto = this._cEfecRemCD.Substring(0, 4) + tcCuenta.Substring(4, this._nDigitos - 4);
          }
          else
          {
            lcCuentaEfecto = this._cEfecRemC.Substring(0, 4) + tcCuenta.Substring(4, this._nDigitos - 4);
          }
          break;
        case TipoRemesaBancaria.Pago:
          if (tcCuenta.Substring(0, 2) == _cEfecRemPA.Substring(0, 2))
          {
            lcCuentaEfecto = this._cEfecRemPA.Substring(0, 4) + tcCuenta.Substring(4, this._nDigitos - 4);
          }
          else
          {
            lcCuentaEfecto = this._cEfecRemP.Substring(0, 4) + tcCuenta.Substring(4, this._nDigitos - 4);
          }
          break;
      }
      Cuenta loCuenta = new Cuenta();
      loCuenta._Codigo = tcCuenta;
      CONTABILIDAD._CrearCuentaContable(lcCuentaEfecto, loCuenta._Nombre);
      return lcCuentaEfecto;
    }

    private bool generarAsiEfecRemCuentas(DateTime tdFechaAsiento, ref Dictionary<string, List<string>> toDicAsiEfecRemCta)
    {
      bool llOk = false;
      string lcAsi = "";
      string lcCuentaEfecto = "";
      List<IRemesaBancariaLineaPrevision> lLineas;
      if (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro)
      {
        lLineas = ((RemesaBancariaCobro.RemesaBancariaDetallePreviCl)this.detalleDocumento)._Items.Cast<IRemesaBancariaLineaPrevision>().ToList<IRemesaBancariaLineaPrevision>();
      }
      else //TipoRemesaBancaria.Pago
      {
        lLineas = ((RemesaBancariaPago.RemesaBancariaDetallePrevis)this.detalleDocumento)._Items.Cast<IRemesaBancariaLineaPrevision>().ToList<IRemesaBancariaLineaPrevision>();
      }
      var llRemesas = from p in lLineas where p.Fila_Plena() orderby p._Cuenta group p by p._Cuenta into g select new { cuenta = g.Key, importe = g.Sum(x => x._Importe) };
      foreach (var item in llRemesas)
      {
        lcAsi = "";
        lcCuentaEfecto = "";
        llOk = this.generarAsiEfecRemCuenta(item.cuenta, item.importe, tdFechaAsiento, ref lcAsi, ref lcCuentaEfecto);
        if (!llOk)
        {
          break;
        }

        List<string> lsAsi = new List<string>();
        if (!toDicAsiEfecRemCta.TryGetValue(lcCuentaEfecto, out lsAsi))
        {
          toDicAsiEfecRemCta.Add(lcCuentaEfecto, new List<string> { lcAsi });
        }
        else
        {
          toDicAsiEfecRemCta[lcCuentaEfecto].Add(lcAsi);
        }
      }
      return llOk;
    }

    private bool generarAsiEfecRemCuenta(string tcCuenta, decimal tnImporte, DateTime tdFechaAsiento, ref string tcAsi, ref string tcCuentaEfecto)
    {
      Asientos loAssiEfec = asientoNuevo(tdFechaAsiento);

      tcCuentaEfecto = this.cuentaEfecto(tcCuenta);

      asientoNuevaLinea(loAssiEfec, tcCuentaEfecto, "REMESA Nº " + this._Numero.Trim(), 1, (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? "D" : "H", tnImporte);

      asientoNuevaLinea(loAssiEfec, tcCuenta, "REMESA Nº " + this._Numero.Trim(), 1, (this._TipoRemesaBancaria == TipoRemesaBancaria.Cobro) ? "H" : "D", tnImporte);

      bool llOk = loAssiEfec._Save();
      if (!llOk)
      {
        this._Error_Message = loAssiEfec._Mensaje_Error;
        return llOk;
      }

      tcAsi = loAssiEfec._Asi_Primera_Linea();

      return llOk;
    }

    #endregion
    public bool _RemesaContabilizadaEnBd()
    {
      bool rbol = false;
      if (this._LinkForm && !string.IsNullOrWhiteSpace(this._Numero))
      {
        if (string.IsNullOrWhiteSpace(this._Asi))
        {
          DataTable loLoadRemesa = new DataTable();
          DB.SQLExec($"select empresa, numero, codreg from {DB.SQLDatabase("gestion", this._Tabla)} where empresa={this._cEmpresa.SQLString()} and numero={this._Numero.SQLString()}  and codreg != ''", ref loLoadRemesa);
          rbol = loLoadRemesa.Rows.Count > 0;
          FUNCTIONS._DisposeDatatable(loLoadRemesa);
        }
      }
      return rbol;
    }
  }
}
