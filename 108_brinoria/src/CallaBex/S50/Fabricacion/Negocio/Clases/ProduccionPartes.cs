/*
 * Keeps the list of cost parts attached to a production delivery note, read from table d_partes in
 * the GESTION database and filtered by the company and note number of the owning
 * AlbaranProduccion. The constructor defines one grid column per row field. Each Linia row reacts
 * to edits: a new part number looks up its cost type and name, a new operation is validated and
 * named, and the time fields keep start, end, hours and units in step. Lookups go through one
 * data-access object and are cached in three dictionaries that every row shares through loParent;
 * _Load clears them when the note changes. Rows cannot save or delete themselves; _DeleteItem
 * unlinks the part through data access, and CalcularTotales pushes the summed line totals to the
 * note.
 */
using brinoria.botones;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CallaBex.S50.Fabricacion.DataAccess;
using ReportProperty = brinoria.ewbase.DocumentoBase.ReportProperty;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
  /// <summary>
  /// Maintains rows of type Linia keyed by Clave; _Items, _Claves, _ewMantePrincipal and _ManteGrid
  /// used below are inherited from ewManteTRel. Rows reach this instance through their loParent
  /// field, so it must be set before the part number, cost type or operation of a row is assigned,
  /// because those setters dereference it.
  /// </summary>
  public class ProduccionPartes : ewManteTRel<ProduccionPartes.Linia, ProduccionPartes.Clave>
  {
    /// <summary>
    /// The operation, hour and hours setters write their error text to _Mensaje_Error on this note
    /// and read its _LinkForm flag. The operation setter uses it with no null check, so it must be
    /// assigned before an existing operation is cleared.
    /// </summary>
    public AlbaranProduccion _AlbaranProduccion;

    private static ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal));
    /// <summary>
    /// Shared by every instance; besides formatting the cost and total columns, it rounds the units
    /// that RecalcularUnidadesHoras derives from a time span.
    /// </summary>
    private static ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven));
    /// <summary>
    /// Formats the units column only; units computed from hours are rounded with the cost mask, not
    /// with this one.
    /// </summary>
    private static ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
    /// <summary>
    /// Read from the global variables once, when the instance is built, and trimmed.
    /// </summary>
    internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
    /// <summary>
    /// Every lookup done by a row (cost type of a part, calculation flag of a cost type, operation
    /// name) and the unlinking in _DeleteItem go through this single instance.
    /// </summary>
    private readonly IProduccionPartesDA _produccionPartesDA = new ProduccionPartesDA();

    /// <summary>
    /// Padded part number to a pair of cost type and cost name, filled by _AsignarTipoCoste. An
    /// entry with a blank cost type counts as a miss and is queried again.
    /// </summary>
    internal Dictionary<string, Tuple<string, string>> _dicCachePartes = new Dictionary<string, Tuple<string, string>>();
    /// <summary>
    /// Operation code to operation name, filled by _AsignarNombreOperacion; a blank cached name is
    /// queried again.
    /// </summary>
    internal Dictionary<string, string> _dicCacheOperacion = new Dictionary<string, string>();
    /// <summary>
    /// Cost type code to the flag from ObtenerTipoCalculoCoste. False results are cached too, so
    /// each code is queried at most once until _Load clears the caches.
    /// </summary>
    internal Dictionary<string, bool> _dicCacheTipoCoste = new Dictionary<string, bool>();


    /// <summary>
    /// The columns and the error forwarding exist as soon as the object is constructed, before any
    /// _Load.
    /// </summary>
    public ProduccionPartes() { CrearEstructura(); }
    /// <summary>
    /// Subscribes the error forwarder, sets the data source, then adds the columns one by one.
    /// </summary>
    private void CrearEstructura()
    {
      // Errors raised by the base class while validating a cell are passed on through
      // _Error_Validar_produccionPartes.
      _Error_Validar_Valor += new ewManteTRel<Linia, Clave>._Error_Validar_Valor_Handler(
        produccionPartes__Error_Validar_Valor);

      _DataBase = "GESTION";
      _Tabla = "d_partes";
      // Left empty here; _Load replaces it with the Tipo_alb filter before every load.
      _Condicion = "";
      _Titulo_Browser = "Buscar parte";

      #region Creacion campos tRel

      {
        // Part number column: the grid cannot edit it, yet it is written back when saving. Its
        // value is normalised by the Linia setter to ten characters.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Numero", "Numero", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._Editable = false;
        campoTRel._MinimumWidth = 60;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Nº parte";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
      }
      {
        // Cost type is shown only. It is neither editable nor written back, because
        // _AsignarTipoCoste fills it whenever the part number changes.
        ewCampoTRel campoTRel = base._AddCampoTRel("_TipoCoste", "", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._Editable = false;
        campoTRel._MinimumWidth = 70;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Tipo coste";
        campoTRel._Updatable = false;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
      }
      {
        // Cost name is filled together with the cost type by _AsignarTipoCoste and is not written
        // back.
        ewCampoTRel campoTRel = base._AddCampoTRel("_NombreCoste", "", true, true, true, "",
                  gridColumnsTypes.Texto, null);
        campoTRel._Editable = false;
        campoTRel._MinimumWidth = 150;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Nombre";
        campoTRel._Updatable = false;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
      }
      {
        // Created as a text column, then switched to the date type a few lines below.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Fecha", "Fecha", true, true, true, "", gridColumnsTypes.Texto, null);
        campoTRel._Editable = true;
        campoTRel._MinimumWidth = 60;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Fecha;
        campoTRel._Titulo = "Fecha";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
      }

      {
        // The only column validated against another table: the code must exist as CODIGO in table
        // operacion of GESTION, and NOMBRE is the related value. The browser lets the user pick
        // from Codigo and Nombre, and _Mante names the maintenance OPERACION.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Operacion", "Operacion", true, true, true, "", gridColumnsTypes.Texto, null);
        campoTRel._MinimumWidth = 70;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Operación";
        campoTRel._Updatable = true;
        campoTRel._Validar_Dato_BaseDatos = "GESTION";
        campoTRel._Validar_Dato_Campos = "NOMBRE";
        // Unlike every other column, validation also runs while the grid is loading.
        campoTRel._Validar_Asignar_Cargando = true;
        campoTRel._Validar_Dato_Clave = "CODIGO";
        campoTRel._Validar_Dato_Tabla = "operacion";
        campoTRel._Visible = true;
        campoTRel._Browser = new btBrowser();
        campoTRel._Browser._Campos = "Codigo,Nombre";
        campoTRel._Browser._Campo_Predet = "Codigo";
        campoTRel._Browser._Clave = "CODIGO";
        campoTRel._Browser._DataBase = "GESTION";
        campoTRel._Browser._Tabla = "operacion";
        campoTRel._Browser._Titulo = "Buscar Operación";
        campoTRel._Browser._Titulos_Campos = "Código,Nombre";

        campoTRel._Mante = new btMante();
        campoTRel._Mante._NombreManteNet = "OPERACION";
      }

      {
        // Shows the operation name that _AsignarNombreOperacion sets; it is not written back.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Nombre", "", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._MinimumWidth = 150;
        campoTRel._Editable = false;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Nombre";
        campoTRel._Updatable = false;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
      }
      {
        // Formatted with the 99:99 mask; the Hora_Ini setter ignores a bare ":" and unchanged
        // values.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Hora_Ini", "Hora_ini", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._MinimumWidth = 70;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.TextoFormateado;
        campoTRel._Titulo = "Hora inicio";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
        campoTRel._FormatString = "99:99";
      }
      {
        // Same mask as the start hour; a changed end hour recalculates units and hours through
        // RecalcularUnidadesHoras.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Hora_Fin", "Hora_fin", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._MinimumWidth = 70;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.TextoFormateado;
        campoTRel._Titulo = "Hora fin";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
        campoTRel._FormatString = "99:99";
      }
      {
        // Hours use the same 99:99 mask; when a start hour exists, changing hours moves the end
        // hour.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Horas", "Horas", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._MinimumWidth = 60;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.TextoFormateado;
        campoTRel._Titulo = "Horas";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
        campoTRel._FormatString = "99:99";
      }

      {
        // Editable, but overwritten whenever both start and end hours are set and one of them
        // changes.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Unidades", "Unidades", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._MinimumWidth = 70;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Número;
        campoTRel._Titulo = "Unidades";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
        campoTRel._Mascara = _oMascaraUnidades;
      }
      {
        ewCampoTRel campoTRel = base._AddCampoTRel("_Coste", "Coste", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._MinimumWidth = 70;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Número;
        campoTRel._Titulo = "Coste";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
        campoTRel._Mascara = _oMascaraCoste;
      }

      {
        // Not editable because the Linia getter always returns Coste times Unidades. It is the
        // only column sized to its header, with a width of 7 and at least 80.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Total", "Total", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._AnchoColumna = 7;
        campoTRel._MinimumWidth = 80;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
        campoTRel._Editable = false;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Número;
        campoTRel._Titulo = "Total coste";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = true;
        campoTRel._Mascara = _oMascaraCoste;
      }

      {
        /* Empresa */
        ewCampoTRel campoTRel = _AddCampoTRel("_Empresa", "Empresa", true, true, true, "",
          gridColumnsTypes.Texto, null);
        // Hidden column; _Load sets the company filter from the note.
        campoTRel._Editable = false;
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Empresa";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = false;
      }
      {
        /* Albaran */
        ewCampoTRel campoTRel = _AddCampoTRel("_Albaran", "Albaran", true, true, true, "",
          gridColumnsTypes.Texto, null);
        // Hidden; it holds the note number that _Load uses as the filter.
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Texto;
        campoTRel._Titulo = "Albaran";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = false;
      }
      {
        // Hidden integer line number; together with part number and company it identifies the row
        // that DesasociarAlbaranDeParte unlinks.
        ewCampoTRel campoTRel = base._AddCampoTRel("_Linea", "Linea", true, true, true, "",
          gridColumnsTypes.Texto, null);
        campoTRel._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        campoTRel._Editable = true;
        campoTRel._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        campoTRel._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        campoTRel._ExpandirPunto = false;
        campoTRel._FormatString = "";
        campoTRel._PermiteDuplicados = true;
        campoTRel._TipoColumna = gridColumnsTypes.Entero;
        campoTRel._Titulo = "LINEA";
        campoTRel._Updatable = true;
        campoTRel._Validar_Asignar_Cargando = false;
        campoTRel._Validar_Dato_BaseDatos = "";
        campoTRel._Validar_Dato_Campos = "";
        campoTRel._Validar_Dato_CampoTRel_Asignar = "";
        campoTRel._Validar_Dato_Clave = "";
        campoTRel._Validar_Dato_Tabla = "";
        campoTRel._Visible = false;
      }


      #endregion

    }
    /// <summary>
    /// Key set for the rows. Company and note act as filters and get their values in _Load; note
    /// and line are explicitly marked not to be keys.
    /// </summary>
    public class Clave : IClaves
    {
      public ClaveTRel _Empresa { get; set; }
      public ClaveTRel _Numero { get; set; }
      public ClaveTRel _Albaran { get; set; }
      public ClaveTRel _Linea { get; set; }

      public Clave()
      {
        this._Empresa = new ClaveTRel();
        this._Empresa._EsFiltro = true;
        this._Numero = new ClaveTRel();
        this._Numero._EsFiltro = false;
        this._Albaran = new ClaveTRel();
        this._Albaran._EsFiltro = true;
        this._Albaran._EsClave = false;
        this._Linea = new ClaveTRel();
        this._Linea._EsFiltro = false;
        this._Linea._EsClave = false;
      }
    }

    /// <summary>
    /// One cost part row. Several setters have side effects on other fields (number to cost type,
    /// hours to end hour, times to units), so the order in which values are assigned changes the
    /// result.
    /// </summary>
    public class Linia : ILinTRel
    {
      private int _privateLinea = 0;
      /// <summary>
      /// Result of CalculoTipoCoste for the current cost type, refreshed on every _TipoCoste
      /// assignment. While true, the start and end hour setters do nothing.
      /// </summary>
      private bool lbTipoCalculo;

      [FieldName("Empresa")]
      [DisplayName("EMPRESA")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _Empresa
      {
        get { return _privateEmpresa; }
        set { _privateEmpresa = value; }
      }
      private string _privateEmpresa = "";

      [FieldName("Albaran")]
      [DisplayName("ALBARAN")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _Albaran
      {
        get { return _privateAlbaran; }
        set { _privateAlbaran = value; }
      }
      private string _privateAlbaran = "";

      [FieldName("Numero")]
      [DisplayName("Número")]
      [ReportProperty("Numero", "", "Número:")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _Numero
      {
        get
        {
          return _privateNumero;
        }
        set
        {
          // The value is trimmed at the end and left-padded to ten characters, so "123  " becomes
          // seven spaces followed by "123". The cost type lookup runs only when this normalised
          // value differs from the stored one, and before it is stored. The value must not be
          // null, since TrimEnd is called on it.
          if (this._privateNumero != value.TrimEnd().PadLeft(10))
          {
            this._AsignarTipoCoste(value.TrimEnd().PadLeft(10));
          }
          this._privateNumero = value.TrimEnd().PadLeft(10);
        }
      }
      private string _privateNumero = "";

      /// <summary>
      /// Plain value with no field attributes; it feeds the unlinking call in _DeleteItem.
      /// </summary>
      public int _Linea
      {
        get { return _privateLinea; }
        set { _privateLinea = value; }
      }

      [FieldName("TipoCoste")]
      [DisplayName("Tipo Coste")]
      [ReportProperty("TipoCoste", "", "Tipo Coste:")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _TipoCoste
      {
        get { return _privateTipoCoste; }
        set
        {
          // The flag is recalculated on every assignment, even when the code is the same, but the
          // cache keeps it to one query per code.
          _privateTipoCoste = value;
          lbTipoCalculo = CalculoTipoCoste(_privateTipoCoste);

        }
      }
      private string _privateTipoCoste = "";

      [FieldName("NombreCoste")]
      [DisplayName("Nombre Coste")]
      [ReportProperty("NombreCoste", "", "Nombre Coste:")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _NombreCoste
      {
        get { return _privateNombreCoste; }
        set { _privateNombreCoste = value; }
      }
      private string _privateNombreCoste = "";


      [FieldName("Fecha")]
      [DisplayName("Fecha")]
      [ReportProperty("Fecha", "dd/MM/yyyy", "Fecha:")]
      public DateTime _Fecha
      {
        get { return _privateFecha; }
        // Only the date part is kept when set; the initial value from DateTime.Now keeps its time
        // of day until the setter is used.
        set { _privateFecha = value.Date; }
      }
      private DateTime _privateFecha = DateTime.Now;

      [FieldName("Operacion")]
      [DisplayName("Operacion")]
      [ReportProperty("Operacion", "", "Operación:")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _Operacion
      {
        get { return _privateOperacion; }
        set
        {
          // Clearing an operation that was already set is refused: the error text goes to the
          // note, and the old value and name stay as they were.
          if(!string.IsNullOrEmpty(this._privateOperacion.Trim()) && string.IsNullOrEmpty(value.Trim()))
          {
            this.loParent._AlbaranProduccion._Mensaje_Error = "Debe de indicar 'Operación' en las líneas de detalle del parte.";
            value = this._privateOperacion;
            return;
          }
          // A changed code is passed to the base validation. When that call returns true, the
          // previous code is kept. The name lookup below runs either way, even for an unchanged
          // code.
          if (this._privateOperacion.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor("_Operacion", value, this))
          {
            value = this._privateOperacion;
          }
          _privateOperacion = value;
          _AsignarNombreOperacion(value);
        }
      }
      private string _privateOperacion = "";

      [FieldName("Nombre")]
      [DisplayName("Nombre")]
      [ReportProperty("Nombre", "", "Nombre:")]
      [DefaultValue("")]
      [DataType(DataType.Text)]
      public string _Nombre
      {
        get { return _privateNombre; }
        set { _privateNombre = value; }
      }
      private string _privateNombre = "";

      [FieldName("Horas")]
      [DisplayName("Horas")]
      [ReportProperty("Horas", "", "Horas")]
      public string _Horas
      {
        get { return _privateHoras; }
        set
        {
          // A bare ":" is ignored. An empty value is ignored only when the stored hours are empty
          // too.
          if (value.Trim() != ":")
          {
            if (!string.IsNullOrEmpty(value.Trim()) || value.Trim() != this._privateHoras.Trim())
            {
              ExpresionesRegulares r = new ExpresionesRegulares();
              // An invalid format is refused only when a note is attached and its _LinkForm is
              // set; otherwise the value is stored as given.
              if (!r._Validate(FormatoExpresionRegular.Hora, value) && this.loParent._AlbaranProduccion != null && this.loParent._AlbaranProduccion._LinkForm)
              {
                this.loParent._AlbaranProduccion._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() + " no tiene un formato correcto.";
                return;
              }
              this._Horas_old = this._Horas;
              this._privateHoras = value;
              loParent._Exportar_Null();
              // While the parent is loading, the end hour is not recalculated, so stored start,
              // end and hours come in unchanged.
              if (!this.loParent._bIsLoading)
              {
                // In effect, both hours and start hour must be non-blank. Example: start "08:30"
                // plus hours "02:15" gives end "10:45". Assigning _Hora_Fin then runs its own
                // setter, which recalculates units and writes hours back. That second pass stops
                // because the end hour it produces equals the stored one.
                if ((!string.IsNullOrEmpty(this._Horas) || !string.IsNullOrEmpty(this._Horas_old))
                  && !string.IsNullOrWhiteSpace(this._Horas) && !string.IsNullOrWhiteSpace(this._Hora_Ini))
                {
                  DateTime dtDiaEntrada = Convert.ToDateTime(this._Hora_Ini);
                  TimeSpan tsSum = System.TimeSpan.Parse(this._Horas);
                  DateTime dtHoraSalida = dtDiaEntrada.Add(tsSum);

                  this._Hora_Fin = dtHoraSalida.ToString("HH:mm");
                }
              }
            }
          }
        }
      }
      private string _privateHoras = "";

      [FieldName("Hora_Ini")]
      [DisplayName("Hora Ini")]
      [ReportProperty("Hora_Ini", "", "Hora inicio")]
      public string _Hora_Ini
      {
        get { return _privateHora_Ini; }
        set
        {
          // When the cost type flag is set, start hours are not editable through this setter at
          // all, not even with a valid value.
          if (!lbTipoCalculo)
          {
            // A bare ":" and an unchanged value are both ignored, so recalculation happens only on
            // a real change.
            if (value.Trim() != ":" && value.Trim() != this._privateHora_Ini.Trim())
            {
              ExpresionesRegulares r = new ExpresionesRegulares();
              if (!r._Validate(FormatoExpresionRegular.Hora, value) && this.loParent._AlbaranProduccion != null && this.loParent._AlbaranProduccion._LinkForm)
              {
                this.loParent._AlbaranProduccion._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() + " no tiene un formato correcto.";
                return;
              }

              // A start later than the stored end is refused when a note with _LinkForm is
              // attached. For example, start "11:00" against end "10:00" compares below zero and
              // leaves the start unchanged.
              if (!string.IsNullOrEmpty(this._privateHora_Fin) && DateTime.Compare(Convert.ToDateTime(this._privateHora_Fin), Convert.ToDateTime(value)) < 0
                && this.loParent._AlbaranProduccion != null && this.loParent._AlbaranProduccion._LinkForm)
              {
                this.loParent._AlbaranProduccion._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() + " no puede ser superior a la hora final.";
                return;
              }

              this._privateHora_Ini = value;
              loParent._Exportar_Null();
              // Units and hours are recalculated only when an end hour already exists.
              if (!string.IsNullOrEmpty(this._Hora_Fin))
              {
                this.RecalcularUnidadesHoras(this._Hora_Ini, this._Hora_Fin);
              }
            }
          }
        }
      }
      private string _privateHora_Ini = "";

      [FieldName("Hora_Fin")]
      [DisplayName("Hora Fin")]
      [ReportProperty("Hora_Fin", "", "Hora fin")]
      public string _Hora_Fin
      {
        get { return _privateHora_Fin; }
        set
        {
          // Like the start hour, this is ignored when the cost type flag is set. No check compares
          // the end against the start here.
          if (!lbTipoCalculo)
          {
            if (value.Trim() != ":" && value.Trim() != this._privateHora_Fin.Trim())
            {
              ExpresionesRegulares r = new ExpresionesRegulares();
              if (!r._Validate(FormatoExpresionRegular.Hora, value) && this.loParent._AlbaranProduccion != null && this.loParent._AlbaranProduccion._LinkForm)
              {
                this.loParent._AlbaranProduccion._Mensaje_Error = "La hora final del parte de coste " + value.Trim() + " no tiene un formato correcto.";
                return;
              }
              this._privateHora_Fin = value;
              loParent._Exportar_Null();

              // RecalcularUnidadesHoras returns without changes while the start hour is still
              // empty.
              this.RecalcularUnidadesHoras(this._Hora_Ini, this._Hora_Fin);

            }
          }
        }
      }
      private string _privateHora_Fin = "";
      private string _Horas_old = string.Empty;

      [FieldName("Unidades")]
      [DisplayName("Unidades")]
      [ReportProperty("Unidades", "wc_unidades", "Unidades:")]
      public decimal _Unidades
      {
        get
        {
          return _privateUnidades;
        }
        set { _privateUnidades = value; }
      }
      private decimal _privateUnidades = 0;

      [FieldName("Coste")]
      [DisplayName("Coste")]
      [ReportProperty("Coste", "wc_precioven", "Coste:")]
      public decimal _Coste
      {
        get
        {
          return _privateCoste;
        }
        set { _privateCoste = value; }
      }
      private decimal _privateCoste = 0;

      /// <summary>
      /// The getter ignores _privateTotal, so assigning _Total never changes what it returns. For
      /// example, Coste 12.50 and Unidades 2.25 give 28.125.
      /// </summary>
      [FieldName("Total")]
      [DisplayName("Total")]
      [ReportProperty("Total", "wc_precioven", "Total:")]
      public decimal _Total
      {
        get
        {
          return ((_Coste) * (_Unidades));
        }

        set
        {
          _privateTotal = value;
        }
      }

      private decimal _privateTotal = decimal.Zero;

      public ProduccionPartes loParent;
      /// <summary>
      /// Setting a value that is not a ProduccionPartes throws InvalidCastException; null is
      /// accepted and leaves the row without a parent.
      /// </summary>
      public object _Parent
      {
        get
        {
          return this.loParent;
        }
        set
        {
          this.loParent = (ProduccionPartes)value;
        }
      }

      public Linia()
      {

      }

      #region ILinTRel Members

      /// <summary>
      /// A row counts as filled only when its part number has a non-blank character. A number set
      /// to an empty string is padded to ten spaces and still counts as empty.
      /// </summary>
      public bool Fila_Plena()
      {
        return !String.IsNullOrWhiteSpace(this._Numero);
      }

      public bool _Save()
      {
        // El guardado lo gestiona el mantenimiento AlbaranProduccion
        throw new NotSupportedException();
      }

      public bool _Delete()
      {
        // El borrado lo gestiona el mantenimiento AlbaranProduccion
        throw new NotSupportedException();
      }

      /// <summary>
      /// Like _Save and _Delete, any silent update on a row fails.
      /// </summary>
      public void _UpdateSilent(Dictionary<string, object> toValores)
      {
        throw new NotSupportedException();
      }

      #endregion

      /// <summary>
      /// Units become the span in hours, rounded with the cost mask. From "08:30" to "10:45" that
      /// is 2.25. Hours are rewritten as "02:15". The parameters carry the values the caller
      /// passes, not the properties with the same names.
      /// </summary>
      private void RecalcularUnidadesHoras(string _Hora_Ini, string _Hora_Fin)
      {
        if (!string.IsNullOrEmpty(_Hora_Ini) && !string.IsNullOrEmpty(_Hora_Fin))
        {
          this._Unidades = ProduccionPartes._oMascaraCoste.Redondeo(Convert.ToDecimal((Convert.ToDateTime(_Hora_Fin) - Convert.ToDateTime(_Hora_Ini)).TotalHours));

          DateTime dtDiaEntrada = Convert.ToDateTime(_Hora_Ini);
          TimeSpan tsSum = (Convert.ToDateTime(_Hora_Fin) - dtDiaEntrada);
          // Assigning _Horas runs its setter, which recomputes the same end hour; the end hour
          // setter then ignores it as unchanged, which stops the chain.
          this._Horas = tsSum.ToString("hh\\:mm");
        }
      }


      /// <summary>
      /// Looks in the parent cache first and queries data access only for unseen codes, storing the
      /// result whatever it is.
      /// </summary>
      private bool CalculoTipoCoste(string lcCodigo)
      {
        bool lbResult = false;
        if (loParent._dicCacheTipoCoste.ContainsKey(lcCodigo))
        {
          loParent._dicCacheTipoCoste.TryGetValue(lcCodigo, out lbResult);
        }
        else
        {

          lbResult = loParent._produccionPartesDA.ObtenerTipoCalculoCoste(lcCodigo);
          loParent._dicCacheTipoCoste.Add(lcCodigo, lbResult);
        }

        return lbResult;
      }

      /// <summary>
      /// Called from the number setter with the padded number. The cache is searched by key, and a
      /// cached entry is used only when its cost type is not blank; otherwise data access is asked
      /// and the cache entry overwritten. Assigning _TipoCoste at the end also refreshes the
      /// calculation flag.
      /// </summary>
      private void _AsignarTipoCoste(string numero)
      {
        string lcTipoCoste = string.Empty;
        string lcNombreCoste = string.Empty;

        if (loParent._dicCachePartes.ContainsKey(numero))
        {
          var item = (loParent._dicCachePartes.Where(p => p.Key == numero).FirstOrDefault());
          lcTipoCoste = item.Value.Item1;
          lcNombreCoste = item.Value.Item2;
        }

        if (string.IsNullOrWhiteSpace(lcTipoCoste))
        {
          var result = loParent._produccionPartesDA.ObtenerTipoCosteParte(numero);
          lcTipoCoste = result.Item1;
          lcNombreCoste = result.Item2;
          loParent._dicCachePartes[numero] = new Tuple<string, string>(lcTipoCoste, lcNombreCoste);
        }

        this._TipoCoste = lcTipoCoste;
        this._NombreCoste = lcNombreCoste;
      }

      /// <summary>
      /// Función para obtener la descripción de la operación a partir del seleccionado
      /// </summary>
      private void _AsignarNombreOperacion(string lcOperacion)
      {
        // TryGetValue leaves the name null on a miss, so a miss and a cached empty name both lead
        // to a query.
        string lcNombreOperacion;
        loParent._dicCacheOperacion.TryGetValue(lcOperacion, out lcNombreOperacion);

        if (string.IsNullOrEmpty(lcNombreOperacion))
        {

          lcNombreOperacion = loParent._produccionPartesDA.ObtenerNombreOperacion(lcOperacion);
          loParent._dicCacheOperacion[lcOperacion] = lcNombreOperacion;
        }


        this._Nombre = lcNombreOperacion;
      }

    }
    /// <summary>
    /// After _Load it refers to the same list as _Items; CalcularTotales and the grid read through
    /// it.
    /// </summary>
    public System.ComponentModel.BindingList<Linia> _Lineas { get; set; }
    public delegate void _Error_Validar_produccionPartes_Handler(string tcErrorMessage);
    /// <summary>
    /// Receives the error text that the base class raises while validating a cell.
    /// </summary>
    public event _Error_Validar_produccionPartes_Handler _Error_Validar_produccionPartes;
    private void produccionPartes__Error_Validar_Valor(string errorMessage)
    {
      // The grid is refreshed only when someone has subscribed; with no subscriber the error is
      // dropped.
      if (this._Error_Validar_produccionPartes != null)
      {
        this._Error_Validar_produccionPartes(errorMessage);
        this._Refresh("");
      }
    }

    public override void _Load()
    {
      // The current key values still belong to the previous load when this comparison runs. The
      // caches are cleared only when the company or the note number differs from them, so
      // reloading the same note keeps the cached lookups.
      if (Convert.ToString(this._Claves._Empresa._Valor) != ((AlbaranProduccion)this._ewMantePrincipal)._Empresa
          || Convert.ToString(this._Claves._Albaran._Valor) != ((AlbaranProduccion)this._ewMantePrincipal)._Numero)
      {
        this._dicCachePartes.Clear();
        this._dicCacheOperacion.Clear();
        this._dicCacheTipoCoste.Clear();
      }
      this._Claves._Empresa._Valor = ((AlbaranProduccion)this._ewMantePrincipal)._Empresa;
      this._Claves._Albaran._Valor = ((AlbaranProduccion)this._ewMantePrincipal)._Numero;

      // Only parts with Tipo_alb = 1 are loaded, whatever condition was set before.
      this._Condicion = "d_partes.Tipo_alb = 1";
      base._Load();
      // Rows are built during base._Load, so after it returns _Items holds the rows just read.
      this._Lineas = this._Items;
      if (this._ManteGrid != null)
      {
        this._ManteGrid._ReadOnly = false;
        // The grid is editable unless the note has _Acabado or _Traspasado set. _ewMantePrincipal
        // must be an AlbaranProduccion, or these casts throw.
        if (((AlbaranProduccion)this._ewMantePrincipal)._Acabado || ((AlbaranProduccion)this._ewMantePrincipal)._Traspasado)
        {
          this._ManteGrid._ReadOnly = true;
        }
      }

      this.CalcularTotales();
    }

    /// <summary>
    /// Resets the note's parts total to zero, then adds each row's _Total. For example, rows of
    /// 28.125 and 10 give 38.125. The note's own _CalcularTotales runs only when _Lineas exists, so
    /// before the first load the total is just reset to zero.
    /// </summary>
    public void CalcularTotales()
    {
      ((AlbaranProduccion)this._ewMantePrincipal)._Total_Coste_Partes = 0;
      if (this._Lineas != null)
      {
        for (int i = 0; i < this._Lineas.Count; i++)
        {
          ((AlbaranProduccion)this._ewMantePrincipal)._Total_Coste_Partes += this._Lineas[i]._Total;
        }
        ((AlbaranProduccion)this._ewMantePrincipal)._CalcularTotales();
      }
    }
    public override bool _DeleteItem(Linia toItem)
    {
      // The row is removed through the base class first. Only when that succeeds is the part
      // unlinked from the note in the database, using its padded number, company and line, and
      // then the totals are recomputed.
      bool lbReturn = base._DeleteItem(toItem);
      if (lbReturn)
      {
        _produccionPartesDA.DesasociarAlbaranDeParte(toItem._Numero, toItem._Empresa, toItem._Linea);
        CalcularTotales();
      }
      return lbReturn;
    }
  }
}
