/*
 * Sets up the component grid of an article, backed by the Gestion table Escandal and sorted by its
 * Linia field. CrearEstructura registers each column with _AddCampoTRel in display order, giving
 * each its table field, visibility, updatability, editability, heading, type and mask. Two global
 * variables shape the result: wl_torbetro locks or hides cost and pricing columns, and wl_color
 * decides whether size and colour can be seen and edited. A few trailing columns are added only
 * when the table actually has them. _Configurar_Grid runs the base setup and then subscribes to
 * the grid's F4 before-click event.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.articulo
{
  using System;
  using brinoria.botones;
  using brinoria.db;
  using brinoria.ewbase;
  using brinoria.@global;
  using brinoria.interficies;
  using brinoria.objetos.UserControls;
  using System.Drawing;

  public partial class Articulo : ewMante, IArticulo
  {
    public partial class Escandallos : ewManteTRel<Escandallos.Escandallo, Escandallos.Clave>
    {
      /// <summary>Crea el grid en el que se muestran los componentes del artículo</summary>
      void CrearEstructura()
      {
        // Currency suffix for headings: a currency with symbol "X" gives " (X)", a blank symbol
        // falls back to the abbreviation, and with no currency set the headings get no suffix.
        string _cUnidad = EW_GLOBAL._Moneda != null
          ? " (" + (!String.IsNullOrWhiteSpace(EW_GLOBAL._Moneda._Simbolo) ? EW_GLOBAL._Moneda._Simbolo : EW_GLOBAL._Moneda._Abrev) + ")"
          : String.Empty;

        //Propiedades de la conexión:

        this._DataBase = "Gestion";
        this._Tabla = "Escandal";
        // An empty condition applies no filter.
        this._Condicion = "";
        // Built from _Tabla, so _Tabla must be set first; the result here is "Escandal.Linia".
        this._OrdenarPor = this._Tabla + ".Linia";

        //Configuración campos relacionales

        _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No,
            ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Artículo", gridColumnsTypes.Texto);

        // When wl_torbetro is on, order, component, sizes/colours and units become read-only, and the
        // cost and flag columns below are hidden through the matching Visible value.
        ewCampoTRel.Editable Editable = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == true ? ewCampoTRel.Editable.No : ewCampoTRel.Editable.Si);
        // Reads wl_torbetro again to pick the visibility that goes with the editability above, so
        // both always flip together.
        ewCampoTRel.Visible Visible = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == true ? ewCampoTRel.Visible.No : ewCampoTRel.Visible.Si);

        // Order column, masked to at most three digits.
        _AddCampoTRel("_Linia", "Linia", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, Editable,
            "Ord.", gridColumnsTypes.Número, new ewMascara("999"));

        // Component code, the only column here marked as not allowing duplicates.
        ewCampoTRel campoTrel = _AddCampoTRel("_Componente", "Componente", ewCampoTRel.Visible.Si,
            ewCampoTRel.Updatable.Si, Editable, "Componente", gridColumnsTypes.Texto);
        campoTrel._PermiteDuplicados = false;
        // A typed code is checked against Articulo.Codigo, and its Nombre is copied into the
        // _Nombre column, also while rows are loading.
        campoTrel._Validar_Dato_BaseDatos = "Gestion";
        campoTrel._Validar_Dato_Tabla = "Articulo";
        campoTrel._Validar_Dato_Clave = "Codigo";
        campoTrel._Validar_Dato_Campos = "Nombre";
        campoTrel._Validar_Asignar_Cargando = true;
        campoTrel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
        // The lookup lists code and name from ARTICULO, keeping only rows where SUPLIDOS is 0.
        campoTrel._Browser = new btBrowser();
        campoTrel._Browser._Campos = "Codigo,Nombre";
        campoTrel._Browser._Campo_Predet = "Nombre";
        campoTrel._Browser._Clave = "Codigo";
        campoTrel._Browser._DataBase = "GESTION";
        campoTrel._Browser._Tabla = "ARTICULO";
        campoTrel._Browser._Titulo = "Listado de artículos";
        campoTrel._Browser._Titulos_Campos = "Código,Nombre";
        campoTrel._Browser.NombreMantenimiento = "ARTICULO";
        campoTrel._Browser._Condicion = " SUPLIDOS = 0";
        campoTrel._Mante = new btMante();
        campoTrel._Mante._NombreManteNet = "ARTICULO";

        // No table field and not updatable, so this column only shows the name filled in by the
        // component validation.
        _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No,
            "Nombre", gridColumnsTypes.Texto);

        // wl_color turns on editable size and colour columns, each with its own lookup and
        // maintenance button.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) == true)
        {
          //Hay articulo con color y talla - mostrar columnas de Talla y Color

          campoTrel = _AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si,
              Editable, "Talla", gridColumnsTypes.Texto);

          campoTrel._Browser = new btBrowTalla();
          campoTrel._Mante = new btManteTallas();

          campoTrel = _AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, Editable,
              "Color", gridColumnsTypes.Texto);

          campoTrel._Browser = new btBrowColor();
          campoTrel._Mante = new btManteColores();
        }
        else
        {
          // Without wl_color, size and colour are still registered, hidden and locked, so the row
          // keeps both fields.
          campoTrel = _AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "Talla", gridColumnsTypes.Texto);

          campoTrel = _AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "Color", gridColumnsTypes.Texto);
        }

        // Heading comes from _cDesUnidades; the mask comes from the units mask setting.
        _AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, Editable,
            _cDesUnidades, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()));

        // Cost is never editable in the grid; only its visibility follows wl_torbetro.
        _AddCampoTRel("_Coste", "Coste", Visible, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
            "Coste" + _cUnidad, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()));

        // With wl_torbetro the price and rate stay in the record but are hidden and cannot be edited,
        // and the rate gets no lookup or validation.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == true)
        {
          _AddCampoTRel("_Pvp", "pvp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "Precio" + _cUnidad, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()));

          _AddCampoTRel("_Tarifa", "Tarifa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "Tarifa", gridColumnsTypes.Texto);
        }
        else
        {
          // Price stays visible and its editability follows wl_torbetro, which is off in this
          // branch.
          _AddCampoTRel("_Pvp", "pvp", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, Editable,
              "Precio" + _cUnidad, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()));

          // Unlike the component, the rate accepts repeated values and is checked against
          // Tarifas.Codigo, but no column is named to take the rate's name.
          campoTrel = _AddCampoTRel("_Tarifa", "Tarifa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, Editable,
              "Tarifa" + _cUnidad, gridColumnsTypes.Texto);
          campoTrel._PermiteDuplicados = true;
          campoTrel._Validar_Dato_BaseDatos = "Gestion";
          campoTrel._Validar_Dato_Tabla = "Tarifas";
          campoTrel._Validar_Dato_Clave = "Codigo";
          campoTrel._Validar_Dato_Campos = "Nombre";
          campoTrel._Validar_Asignar_Cargando = true;
          campoTrel._Browser = new btBrowTarifa();
          campoTrel._Mante = new btManteTarifas();
        }

        // Sub-cost is kept in the row but always hidden and locked.
        _AddCampoTRel("_Costerec", "Costerec", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "Sub. Coste" + _cUnidad, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()));

        // The three flags stay editable even when wl_torbetro applies; only their visibility follows
        // it.
        _AddCampoTRel("_Valorado", "Valorado", Visible, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
            "Valorado", gridColumnsTypes.Lógico);

        _AddCampoTRel("_Pmanual", "Pmanual", Visible, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
            "Precio man.", gridColumnsTypes.Lógico);

        _AddCampoTRel("_Noactcostp", "Noactcostp", Visible, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
            "No act. coste princ.", gridColumnsTypes.Lógico);

        // Date, note, the three free fields, Guid and Importar are stored with each row but
        // hidden, locked and given no heading.
        _AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        _AddCampoTRel("_Anotacion", "Anotacion", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        _AddCampoTRel("_Libre_1", "Libre_1", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        _AddCampoTRel("_Libre_2", "Libre_2", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        _AddCampoTRel("_Libre_3", "Libre_3", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
            ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

        // Subtotal and percentage have no table field and are not updatable, so they are shown but
        // never saved.
        _AddCampoTRel("_SubTotalCoste", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No,
            ewCampoTRel.Editable.No, "Subtotal Coste" + _cUnidad, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()));

        // The percentage uses the percentage mask, not the price mask.
        _AddCampoTRel("_PercentCoste", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No,
            ewCampoTRel.Editable.No, "%", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString()));


        // Optional fields are added only if SQLExisteCampo finds them in Gestion.Escandal, so the
        // grid also fits tables that lack them; each is hidden and locked.
        if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
        {
          _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
        }

        if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
        {
          _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
        }

        if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
        {
          _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
        }

        if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
        {
          _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
              ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
        }
      }

      /// <summary>
      /// Base configuration runs first, then the F4 before-click handler is attached; the cast
      /// expects _Grid to be a Mantegrid.
      /// </summary>
      protected override void _Configurar_Grid()
      {
        base._Configurar_Grid();
        ((Mantegrid)this._Grid)._F4_BeforeClick += Escandallos__F4_BeforeClick;
      }
    }
  }
}
