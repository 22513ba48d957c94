/*
 * Supplies an import process with default virtual hooks that specialised importers override, most
 * of which do nothing or return false, zero or an empty string. It also holds concrete steps
 * shared by all importers: creating or updating a related catalog record by code, dispatching
 * template rules by name to helper routines, and showing the closing import message. The rest
 * reads the template definition from the IDATOS database: the header (PLINTER_C), the detail lines
 * (PLINTER_D) and their D1 and D2 tables, all filtered by codigoGuia, which must be set before any
 * loader runs. Record creation shares the rutazona dictionary, keyed by CSV row, with the rest of
 * the class, and it reports through incidenc and GestionIncidencias.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.db;
using brinoria.cliente;
using brinoria.docsven;
using gardenix.idatos.Negocio.Mantes;
using System.Windows.Forms;
using Zona = brinoria.cliente.ZonaTorbetro;

namespace gardenix.idatos.Negocio.Clases
{
 /// <summary>
 /// Base del proceso de importación.
 /// </summary>
 public partial class ImportacionBase
 {
  #region virtuales
  /// <summary>
  /// Most members in this region are defaults that do nothing or return false, 0 or an empty
  /// string, so an importer only overrides the hooks its template kind needs.
  /// </summary>
  protected virtual void InicializarVariables(DataTable dtPlinter_D) { }
  protected virtual void AsignarValoresVariables() { }
  protected virtual bool ConsultarCampoRegistroD(RegistroPlinter_D registroD) { return false; }
  protected virtual bool ComprobarExiste(string codigo) { return false; }
  protected virtual bool MsjIncidenciaDuplicadoCSV(string codigoTipoImport, ref bool lbincid) { return false; }
  protected virtual bool VerPropiedades(string codigoTipoImport, ref bool lbincid, ref int fila,
                                ref List<int> filaexite, ref int registroCSV, ref int pos) { return false; }
  /// <summary>
  /// Private and not virtual, unlike its neighbours: it compares idCampoNegocio with one fixed
  /// value and cannot be redefined by an importer.
  /// </summary>
  private bool ImportandoArticulos() { return this.idCampoNegocio == 809; }
  protected virtual void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila, ref string codImportar, ref string valorColumnaCSV, ref bool ltablaImportar, ref int colDt) { }
  protected virtual bool RegistroReferpro(RegistroPlinter_D registroD, string valorColumnaCSV, int fila, DataRow dataRowEnImportacion, List<string> lstArtPredet, List<string> lstArtPro, ref DataRow rowReferpro) { return false; }
  /// <summary>
  /// By default the aux table passed in is handed back unchanged and codigo is ignored.
  /// </summary>
  protected virtual DataTable ValoresDtAux(string codigo, ref DataTable dtMomen)
  {
   return dtMomen;
  }
  protected virtual int AsignoTextosLongitud(Dictionary<int, string> textos, int idMante) { return 0; }
  protected virtual string AsignarCuentaContableEstandar(int idCampo) { return ""; }
  /// <summary>
  /// Looks up the record for codigo in the catalog chosen by idmante, calling _Load, so the state
  /// becomes EditandoRegistro if it exists or EntrandoNuevo if not. It then sets the name under the
  /// update rules and saves. An idmante with no case saves nothing, but the default-value incidence
  /// at the end is still evaluated.
  /// </summary>
  protected virtual void CrearNegocioIdMante(int idmante, string codigo, string nombre, Dictionary<string, string> valores, bool lbnom_valdef, int fila = 0)
  {
   // Records whether the code already existed before saving; used only to decide whether the
   // default-value incidence is raised.
   bool lbexiste = false;
   switch (idmante)
   {
    case 1:
     Familia fami = new Familia();
     fami._Codigo = codigo;
     fami._Load();
     lbexiste = (fami._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     // On a new record the code is cleared and then written again on the next line; every case
     // below repeats this same sequence.
     if (fami._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      fami._Codigo = "";
     fami._Codigo = codigo;
     // Account fields are set only when the family is new; valores must then hold both CTA_COMPRA
     // and CTA_VENTA, or the dictionary indexer throws KeyNotFoundException.
     if (fami._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
     {
      fami._CtaCompra = valores["CTA_COMPRA"];
      fami._CtaVenta = valores["CTA_VENTA"];
     }

     // An existing record keeps its name unless the name came from the CSV (lbnom_valdef false)
     // and the static lbActualizar flag is on; a new record always takes the name given. Example:
     // existing family, lbnom_valdef true → name untouched.
     if (fami._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       fami._Nombre = nombre;
     }
     else
      fami._Nombre = nombre;
     fami._Save();

     break;

    case 2:
     Marca marca = new Marca();
     marca._Codigo = codigo;
     marca._Load();
     lbexiste = (marca._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (marca._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      marca._Codigo = "";
     marca._Codigo = codigo;
     if (marca._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       marca._Nombre = nombre;
     }
     else
      marca._Nombre = nombre;
     marca._Save();

     break;

    case 135:
     Subfamilia subfami = new Subfamilia();
     subfami._Codigo = codigo;
     subfami._Load();
     lbexiste = (subfami._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (subfami._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      subfami._Codigo = "";
     subfami._Codigo = codigo;
     if (subfami._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       subfami._Nombre = nombre;
     }
     else
      subfami._Nombre = nombre;
     subfami._Save();
     break;

    case 70:
     FormaDePago formaPago = new FormaDePago();
     formaPago._Codigo = codigo;

     formaPago._Load();
     lbexiste = (formaPago._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (formaPago._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      formaPago._Codigo = "";
     formaPago._Codigo = codigo;
     if (formaPago._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       formaPago._Nombre = nombre;
     }
     else
      formaPago._Nombre = nombre;
     // When the CSV does not carry instalments (lbGiros false) and the loaded payment method has
     // none, SaveoFP fills the new list for this code, and that list becomes _Giros before saving.
     if (!lbGiros)// si el csv no actualiza los giros se crean con la forma de pago nueva
     {
      System.ComponentModel.BindingList<FormaDePago.FPagoGiro> lstFPagoGiro = new System.ComponentModel.BindingList<FormaDePago.FPagoGiro>();
      if (formaPago._Giros == null || formaPago._Giros.Count == 0)
      {
       SaveoFP(lstFPagoGiro, codigo);
      }
      formaPago._Giros = lstFPagoGiro;
     }
     formaPago._Save();
     break;

    case 4:
     Vendedor vend = new Vendedor();
     vend._Codigo = codigo;
     vend._Load();
     lbexiste = (vend._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (vend._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      vend._Codigo = "";
     vend._Codigo = codigo;
     if (vend._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       vend._Nombre = nombre;
     }
     else
      vend._Nombre = nombre;
     vend._Save();
     break;

    case 5:
     TipoFacturacion tipoFact = new TipoFacturacion();
     tipoFact._Codigo = codigo;
     tipoFact._Load();
     lbexiste = (tipoFact._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (tipoFact._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      tipoFact._Codigo = "";
     tipoFact._Codigo = codigo;
     if (tipoFact._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       tipoFact._Nombre = nombre;
     }
     else
      tipoFact._Nombre = nombre;
     tipoFact._Save();
     break;


    case 18:
     Ruta ruta;
     // rutazona keeps, per CSV row, a two-slot list: slot 0 the route GUID, slot 1 the zone GUID.
     // The entry is created with two empty strings if absent, so route and zone can be imported in
     // either order. Example: row 7 route then zone → both slots filled for key 7.
     if (!this.rutazona.ContainsKey(fila))
     {
      List<string> lstz = new List<string>();
      lstz.Add("");
      lstz.Add("");
      rutazona.Add(fila, lstz);
     }
     ruta = new Ruta();
     ruta._Codigo = codigo;

     ruta._Load();
     lbexiste = (ruta._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (ruta._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      ruta._Codigo = "";
     ruta._Codigo = codigo;
     if (ruta._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       ruta._Nombre = nombre;
     }
     else
      ruta._Nombre = nombre;
     ruta._Save();
     // The GUID is read after _Save, so a newly created route already has its id here.
     rutazona[fila][0] = ruta._Guid_Id;

     break;

    case 129:
     Agencia ag = new Agencia();
     ag._Codigo = codigo;
     ag._Load();
     lbexiste = (ag._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (ag._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      ag._Codigo = "";
     ag._Codigo = codigo;
     if (ag._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       ag._Nombre = nombre;
     }
     else
      ag._Nombre = nombre;
     ag._Save();
     break;

    // Same slot handling as routes, but the zone writes slot 1.
    case 286:
     Zona zona;
     if (!this.rutazona.ContainsKey(fila))
     {
      List<string> lst = new List<string>();
      lst.Add("");
      lst.Add("");
      rutazona.Add(fila, lst);
     }
     zona = new Zona();
     zona._Codigo = codigo;

     zona._Load();
     lbexiste = (zona._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (zona._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      zona._Codigo = "";
     zona._Codigo = codigo;
     if (zona._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       zona._Nombre = nombre;
     }
     else
      zona._Nombre = nombre;
     zona._Save();
     rutazona[fila][1] = zona._Guid_Id;
     break;

    case 1538:
     Canal ca = new Canal();
     ca._Codigo = codigo;

     ca._Load();
     lbexiste = (ca._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (ca._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      ca._Codigo = "";
     ca._Codigo = codigo;
     if (ca._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       ca._Nombre = nombre;
     }
     else
      ca._Nombre = nombre;
     ca._Save();
     break;

    case 1539:
     ConceptoConciliacion cc = new ConceptoConciliacion();
     cc._Codigo = codigo;
     cc._Load();
     lbexiste = (cc._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (cc._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      cc._Codigo = "";
     cc._Codigo = codigo;
     if (cc._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       cc._Nombre = nombre;
     }
     else
      cc._Nombre = "CONCILIACIÓN IMPORTADA";
     cc._Save();

     break;

    case 356:
     RefCatastral rc = new RefCatastral();
     // The code is left-padded with zeros to 25 characters; "123" becomes 22 zeros followed by
     // "123". Longer codes are kept as is, since PadLeft never truncates. The padded value is also
     // what later appears in the incidence text.
     codigo = codigo.PadLeft(25, '0');
     rc._Codigo = codigo;
     rc._Load();
     lbexiste = (rc._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (rc._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      rc._Codigo = "";
     rc._Codigo = codigo;
     // REFERENCIA is applied only on a new record and only if the key is present, so an existing
     // reference is never overwritten.
     if (rc._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && valores.ContainsKey("REFERENCIA"))
      rc._Referencia = valores["REFERENCIA"];
     if (rc._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       rc._Nombre = nombre;
     }
     else
      rc._Nombre = nombre;
     rc._Save();

     break;

    case 291:
     brinoria.docsven.Letras letras = new Letras();
     letras._Codigo = codigo;
     letras._Load();
     lbexiste = (letras._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);
     if (letras._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      letras._Codigo = "";
     letras._Codigo = codigo;
     if (letras._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
     {
      if (!lbnom_valdef && ImportacionBase.lbActualizar)
       letras._Nombre = nombre;
     }
     else
      letras._Nombre = nombre;
     // The rectifying-invoice flag is set on both new and existing series, true only when the
     // current _idCampo equals 10653.
     letras._Fact_Rect = (this._idCampo == 10653);
     letras._Save();

     break;



   }

   // When the name came from a default value, an incidence is logged, but only for records that
   // did not exist before _Load; sMant supplies the readable entity name for the message.
   if (lbnom_valdef)
   {
    string sMant = string.Empty;
    switch (idmante)
    {
     case 1:
      sMant = "familia";
      break;
     case 135:
      sMant = "subfamilia";
      break;
     case 2:
      sMant = "marca";
      break;
     case 70:
      sMant = "forma de pago";
      break;
     case 4:
      sMant = "vendedor";
      break;
     case 5:
      sMant = "tipo de facturación";
      break;
     case 18:
      sMant = "ruta";
      break;
     case 129:
      sMant = "agencia";
      break;
     case 286:
      sMant = "zona";
      break;
     case 1538:
      sMant = "canal";
      break;
     case 1539:
      sMant = "clasconcil";
      break;
     case 356:
      sMant = "referencia catastral";
      break;
     case 291:
      sMant = "serie";
      break;

    }
    if (!lbexiste)
    {
     // incidenc is replaced rather than appended, and GestionIncidencias is called straight away
     // to handle this one message.
     incidenc = "Se ha creado la " + sMant.ToString() + " " + codigo.ToString() + " que tenía un valor vacío. " + Environment.NewLine;
     GestionIncidencias();
    }
   }
  }
  protected virtual string ValidarCodigoTercero(DataRow dataRowEnImportacion, ref bool lbRow, int fila) { return ""; }
  protected virtual string ValidarCodigoPostalCatastral(DataRow dataRowEnImportacion, ref bool lbRow, int fila) { return ""; }
  protected virtual void CamposReferenciaCatastral(RegistroPlinter_D registroD, DataRow dataRowEnImportacion, ref bool lbRow, int fila, DataRow rowCatastral, string valorColumnaCSV) { }
  protected virtual bool CampoCatastral(RegistroPlinter_D registroD, DataRow dataRowEnImportacion, DataTable dtReferCatastral) { return false; }
  /// <summary>
  /// Dispatches on the trimmed, case-sensitive rule name. Only the first nine rule names return a
  /// value; the rest run helpers for their side effects and return an empty string, as does an
  /// unknown rule.
  /// </summary>
  protected virtual string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null,
                                string codigo = "", string valor = "", DataTable dtImportar = null, string nombreNegocio = "", bool nombreValDef = false,
                                string valor2 = "", string valor3 = "",
                                int fila = 0)
  {
   string rtdo = string.Empty;
   switch (regla.Trim())
   {
    case "CrearCodigo":
     // Only CrearCodigo falls back to the instance's valorespreexistentes when the caller passes
     // null; CrearMante and the other rules receive whatever was passed.
     if (valorespreexistentes == null)
     {
      valorespreexistentes = this.valorespreexistentes;
     }
     rtdo = CrearCodigo(idTabla, valorespreexistentes, true, "", false, true, nombreNegocio, nombreValDef);
     break;
    case "CrearMante":
     // CrearMante works on the instance field _idCampo, not on the idTabla argument.
     rtdo = CrearMante(this._idCampo, valorespreexistentes, fila);
     break;
    case "AsignarCuentaCodCom":
     rtdo = AsignarCuentaContableEstandar(this._idCampo);
     break;

    case "CrearID":
     rtdo = FuncionID();
     break;

    case "Divisa":
     rtdo = Divisa(valor);
     break;

    // "PaisCta" and "Pais" are the same rule, both resolved through PaisCta.
    case "PaisCta":
    case "Pais":
     rtdo = PaisCta(valor);
     break;

    case "BuscarIVA":
     rtdo = BuscarIVA();
     break;

    case "BuscarRetencion":
     rtdo = BuscarRetencion();
     break;

    case "CrearRetencion":
     rtdo = CrearRetencion(fila);
     break;

    case "CrearCuentaIBAN":
     CrearCuentaIBAN(codigo, valor, valor2);
     break;

    case "CuentaBancaria":
     CuentaBancaria();
     break;

    case "CrearTelefonoContacto":
     CrearTelefonoContacto(valorespreexistentes);
     break;

    case "CrearDireccion":
     CrearDireccion(valorespreexistentes, fila);
     break;

    // "CrearGiros" and "GirosTercero" both lead to GirosTercero.
    case "CrearGiros":
     GirosTercero();
     break;

    case "CodigoPostal":
     CodigoPostal(valor, valor2, valor3);
     break;

    case "CrearCuentaContable":
     CrearCuentaContable();
     break;

    case "FormaPago":
     FormaPago();
     break;

    case "GirosTercero":
     GirosTercero();
     break;

    case "Vendedor":
     Vendedor();
     break;

    case "ReferenciaCatastral":
     ReferenciaCatastral();
     break;

   }
   return rtdo;
  }

  protected virtual string AsignarValorExistenteNegocio(int idMante, string codigoTipoImport) { return ""; }
  protected virtual bool CrearTarifaYAnadirPrecios() { return false; }
  protected virtual bool ActivarTallasYColoresCrearTallaOColor() { return false; }
  /// <summary>
  /// The default import step only loads the CSV configuration of the current template into cs.
  /// </summary>
  protected virtual void ImportarNegocio()
  {
   Negocio.Mantes.plinter_c plinterc = new Mantes.plinter_c(codigoGuia);
   cs = plinterc._ObtenerConfiguracionCSV();
  }
  protected virtual void NoImportarNegocio()
  {
  }
  /// <summary>
  /// The template type is looked up with the codigoGuia argument, which shadows the field of the
  /// same name, so callers must pass the template code. imp stays empty for template types not
  /// listed below.
  /// </summary>
  protected virtual void MsjImportarNegocio(string codigoGuia = "")
  {
   string imp = "";
   TipoPlantilla tipo = (TipoPlantilla)tipoPlantilla(codigoGuia);
   switch (tipo)
   {
    case TipoPlantilla.Articulos:
     imp = bImportar ? "al existir los artículos" : "de artículos";
     break;
    case TipoPlantilla.Clientes:
     imp = bImportar ? "al existir los clientes" : "de clientes";
     break;
    case TipoPlantilla.Proveedores:
     imp = bImportar ? "al existir los proveedores" : "de proveedores";
     break;
    case TipoPlantilla.CuentasContablesSaldos:
     imp = bImportar ? "al existirlos cuentas contables" : "de cuentas contables";
     break;


   }

   // On success the message depends on whether any incidence text remains in incidenc, and the
   // method returns without touching the history record.
   if (bImportar)
   {
    if (string.IsNullOrEmpty(incidenc))
     idatosConfig._MessageBox("Importación realizada correctamente.", null,
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
    else
     idatosConfig._MessageBox("Importación realizada. Revise resultados de la importación.", null
                              , MessageBoxButtons.OK, MessageBoxIcon.Warning);

    return;
   }
   // A failed import marks the history entry with result 2. The wording says "actualización" when
   // only updates were allowed (lbActualizar without lbInsertar), otherwise "importación".
   historicoGuia._Resultado = 2;
   if (lbActualizar && !lbInsertar)
    idatosConfig._MessageBox("No se pudo realizar la actualización " + imp  + ". Revise resultados de la importación.", null,
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
   else
    idatosConfig._MessageBox("No se pudo realizar la importación " + imp + ". Revise resultados de la importación.", null,
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);

  }
  protected virtual void CrearCodBarras()
  {

  }
  protected virtual void CrearURLAdic(string codigo, string valor) { }
  protected virtual bool CreaStock()
  {
   return false;
  }
  protected virtual void ValoresReglaD2(RegistroPlinter_D registroD)
  {

  }
  #endregion
  /// <summary>
  /// Finds the column position by header name and returns the cell's trimmed text; an empty or null
  /// column name returns an empty string without a lookup.
  /// </summary>
  protected string valorEnCSV(DataRow fila, string nombreColumna)
  {
   string valorCSV = string.Empty;
   if (!string.IsNullOrEmpty(nombreColumna))
   {
    int iamCSVColumna = posicionColumna(nombreColumna);
    valorCSV = fila.ItemArray[iamCSVColumna].ToString().Trim();
   }
   return valorCSV;
  }
  /// <summary>
  /// Resolves the header name from dt for idCampo first; unlike the overload above, there is no
  /// check for an empty name.
  /// </summary>
  protected string valorEnCSV(DataTable dt, int idCampo, DataRow fila)
  {
   int iamCSVColumna = posicionColumna(nombreColumna(dt, idCampo));
   return fila.ItemArray[iamCSVColumna].ToString().Trim();
  }
  //Función que carga los datos de las tablas para el procesamiento de la plantilla
  private void Load()
  {
   // Loads the detail lines and both sub-tables of the current template; the header is read
   // separately by LoadPlinter_C.
   LoadPlinter_D();
   LoadPlinter_D1();
   LoadPlinter_D2();
  }
  //Función que devuelve el tipo de la plantilla
  private int tipoPlantilla(string codigoGuia)
  {
   // Reads the TIPO column of the PLINTER_C row whose CODIGO matches and converts it to int.
   int tipoPlantilla = Convert.ToInt32(DB.SQLValor("PLINTER_C", "CODIGO", codigoGuia, "TIPO", "IDATOS"));
   return tipoPlantilla;
  }

  private int LoadPlinter_C()
  {
   /// <summary>
   /// DML -> Expresión SQL que llama a la base de datos para comprobar el tipo en la plantilla a importar.
   /// </summary>
   string DML = " SELECT * "
                       + " FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C")
                       + " WHERE codigo = " + DB.SQLString(codigoGuia) + " ";
   // Fills dtPlinter_C and returns 0 when the template has no header row, otherwise the tipo
   // column of the first row.
   DB.SQLExec(DML, ref dtPlinter_C);
   if (dtPlinter_C.Rows.Count == 0)
    return 0;
   return Convert.ToInt32(dtPlinter_C.Rows[0]["tipo"]);
  }
  private void LoadPlinter_D()
  {
   /// <summary>
   /// DML -> Expresión SQL que llama a la base de datos para cargar los datos de PLINTER_D.
   /// </summary>
   string DML = "SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE codigo = " + DB.SQLString(codigoGuia) + " ORDER BY linea";
   // Rows come back ordered by linea, so later processing sees detail lines in template order.
   DB.SQLExec(DML, ref dtPlinter_D);

   // Adds a procesado column, set to false on every row, only if the query produced a schema and
   // the column is not already there, so a reload does not add it twice.
   if (dtPlinter_D.Columns.Count > 0 && dtPlinter_D.Columns.Contains("procesado") == false)
   {
    dtPlinter_D.Columns.Add("procesado", typeof(Boolean));
    dtPlinter_D.AsEnumerable().ToList().ForEach(r => r["procesado"] = false);
   }
  }
  protected void LoadPlinter_D1()
  {
   /// <summary>
   /// DML -> Expresión SQL que llama a la base de datos para cargar los datos de PLINTER_D1.
   /// </summary>
   string DML = "SELECT " + "* "
               + "FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
               + " WHERE codigo = " + DB.SQLString(codigoGuia);
   DB.SQLExec(DML, ref dtPlinter_D1);
  }
  private void LoadPlinter_D2()
  {
   /// <summary>
   /// DML -> Expresión SQL que llama a la base de datos para cargar los datos de PLINTER_D2
   /// </summary>
   string DML = "SELECT " + "* "
               + "FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2")
               + " WHERE codigo = " + DB.SQLString(codigoGuia);
   DB.SQLExec(DML, ref dtPlinter_D2);
  }
  private object BuscarValorTablaPlinterD (int idCampo, string plantilla, string nombreColumna)
  {
   /// <summary>
   /// DML -> Expresión SQL que llama a la base de datos para comprobar la tabla relacionada con el campo seleccionado.
   ///        Devuelve un datatable con la tabla relacionada y el código de la plantilla que corresponde.
   /// </summary>
    DataTable dt = new DataTable();
    // The column name is concatenated into the SELECT. The lookup uses the plantilla argument, not
    // codigoGuia, and only the first matching row's value is returned, or null when no row
    // matches.
    string DML = "SELECT " + nombreColumna
                + " FROM  " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                + " WHERE CODIGO = " + DB.SQLString(plantilla) + " "
                + " AND IDCAMPO = " + DB.SQLString(idCampo);
    DB.SQLExec(DML, ref dt);

   if (dt.Rows.Count == 0)
    return null;

   return dt.Rows[0][nombreColumna];
  }
  protected bool ExistenIDCamposEnPlinterD(int[] valores)
  {
   DataTable dtResult = new DataTable();
   // Counts the template's detail lines whose idcampo is in the list; true if at least one.
   // Example: {3,5} builds "idcampo in (3,5)".
   string DML = "SELECT count(*) as total from " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                + " where codigo = " + DB.SQLString(codigoGuia)
                + " and idcampo in (" + String.Join(",", valores) + ")";
   DB.SQLExec(DML, ref dtResult);
   return Convert.ToInt32(dtResult.Rows[0]["total"]) > 0;
  }
  protected bool ExistenIDTablasEnPlinterD(int[] valores)
  {
   DataTable dtResult = new DataTable();
   // Same check as above, but against the idtabla column.
   string DML = "SELECT count(*) as total from " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " where codigo = "
                + DB.SQLString(codigoGuia)
                + " and idtabla in (" + String.Join(",", valores) + ")";
   DB.SQLExec(DML, ref dtResult);
   return Convert.ToInt32(dtResult.Rows[0]["total"]) > 0;

  }

 }
}
